/*
 * Plays the game through Host.Run commands, as a player at the keyboard would, and checks the
 * scripts' effects on objects, score, scenes and screen text. Each test first calls Open, which
 * rebuilds the prefabs, pins the random seed, zeroes the static score and loads a scene. Spawn and
 * Shoot place enemies by hand and run frames so their scripts start before the checks. The engine,
 * input, time and score are all static and shared, so the tests must run one at a time.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

// The engine stand-in is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>Opens a scene as the start builds it, random draws pinned, and runs its first frame.</summary>
    static void Open(string scene)
    {
        Scenes.Register();
        Random.InitState(7);
        Score.scoreValue = 0;
        Engine.quit = false;
        Engine.Load(scene);
        // One frame runs every script's Awake and Start, which the engine leaves until the first
        // step.
        Do("wait 1");
    }

    static void Do(params string[] commands)
    {
        // A non-null result is the reason a command was refused, so a refused command fails the
        // test here.
        foreach (var command in commands) Assert.Null(Host.Run(command));
    }

    static GameObject Find(string name) => GameObject.Find(name);

    static GameObject Spawn(string prefab, float x, float y)
    {
        var enemy = Object.Instantiate(Scenes.Prefabs[prefab], new Vector3(x, y, 0), Quaternion.identity);
        // The copy's Awake and Start run only on the next frame, so that frame must run before the
        // enemy is used.
        Do("wait 1");
        return enemy;
    }

    /// <summary>
    /// This relies on a destroyed object comparing equal to null; only an object removed by the
    /// engine counts as gone.
    /// </summary>
    static bool Gone(Object o) => o == null;

    /// <summary>Whether an enemy stands where the spawner is.</summary>
    static bool SpawnedAt(GameObject spawner) => Engine.objects.Any(g => g.name.StartsWith("Ini")
        && g.transform.position.x == spawner.transform.position.x && g.transform.position.y == spawner.transform.position.y);

    /// <summary>An enemy at `start` above the ship takes one shot with the player's number at `number`.</summary>
    static dynamic Shoot(string prefab, int start, int number, string key)
    {
        // Only the enemy script is a MonoBehaviour among the prefab's components, so index 0 finds
        // it. dynamic reaches Nnimigo on any of the three enemy types. The enemy stands at (0,
        // -1), straight above the ship's start at (0, -3.5).
        dynamic enemy = Spawn(prefab, 0, -1).GetComponents<MonoBehaviour>()[0];
        enemy.Nnimigo = start;
        Find("NPlayer").GetComponent<RandomN>().Balacerto = number;
        Do(key, "wait 12");
        return enemy;
    }

    [Fact]
    public void TitleLoadsMenu()
    {
        Open("Start");
        Do("click LoadGame");
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void UnknownCommandsKeysAndButtonsChangeNothing()
    {
        Open("Start");
        int frame = Engine.frame;
        // Each is refused: jump is no key, 3 has a count but no key, Q is no KeyCode, Fire is not
        // a listed button, the Start scene has no StartGame method, it has no slider, and x is no
        // frame count.
        foreach (var command in new[] { "jump", "3", "D Q 3", "click Fire", "click StartGame", "slide 0.5", "wait x" })
            Assert.NotNull(Host.Run(command));
        Assert.Equal(frame, Engine.frame);
        Assert.Equal("Start", Engine.scene);
    }

    [Fact]
    public void MenuShowsOptionsQuitsAndStarts()
    {
        Open("Menu");
        var panel = Find("Menu").GetComponent<menu>().OptionsPanel;
        Do("click ShowOptions");
        Assert.True(panel.activeSelf);
        Assert.Contains("\nOptionsPanel [Untagged] (0.00, 0.00) rot 0 1/1 active\n", Host.Screen());
        Do("click BackToMenu");
        Assert.False(panel.activeSelf);
        Do("click QuitGame");
        Assert.True(Engine.quit);
        Do("click StartGame");
        Assert.Equal("Game", Engine.scene);
    }

    [Fact]
    public void SliderSetsMusicInDecibels()
    {
        Open("Menu");
        Do("click ShowOptions", "slide 0.1");
        Scenes.Mixer.GetFloat("Music", out float music);
        // The last argument is the number of decimal places compared: -50 at 0.1, and 0 at full
        // volume.
        Assert.Equal(-50, music, 3);
        Do("slide 1");
        Scenes.Mixer.GetFloat("Music", out music);
        Assert.Equal(0, music, 3);
    }

    [Fact]
    public void KeysMoveAndTiltTheShip()
    {
        Open("Game");
        var ship = Find("Player").transform;
        // The first press is taken out of the measurement. Five frames at Vel 6 with 0.02 s frames
        // then move 5 × 6 × 0.02 = 0.6.
        Do("D");
        float x = ship.position.x;
        Do("D 5");
        Assert.Equal(x + 5 * 6 * 0.02f, ship.position.x, 3);
        // A tilt of -10° shows as 350, because the stub's eulerAngles wraps into 0 to 360.
        Assert.Equal(350, ship.rotation.eulerAngles.z);
        Do("LeftArrow");
        Assert.Equal(10, ship.rotation.eulerAngles.z);
        float y = ship.position.y;
        Do("Keypad8 3");
        Assert.True(ship.position.y > y);
        // One idle frame first, then no movement is expected over the next five with no key held.
        Do("wait 1");
        x = ship.position.x;
        Do("wait 5");
        Assert.Equal(x, ship.position.x);
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Open("Game");
        var ship = Find("Player");
        var panel = ship.GetComponent<Move>().PausePanel;
        // Both keys go down on the same frame. After that, timeScale 0 makes deltaTime 0, so
        // holding D moves nothing.
        Do("D Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(panel.activeSelf);
        float x = ship.transform.position.x;
        Do("D 5");
        Assert.Equal(x, ship.transform.position.x);
        Do("Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void MinusAndPlusFireFromTheShipAlongTheShotAngle()
    {
        Open("Game");
        var ship = Find("Player");
        var move = ship.GetComponent<Move>();
        Do("D Minus");
        Assert.Equal(0, move.Operacao);
        var bullet = Find("Bala(Clone)");
        Assert.Equal(ship.transform.position.x, bullet.transform.position.x, 3);
        Assert.Equal(ship.transform.position.y + 0.8f, bullet.transform.position.y, 3);
        // The shot leaves 0.8 above the ship, as Ajuste sets, and takes the 75° angle of the
        // tilted ship.
        Assert.Equal(75, bullet.transform.rotation.eulerAngles.z, 3);
        var start = bullet.transform.position;
        Do("wait 5");
        // At VelTiro 10 and 0.02 s frames a bullet moves at most 0.2 a frame. 0.9 up in five
        // frames therefore needs a steep heading: 5 × 0.2 × sin 75° ≈ 0.97.
        Assert.True(bullet.transform.position.y > start.y + 0.9f && bullet.transform.position.x > start.x);
        Do("wait 60");
        Assert.True(Gone(bullet));
        Do("Equals");
        Assert.Equal(1, move.Operacao);
    }

    [Fact]
    public void PlayerNumberShowsTwoDigitsAndRerollsOnAHit()
    {
        Open("Game");
        var number = Find("NPlayer");
        int rolled = number.GetComponent<RandomN>().Balacerto;
        // A number of 1 to 9 shows as two digits, for example 7 as "07".
        Assert.InRange(rolled, 1, 9);
        Assert.Equal("0" + rolled, number.GetComponent<TextMesh>().text);
        // The enemy at 5 with the player's number 0 is hit, which must draw a new number in range.
        Shoot("Ini1", 5, 0, "Minus");
        Assert.InRange(number.GetComponent<RandomN>().Balacerto, 1, 9);
    }

    [Theory]
    [InlineData("Ini1", 4, "Minus", 10)]
    [InlineData("Ini2", -4, "Equals", 20)]
    [InlineData("Ini3", 4, "Minus", 30)]
    public void ShotToZeroExplodesAndScores(string prefab, int start, string key, int points)
    {
        Open("Game");
        // A start equal to the player's number 4, fired with the given key, brings the enemy to
        // zero. Each enemy type is worth its own points.
        Assert.True(Gone(Shoot(prefab, start, 4, key)));
        Assert.Equal(points, Score.scoreValue);
        Assert.NotNull(Find("Explosao(Clone)"));
        Assert.NotNull(Find("AudioExplo(Clone)"));
    }

    [Theory]
    [InlineData("Ini1", 14, "Equals", 15)]
    [InlineData("Ini2", -29, "Minus", -30)]
    [InlineData("Ini3", 59, "Equals", 60)]
    public void NumbersClamp(string prefab, int start, string key, int limit)
    {
        Open("Game");
        // The shot passes each limit by 8 or 9: 14 + 9 stops at 15, -29 - 9 at -30, and 59 + 9 at
        // 60.
        Assert.Equal(limit, Shoot(prefab, start, 9, key).Nnimigo);
    }

    [Fact]
    public void WallsTurnEnemiesBackAndDestroiRemovesThem()
    {
        Open("Game");
        // At -4.6 the enemy's box (y -5.1 to -4.1) touches Baixo (y -6 to -5), which sends it
        // upward.
        var enemy = Spawn("Ini1", 0, -4.6f);
        var body = enemy.GetComponent<Rigidbody2D>();
        Assert.True(body.velocity.y > 0);
        // At x -8.6 the box spans -9.1 to -8.1 and touches Esquerda; 8.6 touches Direita, and y
        // 5.4 touches Cima.
        enemy.transform.position = new Vector3(-8.6f, 0, 0);
        Do("wait 1");
        Assert.True(body.velocity.x > 0);
        enemy.transform.position = new Vector3(8.6f, 0, 0);
        Do("wait 1");
        Assert.True(body.velocity.x < 0);
        enemy.transform.position = new Vector3(-3, 5.4f, 0);
        Do("wait 1");
        Assert.True(body.velocity.y < 0);
        enemy.transform.position = Find("Destroi").transform.position;
        Do("wait 1");
        Assert.True(Gone(enemy));
        var viao = Find("Viao");
        // Viao sits straight above the ship: the shot must vanish on it without destroying it or
        // scoring.
        viao.transform.position = new Vector3(0, -1.5f, 0);
        Do("Minus", "wait 10");
        Assert.Null(Find("Bala(Clone)"));
        Assert.False(Gone(viao));
        Assert.Equal(0, Score.scoreValue);
    }

    /// <summary>Every draw at every wall points away from it, the sprite along the velocity (within
    /// the 20° that the unnormalised 60° headings give), and DESTROI.I takes all but the boss.</summary>
    [Theory]
    [InlineData("Ini1")]
    [InlineData("Ini2")]
    [InlineData("Ini3")]
    [InlineData("Viao")]
    [InlineData("Boss")]
    public void WallsSendEachMoverAwayFacingItsHeading(string mover)
    {
        Open("Game");
        var body = (mover.StartsWith("Ini") ? Spawn(mover, 0, 0) : Find(mover)).GetComponent<Rigidbody2D>();
        // Each entry is a point touching one wall and the direction away from it; the dot product
        // with the velocity must be positive.
        var walls = new[] { (-8.6f, 0f, 1, 0), (8.6f, 3.5f, -1, 0), (-3f, -4.6f, 0, 1), (-3f, 5.4f, 0, -1) };
        // Ten rounds at each wall cover many random headings, not just the first draw.
        for (int i = 0; i < 10; i++)
            foreach (var (x, y, awayX, awayY) in walls)
            {
                body.transform.position = new Vector3(x, y, 0);
                Do("wait 1");
                var v = body.velocity;
                Assert.True(v.x * awayX + v.y * awayY > 0);
                double heading = Math.Atan2(v.y, v.x) * 180 / Math.PI;
                // The angle between sprite and velocity is wrapped into -180 to 180 before its
                // size is taken, so 350° against -10° counts as 0.
                Assert.InRange(Math.Abs(((body.transform.rotation.eulerAngles.z - heading) % 360 + 540) % 360 - 180), 0, 20);
            }
        body.transform.position = Find("Destroi").transform.position;
        Do("wait 1");
        Assert.Equal(mover != "Boss", Gone(body));
        Assert.Equal(0, Score.scoreValue);
    }

    [Fact]
    public void SpawnerDropsEnemiesAndTurnsAtItsBumpers()
    {
        Open("Game");
        var spawner = Find("Inimigos");
        // Open ran frame 1, so this reaches frame 99. The first drop comes on frame 100, 2 s in at
        // 0.02 s a frame.
        Do("wait 98");
        Assert.DoesNotContain(Engine.objects, g => g.name.EndsWith("(Clone)"));
        Do("wait 1");
        Assert.True(SpawnedAt(spawner));
        // At -6.5 the spawner's centre is 0.5 from CIMA's, under the 0.75 that makes the boxes
        // touch.
        spawner.transform.position = new Vector3(-6.5f, 4.2f, 0);
        Do("wait 1");
        Assert.True(spawner.GetComponent<Rigidbody2D>().velocity.x > 0);
        spawner.transform.position = new Vector3(6.5f, 4.2f, 0);
        Do("wait 1");
        Assert.True(spawner.GetComponent<Rigidbody2D>().velocity.x < 0);
    }

    [Fact]
    public void BossSpawnsAndNLetsItPassThroughThePlayer()
    {
        Open("Game");
        var boss = Find("Boss");
        // The boss's own spawn also lands on frame 100.
        Do("wait 99");
        Assert.True(SpawnedAt(boss));
        var life = Find("Player").GetComponent<PlayerLife>();
        Do("N");
        Assert.Equal("Anima3DI", boss.GetComponent<Animator>().state);
        boss.transform.position = Find("Player").transform.position;
        Do("wait 1");
        Assert.Equal(5, life.currentHealth);
        // Ignored layer pairs are never kept as touching, so a pair that counts again while still
        // overlapping is a new contact and costs health.
        Do("M", "wait 1");
        Assert.Equal("Anima3DV", boss.GetComponent<Animator>().state);
        Assert.Equal(4, life.currentHealth);
    }

    [Fact]
    public void BossChangesHeadingEveryHundredFrames()
    {
        Open("Game");
        var body = Find("Boss").GetComponent<Rigidbody2D>();
        // Each turn compares velocity across frames 99→100, 199→200 and 299→300.
        Do("wait 98");
        int changes = 0;
        for (int turn = 0; turn < 3; turn++, Do("wait 99"))
        {
            var before = body.velocity;
            Do("wait 1");
            if (!before.Equals(body.velocity)) changes++;
        }
        // Only one change is required, because a random draw can repeat the heading.
        Assert.NotEqual(0, changes);
    }

    [Fact]
    public void ScoreTextShowsTheScore()
    {
        Open("Game");
        var text = Find("Score").GetComponent<Text>();
        Assert.Equal("SCORE:0", text.text);
        Score.scoreValue = 30;
        // The text changes only when a frame runs.
        Do("wait 1");
        Assert.Equal("SCORE:30", text.text);
    }

    [Fact]
    public void EachContactCostsHealthUntilGameOver()
    {
        Open("Game");
        var enemy = Spawn("Ini1", 0, 2);
        var ship = Find("Player");
        var life = ship.GetComponent<PlayerLife>();
        // The enemy moves away between hits. A pair that stays overlapping does not trigger again,
        // so each return is a fresh contact.
        for (int hit = 1; hit <= 5; hit++)
        {
            Assert.Equal("Game", Engine.scene);
            enemy.transform.position = ship.transform.position;
            Do("wait 1");
            Assert.Equal(5 - hit, life.currentHealth);
            Assert.Equal(5 - hit, life.healthBar.slider.value);
            Assert.Equal(5 - hit, life.syncBar.slider.value);
            enemy.transform.position = new Vector3(0, 2, 0);
            Do("wait 1");
        }
        // The fifth hit asks for GameOver, and the load happens at the end of that frame.
        Assert.Equal("GameOver", Engine.scene);
    }

    [Fact]
    public void GameOverResetsScoreAndANewGamePlays()
    {
        Open("Game");
        Score.scoreValue = 40;
        SceneManager.LoadScene("GameOver");
        // The first frame ends by loading GameOver; the second runs its scripts, which zero the
        // score.
        Do("wait 2");
        Assert.Equal(0, Score.scoreValue);
        Do("click LoadScene");
        Assert.Equal("Start", Engine.scene);
        Do("click LoadGame", "click StartGame", "wait 1");
        // After the scenes are rebuilt, Move.instance must point at the new scene's script, not at
        // one destroyed earlier.
        Assert.Same(Find("Player").GetComponent<Move>(), Move.instance);
        Assert.True(Gone(Shoot("Ini1", 4, 4, "Minus")));
        Assert.Equal(10, Score.scoreValue);
    }

    [Fact]
    public void ExplosionRemovesItselfAfterThirtyFrames()
    {
        Open("Game");
        Object.Instantiate(Scenes.Prefabs["Explosao"], new Vector3(0, 0, 0), Quaternion.identity);
        // The copy is live at once, though its scripts start only on its first frame; it is
        // removed at the end of frame 31.
        Do("wait 30");
        Assert.NotNull(Find("Explosao(Clone)"));
        Do("wait 1");
        Assert.Null(Find("Explosao(Clone)"));
    }
}
