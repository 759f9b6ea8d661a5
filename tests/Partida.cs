using System;
using System.IO;
using System.Linq;
using Anfitrion;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// One scene played through Anfitrion's own commands, as a player plays it.
public class Partida
{
    public readonly StringWriter salida = new StringWriter();
    readonly Ordenes ordenes;

    public Partida(string escena)
    {
        ordenes = new Ordenes(salida);
        ordenes.Empezar(escena);
    }

    public static T De<T>(string nombre)
    {
        // First throws when no object has that name.
        return Motor.Objetos.First(o => o.name == nombre).GetComponent<T>();
    }

    public void Hacer(params string[] lineas)
    {
        foreach (string linea in lineas)
            ordenes.Ejecutar(linea);
    }

    public void Esperar(float segundos)
    {
        // Invariant formatting keeps the decimal point a dot; under a comma culture 4.9 would be
        // written as 4,9.
        Hacer(FormattableString.Invariant($"esperar {segundos}"));
    }

    // Waits until the night's clock reads that second.
    public void EsperarHasta(float segundo)
    {
        // Relative to the clock as it reads now, so later calls need later seconds.
        Esperar(segundo - De<EsceneControl>("EsceneControl").CronoTotal);
    }

    public void Pulsar(string nombre)
    {
        Hacer("mirar " + nombre, "boton Fire1");
    }

    public void DarEnergia()
    {
        // Order matters: the machine makes the ball, the player picks it up, then looking at
        // Consumidor delivers it.
        Pulsar("PULSADORBOLAS");
        Pulsar("REPUESTO DE ENERGIA");
        Hacer("mirar Consumidor");
    }

    // Asks for a code and sets the panel's switches to it (all but the first, when it is to fail), then presses the panel.
    public void Desbloquear(string panel, bool acertar = true)
    {
        Pulsar("SOLICITAR CODIGO");
        GameObject[] codigo = De<Solicitar>("SOLICITAR CODIGO").Codificador, luces = De<Comprobar>(panel).luces;
        for (int i = 0; i < 9; i++)
        {
            // Press switch i while it differs from the code. When failing, switch 1 is instead
            // pressed while it matches: lights equal gives false == false, so it gets pressed and
            // ends up wrong.
            if ((luces[i].activeSelf != codigo[i].activeSelf) == (acertar || i > 0))
                Pulsar(panel + " " + (i + 1));
        }
        Pulsar(panel);
    }

    public void EncenderJuegos()
    {
        Desbloquear("COMPO COD JUEGO");
        for (int i = 1; i <= 6; i++)
            Pulsar("JUEGO " + i);
    }

    // Presses EJECUTAR once the indicator is inside (or outside) the safe zone.
    public void Saltar(bool dentro)
    {
        Hacer("mirar EJECUTAR");
        // Gives up after 300 steps and presses anyway.
        for (int i = 0; i < 300 && De<Seguro>("Seguro").Dale != dentro; i++)
            Esperar(Motor.Paso);
        Hacer("boton Fire1");
    }
}
