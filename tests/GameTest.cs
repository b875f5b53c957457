using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the start's scenes and commands. The game keeps static state across
/// scenes, so each test starts from the values a new game has.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();
    Host host;

    protected GameTest()
    {
        Engine.Output = output;
        PlayerPrefs.DeleteAll();
        hardscene.midavajutab = 0;
        ontrigger.mitmespaev = 1;
        ontrigger.kaspulkees = ontrigger.lukkonpeal = true;
        ontrigger.roostesuks3lahti = ontrigger.roostesuks4lahti = ontrigger.peidab = false;
        ontrigger.misasi = ontrigger.karu3 = ontrigger.karu4 = 0;
    }

    protected void Start(string scene) => host = new Host(scene);

    protected void Run(params string[] commands)
    {
        foreach (var command in commands)
            host.Run(command);
    }

    protected static GameObject Find(string name) => Engine.Find(name);
    protected static Vector3 At(string name) => Find(name).transform.position;
    protected static bool Shown(string name) => Find(name).activeInHierarchy;
    protected static string Label(string button) => Find(button).GetComponentInChildren<Text>().text;
}
