// Builds scene objects the way Unity's editor would: UI objects under a canvas, named so that
// `show` reads clearly, buttons wired to their calls, and data rows as plain values.
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

static class Ui
{
    public static GameObject Panel(string name, Transform parent, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        if (!active) go.SetActive(false);
        return go;
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        var t = Panel(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Text[] Texts(string name, Transform parent, int count)
    {
        return Enumerable.Range(0, count).Select(i => Text(name + i, parent)).ToArray();
    }

    public static Image Image(string name, Transform parent, Sprite sprite = null)
    {
        var i = Panel(name, parent).AddComponent<Image>();
        i.sprite = sprite;
        return i;
    }

    public static Image[] Images(string name, Transform parent, int count, Sprite sprite)
    {
        return Enumerable.Range(0, count).Select(i => Image(name + i, parent, sprite)).ToArray();
    }

    /// <summary>A button named after its call ("SkillUP 0"), with an optional label text.</summary>
    public static Button Button(Transform parent, UnityEngine.Object target, string method, object argument = null, string label = null)
    {
        var name = argument == null || argument is bool ? method : method + " " + argument;
        return Button(name, parent, label).Wire(target, method, argument);
    }

    public static Button Button(string name, Transform parent, string label = null)
    {
        var go = Panel(name, parent);
        if (label != null) Text(name + " label", go.transform, label);
        return go.AddComponent<Button>();
    }

    /// <summary>A button that hides a panel, as an inspector call to GameObject.SetActive(false).</summary>
    public static void Close(GameObject panel)
    {
        Button("Close " + panel.name, panel.transform).Wire(panel, "SetActive", false);
    }

    /// <summary>A mini-game's end buttons: the ad button straight to its reward (StartCur), with
    /// its icon and countdown text, and ButtonsEnd 0 and 1.</summary>
    public static void AdAndEndButtons(Transform end, Reklama ad, Component reward, Component leave)
    {
        ad.YouCheck = Button(end, reward, "StartCur");
        ad.icon = Image("AdIcon", ad.YouCheck.transform, new Sprite("AdIcon")).gameObject;
        ad.YouText = Text("YouText", ad.YouCheck.transform);
        ad.text = ad.YouText.gameObject;
        ad.text.SetActive(false);
        Button(end, leave, "ButtonsEnd", 0);
        Button(end, leave, "ButtonsEnd", 1);
    }

    public static Sprite[] Sprites(params string[] names)
    {
        return names.Select(n => new Sprite(n)).ToArray();
    }

    /// <summary>Rows of a list whose fields share their names (shop items, video topics): each field
    /// the row type has is set from the given name and number.</summary>
    public static List<T> Rows<T>(string kind, params int[] numbers) where T : new()
    {
        var rows = new List<T>();
        for (int i = 0; i < numbers.Length; i++)
        {
            var row = new T();
            Set(row, "NameGame", kind + " " + (i + 1));
            Set(row, "Name", kind + " " + (i + 1));
            Set(row, "Icon", new Sprite(kind + (i + 1)));
            Set(row, "ID", (ObscuredInt)(i + 1));
            Set(row, "Price", (ObscuredInt)numbers[i]);
            Set(row, "BonusFloat", (ObscuredFloat)0.5f);
            Set(row, "BonusInt", (ObscuredInt)5);
            Set(row, "BonusT", "+" + (typeof(T).GetField("BonusInt") != null ? "5" : "0.5"));
            Set(row, "Money", new ObscuredInt[] { numbers[i], numbers[i] * 3 });
            rows.Add(row);
        }
        return rows;
    }

    static void Set(object row, string field, object value)
    {
        var f = row.GetType().GetField(field);
        if (f != null) f.SetValue(row, value);
    }
}
