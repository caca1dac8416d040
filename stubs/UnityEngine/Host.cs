// Stand-in for the Unity engine (not the engine): its player loop. The host registers scenes,
// starts one and plays frames of a fixed step; each frame runs Start for what is new, then
// FixedUpdate, the physics step (velocities and box triggers), Update, the coroutines, and last
// removes what was destroyed and loads a scene asked for. Awake runs when a scene is built and
// when an object is instantiated. Scripts' methods are found by name, as the engine finds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 0.02f;

        /// <summary>The objects of the scene that is playing, in the order they were made.</summary>
        public static readonly List<GameObject> Scene = new List<GameObject>();
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }

        internal static int frame;
        static string sceneAskedFor;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<(MonoBehaviour owner, IEnumerator routine, int due)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
        static readonly Dictionary<GameObject, int> destroyAt = new Dictionary<GameObject, int>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>build makes the scene's objects with new GameObject, and its prefabs with Prefab.</summary>
        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Starts the game anew, at time 0, in the named scene.</summary>
        public static void Start(string sceneName)
        {
            frame = 0;
            QuitRequested = false;
            Input.Release();
            Input.EndFrame();
            Load(sceneName);
        }

        /// <summary>An object that is kept out of the scene, to be instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            Scene.Remove(prefab);
            return prefab;
        }

        public static void Play(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0 && !QuitRequested; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            LoadAskedFor();
            frame++;
            // This stub runs Start for every script that has not started, even a disabled one;
            // Unity calls Start only once the script is enabled.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled))
            {
                Call(b, "FixedUpdate");
            }
            Physics();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled))
            {
                Call(b, "Update");
            }
            var due = routines.Where(r => r.due <= frame).ToList();
            routines = routines.Except(due).ToList();
            foreach (var r in due)
            {
                Resume(r.owner, r.routine);
            }
            foreach (GameObject gone in destroyAt.Where(d => d.Value <= frame).Select(d => d.Key).ToList())
            {
                destroyAt.Remove(gone);
                gone.destroyed = true;
                Scene.Remove(gone);
            }
            Input.EndFrame();
            LoadAskedFor();
        }

        internal static void LoadLater(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                throw new ArgumentException("Scene '" + name + "' is not registered with the host.");
            }
            sceneAskedFor = name;
        }

        static void LoadAskedFor()
        {
            if (sceneAskedFor != null)
            {
                Load(sceneAskedFor);
            }
        }

        static void Load(string name)
        {
            Scene.ForEach(g => g.destroyed = true);
            Scene.Clear();
            routines.Clear();
            destroyAt.Clear();
            touching.Clear();
            sceneAskedFor = null;
            SceneName = name;
            scenes[name]();
            Scene.ToList().ForEach(Awake);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Scene.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Awake(GameObject g)
        {
            g.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, "Awake"));
        }

        /// <summary>Calls a script's own method by name; what it throws is printed and the frame goes on.</summary>
        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
            {
                method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(b.GetType(), name)] = method;
            }
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        /// <summary>Runs a coroutine up to its next yield, and books when it goes on.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (owner.gameObject.destroyed || !routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            int frames = routine.Current is WaitForSeconds wait ? (int)Math.Round(wait.seconds / Step) : 1;
            routines.Add((owner, routine, frame + Math.Max(frames, 1)));
        }

        internal static void DestroyLater(GameObject obj, float seconds)
        {
            int due = frame + (int)Math.Round(seconds / Step);
            destroyAt[obj] = destroyAt.TryGetValue(obj, out int booked) ? Math.Min(booked, due) : due;
        }

        /// <summary>Copies an object with its scripts; fields that point into the original point into the copy.</summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.components.Clear();
            var counterpart = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [original] = copy };
            foreach (Component c in original.components)
            {
                Component twin = (Component)c.MemberwiseCopy();
                twin.gameObject = copy;
                if (twin is MonoBehaviour b)
                {
                    b.started = false;
                }
                copy.components.Add(twin);
                counterpart[c] = twin;
            }
            copy.transform = (Transform)counterpart[original.transform];
            foreach (Component twin in copy.components)
            {
                for (Type t = twin.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(twin) is object value && counterpart.TryGetValue(value, out object mapped))
                        {
                            f.SetValue(twin, mapped);
                        }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Awake(copy);
            return copy;
        }

        static void Physics()
        {
            List<GameObject> live = Scene.Where(g => !g.destroyed).ToList();
            foreach (Rigidbody body in live.Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null))
            {
                // This stub moves a body only by its velocity; Unity's Rigidbody also applies
                // gravity by default.
                body.position = body.position + body.velocity * Step;
            }
            List<BoxCollider> boxes = live.Select(g => g.GetComponent<BoxCollider>()).Where(c => c != null).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (Overlap(boxes[i], boxes[j]))
                    {
                        now.Add((boxes[i], boxes[j]));
                    }
                }
            }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)))
            {
                // This stub sends trigger messages for every pair of overlapping BoxColliders.
                // Unity needs one collider of the pair to be a trigger and a Rigidbody involved;
                // otherwise it sends collision messages instead.
                Tell(a, b, "OnTriggerEnter");
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && !p.Item1.gameObject.destroyed && !p.Item2.gameObject.destroyed))
            {
                Tell(a, b, "OnTriggerExit");
            }
            touching = now;
        }

        /// <summary>
        /// Boxes here stay aligned to the axes and centred on the position, ignoring rotation and
        /// scale. Unity's BoxCollider has a center offset and turns and scales with its transform.
        /// </summary>
        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x
                && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
                && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Call(s, message, b));
            b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Call(s, message, a));
        }
    }
}
