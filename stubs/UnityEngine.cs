// Stand-in for the Unity engine (UnityEngine), which can't run here: a plain scene of GameObjects and
// components with Unity's frame loop, holding only what the game's scripts, the example and the
// tests call. Awake runs the first time an object is active, Start before its first Update, Update
// each frame on active and enabled behaviours, Invoke on scaled time. PlayerPrefs live in memory.
// What a real engine would draw, play or open (animator triggers, sounds, scene loads, URLs, quit)
// is printed, and a line equal to the one before is not printed again, as Unity's console collapses
// it. Host is not Unity's: it plays the player's part for the example and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.scene.Where(o => o.activeInHierarchy).ToList())
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		// Copies the object's name, tag and place: the one prefab here is a blank placeholder.
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = source.transform.position;
			Host.Awaken(copy);
			return copy;
		}

		public static void Destroy(Object obj) { Host.Remove((GameObject)obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return Host.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		// A Transform added to an object replaces its own, as a RectTransform does in Unity.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			if (component is Transform) {
				components.Remove(transform);
				transform = component as Transform;
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = activeInHierarchy ? GetComponent<T>() : null;
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Host.Awaken(this);
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Call(behaviour, methodName);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.AddInvoke(this, methodName, time, repeatRate);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	// Positions and angles are kept in world space; only a RectTransform follows its parent.
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 angles;

		public virtual Vector3 position { get; set; }

		public Transform parent
		{
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = angles }; }
			set { angles = value.eulerAngles; }
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			eulerAngles = new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}

		static float Wrap(float degrees) { return (degrees % 360 + 360) % 360; }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;

		public override Vector3 position
		{
			get {
				Vector3 origin = parent == null ? new Vector3() : parent.position;
				return new Vector3(origin.x + anchoredPosition.x, origin.y + anchoredPosition.y, origin.z);
			}
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Holds the angles that Transform.rotation carries; no rotation maths is needed here.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Min(params float[] values) { return values.Min(); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Host.sceneIndex; } }
		public static string loadedLevelName { get { return Host.sceneNames[Host.sceneIndex]; } }

		public static void LoadLevel(string name) { Host.RequestLoad(Host.sceneNames.IndexOf(name), name); }
		public static void LoadLevel(int index) { Host.RequestLoad(index, "#" + index); }

		public static void Quit()
		{
			Debug.Log("application quit");
			Host.hasQuit = true;
		}

		public static void OpenURL(string url) { Debug.Log("open url: " + url); }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keyDown == key; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message); }
		public static void LogWarning(object message) { Host.Print(message); }
		public static void LogError(object message) { Host.Print(message); }
	}

	// Finds assets in the Resources folder beside the program; a prefab found comes back as a
	// GameObject of that name, outside the scene.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0) return null;
			GameObject prefab = new GameObject(path);
			Host.scene.Remove(prefab);
			return prefab;
		}
	}

	public class Sprite : Object { }

	public class Animator : Behaviour
	{
		public void SetTrigger(string name) { Debug.Log(gameObject.name + " animator: " + name); }
	}

	public class AudioSource : Behaviour
	{
		public void Play() { Debug.Log("sound: " + name); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	// The player's part: scenes registered in build order, loading, frames, keys and contacts.
	public static class Host
	{
		const float frameTime = 1f / 60;
		public static bool hasQuit;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> builders = new List<Action>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		internal static int sceneIndex = -1;
		static int pendingScene = -1;
		static bool building;
		static double time;
		internal static KeyCode? keyDown;
		static KeyCode? keyPressed;
		static string lastLine;

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
		}

		public static IEnumerable<GameObject> Objects { get { return scene; } }

		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			builders.Add(build);
		}

		// Clears the scenes, PlayerPrefs, time, the ads and the store, as a fresh start of the game.
		public static void Reset()
		{
			scene.Clear();
			sceneNames.Clear();
			builders.Clear();
			invokes.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			sceneIndex = pendingScene = -1;
			hasQuit = false;
			keyPressed = null;
			lastLine = null;
			Advertisements.Advertisement.initialized = false;
			Soomla.Store.StoreInventory.balances.Clear();
			Soomla.Store.SoomlaStore.Initialized = false;
		}

		public static void PressKey(KeyCode key) { keyPressed = key; }

		// Runs frames for that much real time, one frame at the least.
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
			for (int i = 0; i < frames; i++) Frame();
		}

		// B's collider enters or leaves A's trigger: both sides hear it, as in Unity. There is no
		// contact for a missing or disabled collider or an inactive object.
		public static bool Touch(GameObject a, GameObject b, bool enter)
		{
			Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
			if (colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled
				|| !a.activeInHierarchy || !b.activeInHierarchy) return false;
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			foreach (MonoBehaviour behaviour in a.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, message, colliderB);
			foreach (MonoBehaviour behaviour in b.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, message, colliderA);
			return true;
		}

		internal static void RequestLoad(int index, string name)
		{
			if (index < 0 || index >= builders.Count)
				Print("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			else
				pendingScene = index;
		}

		static void Frame()
		{
			if (pendingScene >= 0) LoadPendingScene();
			keyDown = keyPressed;
			keyPressed = null;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> behaviours = scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.started && Runs(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && Runs(behaviour)) Call(behaviour, "Update");
			foreach (Invocation invocation in invokes.Where(i => i.due <= time).ToList()) {
				if (invocation.repeat < 0) invokes.Remove(invocation);
				else invocation.due += invocation.repeat;
				Call(invocation.target, invocation.method);
			}
			keyDown = null;
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy && scene.Contains(behaviour.gameObject);
		}

		static void LoadPendingScene()
		{
			sceneIndex = pendingScene;
			pendingScene = -1;
			scene.Clear();
			invokes.Clear();
			Print("scene: " + sceneNames[sceneIndex]);
			building = true;
			builders[sceneIndex]();
			building = false;
			foreach (GameObject go in scene.Where(o => o.transform.parent == null).ToList()) Awaken(go);
		}

		internal static void Awaken(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
				if (!behaviour.awoken) {
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
		}

		internal static void Remove(GameObject go)
		{
			go.transform.parent = null;
			foreach (GameObject removed in scene.Where(o => o == go || IsBelow(o.transform, go.transform)).ToList()) {
				scene.Remove(removed);
				invokes.RemoveAll(i => i.target.gameObject == removed);
			}
		}

		static bool IsBelow(Transform t, Transform ancestor)
		{
			return t.parent != null && (t.parent == ancestor || IsBelow(t.parent, ancestor));
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, due = time + delay, repeat = repeat });
		}

		// Calls a script's method, private ones too; an exception is printed and play goes on, as in
		// Unity. Tells whether the script has that method.
		internal static bool Call(MonoBehaviour behaviour, string method, params object[] args)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) return false;
			try {
				info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		internal static void Print(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			if (line == lastLine) return;
			lastLine = line;
			Console.WriteLine(line);
		}
	}
}
