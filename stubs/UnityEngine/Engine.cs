// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform) and for the engine's own part, which the host drives: the scene's
// objects, the frame step, coroutines, Rigidbody motion and delayed destroys. Unity does not run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return (object) o != null && !o.destroyed; }

		public override string ToString () { return name; }

		/// <summary>A component's clone is that component on a copy of its GameObject.</summary>
		public static T Instantiate<T> (T original) where T : Object {
			GameObject source = GameObjectOf (original);
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			for (int i = 1; i < source.components.Count; i++) {
				Component c = (Component) source.components[i].MemberwiseClone ();
				c.gameObject = copy;
				if (c is MonoBehaviour b) b.started = false;
				copy.components.Add (c);
			}
			if (original is GameObject) return copy as T;
			return copy.components[source.components.IndexOf (original as Component)] as T;
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			T copy = Instantiate (original);
			Transform t = GameObjectOf (copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		static GameObject GameObjectOf (Object obj) {
			return obj as GameObject ?? (obj as Component).gameObject;
		}

		public static void Destroy (Object obj) {
			if (!obj) return;
			obj.destroyed = true;
			if (obj is Component c) {
				c.gameObject.components.Remove (c);
				return;
			}
			GameObject go = (GameObject) obj;
			foreach (Transform child in go.transform.children.ToList ()) Destroy (child.gameObject);
			foreach (Component component in go.components) component.destroyed = true;
			go.transform.SetParent (null);
			Engine.objects.Remove (go);
		}

		public static void Destroy (Object obj, float t) {
			Engine.delayed[obj] = t;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		private bool active = true;

		/// <summary>A new GameObject joins the active scene, as in the engine.</summary>
		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform) components[0]; } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>Calls the named method, of any access, on each MonoBehaviour of this object.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) b.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) Engine.coroutines.Add ((this, routine));
		}

		public static void print (object message) { Debug.Log (message); }

		internal void Call (string method, params object[] args) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	/// <summary>Positions are kept in world space; the parent only forms the hierarchy.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public void Rotate (Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value); }
		}

		public void SetParent (Transform parent, bool worldPositionStays = true) {
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = parent;
			if (parent != null) parent.children.Add (this);
		}

		public Transform Find (string name) { return children.Find (c => c.gameObject.name == name); }
	}

	/// <summary>The engine's own part, which the host (the example) drives.</summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly Vector3 gravity = new Vector3 (0f, -9.81f, 0f);
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)> ();
		internal static readonly Dictionary<Object, float> delayed = new Dictionary<Object, float> ();

		/// <summary>Makes an object an asset: it leaves the scene, so it takes no part in Find or in frames.</summary>
		public static GameObject Prefab (GameObject go) {
			objects.Remove (go);
			return go;
		}

		static bool Live (MonoBehaviour b) {
			return b && b.enabled && b.gameObject.activeInHierarchy && objects.Contains (b.gameObject);
		}

		static void Run (MonoBehaviour b, string method) {
			if (!Live (b)) return;
			if (!b.started) {
				b.started = true;
				b.Call ("Start");
			}
			if (method != null) b.Call (method);
		}

		/// <summary>One frame: Start before a behaviour's first Update, Update, coroutines, LateUpdate,
		/// Rigidbody motion under gravity, then the delayed destroys that are due.</summary>
		public static void Step (float deltaTime) {
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> all = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			all.ForEach (b => Run (b, null));
			all.ForEach (b => Run (b, "Update"));
			foreach (var c in coroutines.ToList ())
				if (!Live (c.owner) || !c.routine.MoveNext ()) coroutines.Remove (c);
			all.ForEach (b => Run (b, "LateUpdate"));
			foreach (Rigidbody r in objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Rigidbody> ()).ToList ()) {
				if (r.isKinematic) continue;
				r.velocity = r.velocity + gravity * deltaTime;
				r.transform.position = r.transform.position + r.velocity * deltaTime;
			}
			foreach (Object o in delayed.Keys.ToList ())
				if ((delayed[o] -= deltaTime) <= 0f) {
					delayed.Remove (o);
					Object.Destroy (o);
				}
		}
	}
}
