// Stand-in for the Unity engine: the 4.x UnityEngine API that City Driving's scripts call, written
// from those calls. A scene of game objects and components, the frame loop that calls the scripts'
// Awake, Start, Update, Invoke and coroutines, scene loading, PlayerPrefs kept in a text file, and the
// input that the host sets. There is no renderer, physics or sound: the values are only kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// The host's side of the engine: the scene's root objects, the frames and the scene loads.
	public static class Engine {
		public class Timer {
			public MonoBehaviour owner;
			public string name;
			public float time;
			public IEnumerator routine;
		}

		public static readonly List<GameObject> roots = new List<GameObject>();
		public static readonly List<GameObject> kept = new List<GameObject>();
		public static readonly List<Timer> timers = new List<Timer>();
		public static Action<MonoBehaviour> inspector;
		public static Action<string> sceneBuilder;
		public static string levelToLoad;

		public static void Reset(){
			roots.Clear();
			kept.Clear();
			timers.Clear();
			levelToLoad = null;
			Time.time = 0;
			AndroidJavaObject.isSignedIn = false;
			AndroidJavaObject.hasExited = false;
		}

		// One frame; true when it ended with a scene load.
		public static bool Frame(float deltaTime){
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour script in Scripts()) {
				if (!script.started) {
					script.started = true;
					script.Send("Start");
				}
			}
			foreach (MonoBehaviour script in Scripts()) {
				if (script.started) {
					script.Send("Update");
				}
			}
			foreach (Timer timer in timers.Where(t => t.time <= Time.time).ToList()) {
				if (timers.Remove(timer)) {
					if (timer.routine == null) {
						timer.owner.Send(timer.name);
					} else {
						Resume(timer);
					}
				}
			}
			Input.keysDown.Clear();
			Input.buttonDown = Input.buttonUp = -1;
			if (levelToLoad == null) {
				return false;
			}
			string level = levelToLoad;
			levelToLoad = null;
			roots.RemoveAll(root => !kept.Contains(root));
			timers.RemoveAll(t => !roots.Contains(t.owner.transform.root.gameObject));
			Application.loadedLevelName = level;
			sceneBuilder(level);
			return true;
		}

		// The scripts of the active objects, parents before children.
		public static List<MonoBehaviour> Scripts(){
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject root in roots.ToList()) {
				Collect(root.transform, scripts);
			}
			return scripts;
		}

		static void Collect(Transform transform, List<MonoBehaviour> scripts){
			if (transform.gameObject.activeSelf) {
				scripts.AddRange(transform.gameObject.components.OfType<MonoBehaviour>());
				foreach (Transform child in transform.children.ToList()) {
					Collect(child, scripts);
				}
			}
		}

		internal static void Resume(Timer timer){
			bool running;
			try {
				running = timer.routine.MoveNext();
			} catch (Exception e) {
				Debug.Log(e);
				running = false;
			}
			if (running) {
				WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
				timer.time = Time.time + (wait == null ? 0 : wait.seconds);
				timers.Add(timer);
			}
		}
	}

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Unity copies the original's components and children into the clone. This stub returns
		/// only a blank object with the clone name, position and rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Unity also accepts a component here and keeps that component's object. This stub casts
		/// to GameObject, so passing a component throws InvalidCastException.
		/// </summary>
		public static void DontDestroyOnLoad(Object target){
			Engine.kept.Add((GameObject)target);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Calls a method of the script by name, private ones too; false when it has none.
		internal bool Send(string methodName, object value = null){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return false;
			}
			try {
				object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator) {
					Engine.Resume(new Engine.Timer { owner = this, name = methodName, routine = (IEnumerator)result });
				}
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
			return true;
		}

		public void Invoke(string methodName, float time){
			Engine.timers.Add(new Engine.Timer { owner = this, name = methodName, time = Time.time + time });
		}

		public void StartCoroutine(string methodName){
			Send(methodName);
		}

		public void StopCoroutine(string methodName){
			Engine.timers.RemoveAll(t => t.owner == this && t.routine != null && t.name == methodName);
		}
	}

	public class GameObject : Object {
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf = true;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// An object that the scene does not hold is made blank, as its parents are.
		public static GameObject Find(string name){
			string[] parts = name.Split(new[] { '/' }, 2);
			GameObject root = Engine.roots.Find(r => r.name == parts[0]) ?? new GameObject(parts[0]);
			return parts.Length == 1 ? root : root.transform.FindChild(parts[1]).gameObject;
		}

		/// <summary>
		/// Unity also sends OnEnable or OnDisable to the object's scripts. This stub only sets the
		/// flag, which Engine.Collect reads.
		/// </summary>
		public void SetActive(bool value){
			activeSelf = value;
		}

		// An engine or NGUI component that the object lacks is added blank; a game script never is.
		public T GetComponent<T>() where T : Component {
			T found = components.OfType<T>().FirstOrDefault();
			if (found == null && typeof(T).Assembly == typeof(GameObject).Assembly) {
				found = AddComponent<T>();
			}
			return found;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type){
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null) {
				if (Engine.inspector != null) {
					Engine.inspector(script);
				}
				script.Send("Awake");
			}
			return component;
		}

		public void SendMessage(string methodName, object value = null){
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				received |= script.Send(methodName, value);
			}
			if (!received) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Transform : Component {
		public readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform = value;
				Engine.roots.Remove(gameObject);
				value.children.Add(this);
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }

		// A child that the scene does not hold is made blank.
		public Transform FindChild(string name){
			Transform found = this;
			foreach (string part in name.Split('/')) {
				Transform child = found.children.Find(c => c.name == part);
				if (child == null) {
					child = new GameObject(part).transform;
					child.parent = found;
				}
				found = child;
			}
			return found;
		}
	}

	public class AudioSource : Component {
		public float volume = 1;
		public bool isPlaying;

		public void Play(){
			isPlaying = true;
		}

		public void Stop(){
			isPlaying = false;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Animation : Component {
		public string playing;

		/// <summary>
		/// Unity's Play returns whether the clip exists and plays it. This stub returns nothing and
		/// only records the name.
		/// </summary>
		public void Play(string animation){
			playing = animation;
		}
	}

	public class Collision {
		public Transform transform;
	}

	public class Sprite : Object {
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public static class Application {
		public static string loadedLevelName;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name){
			Engine.levelToLoad = name;
		}
	}

	// Kept in a text file of key=value lines, written on each change.
	public static class PlayerPrefs {
		private static string file;
		private static Dictionary<string, int> values = new Dictionary<string, int>();

		public static string path {
			get { return file; }
			set {
				file = value;
				values = File.Exists(file)
					? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>();
			}
		}

		public static bool HasKey(string key){
			return values.ContainsKey(key);
		}

		public static int GetInt(string key){
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value){
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	// Set by the host for one frame.
	public static class Input {
		public static readonly List<KeyCode> keysDown = new List<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static int buttonDown = -1;
		public static int buttonUp = -1;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index){
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key){
			return keysDown.Contains(key);
		}

		public static bool GetMouseButtonDown(int button){
			return buttonDown == button;
		}

		public static bool GetMouseButtonUp(int button){
			return buttonUp == button;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max){
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public static class Resources {
		// The prefabs' art is not in the project: a blank object outside the scene.
		public static Object Load(string path){
			GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			Engine.roots.Remove(prefab);
			return prefab;
		}
	}

	/// <summary>
	/// Unity reports the current screen's pixel size. This stub starts at 800 by 480, the size that
	/// Game.Run centres swipes on.
	/// </summary>
	public static class Screen {
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator -(Vector2 a, Vector2 b){
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static implicit operator Vector2(Vector3 v){
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		/// <summary>
		/// Unity prints each component with one decimal, as (1.0, 2.0, 3.0). This stub prints full
		/// precision, so 1.25 stays 1.25.
		/// </summary>
		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}
}
