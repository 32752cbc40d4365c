// Stand-in for Unity's player loop: scene roots, asset store, lifecycle messages, frames, coroutines, invokes,
// deferred destroys, Instantiate cloning, UnitySendMessage. The host API (namespace UnityHost) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityHost
{
    public static partial class Engine
    {
        sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Name;
            public Action Act;
            public double Next;
            public float Rate;
            public bool Done;
        }

        const BindingFlags kAll = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        /// <summary>
        /// Only these six messages are bound; Unity also sends others, such as LateUpdate,
        /// OnDestroy and physics callbacks, which are not among them.
        /// </summary>
        static readonly string[] s_MessageNames = { "Awake", "Start", "Update", "FixedUpdate", "OnEnable", "OnDisable" };

        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly Dictionary<string, GameObject> s_Assets = new Dictionary<string, GameObject>();
        static readonly List<GameObject> s_DestroyQueue = new List<GameObject>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<Action> s_Queued = new List<Action>();
        static readonly HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>(), s_Keys = new HashSet<KeyCode>();
        static readonly List<MonoBehaviour> s_Frame = new List<MonoBehaviour>();
        static readonly List<Exception> s_Exceptions = new List<Exception>();
        internal static readonly List<BoxCollider> s_Colliders = new List<BoxCollider>();
        static readonly Dictionary<Type, MethodInfo[]> s_Messages = new Dictionary<Type, MethodInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static double s_Time;
        internal static float s_TimeScale = 1f;
        static string s_SaveFolder;

        // ---------------- host API ----------------

        public static string SaveFolder
        {
            get { return s_SaveFolder; }
            set
            {
                s_SaveFolder = value;
                Directory.CreateDirectory(value);
                PlayerPrefs.Load();
            }
        }

        public static bool QuitRequested { get; internal set; }
        public static int FrameCount { get; private set; }
        public static IReadOnlyList<GameObject> SceneRoots { get { return s_Roots; } }
        // 游戏脚本里抛出的异常（Unity 只记日志并继续；这里也记下来，便于测试检查）
        public static IReadOnlyList<Exception> Exceptions { get { return s_Exceptions; } }
        public static event Action<Animator, string> Triggered;

        public static IReadOnlyList<Component> GetComponents(GameObject go) { return go.m_Components; }

        public static void Reset()
        {
            foreach (GameObject go in s_Roots)
                MarkDestroyed(go);
            foreach (GameObject go in s_Assets.Values)
                MarkDestroyed(go);
            s_Roots.Clear();
            s_Assets.Clear();
            s_DestroyQueue.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Queued.Clear();
            s_PendingKeys.Clear();
            s_Keys.Clear();
            s_Colliders.Clear();
            s_Exceptions.Clear();
            Resources.ClearCache();
            s_Time = 0;
            s_TimeScale = 1f;
            FrameCount = 0;
            QuitRequested = false;
        }

        public static GameObject NewAsset(string path)
        {
            GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
            s_Assets[path] = go;
            return go;
        }

        public static GameObject LoadScene(GameObject asset) { return Clone(asset, null, true); }

        public static void PressKey(KeyCode key) { s_PendingKeys.Add(key); }

        public static void NextFrame(Action a) { s_Queued.Add(a); }

        public static void Run(float seconds)
        {
            // Frames last a fixed 1/60 s, so Run(1.5f) gives 90 frames, and each Frame advances
            // s_Time by s_TimeScale/60; Unity's frame time follows the real elapsed time instead.
            int n = (int)Math.Round(seconds * 60.0);
            for (int i = 0; i < n; i++)
                Frame();
        }

        public static void Frame()
        {
            Action[] run = s_Queued.ToArray();
            s_Queued.Clear();
            foreach (Action a in run)
                Call(a);

            s_Keys.Clear();
            s_Keys.UnionWith(s_PendingKeys);
            s_PendingKeys.Clear();

            s_Frame.Clear();
            foreach (GameObject root in s_Roots)
                Collect(root);
            foreach (MonoBehaviour mb in s_Frame)
            {
                if (!mb.m_Started && Runnable(mb))
                    CallStart(mb);
            }
            foreach (MonoBehaviour mb in s_Frame)
            {
                // FixedUpdate runs exactly once per frame here, just before Update, while Unity
                // steps it on its fixed timestep (0.02 s by default), which can mean zero or
                // several calls in one frame.
                if (mb.m_FixedUpdate != null && Runnable(mb))
                {
                    CallStart(mb);
                    Call(mb.m_FixedUpdate);
                }
            }
            foreach (MonoBehaviour mb in s_Frame)
            {
                if (mb.m_Update != null && Runnable(mb))
                {
                    CallStart(mb);
                    Call(mb.m_Update);
                }
            }
            s_Frame.Clear();

            RunCoroutines();
            RunInvokes();
            for (int i = 0; i < s_DestroyQueue.Count; i++)
                DestroyNow(s_DestroyQueue[i]);
            s_DestroyQueue.Clear();

            s_Time += s_TimeScale / 60.0;
            FrameCount++;
        }

        // UnitySendMessage：场景中第一个（广度优先）激活的同名物体，调用其组件上的同名单参数方法
        public static void SendMessage(string objectName, string method, object arg)
        {
            Queue<Transform> queue = new Queue<Transform>(s_Roots.ConvertAll(g => g.m_Transform));
            GameObject target = null;
            while (queue.Count > 0 && target == null)
            {
                Transform t = queue.Dequeue();
                if (!t.m_GameObject.m_Live)
                    continue;
                if (t.m_GameObject.m_Name == objectName)
                    target = t.m_GameObject;
                foreach (Transform c in t.m_Children)
                    queue.Enqueue(c);
            }
            if (target == null)
                return;
            foreach (Component c in target.m_Components.ToArray())
            {
                MethodInfo mi = FindMethod(c.GetType(), method, 1);
                if (mi != null)
                    Call(() => mi.Invoke(c, BindingFlags.DoNotWrapExceptions, null, new[] { arg }, null));
            }
        }

        // ---------------- 内部：场景树 ----------------

        internal static GameObject GetAsset(string path) { return s_Assets.GetValueOrDefault(path); }

        internal static void RaiseTriggered(Animator a, string name) { Triggered?.Invoke(a, name); }

        internal static bool KeyDown(KeyCode key) { return s_Keys.Contains(key); }

        // 重新计算 activeInHierarchy；变化时发 Awake/OnEnable 或 OnDisable，并传给子物体
        internal static void Refresh(GameObject go)
        {
            Transform p = go.m_Transform.m_Parent;
            bool live = !go.m_Destroyed && go.m_ActiveSelf && (p != null ? p.m_GameObject.m_Live : s_Roots.Contains(go));
            if (live == go.m_Live)
                return;
            go.m_Live = live;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (go.m_Live != live)
                    return;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed)
                    continue;
                if (live)
                    mb.Activate();
                else
                    mb.Deactivate();
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (go.m_Live != live)
                    return;
                Refresh(child.m_GameObject);
            }
        }

        internal static bool IsEngineType(Type t)
        {
            string ns = t.Namespace;
            return ns != null && (ns.StartsWith("UnityEngine", StringComparison.Ordinal) || ns.StartsWith("PathologicalGames", StringComparison.Ordinal));
        }

        internal static Component CreateComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
                Bind(mb);
            BoxCollider bc = c as BoxCollider;
            if (bc != null)
                s_Colliders.Add(bc);
            return c;
        }

        static void Bind(MonoBehaviour mb)
        {
            Type t = mb.GetType();
            MethodInfo[] ms;
            if (!s_Messages.TryGetValue(t, out ms))
            {
                ms = new MethodInfo[s_MessageNames.Length];
                for (int i = 0; i < ms.Length; i++)
                    ms[i] = FindMethod(t, s_MessageNames[i], 0);
                s_Messages[t] = ms;
            }
            mb.m_Awake = Bound(ms[0], mb);
            mb.m_Start = Bound(ms[1], mb);
            mb.m_Update = Bound(ms[2], mb);
            mb.m_FixedUpdate = Bound(ms[3], mb);
            mb.m_OnEnable = Bound(ms[4], mb);
            mb.m_OnDisable = Bound(ms[5], mb);
        }

        static Action Bound(MethodInfo mi, object target) { return mi == null ? null : mi.CreateDelegate<Action>(target); }

        // 按名字找实例方法（任意可见性，含基类里的私有方法），只看脚本自己的类
        internal static MethodInfo FindMethod(Type t, string name, int paramCount)
        {
            for (; t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(kAll))
                {
                    if (m.Name == name && m.GetParameters().Length == paramCount)
                        return m;
                }
            }
            return null;
        }

        internal static void Call(Action a)
        {
            if (a == null)
                return;
            try
            {
                a();
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        internal static void LogException(Exception e) { s_Exceptions.Add(e); }

        // ---------------- 内部：帧 ----------------

        static void Collect(GameObject go)
        {
            if (!go.m_Live)
                return;
            List<Component> comps = go.m_Components;
            for (int i = 0; i < comps.Count; i++)
            {
                MonoBehaviour mb = comps[i] as MonoBehaviour;
                if (mb != null && (mb.m_Start != null || mb.m_Update != null || mb.m_FixedUpdate != null))
                    s_Frame.Add(mb);
            }
            List<Transform> kids = go.m_Transform.m_Children;
            for (int i = 0; i < kids.Count; i++)
                Collect(kids[i].m_GameObject);
        }

        static bool Runnable(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.m_Live; }

        static void CallStart(MonoBehaviour mb)
        {
            if (mb.m_Started)
                return;
            mb.m_Started = true;
            Call(mb.m_Start);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { m_Owner = owner, m_Routine = routine };
            Step(co);
            if (!co.m_Done)
                s_Coroutines.Add(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
            {
                co.m_Done = true;
                return;
            }
            // Anything yielded other than WaitForSeconds resumes on the next frame, including
            // null, WaitForEndOfFrame or another Coroutine; Unity resumes WaitForEndOfFrame later
            // in the same frame and waits for a yielded Coroutine to finish.
            WaitForSeconds w = co.m_Routine.Current as WaitForSeconds;
            co.m_ResumeFrame = FrameCount + 1;
            co.m_ResumeTime = w != null ? s_Time + w.m_Seconds : 0;
        }

        static void RunCoroutines()
        {
            int n = s_Coroutines.Count;
            for (int i = 0; i < n; i++)
            {
                Coroutine co = s_Coroutines[i];
                if (!co.m_Done && co.m_ResumeFrame <= FrameCount && s_Time + 1e-6 >= co.m_ResumeTime)
                    Step(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, Action act, float delay, float rate)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Name = name, Act = act, Next = s_Time + delay, Rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string name)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (e.Owner == (object)owner && (name == null || e.Name == name))
                    e.Done = true;
            }
        }

        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (co.m_Owner == (object)owner)
                    co.m_Done = true;
            }
        }

        // 每个 invoke 每帧至多调用一次（同 Unity）
        static void RunInvokes()
        {
            int n = s_Invokes.Count;
            for (int i = 0; i < n; i++)
            {
                InvokeEntry e = s_Invokes[i];
                // 同 Unity：物体失活时 invoke 照常进行，销毁后才停
                e.Done |= e.Owner.m_Destroyed;
                if (e.Done || s_Time + 1e-6 < e.Next)
                    continue;
                e.Next += e.Rate;
                Call(e.Act);
            }
            s_Invokes.RemoveAll(e => e.Done);
        }

        // ---------------- 内部：销毁 ----------------

        // 游戏只销毁 GameObject
        internal static void QueueDestroy(GameObject go)
        {
            if ((object)go != null && !go.m_Destroyed)
                s_DestroyQueue.Add(go);
        }

        static void DestroyNow(GameObject go)
        {
            if (go.m_Destroyed)
                return;
            go.m_Destroyed = true;
            Refresh(go);
            go.m_Transform.Detach();
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            go.m_Live = false;
            foreach (Component c in go.m_Components)
                c.m_Destroyed = true;
            foreach (Transform t in go.m_Transform.m_Children)
                MarkDestroyed(t.m_GameObject);
        }

        // ---------------- 内部：Instantiate ----------------

        internal static GameObject Clone(GameObject src, Transform parent, bool keepName)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject dst = CloneTree(src, map, sources);
            if (!keepName)
                dst.m_Name = src.m_Name + "(Clone)";
            foreach (Component sc in sources)
                CopyFields(sc, (Component)map[sc], map);

            RectTransform dt = dst.m_Transform;
            if (parent != null)
            {
                dt.m_Parent = parent;
                parent.m_Children.Add(dt);
            }
            else
                s_Roots.Add(dst);
            Refresh(dst);
            return dst;
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<Component> sources)
        {
            GameObject dst = new GameObject(src.m_Name, false);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.layer = src.layer;
            dst.m_Tag = src.m_Tag;
            RectTransform st = src.m_Transform, dt = dst.m_Transform;
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.m_LocalRotation = st.m_LocalRotation;
            dt.m_LocalScale = st.m_LocalScale;
            dt.m_SizeDelta = st.m_SizeDelta;
            map[src] = dst;
            map[st] = dt;
            for (int i = 1; i < src.m_Components.Count; i++)
            {
                Component sc = src.m_Components[i];
                map[sc] = CreateComponent(dst, sc.GetType());
                sources.Add(sc);
            }
            foreach (Transform child in st.m_Children)
            {
                GameObject dc = CloneTree(child.m_GameObject, map, sources);
                dc.m_Transform.m_Parent = dt;
                dt.m_Children.Add(dc.m_Transform);
            }
            return dst;
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in FieldsOf(src.GetType()))
            {
                object v = f.GetValue(src);
                // Unity 的序列化：游戏脚本里 null 的 List/字符串被填成空
                bool serialized = !IsEngineType(f.DeclaringType);
                if (IsList(f.FieldType) && (v != null || serialized))
                {
                    IList copy = (IList)Activator.CreateInstance(f.FieldType);
                    if (v != null)
                    {
                        foreach (object e in (IList)v)
                            copy.Add(Remap(e, map));
                    }
                    v = copy;
                }
                else if (v == null && serialized && f.FieldType == typeof(string))
                    v = "";
                f.SetValue(dst, Remap(v, map));
            }
            Behaviour b = src as Behaviour;
            if (b != null)
                ((Behaviour)dst).m_Enabled = b.m_Enabled;
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            object m;
            return v is Object && map.TryGetValue(v, out m) ? m : v;
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        // 要复制的字段：引擎组件复制全部内部状态（值、Object 引用、List；监听器等其它引用对象除外）；
        // 游戏脚本复制 public 或 [SerializeField] 字段（同 Unity 的序列化）
        static FieldInfo[] FieldsOf(Type type)
        {
            FieldInfo[] fields;
            if (s_Fields.TryGetValue(type, out fields))
                return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(kAll))
                {
                    Type ft = f.FieldType;
                    // Public fields of game scripts are copied even when marked [NonSerialized],
                    // which Unity skips. Arrays and fields of [Serializable] classes, which Unity
                    // copies on Instantiate, keep whatever values the clone's constructor gave
                    // them.
                    if ((engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                        && (ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft) || IsList(ft)))
                        list.Add(f);
                }
            }
            return s_Fields[type] = list.ToArray();
        }
    }
}
