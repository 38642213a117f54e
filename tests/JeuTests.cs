/*
 * Drives the console start through Jouer, which captures standard output, optionally builds a
 * scene and feeds the given lines one frame each; the final show dump is the text the tests
 * search. Engine state lives in static lists (Moteur.objets, Input.jetons, the scene list), so a
 * call with a null scene carries on the world left by the previous call. Objet, Position and Anim
 * read that live state after a run. Because time is counted in 0.02 s frames, wait durations in
 * the tests map to whole frame counts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test runs the start on typed lines, as `dotnet run --project play -- SCENE` does.
public class JeuTests
{
    static string Jouer(string scene, params string[] lignes)
    {
        var sortie = new StringWriter();
        Console.SetOut(sortie);
        // With a null scene the world is not rebuilt, so a test can run in stages and check in
        // between.
        if (scene != null) Jeu.Demarrer(scene);
        Jeu.Lire(new StringReader(string.Join("\n", lignes)));
        return sortie.ToString();
    }

    /// <summary>
    /// Returns the first object created with that name, or null when none is in the scene.
    /// </summary>
    static GameObject Objet(string nom) => Moteur.objets.FirstOrDefault(o => o.name == nom);
    static Vector3 Position(string nom) => Objet(nom).transform.position;
    static int Anim => Objet("perso").GetComponent<Animator>().GetInteger("AnimIndex");

    [Fact]
    public void LeMenuChargeLesNiveaux()
    {
        foreach (var (bouton, scene) in new[] { ("PlayGame", "levelTuto"), ("PlayGame2", "level1"), ("LoadScene", "levelHard") })
            Assert.Contains("scene " + scene, Jouer("menu", "ui:" + bouton));
    }

    [Fact]
    public void UnClicSelectionneUneTuileSeuleSansRienPoser()
    {
        // Clicking z -4 then z -2 selects droite and then gauche. The second selection must clear
        // the first, label the choice and place nothing.
        Jouer("levelTuto", "click:12,-4", "click:12,-2");
        Assert.False(Objet("droite").GetComponent<clickShowTemp>().estSelectionne);
        Assert.Equal("gauche", Objet("label").GetComponent<Text>().text);
        Assert.Null(Objet("gauche(Clone)"));
    }

    [Fact]
    public void UnClicSurLeSolPoseLaTuileEtBLaRetire()
    {
        // The ray from (-5, 30, 1) going down enters the floor's top face at y 0, which is where
        // the clone is expected.
        Jouer("levelTuto", "click:12,-4", "click:-5,1");
        Assert.Equal(new Vector3(-5, 0, 1), Position("droite(Clone)"));
        Jouer(null, "key:B");
        Assert.Null(Objet("droite(Clone)"));
    }

    [Fact]
    public void LesAxesDeplacentLaVue()
    {
        // After one frame with both axes at 1, the same screen point is expected at (-6, 0, 2)
        // instead of (-5, 0, 1).
        Jouer("levelTuto", "click:12,-4", "axis:Horizontal=1", "axis:Vertical=1", "click:-5,1");
        Assert.Equal(new Vector3(-6, 0, 2), Position("droite(Clone)"));
    }

    [Fact]
    public void CDemarreLeMarcheurApresLeDelai()
    {
        // wait:1 runs 50 frames and wait:0.46 runs 23, so the walker is still at its start just
        // before the delay ends.
        Jouer("level1", "wait:1", "key:C", "wait:0.46");
        Assert.Equal(new Vector3(0, 1, 0), Position("lemmings"));
        Jouer(null, "wait:0.5");
        Assert.Equal("(-3.84, 0.50, 0.00)", Position("lemmings").ToString());
        Assert.Equal(3, Anim);
    }

    [Fact]
    public void LesTuilesTournentEtFontSauterLeMarcheur()
    {
        Jouer("level1", "click:12,-4", "click:-3,0", "click:12,4", "click:2,0", "key:C", "wait:1.22");
        Assert.Equal(new Vector3(0, 180, 0), Objet("persoContainer").transform.eulerAngles);
        Assert.InRange(Position("lemmings").y, 1.5f, 3);
        Assert.Equal(13, Anim);
        Jouer(null, "wait:0.1");
        Assert.Equal(14, Anim);
        Jouer(null, "wait:0.2");
        Assert.Equal(3, Anim);
    }

    [Fact]
    public void LaChuteDansMortAfficheDefaitePuisLeMenu()
    {
        Jouer("level1", "key:C", "wait:1.9");
        Assert.InRange(Position("lemmings").y, -9, 0);
        Assert.Contains("message Untagged (0.00, 0.00, 0.00) Defaite", Jouer(null, "wait:0.6"));
        Assert.False(Objet("lemmings").activeInHierarchy);
        Assert.Contains("scene menu", Jouer(null, "wait:2.5"));
    }

    [Fact]
    public void LaVictoireArreteLeMarcheurPuisLeMenu()
    {
        // Show lists objects in creation order, so the panel's message comes before the walker.
        Assert.Contains("message Untagged (0.00, 0.00, 0.00) Victoire\nlemmings Untagged (7.04, 0.50, 0.00)", Jouer("level1", "click:12,-4", "click:-5,0", "key:C", "wait:2.6"));
        Jouer(null, "wait:0.3");
        Assert.Equal("(7.04, 0.50, 0.00)", Position("lemmings").ToString());
        Assert.Contains("scene menu", Jouer(null, "wait:0.6"));
    }

    [Fact]
    public void VRecommenceEtBRevientAuMenu()
    {
        Assert.Contains("scene levelHard", Jouer("levelHard", "key:C", "wait:1", "key:V"));
        Assert.Equal(new Vector3(0, 1, 0), Position("lemmings"));
        Assert.Contains("scene menu", Jouer(null, "key:B"));
    }

    [Fact]
    public void UneToucheSurLEcranDeFinRevientAuMenu()
    {
        Assert.Contains("scene menu", Jouer("level1", "key:C", "wait:2.2", "key:C"));
    }

    [Fact]
    public void LeJoueurMarcheEtSaute()
    {
        // Both axis tokens sit on one line so they act in the same frame; as separate lines they
        // would be separate frames.
        Jouer("player", "wait:1", "axis:Horizontal=1 axis:Vertical=1");
        Assert.Equal("(0.10, 0.50, 0.10)", Position("player").ToString());
        Jouer(null, "button:Jump", "wait:0.4");
        Assert.True(Position("player").y > 1);
        Jouer(null, "wait:2");
        Assert.Equal(0.5f, Position("player").y, 0.01f);
    }

    [Fact]
    public void UnBlocDeMortRechargeLeNiveau()
    {
        // Forty frames pushing right bring the player to the death block at x 4. "scene player"
        // appearing twice means one initial build and one reload.
        var sortie = Jouer("player", Enumerable.Repeat("axis:Horizontal=1", 40).ToArray());
        Assert.Contains("collision : death", sortie);
        Assert.Equal(2, sortie.Split("scene player").Length - 1);
    }

    [Fact]
    public void LaCameraSuitLeJoueur()
    {
        Jouer("player", "axis:Horizontal=1", "axis:Vertical=1", "wait:0.5");
        // The camera sits 4 above and 10 behind the player, so LookAt gives a pitch of atan2(4,
        // 10) ≈ 21.8°.
        Assert.Equal(new Vector3(0, 4, -10), Position("camera") - Position("player"));
        Assert.Equal(21.8f, Objet("camera").transform.eulerAngles.x, 0.1f);
    }
}
