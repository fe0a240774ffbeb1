// Stand-in for the Unity engine's built-in components and assets: renderers and materials, meshes,
// light, rigidbody, colliders (world boxes for the trigger callbacks), the Animator with the clip
// events a scene attaches, audio (plays nothing) and the camera. No rendering, no physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		[NonSerialized] Dictionary<string, Color> namedColors = new Dictionary<string, Color>();
		public Color GetColor(string name) => namedColors.TryGetValue(name, out var c) ? c : Color.black;
		public void SetColor(string name, Color value) => namedColors[name] = value;
		public void EnableKeyword(string keyword) { }
		public Material(Material source) { name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset; namedColors = new Dictionary<string, Color>(source.namedColors); }
		public Material(string name = "Material") { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int realtimeLightmapIndex = -1;
		public Material sharedMaterial = new Material();
		[NonSerialized] bool ownMaterial;
		/// <summary>The renderer's own copy of its material, made on first use, as in Unity.</summary>
		public Material material
		{
			get { if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }; ownMaterial = true; } return sharedMaterial; }
			set { sharedMaterial = value; ownMaterial = true; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }

	public class Mesh : Object
	{
		public void CombineMeshes(CombineInstance[] combine) { }
	}
	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}
	public class MeshFilter : Component
	{
		public Mesh sharedMesh = new Mesh();
		public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public enum ForceMode { Impulse }
	public class Rigidbody : Component
	{
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode) { }
	}

	/// <summary>A box of the object's world scale around its position (its world bounds): what the trigger callbacks test.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal (Vector3, Vector3) Bounds()
		{
			var m = transform.localToWorldMatrix;
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = min * -1;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = m.MultiplyPoint(new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
			return (min, max);
		}
	}

	public struct AnimatorStateInfo { }

	public class ScriptableObject : Object { }

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		internal void Call(string message, Animator animator)
		{
			if (message == "OnStateExit") OnStateExit(animator, new AnimatorStateInfo(), 0);
			else OnStateEnter(animator, new AnimatorStateInfo(), 0);
		}
	}

	/// <summary>Bool parameters, and what the controller's clips did, attached by the scene: "when bool B becomes V
	/// (or, with no B, when the animator starts), after T seconds call method M on O" (animation events and state
	/// machine behaviours), and the local position and scale its clips hold the object at.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, bool> defaults = new Dictionary<string, bool>();
		internal class ClipEvent { public string param, method; public bool value; public float delay; public Object target; public Vector3 position; }
		List<ClipEvent> clipEvents = new List<ClipEvent>();
		internal bool holds;
		internal Vector3 heldPosition, heldScale;

		/// <summary>Scene setup: the clips keep the object at this local position and scale while it is active.</summary>
		public void Hold(Vector3 localPosition, Vector3 localScale) { holds = true; heldPosition = localPosition; heldScale = localScale; }
		internal void Pose()
		{
			if (!holds) return;
			transform.localPosition = heldPosition;
			transform.localScale = heldScale;
		}

		public void SetBool(string name, bool value)
		{
			if (GetBool(name) == value || !gameObject.activeInHierarchy) return;
			bools[name] = value;
			Play(name, value);
		}
		internal void Play(string name, bool value = false)
		{
			foreach (var e in clipEvents.Where(e => e.param == name && e.value == value))
				Engine.invokes.Add(new Engine.Call { at = Time.time + e.delay, animator = this, clip = e });
		}
		/// <summary>Plays a clip's event when its time comes, unless the animator has left that state since.</summary>
		internal void Fire(ClipEvent e)
		{
			if (!gameObject.activeInHierarchy || (e.param != null && GetBool(e.param) != e.value)) return;
			if (e.method == null) ((Transform)e.target).localPosition = e.position;
			else if (e.target is StateMachineBehaviour s) Engine.Guard(s, e.method, () => s.Call(e.method, this));
			else Engine.Send(e.target, e.method);
		}
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) ? v : defaults.TryGetValue(name, out v) && v;
		/// <summary>Scene setup: a parameter's value in the controller, before any SetBool and after a rewind.</summary>
		public void Default(string name, bool value) => defaults[name] = value;

		/// <summary>Scene setup: when bool param becomes value (param null: when the animator starts), after delay
		/// seconds, call method on target (a component, or a StateMachineBehaviour that gets this animator).</summary>
		public void OnBool(string param, bool value, float delay, Object target, string method) => clipEvents.Add(new ClipEvent { param = param, value = value, delay = delay, target = target, method = method });
		/// <summary>Scene setup: when bool param becomes value, after delay seconds, the clip puts target at localPosition.</summary>
		public void OnBool(string param, bool value, float delay, Transform target, Vector3 localPosition) => clipEvents.Add(new ClipEvent { param = param, value = value, delay = delay, target = target, position = localPosition });

		internal void Rewind()
		{
			bools.Clear();
			Engine.invokes.RemoveAll(c => c.animator == this);
		}
	}

	/// <summary>The legacy animation component; plays nothing.</summary>
	public class Animation : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) { }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public Color backgroundColor = Color.black;
		public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}
}
