/*
 * Drives the game's scripts from standard input with no player. Launch registers a builder per
 * scene name and loads Menu; Main then hands each input line to Run until input ends, and saves
 * PlayerPrefs last. Scene builders create bare GameObjects carrying the components and Inspector
 * fields that each scene's scripts read, using Plain and With. Tap, Named and Show look objects up
 * through Object.FindObjectsOfType, so between commands they see the world as the last frame left
 * it. Only load and frames advance time.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does Unity's part: builds the scenes, runs frames and passes on taps, stick moves, contacts and
/// animation events typed one a line on standard input.
/// </summary>
public static class Program
{
    /// <summary>
    /// One tick of a 60-per-second clock, so 'frames 60' advances scaled time by about one second.
    /// </summary>
    const float FrameSeconds = 1 / 60f;

    public static void Main()
    {
        Launch();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
        // Reached only when input ends, so prefs changed during the session reach the file only
        // here; an abrupt exit loses them.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Registers the scenes, loads Menu and lets one frame pass.
    /// </summary>
    public static void Launch()
    {
        Engine.AddScene("Menu", Menu);
        // Minigames and Options build nothing, so loading them only clears the previous scene's
        // objects that are not kept.
        Engine.AddScene("Minigames", () => { });
        Engine.AddScene("Options", () => { });
        Engine.AddScene("Shop", Shop);
        Engine.AddScene("HikariRun", HikariRun);
        Engine.AddScene("GameOverHR", GameOverScene);
        // With no field names, Plain fills every public GameObject field of CreditsManager with an
        // empty object.
        Engine.AddScene("Credits", () => Plain(new GameObject("Credits").AddComponent<CreditsManager>()));
        Engine.AddScene("TopDown", TopDown);
        // LoadScene only marks the scene as pending. The Frame after it clears the old objects,
        // runs the builder, then Awake, Start and Update; without that frame, Menu would not exist
        // yet.
        SceneManager.LoadScene("Menu");
        Engine.Frame(FrameSeconds);
    }

    /// <summary>
    /// Carries out one command; blank lines and # comments are skipped.
    /// </summary>
    public static void Run(string line)
    {
        // Repeated spaces collapse, so 'tap  M' and 'tap M' match, and no argument can contain a
        // space.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        try
        {
            switch (words[0])
            {
                case "load":
                    SceneManager.LoadScene(words[1]);
                    // Every load runs one frame, so the new scene's Awake and Start are done
                    // before the next command.
                    Engine.Frame(FrameSeconds);
                    break;
                case "frames":
                    // A count of zero or less runs no frames.
                    for (int i = int.Parse(words[1]); i > 0; i--)
                    {
                        Engine.Frame(FrameSeconds);
                    }
                    break;
                case "tap":
                    Tap(words[1], words.Skip(2).ToArray());
                    break;
                case "stick":
                    // Last picks the newest active Joystick. Invariant parsing reads '0.5' the
                    // same on any locale, and the values are stored as given, without clamping.
                    Joystick stick = Object.FindObjectsOfType<Joystick>().Last();
                    stick.Horizontal = float.Parse(words[1], CultureInfo.InvariantCulture);
                    stick.Vertical = float.Parse(words[2], CultureInfo.InvariantCulture);
                    break;
                case "hit":
                    // Delivers the contact one way only: A's scripts are told they hit B, and B
                    // hears nothing unless 'hit B A' is sent as well.
                    Named(words[1]).SendMessage("OnCollisionEnter2D", new Collision2D(Named(words[2])));
                    break;
                case "enter":
                    // A gets the first Collider2D on B; if B has none, the argument is null.
                    Named(words[1]).SendMessage("OnTriggerEnter2D", Named(words[2]).GetComponent<Collider2D>());
                    break;
                case "event":
                    // Calls a method with no argument on A's scripts, as an animation event would.
                    Named(words[1]).SendMessage(words[2]);
                    break;
                case "show":
                    // Unlike Named, this also searches inactive objects, so a hidden panel can be
                    // inspected.
                    Show(Object.FindObjectsOfType<GameObject>(true).LastOrDefault(g => g.name == words[1]) ?? throw new ArgumentException("no object named " + words[1]));
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
        }
        catch (Exception e)
        {
            // A missing word (IndexOutOfRange), a bad number or a failed lookup is reported with
            // its line, and reading goes on.
            Console.Error.WriteLine(line + ": " + e.Message);
        }
    }

    /// <summary>
    /// A button: the public method on the first active component that has it, with its arguments.
    /// </summary>
    static void Tap(string method, string[] args)
    {
        // Objects are tried oldest first, and each object's components in the order they were
        // added, so when two scripts declare the method the older one wins.
        foreach (MonoBehaviour c in Object.FindObjectsOfType<MonoBehaviour>())
        {
            // DeclaredOnly stops inherited public methods such as StartCoroutine from matching, so
            // only a script's own methods act as buttons.
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (m != null)
            {
                // Words are converted to the parameter types in order. For example, 'tap M 3'
                // passes int 3 to M(int). Too few words throw IndexOutOfRange, and extra words are
                // ignored.
                object[] values = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                try
                {
                    m.Invoke(c, values);
                }
                catch (TargetInvocationException e)
                {
                    // An exception inside the tapped method is reported and the command still
                    // counts as handled.
                    Console.Error.WriteLine(c.GetType().Name + "." + method + " on " + c.name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                }
                return;
            }
        }
        throw new ArgumentException("no active component has " + method);
    }

    /// <summary>
    /// The newest active object of that name.
    /// </summary>
    static GameObject Named(string name) => Object.FindObjectsOfType<GameObject>().LastOrDefault(g => g.name == name)
        ?? throw new ArgumentException("no active object named " + name);

    static void Show(GameObject g)
    {
        Console.WriteLine(g.name + (g.activeSelf ? "" : " (inactive)"));
        // Searches inactive objects too, because g itself may be inactive.
        foreach (Component c in Object.FindObjectsOfType<Component>(true).Where(c => c.gameObject == g))
        {
            // Fields declared on Object, such as name, are left out because every component
            // repeats its object's name.
            var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(Object));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.GetValue(c)))));
        }
    }

    /// <summary>
    /// Engine objects print by name, so a reference shows what it points to. A destroyed object
    /// still prints its name, because the null pattern tests the reference, not Object's ==. The
    /// string arm must come before IEnumerable, or strings would print as character lists.
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        Object o => o.name,
        string s => s,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture),
    };

    /// <summary>
    /// Fills each named Inspector field with a new plain object named after it, holding a component
    /// of the field's type when it is one; with no names, every GameObject field.
    /// </summary>
    static void Plain(Component owner, params string[] fields)
    {
        if (fields.Length == 0)
        {
            // Only fields typed exactly GameObject are picked here; component-typed fields stay
            // null.
            fields = owner.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)).Select(f => f.Name).ToArray();
        }
        foreach (string field in fields)
        {
            // GetField sees public fields only, so a wrong or private name gives null and SetValue
            // then throws NullReferenceException.
            FieldInfo f = owner.GetType().GetField(field);
            GameObject plain = new GameObject(field);
            // A field of type Text named txt1 gets the Text on a new object called 'txt1'.
            f.SetValue(owner, f.FieldType == typeof(GameObject) ? plain : plain.AddComponent(f.FieldType));
        }
    }

    static GameObject With<T>(string name) where T : Component
    {
        GameObject g = new GameObject(name);
        g.AddComponent<T>();
        return g;
    }

    static void Menu()
    {
        SaveManager save = new GameObject("MyGameManager").AddComponent<SaveManager>();
        // Each Sprite field gets a Sprite named after it, so printed values tell sprites apart;
        // currentShip is not filled here.
        foreach (FieldInfo f in typeof(SaveManager).GetFields().Where(f => f.FieldType == typeof(Sprite) && f.Name != "currentShip"))
        {
            f.SetValue(save, new Sprite { name = f.Name });
        }
        With<LeaderboardsUI>("PlayGames");
    }

    static void Shop()
    {
        Plain(new GameObject("ShipShop").AddComponent<MyShips>());
        Plain(new GameObject("ZoneShop").AddComponent<MyLevels>());
        With<ShipType>("ShipPreview").AddComponent<SpriteRenderer>();
    }

    static void HikariRun()
    {
        StartRun run = new GameObject("StartRun").AddComponent<StartRun>();
        run.gameObject.AddComponent<AudioSource>();
        run.gameOverScene = "GameOverHR";
        run.scoreKeeper = With<ScoreKeepHR>("ScoreKeeper");
        // Built inactive, so its Awake, Start and Update do not run until something calls
        // SetActive(true).
        run.scoreKeeper.SetActive(false);

        GameObject ship = new GameObject("Ship");
        HikariMov mov = ship.AddComponent<HikariMov>();
        ShootBullet gun = ship.AddComponent<ShootBullet>();
        ship.AddComponent<Rigidbody2D>();
        ship.AddComponent<SpriteRenderer>();
        ship.AddComponent<CircleCollider2D>();
        Plain(mov, "myPartics", "aud1", "aud2", "aud3");
        mov.myTrail = With<TrailRenderer>("Trail");
        Plain(gun, "aud1", "aud2", "aud3", "slider");
        gun.shootPos = ship.transform;
        // Tagged Laser and built inactive, so lookups that skip inactive objects miss it until it
        // is switched on.
        gun.laser = new GameObject("Laser") { tag = "Laser" };
        gun.laser.SetActive(false);

        GameObject stick = With<Joystick>("Joystick");
        mov.joy = stick.GetComponent<Joystick>();
        GameObject[] asteroids = { new GameObject("Asteroid"), new GameObject("Asteroid2") };
        foreach (GameObject asteroid in asteroids)
        {
            Plain(asteroid.AddComponent<GameOverHR>(), "particles");
            asteroid.AddComponent<Spinner>().rotSp = 45;
            asteroid.AddComponent<SpriteRenderer>();
            asteroid.AddComponent<CircleCollider2D>();
        }
        foreach (string name in new[] { "Explosion", "Explosion2", "Explosion3" })
        {
            // No field refers to these objects; they exist only under these names.
            With<AudioSource>(name);
        }

        run.hikari = ship;
        run.joy = stick;
        run.plat1 = asteroids[0];
        run.plat2 = asteroids[1];
        run.plat3 = With<LasersGO>("LaserWall");
        run.pauseButton = With<Image>("pauseButton");
        Plain(run, "platGen", "img", "txt1", "txt2", "resumeButton", "exitButton", "fondo1", "fondo2", "scoreTxt", "coinsTxt");
    }

    static void GameOverScene()
    {
        With<Text>("FinalScoreText");
        With<Text>("FinalCoinsText");
    }

    static void TopDown()
    {
        GameObject player = new GameObject("Player");
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        player.AddComponent<PlayerCombat>();
        player.AddComponent<PlayerCheckPoints>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<CircleCollider2D>();
        movement.startDashTime = 0.25f;
        movement.dashLight = With<Light>("DashLight");
        movement.joy = With<Joystick>("Joystick").GetComponent<Joystick>();
        GameObject checkpoint = With<Checker>("Checkpoint");
        checkpoint.AddComponent<CircleCollider2D>();
        // Placed away from the origin where Player starts, so reaching it takes movement or an
        // 'enter' command.
        checkpoint.transform.position = new Vector3(3, 2, 0);
    }
}
