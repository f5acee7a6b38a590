// Stand-in for the Unity engine (values, physics, input, time, application, preferences, log, device):
// only what the level's scripts call. The host sets the input for one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	// A rotation is kept as the direction it faces.
	public struct Quaternion {
		public Vector3 forward;
		public static Quaternion LookRotation(Vector3 forward) => new Quaternion { forward = forward };
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The nearest enabled collider of an active object whose unit square holds the ray's x and y.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (GameObject o in Host.objects) {
				Vector3 p = o.transform.position;
				if (!o.activeSelf || Math.Abs(p.x - ray.origin.x) > 0.5f || Math.Abs(p.y - ray.origin.y) > 0.5f) continue;
				foreach (Component c in o.components)
					if (c is Collider collider && collider.enabled && (hit.collider == null || p.z < hit.collider.transform.position.z))
						hit.collider = collider;
			}
			return hit.collider != null;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static KeyCode keyUp;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
		public static bool GetKeyUp(KeyCode key) => key != KeyCode.None && key == keyUp;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static int loadedLevel;
		public static RuntimePlatform platform => RuntimePlatform.Android;

		// The scene is unloaded at the end of the frame.
		public static void LoadLevel(int index) {
			Host.Print("loading level " + index);
			Host.levelToLoad = index;
		}
	}

	// Kept in memory; a fresh run keeps them, as a phone does.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
	}

	public static class Debug {
		public static void Log(object message) => Host.Print("log: " + message);
	}

	public static class Handheld {
		public static void Vibrate() => Host.Print("the phone vibrates");
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

// heicalcollision names this namespace and uses nothing of it.
namespace UnityEngine.UI { }
