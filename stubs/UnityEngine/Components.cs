// Stand-in for the Unity engine (the components): only what the level's scripts call.
// It prints what a player would see or hear: new text, an animation, a sound, a turn to face another object.
using System.Collections;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public string tag => gameObject.tag;
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName) {
			var method = GetType().GetMethod(methodName, Host.Flags);
			if (method?.ReturnType != typeof(IEnumerator)) Host.Print("Coroutine '" + methodName + "' couldn't be started!");
			else Host.StartCoroutine(this, (IEnumerator)method.Invoke(this, null));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		Transform faced;

		public void LookAt(Transform target) {
			rotation = Quaternion.LookRotation(target.position - position);
			if (target != faced) Host.Print(name + " faces " + target.name);
			faced = target;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class MeshRenderer : Component {
		public bool enabled = true;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Camera : Behaviour {
		// Screen x and y are world x and y; the ray runs along z.
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
	}

	public class TextMesh : Component {
		string shown;

		public string text {
			get => shown;
			set {
				if (value != shown) Host.Print(name + " reads \"" + value + "\"");
				shown = value;
			}
		}
	}

	public class Animation : Component {
		public void Play() => Host.Print(name + " plays its animation");
		public void Play(string animation) => Host.Print(name + " plays " + animation);
	}

	public class AudioClip : Object {
		public string name;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public void PlayOneShot(AudioClip clip) => Host.Print(name + " sounds " + clip.name);
	}

	public class Collision {
		public Collider collider;
	}
}
