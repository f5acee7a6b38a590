// Stand-in for the Unity engine: the host's side, not Unity's API. It holds the scene, runs a frame
// (Start and Update, then coroutines, then one-frame input and the destroys are cleared) and starts a fresh run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
		}

		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static int levelToLoad = -1;
		static readonly List<Routine> routines = new List<Routine>();
		static double clock;
		static bool running;

		// A fresh run: the scene and its coroutines cleared, time running. Player preferences stay.
		public static void Reset() {
			objects.Clear();
			destroyed.Clear();
			routines.Clear();
			levelToLoad = -1;
			Time.timeScale = 1;
			running = false;
		}

		// Any object of the scene, shown or hidden.
		public static GameObject Find(string name) => objects.Find(o => o.name == name);

		public static void Frame(float seconds) {
			running = true;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts)
				if (Live(script) && !script.started) {
					script.started = true;
					Send(script, "Start", null);
				}
			foreach (MonoBehaviour script in scripts)
				if (Live(script) && script.started) Send(script, "Update", null);
			// A coroutine goes on while its component is disabled, and stops with its object.
			foreach (Routine routine in routines.ToArray())
				if (!routine.owner.gameObject.activeSelf) routines.Remove(routine);
				else if (clock + 1e-4 >= routine.resumeAt) Step(routine);
			Input.mouseButtonDown = false;
			Input.keyUp = KeyCode.None;
			foreach (GameObject o in destroyed) {
				objects.Remove(o);
				routines.RemoveAll(r => r.owner.gameObject == o);
			}
			destroyed.Clear();
			if (levelToLoad >= 0) {
				objects.Clear();
				routines.Clear();
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
			}
		}

		static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeSelf;

		// What a player would see or hear, one line each, from the first frame on.
		internal static void Print(string line) {
			if (running) Console.WriteLine(line);
		}

		// Calls the named method, if the component has one; an exception is printed, as Unity logs it.
		internal static bool Send(Component component, string methodName, object value) {
			MethodInfo method = component.GetType().GetMethod(methodName, Flags);
			if (method == null) return false;
			try {
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) {
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		// Runs the coroutine up to its next yield; WaitForSeconds counts scaled time.
		static void Step(Routine routine) {
			try {
				if (routine.steps.MoveNext()) {
					routine.resumeAt = clock + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
					return;
				}
			} catch (Exception e) {
				Print(e.GetType().Name + ": " + e.Message);
			}
			routines.Remove(routine);
		}
	}
}
