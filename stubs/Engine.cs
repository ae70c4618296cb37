// Stand-in for the Unity player loop, scene loading and the scene/prefab files: builds scenes from
// lists of root scripts, fills serialized fields, copies objects for Instantiate, sends the Unity
// messages and runs frames. Written for this project; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.U2D;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>When true, an exception in a message, invoke, coroutine, tween callback or
        /// UnityEvent listener is rethrown instead of logged (tests set it).</summary>
        public static bool RethrowExceptions;

        class Scene { public Type[] roots; public Action<Dictionary<Type, MonoBehaviour>> setup; }
        internal class InvokeEntry { public MonoBehaviour owner; public MethodInfo method; public float at, rate; public bool dead; }

        static readonly Dictionary<string, Scene> scenes = new Dictionary<string, Scene>();
        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<Component> sceneComponents = new List<Component>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<int, Action>> nextFrame = new List<KeyValuePair<int, Action>>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<AsyncOperation> asyncOps = new List<AsyncOperation>();
        static readonly List<Component> rootComponents = new List<Component>();
        static List<Component> deferred; // non-null while a scene is being built
        static int frameCount;
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        public static string CurrentSceneName { get; private set; }

        public static IEnumerable<GameObject> Roots
        {
            get { return sceneObjects.Where(g => !g.destroyed && g.transform.parentT == null).ToList(); }
        }

        public static void RegisterScene(string name, Type[] rootScripts, Action<Dictionary<Type, MonoBehaviour>> setup = null)
        {
            scenes[name] = new Scene { roots = rootScripts, setup = setup };
        }

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Scene scene)) throw new ArgumentException("Scene '" + name + "' is not registered");
            Unload();
            CurrentSceneName = name;
            deferred = new List<Component>();
            var dict = new Dictionary<Type, MonoBehaviour>();
            try
            {
                foreach (Type type in scene.roots)
                {
                    var c = (MonoBehaviour)AddComponent(new GameObject(type.Name, true), type, false);
                    rootComponents.Add(c);
                    if (!dict.ContainsKey(type)) dict[type] = c;
                }
                foreach (Component c in rootComponents.ToArray()) Fill(c);
                scene.setup?.Invoke(dict);
            }
            finally
            {
                var list = deferred;
                deferred = null;
                foreach (Component c in list) if (c is MonoBehaviour mb) Refresh(mb);
            }
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation { sceneName = name, startFrame = frameCount };
            asyncOps.Add(op);
            return op;
        }

        /// <summary>Instances of t (or subclasses) on active objects, enabled if Behaviours, in the
        /// current scene, in creation order.</summary>
        public static List<Component> FindAll(Type t)
        {
            return sceneComponents.Where(c => !c.destroyed && t.IsInstanceOfType(c) && c.owner.activeInHierarchy
                && (!(c is Behaviour b) || b.enabledFlag)).ToList();
        }

        /// <summary>A GameObject outside any scene (a prefab asset): no messages run on it.</summary>
        public static GameObject CreatePrefab(string name) { return new GameObject(name, false); }

        public static void SendApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }
        public static void SendApplicationQuit() { Broadcast("OnApplicationQuit"); }
        static void Broadcast(string message, params object[] args)
        {
            foreach (Component c in sceneComponents.ToArray())
                if (c is MonoBehaviour mb && mb.isOn && !mb.destroyed) Message(mb, message, args);
        }

        public static void Reset()
        {
            Unload();
            scenes.Clear();
            asyncOps.Clear();
            CurrentSceneName = null;
            frameCount = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            UnityEngine.Advertisements.Advertisement.testResult = UnityEngine.Advertisements.ShowResult.Finished;
            UnityEngine.Purchasing.UnityPurchasing.TestApprovesPurchases = false;
            Social.Reset();
            PlayerPrefs.Forget();
        }

        static void Unload()
        {
            // Unloading only marks objects and components destroyed, so no OnDisable or OnDestroy
            // is sent, unlike Unity, which sends both to active behaviours when a scene is
            // unloaded.
            foreach (GameObject g in sceneObjects) g.destroyed = true;
            foreach (Component c in sceneComponents) c.destroyed = true;
            sceneObjects.Clear();
            sceneComponents.Clear();
            rootComponents.Clear();
            invokes.Clear();
            coroutines.Clear();
            pendingStart.Clear();
            nextFrame.Clear();
            destroys.Clear();
            DG.Tweening.DOTween.Clear();
        }

        public static void Frame(float dt)
        {
            frameCount++;
            Time.deltaTime = dt;
            Time.time += dt;

            while (pendingStart.Count > 0)
            {
                var starts = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (MonoBehaviour mb in starts)
                {
                    mb.startQueued = false;
                    if (mb.destroyed || !mb.isOn || mb.started) continue;
                    mb.started = true;
                    Message(mb, "Start");
                }
            }

            foreach (InvokeEntry inv in invokes.ToArray())
            {
                if (inv.dead) continue;
                if (inv.owner.destroyed) { inv.dead = true; continue; }
                if (Time.time < inv.at) continue;
                if (inv.rate > 0f) inv.at += inv.rate; else inv.dead = true;
                Guard(() => inv.method.Invoke(inv.owner, null));
            }
            invokes.RemoveAll(i => i.dead);

            foreach (var a in nextFrame.Where(p => p.Key < frameCount).ToArray())
            {
                nextFrame.Remove(a);
                Guard(a.Value);
            }

            foreach (AsyncOperation op in asyncOps.ToArray())
            {
                if (op.startFrame >= frameCount) continue;
                op.steps++;
                // The load follows a fixed schedule: progress reads 0.3, 0.6 and 0.9 on the first
                // three frames after the request, and the scene loads on the fourth. In Unity,
                // progress and timing depend on the actual loading work.
                if (op.steps < 4) { op.progress = (float)(0.3 * op.steps); continue; }
                asyncOps.Remove(op);
                LoadScene(op.sceneName);
                op.progress = 1f;
                op.isDone = true;
            }

            // Coroutines resume here before Update is sent, unlike Unity, which resumes coroutines
            // waiting on yield null or WaitForSeconds after all Update calls of the frame.
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.owner.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co)) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);

            foreach (Component c in sceneComponents.ToArray())
                if (c is MonoBehaviour mb && mb.started && mb.isOn && !mb.destroyed) Message(mb, "Update");

            DG.Tweening.DOTween.Step(dt);

            foreach (var d in destroys.ToArray())
            {
                if (d.Value > Time.time) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            sceneObjects.RemoveAll(g => g.destroyed);
            sceneComponents.RemoveAll(c => c.destroyed);
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            if (methodCache.TryGetValue((type, name, paramCount), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == paramCount);
            methodCache[(type, name, paramCount)] = found;
            return found;
        }

        internal static void Message(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) return;
            Guard(() =>
            {
                if (m.Invoke(mb, args) is IEnumerator routine) StartCoroutine(mb, routine);
            });
        }

        /// <summary>Runs a piece of game code; an exception is logged as Unity does, or rethrown
        /// when RethrowExceptions is set.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            if (RethrowExceptions) ExceptionDispatchInfo.Capture(e).Throw();
            Debug.LogError(e.ToString());
        }

        /// <summary>Brings a behaviour's Awake/OnEnable/OnDisable in line with its state.</summary>
        internal static void Refresh(MonoBehaviour mb)
        {
            if (deferred != null || mb.destroyed || !mb.owner.inScene) return;
            if (mb.owner.activeInHierarchy && !mb.awoken)
            {
                mb.awoken = true;
                Message(mb, "Awake");
            }
            bool on = mb.enabledFlag && mb.owner.activeInHierarchy && mb.awoken;
            if (on && !mb.isOn)
            {
                mb.isOn = true;
                Message(mb, "OnEnable");
                if (!mb.started && !mb.startQueued) { mb.startQueued = true; pendingStart.Add(mb); }
            }
            else if (!on && mb.isOn)
            {
                mb.isOn = false;
                Message(mb, "OnDisable");
            }
        }

        static List<MonoBehaviour> Behaviours(GameObject go)
        {
            var list = new List<MonoBehaviour>();
            foreach (Component c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
            foreach (Transform t in go.transform.children.ToArray()) list.AddRange(Behaviours(t.owner));
            return list;
        }

        /// <summary>Runs a change of active state or parent, then sends the messages it causes.</summary>
        internal static void ChangeHierarchy(GameObject go, Action change)
        {
            var list = Behaviours(go);
            change();
            foreach (MonoBehaviour mb in list) Refresh(mb);
        }

        // ---- components and field filling ----

        internal static Component AddComponent(GameObject go, Type type, bool fill)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            if (type.IsAbstract) return null;
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            if (go.inScene) sceneComponents.Add(c);
            if (fill) Fill(c);
            if (go.inScene)
            {
                if (deferred != null) deferred.Add(c);
                else if (c is MonoBehaviour mb) Refresh(mb);
            }
            return c;
        }

        static bool IsProjectScript(Type t)
        {
            return typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(Engine).Assembly;
        }

        /// <summary>Fills the null serialized fields of a project script, standing in for the scene
        /// and prefab files.</summary>
        static void Fill(Component c)
        {
            if (!(c is MonoBehaviour)) return;
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    bool serialized = f.IsPublic ? !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) : f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.GetValue(c) != null) continue;
                    object value = MakeValue(f.FieldType, f.Name, c.owner);
                    if (value != null) f.SetValue(c, value);
                }
            }
        }

        static object MakeValue(Type type, string name, GameObject parent)
        {
            if (typeof(Component).IsAssignableFrom(type))
            {
                // A field typed as a project script gets the first live root script of that type,
                // or stays null if there is none. In Unity, the reference is whatever the scene or
                // prefab file holds.
                if (IsProjectScript(type)) return rootComponents.FirstOrDefault(r => !r.destroyed && type.IsInstanceOfType(r));
                if (type.IsAbstract || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)) return null;
                return AddComponent(NewChild(name, parent), type, true);
            }
            if (type == typeof(GameObject)) return NewChild(name, parent);
            if (type == typeof(Sprite)) return new Sprite { name = name };
            if (type == typeof(SpriteAtlas)) return new SpriteAtlas { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type == typeof(AudioMixer)) return new AudioMixer { name = name };
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            return null;
        }

        static GameObject NewChild(string name, GameObject parent)
        {
            var child = new GameObject(name, parent.inScene);
            child.transform.parentT = parent.transform;
            parent.transform.children.Add(child.transform);
            return child;
        }

        // ---- Instantiate ----

        internal static T Copy<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.owner;
            if (source == null)
            {
                Object asset = original.MemberwiseCopy();
                asset.name = original.name + "(Clone)";
                return (T)asset;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copies = new List<Component>();
            GameObject copy = CopyTree(source, map, copies);
            copy.name = source.name + "(Clone)";
            foreach (Component c in copies) Remap(c, map);
            if (parent != null)
            {
                copy.transform.parentT = parent;
                parent.children.Add(copy.transform);
            }
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (deferred != null) deferred.AddRange(copies);
            else foreach (Component c in copies) if (c is MonoBehaviour mb) Refresh(mb);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<Component> copies)
        {
            var copy = new GameObject(source.name, true) { activeFlag = source.activeFlag };
            copy.transform.CopyValues(source.transform);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                // Every field of the component is copied, serialized or not, unlike Unity's
                // Instantiate, which copies only serialized fields and leaves the rest at their
                // initial values.
                var nc = (Component)c.MemberwiseCopy();
                nc.owner = copy;
                if (nc is MonoBehaviour mb) mb.awoken = mb.started = mb.isOn = mb.startQueued = false;
                copy.components.Add(nc);
                sceneComponents.Add(nc);
                map[c] = nc;
                copies.Add(nc);
            }
            foreach (Transform child in source.transform.children)
            {
                if (child.destroyed) continue;
                GameObject cc = CopyTree(child.owner, map, copies);
                cc.transform.parentT = copy.transform;
                copy.transform.children.Add(cc.transform);
            }
            return copy;
        }

        /// <summary>References into the copied tree point at the copies; lists and arrays are
        /// copied; UnityEvents start empty. Other values stay shared.</summary>
        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object v = f.GetValue(c);
                    if (v == null) continue;
                    // A UnityEvent field is replaced with an empty event, unlike Unity's
                    // Instantiate, which copies persistent listeners set in the Inspector along
                    // with the rest of the serialized data.
                    if (map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
                    else if (v is UnityEventBase) f.SetValue(c, Activator.CreateInstance(v.GetType()));
                    else if (v is Array arr)
                    {
                        var na = (Array)arr.Clone();
                        for (int i = 0; i < na.Length; i++) { object e = na.GetValue(i); if (e != null && map.TryGetValue(e, out object m)) na.SetValue(m, i); }
                        f.SetValue(c, na);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) nl.Add(e != null && map.TryGetValue(e, out object m) ? m : e);
                        f.SetValue(c, nl);
                    }
                }
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj == null) return;
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                // Only OnDisable is sent before the object is marked destroyed. No OnDestroy
                // message is ever sent here, unlike Unity, which calls OnDestroy on behaviours
                // that were awoken.
                foreach (MonoBehaviour mb in Behaviours(go))
                    if (mb.isOn) { mb.isOn = false; Message(mb, "OnDisable"); }
                Transform p = go.transform.parentT;
                if (p != null) p.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is silently ignored here, unlike Unity, which logs an
                // error saying the transform can't be destroyed and that Destroy should be called
                // on the GameObject instead.
                if (c is Transform) return;
                if (c is MonoBehaviour mb && mb.isOn) { mb.isOn = false; Message(mb, "OnDisable"); }
                c.destroyed = true;
                c.owner.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform t in go.transform.children) MarkDestroyed(t.owner);
        }

        // ---- invokes, coroutines, next-frame actions ----

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
            invokes.Add(new InvokeEntry { owner = mb, method = m, at = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            foreach (InvokeEntry i in invokes) if (ReferenceEquals(i.owner, mb) && i.method.Name == name) i.dead = true;
        }

        internal static void RunNextFrame(Action action)
        {
            nextFrame.Add(new KeyValuePair<int, Action>(frameCount, action));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        static bool Ready(Coroutine co)
        {
            object w = co.waitingFor;
            if (w is WaitForSeconds) return Time.time >= co.resumeAt;
            if (w is AsyncOperation op) return op.isDone;
            if (w is Coroutine other) return other.done;
            // Any yield value not matched above waits exactly one frame, including
            // WaitForEndOfFrame and WaitForFixedUpdate. In Unity, these resume at the end of the
            // same frame or at the next physics step.
            return frameCount > co.yieldFrame;
        }

        static void Advance(Coroutine co)
        {
            while (true)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { co.done = true; Report(e); return; }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count > 0) continue;
                    co.done = true;
                    return;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingFor = current;
                co.yieldFrame = frameCount;
                if (current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
        }
    }
}
