// Stand-in for the Unity engine (UnityEngine): objects, components, the frame loop, coroutines and invokes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string _name;
		internal bool destroyed;
		public virtual string name { get => _name; set => _name = value; }
		public static bool operator ==(Object a, Object b) {
			if (a is null) return b is null || b.destroyed;
			if (b is null) return a.destroyed;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override bool Equals(object o) => o is Object x ? this == x : o is null && destroyed;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		/// <summary>
		/// Destroy takes effect at once here, while Unity defers the actual destruction until after
		/// the current Update loop; destroying a Transform is silently ignored here, where Unity
		/// reports an error.
		/// </summary>
		public static void Destroy(Object o) {
			if (o is null || o.destroyed) return;
			if (o is GameObject g) g.DestroyAll();
			else if (o is Component c && !(o is Transform)) c.DestroyComponent();
			else if (!(o is Transform)) o.destroyed = true;
		}
		/// <summary>
		/// Components on inactive GameObjects are returned too, unlike Unity, whose
		/// FindObjectOfType skips inactive objects.
		/// </summary>
		public static Object FindObjectOfType(Type t) {
			foreach (var g in Engine.objects) {
				if (g.destroyed) continue;
				if (t.IsInstanceOfType(g)) return g;
				foreach (var c in g.components) if (!c.destroyed && t.IsInstanceOfType(c)) return c;
			}
			return null;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform { get; }
		public GameObject gameObject => this;
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}
		public void SetActive(bool value) {
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			Engine.HierarchyChanged(this, was);
		}
		public T GetComponent<T>() {
			foreach (var c in components) if (c is T t) return t;
			return default;
		}
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour mb) {
				Engine.behaviours.Add(mb);
				if (Engine.loaded && activeInHierarchy) Engine.Activate(mb);
			}
			return c;
		}
		/// <summary>
		/// A method that no behaviour defines is ignored silently here, whereas Unity's default
		/// SendMessage logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
				if (!mb.destroyed) Engine.Call(mb, methodName);
		}
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
		internal void DestroyAll() {
			foreach (var c in components.ToArray()) if (!(c is Transform)) c.DestroyComponent();
			foreach (var ch in transform.children.ToArray()) ch.gameObject.DestroyAll();
			transform.destroyed = destroyed = true;
			transform.parent = null;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject?.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		/// <summary>
		/// Only OnDisable is sent on removal; OnDestroy is never called here, unlike Unity, which
		/// calls it when an active MonoBehaviour is destroyed.
		/// </summary>
		internal void DestroyComponent() {
			if (this is MonoBehaviour mb) {
				Engine.Deactivate(mb);
				Engine.StopAll(mb, true);
				Engine.behaviours.Remove(mb);
			}
			gameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component {
		bool _enabled = true;
		public bool enabled {
			get => _enabled;
			set {
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && Engine.loaded && !destroyed && gameObject.activeInHierarchy) {
					if (value) Engine.Activate(mb); else Engine.Deactivate(mb);
				}
			}
		}
		public bool isActiveAndEnabled => _enabled && !destroyed && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, onEnabled;
		public Coroutine StartCoroutine(string methodName, object value = null) {
			var m = Engine.Find(GetType(), methodName, -1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started"); return null; }
			if (Engine.loaded && !gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because '" + name + "' is inactive"); return null; }
			var e = (IEnumerator)Engine.Invoke(m, this, m.GetParameters().Length == 1 ? new[] { value } : null);
			return Engine.StartCo(this, e);
		}
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			var m = Engine.Find(GetType(), methodName, 0);
			if (m == null) { Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called."); return; }
			Engine.invokes.Add(new Engine.Inv { owner = this, name = methodName, method = m, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() => Engine.StopAll(this, false);
		public void CancelInvoke(string methodName) {
			foreach (var i in Engine.invokes.Where(i => ReferenceEquals(i.owner, this) && i.name == methodName).ToArray()) { i.dead = true; Engine.invokes.Remove(i); }
		}
		public bool IsInvoking(string methodName) => Engine.invokes.Any(i => ReferenceEquals(i.owner, this) && i.name == methodName && !i.dead);
	}

	public class Transform : Component {
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Transform parent {
			get => _parent;
			// Assigning a parent keeps localPosition, so the world position moves, unlike Unity,
			// where setting parent keeps the world position and adjusts the local values.
			set {
				if (ReferenceEquals(_parent, value)) return;
				bool was = gameObject.activeInHierarchy;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				if (!destroyed) Engine.HierarchyChanged(gameObject, was);
			}
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string path) {
			Transform t = this;
			foreach (var part in path.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t is null) return null;
			}
			return t;
		}
		public Vector3 localPosition { get; set; }
		/// <summary>
		/// Only parent offsets are added; Unity also applies the parents' rotation and scale when
		/// converting between local and world position.
		/// </summary>
		public Vector3 position {
			get => (_parent is null ? Vector3.zero : _parent.position) + localPosition;
			set => localPosition = value - (_parent is null ? Vector3.zero : _parent.position);
		}
		public Vector3 localScale { get; set; } = Vector3.one;
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done, endOfFrame;
		internal int frame;
		internal float until;
	}

	public static class Engine {
		internal class Inv { public MonoBehaviour owner; public string name; public MethodInfo method; public float due, rate; public bool dead; }
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Inv> invokes = new List<Inv>();
		internal static bool loaded, inFrame, pastEndOfFrame;
		// true while a coroutine, a one-time invoke or an unpaused tween is still running (the host waits for them)
		public static bool Busy => coroutines.Any(c => !c.done) || invokes.Any(i => !i.dead && i.rate < 0f) || DG.Tweening.DOTween.tweens.Any(t => !t.dead && !t.paused);
		static int frame;
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// paramCount -1: a coroutine method (returns IEnumerator, 0 or 1 parameter).
		internal static MethodInfo Find(Type type, string name, int paramCount) {
			if (cache.TryGetValue((type, name, paramCount), out var found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(Flags).FirstOrDefault(m => m.Name == name && !m.IsGenericMethodDefinition && (paramCount < 0
					? typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && m.GetParameters().Length <= 1
					: m.GetParameters().Length == paramCount));
			return cache[(type, name, paramCount)] = found;
		}
		internal static object Invoke(MethodInfo m, object target, object[] args) => m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		internal static bool Call(MonoBehaviour mb, string name, params object[] args) {
			var m = Find(mb.GetType(), name, args.Length);
			if (m == null) return false;
			var r = Invoke(m, mb, args.Length == 0 ? null : args);
			if (name == "Start" && r is IEnumerator e) StartCo(mb, e);
			return true;
		}

		internal static void Activate(MonoBehaviour mb) {
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.onEnabled = true; Call(mb, "OnEnable"); }
		}
		internal static void Deactivate(MonoBehaviour mb) {
			if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
		}
		internal static void HierarchyChanged(GameObject g, bool was) {
			if (!loaded || was == g.activeInHierarchy) return;
			if (was) DeactivateTree(g); else ActivateTree(g);
		}
		static void ActivateTree(GameObject g) {
			if (!g.activeInHierarchy) return;
			foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray()) if (!mb.destroyed) Activate(mb);
			foreach (var c in g.transform.children.ToArray()) ActivateTree(c.gameObject);
		}
		static void DeactivateTree(GameObject g) {
			foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray()) { Deactivate(mb); StopCoroutines(mb); }
			foreach (var c in g.transform.children.ToArray()) if (c.gameObject.activeSelf) DeactivateTree(c.gameObject);
		}
		static void StopCoroutines(MonoBehaviour mb) { foreach (var c in coroutines) if (ReferenceEquals(c.owner, mb)) c.done = true; }
		internal static void StopAll(MonoBehaviour mb, bool coroutinesToo) {
			if (coroutinesToo) StopCoroutines(mb);
			foreach (var i in invokes) if (ReferenceEquals(i.owner, mb)) i.dead = true;
			invokes.RemoveAll(i => i.dead);
		}

		internal static Coroutine StartCo(MonoBehaviour owner, IEnumerator e) {
			var co = new Coroutine { owner = owner, routine = e };
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		static void Advance(Coroutine co) {
			if (co.owner.destroyed || !co.routine.MoveNext()) { co.done = true; return; }
			if (co.done) return;
			co.endOfFrame = false; co.until = 0f; co.frame = frame + 1;
			switch (co.routine.Current) {
				case WaitForSeconds w: co.until = Time.time + w.seconds; break;
				case WaitForEndOfFrame _: co.endOfFrame = true; co.frame = inFrame && !pastEndOfFrame ? frame : frame + 1; break;
			}
		}
		static void RunCoroutines(bool endOfFrame) {
			foreach (var co in coroutines.ToArray())
				if (!co.done && co.endOfFrame == endOfFrame && frame >= co.frame && Time.time >= co.until) Advance(co);
			coroutines.RemoveAll(c => c.done);
		}

		public static void LoadScene(params GameObject[] roots) {
			loaded = true;
			foreach (var r in roots) ActivateTree(r);
		}
		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.isActiveAndEnabled;
		public static void Step(float deltaTime) {
			frame++; inFrame = true; pastEndOfFrame = false;
			Time.deltaTime = deltaTime; Time.time += deltaTime;
			Input.BeginFrame();
			foreach (var mb in behaviours.ToArray())
				if (Live(mb) && mb.awoken && !mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (var mb in behaviours.ToArray())
				if (Live(mb) && mb.started) Call(mb, "Update");
			RunCoroutines(false);
			foreach (var i in invokes.ToArray()) {
				if (i.dead || Time.time < i.due) continue;
				if (i.owner.destroyed) { i.dead = true; continue; }
				if (i.rate >= 0f) i.due += Math.Max(i.rate, 1e-4f); else i.dead = true;
				Invoke(i.method, i.owner, null);
			}
			invokes.RemoveAll(i => i.dead);
			DG.Tweening.DOTween.Update(deltaTime);
			pastEndOfFrame = true;
			RunCoroutines(true);
			foreach (var g in objects.ToArray())
				foreach (var cam in g.components.OfType<Camera>().ToArray()) {
					if (cam.destroyed || !cam.isActiveAndEnabled) continue;
					// The source image is always plain white, unlike Unity, where OnRenderImage
					// receives the frame the camera rendered.
					var src = new RenderTexture { color = Color.white };
					var dest = new RenderTexture();
					bool any = false;
					foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
						if (Live(mb) && Find(mb.GetType(), "OnRenderImage", 2) != null) { any = true; Call(mb, "OnRenderImage", src, dest); }
					if (!any) Graphics.Blit(src, dest, null);
					cam.lastFrame = dest;
				}
			inFrame = false;
		}
		public static void Run(float seconds, float deltaTime = 1f / 30f) {
			for (double t = 0; t + 1e-6 < seconds; t += deltaTime) Step(deltaTime);
		}
		public static void Pause(bool paused) {
			foreach (var mb in behaviours.ToArray()) if (Live(mb)) Call(mb, "OnApplicationPause", paused);
		}
		public static void Quit() {
			foreach (var mb in behaviours.ToArray()) if (Live(mb)) Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}
		public static void Reset() {
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear();
			DG.Tweening.DOTween.Clear();
			Time.time = Time.deltaTime = 0f;
			Input.Clear();
			loaded = inFrame = false; frame = 0;
			PlayerPrefs.Reload();
		}
		public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed).ToList();
	}
}
