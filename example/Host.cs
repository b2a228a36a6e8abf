// The start: a host that does the engine's part for the game's scripts. It builds the scene,
// starts play mode, runs frames and reads the player's input as commands, one a line.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input and drives the game through Engine and Input. Each command
/// that changes something runs exactly one frame before the next command is read, so its effects
/// are visible by then. Find turns a path into an object for Click, Catch and Show.
/// </summary>
public static class Host
{
    /// <summary>
    /// Printed once at start, and again at the end of every unknown-command error.
    /// </summary>
    const string Help = "commands: click PATH METHOD [ARG] | axis NAME VALUE | touch X Y | release | frames N | catch PATH | show PATH | quit";

    public static void Main()
    {
        // This must run before the loop: Find has no roots to search until the scene is built, and
        // the scripts' first frame has to run before any input arrives.
        Start();
        Console.WriteLine("The game runs (save folder: " + Application.persistentDataPath + "). " + Help);
        string line;
        // The loop ends when input runs out (ReadLine returns null) or when a line starts with the
        // word quit.
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so "frames   3" still gives two words. Blank lines and
            // lines whose first word begins with '#' are skipped as comments.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            if (words[0] == "quit") break;
            // Any failure is printed and the loop goes on to the next line. That covers a missing
            // word (an index past the end of words), a bad number, an unknown path or an unknown
            // method. Whatever the command changed before it failed stays in place.
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>Builds the scene in edit mode, starts play mode and runs the first frame.</summary>
    public static void Start()
    {
        // Engine is handed the same Build method that is called directly on the next line.
        Engine.SceneLoader = Scene.Build;
        Scene.Build();
        Engine.Play();
        Engine.Frame();
    }

    static void Run(string[] words)
    {
        // axis, touch and release set input and then run one frame here. click and catch run their
        // frame inside Click and Catch. frames runs N frames, and show runs none, so it only reads
        // state.
        switch (words[0])
        {
            case "click":
                Click(words[1], words[2], words.Length > 3 ? words[3] : null);
                break;
            case "axis":
                // Parsing uses the invariant culture, so "0.5" is read the same in every locale
                // and "0,5" fails.
                Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                Engine.Frame();
                break;
            case "touch":
                Input.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                Engine.Frame();
                break;
            case "release":
                Input.Release();
                Engine.Frame();
                break;
            case "frames":
                Engine.Frames(int.Parse(words[1]));
                break;
            case "catch":
                Catch(words[1]);
                break;
            case "show":
                Console.Write(Show(words[1]));
                break;
            default:
                // Main catches this and prints the message together with the help text.
                throw new ArgumentException("unknown command " + words[0] + "; " + Help);
        }
    }

    /// <summary>
    /// An object by its path from a root ("GameCanvas/MACHINE"), inactive ones too; a step "#N"
    /// is the child at index N, for children that share a name.
    /// </summary>
    public static GameObject Find(string path)
    {
        // The first step names a root object. Each later step is either a child name or "#N" for
        // the child at index N, for example "ScreenCanvas/BuyMenu/#0".
        string[] steps = path.Split('/');
        // Several roots may share a name. Each matching root is tried in turn, and the first one
        // along which the whole path resolves wins.
        foreach (GameObject root in Engine.Roots())
        {
            if (root.name != steps[0]) continue;
            Transform found = root.transform;
            // Transform.Find returns null for a missing name, which stops the loop and moves on to
            // the next root. GetChild with an index out of range throws instead, so a bad "#N" is
            // reported as that error rather than as "no such object". Transform.Find picks one of
            // several children with the same name, which is why "#N" exists.
            for (int i = 1; i < steps.Length && found; i++)
                found = steps[i].StartsWith("#") ? found.GetChild(int.Parse(steps[i].Substring(1))) : found.Find(steps[i]);
            if (found) return found.gameObject;
        }
        // Reached when no root has the first name, or when every root with that name fails
        // somewhere along the path.
        throw new ArgumentException("no such object: " + path);
    }

    /// <summary>
    /// As a button's click does: calls METHOD of a script on the active object at PATH (or the
    /// object's own SetActive), with ARG converted to the parameter's type, then runs a frame.
    /// </summary>
    public static void Click(string path, string method, string arg = null)
    {
        GameObject go = Find(path);
        // The method is chosen by name and by this parameter count: 0 without ARG, 1 with it.
        int arity = arg == null ? 0 : 1;
        // SetActive with an argument works on the object itself and is allowed even when the
        // object is inactive, so a hidden screen can be opened. For example, "click
        // ScreenCanvas/LanguageScreen SetActive true" opens that screen.
        if (method == "SetActive" && arity == 1)
        {
            go.SetActive(bool.Parse(arg));
        }
        else
        {
            // Script methods need the object to be active in the hierarchy, just as a button on a
            // hidden screen cannot be clicked.
            if (!go.activeInHierarchy) throw new ArgumentException(path + " is inactive");
            MethodInfo target = null;
            MonoBehaviour script = null;
            // This scans the public instance methods, inherited ones included, of every
            // MonoBehaviour on the object. The target != null test keeps the first match, going by
            // component order and then method order, so a later overload with the same name and
            // count is ignored.
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
                foreach (MethodInfo candidate in behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
                    if (target == null && candidate.Name == method && candidate.GetParameters().Length == arity)
                    {
                        target = candidate;
                        script = behaviour;
                    }
            if (target == null) throw new ArgumentException("no method " + method + " with " + arity + " argument(s) on " + path);
            // The argument is converted to the first parameter's type. A method with no parameters
            // is invoked with null args.
            object[] args = arity == 0 ? null : new[] { Convert(arg, target.GetParameters()[0].ParameterType) };
            try
            {
                // An exception thrown inside the called method arrives wrapped in
                // TargetInvocationException. Its inner exception is logged, and the frame below
                // still runs. A failure while converting the argument happens before this point
                // and goes up to Main instead.
                target.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
        Engine.Frame();
    }

    static object Convert(string arg, Type type)
    {
        // Enums are parsed by member name (case-sensitive) or by number, so "Funland" works for
        // ItemScript.Collections. Other types go through ChangeType with the invariant culture:
        // "3" becomes an int, "true" a bool, and a string parameter gets arg unchanged.
        if (type.IsEnum) return Enum.Parse(type, arg);
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>The item at PATH falls into the prize chute: the machine gets the trigger contact.</summary>
    public static void Catch(string path)
    {
        GameObject item = Find(path);
        // An inactive item is refused, just as Click refuses an inactive object.
        if (!item.activeInHierarchy) throw new ArgumentException(path + " is inactive");
        // Only colliders on active objects are returned. For an item made by Scene.Item the first
        // one is the ItemCollider child tagged "Item", because it is created before Body and Head.
        Collider2D[] colliders = item.GetComponentsInChildren<Collider2D>();
        if (colliders.Length == 0) throw new ArgumentException(path + " has no collider");
        // SendMessage calls OnTriggerEnter2D on each script on MACHINE that defines it, passing
        // the item's collider as the contact. The path is fixed, so renaming MACHINE or GameCanvas
        // in Scene breaks catch.
        Find("GameCanvas/MACHINE").SendMessage("OnTriggerEnter2D", colliders[0]);
        Engine.Frame();
    }

    /// <summary>The object's subtree: active flags, texts, sprites, colours, values and positions.</summary>
    public static string Show(string path)
    {
        var text = new StringBuilder();
        // The recursive overload writes one line per object, going depth-first, with each level
        // indented two more spaces.
        Show(Find(path).transform, "", text);
        return text.ToString();
    }

    static void Show(Transform t, string indent, StringBuilder text)
    {
        // activeSelf is used rather than activeInHierarchy. Only an object switched off by itself
        // is marked, so the children of an inactive parent carry no mark of their own.
        text.Append(indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)"));
        // Default transform values are left out to keep lines short: zero position, zero rotation
        // and unit scale print nothing.
        if (t.localPosition != Vector3.zero) text.Append(" at " + t.localPosition);
        if (t.localEulerAngles != Vector3.zero) text.Append(" turned " + t.localEulerAngles);
        if (t.localScale != new Vector3(1, 1, 1)) text.Append(" scale " + t.localScale);
        foreach (Component c in t.GetComponents<Component>())
        {
            // The colour is shown only when it is not white. This applies to every Graphic, Text
            // and Image included.
            if (c is Graphic graphic && graphic.color != Color.white) text.Append(" color " + graphic.color);
            // Newlines in the text are written as \n, so each object stays on a single line.
            if (c is Text label) text.Append(" text \"" + label.text.Replace("\n", "\\n") + "\"" + (label.font ? " font " + label.font.name : ""));
            if (c is Image image && image.sprite) text.Append(" sprite " + image.sprite.name);
            if (c is Gradient)
            {
                // This needs a Graphic on the same object; in Scene the Gradient sits on the
                // ChooseText label beside its Text. The colour of the mesh's second vertex is
                // printed before the colour of its first.
                var mesh = t.GetComponent<Graphic>().BuildMesh();
                text.Append(" gradient " + mesh[1].color + " to " + mesh[0].color);
            }
            // The value is shown with up to three decimals: 0.5 prints as "0.5" and 1/3 as
            // "0.333".
            if (c is Slider slider) text.Append(" value " + slider.value.ToString("0.###", CultureInfo.InvariantCulture));
            if (c is Button button && !button.interactable) text.Append(" not interactable");
            if (c is ParticleSystem particles) text.Append(" particles " + particles.particleCount + (particles.isPlaying ? " playing" : ""));
            if (c is AudioSource audio && audio.clip) text.Append(" clip " + audio.clip.name + " volume " + audio.volume);
            // RectTransform is itself among the components, so its size is printed here, and only
            // when it is non-zero.
            if (c is RectTransform rect && rect.sizeDelta != Vector2.zero) text.Append(" size " + rect.sizeDelta);
        }
        text.Append('\n');
        // Enumerating a Transform yields its direct children in order, inactive ones included.
        foreach (Transform child in t) Show(child, indent + "  ", text);
    }
}
