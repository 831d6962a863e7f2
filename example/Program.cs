// The start: loads MainMenu and turns typed commands into the player's clicks, driving and keys:
// Class.Method [n], wait S, key K, enter A B, leave A B, show, quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scenes must be registered before the first load, because RequestScene throws an
    /// ArgumentException for a name that has no layout. The loop stops when a script calls
    /// Application.Quit (which sets QuitRequested), when input ends, or on a line that trims to
    /// quit.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        EngineHost.LoadScene("MainMenu");
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait":
                // The invariant culture makes a dot decimal read the same in any locale. Wait runs
                // round(seconds / 0.02) frames, so wait 13 runs 650 frames.
                EngineHost.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "key":
                EngineHost.HoldKey(Enum.Parse<KeyCode>(words[1]));
                return;
            case "show":
                Console.WriteLine(EngineHost.SceneName);
                foreach (GameObject root in EngineHost.Roots) Show(root.transform, "  ");
                return;
            case "enter":
            case "leave":
                // GameObject.Find skips inactive objects, so naming an inactive bus or trigger
                // prints the No active message and no touch happens.
                GameObject a = GameObject.Find(words[1]), b = GameObject.Find(words[2]);
                if (a == null || b == null)
                {
                    Console.WriteLine("No active " + (a == null ? words[1] : words[2]));
                    return;
                }
                if (words[0] == "enter") EngineHost.Touch(a, b);
                else EngineHost.Untouch(a, b);
                // One frame follows, so the pair gets an OnTriggerStay and any scene load that a
                // trigger script requested takes effect.
                EngineHost.RunFrame();
                return;
        }
        // A click: the public method of the first active object holding that script, then a frame.
        string[] names = words[0].Split('.');
        // The text before the first dot names a type in the game's assembly, and the text after
        // the last dot names its method. For example, VehicleSelectionScript.SelectVehicle finds
        // that type and its public SelectVehicle.
        Type type = typeof(GamePlayManager).Assembly.GetType(names[0]);
        // The first component of that type on an active object is used, and its enabled flag is
        // not checked.
        UnityEngine.Object script = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        MethodInfo method = script?.GetType().GetMethod(names.Last());
        if (method == null)
        {
            Console.WriteLine("Nothing active answers " + words[0]);
            return;
        }
        // Each further word becomes an int argument, so VehicleSelectionScript.SelectVehicle 0
        // calls SelectVehicle(0).
        object[] args = words.Skip(1).Select(w => (object)int.Parse(w)).ToArray();
        // DoNotWrapExceptions lets the script's own exception surface instead of a
        // TargetInvocationException.
        method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        EngineHost.RunFrame();
    }

    static void Show(Transform transform, string indent)
    {
        // An object whose own active flag is off is left out together with all of its children.
        if (!transform.gameObject.activeSelf) return;
        string at = transform.position.Equals(default(Vector3)) ? "" : " at " + transform.position;
        Console.WriteLine(indent + transform.gameObject.name + at + string.Concat(transform.gameObject.GetComponents<Component>().Select(Describe)));
        for (int i = 0; i < transform.childCount; i++) Show(transform.GetChild(i), indent + "  ");
    }

    static string Describe(Component component)
    {
        // The first case that matches the component's type gives its suffix, and any other
        // component adds nothing to the line.
        return component switch
        {
            Text text => " text \"" + text.text + "\"",
            Image image => $" fill {image.fillAmount:0.###} colour {image.color}",
            Button button => button.enabled ? " button on" : " button off",
            Animator animator => (animator.enabled ? "" : " animator off") + string.Concat(animator.Bools.Select(p => $" {p.Key}={p.Value}")),
            AudioSource audio => " volume " + audio.volume,
            DayNightScript dayNight => " textures" + string.Concat(dayNight.MainMaterials.Select(m => " " + m.mainTexture?.name)),
            _ => ""
        };
    }
}
