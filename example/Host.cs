// The example host: does the engine's part for the game's scripts. It builds the scene's objects,
// calls each component's Start once and Update each frame by name, and turns each line of standard
// input into one frame's touch: "tap X" (a press at x), "click X" (a mouse press at x, no touch),
// "swipe DX" (a moving touch, Mouse X = DX) or an empty line (no touch). When input ends it prints
// the scene's objects and the queued inputs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
    static readonly HashSet<Component> _started = new HashSet<Component>();

    public static void Main()
    {
        Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Frame(line);
        }
        foreach (var go in GameObject._scene)
        {
            if (go.transform.parent == null)
            {
                Print(go, "");
            }
        }
        foreach (var dir in Queued())
        {
            Console.WriteLine("input: " + dir);
        }
    }

    /// <summary>Takes the steering inputs queued in GL_Input, oldest first.</summary>
    public static List<EDirection> Queued()
    {
        SInputInfo inputs = Mono_Singleton<GL_Game>._instance.GetComponent<GL_Input>()._inputInfo;
        List<EDirection> list = new List<EDirection>();
        for (EDirection dir; (dir = inputs.GetInput()) != EDirection.None; inputs.RemoveInput())
        {
            list.Add(dir);
        }
        return list;
    }

    public static void Build()
    {
        _started.Clear();
        Screen.width = 1080;
        Time.deltaTime = 1 / 60f;
        GameObject game = new GameObject("GL_Game");
        game.AddComponent<GL_Game>();
        game.AddComponent<GL_Input>();
        new GameObject("Dz_Test").AddComponent<Dz_Test>();
        GameObject controlMode = new GameObject("ControlMode") { tag = "controlMode" };
        Dz_Scene_ControlMode hint = controlMode.AddComponent<Dz_Scene_ControlMode>();
        hint._touchTip = new GameObject("TouchTip");
        hint._slideTip = new GameObject("SlideTip");
        hint._touchTip.transform.SetParent(controlMode.transform);
        hint._slideTip.transform.SetParent(controlMode.transform);
    }

    public static void Frame(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool isClick = words.Length > 0 && words[0] == "click";
        bool isTap = isClick || words.Length > 0 && words[0] == "tap";
        float value = words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 0;
        Input._mouseButtonDown = isTap;
        Input.mousePosition = new Vector3(isTap ? value : 0, 0, 0);
        Input._mouseX = isTap ? 0 : value;
        Input._touches = words.Length == 0 || isClick ? new Touch[0] : new[] { new Touch { phase = isTap ? TouchPhase.Began : TouchPhase.Moved } };

        foreach (var c in Components())
        {
            if (_started.Add(c))
            {
                Call(c, "Start");
            }
        }
        foreach (var c in Components())
        {
            Call(c, "Update");
        }
    }

    static List<Component> Components()
    {
        List<Component> list = new List<Component>();
        foreach (var go in GameObject._scene.ToArray())
        {
            list.AddRange(go._components);
        }
        return list;
    }

    static void Call(Component c, string method)
    {
        if (c)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
        }
    }

    static void Print(GameObject go, string indent)
    {
        Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)"));
        foreach (var child in GameObject._scene)
        {
            if (ReferenceEquals(child.transform.parent, go.transform))
            {
                Print(child, indent + "  ");
            }
        }
    }
}
