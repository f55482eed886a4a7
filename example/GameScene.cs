// The host's part, which Unity plays in the real game: builds the game scene in code, runs its
// frames, and passes on the player's input and the contacts that physics would report.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class GameScene
{
    /// <summary>
    /// Each Frame advances 1/30 s, so Wait(2) runs 60 frames.
    /// </summary>
    const int FramesPerSecond = 30;
    /// <summary>
    /// LoadPending sets this when "MainMenu" is requested, and Load sets it back to false.
    /// </summary>
    public static bool InMainMenu;
    /// <summary>
    /// Create makes hidden templates for fields with these names. ShotPos is tagged Marker and the
    /// rest Popup, so Show can list their shown clones by tag.
    /// </summary>
    static readonly string[] Templates = { "PerfectText", "MissedText", "NewHighScoreText", "ScorePrefab", "ShotPos" };
    /// <summary>
    /// Every Text that Create makes, in creation order, which is also the order Show lists them in.
    /// </summary>
    static readonly List<Text> texts = new List<Text>();
    /// <summary>
    /// Objects that Show names while they are active in hierarchy: btnPause, ComboPopup, every
    /// hidden panel and every trigger that starts hidden.
    /// </summary>
    static readonly List<GameObject> screen = new List<GameObject>();
    /// <summary>
    /// Parent and Create look objects up here, so a panel must be added before anything is placed
    /// in it, or the lookup throws KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// placedBall is the last ball given its stand contact; flight becomes that ball once it is
    /// shot, and Hit and Bump act on it.
    /// </summary>
    static GameObject placedBall, flight;

    /// <summary>
    /// Sets the mode as the main menu would and loads the game scene.
    /// </summary>
    public static void Play(string mode)
    {
        PlayerPrefs.SetString("Mode", mode);
        Load();
    }

    static void Load()
    {
        // This clears the earlier scene's objects, coroutines and pending load; the lists are
        // emptied too so that none keeps a removed object.
        Engine.Clear();
        texts.Clear();
        screen.Clear();
        named.Clear();
        InMainMenu = false;
        var camera = Make("MainCamera", null, true, "MainCamera");
        camera.transform.position = new Vector3(0, 3, -10);
        // Added to named first, because Parent puts every field it does not match under this menu.
        var menu = named["GamePlayMenu"] = Make("GamePlayMenu", null);
        Make("BallStand", null);
        Make("tglWind", null).AddComponent<Toggle>();
        screen.Add(Make("btnPause", menu));
        screen.Add(named["ComboPopup"] = Make("ComboPopup", menu, false));
        // Named before the fields are filled, because Create returns it for a Stadium field and
        // puts the power-up triggers under it.
        var stadium = named["Stadium"] = Make("Stadium", null);
        stadium.transform.position = new Vector3(0, 0.15f, 15);
        // Each trigger's name and tag are the same string, e.g. "Target Red", so Hit finds it by
        // that tag; these start shown.
        foreach (var tag in new[] { "Target Red", "Target Yellow", "Target Green", "Miss" })
        {
            Trigger(tag, tag, stadium);
        }
        var controller = Make("GameController", null);
        // Both scripts' Awake runs inside AddComponent, because the controller is active.
        var scripts = new MonoBehaviour[] { controller.AddComponent<MyGameManager>(), controller.AddComponent<LevelManager>() };
        // Inactive, so the templates under it are not active in hierarchy, are not found by tag
        // and are not listed by Show.
        var templates = Make("Templates", null, false);
        // Two passes over both scripts' public instance fields: GameObject fields first, then the
        // rest. Every panel is therefore in named before Parent places a text in it, e.g.
        // tutDescText under TutDescPanel.
        foreach (bool objects in new[] { true, false })
        {
            foreach (var script in scripts)
            {
                foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Fields of System types, such as bool _gamplay and float _timer, are skipped.
                    // GameObject[] has the UnityEngine namespace, so those fields are filled in
                    // the second pass.
                    if ((field.FieldType == typeof(GameObject)) == objects && field.FieldType.Namespace != "System")
                    {
                        field.SetValue(script, Create(field.Name, field.FieldType, templates));
                    }
                }
            }
        }
        // Made inactive, so its behaviours' Awake waits until it becomes active in hierarchy, and
        // Engine.Step does not move its Rigidbody.
        var ball = Make("Football", null, false);
        ball.transform.position = new Vector3(0, 0.3f, 0);
        ball.AddComponent<BallController>();
        ball.AddComponent<Rigidbody>();
        // Disabled, so Step adds no wind to the velocity until something enables it.
        ball.AddComponent<ConstantForce>().enabled = false;
        ball.AddComponent<Collider>();
        Make("Ball", ball).AddComponent<Rotator>().enabled = false;
        // GameManager's Awake runs inside AddComponent, before ballInitial is set; the field is
        // set by the time Start runs in the first frame.
        controller.AddComponent<GameManager>().ballInitial = ball;
        // Cleared so that Frame treats the new scene's first ball as newly placed, and so that Hit
        // and Bump report no ball in flight.
        placedBall = flight = null;
    }

    /// <summary>
    /// The cases are tested in order: array type, the Stadium name, template names, then the
    /// field's type.
    /// </summary>
    static object Create(string name, Type type, GameObject templates)
    {
        if (type == typeof(GameObject[]))
        {
            // PowerUps gets a Time trigger and any other array, such as PowerUpsArcade, gets a
            // Ball trigger. For example, "PowerUps 2x" is tagged "2x", hidden under the stadium
            // and put on screen.
            var tags = name == "PowerUps" ? new[] { "2x", "4x", "6x", "Time" } : new[] { "2x", "4x", "6x", "Ball" };
            return Array.ConvertAll(tags, tag => Trigger(name + " " + tag, tag, named["Stadium"], false));
        }
        if (name == "Stadium")
        {
            return named[name];
        }
        if (Array.IndexOf(Templates, name) >= 0)
        {
            // Kept out of view under a hidden holder; their clones are shown.
            var template = Make(name, templates, true, name == "ShotPos" ? "Marker" : "Popup");
            // ScorePrefab gets a Text so that Show prints the score its clones hold; the
            // GameObject is returned in both cases.
            return name == "ScorePrefab" ? template.AddComponent<Text>().gameObject : template;
        }
        // Any other GameObject field becomes a panel with an Animator. ScoreParent starts shown,
        // and every other panel starts hidden and is added to screen.
        if (type == typeof(GameObject))
        {
            var shown = name == "ScoreParent";
            var panel = named[name] = Make(name, Parent(name), shown);
            panel.AddComponent<Animator>();
            if (!shown)
            {
                screen.Add(panel);
            }
            return panel;
        }
        var go = Make(name, Parent(name));
        if (type == typeof(Text))
        {
            var text = go.AddComponent<Text>();
            texts.Add(text);
            return text;
        }
        if (type == typeof(Slider))
        {
            var slider = go.AddComponent<Slider>();
            slider.value = 29;
            return slider;
        }
        // Image fields get an Image; any other type that reaches this line, such as the sound
        // fields, gets an AudioSource.
        return type == typeof(Image) ? go.AddComponent<Image>() : go.AddComponent<AudioSource>();
    }

    // The panel that shows a text or image, by its field's name.
    static GameObject Parent(string name)
    {
        // The first test that matches wins. For example, "ComboText" goes to ComboPopup, while
        // "WindText" matches none and goes to GamePlayMenu.
        string panel = name.EndsWith("Complete") || name.StartsWith("bartxt") || name == "CheckPointImage" ? "ChallengeCompletePanel"
            : name.EndsWith("Fail") ? "ChallengeFailedPanel"
            : name.StartsWith("Finish") ? "GameOverPanel"
            : name == "TimerText1" ? "ExtraTimePanel"
            : name == "TimerText2" ? "ExtraBallsPanel"
            : name == "TimerText3" ? "ExtraBallsPanel2"
            : name == "tutDescText" ? "TutDescPanel"
            : name == "ComboText" ? "ComboPopup"
            : "GamePlayMenu";
        return named[panel];
    }

    /// <summary>
    /// The parent is set before SetActive, so activeInHierarchy already counts it. A new object has
    /// no components yet, so Attach wakes them later as they are added.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Hit passes this Collider to OnTriggerEnter. A trigger that starts hidden goes on screen so
    /// that Show lists it once it is shown.
    /// </summary>
    static GameObject Trigger(string name, string tag, GameObject parent, bool active = true)
    {
        var go = Make(name, parent, active, tag);
        go.AddComponent<Collider>();
        go.AddComponent<Animator>();
        if (!active)
        {
            screen.Add(go);
        }
        return go;
    }

    /// <summary>
    /// Runs frames of 1/30 s for the given seconds.
    /// </summary>
    public static void Wait(float seconds)
    {
        // The frame count is rounded: 0.5 s runs 15 frames, while 0.01 s rounds to 0 and runs
        // none.
        for (int i = 0; i < Math.Round(seconds * FramesPerSecond); i++)
        {
            Frame();
        }
    }

    /// <summary>
    /// The scripts run first in Engine.Step. The host then reports the stand contact and watches
    /// for a shot, and a load requested during the frame is carried out last.
    /// </summary>
    static void Frame()
    {
        Engine.Step(1f / FramesPerSecond);
        var manager = GameManager.instance;
        // The comparison is by reference, so each new ball object gets exactly one stand contact;
        // nothing happens while GameManager.instance is missing or destroyed.
        if (manager && manager.ball && manager.ball != placedBall)
        {
            // A newly placed ball touches its stand.
            placedBall = manager.ball;
            Send(placedBall.GetComponent<BallController>(), "OnCollisionEnter", new Collision());
        }
        // A shot ball stays as flight until another placed ball is shot or the scene is loaded
        // again; if flight is destroyed, it tests false in Hit and Bump.
        if (placedBall && placedBall.GetComponent<BallController>()._shooted)
        {
            flight = placedBall;
        }
        LoadPending();
    }

    static void LoadPending()
    {
        // Only the string "MainMenu" matches; any other request, such as an index from
        // LoadLevel(int), reloads this scene. Engine.Clear empties pendingLevel in both branches,
        // so each request is carried out once.
        if (Application.pendingLevel is "MainMenu")
        {
            Engine.Clear();
            InMainMenu = true;
            Console.WriteLine("The main menu is reached (that scene is not part of this example).");
        }
        else if (Application.pendingLevel != null)
        {
            Load();
            Console.WriteLine("The game scene is loaded again.");
        }
    }

    /// <summary>
    /// The method may be private. An unknown name makes GetMethod return null, and the call then
    /// throws NullReferenceException. DoNotWrapExceptions passes a script's own exception to
    /// Program unwrapped, not inside TargetInvocationException.
    /// </summary>
    static void Send(object target, string method, object argument)
    {
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Invoke(target, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { argument }, null);
    }

    /// <summary>
    /// Mouse down at the first point, up at the second one frame later.
    /// </summary>
    public static string Swipe(float x1, float y1, float x2, float y2)
    {
        // Engine.Step clears both mouse flags at the end of each frame, so the press and the
        // release each last one frame. "Kicked." means a different ball became flight, so shooting
        // the same ball object again reads as "No kick.".
        var before = flight;
        Input.mousePosition = new Vector3(x1, y1, 0);
        Input.mouseDown = true;
        Frame();
        Input.mousePosition = new Vector3(x2, y2, 0);
        Input.mouseUp = true;
        Frame();
        return flight != before ? "Kicked." : "No kick.";
    }

    public static void Force(float value)
    {
        // This throws NullReferenceException before any scene is played, because
        // MyGameManager.instance is still null.
        MyGameManager.instance.ForceSlider.value = value;
    }

    /// <summary>
    /// The ball in flight enters the trigger of the shown object with that tag.
    /// </summary>
    public static string Hit(string tag)
    {
        // Only objects active in hierarchy are found, so a hidden power-up trigger cannot be hit
        // until it is shown; the earliest made match wins.
        var target = GameObject.FindGameObjectWithTag(tag);
        if (!flight)
        {
            return "No ball is in flight.";
        }
        if (!target)
        {
            return "Nothing tagged " + tag + " is shown.";
        }
        Send(flight.GetComponent<BallController>(), "OnTriggerEnter", target.GetComponent<Collider>());
        return "The ball enters " + target.name + ".";
    }

    /// <summary>
    /// The ball in flight touches a solid collider.
    /// </summary>
    public static string Bump()
    {
        if (!flight)
        {
            return "No ball is in flight.";
        }
        Send(flight.GetComponent<BallController>(), "OnCollisionEnter", new Collision());
        return "The ball bumps into something solid.";
    }

    /// <summary>
    /// Calls a public method of a scene script, as a UI button's event does.
    /// </summary>
    public static string Click(string method)
    {
        // The scripts are tried in this order, and the first one with a public method of that name
        // is called with no arguments; a missing or destroyed instance is passed over.
        foreach (MonoBehaviour script in new MonoBehaviour[] { LevelManager.instance, MyGameManager.instance, GameManager.instance })
        {
            if (script && script.GetType().GetMethod(method) != null)
            {
                Send(script, method, null);
                // A load requested by the click is carried out at once, without waiting for a
                // frame.
                LoadPending();
                return "Clicked " + method + ".";
            }
        }
        return "No script of the scene has " + method + ".";
    }

    /// <summary>
    /// What the screen shows: each shown text, then the shown panels and pop-ups.
    /// </summary>
    public static string Show()
    {
        var lines = new List<string>();
        foreach (var text in texts)
        {
            if (text.gameObject.activeInHierarchy && text.text != "")
            {
                lines.Add(text.name + ": " + text.text);
            }
        }
        // The templates sit under the hidden holder, so only their shown clones are found, such as
        // "PerfectText(Clone)"; a clone with a Text also shows its words.
        foreach (var popup in GameObject.FindGameObjectsWithTag("Popup"))
        {
            var text = popup.GetComponent<Text>();
            lines.Add(text == null ? popup.name : popup.name + ": " + text.text);
        }
        // For example, after GameOver this reads "Shown: btnPause, GameOverPanel" if no other
        // listed object is shown.
        lines.Add("Shown: " + string.Join(", ", screen.FindAll(go => go.activeInHierarchy).ConvertAll(go => go.name)));
        return string.Join(Environment.NewLine, lines);
    }
}
