// Stand-in for the Unity engine, which can't be had here: only what the scripts and the example
// call. It renders nothing and runs no physics; the example host runs the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal float destroyAt = float.MaxValue;

		public static Object Instantiate(Object original)
		{
			// Unity's Instantiate clones the whole object with its components and a "(Clone)"
			// name; this stub makes a bare object with only the name and tag, and a component
			// argument fails the cast.
			GameObject copy = new GameObject(original.name);
			copy.tag = ((GameObject)original).tag;
			return copy;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			obj.destroyAt = Time.time + t;
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject>();
		public string tag;
		public bool activeSelf = true;
		public Transform transform = new Transform();
		List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			all.Add(this);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		public Component AddComponent(string className)
		{
			return Add((Component)Activator.CreateInstance(Type.GetType("UnityEngine." + className)));
		}

		Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// Unity throws for an undefined tag; this stub just returns the matches, possibly
			// none.
			return all.FindAll(g => g.activeSelf && g.tag == tag).ToArray();
		}

		public static GameObject Find(string name)
		{
			return all.Find(g => g.activeSelf && g.name == name);
		}

		// Calls the method of that name, private ones too, on each component; false when none has it.
		public bool SendMessage(string methodName, object value = null)
		{
			// Unity's SendMessage returns nothing and by default logs an error when no receiver
			// exists; this stub returns whether any component had the method and is silent
			// otherwise.
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m == null)
					continue;
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
				received = true;
			}
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 localPosition
		{
			set { position = parent == null ? value : parent.position + parent.rotation * value; }
		}

		public void Rotate(float x, float y, float z)
		{
			rotation = rotation * Quaternion.Euler(x, y, z);
		}

		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}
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

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		}

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// v + 2w(q × v) + 2q × (q × v), with q the vector part.
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius;
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 relativeForce;

		public void AddRelativeForce(float x, float y, float z)
		{
			relativeForce = relativeForce + new Vector3(x, y, z);
		}
	}

	public class Camera : Component
	{
	}

	public class Animation : Component
	{
		string clip;
		float playedAt;

		public void Play(string animation)
		{
			clip = animation;
			playedAt = Time.time;
		}

		public bool IsPlaying(string animation)
		{
			// Unity checks the clip's real length; here any clip counts as playing for one second
			// of Time.time after Play.
			return animation == clip && Time.time < playedAt + 1;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Console.WriteLine("sound " + oneShot.name);
		}
	}

	public enum KeyCode { A, D, W, S, UpArrow, DownArrow, LeftArrow, RightArrow, Space }

	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			// Unity's float Range can return max; NextDouble here stays below it.
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
