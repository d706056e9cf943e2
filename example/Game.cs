// The start: does Unity's part for the game's scripts. It builds each level from levels/N.txt, runs the engine
// stand-in's frames and takes a player's touches as typed commands, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Game
{
    /// <summary>
    /// Parsing and Pair go through the invariant culture, so "0.5" means one half on every machine,
    /// whatever the locale's decimal separator.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void Main(string[] args)
    {
        var game = new Game(Console.Out);
        game.Run("load " + (args.Length > 0 ? args[0] : "0"));
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                game.Run(line);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is NullReferenceException)
            {
                // Only these exception types are reported, and the loop goes on. For example,
                // "move 1" reads the missing w[2] and ends up here. Any other exception ends the
                // program.
                Console.WriteLine("can't do '" + line + "': " + e.Message);
            }
        }
    }

    public Game(TextWriter output)
    {
        Engine.Reset();
        Engine.Out = output;
        // LoadPending calls Build after it removes the old level's objects, so a load asked for by
        // a command or by a script reads the level file.
        Engine.LevelBuilder = Build;
    }

    public void Run(string line)
    {
        var w = Words(line);
        if (w.Length == 0)
            return;
        switch (w[0])
        {
            // Seconds become frames at 30 a second, rounded: wait 0.5 runs 15 frames, and wait
            // 0.0333 rounds 0.999 up to 1.
            case "wait": Frames((int)Math.Round(Number(w[1]) * 30)); break;
            case "down": Down(w[1]); break;
            case "move": Move(new Vector3(Number(w[1]), Number(w[2])), w.Length > 3 ? int.Parse(w[3]) : 1); break;
            case "up": Engine.MouseUp(); break;
            // A frame runs after the press and again after the release, so scripts' Update sees
            // both the held state and the released state.
            case "click": Down(w[1]); Frames(1); Engine.MouseUp(); Frames(1); break;
            case "key": Key(Enum.Parse<KeyCode>(w[1])); break;
            case "platform": Application.platform = Enum.Parse<RuntimePlatform>(w[1]); break;
            // LoadLevel only marks the level as pending; calling LoadPending here builds it at
            // once rather than at the end of the next frame.
            case "load": Application.LoadLevel(int.Parse(w[1])); Engine.LoadPending(); break;
            case "show": foreach (var name in w.Skip(1)) Show(name); break;
            default:
                // Any other first word is read as an object line, and its fields are set only
                // after the object and its components exist.
                var fields = new List<Action>();
                AddObject(w, fields);
                fields.ForEach(set => set());
                break;
        }
    }

    static string[] Words(string line)
    {
        // Text after a '#' is dropped; a blank or comment-only line gives no words, so Run does
        // nothing.
        return line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
    }

    static float Number(string text) { return float.Parse(text, Invariant); }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++)
            Engine.Frame();
    }

    static void Down(string name)
    {
        var target = GameObject.Find(name);
        if (target)
            Engine.MouseDown(target);
        else
            Engine.Print("no active " + name);
    }

    // The held mouse goes there in equal steps, one frame each.
    static void Move(Vector3 to, int steps)
    {
        // The start is read once, so every step interpolates from it: (0,0) to (1,1) in 3 steps
        // visits (0.33,0.33), then (0.67,0.67), then exactly (1,1). With 0 steps the mouse does
        // not move.
        var from = Engine.mouse;
        for (int i = 1; i <= steps && !Engine.quit; i++)
        {
            Engine.mouse = Vector3.Lerp(from, to, (float)i / steps);
            Engine.Frame();
        }
    }

    static void Key(KeyCode key)
    {
        // The key is down for exactly one frame, so GetKey is true only during that frame's
        // Updates.
        Engine.Keys.Add(key);
        Frames(1);
        Engine.Keys.Remove(key);
    }

    // A level file's fields are set once all its objects exist.
    static void Build(int level)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "levels", level + ".txt");
        if (!File.Exists(path))
        {
            Engine.Print("level " + level + " is not part of this project");
            return;
        }
        // Deferring the assignments lets a line name a GameObject that is built on a later line.
        var fields = new List<Action>();
        foreach (var line in File.ReadLines(path))
        {
            var w = Words(line);
            if (w.Length > 0)
                AddObject(w, fields);
        }
        fields.ForEach(set => set());
    }

    // NAME X Y [Type [field=value]...]... [inactive]
    static void AddObject(string[] w, List<Action> fields)
    {
        float x, y;
        // A line needs a name and two numbers. Anything else, such as a mistyped command that
        // reaches Run's default, is reported and skipped.
        if (w.Length < 3 || !float.TryParse(w[1], NumberStyles.Float, Invariant, out x) || !float.TryParse(w[2], NumberStyles.Float, Invariant, out y))
        {
            Engine.Print("unknown command: " + string.Join(" ", w));
            return;
        }
        var target = new GameObject(w[0]);
        target.transform.position = new Vector3(x, y);
        Component component = null;
        foreach (var word in w.Skip(3))
        {
            int eq = word.IndexOf('=');
            if (!target)
                break; // gone in an Awake, as a second music object does
            if (word == "inactive")
                target.SetActive(false);
            else if (eq < 0)
            {
                // A bare name is tried first in GameObject's assembly, then with the UnityEngine
                // prefix, so a line may write AudioSource instead of UnityEngine.AudioSource. An
                // unknown name throws.
                var type = typeof(GameObject).Assembly.GetType(word) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + word);
                if (type == null)
                    throw new ArgumentException("no type " + word);
                // If the object already has a component of that type, it is reused, so later field
                // words go to it instead of to a duplicate.
                component = target.GetComponent(type) ?? target.AddComponent(type);
            }
            else
            {
                var field = component.GetType().GetField(word.Substring(0, eq));
                var owner = component;
                string value = word.Substring(eq + 1);
                fields.Add(() => field.SetValue(owner, Value(field.FieldType, value)));
            }
        }
    }

    static object Value(Type type, string text)
    {
        // Objects are matched by name over the whole engine list, and the first match wins, so an
        // inactive object can be named; no match gives null.
        if (type == typeof(GameObject))
            return Engine.Objects.FirstOrDefault(o => o.name == text);
        if (type == typeof(Color) || type == typeof(Vector3))
        {
            // A Color needs four comma-separated numbers, as in 1,0,0,1, and a Vector3 needs
            // three; fewer throw IndexOutOfRangeException.
            var p = text.Split(',').Select(Number).ToArray();
            return type == typeof(Color) ? new Color(p[0], p[1], p[2], p[3]) : (object)new Vector3(p[0], p[1], p[2]);
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            return Resources.Load(text, type);
        if (type.IsEnum)
            return Enum.Parse(type, text);
        return Convert.ChangeType(text, type, Invariant);
    }

    /// <summary>
    /// Only x and y are printed, to two decimals: (1, -0.3, 5) prints as (1.00, -0.30).
    /// </summary>
    static string Pair(Vector3 v) { return string.Format(Invariant, "({0:F2}, {1:F2})", v.x, v.y); }

    static void Show(string name)
    {
        // Falling back to the engine list lets show report objects that Find does not return.
        var target = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
        if (!target)
        {
            Engine.Print(name + " not found");
            return;
        }
        var t = target.transform;
        var parts = new List<string> { name, Pair(t.position), "scale " + Pair(t.localScale), string.Format(Invariant, "rot {0:F1}", t.localEulerAngles.z), target.activeInHierarchy ? "active" : "inactive" };
        var sprite = target.GetComponent<tk2dSprite>();
        if (sprite)
            parts.Add(string.Format(Invariant, "sprite {0} alpha {1:F2}", sprite.CurrentSprite, sprite.color.a));
        var renderer = target.GetComponent<Renderer>();
        if (renderer)
            parts.Add("order " + renderer.sortingOrder);
        var animator = target.GetComponent<tk2dSpriteAnimator>();
        if (animator)
            parts.Add("anim " + (animator.CurrentClip == null ? "stopped" : animator.CurrentClip.name + (animator.Paused ? " paused" : " playing")));
        var audio = target.GetComponent<AudioSource>();
        if (audio)
            parts.Add(audio.isPlaying ? "sound playing" : "sound stopped");
        var particles = target.GetComponent<ParticleSystem>();
        if (particles)
            parts.Add("particles " + (particles.isPlaying ? "playing" : "stopped") + " emitted " + particles.emitted);
        parts.Add("[" + string.Join(" ", target.GetComponents<MonoBehaviour>().Select(b => b.GetType().Name)) + "]");
        Engine.Print(string.Join(" ", parts));
    }
}
