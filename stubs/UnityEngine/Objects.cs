// Stand-in for the Unity engine: objects and components, with no physics, sound device or renderer.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		private bool active = true;

		// A new object belongs to the loaded scene.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
	}

	// Positions add up along the parents; there is no rotation or scale of children.
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	// No physics: a move takes effect at once.
	public class Rigidbody2D : Component {
		public void MovePosition (Vector3 position) {
			transform.position = position;
		}
	}

	public class Collider2D : Component {
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class AudioClip {
		public string name;

		public AudioClip (string name) {
			this.name = name;
		}
	}

	// No sound device: what would play is printed.
	public class AudioSource : Component {
		public float volume = 1;

		public void Play () {
			Console.WriteLine ("audio: {0} plays its music", gameObject.name);
		}

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("audio: {0} plays \"{1}\"", gameObject.name, clip.name);
		}
	}
}
