// Stand-in for the Unity engine's player loop, not the engine: scenes built by registered code,
// frames of a fixed length, script messages, coroutines, straight-line agents and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: the start registers a builder for each scene, starts one,
    /// and runs frames. Game output (logs, sounds, animator triggers, scene loads) goes to Output.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static TextWriter Output = Console.Out;
        public static string SceneName { get; private set; }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<string> saidThisFrame = new HashSet<string>(), saidLastFrame = new HashSet<string>();
        static string pendingScene;
        static long frames;

        class Routine
        {
            public IEnumerator body;
            public double due;
        }

        internal static double Now => frames * (double)FrameTime;

        public static IEnumerable<GameObject> Objects => objects;

        public static void Register(string scene, Action build) => builders[scene] = build;

        /// <summary>Starts afresh in the named scene: clock at zero, nothing pending.</summary>
        public static void Start(string scene)
        {
            frames = 0;
            pendingScene = null;
            saidThisFrame.Clear();
            saidLastFrame.Clear();
            Load(scene);
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        /// <summary>Writes one line of game output; a line already written in this frame or the last is not repeated.</summary>
        public static void Write(string line)
        {
            if (!saidThisFrame.Contains(line) && !saidLastFrame.Contains(line))
                Output.WriteLine(line);
            saidThisFrame.Add(line);
        }

        internal static void RequestScene(string scene) => pendingScene = scene;

        public static void Frame()
        {
            frames++;
            Time.deltaTime = FrameTime;
            var scripts = Scripts().ToList();
            foreach (var script in scripts)
                if (script.enabled && script.gameObject.activeInHierarchy && started.Add(script))
                    Call(script, "Start");
            foreach (var script in scripts)
                if (script.enabled && script.gameObject.activeInHierarchy)
                    Call(script, "Update");
            foreach (var routine in routines.ToList())
                if (routines.Contains(routine) && Now >= routine.due - 1e-4)
                    Step(routine);
            foreach (var agent in objects.SelectMany(o => o.Components).OfType<NavMeshAgent>().ToList())
                if (agent.enabled && agent.gameObject.activeInHierarchy)
                    agent.Move(FrameTime);
            if (pendingScene != null)
            {
                var scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
            saidLastFrame = saidThisFrame;
            saidThisFrame = new HashSet<string>();
        }

        static void Load(string scene)
        {
            if (!builders.TryGetValue(scene, out var build))
            {
                Write("scene " + scene + " is not registered; nothing loaded");
                return;
            }
            objects.Clear();
            routines.Clear();
            started.Clear();
            SceneName = scene;
            Write("scene " + scene + " loaded");
            build();
            foreach (var script in Scripts().ToList())
                Call(script, "Awake");
        }

        static IEnumerable<MonoBehaviour> Scripts() => objects.SelectMany(o => o.Components).OfType<MonoBehaviour>();

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void Call(MonoBehaviour script, string message) =>
            script.GetType().GetMethod(message, AnyInstance, null, Type.EmptyTypes, null)?.Invoke(script, null);

        /// <summary>Calls the named method, private too, on each script of the object that takes one argument.</summary>
        internal static void Send(GameObject target, string message, object value)
        {
            foreach (var script in target.Components.OfType<MonoBehaviour>().ToList())
            {
                var method = script.GetType().GetMethods(AnyInstance)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == 1);
                method?.Invoke(script, new[] { value });
            }
        }

        internal static Coroutine StartRoutine(IEnumerator body)
        {
            var routine = new Routine { body = body };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            var wait = routine.body.Current as WaitForSeconds;
            routine.due = Now + (wait != null ? wait.seconds : FrameTime);
        }
    }
}
