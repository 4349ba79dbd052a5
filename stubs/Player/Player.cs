// Stand-in for the Unity player: it makes the first scene's object, ticks the frames and takes typed
// commands in place of the screen and touch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player
{
    public const float FRAME = 1f / 60f;

    private readonly TextWriter m_Out;
    private readonly Dictionary<AbstractPanel, string> m_Shown = new Dictionary<AbstractPanel, string>();

    public Player(TextWriter output)
    {
        m_Out = output;
    }

    public bool isQuit => EngineLoop.hasQuit;

    /// <summary>
    /// The first scene holds one object, with AppLoader on it.
    /// </summary>
    public void Start()
    {
        new GameObject("AppLoader").AddComponent<AppLoader>();
    }

    public void Step(float seconds)
    {
        EngineLoop.Tick(seconds);
        Report();
    }

    /// <summary>
    /// Prints each panel that opens or closes, and the texts of message panels whenever they change.
    /// </summary>
    private void Report()
    {
        var open = UnityEngine.Object.FindObjectsOfType<AbstractPanel>().Where(p => p.gameObject.activeInHierarchy).ToList();
        foreach (var panel in m_Shown.Keys.Where(p => !open.Contains(p)).ToList())
        {
            m_Out.WriteLine("[close] " + panel.GetType().Name);
            m_Shown.Remove(panel);
        }
        foreach (var panel in open)
        {
            var name = panel.GetType().Name;
            var texts = name.Contains("Msg") || name.Contains("Message") ? Texts(panel) : "";
            if (!m_Shown.TryGetValue(panel, out var shown) || shown != texts)
            {
                m_Out.WriteLine((shown == null ? "[open] " : "[text] ") + name + (texts.Length > 0 ? " " + texts : ""));
                m_Shown[panel] = texts;
            }
        }
    }

    private static string Texts(Component root)
    {
        return string.Join(" | ", root.GetComponentsInChildren<Text>().Where(t => !string.IsNullOrEmpty(t.text)).Select(t => t.text));
    }

    /// <summary>
    /// Runs one typed command; returns false on quit.
    /// </summary>
    public bool Execute(string line)
    {
        var words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        try
        {
            switch (words[0])
            {
                case "look": Look(); break;
                case "click": Click(Find(words[1], words[2])); break;
                case "toggle": Find(words[1], words[2]).GetComponent<Toggle>().isOn = words[3] == "on"; break;
                case "type": Find(words[1], words[2]).GetComponent<InputField>().text = words.Length > 3 ? words[3].Trim('"') : ""; break;
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
                case "back": Input.PressKey(KeyCode.Escape); break;
                case "pause": EngineLoop.Pause(words[1] == "on"); break;
                case "quit":
                    EngineLoop.Quit();
                    return false;
                default: m_Out.WriteLine("commands: look, click PANEL FIELD, toggle PANEL FIELD on|off, type PANEL FIELD TEXT, key KEYCODE, back, pause on|off, quit"); break;
            }
        }
        catch (Exception e) when (e is InvalidOperationException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException || e is FormatException)
        {
            m_Out.WriteLine("? " + e.Message);
        }
        return true;
    }

    private void Look()
    {
        foreach (var panel in m_Shown.Keys)
        {
            m_Out.WriteLine(panel.GetType().Name);
            foreach (var c in panel.GetComponentsInChildren<Component>())
            {
                var path = PathOf(panel.transform, c.transform);
                switch (c)
                {
                    case Text t when !string.IsNullOrEmpty(t.text): m_Out.WriteLine("  text   " + path + ": " + t.text); break;
                    case Button b: m_Out.WriteLine("  button " + path); break;
                    case Toggle t: m_Out.WriteLine("  toggle " + path + ": " + (t.isOn ? "on" : "off")); break;
                    case InputField f: m_Out.WriteLine("  input  " + path + ": " + f.text); break;
                }
            }
        }
    }

    /// <summary>
    /// Child names joined by '/'; the second and later of same-named siblings (such as list cells)
    /// get their place among them, e.g. "Cell(Clone)[2]".
    /// </summary>
    private static string PathOf(Transform root, Transform t)
    {
        var parts = new List<string>();
        for (; t != null && t != root; t = t.parent)
        {
            var same = Enumerable.Range(0, t.parent.childCount).Select(t.parent.GetChild).Where(c => c.name == t.name).ToList();
            var place = same.IndexOf(t) + 1;
            parts.Insert(0, place > 1 ? t.name + "[" + place + "]" : t.name);
        }
        return string.Join("/", parts);
    }

    private static Transform Child(Transform root, string path)
    {
        foreach (var part in path.Split('/'))
        {
            var open = part.EndsWith("]") ? part.LastIndexOf('[') : -1;
            var name = open > 0 ? part.Substring(0, open) : part;
            var place = open > 0 ? int.Parse(part.Substring(open + 1, part.Length - open - 2)) : 1;
            root = Enumerable.Range(0, root.childCount).Select(root.GetChild).Where(c => c.name == name).Skip(place - 1).FirstOrDefault();
            if (root == null)
            {
                return null;
            }
        }
        return root;
    }

    /// <summary>
    /// FIELD is a serialized field of the panel or a child path below it.
    /// </summary>
    private Component Find(string panelName, string field)
    {
        var panel = m_Shown.Keys.LastOrDefault(p => p.GetType().Name == panelName)
            ?? throw new InvalidOperationException("no open panel " + panelName);
        var info = panel.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
        var value = info?.GetValue(panel);
        var target = value is Component c ? c.transform : value is GameObject g ? g.transform : Child(panel.transform, field);
        return target ?? throw new InvalidOperationException("no " + field + " in " + panelName);
    }

    /// <summary>
    /// A touch on the target: the pointer moves there and presses, and the target's pointer
    /// handlers hear it, as a click on a button does.
    /// </summary>
    private static void Click(Component target)
    {
        // Unlike Unity's input module, which raycasts from the pointer and sends down and click to
        // the nearest parent that handles them, events here go only to the target's own
        // components, so a FIELD that names a child without pointer handlers hears nothing.
        var data = new PointerEventData(UnityEngine.EventSystems.EventSystem.current) { position = target.transform.position };
        Input.PressMouse(target.transform.position);
        ExecuteEvents.Execute<IPointerEnterHandler>(target.gameObject, data, (h, d) => h.OnPointerEnter((PointerEventData)d));
        ExecuteEvents.Execute<IPointerDownHandler>(target.gameObject, data, (h, d) => h.OnPointerDown((PointerEventData)d));
        ExecuteEvents.Execute<IPointerUpHandler>(target.gameObject, data, (h, d) => h.OnPointerUp((PointerEventData)d));
        ExecuteEvents.Execute<IPointerClickHandler>(target.gameObject, data, (h, d) => h.OnPointerClick((PointerEventData)d));
    }
}
