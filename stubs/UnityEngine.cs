// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members that src/ calls,
// plus Engine, the player loop that the host (example/) drives. No rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The player loop: the build list, the scene's objects, frames, key presses and scene loads.
	/// </summary>
	public static class Engine
	{
		public static string[] Scenes = new string[0];
		/// <summary>The host's callback that fills the scene of the given build index.</summary>
		public static Action<int> Fill;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, int> Prefs = new Dictionary<string, int>();
		public static bool Quit;
		public static int LoadedLevel;
		internal static int? pending;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static int frame;

		public static void Load(int index)
		{
			Objects.Clear();
			routines.Clear();
			pending = null;
			LoadedLevel = index;
			Fill(index);
		}

		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			var behaviours = Objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			// This stub only ever calls Start, Update and LateUpdate, with Start on the first
			// frame a script runs. Unlike Unity, it never calls Awake, OnEnable or FixedUpdate.
			foreach (var b in behaviours.Where(Runs).Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in behaviours.Where(b => b.started && Runs(b)))
				Call(b, "Update");
			// Routines keep stepping while their object is inactive in this stub. Unity stops a
			// GameObject's coroutines when it is deactivated.
			foreach (var r in routines.ToList())
			{
				if (!r.owner)
					routines.Remove(r);
				else if (r.frame != frame && (r.wait -= Time.deltaTime) <= 0)
					Step(r);
			}
			foreach (var b in behaviours.Where(b => b.started && Runs(b)))
				Call(b, "LateUpdate");
			keys.Clear();
			if (pending.HasValue)
				Load(pending.Value);
		}

		/// <summary>Runs frames of 1/60 s for the given seconds.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds * 60); n > 0 && !Quit; n--)
				Frame(1f / 60);
		}

		/// <summary>Presses and releases a key within one frame.</summary>
		public static void Press(KeyCode key)
		{
			keys.Add(key);
			Frame(1f / 60);
		}

		static bool Runs(MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeSelf;
		}

		/// <summary>Calls a method by name, whatever its access; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Call(Component target, string name, params object[] args)
		{
			var method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			var result = method?.Invoke(target, args);
			if (result is IEnumerator routine && target is MonoBehaviour owner)
				owner.StartCoroutine(routine);
		}

		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float wait;
		}
	}

	public class Object
	{
		internal bool destroyed;
		public string name;
		internal virtual bool alive { get { return !destroyed; } }

		public static void Destroy(Object obj)
		{
			// This stub ignores a component passed to Destroy and removes a GameObject at once.
			// Unity also destroys components, and does so after the current Update loop.
			var go = obj as GameObject;
			if (go == null)
				return;
			go.destroyed = true;
			Engine.Objects.Remove(go);
		}

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && obj.alive;
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public void SetActive(bool value)
		{
			// Only the flag changes in this stub. Unity also calls OnEnable or OnDisable.
			activeSelf = value;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public void SendMessage(string methodName, object value)
		{
			// A component without the method is skipped silently here. Unity's SendMessage by
			// default logs an error when nothing receives it, and sends only to MonoBehaviours.
			foreach (var component in GetComponents<Component>())
				Engine.Call(component, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal override bool alive { get { return gameObject.alive; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		Vector3 angles;
		public Vector3 position;

		/// <summary>Read back in 0..360, as the engine does.</summary>
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360)); }
		}

		public void LookAt(Transform target)
		{
			LookAt(target, Vector3.up);
		}

		/// <summary>Turns the forward (z) axis toward the target; the roll stays 0.</summary>
		public void LookAt(Transform target, Vector3 worldUp)
		{
			var d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3(-Mathf.Atan2Deg(d.y, flat), Mathf.Atan2Deg(d.x, d.z), 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield now, and on from there in the frames after.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			Engine.Step(r);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	/// <summary>No sound device here: Play does nothing.</summary>
	public class AudioSource : Behaviour
	{
		public void Play()
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>A rotation kept as its Euler angles, applied z, then x, then y, as the engine does.</summary>
	public struct Quaternion
	{
		Vector3 angles;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { angles = new Vector3(x, y, z) };
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double x = q.angles.x * Math.PI / 180, y = q.angles.y * Math.PI / 180, z = q.angles.z * Math.PI / 180;
			double x1 = v.x * Math.Cos(z) - v.y * Math.Sin(z), y1 = v.x * Math.Sin(z) + v.y * Math.Cos(z), z1 = v.z;
			double y2 = y1 * Math.Cos(x) - z1 * Math.Sin(x), z2 = y1 * Math.Sin(x) + z1 * Math.Cos(x);
			return new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(z2 * Math.Cos(y) - x1 * Math.Sin(y)));
		}
	}

	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return a > b ? a : b;
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360);
			if (delta > 180)
				delta -= 360;
			return a + delta * Math.Clamp(t, 0, 1);
		}

		internal static float Repeat(float t, float length)
		{
			return t - (float)Math.Floor(t / length) * length;
		}

		internal static float Atan2Deg(float y, float x)
		{
			return (float)(Math.Atan2(y, x) * 180 / Math.PI);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			int value;
			return Engine.Prefs.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Engine.Prefs[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Engine.Prefs.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Engine.Prefs.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.LoadedLevel; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(Engine.Scenes, name);
			if (index < 0)
				Debug.Log("Scene '" + name + "' is not in the build list");
			else
				LoadLevel(index);
		}

		public static void Quit()
		{
			Engine.Quit = true;
		}

		/// <summary>There is no browser here: prints the address.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>A key pressed with Engine.Press is down and up in that one frame.</summary>
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
