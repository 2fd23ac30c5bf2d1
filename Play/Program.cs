/*
 * Runs the game without a window: it loads a scene, then reads one command per line, runs it
 * through Engine.Run so a throwing script only prints its exception, plays one second of frames
 * and prints every visible object. Start registers the scenes and loads the first, Command routes
 * a line to a script call, typed text, a dropdown pick or a wait, and Describe with Show turns the
 * live objects into text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the scripts: loads a scene, plays frames, turns typed lines into clicks and
/// keystrokes, and prints what the scene shows.
/// </summary>
public static class Program
{
    public static void Main(string[] args) => Run(args, Console.In, Console.Out);

    /// <summary>Usage: [SceneName] [WIDTHxHEIGHT]; then one command a line until the input ends or the game quits.</summary>
    public static void Run(string[] args, TextReader input, TextWriter output)
    {
        // A second argument such as "1280x720" splits on 'x' into width 1280 and height 720; with
        // fewer arguments the screen keeps its defaults.
        if (args.Length > 1)
        {
            string[] size = args[1].Split('x');
            Screen.width = int.Parse(size[0]);
            Screen.height = int.Parse(size[1]);
        }
        bool quit = false;
        // The quitting event flips the flag, so a command that quits stops the loop before another
        // second is played or printed.
        Application.quitting += () => quit = true;
        Start(args.Length > 0 ? args[0] : "MenuScene");
        output.Write(Describe());
        for (string line; !quit && (line = input.ReadLine()) != null;)
        {
            Command(line);
            if (quit) break;
            // A blank line reaches here too, so it just advances one second, 60 frames at the 1/60
            // step, and reprints.
            Engine.Play(1);
            output.Write(Describe());
        }
        // Unity writes the prefs to disk when the player exits.
        PlayerPrefs.Save();
    }

    public static void Start(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        // LoadScene only records the name; the first frame builds the scene at its end and the
        // second calls Start, so after one second the scene is running.
        Engine.Play(1);
    }

    /// <summary>Script.Method [arg] | type Object text | pick Object index | wait seconds</summary>
    public static void Command(string line)
    {
        // Splits into two at most: "type CodeInput 12 34" gives "type" and "CodeInput 12 34", and
        // the second split leaves "12 34" to be typed character by character, space included.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : null;
        Engine.Run(() =>
        {
            switch (words[0])
            {
                case "": break;
                case "type":
                    string[] typed = rest.Split(' ', 2);
                    foreach (char ch in typed[1]) GameObject.Find(typed[0]).GetComponent<TMP_InputField>().Append(ch);
                    break;
                case "pick":
                    string[] picked = rest.Split(' ');
                    GameObject.Find(picked[0]).GetComponent<TMP_Dropdown>().value = int.Parse(picked[1]);
                    break;
                case "wait":
                    // Invariant culture parses "0.5" the same on every locale; that plays 30
                    // frames, and Run adds its usual second after.
                    Engine.Play(float.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                default:
                    string[] call = words[0].Split('.');
                    if (call.Length != 2) throw new ArgumentException("Unknown command: " + line);
                    // A dotted word is a button: "Battle.SizeUp 1" calls SizeUp(1) on the first
                    // active Battle, and with no argument the method gets none.
                    EventSystem.Click(call[0], call[1], rest == null ? new object[0] : new[] { Argument(rest) });
                    break;
            }
        });
    }

    /// <summary>
    /// Tries int, then bool, else keeps the string: "3" gives 3, "true" gives true, "p" stays "p".
    /// </summary>
    static object Argument(string text) => int.TryParse(text, out int number) ? number : bool.TryParse(text, out bool flag) ? flag : text;

    /// <summary>The scene's name, then each active object that shows something, and each active bare panel.</summary>
    public static string Describe()
    {
        StringBuilder shown = new StringBuilder("== " + Engine.sceneName + " ==\n");
        foreach (GameObject gameObject in Engine.Objects.Where(o => o.activeSelf))
        {
            Component[] parts = gameObject.GetComponents<Component>();
            string view = string.Join(" ", parts.Select(Show).Where(part => part != null));
            // Every GameObject gets a RectTransform in its constructor, so a lone component means
            // a bare panel, printed by name alone; objects whose parts all show nothing, such as
            // script holders or disabled images, are left out.
            if (view != "" || parts.Length == 1) shown.AppendLine(gameObject.name + (view == "" ? "" : ": " + view));
        }
        return shown.ToString();
    }

    static string Show(Component part) => part switch
    {
        TMP_Text text when text.enabled => "\"" + text.text.Replace("\n", "\\n") + "\"",
        Image image when image.enabled => $"[{image.sprite?.name ?? "blank"} {image.color.r},{image.color.g},{image.color.b},{image.color.a}]",
        AudioSource audio => audio.isPlaying ? "music playing" : "music stopped",
        Camera camera => FormattableString.Invariant($"rect ({camera.rect.x:0.###}, {camera.rect.y:0.###}, {camera.rect.width:0.###}, {camera.rect.height:0.###})"),
        TMP_InputField field => "input \"" + field.text + "\"",
        TMP_Dropdown dropdown => "picked " + dropdown.value,
        _ => null
    };
}
