// Plain stand-in for the Unity engine, written from what src/ calls, not the engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool detruit;

    public static GameObject Instantiate(GameObject modele)
    {
        var copie = new GameObject(modele.name + "(Clone)") { tag = modele.tag };
        // Only this object's components are copied: children are not, unlike Unity, which clones
        // the whole hierarchy. Copies also keep the model's started flag.
        copie.composants = modele.composants.Select(c => (Component)c.MemberwiseClone()).ToList();
        copie.composants.ForEach(c => c.gameObject = copie);
        return copie;
    }

    public static void Destroy(GameObject objet) => Moteur.aDetruire.Add(objet);
}

public class GameObject : Object
{
    internal List<Component> composants = new();
    bool actif = true;
    public string tag = "Untagged";

    // A prefab is kept out of the scene.
    public GameObject(string nom, bool prefab = false)
    {
        name = nom;
        AddComponent<Transform>();
        if (!prefab) Moteur.objets.Add(this);
    }

    public Transform transform => (Transform)composants[0];
    public bool activeInHierarchy => actif && (transform.parent?.gameObject.activeInHierarchy ?? true);
    internal List<GameObject> Enfants() => Moteur.objets.Where(o => o.transform.parent == transform).ToList();
    public void SetActive(bool valeur) => actif = valeur;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        composants.Add(c);
        return c;
    }

    public T GetComponent<T>() where T : Component => composants.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Inactive children are searched here, unlike Unity's default, which skips them.
    /// </summary>
    public T GetComponentInChildren<T>() where T : Component =>
        GetComponent<T>() ?? Enfants().Select(e => e.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

    // Messages reach the enabled behaviours of an active object, by name, public or private.
    public void SendMessage(string methode, object valeur = null)
    {
        // A name that no behaviour has is silently ignored here, whereas Unity's default
        // SendMessage reports an error when there is no receiver.
        if (activeInHierarchy)
            foreach (var b in composants.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) b.Appeler(methode, valeur);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public bool CompareTag(string t) => tag == t;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
}

// A child follows its parent's position, not its rotation.
public class Transform : Component
{
    Vector3 local;
    Transform pere;
    public Vector3 eulerAngles;

    public Transform parent
    {
        get => pere;
        set
        {
            var p = position;
            pere = value;
            position = p;
        }
    }

    public Vector3 position
    {
        get => parent == null ? local : parent.position + local;
        set => local = parent == null ? value : value - parent.position;
    }

    public void LookAt(Transform cible)
    {
        var d = cible.position - position;
        eulerAngles = new Vector3(-Degres(d.y, System.MathF.Sqrt(d.x * d.x + d.z * d.z)), Degres(d.x, d.z), 0);
    }

    static float Degres(float a, float b) => System.MathF.Atan2(a, b) * 180 / System.MathF.PI;
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
    internal bool demarre;

    public void Invoke(string methode, float delai) => Moteur.invokes.Add((this, methode, Moteur.temps + delai));

    internal void Appeler(string methode, object valeur)
    {
        var m = GetType().GetMethod(methode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { valeur });
    }
}

// The engine's loop: the start builds the scenes into objets and runs a Frame a line of input.
public static class Moteur
{
    public static List<GameObject> objets = new();
    internal static List<GameObject> aDetruire = new();
    internal static List<(MonoBehaviour cible, string methode, float quand)> invokes = new();
    internal static float temps;

    internal static List<T> Composants<T>() => objets.Where(o => o.activeInHierarchy).SelectMany(o => o.composants.OfType<T>()).ToList();

    public static void Frame()
    {
        foreach (var b in Composants<MonoBehaviour>().Where(b => b.enabled && !b.demarre))
        {
            b.demarre = true;
            b.Appeler("Start", null);
        }
        var camera = Composants<Camera>().FirstOrDefault();
        if (camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out var touche))
            touche.collider.gameObject.SendMessage("OnMouseOver");
        objets.ToList().ForEach(o => o.SendMessage("Update"));
        temps += Time.deltaTime;
        foreach (var i in invokes.Where(i => i.quand <= temps + 1e-4f).ToList())
        {
            invokes.Remove(i);
            if (!i.cible.gameObject.detruit) i.cible.Appeler(i.methode, null);
        }
        aDetruire.ForEach(Detruire);
        aDetruire.Clear();
        SceneManager.Charger();
    }

    static void Detruire(GameObject o)
    {
        o.detruit = true;
        objets.Remove(o);
        o.Enfants().ForEach(Detruire);
    }
}
