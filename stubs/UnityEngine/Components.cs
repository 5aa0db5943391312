// Stand-in for Unity's rendering, audio, animation and physics components. Nothing is drawn or
// heard: Material keeps what is set on it, textures are blank placeholders, AudioSource and
// Animation keep their state and report what plays, Camera knows which one is main, and Collider
// sends OnTriggerEnter when another collider passes a trigger along the track (z).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture (string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (string name) : base (name) { }
	}

	public class Cubemap : Texture
	{
		public Cubemap (string name) : base (name) { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public Material (string name) { this.name = name; }

		public Color color { get => GetColor ("_Color"); set => SetColor ("_Color", value); }

		T Get<T> (string key) => values.TryGetValue (key, out var v) && v is T t ? t : default;
		public void SetColor (string property, Color value) => values[property] = value;
		public Color GetColor (string property) => Get<Color> (property);
		public void SetTexture (string property, Texture value) => values[property] = value;
		public Texture GetTexture (string property) => Get<Texture> (property);
		public void SetFloat (string property, float value) => values[property] = value;
		public float GetFloat (string property) => Get<float> (property);
		public void SetTextureOffset (string property, Vector2 offset) => values[property + ".offset"] = offset;
		public Vector2 GetTextureOffset (string property) => Get<Vector2> (property + ".offset");
		public void SetTextureScale (string property, Vector2 scale) => values[property + ".scale"] = scale;
		public Vector2 GetTextureScale (string property) => Get<Vector2> (property + ".scale");
	}

	public class AudioClip : Object
	{
		public float length { get; }
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1;
		bool playing;
		float endTime;

		public bool isPlaying => playing && Time.time < endTime;

		string Heard => (mute ? " (muted)" : "") + (AudioListener.pause ? " (paused)" : "");

		public void Play ()
		{
			if (!isActiveAndEnabled) return;
			playing = true;
			endTime = Time.time + (clip?.length ?? 0);
			Engine.Report ("sound", name + " plays " + (clip?.name ?? "nothing") + Heard);
		}

		public void Stop ()
		{
			if (isPlaying) Engine.Report ("sound", name + " stops " + clip?.name);
			playing = false;
		}

		public void PlayOneShot (AudioClip oneShot)
		{
			if (isActiveAndEnabled) Engine.Report ("sound", name + " plays once " + (oneShot?.name ?? "nothing") + Heard);
		}
	}

	public class AudioListener : Behaviour
	{
		static bool paused;

		public static bool pause {
			get => paused;
			set {
				if (paused != value && Engine.LoadedLevel >= 0) Engine.Report ("sound", value ? "all audio paused" : "audio resumed");
				paused = value;
			}
		}
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float time;
		public float normalizedTime;
		public float length = 1;
		public int layer;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public string playing;

		/// <summary>
		/// A name that has no state gets a new one here, with speed 1 and length 1. Unity's indexer
		/// gives null for a name that has no clip.
		/// </summary>
		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue (name, out var state)) states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		/// <summary>
		/// Always returns true and always reports, even for a name with no clip. Unity's Play
		/// returns false when the animation can't be played.
		/// </summary>
		public bool Play (string animation)
		{
			playing = animation;
			Engine.Report ("anim", name + " plays " + animation + " at speed " + this[animation].speed);
			return true;
		}

		/// <summary>
		/// Switches at once, with no fade. Unity blends into the new animation over a fade length,
		/// 0.3 s by default.
		/// </summary>
		public void CrossFade (string animation) => Play (animation);

		public void Stop () => playing = null;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main => Engine.Objects.Where (g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		float lastZ;
		bool placed;

		bool Live => enabled && go.alive && go.activeInHierarchy;

		/// <summary>
		/// After each fixed step: a trigger gets OnTriggerEnter(other) when another live collider
		/// has passed its z since the previous step.
		/// </summary>
		internal static void Step ()
		{
			var all = Engine.Objects.SelectMany (g => g.components.OfType<Collider> ()).ToArray ();
			foreach (var trigger in all.Where (c => c.isTrigger && c.Live)) {
				float line = trigger.transform.position.z;
				foreach (var other in all)
					if (other != trigger && other.placed && other.Live && other.lastZ < line && other.transform.position.z >= line)
						foreach (var c in trigger.go.components.ToArray ())
							if (c is MonoBehaviour && trigger.Live) Engine.Invoke (c, "OnTriggerEnter", other);
			}
			foreach (var c in all) {
				c.lastZ = c.transform.position.z;
				c.placed = true;
			}
		}
	}

	public class BoxCollider : Collider
	{
	}
}
