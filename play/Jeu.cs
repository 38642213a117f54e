// Console start, the engine's part: builds the scenes in code and runs a frame a line of input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Jeu
{
    /// <summary>
    /// The first command-line argument names the scene to start, "menu" when there is none;
    /// standard input then drives the game until it ends.
    /// </summary>
    public static void Main(string[] args)
    {
        Demarrer(args.FirstOrDefault() ?? "menu");
        Lire(Console.In);
    }

    public static void Demarrer(string scene)
    {
        // Clearing first lets Demarrer run more than once in one process, as the tests do, without
        // registering every scene twice. List order sets the build indices: menu 0, levelTuto 1,
        // level1 2, levelHard 3, player 4. level1 and levelHard share the Marcheur builder.
        SceneManager.scenes.Clear();
        Action[] constructeurs = { Menu, Tuto, Marcheur, Marcheur, Joueur };
        foreach (var (nom, i) in new[] { "menu", "levelTuto", "level1", "levelHard", "player" }.Select((n, i) => (n, i)))
            SceneManager.scenes.Add((nom, () => { Console.WriteLine("scene " + nom); constructeurs[i](); }));
        // LoadScene only records the request; Charger builds the scene at once, so its objects
        // exist before the first input line.
        SceneManager.LoadScene(scene);
        SceneManager.Charger();
    }

    public static void Lire(TextReader entree)
    {
        for (var ligne = entree.ReadLine(); ligne != null; ligne = entree.ReadLine()) Ligne(ligne);
        // After the input ends, one last "show" prints the state that was reached.
        Ligne("show");
    }

    static void Ligne(string ligne)
    {
        // The whole line's tokens stay in Input.jetons for this frame, so key:, axis: and button:
        // tokens, which no case below matches, reach the behaviours through Input.
        Input.jetons = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool frame = true;
        // Tokens split on ':' and ',', so "click:12,-4" gives ["click", "12", "-4"].
        foreach (var mots in Input.jetons.Select(j => j.Split(':', ',')).ToList())
        {
            switch (mots[0])
            {
                case "click": Input.mousePosition = new Vector3(float.Parse(mots[1]), float.Parse(mots[2]), 0); break;
                // Iterating over a copy keeps the loop valid if a handler creates objects.
                case "ui": Moteur.objets.ToList().ForEach(o => o.SendMessage(mots[1])); break;
                case "wait":
                    // Each waited frame is an empty line, so no key is held during it: wait:0.46
                    // runs round(0.46 / 0.02) = 23 frames.
                    for (int i = (int)Math.Round(float.Parse(mots[1]) / Time.deltaTime); i > 0; i--) Ligne("");
                    frame = false;
                    break;
                case "show":
                    foreach (var o in Moteur.objets.Where(o => o.activeInHierarchy))
                        Console.WriteLine($"{o.name} {o.tag} {o.transform.position} {o.GetComponent<Text>()?.text}".TrimEnd());
                    frame = false;
                    break;
            }
        }
        // A line gives one engine frame unless it held a wait, which already ran its own frames,
        // or a show.
        if (frame) Moteur.Frame();
    }

    static GameObject Cree(string nom, float x, float y, float z, GameObject parent = null)
    {
        var o = new GameObject(nom);
        (o.transform.position, o.transform.parent) = (new Vector3(x, y, z), parent?.transform);
        return o;
    }

    static GameObject Boite(GameObject o, Vector3 taille, string tag = "Untagged", bool trigger = false)
    {
        var c = o.AddComponent<Collider>();
        (o.tag, c.size, c.isTrigger) = (tag, taille, trigger);
        return o;
    }

    static void Menu()
    {
        var o = Cree("menu", 0, 0, 0);
        o.AddComponent<NewBehaviourScript>();
        o.AddComponent<levelHard>();
    }

    static void Tuto()
    {
        Boite(Cree("sol", 0, -0.5f, 0), new Vector3(20, 1, 4));
        var camera = Cree("camera", 0, 30, 0);
        string[] tags = { "droite", "gauche", "haut", "bas", "jump" };
        // Tile i sits at (12, 20, 2i - 4): droite at z -4 through jump at z 4. The camera's
        // downward ray for click:12,-4 therefore meets droite.
        var palette = tags.Select((t, i) => Boite(Cree(t, 12, 20, 2 * i - 4), Vector3.one, t)).ToArray();
        // Each tile gets the other four tiles.
        foreach (var p in palette) p.AddComponent<clickShowTemp>().objetsADesactiver = palette.Where(q => q != p).ToArray();
        var pose = Cree("pose", 0, 0, 0);
        pose.AddComponent<raycast>().MaCamARayan = camera.AddComponent<Camera>();
        camera.AddComponent<MoveCam>();
        var gestion = pose.AddComponent<gestionPosage>();
        gestion.APoser = palette;
        // The templates are prefabs, kept out of the scene, and are triggers tagged like their
        // tiles.
        gestion.SerontPose = tags.Select(t => Boite(new GameObject(t, true), Vector3.one, t, true)).ToArray();
        Cree("label", 0, 0, 0, pose).AddComponent<Text>();
    }

    static void Marcheur()
    {
        Tuto();
        var can = Cree("can", 0, 0, 0);
        can.AddComponent<blbl>();
        Cree("message", 0, 0, 0, can).AddComponent<Text>().text = "Victoire";
        // The end panel is built hidden, with "Victoire" preset.
        can.SetActive(false);
        var marcheur = Cree("lemmings", 0, 1, 0);
        marcheur.AddComponent<CharacterController>();
        var l = marcheur.AddComponent<lemmings>();
        marcheur.AddComponent<MeshRenderer>();
        l.persoContainer = Cree("persoContainer", 0, 1, 0, marcheur);
        l.perso = Cree("perso", 0, 1, 0, l.persoContainer);
        l.perso.AddComponent<Animator>();
        (l.poids, l.jump, l.can) = (5, 5, can);
        Boite(Cree("win", 8, 0.5f, 0), new Vector3(1, 1, 4), "win", true);
        // A wide trigger plane ten units below the floor catches a fall.
        Boite(Cree("mort", 0, -10, 0), new Vector3(100, 1, 100), "mort", true);
    }

    static void Joueur()
    {
        Boite(Cree("sol", 0, -0.5f, 0), new Vector3(20, 1, 20));
        var joueur = Cree("player", 0, 1, 0);
        joueur.AddComponent<CharacterController>();
        var p = joueur.AddComponent<playerControler>();
        (p.moveSpeed, p.jumpForce, p.gravityScale) = (5, 8, 1);
        joueur.AddComponent<collision>();
        Boite(Cree("death", 4, 0.5f, 0), Vector3.one, "death");
        var camera = Cree("camera", 0, 5, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().target = joueur.transform;
    }
}
