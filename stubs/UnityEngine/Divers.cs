// Plain stand-in for the Unity engine, written from what src/ calls, not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { B, C, V }

    // The start hands in the tokens typed for the frame: key:C, axis:Horizontal=1, button:Jump, click:X,Y.
    public static class Input
    {
        public static string[] jetons = { };
        public static Vector3 mousePosition;

        public static float GetAxis(string nom) => jetons.Where(j => j.StartsWith("axis:" + nom + "=")).Sum(j => float.Parse(j.Split('=')[1]));
        public static bool GetKey(KeyCode touche) => jetons.Contains("key:" + touche);
        public static bool GetButtonDown(string nom) => jetons.Contains("button:" + nom);
        public static bool GetMouseButtonDown(int bouton) => bouton == 0 && jetons.Any(j => j.StartsWith("click:"));
        public static bool anyKey => jetons.Any(j => j.StartsWith("key:") || j.StartsWith("click:"));
    }

    public static class Time
    {
        public const float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Animator : Component
    {
        Dictionary<string, int> entiers = new();
        public void SetInteger(string nom, int valeur) => entiers[nom] = valeur;
        public int GetInteger(string nom) => entiers.GetValueOrDefault(nom);
    }

    public record struct Color(float r, float g, float b);

    public class Material
    {
        public Color color;
    }

    public class MeshRenderer : Component
    {
        public Material material = new();
    }

    public static class Random
    {
        // Hue, saturation and value each drawn in [0, 1], turned into RGB.
        public static Color ColorHSV()
        {
            float h = System.Random.Shared.NextSingle() * 6, s = System.Random.Shared.NextSingle(), v = System.Random.Shared.NextSingle();
            float f(float n) => v - v * s * Math.Clamp(Math.Min((n + h) % 6, 4 - (n + h) % 6), 0, 1);
            return new Color(f(5), f(3), f(1));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    // The start registers the scenes in build order, each a name and a builder.
    public static class SceneManager
    {
        public static List<(string nom, Action construire)> scenes = new();
        static int? demandee;
        static int active;

        public static void LoadScene(string nom) => demandee = scenes.FindIndex(s => s.nom == nom);
        public static void LoadScene(int index) => demandee = index;
        public static Scene GetActiveScene() => new(scenes[active].nom);

        // The last scene asked for replaces every scene object.
        public static void Charger()
        {
            if (demandee is not int i) return;
            (demandee, active) = (null, i);
            Moteur.objets.Clear();
            Moteur.invokes.Clear();
            scenes[i].construire();
        }
    }
}
