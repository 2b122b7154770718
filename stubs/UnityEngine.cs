// A plain stand-in for the Unity engine, the host program that loads the game's scripts: only the types
// and members that src/, the example and the tests call, and the few settings that the host needs to
// drive it. No physics, no rendering, no file I/O: the host (the example, a test) makes the objects,
// sets Time, Input and the cameras for each frame, and calls the scripts as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		bool destroyed;
		public static void Destroy(Object obj) {
			obj.destroyed = true;
		}
		// as in Unity, a destroyed object tests false
		public static implicit operator bool(Object obj) {
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		List<Component> components = new List<Component>();
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public void SetActive(bool value) {
			activeSelf = value;
		}
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		// a lookup also finds a subclass: a CharacterController is the object's collider
		public Component GetComponent(Type type) {
			return components.Find(type.IsInstanceOfType);
		}
		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}
		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// the routines held by a WaitForSeconds, with the time they are due
		public static List<(float due, IEnumerator routine)> coroutines = new List<(float, IEnumerator)>();
		public static void print(object message) {
			Console.WriteLine(message);
		}
		public void StartCoroutine(IEnumerator routine) {
			Run(routine);
		}
		// the host's call each frame: resumes the routines that are due
		public static void ResumeCoroutines() {
			foreach(var waiting in coroutines.FindAll(c => c.due <= Time.time)) {
				coroutines.Remove(waiting);
				Run(waiting.routine);
			}
		}
		// runs the routine up to its next yield
		static void Run(IEnumerator routine) {
			if(routine.MoveNext())
				coroutines.Add((Time.time + ((WaitForSeconds)routine.Current).seconds, routine));
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		List<Transform> children = new List<Transform>();
		// a child joins by setting its parent
		public Transform parent { set { value.children.Add(this); } }
		// moves along its own axes
		public void Translate(float x, float y, float z) {
			position = position + TransformDirection(new Vector3(x, y, z));
		}
		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}
		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}

	public struct Vector2 {
		public float x;
		public float y;
		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		// as in Unity, equal within float error
		public static bool operator ==(Vector3 a, Vector3 b) {
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 1e-10f;
		}
		public static bool operator !=(Vector3 a, Vector3 b) {
			return !(a == b);
		}
		public override bool Equals(object other) {
			return other is Vector3 v && this == v;
		}
		// equal vectors may differ by float error, so all share one hash
		public override int GetHashCode() {
			return 0;
		}
		public override string ToString() {
			return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	// a turn kept as its Euler angles, turning a vector as Unity does: about z, then x, then y
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
		public static Vector3 operator *(Quaternion rotation, Vector3 v) {
			Turn(ref v.x, ref v.y, rotation.eulerAngles.z);
			Turn(ref v.y, ref v.z, rotation.eulerAngles.x);
			Turn(ref v.z, ref v.x, rotation.eulerAngles.y);
			return v;
		}
		static void Turn(ref float a, ref float b, float degrees) {
			double angle = degrees * Math.PI / 180, cos = Math.Cos(angle), sin = Math.Sin(angle);
			float a0 = a;
			a = (float)(a * cos - b * sin);
			b = (float)(a0 * sin + b * cos);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;
		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Floor(float f) {
			return (float)Math.Floor(f);
		}
		public static float Round(float f) {
			return (float)Math.Round(f);
		}
	}

	// moved on by the host each frame
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		public static float timeSinceLevelLoad;
	}

	public enum KeyCode { UpArrow, C, N, P, Q, R }

	// what is pressed in this frame, as the host sets it
	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttonsDown = new HashSet<string>();
		public static HashSet<string> buttonsUp = new HashSet<string>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static float GetAxis(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
		public static float GetAxisRaw(string axisName) {
			return GetAxis(axisName);
		}
		public static bool GetButtonDown(string buttonName) {
			return buttonsDown.Contains(buttonName);
		}
		public static bool GetButtonUp(string buttonName) {
			return buttonsUp.Contains(buttonName);
		}
		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}
		public static bool GetKeyUp(KeyCode key) {
			return keysUp.Contains(key);
		}
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	// kept in memory; as in Unity an int and a float are apart, so a missing key or one of the other type gives 0
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) {
			return prefs.ContainsKey(key);
		}
		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}
		public static int GetInt(string key) {
			return prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
		}
		public static void SetFloat(string key, float value) {
			prefs[key] = value;
		}
		public static float GetFloat(string key) {
			return prefs.TryGetValue(key, out object value) && value is float f ? f : 0;
		}
		public static void Save() {
		}
		public static void DeleteAll() {
			prefs.Clear();
		}
	}

	public static class Application {
		// the scene names in build order, given by the host
		public static string[] levels;
		public static int loadedLevel;
		public static string loadedLevelName;
		public static void LoadLevel(string name) {
			LoadLevel(Array.IndexOf(levels, name));
		}
		public static void LoadLevel(int index) {
			loadedLevel = index;
			loadedLevelName = levels[index];
		}
	}

	// each control records what it drew; the host clicks a control by its text, and it answers once
	public static class GUI {
		public static GUISkin skin;
		public static List<(Rect rect, string text)> drawn = new List<(Rect, string)>();
		public static string click;
		public static void Label(Rect position, string text) {
			drawn.Add((position, text));
		}
		public static bool Button(Rect position, string text) {
			Label(position, text);
			return Clicked(text);
		}
		public static bool Toggle(Rect position, bool value, string text) {
			Label(position, text);
			return Clicked(text) ? !value : value;
		}
		static bool Clicked(string text) {
			if(click != text)
				return false;
			click = null;
			return true;
		}
	}

	public class GUISkin : Object {
	}

	public class Material : Object {
		public Color color;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale;
	}

	public class GUIText : Behaviour {
		public Material material = new Material();
	}

	public class Renderer : Behaviour {
		public Material material = new Material();
	}

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public enum CollisionFlags { None, Above }

	// isGrounded and collisionFlags are set by the host
	public class CharacterController : Collider {
		public bool isGrounded;
		public CollisionFlags collisionFlags;
		public void Move(Vector3 motion) {
			transform.position = transform.position + motion;
		}
	}

	public class Camera : Behaviour {
		public static Camera main;
		public static Camera current;
		public bool orthographic;
		public float orthographicSize = 5;
		public int pixelWidth = 1024;
		public int pixelHeight = 768;
		// the screen point of an orthographic camera, through its position, rotation and size
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float halfWidth = orthographicSize * pixelWidth / pixelHeight;
			Vector3 local = new Vector3((position.x / pixelWidth * 2 - 1) * halfWidth, (position.y / pixelHeight * 2 - 1) * orthographicSize, position.z);
			return transform.position + transform.TransformDirection(local);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		// every clip played, in turn, so that a run can see which sound went off
		public static List<AudioClip> played = new List<AudioClip>();
		public AudioClip clip;
		public bool isPlaying;
		public void Play() {
			isPlaying = true;
			played.Add(clip);
		}
		public void Pause() {
			isPlaying = false;
		}
		public void Stop() {
			isPlaying = false;
		}
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) {
			played.Add(clip);
		}
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			played.Add(clip);
		}
	}

	// records each ray with its colour
	public static class Gizmos {
		public static Color color;
		public static List<(Vector3 from, Vector3 direction, Color color)> rays = new List<(Vector3, Vector3, Color)>();
		public static void DrawRay(Vector3 from, Vector3 direction) {
			rays.Add((from, direction, color));
		}
	}
}
