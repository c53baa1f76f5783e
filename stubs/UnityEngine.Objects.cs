// Stand-in for UnityEngine (objects, hierarchy, components): plain, runs the game's code without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_Destroyed;
		string m_Name = "";
		public string name { get { return this is Component c ? c.go.m_Name : m_Name; } set { if (this is Component c) c.go.m_Name = value; else m_Name = value; } }
		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && m_Destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		internal Object Clone() { var o = (Object)MemberwiseClone(); o.m_Destroyed = false; return o; }

		public static void Destroy(Object obj) { if (obj) EngineHost.toDestroy.Add(obj); }
		public static void Destroy(Object obj, float t) { Destroy(obj); }
		public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g != null && g.Scene != EngineHost.ASSET) g.transform.root.gameObject.sceneIdx = EngineHost.DDOL;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return EngineHost.ActiveComponents(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return EngineHost.ActiveComponents(typeof(T)).Cast<T>().ToArray(); }
		public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Copy(original, null, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)EngineHost.Copy(original, parent, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)EngineHost.Copy(original, parent, worldPositionStays, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)EngineHost.Copy(original, null, false, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)EngineHost.Copy(original, parent, false, position, rotation); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; } }

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal Transform tr;
		internal int sceneIdx;
		internal bool active = true;
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			sceneIdx = EngineHost.CreationScene;
			EngineHost.objects.Add(this);
			tr = (Transform)Attach(typeof(RectTransform));
		}
		public GameObject(string name, params Type[] components) : this(name) { foreach (Type t in components) AddComponent(t); }
		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (tr.p == null || tr.p.go.activeInHierarchy); } }
		internal int Scene { get { return tr.root.go.sceneIdx; } }
		public bool CompareTag(string t) { return tag == t; }
		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			EngineHost.ActiveChanged(this, was);
		}
		internal Component Attach(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			comps.Add(c);
			EngineHost.comps.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = Attach(t);
			EngineHost.Wake(c);
			return c;
		}
		IEnumerable<Component> Live { get { return comps.Where(c => !c.m_Destroyed); } }
		public T GetComponent<T>() { return Live.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type t) { return Live.FirstOrDefault(t.IsInstanceOfType); }
		public T[] GetComponents<T>() { return Live.OfType<T>().ToArray(); }
		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform k in tr.kids.ToList()) foreach (GameObject g in k.go.Tree(includeInactive)) yield return g;
		}
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Tree(includeInactive).SelectMany(g => g.Live.OfType<T>()).ToArray(); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.p) { T c = t.go.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool builderMade;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform p;
		internal List<Transform> kids = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent { get { return p; } set { SetParent(value, true); } }
		public Transform root { get { return p == null ? this : p.root; } }
		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }
		public Transform Find(string n) { return kids.FirstOrDefault(k => k.name == n); }
		public IEnumerator GetEnumerator() { return kids.ToList().GetEnumerator(); }
		public Vector3 position { get { return p == null ? localPosition : p.position + localPosition; } set { localPosition = p == null ? value : value - p.position; } }
		public Quaternion rotation
		{
			get { return p == null ? localRotation : p.rotation * localRotation; }
			set { Quaternion q = p == null ? Quaternion.identity : p.rotation; localRotation = new Quaternion(-q.x, -q.y, -q.z, q.w) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }
		public Vector3 TransformPoint(Vector3 v) { return position + rotation * Vector3.Scale(localScale, v); }
		public void LookAt(Vector3 worldPosition) { if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void SetParent(Transform parent) { SetParent(parent, true); }
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == p) return;
			bool was = go.activeInHierarchy;
			Vector3 world = position;
			if (p != null) p.kids.Remove(this);
			p = parent;
			if (p != null) p.kids.Add(this);
			if (worldPositionStays) position = world;
			EngineHost.ActiveChanged(go, was);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; if (this is MonoBehaviour mb) EngineHost.EnabledChanged(mb); }
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) { s = seconds; } }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal EngineHost.Routine r; internal Coroutine() { } }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledState;
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = EngineHost.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			return EngineHost.StartRoutine(this, (IEnumerator)m.Invoke(this, value == null ? null : new[] { value }), methodName);
		}
		public void StopCoroutine(IEnumerator routine) { EngineHost.StopRoutines(r => r.owner == this && r.stack.Count > 0 && r.stack.Last() == routine); }
		public void StopCoroutine(Coroutine routine) { EngineHost.StopRoutines(r => r.owner == this && routine != null && r == routine.r); }
		public void StopCoroutine(string methodName) { EngineHost.StopRoutines(r => r.owner == this && r.method == methodName); }
		public void StopAllCoroutines() { EngineHost.StopRoutines(r => r.owner == this); }
	}

	// ---- engine components ----
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				var all = EngineHost.ActiveComponents(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToList();
				return all.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? all.FirstOrDefault();
			}
		}
		public RenderTexture targetTexture { get; set; }
		public void Render() { }
		public Ray ScreenPointToRay(Vector3 pos) { return new Ray(transform.position + pos, transform.forward); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Canvas : Behaviour { public Camera worldCamera { get; set; } }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } }
	public class LineRenderer : Renderer
	{
		List<Vector3> pts = new List<Vector3>();
		public int positionCount { get { return pts.Count; } set { while (pts.Count < value) pts.Add(Vector3.zero); if (pts.Count > value) pts.RemoveRange(value, pts.Count - value); } }
		public int numPositions { get { return positionCount; } set { positionCount = value; } }
		public void SetPosition(int index, Vector3 position) { pts[index] = position; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text { get; set; }
		public Font font { get; set; }
		public int fontSize { get; set; }
		public TextAnchor anchor { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Collider : Component { public bool enabled { get; set; } = true; }
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { public Vector3 center { get; set; } public float height { get; set; } = 2; }
	public class Rigidbody : Component
	{
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public void StartPlayback() { }
		public void Play(string stateName, int layer, float normalizedTime) { }
	}

	public class ParticleSystem : Component
	{
		public struct MinMaxCurve { public float constant; public static implicit operator MinMaxCurve(float v) { return new MinMaxCurve { constant = v }; } }
		public struct MinMaxGradient { public Color color; public static implicit operator MinMaxGradient(Color c) { return new MinMaxGradient { color = c }; } }
		public struct MainModule { internal ParticleSystem ps; public MinMaxGradient startColor { get { return ps.startColor; } set { ps.startColor = value; } } }
		public struct EmissionModule { internal ParticleSystem ps; public MinMaxCurve rateOverTime { get { return ps.rate; } set { ps.rate = value; } } }
		MinMaxGradient startColor; MinMaxCurve rate;
		public MainModule main { get { return new MainModule { ps = this }; } }
		public EmissionModule emission { get { return new EmissionModule { ps = this }; } }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
