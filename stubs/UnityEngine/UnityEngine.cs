// Stands in for the Unity engine, which can't run here: only the members that src/ and the scenes
// call. A scene plays in frames of 1/60 s; the console is its screen and its speaker.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
namespace UnityEngine
{
    public enum KeyCode { Escape }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})";
    }

    public class Material { public Color color; }

    public class Object
    {
        public string name;
        public bool destroyed;
        public Object() { Application.objects.Add(this); }
        /// <summary>
        /// Destroy here only sets a flag and logs, while Unity removes the object at the end of the
        /// frame. Here the object stays in the list, and a destroyed behaviour still gets Start and
        /// Update.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            Application.Log(o.name + " destroyed");
        }
    }

    public class GameObject : Object
    {
        public GameObject(string name) { this.name = name; }
        /// <summary>
        /// The component made here is only named after the game object and is not attached to it.
        /// In Unity, AddComponent attaches it, and components can't be created with new.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => new T { name = name };
    }

    public class Component : Object { }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal string shown;
        internal virtual string Look() => material.color.ToString();
    }

    // Drawn like a Renderer here: its text and the colour of its material.
    public class GUIText : Renderer
    {
        public string text;
        internal override string Look() => $"\"{text}\" {material.color}";
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        /// <summary>
        /// Here isPlaying stays true once set, unlike Unity, where it turns false when a
        /// non-looping clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Application.Log(name + " plays");
        }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal string name;
        internal bool done;
        internal int end;
        internal float wake;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public Coroutine StartCoroutine(string name)
        {
            var c = StartCoroutine((IEnumerator)Application.Call(this, name));
            c.name = name;
            return c;
        }
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            Application.coroutines.Add(c);
            Application.Step(c);
            return c;
        }
        public void StopCoroutine(string name)
        {
            foreach (var c in Application.coroutines)
                if (c.owner == this && c.name == name) c.done = true;
        }
    }

    public static class Time
    {
        public static int frameCount;
        public static float time => frameCount / 60f;
    }

    public static class Input
    {
        internal static KeyCode? pressed, down;
        public static void Press(KeyCode key) { pressed = key; }
        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    public static class Application
    {
        internal static List<Object> objects = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        public static bool isPlaying;
        public static string loadedLevelName;

        /// <summary>
        /// Here LoadLevel only records the name and stops play, while Unity loads that level's
        /// objects.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            isPlaying = false;
            Log("load level " + name);
        }
        public static void Quit()
        {
            isPlaying = false;
            Log("quit");
        }

        public static void NewScene()
        {
            objects.Clear();
            coroutines.Clear();
            Time.frameCount = 0;
            isPlaying = true;
            loadedLevelName = null;
            Input.pressed = null;
        }

        /// <summary>
        /// One frame: Start on a behaviour's first frame, Update, then the coroutines that are due;
        /// once each simulated second, what looks changed.
        /// </summary>
        public static void Frame()
        {
            if (!isPlaying) return;
            Input.down = Input.pressed;
            Input.pressed = null;
            foreach (var b in objects.OfType<MonoBehaviour>().ToArray())
            {
                if (!b.started)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e);
                }
                Call(b, "Update");
            }
            foreach (var c in coroutines.ToArray())
                if (!c.done && Ready(c)) Step(c);
            coroutines.RemoveAll(c => c.done);
            if (Time.frameCount % 60 == 0)
                foreach (var r in objects.OfType<Renderer>())
                {
                    var look = r.Look();
                    if (look != r.shown) Log(r.name + " " + (r.shown = look));
                }
            Time.frameCount++;
        }

        /// <summary>Plays the scene in real time until it loads a level or quits.</summary>
        public static void Play()
        {
            var clock = Stopwatch.StartNew();
            while (isPlaying)
            {
                while (!Console.IsInputRedirected && Console.KeyAvailable)
                    if (Console.ReadKey(true).Key == ConsoleKey.Escape) Input.Press(KeyCode.Escape);
                Frame();
                var wait = (int)(Time.time * 1000 - clock.ElapsedMilliseconds);
                if (wait > 0) Thread.Sleep(wait);
            }
        }

        internal static object Call(MonoBehaviour b, string method) => b.GetType().GetMethod(method)?.Invoke(b, null);

        static bool Ready(Coroutine c) => c.routine.Current switch
        {
            WaitForSeconds => Time.time >= c.wake,
            Coroutine o => o.done && o.end < Time.frameCount,
            _ => c.end < Time.frameCount
        };

        internal static void Step(Coroutine c)
        {
            c.end = Time.frameCount;
            if (!c.routine.MoveNext()) c.done = true;
            else if (c.routine.Current is WaitForSeconds w) c.wake = Time.time + w.seconds;
        }

        internal static void Log(string s) => Console.WriteLine($"{Time.time,6:F2}s {s}");
    }
}
