// Stand-in for Unity's UI (Text, Image, Button, Dropdown, HorizontalLayoutGroup) and its scene
// manager. A Button holds the calls a scene wires to it, as Unity's inspector does: a target
// object, a public method name and an optional argument. HorizontalLayoutGroup places the
// object's children side by side, spacing apart, centred on the object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        List<(Object target, string method, object argument)> calls = new List<(Object, string, object)>();

        /// <summary>A call as the inspector wires it: target, public method, optional argument.</summary>
        public Button Wire(Object target, string method, object argument = null)
        {
            calls.Add((target, method, argument));
            return this;
        }

        internal void RemapCalls(Func<object, object> remap)
        {
            calls = calls.Select(c => ((Object)remap(c.target), c.method, c.argument)).ToList();
        }

        /// <summary>A player's click: every wired call, in order.</summary>
        public void Press()
        {
            foreach (var c in calls)
            {
                var m = c.target.GetType().GetMethod(c.method, c.argument == null ? Type.EmptyTypes : new[] { c.argument.GetType() });
                Engine.Guard(() => m.Invoke(c.target, c.argument == null ? null : new[] { c.argument }));
            }
        }
    }

    public class HorizontalLayoutGroup : MonoBehaviour
    {
        public float spacing;

        void LateUpdate()
        {
            var items = transform.children.Where(c => c.gameObject.activeSelf && !Engine.doomed.Contains(c.gameObject)).ToArray();
            for (int i = 0; i < items.Length; i++)
                items[i].localPosition = new Vector3((i - (items.Length - 1) / 2f) * spacing, 0, 0);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The load happens at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int index) { Engine.RequestLoad(index); }
        public static void LoadSceneAsync(int index) { Engine.RequestLoad(index); }
    }
}
