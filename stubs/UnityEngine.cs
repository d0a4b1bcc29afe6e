// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement and
// UnityEngine.EventSystems): not Unity itself, only the members the game's scripts call, plus what a
// host needs to run them (PlayerLoop, SceneManager.sceneBuilders, Input.SetAxis and Input.Press).
// Nothing is drawn or heard, and there is no collision: the host delivers triggers by SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference gives false here; in Unity a destroyed object also converts to
		/// false.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public static T FindObjectOfType<T>()
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>()
		{
			return PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool alive = true;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return alive && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool Kept
		{
			get { return kept || (transform.parent != null && transform.parent.gameObject.Kept); }
		}

		/// <summary>
		/// Activating calls Awake (where it has not run) and OnEnable at once on the behaviours that
		/// become active.
		/// </summary>
		public void SetActive(bool value)
		{
			// Deactivating calls no OnDisable here, unlike Unity.
			bool wasActive = activeInHierarchy;
			active = value;
			if (!wasActive && activeInHierarchy)
			{
				foreach (MonoBehaviour behaviour in ActiveInChildren<MonoBehaviour>().ToList())
				{
					behaviour.Wake();
				}
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity calls Awake and OnEnable as soon as a script is added to an active object;
			// here they wait for the next RunFrame.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			return ActiveInChildren<T>().FirstOrDefault();
		}

		IEnumerable<T> ActiveInChildren<T>()
		{
			return transform.Subtree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components).OfType<T>();
		}

		/// <summary>
		/// Calls the named method on every script of this object, enabled or not, with the value
		/// where the method takes one.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			// With no method of that name, this stub sends nothing and reports nothing, while
			// Unity's default options log an error for a message with no receiver.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, MonoBehaviour.Flags);
				if (method != null)
				{
					MonoBehaviour.Call(behaviour, method, method.GetParameters().Length == 1 ? new[] { value } : null);
				}
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return PlayerLoop.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool wasEnabled = isEnabled;
				isEnabled = value;
				MonoBehaviour behaviour = this as MonoBehaviour;
				if (!wasEnabled && value && behaviour != null && behaviour.awoken && gameObject.activeInHierarchy)
				{
					behaviour.Call("OnEnable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Calls the named method after the given seconds of scaled time, also while this behaviour
		/// is disabled; not once its scene has ended.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			PlayerLoop.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}

		public void CancelInvoke(string methodName)
		{
			PlayerLoop.invokes.RemoveAll(i => i.Item1 == this && i.Item2 == methodName);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (enabled)
			{
				Call("OnEnable");
			}
		}

		internal void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, Flags, null, Type.EmptyTypes, null);
			if (method != null)
			{
				Call(this, method, null);
			}
		}

		internal static void Call(MonoBehaviour behaviour, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				// The script's exception reaches the host and stops the run; Unity logs it and
				// goes on with the frame.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	/// <summary>
	/// The host's side of the stand-in: runs frames as Unity's player loop does.
	/// </summary>
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		/// <summary>
		/// One frame of the given length: Awake and OnEnable where they have not run, Start, Update,
		/// LateUpdate, bodies moved, then the Invokes that are due; keys pressed for it are released.
		/// </summary>
		public static void RunFrame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours(b => !b.awoken))
			{
				behaviour.Wake();
			}
			foreach (MonoBehaviour behaviour in Behaviours(b => b.awoken && b.enabled && !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (string message in new[] { "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour behaviour in Behaviours(b => b.started))
				{
					if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					{
						behaviour.Call(message);
					}
				}
			}
			// Bodies move once per frame, with no gravity, drag or collision; Unity steps them in
			// fixed updates and applies gravity by default.
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>().Where(b => !b.isKinematic))
			{
				body.transform.position += body.velocity * Time.deltaTime;
				body.transform.eulerAngles += body.angularVelocity * Time.deltaTime;
			}
			foreach (var due in invokes.Where(i => i.Item3 <= Time.time).OrderBy(i => i.Item3).ToList())
			{
				invokes.Remove(due);
				if (due.Item1.gameObject.alive)
				{
					due.Item1.Call(due.Item2);
				}
			}
			Input.down.Clear();
		}

		/// <summary>
		/// Ends every object, kept ones too, and the pending Invokes, and sets time and input back.
		/// </summary>
		public static void Reset()
		{
			objects.ForEach(g => g.alive = false);
			objects.Clear();
			invokes.Clear();
			Time.timeScale = 1;
			Time.time = 0;
			Input.axes.Clear();
			Input.down.Clear();
		}

		static List<MonoBehaviour> Behaviours(Func<MonoBehaviour, bool> which)
		{
			return Object.FindObjectsOfType<MonoBehaviour>().Where(which).ToList();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public Vector3 forward
		{
			get
			{
				double yaw = eulerAngles.y * Math.PI / 180, pitch = eulerAngles.x * Math.PI / 180;
				return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public void SetParent(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (Vector3.Distance(d, new Vector3()) > 0)
			{
				eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
			}
		}

		internal IEnumerable<Transform> Subtree()
		{
			return new[] { this }.Concat(children.SelectMany(c => c.Subtree()));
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

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>
	/// A rotation that keeps its Euler angles.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color32
	{
		public byte r, g, b, a;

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
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> down = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			// An axis that was never set reads 0 here; Unity throws for an axis not defined in its
			// input settings.
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		public static bool GetKeyDown(string name)
		{
			return down.Contains(name);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return down.Contains(buttonName);
		}

		/// <summary>The host holds an axis at a value until it sets another.</summary>
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		/// <summary>The host presses a key or button for the next frame.</summary>
		public static void Press(string name)
		{
			down.Add(name);
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			return values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force)
		{
			// The force is added straight to the velocity; Unity's default force mode divides it
			// by the mass and scales it by the physics step.
			velocity += force;
		}

		public void AddTorque(float x, float y, float z)
		{
			angularVelocity += new Vector3(x, y, z);
		}
	}

	public class Collider : Component
	{
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last played.</summary>
		public string state { get; private set; }

		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return floats.TryGetValue(propertyName, out float value) ? value : 0;
		}
	}

	public class Sprite : Object
	{
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
		}

		public static int GetQualityLevel()
		{
			return level;
		}
	}

	/// <summary>
	/// Opens nothing and quits nothing: keeps what was asked for the host, and prints it.
	/// </summary>
	public static class Application
	{
		public static string openedURL;
		public static bool quitAsked;

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			quitAsked = true;
			Console.WriteLine("Quit");
		}
	}

	/// <summary>
	/// Draws nothing: there is no renderer.
	/// </summary>
	public static class Gizmos
	{
		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}

	public class EllipsoidParticleEmitter : Component
	{
		public float maxEmission;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>The host's builder for each scene name.</summary>
		public static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		static Scene activeScene;

		/// <summary>
		/// Ends the open scene's objects, but those kept by DontDestroyOnLoad, and builds the named
		/// scene with the host's builder.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			// Ended objects get no OnDisable or OnDestroy call here, unlike in Unity.
			foreach (GameObject gameObject in PlayerLoop.objects.Where(g => !g.Kept).ToList())
			{
				gameObject.alive = false;
				PlayerLoop.objects.Remove(gameObject);
			}
			activeScene = new Scene { name = sceneName };
			// The new scene is built at once; Unity's LoadScene finishes loading it in the next
			// frame.
			sceneBuilders[sceneName]();
		}

		public static Scene GetActiveScene()
		{
			return activeScene;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}
