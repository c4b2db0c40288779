// Not Unity API: the stand-in player that loads levels, runs frames in the engine's order and feeds touches; the example and tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Player
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
            public bool endOfFrame;
        }

        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static string pendingLevel;
        static bool building, inEndOfFrame;

        /// <summary>Set by Application.Quit.</summary>
        public static bool Quit { get; internal set; }

        public static void AddLevel(string name, Action build)
        {
            levels[name] = build;
        }

        /// <summary>Destroys every object, builds the level, then wakes every active behaviour, so fields are set before Awake.</summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                go.DestroyTree();
            }
            behaviours.Clear();
            routines.Clear();
            Quit = false;
            Console.WriteLine("level: " + name);
            building = true;
            try
            {
                levels[name]();
            }
            finally
            {
                building = false;
            }
            Awaken();
        }

        /// <summary>One frame: Start, Update, coroutines, animations, LateUpdate, end-of-frame coroutines, then a pending level load.</summary>
        public static void Step(float dt = 1 / 30f)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            Time.frameCount++;
            Input.NextFrame();
            behaviours.RemoveAll(b => b.destroyed);
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // DefaultExecutionOrder sorts only Update and LateUpdate here; Awake and Start run in
            // creation order, where Unity applies the order to them too.
            MonoBehaviour[] ordered = behaviours.OrderBy(b => Order(b.GetType())).ToArray();
            foreach (MonoBehaviour b in ordered)
            {
                if (b.started && Runs(b))
                {
                    Send(b, "Update");
                }
            }
            RunRoutines();
            foreach (Animation a in Live<Animation>())
            {
                if (a.enabled)
                {
                    a.Advance(dt);
                }
            }
            foreach (MonoBehaviour b in ordered)
            {
                if (b.started && Runs(b))
                {
                    Send(b, "LateUpdate");
                }
            }
            inEndOfFrame = true;
            RunRoutines();
            inEndOfFrame = false;
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadLevel(level);
            }
        }

        public static void Run(float seconds, float dt = 1 / 30f)
        {
            for (float t = 0; t < seconds - dt / 2; t += dt)
            {
                Step(dt);
            }
        }

        public static void Press(Vector2 position)
        {
            Input.Press(position);
        }

        public static void Move(Vector2 position)
        {
            Input.mousePosition = position;
        }

        public static void Release()
        {
            Input.Release();
        }

        /// <summary>The key is seen as released in the next frame.</summary>
        public static void Key(KeyCode key)
        {
            Input.Key(key);
        }

        public static void Pause(bool pause)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    Send(b, "OnApplicationPause", pause);
                }
            }
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        static int Order(Type type)
        {
            DefaultExecutionOrder order = type.GetCustomAttribute<DefaultExecutionOrder>();
            return order == null ? 0 : order.order;
        }

        internal static List<T> Live<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in objects)
            {
                if (go.activeInHierarchy)
                {
                    found.AddRange(go.components.OfType<T>());
                }
            }
            return found;
        }

        /// <summary>Wakes, in creation order, every behaviour that is active and not yet awake (not while a level is being built).</summary>
        internal static void Awaken()
        {
            if (building)
            {
                return;
            }
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            }
        }

        /// <summary>Calls the message on the most derived type that declares it, public or not.</summary>
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            string key = b.GetType().AssemblyQualifiedName + "." + message;
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[key] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing stops the whole Step; Unity logs an exception from a message and goes
                // on with the other behaviours.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>Runs the coroutine up to its first yield.</summary>
        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            Advance(new Routine { owner = owner, body = body });
        }

        static void Advance(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext())
            {
                return;
            }
            // Any other yielded value, a Coroutine included, only waits one frame here; Unity
            // makes a yielded Coroutine wait until that coroutine finishes.
            WaitForSeconds seconds = r.body.Current as WaitForSeconds;
            r.endOfFrame = r.body.Current is WaitForEndOfFrame;
            r.frame = Time.frameCount + (r.endOfFrame && !inEndOfFrame ? 0 : 1);
            r.until = seconds == null ? 0 : Time.time + seconds.seconds;
            routines.Add(r);
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (routines.Contains(r) && r.endOfFrame == inEndOfFrame && Time.frameCount >= r.frame && Time.time >= r.until)
                {
                    Advance(r);
                }
            }
        }

        /// <summary>
        /// An active deep copy of a GameObject (a prefab when inactive); public fields are copied, with references into
        /// the copied hierarchy pointing at the copies. The copy's behaviours wake at once.
        /// </summary>
        internal static Object Copy(Object original, Vector3? position, Quaternion rotation)
        {
            // The cast to Component throws InvalidCastException for a Material, a ScriptableObject
            // or any other non-GameObject original, which Unity's Instantiate would copy.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            // Without a position the root takes the source's local pose as its world pose, where
            // Unity keeps the original's world position and rotation.
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            // An inactive source still gives an active copy here; Unity's clone keeps the
            // original's own active state.
            copy.SetActive(true);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelf = parent != null && source.activeSelf;
            copy.transform.Attach(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    map[c] = copy.Add(c.GetType());
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engineField = t.Assembly == typeof(Player).Assembly;
                    // Public readonly fields are written here as well, though Unity does not
                    // serialize readonly fields and leaves them as the constructor set them.
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || engineField) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        f.SetValue(copy, Remap(f.GetValue(source), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (o != null && map.TryGetValue(o, out mapped))
            {
                return mapped;
            }
            IList list = value as IList;
            if (list == null || value is string)
            {
                // A plain serializable class object is returned as is, so copy and original share
                // it; Unity's Instantiate gives the copy its own instance.
                return value;
            }
            IList result = value is Array ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType());
            for (int i = 0; i < list.Count; i++)
            {
                if (value is Array)
                {
                    result[i] = Remap(list[i], map);
                }
                else
                {
                    result.Add(Remap(list[i], map));
                }
            }
            return result;
        }
    }
}
