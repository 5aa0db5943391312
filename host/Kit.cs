using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// What the Unity editor does for a scene: makes objects, puts components on them and fills the
	/// inspector fields. Fill gives every field still unset its placeholder, as a scene's leaf
	/// objects: a child object named after the field (a label for *Label, a button for *Button),
	/// a label or sprite widget, a blank texture, clip or material; under the
	/// component's object or the given parent.
	/// </summary>
	public static class Kit
	{
		public static readonly Color[] Palette = {
			new Color (1, 0, 0), new Color (0, 0, 1), new Color (0, 1, 0), new Color (1, 1, 0),
			new Color (1, 0.5f, 0), new Color (0.5f, 0, 1), new Color (0, 1, 1), new Color (1, 0, 1),
			new Color (0.5f, 0.5f, 0.5f), Color.white, new Color (0.3f, 0.2f, 0.1f), Color.black,
		};

		public static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = null)
		{
			var go = new GameObject (name);
			if (parent != null) go.transform.parent = parent.transform;
			if (tag != null) go.tag = tag;
			go.SetActive (active);
			return go;
		}

		public static T Obj<T> (string name, GameObject parent = null, bool active = true, string tag = null) where T : Component =>
			Obj (name, parent, active, tag).AddComponent<T> ();

		public static UILabel Label (string name, GameObject parent, string text = "")
		{
			var label = Obj<UILabel> (name, parent);
			label.text = text;
			return label;
		}

		/// <summary>What each button's onClick calls in the scene, on top of its OnClick messages.</summary>
		public static readonly Dictionary<GameObject, Action> Clicks = new Dictionary<GameObject, Action> ();

		public static GameObject Button (string name, GameObject parent, bool active = true, Action onClick = null)
		{
			var go = Obj (name, parent, active);
			go.AddComponent<BoxCollider> ();
			go.AddComponent<UIButton> ();
			if (onClick != null) Clicks[go] = onClick;
			return go;
		}

		public static T Button<T> (string name, GameObject parent, bool active = true) where T : Component =>
			Button (name, parent, active).AddComponent<T> ();

		public static GameObject[] Many (string name, GameObject parent, int count, bool active = false) =>
			Enumerable.Range (0, count).Select (i => Obj (name + "_" + i, parent, active)).ToArray ();

		public static AudioClip Clip (string name, float length = 1) => new AudioClip (name, length);

		public static AudioSource Source (GameObject go, AudioClip clip = null)
		{
			var source = go.AddComponent<AudioSource> ();
			source.clip = clip;
			return source;
		}

		public static T Fill<T> (T component, GameObject parent = null) where T : Component
		{
			var go = parent ?? component.gameObject;
			for (var type = component.GetType (); type != typeof (MonoBehaviour); type = type.BaseType)
				foreach (var f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					if (f.GetValue (component) != null) continue;
					object value = null;
					var t = f.FieldType;
					string n = f.Name;
					if (t == typeof (GameObject)) {
						if (n.EndsWith ("Label", StringComparison.OrdinalIgnoreCase)) value = Label (n, go).gameObject;
						else if (n.IndexOf ("button", StringComparison.OrdinalIgnoreCase) >= 0) value = Button (n, go, false);
						else value = Obj (n, go, false);
					} else if (t == typeof (UILabel)) value = Label (n, go);
					else if (t == typeof (UISprite)) value = Obj<UISprite> (n, go);
					else if (t == typeof (Transform)) value = Obj (n, go).transform;
					else if (t == typeof (AudioClip)) value = Clip (n);
					else if (t == typeof (Texture) || t == typeof (Texture2D)) value = new Texture2D (n);
					else if (t == typeof (Cubemap)) value = new Cubemap (n);
					else if (t == typeof (Material)) value = new Material (n);
					if (value != null) f.SetValue (component, value);
				}
			return component;
		}
	}
}
