// Stand-in for the Unity engine: the engine's own part, a small frame driver for the host program.
// Like Unity it calls the behaviours' private methods by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		// The loaded scene's objects, in the order they were made.
		public static readonly List<GameObject> objects = new List<GameObject> ();
		// Scene names by build index.
		public static string[] build = new string[0];
		// Told of each loaded scene, so that the host builds its objects.
		public static Action<Scene> sceneLoaded;
		internal static Scene activeScene;
		internal static Scene? pendingScene;
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		// One frame: Start where due, FixedUpdate while time runs, Update, then a scene load.
		public static void Frame () {
			StartPending ();
			if (Time.timeScale > 0) {
				Send ("FixedUpdate");
			}
			Send ("Update");
			LoadPending ();
		}

		public static void StartPending () {
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (started.Add (behaviour)) {
					Call (behaviour, "Start");
				}
			}
		}

		// The collider other enters the trigger of target.
		public static void Trigger (GameObject target, Collider2D other) {
			StartPending ();
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour> ()) {
				Call (behaviour, "OnTriggerEnter2D", other);
			}
		}

		public static void DrawGizmos () {
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Call (behaviour, "OnDrawGizmos");
			}
		}

		// The old scene's objects are destroyed, then the host builds the new one.
		public static void LoadPending () {
			if (pendingScene == null) {
				return;
			}
			activeScene = pendingScene.Value;
			pendingScene = null;
			foreach (MonoBehaviour behaviour in started) {
				Call (behaviour, "OnDestroy");
			}
			started.Clear ();
			objects.Clear ();
			sceneLoaded?.Invoke (activeScene);
		}

		private static void Send (string method) {
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (started.Contains (behaviour)) {
					Call (behaviour, method);
				}
			}
		}

		private static List<MonoBehaviour> Behaviours () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		private static void Call (MonoBehaviour behaviour, string method, params object[] args) {
			MethodInfo info = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			info?.Invoke (behaviour, info.GetParameters ().Length == 0 ? null : args);
		}
	}
}
