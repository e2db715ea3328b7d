/*
 * Plays the two example scenes frame by frame through the stub's Frame instead of in real time. It
 * checks texts, alpha values, audio, destroyed objects and the level loaded at set seconds, and
 * that Escape ends each scene without loading a level. Each test builds its scene through Escenas,
 * whose NewScene call first resets the shared static engine state.
 */
using UnityEngine;
using Xunit;
// One class: the engine stand-in holds one scene at a time.
public class EscenasTest
{
    // Plays every frame up to and including the one at the given second.
    static void Hasta(float segundos)
    {
        while (Time.frameCount <= (int)(segundos * 60) && Application.isPlaying) Application.Frame();
    }

    [Fact]
    public void CuentaAtrasMuestraCadaNumeroYCargaElNivelAlGo()
    {
        var s = Escenas.CuentaAtras();
        Hasta(0);
        Assert.Equal("Let's start in: 6", s.textoContador.text);
        Assert.Equal(1, s.textoContador.material.color.a);
        Hasta(1);
        Assert.Equal(0, s.textoContador.material.color.a);
        Hasta(2);
        Assert.Equal("Let's start in: 5", s.textoContador.text);
        Assert.Equal(1, s.textoContador.material.color.a);
        // 11.99 s gives (int)719.4 = 719, so frames 0 to 719 run and the frame at exactly 12 s,
        // where the level is expected to load, does not.
        Hasta(11.99f);
        Assert.Null(Application.loadedLevelName);
        Hasta(12);
        Assert.Equal("GO", s.textoContador.text);
        Assert.Equal("27IntroGCB", Application.loadedLevelName);
    }

    [Fact]
    public void CuentaAtrasDesdeCeroVaDirectaAlGo()
    {
        var s = Escenas.CuentaAtras();
        // This is set before the first Frame because Start only runs on that frame.
        s.segundosContador = 0;
        Application.Frame();
        Assert.Equal("GO", s.textoContador.text);
        Assert.Equal("27IntroGCB", Application.loadedLevelName);
    }

    [Fact]
    public void IntroSigueSuLineaDeTiempo()
    {
        var s = Escenas.Intro();
        Hasta(14.99f);
        Assert.Equal(0, s.texto1.material.color.a);
        Assert.Equal(0, s.pantallaFin.material.color.a);
        Assert.False(s.audioProblema.isPlaying);
        Hasta(15);
        Assert.True(s.audioProblema.isPlaying);
        Assert.True(s.texto4.material.color.a > 0);
        Hasta(17);
        Assert.True(s.texto4.material.color.a >= 0.99f);
        Hasta(34.99f);
        Assert.False(s.nave.destroyed);
        Hasta(35);
        Assert.True(s.nave.destroyed);
        Hasta(36.99f);
        Assert.False(s.audioCrash.isPlaying);
        Hasta(37);
        Assert.True(s.audioCrash.isPlaying);
        // Color is a struct, so this is a copy that is later compared against the live colour.
        var fin = s.pantallaFin.material.color;
        Assert.True(fin.r >= 1);
        Hasta(51.99f);
        Assert.Equal(fin, s.pantallaFin.material.color);
        Assert.Equal(0.3f, s.yoTexto5.material.color.r, 0.005f);
        Assert.True(s.yoTexto5.material.color.a < 1);
        Assert.Null(Application.loadedLevelName);
        Hasta(52);
        Assert.Equal("30wallLights", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeSaleDeCadaEscena()
    {
        foreach (var escena in new System.Func<MonoBehaviour>[] { Escenas.CuentaAtras, Escenas.Intro })
        {
            escena();
            Hasta(1);
            Assert.True(Application.isPlaying);
            // Press only takes effect on the next Frame, which moves it into Input.down.
            Input.Press(KeyCode.Escape);
            Application.Frame();
            Assert.False(Application.isPlaying);
            Assert.Null(Application.loadedLevelName);
        }
    }
}
