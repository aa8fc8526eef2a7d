// Stand-in for the Unity engine: runs frames, messages, coroutines and requests as the game expects; draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class SerializeField : Attribute
	{
	}

	public class Object
	{
		public virtual string name { get; set; }

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = go.Copy(map);
			foreach (Object part in map.Values)
				for (Type t = part.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(part);
						if (v is Array a)
						{
							v = a = (Array)a.Clone();
							for (int i = 0; i < a.Length; i++)
								a.SetValue(Remap(a.GetValue(i), map), i);
						}
						f.SetValue(part, Remap(v, map));
					}
			copy.name = go.name + "(Clone)";
			copy.transform.m_parent = null;
			Engine.roots.Add(copy.transform);
			Engine.Wake(copy);
			return map[original];
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			return v is Object o && map.TryGetValue(o, out Object copy) ? copy : v;
		}

		public static void Destroy(Object obj)
		{
			// A material or texture holds nothing to free here.
			if (obj is GameObject || obj is Component)
				Engine.destroyed.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}

		/// <summary>
		/// This is empty here, since no scene is ever loaded. Unity marks the object to survive
		/// scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.roots.Add(transform);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal GameObject Copy(Dictionary<Object, Object> map)
		{
			GameObject copy = (GameObject)Clone();
			map[this] = copy;
			copy.components = components.Select(c => (Component)(map[c] = c.Clone())).ToList();
			foreach (Component c in copy.components)
			{
				c.gameObject = copy;
				if (c is MonoBehaviour b)
					b.awoken = b.started = false;
			}
			copy.transform = (Transform)map[transform];
			copy.transform.children = transform.children.Select(c => c.gameObject.Copy(map).transform).ToList();
			return copy;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Wake(this);
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform child in transform)
				child.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Wake(this);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>(false).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}

		/// <summary>
		/// A method missing on every behaviour is silently ignored here, unlike Unity's default,
		/// which logs an error for a message with no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				Engine.Call(b, methodName, value);
		}

		/// <summary>
		/// Matches the bare name of the first active object in root order. Unlike Unity, a name
		/// containing slashes is not read as a path.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.roots.SelectMany(t => t.gameObject.GetComponentsInChildren<Transform>(false)).FirstOrDefault(t => t.name == name)?.gameObject;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				(m_parent == null ? Engine.roots : m_parent.children).Remove(this);
				m_parent = value;
				(m_parent == null ? Engine.roots : m_parent.children).Add(this);
				Engine.Wake(gameObject);
			}
		}

		/// <summary>
		/// World position: each parent scales, turns by its z angle and moves the point.
		/// </summary>
		public Vector3 position
		{
			get
			{
				// Only each parent's z angle turns the point here, while Unity applies full
				// rotation. For example, a parent with scale 2 and z 90 maps local (1, 0) to (0,
				// 2) before adding its own position.
				Vector3 p = localPosition;
				for (Transform t = m_parent; t != null; t = t.m_parent)
				{
					double a = t.localEulerAngles.z * Math.PI / 180;
					float x = p.x * t.localScale.x, y = p.y * t.localScale.y;
					p = new Vector3((float)(x * Math.Cos(a) - y * Math.Sin(a)), (float)(x * Math.Sin(a) + y * Math.Cos(a)), p.z * t.localScale.z) + t.localPosition;
				}
				return p;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			if (c.Next())
				Engine.coroutines.Add(c);
			return c;
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float until;
		internal int frame;

		internal bool Next()
		{
			try
			{
				if (!routine.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message);
				return false;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			until = wait == null ? 0 : Time.time + wait.seconds;
			frame = Engine.frame;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	/// <summary>
	/// The player loop: Frame runs one frame of the given length.
	/// </summary>
	public static class Engine
	{
		public static List<Transform> roots = new List<Transform>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static int frame;

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			frame++;
			MonoBehaviour[] behaviours = roots.ToList().SelectMany(t => t.gameObject.GetComponentsInChildren<MonoBehaviour>(false)).Where(b => b.enabled).ToArray();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy))
				Call(b, "Update", null);
			foreach (Coroutine c in coroutines.ToList())
				if (!c.owner.gameObject.activeInHierarchy || (c.frame < frame && Time.time >= c.until - 0.001f && !c.Next()))
					coroutines.Remove(c);
			Flush();
		}

		/// <summary>
		/// Ends the scene: every object is destroyed and every coroutine stopped.
		/// </summary>
		public static void Clear()
		{
			destroyed.AddRange(roots.Select(t => t.gameObject));
			Flush();
			coroutines.Clear();
		}

		static void Flush()
		{
			foreach (GameObject go in destroyed.ToList())
			{
				(go.transform.m_parent == null ? roots : go.transform.m_parent.children).Remove(go.transform);
				foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true).Where(b => b.awoken && !b.gameObject.destroyed))
					Call(b, "OnDestroy", null);
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
					t.gameObject.destroyed = true;
			}
			destroyed.Clear();
		}

		internal static void Wake(GameObject go)
		{
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(false).Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		/// <summary>
		/// Calls a message by name, private methods included; an exception is logged as Unity does.
		/// </summary>
		internal static void Call(MonoBehaviour target, string method, object arg)
		{
			for (Type t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method);
				if (m == null)
					continue;
				try
				{
					m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
				}
				catch (TargetInvocationException e)
				{
					Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				}
				return;
			}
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

		/// <summary>
		/// The unsigned angle in degrees, 0 to 180.
		/// </summary>
		public static float Angle(Vector2 from, Vector2 to)
		{
			double d = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			return d < 1e-15 ? 0f : (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / d, -1, 1)) * 180 / Math.PI);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one = new Vector3(1, 1, 1);
		public static Vector3 zero = new Vector3(0, 0, 0);
		public static Vector3 down = new Vector3(0, -1, 0);
		public static Vector3 right = new Vector3(1, 0, 0);

		public Vector3 normalized
		{
			get
			{
				float m = (float)Math.Sqrt(x * x + y * y + z * z);
				return m > 1e-5f ? this / m : zero;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public override string ToString()
		{
			return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity = new Quaternion();
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white = new Color(1, 1, 1, 1);
		public static Color clear = new Color(0, 0, 0, 0);
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static System.Random m_random = new System.Random();

		public static int Range(int min, int max)
		{
			return m_random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)m_random.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("error: " + message);
		}
	}

	/// <summary>
	/// A real HTTP GET, done when constructed; error is null on success.
	/// </summary>
	public class WWW
	{
		public string text;
		public string error;
		string m_url;

		/// <summary>
		/// The download finishes inside the constructor and blocks, unlike Unity's WWW, which runs
		/// asynchronously and is awaited by yielding it or polling isDone.
		/// </summary>
		public WWW(string url)
		{
			m_url = url;
			try
			{
				HttpResponseMessage response = new HttpClient().GetAsync(url).Result;
				text = Encoding.UTF8.GetString(response.Content.ReadAsByteArrayAsync().Result);
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		/// <summary>
		/// Only records the URL as the texture's name. Unity would decode the downloaded image into
		/// the texture.
		/// </summary>
		public void LoadImageIntoTexture(Texture2D tex)
		{
			tex.name = m_url;
		}
	}

	public enum TextureFormat
	{
		ARGB32
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name yields a new shader here, whereas Unity returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Texture2D mainTexture;

		/// <summary>
		/// The shader argument is dropped, so this material keeps no shader, unlike Unity's.
		/// </summary>
		public Material(Shader shader)
		{
		}
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Color32 color;
		}

		public int maxParticles = 1000;
		public Color startColor = Color.white;
		Particle[] m_particles = new Particle[0];

		public int GetParticles(Particle[] particles)
		{
			int n = Math.Min(particles.Length, m_particles.Length);
			Array.Copy(m_particles, particles, n);
			return n;
		}

		public void SetParticles(Particle[] particles, int size)
		{
			m_particles = particles.Take(size).ToArray();
		}
	}

	public class Collider2D : Component
	{
	}

	public class BoxCollider : Component
	{
		public bool isTrigger;
	}

	/// <summary>
	/// Orthographic, 800 by 480 pixels, 240 pixels to a world unit, looking at the world's origin.
	/// </summary>
	public class Camera : Component
	{
		/// <summary>
		/// The camera's own transform and settings are ignored. World origin maps to the screen
		/// centre (400, 240), and world (1, 0.5) maps to (640, 360).
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position * 240f + new Vector3(400f, 240f);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return (position - new Vector3(400f, 240f)) / 240f;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// There is no sound device: playing a clip only reports it.
	/// </summary>
	public class AudioSource : Component
	{
		public float pitch = 1f;

		public void PlayOneShot(AudioClip clip)
		{
			// Nothing is heard. A line such as "sound cash pitch 1.00" is written instead.
			Console.WriteLine("sound " + clip.name + " pitch " + pitch.ToString("0.00"));
		}
	}
}
