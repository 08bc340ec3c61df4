/*
 * Drives the game from a text script in place of a player. Main loads the scene and passes each
 * input line to Execute, which finds objects by path and acts on them directly: it invokes button
 * listeners, calls pointer handlers, changes keys and then calls Engine.Frame, sends messages, or
 * sets fields by reflection. Bad commands raise argument, format or index exceptions, which Main
 * prints after a "?" before it reads on. Show writes the active hierarchy depth-first through
 * Describe, adds the state lines, and clears the shared sound list so that each show reports only
 * sounds played since the last one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. It loads the scene, then reads one command a line from
/// standard input until the input ends or the game quits:
/// click PATH, press PATH, release PATH, key NAME, keydown NAME, keyup NAME, send PATH METHOD,
/// set PATH FIELD VALUE, wait SECONDS, show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Register adds the builder under Scene.Name, so it has to come before the load that asks
        // for that name.
        Scene.Register();
        Engine.LoadScene(Scene.Name);
        string line;
        // The quit flag is checked before each read, so once a command quits the game, no further
        // line is consumed.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Execute(line);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                // Only these three types count as a bad command; for example, "click" with no path
                // fails on words[1] and ends up here. Any other exception ends the run.
                Console.WriteLine("? " + e.Message);
            }
        }
    }

    public static void Execute(string line)
    {
        // A null separator splits on any whitespace, and dropping empty entries makes runs of
        // spaces harmless and gives a blank line zero words.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0])
        {
            case "click":
                // A button that exists but is not interactable is refused, just as a real tap
                // would do nothing.
                Button button = Find(words[1]).GetComponent<Button>();
                if (button == null || !button.interactable)
                {
                    throw new ArgumentException(words[1] + " is not an interactable button");
                }
                button.onClick.Invoke();
                break;
            case "press":
                // Every pointer-down handler on the object is called with a fresh, blank event.
                Array.ForEach(Find(words[1]).GetComponents<IPointerDownHandler>(), h => h.OnPointerDown(new PointerEventData()));
                break;
            case "release":
                Array.ForEach(Find(words[1]).GetComponents<IPointerUpHandler>(), h => h.OnPointerUp(new PointerEventData()));
                break;
            case "key":
                // A key tap is a keydown and a keyup, and each one calls Engine.Frame after the
                // key changes.
                Execute("keydown " + words[1]);
                Execute("keyup " + words[1]);
                break;
            case "keydown":
                // Parsing ignores case, so "space" matches KeyCode.Space; an unknown name throws
                // an ArgumentException, which Main reports.
                Engine.KeyDown(Enum.Parse<KeyCode>(words[1], true));
                Engine.Frame();
                break;
            case "keyup":
                Engine.KeyUp(Enum.Parse<KeyCode>(words[1], true));
                Engine.Frame();
                break;
            case "send":
                Find(words[1]).SendMessage(words[2]);
                break;
            case "set":
                Set(Find(words[1]), words[2], words[3]);
                break;
            case "wait":
                // Invariant culture makes "0.5" parse the same way on every system locale.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Console.Write(Show());
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    static GameObject Find(string path)
    {
        // GameObject.Find sees only active objects, so a path inside a hidden popup fails here.
        return GameObject.Find(path) ?? throw new ArgumentException("no active object " + path);
    }

    /// <summary>
    /// Sets a public field of a component on the object, as the inspector would.
    /// </summary>
    static void Set(GameObject go, string name, string value)
    {
        // The first component, in component order, that has a public field with that exact name
        // gets the value.
        foreach (Component component in go.GetComponents<Component>())
        {
            FieldInfo field = component.GetType().GetField(name);
            if (field != null)
            {
                // Enum values are matched by name, ignoring case; anything else goes through
                // Convert.ChangeType, so "1.5" becomes a float.
                field.SetValue(component, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value, true)
                    : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                return;
            }
        }
        throw new ArgumentException("no field " + name + " on " + go.name);
    }

    /// <summary>
    /// The screen: each active object indented under its parent with what it shows, then the game
    /// state, the saved totals, the music playing and the sounds played since the last show.
    /// </summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject root in Engine.Roots.ToList())
        {
            Describe(root.transform, 0, screen);
        }
        LevelManager level = LevelManager.THIS;
        // The Unity bool conversion is false for a missing or destroyed manager, and the line then
        // shows "-".
        screen.AppendLine("state: " + (level ? level.gameState.ToString() : "-") + ", time scale " + Time.timeScale);
        DataManager data = DataManager.Instance;
        screen.AppendLine("saved: coins " + data.Coins + ", bullets " + data.Bullets + ", bombs " + data.Bombs
            + ", best score " + data.BestScore + ", best distance " + data.BestDistance);
        AudioSource music = MusicController.Music ? MusicController.Music.audiosource : null;
        screen.AppendLine("music: " + (music != null && music.isPlaying ? music.clip.name : "-"));
        List<string> played = SoundController.Sound ? SoundController.Sound.audiosource.Played : new List<string>();
        // Repeats are grouped in order of first appearance; three ClickBtn plays and one
        // CoinCollect print "ClickBtn x3, CoinCollect".
        screen.AppendLine("sounds: " + string.Join(", ", played.GroupBy(s => s).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
        // When there is no sound controller, this clears a throwaway list.
        played.Clear();
        return screen.ToString();
    }

    static void Describe(Transform t, int depth, StringBuilder screen)
    {
        GameObject go = t.gameObject;
        // An inactive object is skipped along with its whole subtree.
        if (!go.activeSelf)
        {
            return;
        }
        // Each level of depth indents by two spaces.
        StringBuilder line = new StringBuilder(new string(' ', depth * 2) + go.name);
        Text text = go.GetComponent<Text>();
        if (text != null && text.text.Length > 0)
        {
            line.Append(" \"" + text.text + "\"");
        }
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            line.Append(button.interactable ? " [button]" : " [button, off]");
        }
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            line.Append(!image.enabled ? " (hidden)" : image.sprite != null ? " <" + image.sprite.name + ">" : "");
            // The fill is printed only for a visible, partly filled image, such as " fill 0.25".
            line.Append(image.enabled && image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "");
        }
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null && !sprite.enabled)
        {
            line.Append(" (hidden)");
        }
        Animator animator = go.GetComponent<Animator>();
        if (animator != null && (animator.SetFlags.Any() || animator.CurrentState != null))
        {
            string playing = animator.CurrentState != null ? "playing " + animator.CurrentState : null;
            line.Append(" {" + string.Join("; ", new[] { string.Join(", ", animator.SetFlags), playing }.Where(s => !string.IsNullOrEmpty(s))) + "}");
        }
        // Positions are printed only for root objects; the Player, built at -6, shows " at x
        // -6.00".
        if (depth == 0 && t.position.x != 0)
        {
            line.Append(" at x " + t.position.x.ToString("0.00", CultureInfo.InvariantCulture));
        }
        // A scale other than 1 shows up, for example while the combo counter is popping.
        if (t.localScale.x != 1)
        {
            line.Append(" scale " + t.localScale.x.ToString("0.00", CultureInfo.InvariantCulture));
        }
        screen.AppendLine(line.ToString());
        for (int i = 0; i < t.childCount; i++)
        {
            Describe(t.GetChild(i), depth + 1, screen);
        }
    }
}
