// Stand-in for the Unity player loop (scenes, messages, coroutines, scene fill, Instantiate): plain, runs the game's code without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal const int ASSET = -1, DDOL = -2, NOSCENE = -3;
		const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engine = typeof(EngineHost).Assembly;

		public static Action<string> LogSink = Console.WriteLine;
		public static bool QuitRequested { get; internal set; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> comps = new List<Component>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static Dictionary<int, Tuple<string, Action>> builders = new Dictionary<int, Tuple<string, Action>>();
		internal static List<int> loaded = new List<int>();
		internal static int activeScene = -1, loadingScene = -1, lastLoaded = -1, suspend;
		internal static Queue<Action> sceneOps = new Queue<Action>();
		static long stamp, frameStamp, fixedStamp, eofStamp, routineIds, idleMark;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static int CreationScene { get { return loadingScene >= 0 ? loadingScene : loaded.Contains(lastLoaded) ? lastLoaded : activeScene >= 0 ? activeScene : NOSCENE; } }
		internal static bool InScene(GameObject g) { int s = g.Scene; return s == DDOL || s == NOSCENE || loaded.Contains(s); }

		public static void Reset()
		{
			foreach (GameObject g in objects) { g.m_Destroyed = true; foreach (Component c in g.comps) c.m_Destroyed = true; }
			objects.Clear(); comps.Clear(); toDestroy.Clear(); routines.Clear(); builders.Clear(); loaded.Clear(); sceneOps.Clear();
			Resources.loaded.Clear();
			activeScene = loadingScene = lastLoaded = -1; suspend = 0;
			stamp = frameStamp = fixedStamp = eofStamp = routineIds = idleMark = 0;
			Time.frame = 0; Time.timeScale = 1; Input.Reset(); PlayerPrefs.cache = null; QuitRequested = false;
			Screen.w = 1920; Screen.h = 1080; Screen.full = true; QualitySettings.vSyncCount = 1; Application.targetFrameRate = -1;
			Random.rng = new System.Random();
			SteamManager.SetInitializedForTest(false); Steamworks.SteamApps.installed.Clear(); Steamworks.SteamUserStats.stats.Clear();
		}

		public static void RegisterScene(int buildIndex, string name, Action build) { builders[buildIndex] = Tuple.Create(name, build); }
		internal static string SceneName(int index) { Tuple<string, Action> b; return builders.TryGetValue(index, out b) ? b.Item1 : ""; }

		public static GameObject CreatePrefab(string name, params Type[] components)
		{
			var g = new GameObject(name);
			g.sceneIdx = ASSET;
			foreach (Type t in components) g.AddComponent(t);
			FillAll(g.comps.ToList(), g.comps.ToList());
			return g;
		}

		public static void Fill(GameObject go)
		{
			suspend++;
			var own = go.comps.ToList();
			FillAll(own, own.Concat(comps.Where(c => c.builderMade && !c.m_Destroyed && InScene(c.go))).ToList());
			suspend--;
			if (!go.activeSelf) go.SetActive(true); else Activate(go);
		}

		public static void PressKey(KeyCode k) { Input.pending.Add(k); }
		public static void SetMouse(Vector3 position, bool buttonHeld) { Input.pos = position; Input.held = buttonHeld; }

		public static List<Component> ActiveComponents(Type t)
		{
			return comps.Where(c => !c.m_Destroyed && t.IsInstanceOfType(c) && c.go.activeInHierarchy && c.go.Scene != ASSET && InScene(c.go)).ToList();
		}

		// ---- frame loop ----
		public static void Frame() { RunFrame(); idleMark = routineIds; }

		public static int RunUntilIdle(int maxFrames)
		{
			long mark = idleMark;
			int n = 0;
			do { RunFrame(); n++; }
			while (n < maxFrames && (sceneOps.Count > 0 || routines.Any(r => r.id > mark)));
			idleMark = routineIds;
			return n;
		}

		static void RunFrame()
		{
			frameStamp = ++stamp;
			Input.BeginFrame();
			while (sceneOps.Count > 0) sceneOps.Dequeue()();
			RunStarts();
			fixedStamp = ++stamp;
			Broadcast("FixedUpdate");
			Resume(r => r.wait is WaitForFixedUpdate && r.stamp < fixedStamp);
			RunStarts();
			++stamp;
			Broadcast("Update");
			double now = Time.frame * 0.02 + 1e-6;
			Resume(r => r.stamp < frameStamp && (r.wait == null || r.wait is WaitForSeconds && r.until <= now || r.wait is Coroutine c && c.r.done || r.wait is AsyncOperation a && a.isDone));
			Broadcast("LateUpdate");
			eofStamp = ++stamp;
			Resume(r => r.wait is WaitForEndOfFrame && r.stamp < eofStamp);
			while (toDestroy.Count > 0) { var l = toDestroy.ToList(); toDestroy.Clear(); foreach (Object o in l) DestroyNow(o); }
			objects.RemoveAll(g => g.m_Destroyed); comps.RemoveAll(c => c.m_Destroyed);
			Time.frame++;
			Input.EndFrame();
		}

		static IEnumerable<MonoBehaviour> Live() { return comps.OfType<MonoBehaviour>().ToList().Where(m => !m.m_Destroyed && m.enabled && m.go.activeInHierarchy && m.go.Scene != ASSET && InScene(m.go)); }
		static void RunStarts() { foreach (MonoBehaviour m in Live()) if (m.awoken && !m.started) { m.started = true; Send(m, "Start"); } }
		static void Broadcast(string msg) { foreach (MonoBehaviour m in Live()) if (m.started && !m.m_Destroyed && m.enabled && m.go.activeInHierarchy) Send(m, msg); }

		internal static MethodInfo FindMethod(Type t, string name, int args)
		{
			string key = t.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type b = t; m == null && b != null && b.Assembly != engine; b = b.BaseType)
				m = b.GetMethods(ALL).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[key] = m;
		}

		static void Send(MonoBehaviour m, string msg)
		{
			MethodInfo mi = FindMethod(m.GetType(), msg, 0);
			if (mi == null) return;
			try { if (mi.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator e) StartRoutine(m, e, null); }
			catch (Exception e) { LogError(e); }
		}
		static void LogError(Exception e)
		{
			string st = e.StackTrace ?? "";
			int cut = st.IndexOf("   at System.Reflection.");
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + (cut > 0 ? st.Substring(0, cut).TrimEnd() : st));
		}

		// ---- activation ----
		internal static void Wake(Component c)
		{
			var m = c as MonoBehaviour;
			if (m == null || suspend > 0 || m.m_Destroyed || !m.go.activeInHierarchy || m.go.Scene == ASSET || !InScene(m.go)) return;
			if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
			if (!m.m_Destroyed && m.enabled && !m.enabledState && m.go.activeInHierarchy) { m.enabledState = true; Send(m, "OnEnable"); }
		}
		internal static void Activate(GameObject g) { foreach (GameObject x in g.Tree(false).ToList()) foreach (Component c in x.comps.ToList()) Wake(c); }
		static void Deactivate(GameObject g) { foreach (GameObject x in g.Tree(true).ToList()) foreach (Component c in x.comps.ToList()) Disable(c as MonoBehaviour); }
		static void Disable(MonoBehaviour m)
		{
			if (m == null) return;
			StopRoutines(r => r.owner == m);
			if (m.enabledState) { m.enabledState = false; Send(m, "OnDisable"); }
		}
		internal static void ActiveChanged(GameObject g, bool was)
		{
			bool now = g.activeInHierarchy;
			if (now && !was) Activate(g); else if (was && !now) Deactivate(g);
		}
		internal static void EnabledChanged(MonoBehaviour m)
		{
			if (m.enabled) Wake(m);
			else if (m.enabledState) { m.enabledState = false; Send(m, "OnDisable"); }
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.m_Destroyed) return;
			if (o is GameObject g)
			{
				var tree = g.Tree(true).ToList();
				Deactivate(g);
				if (g.tr.p != null) g.tr.p.kids.Remove(g.tr);
				foreach (GameObject x in tree) foreach (Component c in x.comps.ToList()) End(c);
				foreach (GameObject x in tree) x.m_Destroyed = true;
			}
			else if (o is Component c && !(c is Transform)) { Disable(c as MonoBehaviour); c.go.comps.Remove(c); End(c); }
			else o.m_Destroyed = true;
		}
		static void End(Component c)
		{
			if (c.m_Destroyed) return;
			if (c is MonoBehaviour m) { StopRoutines(r => r.owner == m); if (m.awoken) Send(m, "OnDestroy"); }
			c.m_Destroyed = true;
		}

		// ---- scenes ----
		internal static void LoadNow(int index, bool additive)
		{
			if (!additive) { foreach (GameObject g in objects.Where(x => !x.m_Destroyed && x.tr.p == null && x.sceneIdx != DDOL && x.sceneIdx != ASSET).ToList()) DestroyNow(g); loaded.Clear(); }
			loadingScene = index;
			if (!loaded.Contains(index)) loaded.Add(index);
			lastLoaded = index;
			if (!additive || activeScene < 0 || !loaded.Contains(activeScene)) activeScene = index;
			suspend++;
			Tuple<string, Action> b;
			if (builders.TryGetValue(index, out b)) b.Item2();
			var made = comps.Where(c => !c.m_Destroyed && c.go.Scene == index).ToList();
			foreach (Component c in made) c.builderMade = true;
			FillAll(made, made);
			suspend--;
			foreach (GameObject g in objects.Where(x => !x.m_Destroyed && x.tr.p == null && x.sceneIdx == index).ToList()) Activate(g);
			loadingScene = -1;
		}
		internal static void UnloadNow(int index)
		{
			foreach (GameObject g in objects.Where(x => !x.m_Destroyed && x.tr.p == null && x.sceneIdx == index).ToList()) DestroyNow(g);
			loaded.Remove(index);
			if (activeScene == index) activeScene = loaded.Count > 0 ? loaded[0] : -1;
		}

		// ---- scene fill ----
		internal static IEnumerable<FieldInfo> SerializedFields(Type t)
		{
			for (Type b = t; b != null && b.Assembly != engine; b = b.BaseType)
				foreach (FieldInfo f in b.GetFields(ALL))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && !f.IsLiteral) yield return f;
		}
		static bool IsObj(Type t) { return typeof(Object).IsAssignableFrom(t); }
		static Type ListElement(Type t) { return t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null; }

		static void FillAll(List<Component> targets, List<Component> lookup)
		{
			foreach (Component c in targets) FillComponent(c, new List<Component> { c }, lookup);
		}
		static void FillComponent(Component c, List<Component> chain, List<Component> lookup)
		{
			if (c.GetType().Assembly == engine) return;
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				Type ft = f.FieldType, et = ListElement(ft);
				object v = f.GetValue(c);
				if (IsObj(ft)) { if (v == null) f.SetValue(c, Make(ft, f.Name, c, chain, lookup, true)); }
				else if (v == null) f.SetValue(c, Empty(ft));
				else if (et != null && IsObj(et))
				{
					var l = (IList)v;
					for (int i = 0; i < l.Count; i++) if (l[i] == null) l[i] = Make(et, f.Name, c, chain, lookup, false);
				}
			}
		}
		// What Unity's serializer gives a null string, array or list field.
		internal static object Empty(Type t)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			return ListElement(t) != null ? Activator.CreateInstance(t) : null;
		}
		static Object Make(Type t, string name, Component owner, List<Component> chain, List<Component> lookup, bool link)
		{
			if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject)) return Blank(t, name);
			// Only the game's own script types link to the builder's objects (widgets like Image or AudioSource are many per scene);
			// list elements are each made new; an ancestor in the chain is linked, never made again.
			if (typeof(Component).IsAssignableFrom(t) && !typeof(Transform).IsAssignableFrom(t))
			{
				Component hit = (!link || t.Assembly == engine ? null : lookup.FirstOrDefault(x => !x.m_Destroyed && t.IsInstanceOfType(x))) ?? chain.LastOrDefault(t.IsInstanceOfType);
				if (hit != null) return hit;
			}
			var g = new GameObject(name);
			g.tr.SetParent(owner.transform, false);
			if (t == typeof(GameObject)) return g;
			if (typeof(Transform).IsAssignableFrom(t)) return g.tr;
			Component nc = g.AddComponent(t);
			chain.Add(nc);
			FillComponent(nc, chain, lookup);
			chain.RemoveAt(chain.Count - 1);
			return nc;
		}
		internal static Object Blank(Type t, string name)
		{
			Object o = typeof(ScriptableObject).IsAssignableFrom(t) ? ScriptableObject.CreateInstance(t) : (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}

		// ---- Instantiate ----
		internal static Object Copy(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if (src == null) return original.Clone();
			var map = new Dictionary<object, object>();
			var pairs = new List<Component>();
			suspend++;
			foreach (GameObject s in src.Tree(true))
			{
				var g = new GameObject(s.name) { active = s.active, tag = s.tag, layer = s.layer };
				map[s] = g;
				foreach (Component c in s.comps.Where(x => !x.m_Destroyed))
				{
					map[c] = c is Transform ? g.tr : g.Attach(c.GetType());
					pairs.Add(c);
				}
			}
			Func<object, object> remap = v => v != null && map.ContainsKey(v) ? map[v] : v;
			foreach (Component c in pairs)
			{
				var d = (Component)map[c];
				if (c is Behaviour bc) ((Behaviour)d).enabled = bc.enabled;
				for (Type b = c.GetType(); b != typeof(MonoBehaviour) && b != typeof(Behaviour) && b != typeof(Component); b = b.BaseType)
					foreach (FieldInfo f in b.GetFields(ALL)) f.SetValue(d, CopyValue(f.GetValue(c), remap));
			}
			var root = (GameObject)map[src];
			root.name = src.name + "(Clone)";
			root.tr.p = null;
			root.sceneIdx = CreationScene;
			if (parent != null) { root.tr.p = parent; parent.kids.Add(root.tr); }
			if (worldStays) root.tr.position = src.tr.position;
			if (position.HasValue) { root.tr.position = position.Value; root.tr.rotation = rotation.Value; }
			suspend--;
			if (root.Scene != ASSET) Activate(root);
			return (Object)map[original];
		}
		static object CopyValue(object v, Func<object, object> remap)
		{
			if (v is Object) return remap(v);
			if (v is Events.UnityEventBase ev) return ev.CopyFor(remap);
			if (v is IList l && ListElement(v.GetType()) is Type et && IsObj(et))
			{
				IList n = v is Array ? Array.CreateInstance(et, l.Count) : (IList)Activator.CreateInstance(v.GetType());
				for (int i = 0; i < l.Count; i++) { if (n is Array) n[i] = remap(l[i]); else n.Add(remap(l[i])); }
				return n;
			}
			return v;
		}

		// ---- coroutines ----
		internal class Routine
		{
			internal MonoBehaviour owner; internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
			internal string method; internal object wait; internal double until; internal long stamp, id; internal bool done;
			internal Coroutine handle;
		}
		internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator e, string method)
		{
			if (!m.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
				return null;
			}
			var r = new Routine { owner = m, method = method, id = ++routineIds };
			r.handle = new Coroutine { r = r };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return r.handle;
		}
		internal static void StopRoutines(Func<Routine, bool> which) { foreach (Routine r in routines.Where(which).ToList()) { r.done = true; routines.Remove(r); } }
		static void Resume(Func<Routine, bool> ready)
		{
			foreach (Routine r in routines.ToList())
			{
				if (r.done) continue;
				if (r.owner.m_Destroyed || !r.owner.go.activeInHierarchy) { r.done = true; routines.Remove(r); continue; }
				if (ready(r)) Step(r);
			}
		}
		static void Step(Routine r)
		{
			while (!r.done)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogError(e); more = false; r.stack.Clear(); }
				if (r.done) return;
				if (!more)
				{
					if (r.stack.Count > 0) r.stack.Pop();
					if (r.stack.Count == 0) { r.done = true; routines.Remove(r); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.wait = y is YieldInstruction ? y : null;
				r.stamp = stamp;
				if (y is WaitForSeconds ws) r.until = Time.frame * 0.02 + ws.s;
				return;
			}
		}
	}
}
