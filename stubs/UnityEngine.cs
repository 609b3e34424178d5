// Stand-in for the Unity engine: only the members the scripts call, and Engine, a plain player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity clones the whole hierarchy. This copies only the root's non-Transform
			// components, each by MemberwiseClone, so reference fields stay shared and child
			// objects are not copied.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			foreach (Component component in source.components.Skip(1))
			{
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return original is GameObject ? clone : clone.components.Find(c => c.GetType() == original.GetType());
		}

		/// <summary>
		/// Only a GameObject is accepted here, while Unity also destroys a single component or
		/// asset; anything else fails the cast. The removal waits for the next timer pass of
		/// Engine.Step.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) => Engine.Later(t, (GameObject)obj, () => Engine.Remove((GameObject)obj));

		public static void DestroyObject(Object obj) => Destroy(obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public Transform transform => (Transform)components[0];

		/// <summary>
		/// Unity also sends OnEnable or OnDisable here; this only flips the flag.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) => Engine.scene.Find(g => g.activeSelf && g.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();

		public Collider collider => gameObject.GetComponent<Collider>();
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// Unlike Unity's property, this is a plain field. Setting it moves nothing and leaves
		/// position a world position; it only links objects for Remove and DetachChildren.
		/// </summary>
		public Transform parent;

		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 forward => rotation * new Vector3(0f, 0f, 1f);

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void DetachChildren()
		{
			foreach (GameObject child in Engine.scene.Where(g => g.transform.parent == this))
			{
				child.transform.parent = null;
			}
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Writes straight to the console, while Unity's print goes through Debug.Log.
		/// </summary>
		public static void print(object message) => Console.WriteLine(message);

		public void Invoke(string methodName, float time) => Engine.Later(time, gameObject, () => Engine.Send(this, methodName));
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public static class Physics
	{
		// There is no physics here, so there is nothing to ignore.
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0f, 0f);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt(Dot(a - b, a - b));

		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			float from = Distance(current, default(Vector3));
			float to = Distance(target, default(Vector3));
			Vector3 a = current * (1f / from);
			Vector3 b = target * (1f / to);
			float cos = Dot(a, b);
			Vector3 direction = b;
			if (Math.Acos(Math.Clamp(cos, -1f, 1f)) > maxRadiansDelta)
			{
				Vector3 side = b - a * cos;
				side = side * (1f / Distance(side, default(Vector3)));
				direction = a * Mathf.Cos(maxRadiansDelta) + side * Mathf.Sin(maxRadiansDelta);
			}
			return direction * (from + Math.Clamp(to - from, -maxMagnitudeDelta, maxMagnitudeDelta));
		}

		static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	}

	// Unity's axes: left-handed, y up, z forward; Euler angles turn z, then x, then y.
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2f;
			return v + t * q.w + Cross(u, t);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float sinX = 2f * (w * x - y * z);
				return new Vector3(Degrees(Math.Asin(Math.Clamp(sinX, -1f, 1f))), Degrees(Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y))), Degrees(Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z))));
			}
		}

		public static Quaternion Euler(Vector3 euler)
		{
			Vector3 half = euler * ((float)Math.PI / 360f);
			float cx = Mathf.Cos(half.x), sx = Mathf.Sin(half.x), cy = Mathf.Cos(half.y), sy = Mathf.Sin(half.y), cz = Mathf.Cos(half.z), sz = Mathf.Sin(half.z);
			return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			float flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler(new Vector3(-Mathf.Atan2(forward.y, flat), Mathf.Atan2(forward.x, forward.z), 0f) * (180f / (float)Math.PI));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = cos < 0f ? -1f : 1f;
			double angle = Math.Acos(Math.Min(1f, cos * sign));
			double sin = Math.Sin(angle);
			float wa = sin < 1e-6 ? 1f - t : (float)(Math.Sin((1f - t) * angle) / sin);
			float wb = sign * (sin < 1e-6 ? t : (float)(Math.Sin(t * angle) / sin));
			return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		static float Degrees(double radians) => (float)((radians * 180.0 / Math.PI + 360.0) % 360.0);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180f;

		public const float Rad2Deg = 1f / Deg2Rad;

		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

		public static float Cos(float f) => (float)Math.Cos(f);

		public static float Sin(float f) => (float)Math.Sin(f);
	}

	public static class Time
	{
		public static float time;

		public static float deltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1000 by 600 rather than the real window size, so screen layouts come out the
		/// same on every run.
		/// </summary>
		public static int width = 1000;

		public static int height = 600;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		// The stand-in renderer: one line for each texture drawn.
		public static void DrawTexture(Rect position, Texture image) => Console.WriteLine($"draw {image.name} at ({position.x:0.#}, {position.y:0.#}) size {position.width:0.#}x{position.height:0.#}");
	}

	// The stand-in's own player loop, not Unity's API: a scene plays by calling Step once a frame.
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();

		static List<(float time, GameObject owner, Action action)> pending = new List<(float, GameObject, Action)>();

		static HashSet<Component> started = new HashSet<Component>();

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (Component component in Live())
			{
				// Awake and Start are both sent on the first Step that sees a component, whereas
				// Unity sends Awake as soon as an active object is created.
				if (started.Add(component))
				{
					Send(component, "Awake");
					Send(component, "Start");
				}
			}
			foreach (Component component in Live())
			{
				Send(component, "Update");
			}
			for (int i = 0; i < pending.Count; i++)
			{
				(float time, GameObject owner, Action action) call = pending[i];
				if (call.time <= Time.time)
				{
					pending.RemoveAt(i--);
					if (scene.Contains(call.owner))
					{
						call.action();
					}
				}
			}
			foreach (Component component in Live())
			{
				Send(component, "OnGUI");
			}
		}

		public static void Clear()
		{
			scene.Clear();
			pending.Clear();
			started.Clear();
			Time.time = 0f;
		}

		internal static void Later(float time, GameObject owner, Action action) => pending.Add((Time.time + time, owner, action));

		internal static void Send(Component component, string message) => component.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);

		internal static void Remove(GameObject gameObject)
		{
			scene.Remove(gameObject);
			foreach (GameObject child in scene.Where(g => g.transform.parent == gameObject.transform).ToList())
			{
				Remove(child);
			}
		}

		static List<Component> Live() => scene.Where(g => g.activeSelf).SelectMany(g => g.components).ToList();
	}
}
