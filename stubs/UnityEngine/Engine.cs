// Stands in for Unity's native player: the scene's objects, the frame loop, script messages, Invoke,
// coroutines, destruction and scene loads. The host runner (example/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace UnityEngine
{
    /// <summary>
    /// Simulates the player: roots holds the scene's top-level objects, and the host calls Frame
    /// once per step. Each Frame advances Time, runs Start and the per-frame messages on the
    /// started, enabled scripts of the active hierarchy, and fires due Invokes and coroutines. It
    /// then performs the destroys, scene loads and quit queued during the frame. Sync sends Awake,
    /// OnEnable and OnDisable as active and enabled states change, and DestroyNow sends OnDisable
    /// and OnDestroy before marking objects destroyed. Message methods of zero or one parameter are
    /// found by reflection and cached per type and name, and exceptions they throw are printed
    /// while the run continues.
    /// </summary>
    public static class Engine
    {
        private class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int frame;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<Object> s_destroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<string, bool>> s_loads = new List<KeyValuePair<string, bool>>();
        private static readonly List<Invocation> s_invokes = new List<Invocation>();
        private static readonly List<Routine> s_routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo[]> s_methods = new Dictionary<(Type, string), MethodInfo[]>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_messages = new Dictionary<(Type, string), MethodInfo>();
        private static Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        private static double s_fixedTime;
        private static bool s_quit;

        /// <summary>False once the game has quit.</summary>
        public static bool Running { get; private set; } = true;

        /// <summary>The top-level objects of the scene (DontDestroyOnLoad ones included), in creation order.</summary>
        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        /// <summary>The folder holding Scenes/ and Resources/: the working folder (the runner runs in the repo root).</summary>
        public static string RootFolder { get { return Directory.GetCurrentDirectory(); } }

        internal static string ScenePath(string name)
        {
            return Path.Combine(RootFolder, "Scenes", name + ".scene");
        }

        #region Frame loop

        /// <summary>One frame of 1/60 s: Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, OnGUI, then
        /// the destroys and scene loads asked for during the frame.</summary>
        public static void Frame()
        {
            // Each frame lasts a fixed 1/60 s of game time scaled by timeScale, unlike Unity,
            // where deltaTime follows the real time between frames.
            Time.deltaTime = Time.timeScale / 60f;
            Time.now += Time.deltaTime;
            Time.frameCount++;
            RunStarts();
            while (s_fixedTime + Time.fixedDeltaTime <= Time.now)
            {
                s_fixedTime += Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
            }
            RunStarts();
            Broadcast("Update");
            RunInvokes();
            RunRoutines();
            Broadcast("LateUpdate");
            Broadcast("OnGUI");
            GUILayout.click = null;
            Input.Clear();
            while (s_destroyQueue.Count > 0)
            {
                Object[] list = s_destroyQueue.ToArray();
                s_destroyQueue.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
            while (s_loads.Count > 0)
            {
                KeyValuePair<string, bool> load = s_loads[0];
                s_loads.RemoveAt(0);
                LoadScene(load.Key, load.Value);
            }
            if (s_quit) Quit();
        }

        private static void RunStarts()
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!mb.started && mb.enabledCalled && !mb.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started && mb.enabledCalled && !mb.destroyed) Call(mb, message);
            }
        }

        /// <summary>Every active object, parents before children.</summary>
        public static List<GameObject> ActiveObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
            {
                if (root.activeInHierarchy) Walk(root, list);
            }
            return list;
        }

        private static void Walk(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children)
            {
                if (child.gameObject.activeSelf && !child.destroyed) Walk(child.gameObject, list);
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in ActiveObjects())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb) list.Add(mb);
                }
            }
            return list;
        }

        /// <summary>An active object by name or path; with orClone a name also matches `name(Clone)`.</summary>
        public static GameObject Find(string path, bool orClone)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject go in ActiveObjects())
            {
                GameObject found = Down(go, parts, 0, orClone);
                if (found != null) return found;
            }
            return null;
        }

        private static GameObject Down(GameObject go, string[] parts, int i, bool orClone)
        {
            if (!(go.name == parts[i] || orClone && go.name == parts[i] + "(Clone)")) return null;
            if (i == parts.Length - 1) return go;
            foreach (Transform child in go.transform.children)
            {
                GameObject found = child.gameObject.activeSelf ? Down(child.gameObject, parts, i + 1, orClone) : null;
                if (found != null) return found;
            }
            return null;
        }

        #endregion

        #region Lifecycle and messages

        /// <summary>Brings the scripts of an object and its descendants in line with their active and enabled
        /// state: Awake on first activation, OnEnable and OnDisable on changes.</summary>
        internal static void Sync(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed || mb.dying) continue;
                if (!mb.awoken && go.activeInHierarchy)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
                if (!mb.enabledCalled && mb.enabled && go.activeInHierarchy && !mb.destroyed)
                {
                    mb.enabledCalled = true;
                    Call(mb, "OnEnable");
                }
                else if (mb.enabledCalled && !(mb.enabled && go.activeInHierarchy))
                {
                    mb.enabledCalled = false;
                    Call(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Sync(child.gameObject);
            }
        }

        private static MethodInfo[] Methods(Type type, string name)
        {
            if (!s_methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) list.Add(m);
                    }
                }
                s_methods[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        /// <summary>Calls a message method without parameters, if the script has one.</summary>
        private static bool Call(MonoBehaviour mb, string name)
        {
            if (!s_messages.TryGetValue((mb.GetType(), name), out MethodInfo m))
            {
                s_messages[(mb.GetType(), name)] = m = Array.Find(Methods(mb.GetType(), name), x => x.GetParameters().Length == 0);
            }
            if (m == null) return false;
            // The return value is dropped, so a Start written as an IEnumerator only creates its
            // iterator and runs none of it, whereas Unity would run such a Start as a coroutine.
            Invoke(mb, m, null);
            return true;
        }

        private static void Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        /// <summary>Prints an exception from game code as Unity's console would, and the run goes on.</summary>
        public static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            // Prints the type, message and at most three stack lines, where Unity's console keeps
            // the whole trace.
            Console.Out.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message);
            foreach (string line in (e.StackTrace ?? "").Split('\n').Take(3))
            {
                Console.Out.WriteLine(line.TrimEnd());
            }
        }

        /// <summary>SendMessage on one object: every script's method of that name, with the value if it takes
        /// one parameter. False when no script has it.</summary>
        internal static bool Send(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                MethodInfo[] all = Methods(mb.GetType(), name);
                MethodInfo m = Array.Find(all, x => x.GetParameters().Length == (value != null ? 1 : 0)) ?? all.FirstOrDefault();
                if (m == null) continue;
                any = true;
                ParameterInfo[] ps = m.GetParameters();
                Invoke(mb, m, ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) });
            }
            return any;
        }

        /// <summary>What a player can make reach this object: a message that a button of the scene and prefab
        /// files sends to it, or a public method of one of its scripts.</summary>
        public static bool Pressable(GameObject go, string name)
        {
            return go.buttons.Contains(name) || go.components.Exists(c => c is MonoBehaviour && Array.Exists(Methods(c.GetType(), name), m => m.IsPublic));
        }

        private static object Convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            try
            {
                if (type.IsEnum) return value is string s ? Enum.Parse(type, s) : Enum.ToObject(type, value);
                return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return value;
            }
        }

        #endregion

        #region Invoke and coroutines

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
        {
            s_invokes.Add(new Invocation { target = target, method = method, due = Time.now + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_invokes.RemoveAll(i => i.target == target && i.method == method);
        }

        private static void RunInvokes()
        {
            foreach (Invocation inv in s_invokes.Where(i => i.due <= Time.now).OrderBy(i => i.due).ToList())
            {
                if (!s_invokes.Contains(inv)) continue;
                if (inv.rate > 0f) inv.due += inv.rate;
                else s_invokes.Remove(inv);
                if (inv.target.destroyed) continue;
                if (!Call(inv.target, inv.method))
                {
                    Debug.LogError("Invoke: " + inv.target.GetType().Name + " has no method " + inv.method);
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, body = routine, frame = Time.frameCount };
            if (Step(r)) s_routines.Add(r);
        }

        /// <summary>Runs a coroutine to its next wait (null or a WWW: the next frame; WaitForSeconds: that
        /// much game time); false when it has ended.</summary>
        private static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            // Any yielded value other than WaitForSeconds, a nested IEnumerator included, resumes
            // on the next frame, whereas Unity would wait for that nested routine to finish.
            r.until = r.body.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
            return true;
        }

        private static void RunRoutines()
        {
            foreach (Routine r in s_routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    s_routines.Remove(r);
                    continue;
                }
                if (r.frame == Time.frameCount || Time.now < r.until) continue;
                if (!Step(r)) s_routines.Remove(r);
            }
        }

        #endregion

        #region Objects: instantiate, destroy

        internal static Object Instantiate(Object original, Vector3? position)
        {
            // Only GameObjects can be copied: a component passed here fails the cast, whereas
            // Unity also clones a component's object and returns the copied component.
            var source = (GameObject)original;
            if (source == null) throw new ArgumentException("Instantiate: no object to copy");
            GameObject copy = SceneFile.Clone(source);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.template = false;
            roots.Add(copy);
            Sync(copy);
            return copy;
        }

        internal static void DestroyLater(Object o)
        {
            if (o && !s_destroyQueue.Contains(o)) s_destroyQueue.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o || o.dying) return;
            if (o is Component c)
            {
                c.dying = true;
                if (c is MonoBehaviour mb) Finish(mb);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                var go = (GameObject)o;
                var all = new List<GameObject>();
                Collect(go, all);
                foreach (GameObject g in all) g.dying = true;
                foreach (GameObject g in all)
                {
                    foreach (Component part in g.components.ToArray())
                    {
                        if (part is MonoBehaviour mb && !mb.destroyed) Finish(mb);
                    }
                }
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    g.components.ForEach(part => part.destroyed = true);
                }
                go.transform.Attach(null);
                roots.Remove(go);
            }
            s_invokes.RemoveAll(i => i.target.destroyed);
            s_routines.RemoveAll(r => r.owner.destroyed);
        }

        private static void Finish(MonoBehaviour mb)
        {
            if (mb.enabledCalled)
            {
                mb.enabledCalled = false;
                Call(mb, "OnDisable");
            }
            if (mb.awoken) Call(mb, "OnDestroy");
        }

        private static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, all);
        }

        #endregion

        #region Scenes, quitting, types

        internal static void QueueLoad(string name, bool additive)
        {
            s_loads.Add(new KeyValuePair<string, bool>(name, additive));
        }

        internal static void QueueQuit()
        {
            s_quit = true;
        }

        /// <summary>Loads Scenes/&lt;name&gt;.scene now (the runner's first scene; Application.LoadLevel waits for
        /// the end of the frame). Not additive: every object not kept by DontDestroyOnLoad is destroyed first.</summary>
        public static void LoadScene(string name, bool additive)
        {
            Console.Out.WriteLine("[scene] " + name);
            if (!additive)
            {
                foreach (GameObject go in roots.ToArray())
                {
                    if (!go.keep) DestroyNow(go);
                }
            }
            if (!File.Exists(ScenePath(name)))
            {
                Debug.LogError("LoadLevel: no scene file " + ScenePath(name));
                return;
            }
            List<GameObject> tops = SceneFile.Read(ScenePath(name));
            foreach (GameObject go in tops)
            {
                go.template = false;
                roots.Add(go);
            }
            foreach (GameObject go in tops) Sync(go);
        }

        /// <summary>Ends the run: OnApplicationQuit, every object destroyed, PlayerPrefs saved.</summary>
        public static void Quit()
        {
            if (!Running) return;
            Running = false;
            foreach (MonoBehaviour mb in Behaviours()) Call(mb, "OnApplicationQuit");
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
            PlayerPrefs.Save();
            Console.Out.WriteLine("[quit]");
        }

        /// <summary>The host's input for the next frame.</summary>
        public static void Tap(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.mouseUp = true;
        }

        public static void KeyUp(KeyCode key)
        {
            Input.keysUp.Add(key);
        }

        public static void ClickGui(string label)
        {
            GUILayout.click = label;
        }

        public static void TypeText(string text)
        {
            GUILayout.typed = text;
        }

        /// <summary>True for engine and plug-in stand-in types (their state is all serialised).</summary>
        internal static bool IsStandIn(Type t)
        {
            return t.Assembly == typeof(Engine).Assembly || t.Assembly.FullName.StartsWith("Plugins,");
        }

        /// <summary>A component type by simple name, from every assembly loaded beside the engine.</summary>
        internal static Type FindType(string name)
        {
            if (!s_types.TryGetValue(name, out Type type))
            {
                var types = new Dictionary<string, Type>();
                foreach (Assembly a in AssemblyLoadContext.GetLoadContext(typeof(Engine).Assembly).Assemblies)
                {
                    if (a.IsDynamic || a.FullName.StartsWith("System") || a.FullName.StartsWith("Microsoft")) continue;
                    foreach (Type t in a.GetTypes())
                    {
                        if (typeof(Component).IsAssignableFrom(t) && !types.ContainsKey(t.Name)) types[t.Name] = t;
                    }
                }
                s_types = types;
                types.TryGetValue(name, out type);
            }
            return type;
        }

        #endregion
    }
}
