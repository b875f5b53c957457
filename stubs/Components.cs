// Stand-in for the Unity engine's components, settings store, UI, scene manager and navigation
// agent, not the engine: only what the scripts and the start call, written from those callers.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class Light : Behaviour
    {
    }

    public class Material : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Engine.Write("sound " + name + " plays");
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string trigger) => Engine.Write("animator " + name + ": " + trigger);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write(message?.ToString() ?? "Null");
    }

    public static class RenderSettings
    {
        public static Color ambientSkyColor = new Color(0.5f, 0.5f, 0.5f, 1);
    }

    /// <summary>Saved settings, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static string GetString(string key, string defaultValue = "") => strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => strings[key] = value;

        public static void DeleteAll()
        {
            ints.Clear();
            strings.Clear();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    /// <summary>Its label is a child Text.</summary>
    public class Button : Behaviour
    {
        public readonly UnityEvent onClick = new UnityEvent();
    }

    /// <summary>Typed text shows in its text component and is announced to onValueChanged.</summary>
    public class InputField : Behaviour
    {
        public Text textComponent;
        public readonly UnityEvent onValueChanged = new UnityEvent();

        public string text
        {
            get => textComponent.text;
            set
            {
                textComponent.text = value;
                onValueChanged.Invoke();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame; the last call of a frame wins.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.RequestScene(sceneName);
    }
}

namespace UnityEngine.AI
{
    /// <summary>Moves straight toward its destination at its speed; there is no navigation mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed, acceleration, angularSpeed;
        public Vector3 destination;
        bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        internal void Move(float seconds)
        {
            var toGo = destination - transform.position;
            var step = speed * seconds;
            if (!hasDestination || toGo.magnitude == 0)
                return;
            transform.position = toGo.magnitude <= step ? destination : transform.position + toGo * (step / toGo.magnitude);
        }
    }
}
