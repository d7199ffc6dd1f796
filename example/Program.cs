/*
 * Turns each line from standard input into one user action in the running scene, then advances the
 * game by one 0.05 s frame. Main loads the scene, lets it run for one second, then reads lines
 * until the input ends, a quit command arrives or the engine asks to quit. Execute splits a line
 * into a command and its arguments, finds objects by exact name, and hands the work to Engine.Run
 * or Engine.Call. Click also checks GameScene.Buttons, so a button that is off ignores the click.
 * Screen prints item names for shown sprites, input text and visible Text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The player's input, one typed command a line, as design.md lists them; each is a user's
/// action in the game, followed by one frame.
/// </summary>
public static class GameInput
{
    /// <summary>
    /// One frame of game time; Wait and each command step by it, so 1 s is 20 frames.
    /// </summary>
    public const float FrameStep = 0.05f;

    /// <summary>Lets the game run that long in frames of the fixed step (game time).</summary>
    public static void Wait(float seconds)
    {
        // Rounds to whole frames, so Wait(0.12) gives 2.4 and runs 2 frames. The loop stops early
        // once the engine asks to quit.
        int frames = (int)Math.Round(seconds / FrameStep);
        for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step(FrameStep);
    }

    public static GameObject Find(string name)
    {
        // An exact, case-sensitive name match. With duplicate names the first object in
        // SceneObjects order wins, and the result is null when no object matches.
        return Engine.SceneObjects.FirstOrDefault(go => go.name == name);
    }

    /// <summary>Runs one command; false once the player quits.</summary>
    public static bool Execute(string line, TextWriter output)
    {
        // words holds the command and the rest of the line, and args splits the rest once more.
        // For example, "toggle ToggleLanguageBool on" gives the args ToggleLanguageBool and on. A
        // blank line does nothing and steps no frame.
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string rest = words.Length > 1 ? words[1] : string.Empty;
        string[] args = rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "quit":
                return false;
            // screen and wait return before the shared frame step at the end, as does an unknown
            // command, so they add no extra frame.
            case "screen":
                Screen(output);
                return true;
            case "wait":
                Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                return true;
            case "tap":
                GameObject tapped = Need(rest, output);
                if (tapped != null)
                {
                    // Every MonoBehaviour on the object is sent OnMouseDown, in component order.
                    foreach (MonoBehaviour script in tapped.GetComponents<MonoBehaviour>()) Engine.Call(script, "OnMouseDown");
                }
                break;
            case "click":
                Click(args[0], args.Length > 1 ? args[1] : null, output);
                break;
            case "toggle":
                Toggle toggle = Need(args[0], output)?.GetComponent<Toggle>();
                // Any word other than on turns the toggle off.
                if (toggle != null) Engine.Run(() => toggle.isOn = args[1] == "on");
                break;
            case "slide":
                Slider slider = Need(args[0], output)?.GetComponent<Slider>();
                if (slider != null) Engine.Run(() => slider.value = float.Parse(args[1], CultureInfo.InvariantCulture));
                break;
            case "type":
                InputField field = Need(args[0], output)?.GetComponent<InputField>();
                // The text is all that follows the name and one space, spaces kept as typed.
                string typed = line.TrimStart().Substring(words[0].Length).TrimStart().TrimEnd('\r', '\n');
                // For example, "type UserPanelPlayerName red fox" gives "red fox", and a name with
                // nothing after it gives an empty string.
                string text = typed.Length > args[0].Length ? typed.Substring(args[0].Length + 1) : string.Empty;
                if (field != null)
                {
                    // The text is set first, then onEndEdit runs through the engine with the same
                    // string.
                    field.text = text;
                    Engine.Run(() => field.onEndEdit.Invoke(text));
                }
                break;
            case "drag":
                // Both names are looked up first, so each one not found is reported, and Drag then
                // does nothing.
                Drag(Need(args[0], output), Need(args[1], output));
                break;
            case "key":
                // The rest of the line must be a KeyCode name spelled as in the enum, for example
                // key Escape, because Enum.Parse is case-sensitive here.
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                break;
            default:
                output.WriteLine("unknown command: " + words[0]);
                return true;
        }
        // Every command that reaches here, including a failed lookup, is followed by one frame.
        Engine.Step(FrameStep);
        return true;
    }

    private static GameObject Need(string name, TextWriter output)
    {
        GameObject go = Find(name);
        if (go == null) output.WriteLine("no object " + name);
        return go;
    }

    /// <summary>A UI button bound to COMPONENT.Method, with one constant argument or none.</summary>
    private static void Click(string target, string arg, TextWriter output)
    {
        // target is Type.Method. The code takes the first component in scene order whose class
        // name, without namespace, matches. It then takes that component's public instance method
        // with the given name and as many parameters as arguments were given, zero or one.
        string[] parts = target.Split('.');
        Component component = Engine.SceneObjects.SelectMany(go => go.GetComponents<Component>())
            .FirstOrDefault(c => c.GetType().Name == parts[0]);
        int count = arg == null ? 0 : 1;
        MethodInfo method = component?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == count);
        if (method == null)
        {
            output.WriteLine("no button " + target);
            return;
        }
        // Only targets registered in GameScene.Buttons are checked. Such a button must be enabled
        // and its object must be active in the hierarchy.
        if (GameScene.Buttons.TryGetValue(target, out Button button) && !(button.enabled && button.gameObject.activeInHierarchy))
        {
            output.WriteLine("the button " + target + " is off");
            return;
        }
        // The argument is converted to the parameter's type with the invariant culture, so "2"
        // works for an int parameter and "0.5" for a float.
        object[] values = count == 0 ? new object[0] : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        Engine.Run(() => method.Invoke(component, values));
    }

    /// <summary>Begin drag on FROM, drag, drop on TO, end drag over TO.</summary>
    private static void Drag(GameObject from, GameObject to)
    {
        if (from == null || to == null) return;
        // pointerEnter is TO, which lets the handlers on FROM see where the drop landed. The four
        // phases run in this order within one command, with no frame between them.
        var data = new PointerEventData { pointerEnter = to };
        foreach (IBeginDragHandler handler in from.GetComponents<IBeginDragHandler>()) Engine.Run(() => handler.OnBeginDrag(data));
        foreach (IDragHandler handler in from.GetComponents<IDragHandler>()) Engine.Run(() => handler.OnDrag(data));
        foreach (IDropHandler handler in to.GetComponents<IDropHandler>()) Engine.Run(() => handler.OnDrop(data));
        foreach (IEndDragHandler handler in from.GetComponents<IEndDragHandler>()) Engine.Run(() => handler.OnEndDrag(data));
    }

    /// <summary>
    /// What a user would read and see: each active, enabled Text that has text, each InputField
    /// that holds text, and the item (or bottle) each SpriteRenderer or Image shows, by object name.
    /// </summary>
    public static void Screen(TextWriter output)
    {
        // First throws when the scene has no SlotManager. Its AllItems and BottleSpritesList map
        // sprites to the names printed below.
        SlotManager slotManager = Engine.SceneObjects.Select(go => go.GetComponent<SlotManager>()).First(s => s != null);
        foreach (GameObject go in Engine.SceneObjects.Where(go => go.activeInHierarchy))
        {
            Image image = go.GetComponent<Image>();
            // A SpriteRenderer's sprite is used whenever the object has one, while an Image counts
            // only while it is enabled.
            Sprite sprite = go.GetComponent<SpriteRenderer>()?.sprite ?? (image != null && image.enabled ? image.sprite : null);
            Item item = sprite == null ? null : slotManager.AllItems.Find(x => x.Sprite == sprite);
            // An item's name comes first. A sprite that is one of the bottle sprites prints its
            // own name, and any other sprite prints nothing.
            string shown = item != null ? item.Name : slotManager.BottleSpritesList.Contains(sprite) ? sprite.name : null;
            if (shown != null) output.WriteLine(go.name + ": [" + shown + "]");
            InputField field = go.GetComponent<InputField>();
            if (field != null && !string.IsNullOrEmpty(field.text)) output.WriteLine(go.name + ": " + field.text);
            Text text = go.GetComponent<Text>();
            if (text == null || !text.enabled || string.IsNullOrEmpty(text.text)) continue;
            // Rich-text tags are stripped and line breaks are normalised. For example,
            // "<b>HP</b>", a carriage return and "Low" print HP, then Low on a new line indented
            // four spaces.
            string plain = Regex.Replace(text.text, "<[^>]*>", string.Empty).Replace("\n\r", "\n").Replace("\r", "\n");
            output.WriteLine(go.name + ": " + plain.Trim().Replace("\n", Environment.NewLine + "    "));
        }
    }
}

public static class Program
{
    public static void Main()
    {
        GameScene.Load();
        // One second, 20 frames, of game time passes before the first command is read.
        GameInput.Wait(1f);
        Console.WriteLine("Game started. Commands: tap, click, toggle, slide, type, drag, key, wait, screen, quit.");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (!GameInput.Execute(line, Console.Out)) break;
        }
    }
}
