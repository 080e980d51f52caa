/*
 * Runs the game from typed commands. Start registers the build list if it is missing and starts
 * the chosen scene. Do splits each line into words and resolves names with Find against active
 * objects, then dispatches to Tap, Touch, Wait or Show. Touch sends trigger or collision messages
 * to both parties. A collision with an object passed to Breakable moves it under FractureRoot and
 * shows its children. The breakable set is static and is cleared in Start before the scene starts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: what Unity does when it plays the game. It starts a scene of the build list,
/// runs frames and turns the player's typed commands into taps, slider moves and physics events.
/// </summary>
public static class Host
{
    /// <summary>
    /// Objects whose next collision breaks them. Touch removes an object on its first hit, so each
    /// breaks at most once.
    /// </summary>
    static readonly HashSet<GameObject> breakable = new HashSet<GameObject>();

    public static void Start(string scene = "Loader")
    {
        Application.companyName = "EvvoZo";
        Application.productName = "Crash Test Game";
        // A Loader index below zero means the build list was never added, so repeated Start calls
        // register the scenes only once.
        if (Engine.SceneIndex("Loader") < 0) Scenes.Register();
        // Cleared before the scene starts, so objects marked in an earlier run are not broken by
        // hits in this one.
        breakable.Clear();
        Engine.Start(Engine.SceneIndex(scene));
    }

    /// <summary>The scene marks an object that the destruction physics breaks on a hit.</summary>
    public static GameObject Breakable(GameObject g)
    {
        breakable.Add(g);
        return g;
    }

    /// <summary>
    /// Matches a bare name or the two-part form Path builds, and skips inactive objects. When
    /// several objects match, the first in Engine.Objects order wins.
    /// </summary>
    public static GameObject Find(string name) =>
        Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && (g.name == name || Path(g) == name));

    /// <summary>
    /// Only one parent level is used: a Wheel under Car under Root gives "Car/Wheel", never the
    /// full path.
    /// </summary>
    public static string Path(GameObject g) => g.transform.parent == null ? g.name : g.transform.parent.name + "/" + g.name;

    /// <summary>The car the camera follows, else the active car tagged Player.</summary>
    public static GameObject PlayerCar()
    {
        var camera = UnityEngine.Object.FindObjectOfType<RCC_Camera>();
        // The camera's car counts only while it is active. Otherwise the first active
        // Player-tagged object with a car controller is used, or null when there is none.
        if (camera != null && camera.playerCar != null && camera.playerCar.gameObject.activeInHierarchy) return camera.playerCar.gameObject;
        return Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == "Player" && g.GetComponent<RCC_CarControllerV3>() != null);
    }

    public static void Wait(float seconds)
    {
        // Rounds to whole frames. For example, with a FrameTime of 0.02, wait 1 runs 50 frames,
        // and a zero or negative wait runs none.
        for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--) Engine.Frame();
    }

    /// <summary>Runs one typed command; false on quit.</summary>
    public static bool Do(string line)
    {
        // Empty entries are removed, so repeated spaces add no empty arguments. A blank line does
        // nothing and keeps the loop going.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        // Arg gives null past the end of the line, so a missing name or number throws inside the
        // try and is printed as an error.
        string Arg(int i) => words.Length > i ? words[i] : null;
        GameObject Target(int i) => Find(Arg(i)) ?? throw new ArgumentException("no active object " + Arg(i));
        float Number(int i) => float.Parse(Arg(i), CultureInfo.InvariantCulture);
        try
        {
            switch (words[0])
            {
                // Words after the method name are rejoined with single spaces into one string
                // argument.
                case "tap": Tap(Target(1), Arg(2), string.Join(" ", words.Skip(3))); break;
                case "set": Target(1).GetComponent<Slider>().value = Number(2); break;
                case "drive":
                    var car = PlayerCar().GetComponent<RCC_CarControllerV3>();
                    // The number's size is the speed and its sign the direction. For example,
                    // drive -20 sets speed 20 and direction -1.
                    car.speed = Math.Abs(Number(1));
                    car.direction = Number(1) < 0 ? -1 : 1;
                    break;
                // With no second name, the player's car is the other party.
                case "enter": Touch(Target(1), Arg(2) == null ? PlayerCar() : Target(2), "OnTriggerEnter"); break;
                case "hit": Touch(Target(1), Arg(2) == null ? PlayerCar() : Target(2), "OnCollisionEnter"); break;
                case "key": Input.Press(KeyCode.Space); Engine.Frame(); break;
                case "wait": Wait(Number(1)); break;
                case "show": Console.Write(Show()); break;
                case "quit": return false;
                default: Console.Error.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            // Only the message is printed and true is still returned, so a failed command never
            // ends the session.
            Console.Error.WriteLine(e.Message);
        }
        return true;
    }

    static void Tap(GameObject target, string method, string arg)
    {
        // Any text after the method name selects a one-parameter overload; no text selects a
        // parameterless one.
        int arity = arg.Length > 0 ? 1 : 0;
        foreach (var c in target.GetComponents<Component>())
        {
            // GetMethods returns public methods only. The first component that has a match is
            // used, and later ones are never tried.
            var m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == arity);
            if (m == null) continue;
            try { m.Invoke(c, arity == 0 ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
            return;
        }
        throw new ArgumentException("no method " + method + " on " + target.name);
    }

    static object Convert(string arg, Type type)
    {
        if (type == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(float)) return float.Parse(arg, CultureInfo.InvariantCulture);
        // A Transform argument is looked up among active objects first, then by exact name among
        // all objects, where First throws if nothing matches.
        if (type == typeof(Transform)) return (Find(arg) ?? Engine.Objects.First(g => g.name == arg)).transform;
        // Any other parameter type gets the raw string.
        return arg;
    }

    /// <summary>A trigger entered or a collision: the event goes to both objects.</summary>
    static void Touch(GameObject obj, GameObject other, string message)
    {
        // Both directions: obj receives the message about other, then other about obj.
        foreach (var pair in new[] { (obj, other), (other, obj) })
        {
            // A party without a Collider is given one, so a trigger message always has a collider
            // to pass.
            var collider = pair.Item2.GetComponent<Collider>() ?? pair.Item2.AddComponent<Collider>();
            object arg = message == "OnTriggerEnter" ? collider : (object)new Collision(pair.Item2);
            // ToList takes a snapshot, so handlers that add or remove behaviours do not change the
            // list being walked.
            foreach (var b in pair.Item1.GetComponents<MonoBehaviour>().ToList()) Engine.Call(b, message, arg);
        }
        // Only collisions break objects, and only obj, the first object named, not the other
        // party.
        if (message == "OnCollisionEnter" && breakable.Remove(obj))
        {
            // Needs an active object named FractureRoot; without one Find returns null and this
            // line throws.
            obj.transform.parent = Find("FractureRoot").transform;
            foreach (Transform piece in obj.transform) piece.gameObject.SetActive(true);
        }
    }

    public static string Show()
    {
        var camera = UnityEngine.Object.FindObjectOfType<RCC_Camera>();
        var lines = new List<string>
        {
            "scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name,
            "time scale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture),
            "camera: " + (camera != null ? camera.cameraMode.ToString() : "off"),
        };
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
            foreach (var c in g.GetComponents<Component>())
            {
                // Line breaks become " | " so each text stays on one output line.
                if (c is Text t) lines.Add(Path(g) + ": " + t.text.Replace("\n", " | "));
                if (c is Image i)
                {
                    // An image is listed only when it differs from the default: a sprite, a fill
                    // below 1 (0.5 prints " fill 0.50") or a non-white colour.
                    string look = (i.sprite != null ? " sprite " + i.sprite.name : "") + (i.fillAmount < 1 ? " fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "")
                        + (i.color.Equals(Color.white) ? "" : " color " + i.color);
                    if (look.Length > 0) lines.Add(Path(g) + ":" + look);
                }
                if (c is CarBodyMaterials m) lines.Add(Path(g) + ": body " + m.BodyMaterial.color);
                if (c is Animator a && a.Triggers.Count > 0) lines.Add(Path(g) + ": animator " + string.Join(", ", a.Triggers));
            }
        return string.Join("\n", lines) + "\n";
    }
}
