// Stand-in for the Unity engine: only what the scripts call, and the frame that plays a scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		public float a;
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public enum KeyCode { Space, Return }

	public enum ForceMode { VelocityChange }

	public static class Mathf
	{
		public static float Sin(float f) => (float)Math.Sin(f);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		// Game time: the sum of deltaTime
		public static float time;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> _held = new HashSet<KeyCode>(), _last = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => _held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => _held.Contains(key) && !_last.Contains(key);
	}

	public static class GUILayout
	{
		// The value the player drags the slider to on this frame, if any
		public static float? dragTo;

		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }

		public static float HorizontalSlider(float value, float leftValue, float rightValue)
		{
			return dragTo.HasValue ? Math.Clamp(dragTo.Value, leftValue, rightValue) : value;
		}
	}

	public static class Application
	{
		// The levels in the build, each a name with what builds its scene
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName;
		internal static string _pending;

		public static bool CanStreamedLevelBeLoaded(string name) => levels.ContainsKey(name);
		public static void LoadLevel(string name) => _pending = name;
	}

	public static class Resources
	{
		// The assets, by path
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// A path that is not among the assets throws KeyNotFoundException here, where Unity's
		/// Resources.Load gives null.
		/// </summary>
		public static Object Load(string path) => assets[path];
	}

	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored here and only a GameObject can be copied, whereas Unity
			// applies the rotation and copies any Object.
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy._components = from._components.Select(c => c.Copy(copy)).ToList();
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// This removes the object at once and only takes a GameObject, whereas Unity destroys at
		/// the end of the frame and also accepts components.
		/// </summary>
		public static void Destroy(Object obj) => Engine.scene.Remove((GameObject)obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> _components = new List<Component>();
		internal bool _awake;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			_components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => _components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag);

		// Calls the method of that name, public or not, on each MonoBehaviour
		public void SendMessage(string methodName, object value)
		{
			// A behaviour without the method is skipped silently, unlike Unity's default
			// SendMessage, which logs an error when nothing receives it.
			foreach (MonoBehaviour behaviour in _components.OfType<MonoBehaviour>().ToArray())
			{
				behaviour.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component Copy(GameObject to)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = to;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		// The repeated calls, each making its call when due
		internal static List<Action> _repeats = new List<Action>();

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			float next = Time.time + time;
			_repeats.Add(() =>
			{
				if (Time.time >= next)
				{
					next += repeatRate;
					Call(methodName, null);
				}
			});
		}

		internal void Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Nothing turns: the x axis
		public Vector3 right => new Vector3(1, 0, 0);
	}

	public class Material
	{
		public Color color = new Color { a = 1 };
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		internal bool _seen;

		internal override Component Copy(GameObject to)
		{
			Renderer copy = (Renderer)base.Copy(to);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal HashSet<Collider> _touching = new HashSet<Collider>();

		// Whether the boxes, the position plus or minus half the localScale, overlap
		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			Vector3 reach = (transform.localScale + other.transform.localScale) * 0.5f;
			return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			transform.position += motion;
			// Only a downward move is undone here, and only when it ends overlapping a solid
			// collider; Unity's CharacterController blocks motion in every direction.
			isGrounded = motion.y < 0 && Engine.scene.Any(o => o.collider != null && o.collider != this
				&& o.collider.enabled && !o.collider.isTrigger && Overlaps(o.collider));
			if (isGrounded)
			{
				// The downward part is not made
				transform.position -= new Vector3(0, motion.y, 0);
			}
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// This is never read here, so bodies do not fall; in Unity, a body with useGravity set
		/// falls.
		/// </summary>
		public bool useGravity;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
	}

	// Plays the engine's part: the loaded scene, a frame at a time
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();

		public static void Frame(float seconds, params KeyCode[] keys)
		{
			if (Application._pending != null)
			{
				scene.Clear();
				MonoBehaviour._repeats.Clear();
				Application.loadedLevelName = Application._pending;
				Application._pending = null;
				Application.levels[Application.loadedLevelName]();
			}
			Input._last = Input._held;
			Input._held = new HashSet<KeyCode>(keys);
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			GameObject[] fresh = scene.Where(o => !o._awake).ToArray();
			foreach (GameObject o in fresh)
			{
				o._awake = true;
				o.SendMessage("Awake", null);
			}
			Send(fresh, "Start");

			foreach (GameObject o in scene)
			{
				Rigidbody body = o.GetComponent<Rigidbody>();
				if (body != null)
				{
					o.transform.position += body.velocity * Time.deltaTime;
				}
			}

			// Trigger enter: the boxes that overlap now and did not the frame before
			Collider[] colliders = scene.Select(o => o.collider).Where(c => c != null).ToArray();
			List<Collider[]> entered = new List<Collider[]>();
			foreach (Collider c in colliders)
			{
				// Any two enabled overlapping colliders count here, solid or trigger, without a
				// Rigidbody; in Unity, OnTriggerEnter needs a trigger in the pair.
				HashSet<Collider> touching = new HashSet<Collider>(colliders.Where(o => o != c && c.enabled && o.enabled && c.Overlaps(o)));
				entered.AddRange(touching.Except(c._touching).Select(o => new[] { c, o }));
				c._touching = touching;
			}
			foreach (Collider[] pair in entered)
			{
				pair[0].gameObject.SendMessage("OnTriggerEnter", pair[1]);
			}

			Send(scene.ToArray(), "Update");
			foreach (Action repeat in MonoBehaviour._repeats.ToArray())
			{
				repeat();
			}
			Send(scene.ToArray(), "LateUpdate");

			// Seen while within 20 of the camera's x
			GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
			foreach (GameObject o in scene.Where(o => camera != null && o.renderer != null).ToArray())
			{
				bool seen = Math.Abs(o.transform.position.x - camera.transform.position.x) <= 20;
				if (o.renderer._seen && !seen)
				{
					o.SendMessage("OnBecameInvisible", null);
				}
				o.renderer._seen = seen;
			}
			Send(scene.ToArray(), "OnGUI");
		}

		static void Send(GameObject[] objects, string methodName)
		{
			foreach (GameObject o in objects)
			{
				o.SendMessage(methodName, null);
			}
		}
	}
}
