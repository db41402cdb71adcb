// A plain stand-in for the Unity engine, not the engine: only the members that the scripts of src/
// call, and the few that a host needs to build a scene and run its frames (Engine, Resources.Add,
// Input.button). No rendering, no gravity, no collisions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || (object)b == null)
			{
				return ((object)a == null || a.destroyed) && ((object)b == null || b.destroyed);
			}
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and a component passed in throws on this cast;
			// Unity's Instantiate also accepts a component and copies its object.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			foreach (Component comp in source.components.Skip(1))
			{
				Component clone = (Component)comp.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour)
				{
					((MonoBehaviour)clone).started = false;
				}
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Destruction takes effect at once here, so the object compares equal to null for the
			// rest of the frame; Unity delays it until after the current Update loop.
			obj.destroyed = true;
			Engine.objects.Remove(obj as GameObject);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.objects.SelectMany(o => o.components.Prepend<Object>(o)).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Rigidbody2D rigidbody2D
		{
			get { return (Rigidbody2D)GetComponent(typeof(Rigidbody2D)); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake runs here, and Start waits for the first message Engine sends; Unity calls
			// Awake inside AddComponent.
			T comp = new T();
			comp.gameObject = this;
			components.Add(comp);
			return comp;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component[] GetComponents(Type type)
		{
			return components.Where(type.IsInstanceOfType).ToArray();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag gives null in this stub, unlike Unity, which throws for a tag that
			// is not defined.
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return gameObject.rigidbody2D; }
		}

		public GUIText guiText
		{
			get { return (GUIText)GetComponent(typeof(GUIText)); }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component[] GetComponents(Type type)
		{
			return gameObject.GetComponents(type);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;

		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x / mass * Engine.fixedStep, velocity.y + force.y / mass * Engine.fixedStep);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size;

		internal bool Holds(Vector3 point)
		{
			Vector3 centre = transform.position;
			return Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2 && Math.Abs(point.z - centre.z) <= size.z / 2;
		}
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class Camera
	{
		public static Camera main = new Camera();

		// One screen unit is one world unit.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// The button that the host holds down: 0 left, 1 right, -1 none.
		public static int button = -1;
		internal static int lastButton = -1;

		public static bool GetMouseButton(int which)
		{
			return button == which;
		}

		public static bool GetMouseButtonDown(int which)
		{
			return button == which && lastButton != which;
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Clamp(float value, float min, float max)
		{
			// Math.Clamp throws when min is above max, unlike Unity's Mathf.Clamp, which does not.
			return Math.Clamp(value, min, max);
		}
	}

	public static class Random
	{
		static System.Random source = new System.Random();

		public static float value
		{
			// NextDouble never returns 1, while Unity's Random.value can.
			get { return (float)source.NextDouble(); }
		}

		public static float Range(float min, float max)
		{
			return min + value * (max - min);
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		// Takes the object out of the scene and keeps it as a prefab under its name.
		public static void Add(GameObject prefab)
		{
			Engine.objects.Remove(prefab);
			prefabs[prefab.name] = prefab;
		}

		public static Object Load(string name)
		{
			GameObject prefab;
			return prefabs.TryGetValue(name, out prefab) ? prefab : null;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y); }
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	/// <summary>
	/// The scene and its frame loop, the part of the engine that a host drives.
	/// </summary>
	public static class Engine
	{
		internal const float fixedStep = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		static HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)>();

		// Empties the scene, the prefabs and the mouse.
		public static void Clear()
		{
			objects.Clear();
			Resources.prefabs.Clear();
			inside.Clear();
			Input.button = Input.lastButton = -1;
		}

		// One frame: FixedUpdate of every behaviour and a physics step, fixedSteps times (none in a
		// frame rendered between steps), then Update and LateUpdate of every behaviour.
		public static void Frame(int fixedSteps = 1)
		{
			for (int step = 0; step < fixedSteps; step++)
			{
				Step();
			}
			SendAll("Update");
			SendAll("LateUpdate");
			Input.lastButton = Input.button;
		}

		static void Step()
		{
			SendAll("FixedUpdate");
			foreach (Rigidbody2D body in Object.FindObjectsOfType(typeof(Rigidbody2D)))
			{
				Vector3 pos = body.transform.position;
				body.transform.position = new Vector3(pos.x + body.velocity.x * fixedStep, pos.y + body.velocity.y * fixedStep, pos.z);
			}
			Collider[] colliders = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().ToArray();
			foreach (Collider trigger in colliders.Where(c => c.isTrigger))
			{
				foreach (Collider other in colliders.Where(c => c.gameObject != trigger.gameObject && !c.gameObject.destroyed))
				{
					if (trigger.Holds(other.transform.position))
					{
						inside.Add((trigger, other));
					}
					else if (inside.Remove((trigger, other)))
					{
						Send(trigger.gameObject, "OnTriggerExit", other);
					}
				}
			}
		}

		static void SendAll(string message)
		{
			foreach (GameObject obj in objects.ToArray())
			{
				Send(obj, message);
			}
		}

		// Calls the message on each behaviour of the object, public or private, after its Start.
		static void Send(GameObject obj, string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in obj.GetComponents(typeof(MonoBehaviour)))
			{
				if (obj.destroyed)
				{
					return;
				}
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
				Call(behaviour, message, args);
			}
		}

		static void Call(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
