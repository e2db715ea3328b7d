/*
 * Runs a timed ending sequence: every text and the end screen start transparent, then Start fades
 * four texts in, plays a warning sound, fades them out while the end screen fades in, destroys the
 * ship, plays a crash sound, fades in five more texts and loads the next level. Each fade is an
 * endless coroutine that repeatedly starts a one-step coroutine, and Start stops it by name when
 * its phase ends. The fade levels are fields shared by these coroutines, so values carry from one
 * phase into the next.
 */
using System;
[System.Serializable]
public class MuestraTexto : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIText texto1;
    public UnityEngine.GUIText texto2;
    public UnityEngine.GUIText texto3;
    public UnityEngine.GUIText texto4;
    public UnityEngine.Renderer pantallaFin;
    /// <summary>
    /// Brightness and alpha of the four main texts; it rises during the fade-in and the fade-out
    /// lowers it from wherever the fade-in left it.
    /// </summary>
    private float incTexto;
    private float incFin;
    private float incYo;
    public UnityEngine.AudioSource audioProblema;
    public UnityEngine.GameObject nave;
    public UnityEngine.AudioSource audioCrash;
    public UnityEngine.GUIText yoTexto1;
    public UnityEngine.GUIText yoTexto2;
    public UnityEngine.GUIText yoTexto3;
    public UnityEngine.GUIText yoTexto4;
    public UnityEngine.GUIText yoTexto5;
    public MuestraTexto()
    {
        incTexto = 0.01f;
        incFin = 0.01f;
        incYo = 0.01f;
    }
    
    public virtual System.Collections.IEnumerator Start()
    {
        pantallaFin.material.color = new UnityEngine.Color(0, 0, 0, 0);
        texto1.material.color = new UnityEngine.Color(0, 0, 0, 0);
        texto2.material.color = new UnityEngine.Color(0, 0, 0, 0);
        texto3.material.color = new UnityEngine.Color(0, 0, 0, 0);
        texto4.material.color = new UnityEngine.Color(0, 0, 0, 0);
        yoTexto1.material.color = new UnityEngine.Color(0, 0, 0, 0);
        yoTexto2.material.color = new UnityEngine.Color(0, 0, 0, 0);
        yoTexto3.material.color = new UnityEngine.Color(0, 0, 0, 0);
        yoTexto4.material.color = new UnityEngine.Color(0, 0, 0, 0);
        yoTexto5.material.color = new UnityEngine.Color(0, 0, 0, 0);
        // CoStart begins at 10 s and waits 5 s itself, so the fade-in and the warning sound both
        // start at 15 s.
        yield return new UnityEngine.WaitForSeconds((float)10);
        StartCoroutine("CoStart");
        yield return new UnityEngine.WaitForSeconds((float)5);
        audioProblema.Play();
        yield return new UnityEngine.WaitForSeconds((float)13);
        // At 28 s the fade-in is stopped by name, which works only because it was started by name;
        // CoEnd then waits 5 s, so the fade-out begins at 33 s.
        StopCoroutine("CoStart");
        StartCoroutine("CoEnd");
        yield return new UnityEngine.WaitForSeconds((float)7);
        UnityEngine.Object.Destroy(nave);
        yield return new UnityEngine.WaitForSeconds((float)2);
        audioCrash.Play();
        // Stopping CoEnd at 37 s freezes the texts and end screen at the level reached by about 4
        // s of steps.
        StopCoroutine("CoEnd");
        yield return new UnityEngine.WaitForSeconds((float)3);
        StartCoroutine("CoYo");
        yield return new UnityEngine.WaitForSeconds((float)12);
        // The last text fade gets 12 s before the level change at 52 s.
        UnityEngine.Application.LoadLevel("30wallLights");
    }
    
    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))            
            UnityEngine.Application.Quit();        
    }
    
    public virtual System.Collections.IEnumerator CoStart()
    {
        yield return new UnityEngine.WaitForSeconds((float)5);
        // This loop never ends on its own; only Start's StopCoroutine halts it.
        for (;;)
            yield return StartCoroutine(CoUpdate());
    }
    
    public virtual System.Collections.IEnumerator CoUpdate()
    {
        // From 0.01 in steps of 0.01, about 100 steps reach full white and opacity, after which
        // calls change nothing.
        if (!(incTexto >= 1))
        {
            texto1.material.color = new UnityEngine.Color(incTexto, incTexto, incTexto, incTexto);
            texto2.material.color = new UnityEngine.Color(incTexto, incTexto, incTexto, incTexto);
            texto3.material.color = new UnityEngine.Color(incTexto, incTexto, incTexto, incTexto);
            texto4.material.color = new UnityEngine.Color(incTexto, incTexto, incTexto, incTexto);
            incTexto += 0.01f;
        }
        
        yield break;
    }
    
    public virtual System.Collections.IEnumerator CoEnd()
    {
        yield return new UnityEngine.WaitForSeconds((float)5);
        for (;;)
            yield return StartCoroutine(CoEnding());
    }
    
    public virtual System.Collections.IEnumerator CoEnding()
    {
        // The texts dim by 0.01 per step from the fade-in's level while the end screen brightens
        // more slowly, 0.008 per step.
        texto1.material.color = new UnityEngine.Color(incTexto, incTexto, incTexto, incTexto);
        texto2.material.color = new UnityEngine.Color(incTexto, incTexto, incTexto, incTexto);
        texto3.material.color = new UnityEngine.Color(incTexto, incTexto, incTexto, incTexto);
        texto4.material.color = new UnityEngine.Color(incTexto, incTexto, incTexto, incTexto);
        incTexto -= 0.01f;
        pantallaFin.material.color = new UnityEngine.Color(incFin, incFin, incFin, incFin);
        incFin += 0.008f;
        
        yield break;
    }
    
    public virtual System.Collections.IEnumerator CoYo()
    {
        // Start never stops this loop; it runs until the level changes.
        for (;;)
            yield return StartCoroutine(CoYoHablo());
    }
    
    public virtual System.Collections.IEnumerator CoYoHablo()
    {
        // Capped at 0.3, so after about 30 steps these texts stay dim grey; alpha stays at
        // 150/255, about 0.59.
        if (!(incYo >= 0.3f))
        {
            yoTexto1.material.color = new UnityEngine.Color(incYo, incYo, incYo, 150 / 255f);
            yoTexto2.material.color = new UnityEngine.Color(incYo, incYo, incYo, 150 / 255f);
            yoTexto3.material.color = new UnityEngine.Color(incYo, incYo, incYo, 150 / 255f);
            yoTexto4.material.color = new UnityEngine.Color(incYo, incYo, incYo, 150 / 255f);
            yoTexto5.material.color = new UnityEngine.Color(incYo, incYo, incYo, 150 / 255f);
            incYo += 0.01f;
        }
        
        yield break;
    }
}
