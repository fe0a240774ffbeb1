// Stand-in for the Unity engine's object model and player loop: Object, GameObject, Component,
// Behaviour, MonoBehaviour (messages found by reflection, coroutines, Invoke) and Instantiate,
// run frame by frame through Engine.Frame, the one entry the host uses to advance time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

	public class Object
	{
		[NonSerialized] string objectName = "";
		public virtual string name { get => objectName; set => objectName = value; }
		/// <summary>
		/// True for any non-null reference, whereas Unity's also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

		/// <summary>
		/// Only a GameObject is copied, since a component turns into null here, whereas Unity
		/// copies a component's GameObject and returns the copy's component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone(original as GameObject);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
			=> (T)(Object)Engine.Clone(original as GameObject, t => { t.position = position; t.rotation = rotation; });
		public override string ToString() => name;
		public static T[] FindObjectsOfType<T>() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool active = true;
		public string tag = "Untagged";
		public Transform transform => (Transform)components[0];

		public GameObject(string name = "GameObject") : this(name, typeof(Transform)) { }
		public GameObject(string name, Type transformType)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent(transformType);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			Engine.HierarchyChanged(this, was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour m) Engine.behaviours.Add(m);
			if (c is Collider col) Engine.colliders.Add(col);
			if (c is Animator anim) Engine.animators.Add(anim);
			if (activeInHierarchy && !Engine.cloning) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// A tag never defined gives an empty array here; Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			void Walk(Transform t)
			{
				if (!includeInactive && !t.gameObject.activeInHierarchy) return;
				found.AddRange(t.gameObject.components.OfType<T>());
				foreach (Transform child in t) Walk(child);
			}
			Walk(transform);
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour m && go.activeInHierarchy && m.awoken) Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			var routine = new Coroutine { owner = this, name = methodName };
			routine.body = (IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			Engine.routines.Add(routine);
			routine.Step();
			return routine;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (var r in Engine.routines.Where(r => r.owner == this && r.name == methodName)) r.done = true;
		}

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, at = Time.time + time });
		public void CancelInvoke() => Engine.invokes.RemoveAll(c => c.owner == this && c.animator == null);
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(c => c.owner == this && c.animator == null && c.method == methodName);
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitUntil : YieldInstruction
	{
		internal Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator body;
		internal bool done;
		internal int steppedFrame;
		internal float resumeAt;
		internal Func<bool> until;

		internal void Step()
		{
			steppedFrame = Engine.frameCount;
			until = null;
			resumeAt = 0;
			if (!Engine.Guard(owner, name, () => done |= !body.MoveNext())) done = true;
			if (done) return;
			// Only these two delay the next step; any other value, a yielded Coroutine included,
			// resumes next frame, whereas Unity waits for a yielded coroutine to finish.
			if (body.Current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
			else if (body.Current is WaitUntil u) until = u.predicate;
		}

		internal bool Ready() => steppedFrame != Engine.frameCount && Time.time >= resumeAt && (until == null || until());
	}

	/// <summary>The player loop: what Unity does between frames, one call a frame.</summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Collider> colliders = new List<Collider>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Call> invokes = new List<Call>();
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static bool cloning;
		/// <summary>What stand-ins do at the start of the next frame (an ad that has ended, say).</summary>
		internal static List<Action> later = new List<Action>();
		internal static int frameCount;

		internal static List<Animator> animators = new List<Animator>();

		/// <summary>An Invoke, or an animator's clip event.</summary>
		internal class Call { public Object owner; public string method; public float at; public Animator animator; public Animator.ClipEvent clip; }

		/// <summary>Starts an empty world: no objects, time at 0, input released, prefs read back.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); colliders.Clear(); animators.Clear(); routines.Clear(); invokes.Clear(); touching.Clear(); later.Clear();
			Application.quitRequested = false;
			Advertisements.Advertisement.ready = true;
			Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
			GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
			Social.scores.Clear(); Social.achievements.Clear();
			frameCount = 0;
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = Time.fixedStep;
			Input.Reset();
			GUI.labels.Clear();
			PlayerPrefs.Load();
		}

		/// <summary>Runs one frame of 1/50 s of scaled time.</summary>
		public static void Frame()
		{
			frameCount++;
			var due = later.ToList();
			later.Clear();
			foreach (var action in due) action();
			Time.deltaTime = Time.fixedStep * Time.timeScale;
			Time.time += Time.deltaTime;
			var live = behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
			foreach (var b in live.Where(b => !b.started)) if (b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
			Triggers();
			// Only Start, Update and OnGUI are sent by this loop; Unity also sends FixedUpdate and
			// LateUpdate.
			foreach (var b in live) if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
			foreach (var c in invokes.Where(c => c.at <= Time.time).ToList())
			{
				invokes.Remove(c);
				if (c.clip != null) c.animator.Fire(c.clip);
				else Send(c.owner, c.method);
			}
			foreach (var r in routines.ToList()) if (!r.done && r.Ready()) r.Step();
			routines.RemoveAll(r => r.done);
			foreach (var a in animators) if (a.holds && a.gameObject.activeInHierarchy) a.Pose();
			GUI.labels.Clear();
			// Sent once a frame here; Unity may call OnGUI several times a frame, once per GUI
			// event.
			foreach (var b in live) if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnGUI");
			Input.EndFrame();
		}

		static void Triggers()
		{
			var boxes = colliders.Where(c => c.enabled && c.gameObject.activeInHierarchy).Select(c => (c, box: c.Bounds())).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					var (a, ab) = boxes[i];
					var (b, bb) = boxes[j];
					// No Rigidbody is needed for a pair to trigger here, unlike Unity, where one
					// of the two must have one.
					if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject || !Overlap(ab, bb)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) { SendAll(a.gameObject, "OnTriggerEnter", b); SendAll(b.gameObject, "OnTriggerEnter", a); }
				}
			foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
				if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) { SendAll(a.gameObject, "OnTriggerExit", b); SendAll(b.gameObject, "OnTriggerExit", a); }
			touching = now;
		}

		static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b)
		{
			const float e = 1e-3f;
			return a.min.x < b.max.x - e && b.min.x < a.max.x - e && a.min.y < b.max.y - e && b.min.y < a.max.y - e && a.min.z < b.max.z - e && b.min.z < a.max.z - e;
		}

		static void SendAll(GameObject o, string message, Collider other)
		{
			foreach (var m in o.components.OfType<MonoBehaviour>().ToList()) if (m.enabled && o.activeInHierarchy) Send(m, message, other);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a message method if the object has it; an exception is logged, as Unity does, and play goes on.</summary>
		internal static void Send(Object target, string message, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), message);
			if (m == null) return;
			var parameters = m.GetParameters();
			var values = new object[parameters.Length];
			for (int i = 0; i < values.Length; i++)
				values[i] = args != null && i < args.Length ? args[i] : parameters[i].ParameterType.IsValueType ? Activator.CreateInstance(parameters[i].ParameterType) : null;
			Guard(target, message, () => m.Invoke(target, values));
		}

		internal static bool Guard(Object target, string what, Action action)
		{
			try { action(); return true; }
			catch (Exception e)
			{
				if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
				Debug.LogError(e.GetType().Name + " in " + target.GetType().Name + "." + what + " (" + target.name + "): " + e.Message + "\n" + e.StackTrace);
				return false;
			}
		}

		internal static void Wake(Component c)
		{
			Awaken(c);
			Enable(c);
		}
		static void Awaken(Component c)
		{
			if (c is MonoBehaviour m && !m.awoken) { m.awoken = true; Send(m, "Awake"); }
		}
		static void Enable(Component c)
		{
			if (c is Animator a) { a.Pose(); a.Play(null); }
			if (c is MonoBehaviour m && m.awoken && m.enabled) Send(m, "OnEnable");
		}

		/// <summary>Runs Awake/OnEnable or OnDisable on the hierarchy under o after its active state in the hierarchy changed.</summary>
		internal static void HierarchyChanged(GameObject o, bool wasActive)
		{
			bool isActive = o.activeInHierarchy;
			if (wasActive == isActive) return;
			// Activation wakes the whole hierarchy first, then enables it, so an OnEnable finds every ptr set.
			void Walk(Transform t, Action<Component> each)
			{
				if (isActive ? !t.gameObject.activeInHierarchy : t != o.transform && !t.gameObject.active) return;
				foreach (var c in t.gameObject.components.ToList()) each(c);
				foreach (Transform child in t.children.ToList()) Walk(child, each);
			}
			if (isActive)
			{
				Walk(o.transform, Awaken);
				Walk(o.transform, Enable);
			}
			else Walk(o.transform, c =>
			{
				if (c is MonoBehaviour m && m.enabled && m.awoken) Send(m, "OnDisable");
				if (c is MonoBehaviour mb) foreach (var r in routines.Where(r => r.owner == mb)) r.done = true;
				if (c is Animator a) a.Rewind();
			});
		}

		/// <summary>Object.Instantiate: copies a whole hierarchy, its components and their serialized fields,
		/// pointing references inside the original at their clones.</summary>
		internal static GameObject Clone(GameObject original, Action<Transform> place = null)
		{
			var map = new Dictionary<Object, Object>();
			cloning = true;
			GameObject Copy(GameObject o, Transform parent)
			{
				var c = new GameObject(o.name, o.transform.GetType()) { tag = o.tag, active = o.active };
				map[o] = c;
				map[o.transform] = c.transform;
				foreach (var comp in o.components.Skip(1)) map[comp] = c.AddComponent(comp.GetType());
				if (parent != null) c.transform.SetParentSilently(parent);
				foreach (Transform child in o.transform) Copy(child.gameObject, c.transform);
				return c;
			}
			GameObject clone;
			try
			{
				clone = Copy(original, null);
				foreach (var pair in map.Where(p => p.Key is Component).ToList()) CopyFields(pair.Key, pair.Value, map);
			}
			finally { cloning = false; }
			clone.name = original.name + "(Clone)";
			clone.transform.localPosition = original.transform.position;
			clone.transform.localRotation = original.transform.rotation;
			place?.Invoke(clone.transform);
			HierarchyChanged(clone, false);
			return clone;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Engine).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.GetCustomAttribute<NonSerializedAttribute>() != null || f.IsInitOnly) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case Object o: return map.TryGetValue(o, out var c) ? c : o;
				case Animator.ClipEvent e: return new Animator.ClipEvent { param = e.param, value = e.value, delay = e.delay, method = e.method, position = e.position, target = (Object)Remap(e.target, map) };
				case Array a:
					var copy = (Array)a.Clone();
					for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
					return copy;
				case IList l when value.GetType().IsGenericType:
					var list = (IList)Activator.CreateInstance(value.GetType());
					foreach (var item in l) list.Add(Remap(item, map));
					return list;
				// Other reference values, such as a serializable class instance or a Dictionary,
				// stay shared with the original; Unity gives the clone its own copy of a
				// serializable class and copies no Dictionary field.
				default: return value;
			}
		}
	}
}
