// Does the host's part that Unity's scene files and inspector would: builds the four scenes and the
// prefabs in code, with the objects, components and values that the scripts expect.
// The field runs from -9 to 9 across and from -5 to 5 up.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// One mixer outlives every scene load, so the volume set in Menu still holds in Game.
    /// </summary>
    public static readonly AudioMixer Mixer = new AudioMixer();
    /// <summary>Not in any scene until instantiated.</summary>
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

    public static void Register()
    {
        // Register can run again, as each test does. It resets Music to 0 and rebuilds every
        // prefab, overwriting the dictionary entries.
        Mixer.SetFloat("Music", 0);
        // With prefab set, the object never enters the engine's live list, so it gets no frames or
        // contacts until Instantiate copies it.
        var explosao = Make("Explosao", 0, 0, prefab: true);
        explosao.AddComponent<Deleta>();
        var audio = Make("AudioExplo", 0, 0, prefab: true);
        audio.AddComponent<Deleta>();
        var bala = Make("Bala", 0, 0, "TIRO", true);
        Box(bala, 0.2f, 0.4f);
        // The fields are filled by name through Set. A bullet copy gets VelTiro 10, along with the
        // box it needs for contacts.
        Set(bala.AddComponent<MoveTiro>(), "VelTiro", 10);
        Prefabs["Explosao"] = explosao;
        Prefabs["AudioExplo"] = audio;
        Prefabs["Bala"] = bala;
        // The enemy prefabs must exist before Game runs, because Spawns and Explodes read them
        // from Prefabs.
        Prefabs["Ini1"] = Enemy<MuveIni1>("Ini1");
        Prefabs["Ini2"] = Enemy<MuveIni2>("Ini2");
        Prefabs["Ini3"] = Enemy<MuveIni3>("Ini3");

        // Each entry is a builder that Engine.Load runs on every load, so every visit gets fresh
        // objects and scripts.
        Engine.scenes["Start"] = () => Make("Exit", 0, 0).AddComponent<exit>();
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["Game"] = Game;
        Engine.scenes["GameOver"] = () => Make("GameOver", 0, 0).AddComponent<GameOver>();
    }

    static void Menu()
    {
        var panel = Make("OptionsPanel", 0, 0);
        var slider = panel.AddComponent<Slider>();
        // The slider clamps between 0.0001 and its default maximum of 1, so a slide to 0 stops at
        // 0.0001.
        slider.minValue = 0.0001f;
        slider.value = 1;
        panel.AddComponent<VolControl>().mixer = Mixer;
        // The panel is hidden from the start; its scripts get no Update until ShowOptions shows
        // it, though Screen still lists it as hidden.
        panel.SetActive(false);
        var menu = Make("Menu", 0, 2).AddComponent<menu>();
        menu.cena = "Game";
        menu.OptionsPanel = panel;
    }

    static void Game()
    {
        var pause = Make("PausePanel", 0, 0);
        pause.SetActive(false);
        var player = Make("Player", 0, -3.5f, "Player");
        // Layers matter only to Physics2D's ignored pairs. The player on 9 and the boss on 8 let
        // that one pair be switched off while other contacts still count.
        player.layer = 9;
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1);
        var move = player.AddComponent<Move>();
        Set(move, "Vel", 6);
        Set(move, "Bullet", Prefabs["Bala"]);
        // Ajuste puts a new bullet 0.8 above the ship's position, as the firing test checks.
        Set(move, "Ajuste", new Vector3(0, 0.8f, 0));
        move.PausePanel = pause;
        var life = player.AddComponent<PlayerLife>();
        life.healthBar = Bar("LifeBar", -6);
        life.syncBar = Bar("SyncBar", 6);
        var number = Make("NPlayer", 0, -4.6f);
        // Both components sit on the same object; RandomN writes the player's number into this
        // TextMesh.
        number.AddComponent<RandomN>().NPlayer = number.AddComponent<TextMesh>();
        var score = Make("Score", 0, 4.7f);
        score.AddComponent<Text>();
        score.AddComponent<Score>();

        // The walls sit just outside the field: Cima spans y 5 to 6, and Direita spans x 9 to 10.
        // An enemy box 1 wide touches one once its centre passes 8.5 or -8.5 across, or 4.5 or
        // -4.5 up.
        Box(Make("Cima", 0, 5.5f, "Cima"), 20, 1);
        Box(Make("Baixo", 0, -5.5f, "Baixo"), 20, 1);
        Box(Make("Esquerda", -9.5f, 0, "Esquerda"), 1, 12);
        Box(Make("Direita", 9.5f, 0, "Direita"), 1, 12);
        // Destroi covers x -9 to -7 and y -5 to -3.5, the lower left corner of the field.
        Box(Make("Destroi", -8, -4.25f, "DESTROI.I"), 2, 1.5f);
        // DestroiBala spans y 6.5 to 7.5, above the field and outside its walls.
        Box(Make("DestroiBala", 0, 7, "DestroiBala"), 40, 1);

        // The spawner moves along y 4.2 between the CIMA and BAIXO boxes below. Its 1-wide box
        // touches one of these 0.5-wide boxes when the centres are under 0.75 apart, for example
        // at x -6.5.
        var spawner = Make("Inimigos", 0, 4.2f);
        spawner.AddComponent<Rigidbody2D>();
        Box(spawner, 1, 1);
        Spawns(Set(spawner.AddComponent<Inimigos>(), "velocidade", 3f));
        // CIMA and BAIXO are the spawner's bumpers. They are not the Cima and Baixo walls above,
        // because tags compare case by case.
        Box(Make("CIMA", -7, 4.2f, "CIMA"), 0.5f, 1);
        Box(Make("BAIXO", 7, 4.2f, "BAIXO"), 0.5f, 1);

        // The boss is tagged like the other enemies and carries an Animator, whose state the
        // screen prints.
        var boss = Make("Boss", 6, 3, "INIMIGO");
        boss.layer = 8;
        boss.AddComponent<Rigidbody2D>();
        boss.AddComponent<Animator>();
        Box(boss, 2, 2);
        Explodes(Spawns(boss.AddComponent<BossMuve>()));

        var viao = Make("Viao", -5, 2, "INIMIGO");
        viao.AddComponent<Rigidbody2D>();
        Box(viao, 1.5f, 1);
        Explodes(Set(viao.AddComponent<MuveViaoIni>(), "Vel", 2f));
    }

    /// <summary>
    /// An enemy prefab: a 1x1 box tagged INIMIGO, plus a TextMesh handed to the script's NIni field
    /// for its number.
    /// </summary>
    static GameObject Enemy<T>(string name) where T : MonoBehaviour, new()
    {
        var enemy = Make(name, 0, 0, "INIMIGO", true);
        enemy.AddComponent<Rigidbody2D>();
        Box(enemy, 1, 1);
        var text = enemy.AddComponent<TextMesh>();
        // Explodes and Set both return the script they were given, which lets the calls nest.
        Set(Explodes(enemy.AddComponent<T>()), "NIni", text);
        return enemy;
    }

    static LifeBar Bar(string name, float x)
    {
        var bar = Make(name, x, 4.7f);
        var life = bar.AddComponent<LifeBar>();
        life.slider = bar.AddComponent<Slider>();
        return life;
    }

    /// <summary>
    /// This fills the script's Ini1 to Ini3 fields from Prefabs; it throws if Register has not
    /// filled them.
    /// </summary>
    static T Spawns<T>(T script) where T : MonoBehaviour =>
        Set(Set(Set(script, "Ini1", Prefabs["Ini1"]), "Ini2", Prefabs["Ini2"]), "Ini3", Prefabs["Ini3"]);

    static T Explodes<T>(T script) where T : MonoBehaviour =>
        Set(Set(script, "Explosao", Prefabs["Explosao"]), "AudioExplo", Prefabs["AudioExplo"]);

    static GameObject Make(string name, float x, float y, string tag = "Untagged", bool prefab = false)
    {
        // Tags default to Untagged, which matches none of the tags the walls use.
        var g = new GameObject(name, prefab) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// The box is centred on the object's position, and the size is its full width and height.
    /// </summary>
    static void Box(GameObject g, float width, float height) =>
        g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);

    /// <summary>What the inspector does for a serialized field.</summary>
    static T Set<T>(T script, string field, object value)
    {
        // Non-public instance fields are included, as a serialized private field needs. A
        // misspelled name makes GetField return null, so SetValue then throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
        return script;
    }
}
