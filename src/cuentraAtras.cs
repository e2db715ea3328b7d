/*
 * Shows a blinking countdown before the intro level: each count is visible for 1 s and hidden for
 * 1 s, then GO appears and the next level loads.
 */
using System;
[System.Serializable]
public class cuentraAtras : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIText textoContador;
    public int segundosContador;
    public cuentraAtras()
    {
        segundosContador = 6;
    }
    
    public virtual void Start()
    {
        textoContador.text = ("Let's start in: " + segundosContador);
        StartCoroutine("Contador");
    }
    
    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))            
            UnityEngine.Application.Quit();        
    }
    
    public virtual System.Collections.IEnumerator Contador()
    {
        // With the default of 6 the loop runs six times, about 12 s; zero or less goes straight to
        // GO.
        while (segundosContador > 0)
        {
            textoContador.material.color = new UnityEngine.Color(1, 1, 1, 1);
            textoContador.text = ("Let's start in: " + segundosContador);
            yield return new UnityEngine.WaitForSeconds(1);
            textoContador.material.color = new UnityEngine.Color(0, 0, 0, 0);
            yield return new UnityEngine.WaitForSeconds(1);
            segundosContador--;
        }
        textoContador.material.color = new UnityEngine.Color(1, 1, 1, 1);
        textoContador.text = "GO";
        UnityEngine.Application.LoadLevel("27IntroGCB");
    }
}
