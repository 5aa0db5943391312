// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. Objects keep a parent/child hierarchy; activating and deactivating it, enabling and
// disabling behaviours and SendMessage deliver their messages through Engine, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void DontDestroyOnLoad (Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		/// <summary>
		/// Gives the bare name. Unity's Object.ToString adds the type in parentheses after it.
		/// </summary>
		public override string ToString () => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keepOnLoad;
		internal bool alive = true;
		bool active = true;

		/// <summary>
		/// Takes any string. Unity throws when the tag isn't defined in the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.go = this;
			components.Add (transform);
			Engine.Objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.go = this;
			components.Add (c);
			if (!Engine.Building && activeInHierarchy) c.Wake ();
			return c;
		}

		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);
		public T[] GetComponents<T> () where T : class => components.OfType<T> ().ToArray ();

		public void SetActive (bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (Engine.Building || !alive || was == activeInHierarchy) return;
			if (value) Activate (); else Deactivate ();
		}

		internal void Wake ()
		{
			foreach (var c in components.ToArray ()) {
				if (!activeInHierarchy) return;
				c.Wake ();
			}
		}

		void Activate ()
		{
			if (!alive || !activeInHierarchy) return;
			Wake ();
			foreach (var child in transform.children.ToArray ())
				if (child.gameObject.activeSelf) child.gameObject.Activate ();
		}

		void Deactivate ()
		{
			foreach (var c in components.ToArray ()) {
				if (c is Behaviour b && b.enabledSent) {
					b.enabledSent = false;
					Engine.Invoke (b, "OnDisable");
				}
				if (c is MonoBehaviour mb) mb.StopAllCoroutines ();
			}
			foreach (var child in transform.children.ToArray ())
				if (child.gameObject.activeSelf) child.gameObject.Deactivate ();
		}

		/// <summary>
		/// Sends no OnDisable or OnDestroy. Unity calls OnDisable and then OnDestroy on a destroyed
		/// object's scripts.
		/// </summary>
		internal void Destroyed ()
		{
			alive = false;
			foreach (var c in components)
				if (c is MonoBehaviour mb) mb.StopAllCoroutines ();
			Engine.Objects.Remove (this);
		}

		public void SendMessage (string methodName) => SendMessage (methodName, null);

		/// <summary>
		/// Delivers to inactive objects too. Unity doesn't send messages to inactive objects.
		/// </summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var c in components.ToArray ())
				if (c is MonoBehaviour) received |= Engine.Invoke (c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Report ("error", "SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		/// <summary>An active object by name, or by a path of names ("Panel/Button").</summary>
		public static GameObject Find (string name) =>
			Engine.Objects.FirstOrDefault (g => g.activeInHierarchy && g.Matches (name.Split ('/')));

		bool Matches (string[] path)
		{
			var t = transform;
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.gameObject.name != path[i]) return false;
			return true;
		}

		public static GameObject FindWithTag (string tag) =>
			Engine.Objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);

		public static GameObject FindGameObjectWithTag (string tag) => FindWithTag (tag);
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public Collider collider => go.GetComponent<Collider> ();

		public T GetComponent<T> () where T : class => go.GetComponent<T> ();
		public void SendMessage (string methodName) => go.SendMessage (methodName);
		public void SendMessage (string methodName, object value) => go.SendMessage (methodName, value);

		internal virtual void Wake ()
		{
			if (!awoken) {
				awoken = true;
				if (this is MonoBehaviour) Engine.Invoke (this, "Awake");
			}
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool enabledSent;

		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (!awoken || Engine.Building || !go.activeInHierarchy) return;
				if (value && !enabledSent) {
					enabledSent = true;
					Engine.Invoke (this, "OnEnable");
				} else if (!value && enabledSent) {
					enabledSent = false;
					Engine.Invoke (this, "OnDisable");
				}
			}
		}

		public bool isActiveAndEnabled => on && go.alive && go.activeInHierarchy;

		internal override void Wake ()
		{
			base.Wake ();
			if (on && !enabledSent && go.activeInHierarchy) {
				enabledSent = true;
				Engine.Invoke (this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			if (!go.activeInHierarchy) {
				Engine.Report ("error", "Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine (this, routine);
			Engine.Coroutines.Add (c);
			c.Step ();
			return c;
		}

		public void StopAllCoroutines ()
		{
			foreach (var c in Engine.Coroutines)
				if (c.owner == this) c.done = true;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Keeps localPosition and localRotation, so the world pose moves with the new parent.
		/// Unity's parent setter keeps the world position and rotation instead.
		/// </summary>
		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler (value); }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (Vector3 translation) => position = position + rotation * translation;
	}
}
