// The host's part: registers and loads the scenes, then takes one typed command a line in place of
// taps (click, enter, set, wait, scene) and prints after each what a player would see change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Greyman;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Loading MainMenu inside Show starts from an empty snapshot and a null scene. The first
    /// output is therefore "scene MainMenu", then "+ name" for every object active after the load,
    /// and the text of each one whose Text is not empty.
    /// </summary>
    public static void Main()
    {
        // Scenes must be registered first, because Engine.LoadScene throws ArgumentException for a
        // name that has no registered builder.
        Scenes.Register();
        Show(() => Engine.LoadScene("MainMenu"));
        string line;
        // Stops at end of input or once Application.Quit has set QuitRequested, so a quit ends the
        // program after that command's output.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words, so a blank or all-space line yields zero words
            // and is skipped.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // Any failure is printed with the line, and the loop goes on. This covers
            // IndexOutOfRangeException from a missing word, a parse error or an unknown object.
            try
            {
                Command(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot do '" + line + "': " + e.Message);
            }
        }
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "click":
                // Takes the first MonoBehaviour on the object whose type has a public method with
                // that name. First throws when no script has one.
                var script = Find(words[1]).GetComponents<MonoBehaviour>().First(s => s.GetType().GetMethod(words[2]) != null);
                var method = script.GetType().GetMethod(words[2]);
                // Every parameter receives the same fourth word, converted with the invariant
                // culture. A three-word line therefore works for a method with no parameters,
                // since words[3] is never read.
                var args = method.GetParameters().Select(p => Convert.ChangeType(words[3], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                // DoNotWrapExceptions lets the method's own exception reach the catch in Main, so
                // its message is printed rather than a TargetInvocationException's.
                Show(() => method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null));
                break;
            case "enter":
                // The visitor is made before Show and destroyed after it, so it is in both
                // snapshots and neither its arrival nor its removal is printed. "enter
                // DrawonedDead Player" makes a visitor named and tagged Player.
                var other = new GameObject(words[2]) { tag = words[2] };
                var collider = other.AddComponent<Collider>();
                Show(() => Engine.Send(Find(words[1]), "OnTriggerEnter", collider));
                UnityEngine.Object.Destroy(other);
                break;
            case "set":
                var target = Find(words[1]).GetComponents<MonoBehaviour>().First(s => Scenes.Field(s, words[2]) != null);
                var field = Scenes.Field(target, words[2]);
                // Enum fields parse the word as a member name or number. Other types use the
                // invariant culture, so "0.5" reads the same in every locale.
                var value = field.FieldType.IsEnum ? Enum.Parse(field.FieldType, words[3])
                    : Convert.ChangeType(words[3], field.FieldType, CultureInfo.InvariantCulture);
                Show(() => field.SetValue(target, value));
                break;
            case "wait":
                // Engine.Wait rounds to 0.02-second frames: "wait 0.5" runs 25 frames.
                Show(() => Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)));
                break;
            case "scene":
                Show(() => Engine.LoadScene(words[1]));
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Throws with the missing name so the catch in Main prints a readable message.
    /// </summary>
    static GameObject Find(string name) =>
        Scenes.Named(name) ?? throw new ArgumentException("no object named " + name);

    /// <summary>Runs the action and prints the objects turned on or off, changed texts, light and arrows.</summary>
    static void Show(Action action)
    {
        string scene = Engine.Scene;
        var before = Look();
        string light = Light();
        var arrows = Arrows();
        action();
        var after = Look();
        if (Engine.Scene != scene) Console.WriteLine("scene " + Engine.Scene);
        foreach (var (go, now) in after)
        {
            // An object created by the action counts as off and without Text before, so it prints
            // "+" when it is on.
            var was = before.TryGetValue(go, out var seen) ? seen : (false, null);
            if (now.on != was.on) Console.WriteLine((now.on ? "+ " : "- ") + go.name);
            // A Text that disappears prints "(text removed)". A new object with empty text, or one
            // without a Text, prints nothing.
            if (now.text != was.text && !(string.IsNullOrEmpty(now.text) && was.text == null))
                Console.WriteLine(go.name + ": " + (now.text ?? "(text removed)"));
        }
        // Objects destroyed by the action are missing from after; only those that were on print
        // "-".
        foreach (var go in before.Keys.Where(go => !after.ContainsKey(go) && before[go].on)) Console.WriteLine("- " + go.name);
        string nowLight = Light();
        // LightsPerLevel's fade sets the starting colour in its first step. A fade begun by the
        // action therefore prints nothing here, only after a later wait.
        if (nowLight != light && nowLight != null) Console.WriteLine("light " + nowLight);
        var nowArrows = Arrows();
        // Arrows are compared by target name as sets, so two targets with the same name count
        // once.
        foreach (var t in nowArrows.Except(arrows)) Console.WriteLine("arrow + " + t);
        foreach (var t in arrows.Except(nowArrows)) Console.WriteLine("arrow - " + t);
    }

    /// <summary>
    /// Covers every live object, active or not: its own active flag and its Text's content, null
    /// when it has no Text.
    /// </summary>
    static Dictionary<GameObject, (bool on, string text)> Look() =>
        Engine.Objects.ToDictionary(o => o, o => (o.activeSelf, o.GetComponent<Text>()?.text));

    static string Light() => UnityEngine.Object.FindObjectOfType<Light>()?.color.ToString();

    /// <summary>
    /// Gives an empty list when there is no indicator, so no arrows are reported as changed.
    /// </summary>
    static List<string> Arrows() =>
        UnityEngine.Object.FindObjectOfType<OffScreenIndicator>()?.targets.Select(t => t.name).ToList() ?? new List<string>();
}
