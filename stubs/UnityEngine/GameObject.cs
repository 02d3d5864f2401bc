// Plain stand-in for the Unity engine: objects, components and scripts, with the members that src/ calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			return Engine.Copy (original, position, rotation);
		}

		// Takes effect at the end of the frame.
		public static void Destroy (GameObject obj) {
			Engine.Destroy (obj);
		}
	}

	public class GameObject : Object {

		public string name;
		public int layer;
		internal bool destruido;
		internal readonly List<Component> componentes = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Add (this);
		}

		public Transform transform { get; private set; }

		public bool active { get; private set; } = true;

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// Deactivating stops the object's routines, as in Unity.
		public void SetActive (bool value) {
			// No OnEnable or OnDisable is called here, unlike Unity, which calls OnDisable on
			// deactivating and OnEnable on activating.
			if (!value) {
				Engine.Para (this);
			}
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			return componentes.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			return (T)Adiciona (new T ());
		}

		internal Component Adiciona (Component c) {
			c.gameObject = this;
			componentes.Add (c);
			return c;
		}

		internal List<MonoBehaviour> Scripts () {
			return componentes.OfType<MonoBehaviour> ().ToList ();
		}
	}

	public class Component : Object {

		public bool enabled = true;

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copia () {
			Component c = (Component)MemberwiseClone ();
			if (c is MonoBehaviour script) {
				script.iniciado = false;
			}
			return c;
		}
	}

	// Start, Update and OnCollisionEnter2D are called by the engine, by name, as Unity does.
	public class MonoBehaviour : Component {

		internal bool iniciado;

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartRoutine (this, routine);
		}

		public void Invoke (string methodName, float time) {
			Engine.Invoke (this, methodName, time);
		}
	}

	public class Transform : Component {

		Vector3 local;
		Transform pai;

		public Quaternion rotation;

		// A child keeps its offset from its parent.
		public Vector3 position {
			// Only the parent's position is added, not its rotation or scale as in Unity.
			get { return pai == null ? local : pai.position + local; }
			set { local = pai == null ? value : value - pai.position; }
		}

		public Transform parent {
			get { return pai; }
			set {
				Vector3 onde = position;
				pai = value;
				position = onde;
			}
		}

		public void Translate (float x, float y, float z) {
			position += new Vector3 (x, y, z);
		}
	}
}
