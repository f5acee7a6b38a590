// Stand-in for the Unity engine (Object and GameObject): only what the level's scripts call.
// It prints what a player would see: an object shown or hidden.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) => Host.destroyed.Add((GameObject)obj);
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf => active;
		public Transform transform => GetComponent<Transform>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();

		public void SetActive(bool value) {
			if (value != active) Host.Print(name + (value ? " shown" : " hidden"));
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// Active objects only; null when none has the tag.
		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(o => o.active && o.tag == tag);

		// Calls the method on every component, private ones and disabled components too.
		public void SendMessageUpwards(string methodName, object value = null) {
			bool received = false;
			foreach (Component component in components.ToArray())
				received |= Host.Send(component, methodName, value);
			if (!received) Host.Print("SendMessage " + methodName + " has no receiver!");
		}
	}
}
