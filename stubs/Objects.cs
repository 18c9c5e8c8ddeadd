// Stand-in for Unity's object model (not Unity): game objects, components, transforms and the
// components the game's scripts use. The frame loop that drives them is Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		internal static bool Alive(Object o) => (object)o != null && !o.destroyed;
		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
		/// <summary>
		/// Only a GameObject can be cloned here, so passing a component fails the cast. Unity
		/// instead clones the component's whole object and returns the matching component.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.components.OfType<T>().Where(c => Alive(c) && (c as Component).gameObject.activeInHierarchy).ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, keep;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (!Engine.prefabMode) Engine.objects.Add(this);
		}

		void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			if (!Engine.prefabMode) Engine.components.Add(c);
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			self = value;
			if (value) Engine.Wake();
		}

		/// <summary>Public fields get Unity's serialized defaults; Awake runs at once on an active object.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			foreach (var f in typeof(T).GetFields())
				if (f.GetValue(c) == null && !f.IsStatic)
				{
					var t = f.FieldType;
					if (t == typeof(string)) f.SetValue(c, "");
					else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
					else if (t == typeof(GUIStyle) || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
				}
			Engine.Wake();
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default;
			var own = GetComponent(typeof(T));
			if (own != null) return (T)(object)own;
			foreach (var child in transform.kids)
			{
				var found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default;
		}

		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Renderer renderer => GetComponent<Renderer>();

		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		/// <summary>Unity 4's shorthand for the game object's active state.</summary>
		public bool active => go.activeInHierarchy;
		public Rigidbody2D rigidbody2D => go.rigidbody2D;
		public Renderer renderer => go.renderer;
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
	}

	/// <summary>position = parent position + localPosition; angles only, no matrices.</summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> kids = new List<Transform>();
		Transform par;
		Vector3 euler;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get => par == null ? localPosition : par.position + localPosition;
			set => localPosition = par == null ? value : value - par.position;
		}
		public Transform parent
		{
			get => par;
			set
			{
				var p = position;
				par?.kids.Remove(this);
				par = value;
				value?.kids.Add(this);
				position = p;
			}
		}
		public Quaternion localRotation { get => new Quaternion { euler = euler }; set => euler = value.euler; }
		public Quaternion rotation { get => new Quaternion { euler = eulerAngles }; set => euler = value.euler - (par == null ? Vector3.zero : par.eulerAngles); }
		/// <summary>
		/// Read-only in this stub, unlike Unity, where eulerAngles can also be set. Only Rotate and
		/// the rotation setters change the angles.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				var e = par == null ? euler : par.eulerAngles + euler;
				return new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
			}
		}
		public void Translate(Vector3 translation) => position += translation;
		public void Rotate(Vector3 eulers) => euler += eulers;
		/// <summary>
		/// Matches direct children by exact name only. A name holding slashes is not read as a
		/// path, unlike in Unity.
		/// </summary>
		public Transform Find(string name) => kids.FirstOrDefault(k => k.name == name);
		public int childCount => kids.Count;
		public IEnumerator GetEnumerator() => kids.ToList().GetEnumerator();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
		public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);
		public void StopAllCoroutines() => Engine.StopCoroutines(this, null);
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string method;
		internal IEnumerator routine;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum ForceMode2D { Force, Impulse }

	/// <summary>No simulation: velocity and gravity are kept but move nothing.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f, mass = 1f;
		/// <summary>
		/// The velocity changes at once: Force mode adds force times the frame time, divided by
		/// mass. Unity instead gathers forces and applies them in the next physics step.
		/// </summary>
		public void AddForce(Vector2 force, ForceMode2D mode) =>
			velocity += mode == ForceMode2D.Impulse ? force / mass : force * Time.fixedDeltaTime / mass;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1), offset;
		/// <summary>
		/// Built from this object's own localScale, with no rotation. Unity's collider bounds
		/// follow the inherited scale and the rotated box.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position + (Vector3)offset,
			new Vector3(size.x * Math.Abs(transform.localScale.x), size.y * Math.Abs(transform.localScale.y)));
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;
	}

	public static class Physics2D
	{
		/// <summary>The nearest box the ray enters; boxes holding the origin are left out.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			var d = direction / direction.magnitude;
			var hit = new RaycastHit2D();
			foreach (var box in Engine.Colliders())
			{
				Bounds b = box.bounds;
				float[] o = { origin.x, origin.y }, dir = { d.x, d.y }, min = { b.min.x, b.min.y }, max = { b.max.x, b.max.y };
				if (o[0] >= min[0] && o[0] <= max[0] && o[1] >= min[1] && o[1] <= max[1]) continue;
				float near = 0, far = distance;
				for (int i = 0; i < 2 && near <= far; i++)
				{
					if (Math.Abs(dir[i]) < 1e-9f)
					{
						if (o[i] < min[i] || o[i] > max[i]) far = -1;
						continue;
					}
					float t1 = (min[i] - o[i]) / dir[i], t2 = (max[i] - o[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && (hit.collider == null || near < hit.distance))
				{
					hit.collider = box;
					hit.distance = near;
				}
			}
			return hit;
		}
	}

	public class Renderer : Component
	{
		/// <summary>Placeholder sprites are one unit square, so the bounds follow the scale.</summary>
		public Bounds bounds => new Bounds(transform.position,
			new Vector3(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y), Math.Abs(transform.localScale.z)));
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
		public int sortingOrder;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}

	/// <summary>No audio output: playing a clip only prints its name.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, isPlaying;
		public void Play()
		{
			isPlaying = true;
			Engine.Print("sound " + clip?.name);
		}
		public void Stop() => isPlaying = false;
	}

	/// <summary>Art and sound are blank placeholders named after their Resources path.</summary>
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public byte[] bytes;
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Stand-in: ScoreManager imports this namespace and uses nothing from it.</summary>
	public interface ILocalUser { }
}
