// The host's part, which Unity plays for the game: the build list of scenes, input, button clicks and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    public static bool Quit { get; private set; }

    /// <summary>Fills the build list once, then loads scene 0 afresh.</summary>
    public static void Start()
    {
        // Scenes and handlers are registered only on the first Start, so a later Start reuses the
        // build list without adding the handlers twice.
        if (Engine.BuildScenes.Count == 0)
        {
            Scenes.Register();
            Engine.SceneLoaded += s => Console.WriteLine("scene " + s.name + " " + s.buildIndex);
            Application.quitting += () => { Console.WriteLine("quit"); Quit = true; };
        }
        // The quitting handler sets Quit to true, so a restart must clear it.
        Quit = false;
        Engine.Boot(0);
    }

    /// <summary>Runs one command line: wait, axis, press, click, touch, leave, show or list.</summary>
    public static void Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        // rest keeps the inner spaces, so show can take a name such as Main Camera.
        string rest = line.Trim().Substring(words[0].Length).Trim();
        // needed counts the command word itself: wait takes one number, and touch and leave take
        // two object names.
        int needed = words[0] switch { "wait" or "press" or "click" => 2, "axis" or "touch" or "leave" => 3, _ => 1 };
        if (words.Length < needed) { Console.WriteLine("missing argument to " + words[0]); return; }
        float number = 0;
        // The number is the last required word, parsed with the invariant culture so a point is
        // the decimal mark in every locale.
        if ((words[0] == "wait" || words[0] == "axis") && !float.TryParse(words[needed - 1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number))
        { Console.WriteLine("not a number " + words[needed - 1]); return; }
        switch (words[0])
        {
            case "wait": Engine.Run(number); break;
            case "axis": Input.SetAxis(words[1], number); break;
            case "press":
                // The key name is case-sensitive.
                if (!Enum.TryParse(words[1], out KeyCode key)) { Console.WriteLine("no key " + words[1]); break; }
                Input.Press(key); Engine.Frame(); break;
            case "click": Click(words[1]); break;
            case "touch":
            case "leave":
                GameObject a = Found(words[1]), b = Found(words[2]);
                if (a == null || b == null) break;
                if (words[0] == "touch") Engine.Touch(a, b); else Engine.Leave(a, b);
                break;
            case "show": Show(rest); break;
            case "list":
                foreach (GameObject o in Engine.Objects.Where(o => o.transform.parent == null)) List(o, 0);
                break;
            default: Console.WriteLine("unknown command " + words[0]); break;
        }
    }

    /// <summary>What a UI button wired to Class.Method does: calls it on the first active script of that class, in the next frame.</summary>
    static void Click(string target)
    {
        string[] parts = target.Split('.');
        // Only a public method without parameters works, because GetMethod sees public ones and
        // Invoke passes no arguments. An unknown class passes this check and is reported inside
        // the frame.
        Type type = typeof(GameManagerScript).Assembly.GetType(parts[0]);
        if (type != null && (parts.Length < 2 || type.GetMethod(parts[1]) == null))
        { Console.WriteLine("no method " + target); return; }
        Engine.Frame(() =>
        {
            // The search runs inside the frame, so it sees which objects are active then, and the
            // first match wins.
            Component script = type == null ? null : Engine.Objects.Where(o => o.activeInHierarchy)
                .Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
            if (script == null) Console.WriteLine("no active " + parts[0]);
            else type.GetMethod(parts[1]).Invoke(script, null);
        });
    }

    static GameObject Found(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine("no object " + name);
        return go;
    }

    static string Describe(GameObject o) =>
        o.name + " active=" + o.activeSelf + " tag=" + o.tag + " position=" + o.transform.position;

    static void List(GameObject o, int depth)
    {
        Console.WriteLine(new string(' ', depth * 2) + Describe(o));
        for (int i = 0; i < o.transform.childCount; i++) List(o.transform.GetChild(i).gameObject, depth + 1);
    }

    /// <summary>The object, then each component with its fields: a script's own, or an engine component's state.</summary>
    static void Show(string name)
    {
        GameObject go = Engine.FindAny(name);
        if (go == null) { Console.WriteLine("no object " + name); return; }
        Console.WriteLine(Describe(go));
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var fields = new List<string>();
            // Each class up to Component or MonoBehaviour adds only its own fields, private ones
            // included, so no field appears twice and the engine's base fields are left out.
            for (Type t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    fields.Add(f.Name + "=" + Format(f.GetValue(c)));
            Console.WriteLine("  " + c.GetType().Name + " " + string.Join(" ", fields));
        }
    }

    static string Format(object value)
    {
        // Component must come before Object to print the owner's name, string before IEnumerable
        // so text is not split into characters, and IDictionary before IEnumerable to keep the
        // keys.
        switch (value)
        {
            case null: return "null";
            case Component c: return c == null ? "null" : c.gameObject.name;
            case UnityEngine.Object o: return o == null ? "null" : o.name;
            case string s: return s;
            case IDictionary d: return "[" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + "=" + Format(d[k]))) + "]";
            case IEnumerable e: return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
            case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
            default: return value.ToString();
        }
    }
}
