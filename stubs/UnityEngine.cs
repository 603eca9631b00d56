// Stand-in for the Unity engine, the host that loads the game's scripts and does not run here.
// It holds the members the scripts call and plays the engine's own part: AddComponent runs Awake
// and OnEnable, Destroy runs OnDisable, and Engine.Frame() runs one frame of the player loop.
// Nothing is drawn, heard or collided: the physics part is Rigidbody velocity and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The player loop. Each frame is 0.02 s of unscaled time: Start for new behaviours, one
	/// FixedUpdate per 0.02 s of scaled time, Update, the coroutines that are due, LateUpdate.
	/// </summary>
	public static class Engine
	{
		public const float Step = 0.02f;
		internal static readonly List<GameObject> World = new List<GameObject>();
		internal static readonly List<Routine> Routines = new List<Routine>();
		static double time, fixedTime;
		static int frame;

		internal class Routine : Coroutine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public double ResumeAt;
			public int ResumeFrame;
		}

		public static void Frame(int count = 1)
		{
			for (int n = 0; n < count; n++)
			{
				frame++;
				time += Step * Time.timeScale;
				foreach (var b in Behaviours().Where(b => !b.started))
				{
					b.started = true;
					Call(b, "Start");
				}
				while (fixedTime + Step <= time + 1e-9)
				{
					fixedTime += Step;
					Time.deltaTime = Step;
					Broadcast("FixedUpdate");
					// Bodies move only by their velocity here, with no gravity or collisions,
					// whereas a non-kinematic Unity body also falls under gravity by default.
					foreach (var body in World.ToList().SelectMany(g => g.components.OfType<Rigidbody>()))
						if (!body.isKinematic)
							body.transform.position += body.velocity * Step;
				}
				Time.deltaTime = Step * Time.timeScale;
				Broadcast("Update");
				foreach (var r in Routines.ToList())
					if (frame >= r.ResumeFrame && time >= r.ResumeAt - 1e-6 && Routines.Contains(r))
						Advance(r);
				Broadcast("LateUpdate");
			}
		}

		internal static IEnumerable<MonoBehaviour> Behaviours()
		{
			return World.ToList().Where(g => g.active).SelectMany(g => g.components.ToList())
				.OfType<MonoBehaviour>().Where(b => !b.destroyed);
		}

		static void Broadcast(string method)
		{
			foreach (var b in Behaviours().Where(b => b.started))
				Call(b, method);
		}

		/// <summary>Calls a script's message method, public or not, when it has one that fits.</summary>
		internal static void Call(MonoBehaviour b, string method, params object[] args)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == args.Length)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awake)
			{
				b.awake = true;
				Call(b, "Awake");
			}
			Call(b, "OnEnable");
		}

		/// <summary>Runs a coroutine to its next yield; WaitForSeconds counts scaled time.</summary>
		internal static void Advance(Routine r)
		{
			Routines.Remove(r);
			if (!r.Body.MoveNext())
				return;
			var wait = r.Body.Current as WaitForSeconds;
			r.ResumeAt = wait == null ? 0 : time + wait.seconds;
			r.ResumeFrame = frame + 1;
			Routines.Add(r);
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Takes only a GameObject: a component argument fails the cast, whereas Unity keeps the
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		/// <summary>
		/// Destroys at once and calls no OnDestroy, whereas Unity waits until the end of the frame
		/// and then calls OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			var go = obj as GameObject;
			if (go != null)
			{
				Engine.World.Remove(go);
				foreach (var c in go.components.ToList())
					Destroy(c);
			}
			var b = obj as MonoBehaviour;
			if (b != null && !b.destroyed)
			{
				b.destroyed = true;
				Engine.Routines.RemoveAll(r => r.Owner == b);
				if (b.gameObject.active)
					Engine.Call(b, "OnDisable");
			}
		}
	}

	public class Coroutine
	{
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started, destroyed;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { Owner = this, Body = routine };
			Engine.Advance(r);
			return r;
		}

		public void StopCoroutine(Coroutine routine)
		{
			Engine.Routines.Remove((Engine.Routine)routine);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.World.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (active && c is MonoBehaviour)
				Engine.Wake((MonoBehaviour)(object)c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// An inactive object's scripts wait for activation to Awake, as in a scene, so that the
		/// start can fill their fields first.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
			{
				if (value)
					Engine.Wake(b);
				else
					Engine.Call(b, "OnDisable");
			}
		}

		/// <summary>
		/// An object with no receiver for the message passes silently, whereas Unity by default
		/// logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}
	}

	public class Transform : Component
	{
		Transform parentR;
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		/// <summary>
		/// Only the parent's position counts: its rotation and scale are ignored, unlike in Unity.
		/// </summary>
		public Vector3 position
		{
			get { return parentR == null ? localPosition : parentR.position + localPosition; }
			set { localPosition = parentR == null ? value : value - parentR.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentR; }
			set
			{
				var p = position;
				parentR = value;
				position = p;
			}
		}

		/// <summary>
		/// Angles only add up and are not wrapped into 0 to 360 as Unity's eulerAngles are.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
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

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
			velocity += force;
		}
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// No clip plays, so isPlaying stays true until Stop, whereas in Unity it turns false when
		/// a clip without loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static float GetFloat(string key, float defaultValue) { return prefs.TryGetValue(key, out object v) ? (float)v : defaultValue; }
		public static int GetInt(string key, int defaultValue) { return prefs.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Handheld
	{
		public static int vibrations;

		public static void Vibrate()
		{
			vibrations++;
			Console.WriteLine("Handheld vibrates (" + vibrations + ")");
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";

		/// <summary>
		/// Destroys what DontDestroyOnLoad did not keep; OnLevelWasLoaded gets the name read as a
		/// number (0 when it is none), there being no build settings here.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach (var go in Engine.World.ToList().Where(g => !g.kept))
				Object.Destroy(go);
			loadedLevelName = name;
			int.TryParse(name, out int level);
			foreach (var b in Engine.Behaviours())
				Engine.Call(b, "OnLevelWasLoaded", level);
		}

		public static void Quit()
		{
			foreach (var b in Engine.Behaviours())
				Engine.Call(b, "OnApplicationQuit");
			foreach (var go in Engine.World.ToList())
				Object.Destroy(go);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Yielding this resumes on the next frame after Update, whereas Unity resumes at the end of
	/// the same frame.
	/// </summary>
	public class WaitForEndOfFrame
	{
	}

	public class ExecuteInEditModeAttribute : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	// Empty: GooglePlayCon names the namespace and uses none of its types.
	internal class Namespace
	{
	}
}
