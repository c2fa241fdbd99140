// The host's part: opens a scene of the build order, reads commands from standard input, one a
// line, runs a few frames after each and prints what a player would see.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static readonly string[] BuildOrder =
        new[] { "MainMenu", "CharacterSelection", "LevelSelection", "FightSelection", "Game1" }
            .Concat(Enumerable.Range(1, 10).Select(n => n.ToString())).Append("Paths").ToArray();

    static void Main(string[] args)
    {
        // With no argument the game opens at MainMenu, index 0 of BuildOrder.
        Open(args.Length > 0 ? args[0] : BuildOrder[0]);
        string line;
        // Engine.quit is checked before each read, so input stops as soon as a script calls
        // Application.Quit, even if lines remain.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                // Blank lines are skipped. Any exception a command throws (a bad number, an
                // unknown scene, a missing third word) prints its message, and the next line is
                // read.
                if (line.Trim() != "") Run(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        if (Engine.quit) Console.WriteLine("Application quit");
    }

    public static void Open(string scene)
    {
        // This check comes first, so an unknown name leaves the running game as it was.
        if (!BuildOrder.Contains(scene)) throw new ArgumentException("No scene " + scene + "; the build order is " + string.Join(", ", BuildOrder));
        // Both must be set before Engine.Open: it calls build through LoadNow and uses buildOrder
        // to find loadedLevel.
        Engine.buildOrder = BuildOrder;
        Engine.build = Scenes.Build;
        Engine.Open(scene);
        // Three frames let Start and the first Update run before the scene is printed.
        Engine.Run(3);
        Show();
    }

    /// <summary>
    /// Runs one command: call [OBJECT/]Type.Method [arg], set [OBJECT/]Type.field VALUE, key NAME,
    /// hold NAME SECONDS, wait SECONDS, on NAME, off NAME, touch NAME or look NAME. All but hold,
    /// wait and look are followed by three frames.
    /// </summary>
    public static void Run(string line)
    {
        Console.WriteLine("> " + line);
        // Splitting into at most three parts keeps spaces in the last word, so "set T.f a b" gives
        // the value "a b".
        string[] words = line.Split(' ', 3);
        string what = words.Length > 1 ? words[1] : "";
        // The object is looked up once, before the switch, so a missing name prints "no object"
        // once. For the other commands it stays null.
        var named = words[0] is "on" or "off" or "touch" or "look" ? Find(what) : null;
        switch (words[0])
        {
            case "call": Call(what, words.Length > 2 ? words[2] : null); break;
            case "set": Set(what, words[2]); break;
            case "key": Engine.Run(1, what); break;
            case "hold": Engine.Run(Frames(words[2]), what); break;
            case "wait": Engine.Run(Frames(what)); break;
            // When the object is missing the command does nothing, but the three frames and Show
            // still run.
            case "on": case "off": named?.SetActive(words[0] == "on"); break;
            case "touch":
                named?.SendMessage("OnTriggerEnter", named.GetComponent<Collider>());
                named?.SendMessage("OnCollisionEnter", new Collision());
                break;
            // look neither runs frames nor calls Show.
            case "look": Look(named); return;
            default: Console.WriteLine("unknown command: " + words[0]); return;
        }
        // hold and wait have already run their own frames.
        if (!(words[0] is "hold" or "wait")) Engine.Run(3);
        Show();
    }

    /// <summary>
    /// Seconds become frames at 60 a second and are rounded: "0.5" gives 30, "0.01" gives 0.6,
    /// which rounds to 1. The invariant culture makes "0.5" parse the same under any locale.
    /// </summary>
    static int Frames(string seconds) => (int)Math.Round(float.Parse(seconds, System.Globalization.CultureInfo.InvariantCulture) * 60);

    /// <summary>
    /// The newest object of that name, so a scene's own object comes before one kept from an
    /// earlier scene.
    /// </summary>
    static GameObject Find(string name)
    {
        var found = Engine.objects.LastOrDefault(o => o.name == name);
        if (found == null) Console.WriteLine("no object " + name);
        return found;
    }

    /// <summary>
    /// The active script that "[OBJECT/]Type.member" names, the newest first.
    /// </summary>
    static MonoBehaviour Script(string target, out string member)
    {
        // "Player/GamePlay.Pause" gives parts ["Player", "GamePlay.Pause"], names ["GamePlay",
        // "Pause"] and member "Pause". Without a slash, any active object matches. A target with
        // no dot throws, and Main prints the error.
        string[] parts = target.Split('/');
        string[] names = parts.Last().Split('.');
        member = names[1];
        var script = Engine.objects.Where(o => o.activeInHierarchy && (parts.Length == 1 || o.name == parts[0]))
            .SelectMany(o => o.GetComponents<MonoBehaviour>()).LastOrDefault(s => s.GetType().Name == names[0]);
        if (script == null) Console.WriteLine("nothing active has " + target);
        return script;
    }

    static void Call(string target, string arg)
    {
        var script = Script(target, out string name);
        // Only public methods are found. Type.GetMethod throws when the name is overloaded.
        var m = script?.GetType().GetMethod(name);
        // Every parameter gets the same argument, converted under the current culture. Engine.Send
        // prints what the method throws.
        if (m != null) Engine.Send(script, name, m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType)).ToArray());
    }

    static void Set(string target, string value)
    {
        var script = Script(target, out string name);
        var field = script?.GetType().GetField(name);
        // Only public fields are set. The string is converted to the field's type, so "set
        // GamePlay.level 3" stores the int 3. An unknown script or field leaves everything
        // unchanged.
        field?.SetValue(script, Convert.ChangeType(value, field.FieldType));
    }

    static void Show()
    {
        Console.WriteLine("[" + Engine.buildOrder[Engine.loadedLevel] + "] " + string.Join(", ", Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
        Console.WriteLine("  volume " + AudioListener.volume + ", timeScale " + Time.timeScale);
        // The labels of Text components on active objects come first, then the GUI boxes and
        // labels from the last frame.
        var texts = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + ": " + t.text);
        foreach (var text in texts.Concat(Engine.gui)) Console.WriteLine("  " + text);
    }

    static void Look(GameObject o)
    {
        if (o == null) return;
        // Find ignores whether an object is active, so hidden objects can be looked at too.
        Console.WriteLine(o.name + (o.activeInHierarchy ? "" : " (hidden)") + " at " + o.transform.position + " rotation " + o.transform.eulerAngles);
        foreach (var component in o.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Public instance fields, leaving out those declared on UnityEngine.Object itself.
            var fields = component.GetType().GetFields().Where(f => !f.IsStatic && f.DeclaringType != typeof(UnityEngine.Object));
            Console.WriteLine("  " + component.GetType().Name + " " + string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.GetValue(component)))));
        }
    }

    /// <summary>
    /// The order matters: a string is also IEnumerable, so its case must come first. Objects and
    /// components print as their object's name, and arrays recurse, for example "[Level[0],
    /// Level[1]]".
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        string s => s,
        GameObject o => o.name,
        Component c => c.gameObject.name,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        _ => value.ToString(),
    };
}
