// The player's commands: press, type, pick, tap, click, wait, show and quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>Runs one command line; false for quit.</summary>
    public static bool Run(string line)
    {
        // Splitting into at most two parts keeps everything after the command word as one
        // argument, spaces included; a blank line gives an empty command word.
        var words = line.Trim().Split(' ', 2);
        var rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            // An empty word or a lone # does nothing, so blank lines and lines starting with "# "
            // pass through.
            case "": case "#": break;
            case "quit": return false;
            case "show": Show(); break;
            case "tap": Engine.Tap(); break;
            case "wait": Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            case "press":
                // The null-conditional makes a missing object and an object without a Button both
                // report "No button". A valid press goes through Engine.Input and is followed by
                // one Engine.Frame.
                var button = Find(rest)?.GetComponent<Button>();
                if (button == null) Console.WriteLine("No button " + rest);
                else if (!button.interactable) Console.WriteLine(rest + " is not interactable");
                else { Engine.Input(button.Press); Engine.Frame(); }
                break;
            case "click":
                var target = Find(rest);
                if (target == null) Console.WriteLine("Nothing named " + rest);
                else { Engine.Input(() => Engine.SendMessage(target, "OnMouseUpAsButton", null)); Engine.Frame(); }
                break;
            case "type":
                // The first word names the object and the rest, spaces kept, becomes its text;
                // with nothing after the name the text is cleared.
                var typed = rest.Split(' ', 2);
                var text = Find(typed[0])?.GetComponent<Text>();
                if (text == null) Console.WriteLine("No text " + typed[0]);
                else text.text = typed.Length > 1 ? typed[1] : "";
                break;
            case "pick":
                // Needs a name and an index. Without an index it also prints "No dropdown", and a
                // non-numeric index throws.
                var picked = rest.Split(' ');
                var dropdown = Find(picked[0])?.GetComponent<Dropdown>();
                if (dropdown == null || picked.Length < 2) Console.WriteLine("No dropdown " + picked[0]);
                else dropdown.value = int.Parse(picked[1]);
                break;
            default: Console.WriteLine("Unknown command: " + words[0]); break;
        }
        return true;
    }

    /// <summary>An active object by name; "Parent/Name" where names repeat, "Name#2" for the second.</summary>
    public static GameObject Find(string spec)
    {
        // k defaults to 1, and a '#' at position 0 is not read as a suffix. For "Name#x", TryParse
        // fails and sets k to 0, so the spec stays whole and Skip(-1) skips nothing, which returns
        // the first match.
        int k = 1, hash = spec.LastIndexOf('#');
        if (hash > 0 && int.TryParse(spec.Substring(hash + 1), out k)) spec = spec.Substring(0, hash);
        var path = spec.Split('/');
        return Engine.Objects.Where(o => o.activeInHierarchy && Matches(o.transform, path)).Skip(k - 1).FirstOrDefault();
    }

    static bool Matches(Transform t, string[] path)
    {
        // Compares the path segments from the last one backwards against the object and its
        // ancestors. "Parent/Name" therefore matches any Name whose direct parent is Parent, and
        // running out of ancestors fails.
        for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
            if (t == null || t.gameObject.name != path[i]) return false;
        return true;
    }

    /// <summary>What the screen shows: every active object with its text, image, button, dropdown and moved panel.</summary>
    public static void Show()
    {
        // Roots are snapshotted with ToArray, then each tree is printed depth-first with two
        // spaces per level.
        foreach (var o in Engine.Objects.Where(o => o.transform.parent == null).ToArray()) Show(o.transform, 0);
    }

    static void Show(Transform t, int depth)
    {
        var o = t.gameObject;
        // An inactive object hides its whole subtree, because the recursion stops here.
        if (!o.activeInHierarchy) return;
        var parts = new List<string>();
        foreach (var c in o.GetComponents<Component>())
        {
            if (c is Text x && x.enabled) parts.Add("\"" + x.text + "\"");
            if (c is Image i && i.enabled) parts.Add("image " + (i.sprite == null ? "none" : i.sprite.name) + " fill " + i.fillAmount.ToString("0.00"));
            if (c is Button b) parts.Add(b.interactable ? "[button]" : "[button off]");
            if (c is Dropdown d) parts.Add("dropdown " + d.value);
        }
        // A RectTransform's position is printed only when Moved is set; objects with a Rigidbody2D
        // print their world position instead.
        if (t is RectTransform r && r.Moved) parts.Add("at " + r.anchoredPosition);
        if (o.GetComponent<Rigidbody2D>() != null) parts.Add("at " + (Vector2)t.position);
        Console.WriteLine(new string(' ', depth * 2) + o.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
        foreach (Transform child in t) Show(child, depth + 1);
    }
}
