// Stand-in for the engine's player loop (not part of the UnityEngine API): it keeps the scene's
// objects, runs the game clock in fixed frames with the scripts' callbacks, coroutines, tweens and
// end-of-frame destruction, and plays the player's part: a click on a button or on an object. The
// start and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float at;
            public int frame;
        }

        class Tween
        {
            public float start, duration;
            public Action<float> apply;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        static readonly List<GameObject> destroying = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Tween> tweens = new List<Tween>();
        static int frame;

        /// <summary>
        /// The game clock, in seconds.
        /// </summary>
        internal static float time { get { return frame * FrameTime; } }

        /// <summary>
        /// Unloads the scene: every object goes at once, after OnDisable and OnDestroy, and the
        /// clock starts again from 0.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null)
                    DestroyNow(go);
            objects.Clear();
            starting.Clear();
            destroying.Clear();
            routines.Clear();
            tweens.Clear();
            frame = 0;
            Application.loadedLevelName = null;
        }

        /// <summary>
        /// Runs the game for the given seconds of game time, in frames of FrameTime.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
                Frame();
        }

        static void Frame()
        {
            frame++;
            starting.RemoveAll(b => b.gameObject.destroyed);
            foreach (MonoBehaviour b in starting.ToArray())
                if (b.gameObject.activeInHierarchy)
                {
                    starting.Remove(b);
                    Call(b, "Start");
                }
            foreach (Routine r in routines.ToArray())
                if (r.frame <= frame && r.at <= time + 0.0001f)
                {
                    routines.Remove(r);
                    if (r.owner.gameObject.activeInHierarchy)
                        Step(r);
                }
            foreach (Tween t in tweens.ToArray())
            {
                float k = t.duration <= 0 ? 1 : Math.Min(1, (time - t.start) / t.duration);
                t.apply(k);
                if (k >= 1)
                    tweens.Remove(t);
            }
            GameObject[] ending = destroying.ToArray();
            destroying.Clear();
            foreach (GameObject go in ending)
                DestroyNow(go);
        }

        /// <summary>
        /// The player's click on a button: it runs the button's onClick while the button is shown
        /// and interactable. Returns whether it did.
        /// </summary>
        public static bool Click(Button button)
        {
            if (!button.gameObject.activeInHierarchy || !button.interactable)
                return false;
            button.onClick.Invoke();
            return true;
        }

        /// <summary>
        /// The player's click on an object: its scripts' OnMouseUp runs while it is active.
        /// </summary>
        public static bool Click(GameObject target)
        {
            if (!target.activeInHierarchy)
                return false;
            foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
                Call(b, "OnMouseUp");
            return true;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static T[] Find<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    found.AddRange(go.GetComponents<T>());
            return found.ToArray();
        }

        internal static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in objects)
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            return null;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext())
                return;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.at = time + (wait == null ? 0 : wait.seconds);
            r.frame = frame + 1;
            routines.Add(r);
        }

        /// <summary>
        /// Brings a value from 0 to 1 over the duration on the game clock.
        /// </summary>
        internal static void AddTween(float duration, Action<float> apply)
        {
            tweens.Add(new Tween { start = time, duration = duration, apply = apply });
        }

        /// <summary>
        /// Wakes the scripts of the object and its children that are now active in the scene:
        /// Awake the first time, then OnEnable, and Start before their next frame.
        /// </summary>
        internal static void Enable(GameObject go)
        {
            foreach (MonoBehaviour b in Behaviours(go))
            {
                if (b.enabledNow || !b.gameObject.activeInHierarchy)
                    continue;
                b.enabledNow = true;
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                Call(b, "OnEnable");
                if (!b.startQueued)
                {
                    b.startQueued = true;
                    starting.Add(b);
                }
            }
        }

        internal static void Disable(GameObject go)
        {
            foreach (MonoBehaviour b in Behaviours(go))
                if (b.enabledNow)
                {
                    b.enabledNow = false;
                    Call(b, "OnDisable");
                }
        }

        internal static void DestroyLater(GameObject go)
        {
            if (go != null)
                destroying.Add(go);
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
                return;
            Disable(go);
            foreach (MonoBehaviour b in Behaviours(go))
                if (b.awoken)
                    Call(b, "OnDestroy");
            go.transform.SetParent(null);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        static List<MonoBehaviour> Behaviours(GameObject go)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>(go.GetComponents<MonoBehaviour>());
            foreach (Transform child in go.transform.children.ToArray())
                found.AddRange(Behaviours(child.gameObject));
            return found;
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null)
                return;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static Object Clone(Object original, Vector3 position)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);
            copy.transform.localPosition = position;
            Enable(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform.GetType());
            copy.tag = source.tag;
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
                if (c != source.transform)
                {
                    Component twin = (Component)Activator.CreateInstance(c.GetType());
                    copy.Attach(twin);
                    map[c] = twin;
                }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        /// <summary>
        /// Copies the fields a script declares, as the engine serializes them ([NonSerialized]
        /// ones are left out).
        /// </summary>
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        /// <summary>
        /// A reference inside the original points at its copy, also in an array, a list or a
        /// click listener; a material is copied.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object target;
            if (value is Material material)
                return new Material { color = material.color };
            if (value is Object o)
                return map.TryGetValue(o, out target) ? target : o;
            if (value is Delegate d && d.Target is Object owner && map.TryGetValue(owner, out target))
                return Delegate.CreateDelegate(d.GetType(), target, d.Method);
            if (value is UnityEvent e)
            {
                UnityEvent events = new UnityEvent();
                foreach (UnityAction call in e.calls)
                    events.AddListener((UnityAction)Remap(call, map));
                return events;
            }
            if (value is IList list)
            {
                IList copy = value is Array array
                    ? Array.CreateInstance(array.GetType().GetElementType(), array.Length)
                    : (IList)Activator.CreateInstance(value.GetType());
                for (int i = 0; i < list.Count; i++)
                    if (copy.IsFixedSize)
                        copy[i] = Remap(list[i], map);
                    else
                        copy.Add(Remap(list[i], map));
                return copy;
            }
            return value;
        }
    }
}
