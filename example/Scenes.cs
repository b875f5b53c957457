/*
 * Builds each scene in code when the engine loads it. Register maps every scene name to a builder,
 * which the engine runs after clearing the previous scene's objects. A builder makes GameObjects,
 * which join the engine's object list on creation, and then attaches and wires components. Five
 * scenes are a single script passed through Fill; the keyboard scene and the house add hand-wired
 * parts. Fill runs after a builder's own wiring, so it only gives placeholders to public reference
 * fields left null, each named after its field so commands and tests can find it.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built from code as the engine's scene files would hold them, and registered
/// under the names the scripts load. The first scene holds the splash screen.
/// </summary>
public static class Scenes
{
    public const string First = "mave";

    public static void Register()
    {
        // The names given here are the ones the scripts pass to SceneManager.LoadScene.
        Engine.Register(First, Only<mave>);
        Engine.Register("avascene", Avascene);
        Engine.Register("opetustseen", Only<opsetus>);
        Engine.Register("difficultyscene", Only<hardscene>);
        Engine.Register("surnud", Only<surnudstseen>);
        Engine.Register("mang", Mang);
        Engine.Register("voitnud", Only<voidustseen>);
    }

    static void Avascene()
    {
        Only<avastseen>();
        // The keyboard script is wired by hand and not passed to Fill, so any field not set here
        // keeps its default.
        var keys = Add<keyboard>(new GameObject("keyboard"));
        keys.lol = Add<InputField>(new GameObject("lol"));
        keys.placeholder = Add<Text>(Place("placeholder", 0, 0, 0, keys.lol.gameObject));
        // One Text serves as both the field's display and the script's sensitivity, so typed text
        // shows in keys.sensitivity; the stub's lol.text getter reads textComponent, so this must
        // be set first.
        keys.sensitivity = keys.lol.textComponent = Add<Text>(Place("sensitivity", 0, 0, 0, keys.lol.gameObject));
        keys.lol.onValueChanged.AddListener(keys.valuechanged);
    }

    /// <summary>The house: the player, the bear and its patrol, the items, hiding places, doors and traps.</summary>
    static void Mang()
    {
        // Place takes world coordinates: the camera sits 0.7 above the player and, as its child,
        // moves with it.
        var player = Place("Player", 6.5f, 5.5f, -15.5f);
        player.AddComponent<BoxCollider>();
        var camera = Place("maincamera", 6.5f, 6.2f, -15.5f, player);
        var game = Add<ontrigger>(camera);
        game.pohimangija = player;
        game.pohimangijabody = Add<Rigidbody>(player);
        game.maincamera = camera;
        game.maincamerabody = Add<Rigidbody>(camera);
        game.kuhuliigub = Place("kuhuliigub", 6.8f, 5.9f, -15.1f, camera);
        game.votikatte = Place("votikatte", 6.7f, 5.9f, -15.1f, camera);
        game.taskukatte = Place("taskukatte", 6.3f, 5.9f, -15.1f, camera);
        // The sphere is placed at the player's position first and then parented, which keeps it
        // centred on the player.
        Trigger("sphere1", 6.5f, 5.5f, -15.5f).transform.SetParent(player.transform);

        // Items get no position and so start at the world origin; the same three objects are
        // handed to the spawner below.
        game.pohivoti = Item("voti", out game.votibody, out game.voticollider);
        game.haamer = Item("haamer", out game.haamerbody, out game.haamercollider);
        game.taskulamp = Item("taskulamp", out game.taskulambibody, out game.taskulampcollider);
        game.taskulambilight = Add<Light>(Place("taskulambilight", 0, 0, 0, game.taskulamp));
        var spawn = Add<spawner>(new GameObject("spawner"));
        spawn.pohivoti = game.pohivoti;
        spawn.haamer = game.haamer;
        spawn.taskulamp = game.taskulamp;

        // The bear starts on the same spot as kelder below, and the game script holds this one
        // object as both karu and karukoht.
        var bear = Trigger("karu", 16f, 1f, -21f);
        game.karu = game.karukoht = bear;
        // The stub agent's movement reads only speed: at 3 units a second it covers 0.06 per
        // frame.
        game.teddyagent = Add<NavMeshAgent>(bear);
        game.teddyagent.speed = 3f;
        game.teddyagent.acceleration = 10f;
        game.teddyagent.angularSpeed = 200f;
        Trigger("Sphere.006", 16f, 1f, -21f).transform.SetParent(bear.transform);
        var chase = Add<enemychase>(bear);
        chase.player = player.transform;
        chase.votis = game.pohivoti.transform;
        chase.haamers = game.haamer.transform;
        chase.lamps = game.taskulamp.transform;
        chase.uleminekorrus = Place("uleminekorrus", 12f, 8.5f, -21f).transform;
        chase.kelder = Place("kelder", 16f, 1f, -21f).transform;
        chase.kook = Place("kook", 21.5f, 3.5f, -18.5f).transform;
        game.sureb = Place("sureb", 18f, 3.5f, -19f);

        game.pulkise = Place("pulk", 4.833f, 5.751f, -15.09f);
        game.pulk = Add<Rigidbody>(game.pulkise);
        Place("kood", 7f, 6f, -16f).tag = "kood";
        game.roostesuks3kaas = Place("roostesuks3kaas", 15.602f, 8.827f, -23.9f);
        game.roostesuks3keerleb = Place("roostesuks3keerleb", 16.068f, 8.827f, -23.9f);
        // The label child is named uks3 and reads roostesuk3openas; GetComponentInChildren finds
        // that label, so the script's uks3 is the button's own text.
        game.roostesuk3openas = Button("roostesuk3openas", "uks3");
        game.uks3 = game.roostesuk3openas.GetComponentInChildren<Text>();
        game.roostesuks4kaas = Place("roostesuks4kaas", 13.06f, 8.8379f, -23.9f);
        game.roostesuks4keerleb = Place("roostesuks4keerleb", 13.56f, 8.8379f, -23.9f);
        game.roostesuks4openas = Button("roostesuks4openas", "uks4");
        game.uks4 = game.roostesuks4openas.GetComponentInChildren<Text>();
        Trigger("roostesuks3", 15.8f, 8.3f, -23.6f);
        Trigger("roostesuks4", 13.3f, 8.3f, -23.6f);
        Trigger("voodi1", 11f, 5.2f, -18f);
        Trigger("voodi2", 8.5f, 7.75f, -22f);
        Trigger("voodi3", 8.5f, 7.75f, -19f);
        Trigger("roosteskast", 16.7f, 3.2f, -23.6f);
        Trigger("kapp", 19f, 5.5f, -25f);
        Trigger("koogikapp2", 22f, 3.5f, -18f);
        Trigger("mikro", 21f, 4f, -18.5f);
        Trigger("nupp", 7.5f, 5.5f, -16.5f);
        Trigger("takistus", 4.833f, 5.751f, -15.09f);
        Trigger("valisuks", 4f, 5.5f, -14.5f);
        Add<keldrikood>(Trigger("keldrikood", 16f, 0.5f, -21.5f));
        Add<ohtlik2>(Trigger("ohtlik2", 25f, 3.5f, -15f)).mangija = player;
        Add<ohtlik3>(Trigger("ohtlik3", 25f, 3.5f, -24f)).mangijA = player;
        // Fill comes last, so the objects wired above are kept and only the remaining null fields
        // get placeholders.
        Fill(game);
    }

    static T Add<T>(GameObject on) where T : Component => on.AddComponent<T>();

    /// <summary>A scene part that is one script on an object of its name, its fields filled.</summary>
    static void Only<T>() where T : MonoBehaviour => Fill(Add<T>(new GameObject(typeof(T).Name)));

    /// <summary>
    /// The parent is set before the position, and position is a world value, so x, y and z are
    /// world coordinates; under a parent at (6.5, 5.5, -15.5), a child placed at (6.5, 6.2, -15.5)
    /// gets local (0, 0.7, 0).
    /// </summary>
    static GameObject Place(string name, float x, float y, float z, GameObject parent = null)
    {
        var placed = new GameObject(name);
        placed.transform.SetParent(parent?.transform);
        placed.transform.position = new Vector3(x, y, z);
        return placed;
    }

    static GameObject Trigger(string name, float x, float y, float z)
    {
        var trigger = Place(name, x, y, z);
        Add<BoxCollider>(trigger).isTrigger = true;
        return trigger;
    }

    static GameObject Item(string name, out Rigidbody body, out BoxCollider collider)
    {
        var item = new GameObject(name);
        body = Add<Rigidbody>(item);
        collider = Add<BoxCollider>(item);
        return item;
    }

    /// <summary>A button with its label as a child Text.</summary>
    static Button Button(string name, string labelName = null)
    {
        // The label's name defaults to the button's name plus " label", and its text is always the
        // button's name, which the host's summary prints.
        var button = Add<Button>(new GameObject(name));
        Add<Text>(Place(labelName ?? name + " label", 0, 0, 0, button.gameObject)).text = name;
        return button;
    }

    /// <summary>Gives each empty public object field of the script its own object named after the field.</summary>
    static void Fill(MonoBehaviour script)
    {
        // Only public instance fields are visited; value-type fields and fields that already hold
        // something are left alone.
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var type = field.FieldType;
            if (type.IsValueType || field.GetValue(script) != null)
                continue;
            object value;
            if (type == typeof(GameObject))
                value = new GameObject(field.Name);
            else if (type == typeof(Transform))
                value = new GameObject(field.Name).transform;
            else if (type == typeof(Button))
                value = Button(field.Name);
            else if (type == typeof(Material))
                value = new Material { name = field.Name };
            else
                value = new GameObject(field.Name).AddComponent(type);
            // A filled Text reads its field's name, so it shows under that name in the host's
            // summary.
            if (value is Text text)
                text.text = field.Name;
            field.SetValue(script, value);
        }
    }
}
