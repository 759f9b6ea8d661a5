/*
 * Each test builds a Partida on one scene, drives it with text commands (clic, mirar, boton, eje,
 * esperar) and reads component fields found by object name through De. Time moves only through
 * esperar, so most checks bracket a threshold with one wait just before it and one just after, as
 * 89.9 then 0.2 more seconds. Jobs are reached in order: DarEnergia powers the code request,
 * Desbloquear copies the requested code onto a panel, and that panel gates the job. Motor is
 * static and shared, so tests run one at a time and each fetches objects only after building its
 * own Partida.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Partida;

// One test for each of the game's jobs, played through Anfitrion's scenes.
public class Trabajos
{
    [Fact]
    public void Menu()
    {
        Partida partida = new Partida("Menu");
        MenuBotones menu = De<MenuBotones>("MenuBotones");
        partida.Hacer("clic Creditos");
        // Creditos must open Pantallas[2]; Controles then Cerrar must leave every screen inactive,
        // the credits screen included.
        Assert.True(menu.Pantallas[2].activeSelf);
        partida.Hacer("clic Controles", "clic Cerrar");
        Assert.All(menu.Pantallas, pantalla => Assert.False(pantalla.activeSelf));
        // The alpha is sampled before Jugar so the fade can be checked as rising rather than
        // against a fixed value.
        float alfa = menu.FADEImage.color.a;
        // At 4.9 seconds after Jugar the scene is still Menu, and at 5.1 it must be SampleScene.
        partida.Hacer("clic Jugar", "esperar 4.9");
        Assert.Equal("Menu", Motor.Escena);
        Assert.True(menu.FADEImage.color.a > alfa);
        partida.Esperar(0.2f);
        Assert.Equal("SampleScene", Motor.Escena);
    }

    [Fact]
    public void RelojYFallos()
    {
        Partida partida = new Partida("SampleScene");
        EsceneControl control = De<EsceneControl>("EsceneControl");
        // After 10.1 seconds of a fresh night the clock text must already read 00-24.
        partida.Esperar(10.1f);
        Assert.Equal("00-24", control.CronoTotalText.text);
        // With no job done, clock second 37 must show contadorEstados at 3 while every Estatus
        // icon stays hidden.
        partida.EsperarHasta(37);
        Assert.Equal(3, control.contadorEstados);
        Assert.All(control.Estatus, icono => Assert.False(icono.activeSelf));
        // The night ends between 40.9 seconds (still SampleScene) and 41.2 seconds (Fin1).
        partida.Esperar(3.9f);
        Assert.Equal("SampleScene", Motor.Escena);
        partida.Esperar(0.3f);
        Assert.Equal("Fin1", Motor.Escena);

        partida = new Partida("SampleScene");
        // Cancel followed by 5.1 seconds must also reach Fin1.
        partida.Hacer("boton Cancel", "esperar 5.1");
        Assert.Equal("Fin1", Motor.Escena);

        partida = new Partida("SampleScene");
        control = De<EsceneControl>("EsceneControl");
        // 599.9 plus 0.2 would be 600.1, but the clock must read exactly 600 and the Estatus
        // source must hold FinalBueno.
        control.CronoTotal = 599.9f;
        partida.Esperar(0.2f);
        Assert.Equal(600, control.CronoTotal);
        Assert.Same(control.FinalBueno, De<AudioSource>("Estatus").clip);
        // Five seconds after the good ending the scene must be FinGato.
        partida.Esperar(5);
        Assert.Equal("FinGato", Motor.Escena);
    }

    [Fact]
    public void FinDeLaNoche()
    {
        Partida partida = new Partida("Fin1");
        AudioSource sonido = De<AudioSource>("GAMEOVER");
        // vecesReproducido must still be 0 at 0.4 seconds and be 1 at 0.6 seconds.
        partida.Esperar(0.4f);
        Assert.Equal(0, sonido.vecesReproducido);
        partida.Esperar(0.2f);
        Assert.Equal(1, sonido.vecesReproducido);
        // Menu must return between 6.9 and 7.1 seconds.
        partida.Esperar(6.3f);
        Assert.Equal("Fin1", Motor.Escena);
        partida.Esperar(0.2f);
        Assert.Equal("Menu", Motor.Escena);
    }

    [Fact]
    public void FinalDelGato()
    {
        Partida partida = new Partida("FinGato");
        GAtoFin gato = De<GAtoFin>("GAtoFin");
        // At 12.9 seconds Congrat is fully transparent and spotAngle lies strictly inside the
        // range, and by 13.4 seconds Congrat has started to show.
        partida.Esperar(12.9f);
        Assert.Equal(0, gato.Congrat.color.a);
        Assert.InRange(gato.Spot.spotAngle, 40.1f, 79.9f);
        partida.Esperar(0.5f);
        Assert.True(gato.Congrat.color.a > 0);
        // Menu must follow between 48.8 seconds (12.9 + 0.5 + 35.4) and 49.2 seconds.
        partida.Esperar(35.4f);
        Assert.Equal("FinGato", Motor.Escena);
        partida.Esperar(0.4f);
        Assert.Equal("Menu", Motor.Escena);
    }

    [Fact]
    public void Sueno()
    {
        Partida partida = new Partida("SampleScene");
        Player player = De<Player>("Player");
        EsceneControl control = De<EsceneControl>("EsceneControl");
        // Sleepiness tracks time awake: after 10 seconds sueno is about 10.
        partida.Esperar(10);
        float antes = player.sueno;
        Assert.Equal(10, antes, 0.1);
        // The Jump command itself runs one Motor.Paso, so sueno must gain that step and lose 0.1.
        partida.Hacer("boton Jump");
        Assert.Equal(antes + Motor.Paso - 0.1f, player.sueno, 0.001);
        // With RADIO on, 3 seconds may add only about 2 to sueno, and the second press turns it
        // off.
        partida.Pulsar("RADIO");
        antes = player.sueno;
        partida.Esperar(3);
        Assert.Equal(antes + 2, player.sueno, 0.05);
        partida.Pulsar("RADIO");

        // Awake until the nap: energy for the codes, and the jump console re-armed.
        partida.DarEnergia();
        partida.Desbloquear("COMPO COD SALTO");
        partida.Saltar(true);
        // Waiting until sueno reaches 60 must put Arriba between 270 and 540 in y, with Abajo at
        // the mirrored height.
        partida.Esperar(60 - player.sueno);
        float arriba = player.Arriba.GetComponent<RectTransform>().localPosition.y;
        Assert.InRange(arriba, 270, 540);
        Assert.Equal(-arriba, player.Abajo.GetComponent<RectTransform>().localPosition.y);
        // falta is the wait that brings sueno to 101, and it must push the clock 75 seconds past
        // the wait. For example, sueno at 60 gives falta 41 and a clock gain of 116, and sueno
        // must come back between 0 and 2 with despertando loaded.
        float reloj = control.CronoTotal, falta = 101 - player.sueno;
        partida.Esperar(falta);
        Assert.Equal(reloj + falta + 75, control.CronoTotal, 0.1);
        Assert.InRange(player.sueno, 0, 2);
        Assert.Same(player.despertando, player.GetComponent<AudioSource>().clip);

        // The pills set sueno to 0 and remove the object, so Find no longer returns it.
        partida.Pulsar("TOMAR PASTILLAS");
        Assert.Equal(0, player.sueno);
        Assert.Null(GameObject.Find("TOMAR PASTILLAS"));
    }

    [Fact]
    public void Cargar()
    {
        Partida partida = new Partida("SampleScene");
        Player player = De<Player>("Player");
        // PULSADORBOLAS must create the REPUESTO DE ENERGIA ball that is found by name next, and
        // pressing the ball makes it Cogido.
        partida.Pulsar("PULSADORBOLAS");
        GameObject bola = GameObject.Find("REPUESTO DE ENERGIA");
        Vector3 salida = bola.transform.position;
        partida.Pulsar("REPUESTO DE ENERGIA");
        Assert.Same(bola, player.Cogido);
        // Half a second on the Vertical axis moves the player, so the held ball must sit exactly
        // at Carguero and away from where it appeared.
        partida.Hacer("eje Vertical 1", "esperar 0.5", "eje Vertical 0");
        Assert.Equal(player.Carguero.transform.position, bola.transform.position);
        Assert.NotEqual(salida, bola.transform.position);
        // Fire1 while holding the ball drops it: Cogido cleared, no parent and gravity on.
        partida.Hacer("boton Fire1");
        Assert.Null(player.Cogido);
        Assert.Null(bola.transform.parent);
        Assert.True(bola.GetComponent<Rigidbody>().useGravity);
    }

    [Fact]
    public void Cafe()
    {
        Partida partida = new Partida("SampleScene");
        Player player = De<Player>("Player");
        Cafetera cafetera = De<Cafetera>("CAFETERA");
        partida.Esperar(30);
        float sueno = player.sueno, cafe = cafetera.cafe;
        partida.Pulsar("CAFETERA");
        // Drinking must change sueno by 0.04 minus a third of (cafe + 0.06). For example, cafe at
        // 3 gives 0.04 − 3.06 / 3 = −0.98, and the pot must be emptied.
        Assert.Equal(sueno + 0.04f - (cafe + 0.06f) / 3, player.sueno, 0.01);
        Assert.Equal(0, cafetera.cafe);
        Assert.Same(player.Beber, player.GetComponent<AudioSource>().clip);
        // Two seconds later cafe must be back near 3, and the liquid's z scale must be cafe / 90,
        // about 0.033.
        partida.Esperar(2);
        Assert.Equal(3, cafetera.cafe, 0.01);
        Assert.Equal(cafetera.cafe / 90, cafetera.CafeFisico.transform.localScale.z, 0.001);
    }

    // The session of the README, played from the menu.
    [Fact]
    public void Radio()
    {
        Partida partida = new Partida("Menu");
        // The scene must load within 6 seconds of Jugar, and the ver command must print the RADIO
        // source line checked below.
        partida.Hacer("clic Jugar", "esperar 6", "mirar RADIO", "boton Fire1", "ver RADIO");
        Assert.Contains("escena: SampleScene", partida.salida.ToString());
        Assert.Contains("AudioSource: clip=null, volume=0.5", partida.salida.ToString());
        Assert.True(De<Player>("Player").radio);
        // Pressing RADIO again must set its source volume to 0 and clear Player.radio.
        partida.Pulsar("RADIO");
        Assert.Equal(0, De<AudioSource>("RADIO").volume);
        Assert.False(De<Player>("Player").radio);
    }

    [Fact]
    public void Energia()
    {
        Partida partida = new Partida("SampleScene");
        GeneradorDeEnergia generador = De<GeneradorDeEnergia>("PULSADORBOLAS");
        PuzzleEnergia energia = De<PuzzleEnergia>("Consumidor");
        EsceneControl control = De<EsceneControl>("EsceneControl");
        // Spawning a ball must leave ContadorDeBolas at 14 with estados[0] raised.
        partida.Pulsar("PULSADORBOLAS");
        GameObject bola = GameObject.Find("REPUESTO DE ENERGIA");
        Assert.Equal(14, generador.ContadorDeBolas);
        Assert.True(control.estados[0]);
        // Delivering the ball to Consumidor stores it in lleno, clears estados[0], lights every
        // Fluo and turns off every Emergencia.
        partida.Pulsar("REPUESTO DE ENERGIA");
        partida.Hacer("mirar Consumidor");
        Assert.Same(bola, energia.lleno);
        Assert.False(control.estados[0]);
        Assert.All(energia.Fluo, luz => Assert.True(luz.enabled));
        Assert.All(energia.Emergencia, luz => Assert.False(luz.enabled));

        // One charge lasts 90 seconds: fine at 89.9 and failed at 90.1, with both light sets
        // swapped back.
        partida.Esperar(89.9f);
        Assert.False(control.estados[0]);
        partida.Esperar(0.2f);
        Assert.True(control.estados[0]);
        Assert.All(energia.Fluo, luz => Assert.False(luz.enabled));
        Assert.All(energia.Emergencia, luz => Assert.True(luz.enabled));
        // Recycling the spent ball removes it and brings the counter back to 15.
        partida.Pulsar("RESIDUO DE ENERGIA");
        partida.Hacer("mirar Reciclador");
        Assert.True(bola == null);
        Assert.Equal(15, generador.ContadorDeBolas);
    }

    [Fact]
    public void Codigo()
    {
        Partida partida = new Partida("SampleScene");
        Solicitar solicitar = De<Solicitar>("SOLICITAR CODIGO");
        Comprobar panel = De<Comprobar>("COMPO COD JUEGO");
        // Without power the request must leave crono at 0.
        partida.Pulsar("SOLICITAR CODIGO");
        Assert.Equal(0, solicitar.crono);

        partida.DarEnergia();
        partida.Pulsar("SOLICITAR CODIGO");
        // With power a code lasts 16 seconds: crono is positive at 15.9 and 0 at 16.1, and every
        // Codificador light goes off.
        partida.Esperar(15.9f);
        Assert.True(solicitar.crono > 0);
        partida.Esperar(0.2f);
        Assert.Equal(0, solicitar.crono);
        Assert.All(solicitar.Codificador, luz => Assert.False(luz.activeSelf));

        // With acertar false every switch but the first is set, so the panel must reject with the
        // error clip and clear its lights.
        partida.Desbloquear("COMPO COD JUEGO", false);
        Assert.False(panel.correcto);
        Assert.Same(panel.error, panel.GetComponent<AudioSource>().clip);
        Assert.All(panel.luces, luz => Assert.False(luz.activeSelf));
        partida.Desbloquear("COMPO COD JUEGO");
        Assert.True(panel.correcto);
        Assert.Same(panel.ok, panel.GetComponent<AudioSource>().clip);

        // Again from the lit panel: the switches turn its lights off too.
        partida.Desbloquear("COMPO COD JUEGO");
        Assert.True(panel.correcto);
        // A correct unlock must hold for 30 seconds after the last accepted code and drop by 30.1.
        partida.Esperar(29.9f);
        Assert.True(panel.correcto);
        partida.Esperar(0.2f);
        Assert.False(panel.correcto);
    }

    [Fact]
    public void Caldera()
    {
        Partida partida = new Partida("SampleScene");
        Caldera caldera = De<Caldera>("Caldera");
        EsceneControl control = De<EsceneControl>("EsceneControl");
        partida.DarEnergia();

        // The drift reaches one limit; the opposite lever then carries the needle to the other one.
        for (int vuelta = 0; vuelta < 2; vuelta++)
        {
            // The first drift reaches a limit 36.2 seconds after power, and the second 48.5
            // seconds after the correction; the needle's side picks which Bombilla is lit.
            partida.Esperar(vuelta == 0 ? 36.2f : 48.5f);
            Assert.True(control.estados[1]);
            bool calor = caldera.Aguja.transform.localEulerAngles.z > 0;
            Assert.True(caldera.Bombilla[calor ? 0 : 1].activeSelf);
            Assert.False(caldera.Bombilla[calor ? 1 : 0].activeSelf);

            partida.Desbloquear("COMPO COD CALDERA");
            // The lever opposite the drift is pressed, and Flecha must be reparented under it.
            string palanca = calor ? "COMPENSAR FRIO" : "COMPENSAR CALOR";
            partida.Pulsar(palanca);
            Assert.Same(GameObject.Find(palanca).transform, GameObject.Find("Flecha").transform.parent);
            // One second later the alarm clears, both bulbs are off and the needle sits 31 to 35.5
            // degrees off zero.
            partida.Esperar(1);
            Assert.False(control.estados[1]);
            Assert.False(caldera.Bombilla[0].activeSelf || caldera.Bombilla[1].activeSelf);
            Assert.InRange(Math.Abs(caldera.Aguja.transform.localEulerAngles.z), 31, 35.5f);
        }
    }

    [Fact]
    public void Deposito()
    {
        Partida partida = new Partida("SampleScene");
        Liquido liquido = De<Liquido>("Pis_B");
        EsceneControl control = De<EsceneControl>("EsceneControl");
        partida.Pulsar("RADIO");
        // Radio, power, the jump console and the games keep the night going until clock second
        // 120.2, when the deposit's bulb and estados[2] must be raised.
        partida.EsperarHasta(33);
        partida.DarEnergia();
        partida.Desbloquear("COMPO COD SALTO");
        partida.Saltar(true);
        partida.EsperarHasta(95);
        partida.EncenderJuegos();
        partida.EsperarHasta(120.2f);
        Assert.True(liquido.Bombilla.activeSelf);
        Assert.True(control.estados[2]);

        partida.Desbloquear("COMPO COD PIS");
        // Pressing VALVULA 2 first must leave Crono at exactly 120, and only the sequence below
        // drains 75 and clears the alarm.
        partida.Pulsar("VALVULA 2");
        float lleno = liquido.Crono;
        Assert.Equal(120, lleno);
        Assert.True(control.estados[2]);
        foreach (string valvula in new[] { "VALVULA 1", "VALVULA 2", "VALVULA 2", "VALVULA 3" })
            partida.Pulsar(valvula);
        Assert.Equal(lleno - 75, liquido.Crono, 0.2);
        Assert.False(control.estados[2]);
        // The bulb must go out one step after the alarm clears.
        partida.Esperar(Motor.Paso);
        Assert.False(liquido.Bombilla.activeSelf);
    }

    [Fact]
    public void ConsolaDeJuegos()
    {
        Partida partida = new Partida("SampleScene");
        ConsolaJuegos consola = De<ConsolaJuegos>("ConsolaJuegos");
        EsceneControl control = De<EsceneControl>("EsceneControl");
        // Five green lights are on at the start, and one goes out within 5 seconds.
        partida.Esperar(0.1f);
        Assert.Equal(5, consola.LucesVerdes.Count(luz => luz.activeSelf));
        partida.Esperar(5);
        Assert.Equal(4, consola.LucesVerdes.Count(luz => luz.activeSelf));

        partida.DarEnergia();
        partida.Desbloquear("COMPO COD JUEGO");
        // JUEGO 1 must relight LucesVerdes[0], which brings the count back to 5.
        partida.Pulsar("JUEGO 1");
        Assert.True(consola.LucesVerdes[0].activeSelf);
        Assert.Equal(5, consola.LucesVerdes.Count(luz => luz.activeSelf));

        // By clock second 35.5 all lights are out, and bombilla and estados[3] must be raised.
        partida.EsperarHasta(35.5f);
        Assert.All(consola.LucesVerdes, luz => Assert.False(luz.activeSelf));
        Assert.True(consola.bombilla.activeSelf);
        Assert.True(control.estados[3]);

        // A nap that switches off the last lights is a failure too (once the first code has run out).
        partida.Esperar(1);
        partida.Desbloquear("COMPO COD JUEGO");
        partida.Pulsar("JUEGO 2");
        partida.Pulsar("JUEGO 3");
        Assert.False(control.estados[3]);
        // cabezadita is called directly rather than through a command.
        consola.cabezadita();
        partida.Esperar(1);
        Assert.All(consola.LucesVerdes, luz => Assert.False(luz.activeSelf));
        Assert.True(consola.bombilla.activeSelf);
        Assert.True(control.estados[3]);
    }

    [Fact]
    public void ConsolaDeSalto()
    {
        Partida partida = new Partida("SampleScene");
        ConsolaSalto salto = De<ConsolaSalto>("baseSalto");
        EsceneControl control = De<EsceneControl>("EsceneControl");
        AudioSource ejecutar = De<AudioSource>("EJECUTAR");
        partida.Pulsar("RADIO");
        partida.EsperarHasta(35);
        partida.DarEnergia();
        // Power and the games are timed against salto.tiempo, so 0.1 seconds past it the bulb and
        // estados[4] must be raised.
        partida.EsperarHasta(salto.tiempo - 20);
        partida.EncenderJuegos();
        partida.EsperarHasta(salto.tiempo + 0.1f);
        Assert.True(salto.Bombilla.activeSelf);
        Assert.True(control.estados[4]);

        partida.Desbloquear("COMPO COD SALTO");
        float indicador = salto.Indicador.transform.localPosition.x;
        // Pressing EJECUTAR outside the safe zone must move the indicator, play Mal, keep the
        // alarm and deactivate the console.
        partida.Saltar(false);
        Assert.NotEqual(indicador, salto.Indicador.transform.localPosition.x);
        Assert.Same(De<BotonEjecutar>("EJECUTAR").Mal, ejecutar.clip);
        Assert.True(control.estados[4]);
        Assert.False(salto.activa);

        partida.Desbloquear("COMPO COD SALTO");
        // Pressing inside the zone must play Bien, clear estados[4], restart crono below 1 and
        // clear aviso.
        partida.Saltar(true);
        Assert.Same(De<BotonEjecutar>("EJECUTAR").Bien, ejecutar.clip);
        Assert.False(control.estados[4]);
        Assert.True(salto.crono < 1 && !salto.aviso);
    }
}
