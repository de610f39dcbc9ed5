// The host's part: builds the game's two scenes as the engine would load them from its scene files,
// runs frames and passes on typed commands (wait, click, hold, hit, show; see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// The order matters: Build gives balls[i] to the spawner's prefab1 to prefab4 and links button
    /// i to colour (i + 1) % 4, and Hit takes any object tagged with one of these names for a ball.
    /// </summary>
    public static readonly string[] Colours = { "Green", "Yellow", "Red", "Blue" };
    static GameObject[] balls;
    /// <summary>
    /// Read by Build each time scene 0 is built, so a later reload of scene 0 keeps the choice of
    /// the last Start.
    /// </summary>
    static bool login;
    /// <summary>
    /// Ball and target pairs already delivered by Hit: one ball may enter several objects, but each
    /// object only once.
    /// </summary>
    static readonly HashSet<(GameObject ball, GameObject target)> reached = new HashSet<(GameObject, GameObject)>();

    public static void Main(string[] args)
    {
        // Parsing for wait and hold and the numbers printed by show then use a dot as decimal
        // point, whatever the machine's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // An argument nologin builds scene 0 with SkipToNextSceneWithoutLogIn in place of Login.
        Start(!args.Contains("nologin"));
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Execute(line);
    }

    /// <summary>Starts as a new run of the game would: loads scene 0 and runs its first frame.</summary>
    public static void Start(bool withLogin)
    {
        // Reset unloads everything and re-reads saved values, so a second Start in one process
        // begins like a new run.
        Engine.Reset();
        login = withLogin;
        // Made before scene 0 loads, so they belong to no scene, like prefab assets.
        balls = Colours.Select(c => new GameObject(c + "Ball") { tag = c }).ToArray();
        // Must be set before Load, which calls the builder for the index it loads.
        Engine.SceneBuilder = Build;
        Engine.Load(0);
        // Load has already run every Start; this frame runs the first Update and then any scene
        // swap requested in it.
        Engine.Frame();
    }

    /// <summary>
    /// Click, Hit and Show see only these, so an object turned off with SetActive(false) can be
    /// neither clicked nor hit.
    /// </summary>
    public static GameObject[] Active() =>
        SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.activeSelf).ToArray();

    /// <summary>
    /// Unlike Active, this also finds inactive objects; it gives the first match, or null.
    /// </summary>
    static GameObject Find(string name) =>
        SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(o => o.name == name);

    static GameObject Add(string name, params Type[] scripts)
    {
        var o = new GameObject(name);
        foreach (var type in scripts) o.AddComponent(type);
        return o;
    }

    /// <summary>
    /// Index 0 is the sign-in scene; any other index builds the game scene.
    /// </summary>
    static void Build(int index)
    {
        if (index == 0)
        {
            if (login) Add("Login", typeof(Login));
            else Add("SkipToNextSceneWithoutLogIn", typeof(SkipToNextSceneWithoutLogIn));
            Fill();
            return;
        }
        Add("Game", typeof(Score), typeof(Pause));
        var spawn = Add("Spawner", typeof(Spawn)).GetComponent<Spawn>();
        (spawn.prefab1, spawn.prefab2, spawn.prefab3, spawn.prefab4) = (balls[0], balls[1], balls[2], balls[3]);
        Add("Shop", typeof(BuyShop), typeof(ChangeShop));
        Add("Settings", typeof(Settings));
        Add("Rate", typeof(Rate));
        Add("Menu", typeof(Restart), typeof(Quit), typeof(LoadMainMenu));
        Add("Player", typeof(PlayerController), typeof(SpriteRenderer)).GetComponent<PlayerController>().Frames =
            new[] { new Sprite { name = "PlayerFrame1" }, new Sprite { name = "PlayerFrame2" } };
        Add("Main Camera", typeof(EZCameraShake.CameraShaker)).transform.position = new Vector3(0, 0, -10);
        Add("GreenSquare", typeof(Green));
        Add("YellowSquare");
        Add("RedSquare");
        Add("BlueSquare", typeof(Blue));
        foreach (var colour in Colours) Add(colour + "Button", typeof(SwitchButton));
        for (int i = 0; i < 4; i++)
        {
            // Each button turns the paddle to the next colour: green, yellow, red, blue, green.
            var button = Find(Colours[i] + "Button").GetComponent<SwitchButton>();
            button.ActivateColor = Find(Colours[(i + 1) % 4] + "Square");
            button.ActivateButton = Find(Colours[(i + 1) % 4] + "Button");
            button.DeactivateColor = Find(Colours[i] + "Square");
            button.DeactivateButton = button.gameObject;
        }
        Add("LazerBeam", typeof(LazerBeam));
        Add("AutoPlayScan", typeof(ChangeColor));
        // Fill must run before the loop below: the particles, RatingUI and SettingsObject exist
        // only once Fill has made them for the scripts' fields of those names, and Find would
        // otherwise give null.
        Fill();
        // Turns off 12 objects, the yellow, red and blue squares and buttons, the four particles,
        // RatingUI and SettingsObject, so play opens on the green paddle.
        foreach (var name in Colours.Skip(1).SelectMany(c => new[] { c + "Square", c + "Button" })
                     .Concat(Colours.Select(c => c + "Particle")).Append("RatingUI").Append("SettingsObject"))
            Find(name).SetActive(false);
    }

    /// <summary>
    /// Fills each script's empty inspector fields: a script-typed field with that script from the
    /// scene, any other with the scene's object named like the field (a colour square's Particle:
    /// that colour's particle), made when the scene has none yet.
    /// </summary>
    static void Fill()
    {
        var scripts = SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        foreach (var script in scripts)
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var type = field.FieldType;
                // Fields set in Build, such as the spawner's prefabs and the button links, are
                // kept; numbers, strings and other non-object fields are left alone.
                if (field.GetValue(script) != null || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))) continue;
                if (typeof(MonoBehaviour).IsAssignableFrom(type))
                {
                    // First throws InvalidOperationException when the scene has no script of that
                    // type.
                    field.SetValue(script, scripts.First(type.IsInstanceOfType));
                    continue;
                }
                string name = field.Name == "Particle" ? script.GetType().Name + "Particle" : field.Name;
                // A made object joins the scene at once, so a later field of the same name, on any
                // script, reuses it.
                var o = Find(name) ?? new GameObject(name);
                // A component field gets the object's existing component of that type, or a new
                // one.
                field.SetValue(script, type == typeof(GameObject) ? o : o.GetComponent(type) ?? o.AddComponent(type));
            }
    }

    public static void Execute(string line)
    {
        // RemoveEmptyEntries makes runs of spaces count as one and turns a blank line into no
        // words, which returns silently as case null.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            // A command with the wrong word count or a number that won't parse matches no case and
            // ends at the unknown-command message.
            case "wait" when words.Length == 2 && float.TryParse(words[1], out var seconds):
                // Run rounds to whole frames: wait 0.5 runs 30 frames of 1/60 s.
                Engine.Run(seconds);
                return;
            case "click" when words.Length == 2:
                Click(words[1]);
                return;
            // The key name must match a KeyCode member, such as RightArrow; the key is released
            // again after the run.
            case "hold" when words.Length == 3 && Enum.TryParse(words[1], out KeyCode key) && float.TryParse(words[2], out var held):
                Engine.HeldKeys.Add(key);
                Engine.Run(held);
                Engine.HeldKeys.Remove(key);
                return;
            case "hit" when words.Length == 2:
                Hit(words[1]);
                return;
            case "show" when words.Length == 1:
                Show();
                return;
        }
        Console.WriteLine("unknown command: " + line);
    }

    static void Click(string target)
    {
        int dot = target.LastIndexOf('.');
        // For Score.pause, dot is 5, name is Score and method is pause; with no dot, name is empty
        // and the whole word is the method.
        string name = target.Substring(0, Math.Max(dot, 0)), method = target.Substring(dot + 1);
        // The name may be an object's name, such as GreenButton, or a script's type name, such as
        // Restart; the method must be public and take no arguments.
        var script = Active().SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(c =>
            (c.gameObject.name == name || c.GetType().Name == name) && c.GetType().GetMethod(method, Type.EmptyTypes) != null);
        if (script == null)
        {
            Console.WriteLine($"no button {target} here");
            return;
        }
        script.GetType().GetMethod(method, Type.EmptyTypes).Invoke(script, null);
        // The frame lets a scene load asked for by the click take place.
        Engine.Frame();
    }

    /// <summary>The oldest ball in play that has not yet reached the object: a ball enters each object once.</summary>
    static void Hit(string name)
    {
        var target = Active().FirstOrDefault(o => o.name == name);
        // Objects keep creation order, so this is the oldest live ball not yet delivered to this
        // target.
        var ball = Active().FirstOrDefault(o => Colours.Contains(o.tag) && !reached.Contains((o, target)));
        if (target == null || ball == null)
        {
            Console.WriteLine(target == null ? $"no {name} here" : "no ball in play");
            return;
        }
        reached.Add((ball, target));
        // A bare Collider2D is added the first time a ball is delivered; both the trigger and the
        // collision handler are tried, and a script lacking one is passed over.
        target.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>() ?? ball.AddComponent<Collider2D>());
        target.SendMessage("OnCollisionEnter2D", new Collision2D(ball));
        // The frame removes the objects that the handlers destroyed.
        Engine.Frame();
    }

    static void Show()
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}  time {Time.time:0.00}  timeScale {Time.timeScale:0.##}");
        foreach (var o in Active())
        {
            var text = o.GetComponent<TMP_Text>();
            var sprite = o.GetComponent<SpriteRenderer>()?.sprite;
            // The tag, the position and the sprite appear only when set: Untagged, the origin and
            // no sprite are left out.
            Console.WriteLine(o.name + (text != null ? $"  text \"{text.text}\"" : "") + (o.tag != "Untagged" ? "  tag " + o.tag : "")
                + (o.transform.position.Equals(default(Vector3)) ? "" : "  at " + o.transform.position)
                + (sprite != null ? "  sprite " + sprite.name : ""));
        }
    }
}
