// Stand-in for the Unity engine (its old scripting API): only the members that src/ calls, and
// what a host needs to run them (the class Engine). It is not the engine: nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Holoville.HOTween;

namespace UnityEngine {

	public class Object {
		public string name;

		public static T FindObjectOfType<T>() where T : Component {
			return Engine.objects.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object {
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		internal MonoBehaviour[] behaviours(){
			return components.OfType<MonoBehaviour>().ToArray();
		}
		public void SetActive(bool value){
			if(value == activeSelf){
				return;
			}
			activeSelf = value;
			foreach(MonoBehaviour b in behaviours()){
				if(value){
					b.enable();
				}
				else if(b.awoken){
					Engine.stopcoroutines(b);
					b.send("OnDisable");
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
		public T GetComponentInChildren<T>() where T : Component {
			// Children are searched whether or not they are active, while Unity by default skips
			// inactive objects.
			T found = GetComponent<T>();
			foreach(Transform child in transform.children){
				found = found ?? child.GetComponentInChildren<T>();
			}
			return found;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken;
		internal bool started;

		MethodInfo method(string name){
			return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
		}
		internal object send(string message){
			return method(message)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
		internal void enable(){
			if(!awoken){
				awoken = true;
				send("Awake");
			}
			send("OnEnable");
		}
		/// <summary>
		/// Returns nothing, unlike Unity, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Engine.startcoroutine(this, routine);
		}
		public void StartCoroutine(string methodName){
			StartCoroutine((IEnumerator)send(methodName));
		}
		public void Invoke(string methodName, float time){
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
	}

	public class Transform : Component {
		Transform above;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles { get; set; }
		public Vector3 position {
			// World position is just the sum of local positions up the chain of parents; parents'
			// rotation and scale are ignored, unlike in Unity.
			get { return above == null ? localPosition : above.position + localPosition; }
			set { localPosition = above == null ? value : value - above.position; }
		}
		public Transform parent {
			get { return above; }
			set {
				Vector3 world = position;
				above?.children.Remove(this);
				above = value;
				above?.children.Add(this);
				position = world;
			}
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator *(Vector3 a, float f){
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;
	}

	public class Camera : Component {
		public Rect rect = new Rect { width = 1f, height = 1f };
		public float orthographicSize = 5f;

		/// <summary>
		/// Gives the first active object that has a Camera, unlike Unity, which looks for the
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
	}

	public static class Screen {
		/// <summary>
		/// The size stays at 1280 by 720 unless a caller sets it, where Unity reports the real
		/// window.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float time;
	}

	/// <summary>
	/// Only three keys exist here, unlike Unity's full set.
	/// </summary>
	public enum KeyCode { Escape, Q, R }

	public static class Input {
		internal static KeyCode? key;
		internal static bool mouse;

		public static bool GetKeyDown(KeyCode k){
			return key == k;
		}
		public static bool GetMouseButtonDown(int button){
			return button == 0 && mouse;
		}
	}

	public static class Application {
		public static string dataPath = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
		public static string loadedLevelName;

		public static void Quit(){
			Engine.quit = true;
		}
		public static void LoadLevel(string name){
			Engine.nextscene = name;
		}
	}

	public static class Resources {
		public static T[] LoadAll<T>(string path) where T : Object, new(){
			string folder = Path.Combine(Application.dataPath, "Resources", path);
			if(!Directory.Exists(folder)){
				return new T[0];
			}
			// Only file names are read, sorted ordinally, into otherwise empty objects, where
			// Unity loads the assets themselves.
			return Directory.GetFiles(folder).Order(StringComparer.Ordinal).Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}

	public class Sprite : Object {
	}

	public class Renderer : Component {
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip){
			// Records the clip for the host to print instead of playing any sound.
			Engine.played.Add(clip);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public class ExecuteInEditMode : Attribute {
	}

	/// <summary>
	/// The host's side: scenes by name, the loaded scene's objects, frames, input, and what was played.
	/// </summary>
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<AudioClip> played = new List<AudioClip>();
		public static bool quit;
		internal static string nextscene;
		internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static List<coroutine> coroutines = new List<coroutine>();
		static GameObject clicked;
		static int framecount;

		class coroutine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float until;
			public int frame;
		}

		public static void load(string name){
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			HOTween.tweens.Clear();
			played.Clear();
			quit = false;
			nextscene = null;
			Application.loadedLevelName = name;
			scenes[name]();
			foreach(MonoBehaviour b in behaviours()){
				if(b.gameObject.activeSelf && !b.awoken){
					b.enable();
				}
			}
		}
		static MonoBehaviour[] behaviours(){
			return objects.SelectMany(g => g.behaviours()).ToArray();
		}
		public static void press(KeyCode key){
			Input.key = key;
		}
		public static void click(GameObject target = null){
			Input.mouse = true;
			clicked = target;
		}

		public static void frame(float seconds){
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			framecount++;
			foreach(MonoBehaviour b in behaviours()){
				if(b.gameObject.activeSelf && !b.started){
					b.started = true;
					b.send("Start");
				}
			}
			if(clicked != null && clicked.activeSelf){
				foreach(MonoBehaviour b in clicked.behaviours()){
					b.send("OnMouseDown");
				}
			}
			foreach(MonoBehaviour b in behaviours()){
				if(b.gameObject.activeSelf && b.started){
					b.send("Update");
				}
			}
			HOTween.step();
			foreach(coroutine c in coroutines.ToArray()){
				if(coroutines.Contains(c) && framecount > c.frame && Time.time >= c.until && !advance(c)){
					coroutines.Remove(c);
				}
			}
			foreach(var due in invokes.Where(i => Time.time >= i.time).ToArray()){
				invokes.Remove(due);
				due.owner.send(due.method);
			}
			Input.key = null;
			Input.mouse = false;
			clicked = null;
			if(nextscene != null){
				load(nextscene);
			}
		}

		internal static void startcoroutine(MonoBehaviour owner, IEnumerator routine){
			coroutine c = new coroutine { owner = owner, routine = routine };
			if(advance(c)){
				coroutines.Add(c);
			}
		}
		static bool advance(coroutine c){
			if(!c.routine.MoveNext()){
				return false;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.until = wait == null ? Time.time : Time.time + wait.seconds;
			c.frame = framecount;
			return true;
		}
		internal static void stopcoroutines(MonoBehaviour owner){
			coroutines.RemoveAll(c => c.owner == owner);
		}
	}
}
