using System;

namespace Anfitrion
{
    // The host's part: loads "Menu" (or the scene named as the first argument), then runs one command a line.
    public static class Programa
    {
        static void Main(string[] args)
        {
            Ordenes ordenes = new Ordenes(Console.Out);
            ordenes.Empezar(args.Length > 0 ? args[0] : "Menu");
            string linea;
            while ((linea = Console.ReadLine()) != null)
            {
                ordenes.Ejecutar(linea);
            }
        }
    }
}
