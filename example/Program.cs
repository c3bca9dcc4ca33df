// The host: does what the Unity player does for the game. It builds each scene (Scenes.cs), runs the
// frames, and hands in the player's input, one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each input line is one command, and a failing command prints an error instead of ending the run.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Boot();
        // One frame runs before the first input is read, so every command meets a scene whose
        // first frame has already run.
        Player.Frame();
        string line;
        do
        {
            // When input ends, ReadLine gives null, which becomes "quit": the quit command runs
            // once and then the loop stops.
            line = Console.ReadLine() ?? "quit";
            Run(line);
        }
        while (line.Trim() != "quit");
    }

    /// <summary>The game starts on a fresh device: scene 0 is built, its first frame not yet run.</summary>
    public static void Boot()
    {
        Player.Reset();
        // Scenes.Build is handed over before LoadLevel(0) is called; index 0 is the main menu in
        // Scenes.Build.
        Player.sceneBuilder = Scenes.Build;
        Player.LoadLevel(0);
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one separator, so "click  Play" still has two words and a blank
        // line has none.
        string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // A missing argument, a number that doesn't parse, an unknown key name or an object that
        // can't be found all throw. Each is caught below and printed, so the session goes on.
        try
        {
            switch (a.Length == 0 ? "" : a[0])
            {
                case "": break;
                case "click": Click(Find(a[1])); break;
                // Any phase word other than "began" gives Ended; "touch began 100 200" starts a
                // touch at screen point (100, 200).
                case "touch": Player.Touch(a[1] == "began" ? TouchPhase.Began : TouchPhase.Ended, Number(a[2]), Number(a[3])); break;
                case "key": Player.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); break;
                case "wait":
                    // Seconds are taken as 30 frames each and rounded, so "wait 0.5" runs 15
                    // frames and "wait 0" or a negative time runs none.
                    for (int i = (int)Math.Round(Number(a[1]) * 30); i > 0; i--)
                    {
                        Player.Frame();
                    }
                    break;
                case "collide": Player.Collide(Find(a[1]), Find(a[2])); break;
                // This sets the world position directly, so no collision comes of it; collisions
                // are reported only through the collide command.
                case "move": Find(a[1]).transform.position = new Vector3(Number(a[2]), Number(a[3]), Number(a[4])); break;
                case "show": Show(); break;
                case "gizmos": Player.DrawGizmos(); break;
                // Player.Quit runs here, and Main then leaves its loop because the trimmed line is
                // "quit".
                case "quit": Player.Quit(); break;
                default: Console.WriteLine("unknown command: " + a[0]); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    // A uGUI button is pressed through onClick; anything else gets the mouse on its screen point.
    static void Click(GameObject target)
    {
        Button button = target.GetComponent<Button>();
        // Without a Button, the object's world position goes through UiCamera to a screen point.
        // This path returns without running the extra frame that a button press gets.
        if (button == null)
        {
            Player.Click(Scenes.UiCamera.WorldToScreenPoint(target.transform.position));
            return;
        }
        // A button that isn't interactable ignores the press, but a frame still runs below.
        if (button.interactable)
        {
            button.onClick.Invoke();
        }
        Player.Frame();
    }

    static GameObject Find(string name)
    {
        // GameObject.Find only sees objects active in the hierarchy, so a button inside a hidden
        // dialog can't be clicked until the dialog is shown.
        GameObject o = GameObject.Find(name);
        if (o == null)
        {
            throw new ArgumentException("no active object " + name);
        }
        return o;
    }

    static float Number(string s)
    {
        // The invariant culture makes "0.5" parse with a dot whatever the machine's locale is.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        // Only objects active in the hierarchy are listed. Each line adds the text, sprite,
        // scrollbar size and button state of the components that are present.
        foreach (GameObject o in Player.objects.Where(o => o.activeInHierarchy))
        {
            string s = o.name + " " + o.transform.position;
            TextMesh text = o.GetComponent<TextMesh>();
            SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
            Scrollbar bar = o.GetComponent<Scrollbar>();
            Button button = o.GetComponent<Button>();
            // A component counts as present through Object's conversion to bool, which is false
            // only for a null reference.
            s += text ? " text \"" + text.text + "\"" : "";
            s += sprite ? " sprite " + (sprite.sprite ? sprite.sprite.name : "none") + " " + sprite.color : "";
            // The "0.##" format prints 0.5 as "0.5", 1 as "1" and 0.333 as "0.33".
            s += bar ? " size " + bar.size.ToString("0.##", CultureInfo.InvariantCulture) : "";
            s += button ? (button.interactable ? " interactable" : " not interactable") : "";
            Console.WriteLine(s);
        }
        foreach (var drawn in GUI.drawn)
        {
            Console.WriteLine("gui " + drawn.Value.name + " " + drawn.Key);
        }
        foreach (var pref in PlayerPrefs.ints)
        {
            Console.WriteLine("pref " + pref.Key + " = " + pref.Value);
        }
    }
}
