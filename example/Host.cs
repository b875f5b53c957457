/*
 * Drives the game from typed command lines. The constructor registers the scene builders, starts
 * the first scene and runs its first frame. Run checks the command word, looks up the target by
 * name and applies the command. It then runs one frame so the scripts react, or two when that
 * frame loaded a new scene. Last, it prints the scene name with every shown button and text. All
 * state lives in the static Engine.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for the scripts: starts the first scene and carries out typed commands,
/// one a line, as a player and the physics engine would.
/// </summary>
public class Host
{
    public Host(string scene = Scenes.First)
    {
        // Builders must be registered before Start, since loading a name with no builder only
        // writes a line and loads nothing.
        Scenes.Register();
        Engine.Start(scene);
        // The scene is shown, after its first frame, before the player can act in it.
        Engine.Frame();
    }

    public void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (!"wait click type enter stay exit move show".Split(' ').Contains(words[0]))
        {
            Say("unknown command " + words[0]);
            return;
        }
        // Engine.Find takes the first object with that name, so among duplicates the earliest
        // created wins; for wait the second word is a number and the lookup goes unused.
        var target = words.Length > 1 ? Engine.Find(words[1]) : null;
        if (words[0] != "wait" && target == null)
        {
            Say("no object " + (words.Length > 1 ? words[1] : "named"));
            return;
        }
        switch (words[0])
        {
            case "wait":
                var seconds = words.Length > 1 ? Number(words[1]) : 0;
                // For example, wait 1 gives 1 / 0.02 = 50 frames; a negative or unreadable number
                // (NaN) runs none, as i < NaN is false.
                var frames = Math.Round(seconds / Engine.FrameTime);
                for (var i = 0; i < frames; i++)
                    Engine.Frame();
                break;
            case "click":
                var button = target.GetComponent<Button>();
                // Only whether the object is shown is checked, not the Button's enabled flag.
                if (button == null || !target.activeInHierarchy)
                {
                    Say(words[1] + " is not shown");
                    return;
                }
                button.onClick.Invoke();
                break;
            case "type":
                var field = target.GetComponent<InputField>();
                if (field == null)
                {
                    Say(words[1] + " is no input field");
                    return;
                }
                // The words after the field name are rejoined with single spaces, so runs of
                // spaces collapse; setting text raises onValueChanged in the stub.
                field.text = string.Join(" ", words.Skip(2));
                break;
            case "enter":
            case "stay":
            case "exit":
                var other = words.Length > 2 ? Engine.Find(words[2])?.GetComponent<Collider>() : null;
                if (other == null)
                {
                    Say("no collider " + (words.Length > 2 ? words[2] : ""));
                    return;
                }
                var message = words[0] == "enter" ? "OnTriggerEnter" : words[0] == "stay" ? "OnTriggerStay" : "OnTriggerExit";
                // Every script on the target with a one-argument method of this name receives the
                // other collider.
                target.SendMessage(message, other);
                break;
            case "move":
                var xyz = words.Skip(2).Select(Number).ToArray();
                // Each coordinate must parse in the invariant culture, so 1.5 works and 1,5 gives
                // NaN.
                if (xyz.Length != 3 || xyz.Any(float.IsNaN))
                {
                    Say("move NAME X Y Z");
                    return;
                }
                target.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
                break;
            case "show":
                Say(target.name + " at " + target.transform.position + (target.activeInHierarchy ? ", shown" : ", hidden"));
                break;
        }
        // wait has already run its own frames, so it gets no extra one.
        if (words[0] != "wait")
        {
            // A scene that the frame loaded gets its first frame before the player can act in it.
            var scene = Engine.SceneName;
            Engine.Frame();
            if (Engine.SceneName != scene)
                Engine.Frame();
        }
        // A button's label is the first Text on it or below it; texts whose parent is a button are
        // left out of the texts list, so labels are not listed twice.
        Say("[" + Engine.SceneName + "] buttons: " + string.Join(", ", Engine.Objects
                .Where(o => o.activeInHierarchy && o.GetComponent<Button>() != null)
                .Select(o => o.name + " \"" + o.GetComponentInChildren<Text>()?.text + "\""))
            + " | texts: " + string.Join(", ", Engine.Objects
                .Where(o => o.activeInHierarchy && o.GetComponent<Text>() != null && o.transform.parent?.GetComponent<Button>() == null)
                .Select(o => o.name + " \"" + o.GetComponent<Text>().text + "\"")));
    }

    /// <summary>
    /// Host messages go straight to Output and skip the repeat filter that Engine.Write applies to
    /// game output.
    /// </summary>
    static void Say(string line) => Engine.Output.WriteLine(line);

    /// <summary>The number written, or NaN.</summary>
    static float Number(string word) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : float.NaN;
}
