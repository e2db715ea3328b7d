// Does the part of a Unity scene file and player: builds the scene named on the command line,
// wires the script's fields to objects of their own, and plays it in real time.
using System;
using UnityEngine;
public static class Escenas
{
    static T Con<T>(string nombre) where T : Component, new() => new GameObject(nombre).AddComponent<T>();

    // The scene's own lines are not here: each text shows a placeholder line of its own.
    static GUIText Texto(string nombre)
    {
        var t = Con<GUIText>(nombre);
        t.text = "Text of " + nombre;
        return t;
    }

    public static cuentraAtras CuentaAtras()
    {
        Application.NewScene();
        var s = Con<cuentraAtras>("cuentraAtras");
        s.textoContador = Con<GUIText>("textoContador");
        return s;
    }

    public static MuestraTexto Intro()
    {
        Application.NewScene();
        var s = Con<MuestraTexto>("MuestraTexto");
        s.texto1 = Texto("texto1");
        s.texto2 = Texto("texto2");
        s.texto3 = Texto("texto3");
        s.texto4 = Texto("texto4");
        s.pantallaFin = Con<Renderer>("pantallaFin");
        s.audioProblema = Con<AudioSource>("audioProblema");
        s.nave = new GameObject("nave");
        s.audioCrash = Con<AudioSource>("audioCrash");
        s.yoTexto1 = Texto("yoTexto1");
        s.yoTexto2 = Texto("yoTexto2");
        s.yoTexto3 = Texto("yoTexto3");
        s.yoTexto4 = Texto("yoTexto4");
        s.yoTexto5 = Texto("yoTexto5");
        return s;
    }

    static void Main(string[] args)
    {
        if (args.Length == 1 && args[0] == "cuentraAtras") CuentaAtras();
        else if (args.Length == 1 && args[0] == "MuestraTexto") Intro();
        else
        {
            Console.WriteLine("usage: dotnet run --project example -- cuentraAtras|MuestraTexto");
            return;
        }
        Application.Play();
    }
}
