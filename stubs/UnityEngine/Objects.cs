// Stand-in for Unity's engine (UnityEngine), which can't run here: its objects and components,
// only the members the game calls, doing what Unity does where the scripts rely on it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		internal virtual bool IsDestroyed => destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.IsDestroyed;

		/// <summary>
		/// Takes only GameObjects: a component throws an invalid cast here, where Unity would
		/// destroy just that component.
		/// </summary>
		public static void Destroy(Object o) => Engine.Destroy((GameObject)o);

		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			// The copy starts active whatever the source's state, and rotation is ignored; Unity
			// keeps the source's active state.
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear();
			foreach (var c in source.components) {
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			Engine.Wake(copy);
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true, kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Renderer renderer => GetComponent<Renderer>();
		public bool activeInHierarchy => active && !destroyed;

		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type) {
			// Awake is not called here, unlike Unity, which runs it as the component is added.
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		internal override bool IsDestroyed => gameObject.destroyed;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Collider : Component { }

	public class TextMesh : Component {
		public string text = "";
	}

	public class Animator : Behaviour { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, isPlaying;

		public void Play() {
			if (!enabled) return;
			isPlaying = true;
			if (AudioListener.volume > 0) Debug.Log("sound: " + clip?.name);
		}

		/// <summary>
		/// The delay is ignored and play starts now.
		/// </summary>
		public void Play(ulong delay) => Play();

		public void Stop() => isPlaying = false;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Material : Object {
		public Texture2D mainTexture;
	}

	public class Texture2D : Object { }

	public class AudioClip : Object { }

	public class GUIStyle { }

	public struct RaycastHit {
		public Collider collider;
	}

	public class AndroidJavaClass {
		string className;

		public AndroidJavaClass(string className) => this.className = className;

		public void CallStatic(string methodName, params object[] args) =>
			Debug.Log("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}
}
