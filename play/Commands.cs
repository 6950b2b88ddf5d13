/*
 * Turns each input line into one action on the running scene: the first word picks the command and
 * the rest is its argument. Clicks, added objects and pushed messages run inside Engine.Frame,
 * while pointer, back and wait calls go straight to Engine. Click and add find types by name
 * through Component, and click picks and calls a public method by reflection. Show prints the
 * active hierarchy, one line per object.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Firebase.Messaging;
using UnityEngine;

/// <summary>
/// The player's input, one command a line: wait S, click T.M [arg], down X Y, drag X Y, up, back,
/// add T, push TOPIC KEY=VALUE..., show. Each command but wait and show takes one frame.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        // Splitting at the first space keeps the argument whole, so "click Score.Set 1, 2" gives
        // "click" and "Score.Set 1, 2"; an empty line gives one empty word.
        string[] word = line.Trim().Split(' ', 2);
        string rest = word.Length > 1 ? word[1].Trim() : "";
        string[] part = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word[0])
        {
            case "wait": Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            // With no second token the argument is null, not an empty string.
            case "click": Engine.Frame(() => Click(part[0], part.Length > 1 ? rest.Substring(part[0].Length).Trim() : null)); break;
            case "down": Engine.PointerDown(Point(part)); break;
            case "drag": Engine.Drag(Point(part)); break;
            case "up": Engine.PointerUp(); break;
            case "back": Engine.PressBack(); break;
            case "add": Engine.Frame(() => new GameObject(rest).AddComponent(Component(rest))); break;
            // Each pair splits at its first '=', so "a=b=c" maps a to "b=c" and a bare key maps to
            // an empty string; a repeated key makes ToDictionary throw.
            case "push": Engine.Frame(() => FirebaseMessaging.Deliver(part[0], part.Skip(1).Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : ""))); break;
            case "show": Show(); break;
            case "": break;
            default: Engine.Print("Unknown command: " + line); break;
        }
    }

    private static Vector2 Point(string[] xy)
    {
        // Tokens past the second are ignored.
        return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
    }

    private static Type Component(string name)
    {
        // The name must be a full type name in the assembly holding MainMenu.
        return typeof(MainMenu).Assembly.GetType(name) ?? throw new ArgumentException("No component " + name);
    }

    // A button bound to public method M of T, on T's active object, or a static M. One argument is
    // the rest of the line (empty when none is given); several are separated by commas.
    private static void Click(string button, string argument)
    {
        string[] name = button.Split('.');
        Type type = Component(name[0]);
        // With no argument the fewest-parameter overload is tried first, otherwise the most, so
        // "1, 2" reaches a two-parameter overload before a one-parameter one.
        foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy).Where(m => m.Name == name[1]).OrderBy(m => argument == null ? m.GetParameters().Length : -m.GetParameters().Length))
        {
            ParameterInfo[] parameters = method.GetParameters();
            // A single parameter gets the whole argument, commas included, or an empty string when
            // none is given.
            string[] text = parameters.Length == 1 ? new[] { argument ?? "" } : argument == null ? new string[0] : argument.Split(',').Select(a => a.Trim()).ToArray();
            object[] args = text.Length == parameters.Length ? Convert(text, parameters) : null;
            if (args == null)
                continue;
            object target = method.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type);
            if (target == null && !method.IsStatic)
                Engine.Print("No active " + name[0]);
            else
                method.Invoke(target, args);
            // The first overload that fits ends the search, even when no object of the type is
            // active.
            return;
        }
        Engine.Print("No button " + button + (argument == null ? "" : " taking " + argument));
    }

    private static object[] Convert(string[] text, ParameterInfo[] parameters)
    {
        try
        {
            // Returning null on a FormatException makes Click try the next overload.
            return text.Select((t, i) => System.Convert.ChangeType(t, parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray();
        }
        catch (FormatException)
        {
            return null;
        }
    }

    // The live scene as the player would see it: each active object with its position and state.
    private static void Show()
    {
        foreach (GameObject root in Engine.Live().Where(g => g.transform.parent == null))
            Show(root.transform, "");
    }

    private static void Show(Transform t, string indent)
    {
        // An inactive object hides its whole subtree, since its children are never visited.
        if (!t.gameObject.activeSelf)
            return;
        string state = string.Join(", ", t.gameObject.GetComponents<Component>().Select(Describe).Where(s => s != null));
        Engine.Print(indent + t.name + " " + t.position + (state.Length > 0 ? " [" + state + "]" : ""));
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), indent + "  ");
    }

    private static string Describe(Component c)
    {
        switch (c)
        {
            case UnityEngine.UI.Text text: return "text \"" + text.text + "\"";
            case UnityEngine.UI.Image image: return "fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture);
            case Animator animator: return animator.CurrentState == null ? null : "animation " + animator.CurrentState;
            case Menu menu: return "menu " + c.GetType().Name + " open";
            case Dialog dialog: return "dialog " + c.GetType().Name + " open";
            // Text, Image, Menu and Dialog are MonoBehaviours too, so their cases must come before
            // this one.
            case MonoBehaviour script: return c.GetType().Name;
            default: return null;
        }
    }
}
