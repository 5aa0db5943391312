// Stand-in for the Unity engine's player loop and scene manager (Unity itself can't be had here).
// It keeps the live objects, builds the registered scenes, delivers the lifecycle messages in
// Unity's order (Awake, OnEnable, Start, FixedUpdate, the trigger crossings, Update, coroutines,
// LateUpdate), loads levels at the end of a frame and reports what the game does on Output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FixedStep = 0.02f;
		public static TextWriter Output = Console.Out;
		public static bool QuitRequested;
		public static int LoadedLevel { get; private set; } = -1;
		public static string LoadedLevelName => LoadedLevel < 0 ? "" : scenes[LoadedLevel].name;

		internal static readonly List<GameObject> Objects = new List<GameObject> ();
		/// <summary>The live objects, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> AllObjects => Objects;
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine> ();
		internal static bool Building;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static int pendingLevel = -1;
		static float fixedTime;

		public static void RegisterScene (string name, Action build) => scenes.Add ((name, build));

		/// <summary>Drops every object, scene and stand-in state, for a fresh start.</summary>
		public static void Reset ()
		{
			foreach (var go in Objects.ToArray ()) go.Destroyed ();
			Objects.Clear ();
			Coroutines.Clear ();
			scenes.Clear ();
			pendingLevel = -1;
			LoadedLevel = -1;
			QuitRequested = false;
			Time.Reset ();
			fixedTime = 0;
			AudioListener.pause = false;
			AndroidAdMob.Client.Reset ();
			Advertisements.Advertisement.Reset ();
			SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.Pending.Clear ();
		}

		public static void Report (string kind, string text) => Output.WriteLine ("[" + kind + "] " + text);

		public static void LoadLevel (int index)
		{
			pendingLevel = -1;
			DoLoad (index);
		}

		internal static void RequestLoad (string name)
		{
			int index = scenes.FindIndex (s => s.name == name);
			if (index < 0) Report ("error", "Level '" + name + "' couldn't be loaded because it is not in the build settings");
			else pendingLevel = index;
		}

		internal static void RequestLoad (int index)
		{
			if (index < 0 || index >= scenes.Count) Report ("error", "Level " + index + " couldn't be loaded");
			else pendingLevel = index;
		}

		static void DoLoad (int index)
		{
			foreach (var go in Objects.ToArray ())
				if (!go.transform.root.gameObject.keepOnLoad) go.Destroyed ();
			LoadedLevel = index;
			Report ("scene", scenes[index].name);
			int first = Objects.Count;
			Building = true;
			try { scenes[index].build (); }
			finally { Building = false; }
			foreach (var go in Objects.Skip (first).ToArray ())
				if (go.alive && go.activeInHierarchy) go.Wake ();
		}

		/// <summary>Runs one frame of 0.02 s of game time (scaled by Time.timeScale).</summary>
		public static void Frame ()
		{
			Time.Advance (FixedStep);
			fixedTime += FixedStep * Time.timeScale;
			Advertisements.Advertisement.Step ();
			RunStarts ();
			while (fixedTime >= FixedStep - 1e-5f) {
				fixedTime -= FixedStep;
				Each ("FixedUpdate");
				Collider.Step ();
				RunStarts ();
			}
			Each ("Update");
			foreach (var c in Coroutines.ToArray ()) c.Step ();
			Coroutines.RemoveAll (c => c.done);
			Each ("LateUpdate");
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				DoLoad (level);
			}
		}

		/// <summary>Runs frames for the given game seconds, or until the game quits.</summary>
		public static void Run (float seconds)
		{
			int frames = (int)Math.Round (seconds / FixedStep);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame ();
		}

		static IEnumerable<MonoBehaviour> Running ()
		{
			foreach (var go in Objects.ToArray ())
				foreach (var c in go.components.ToArray ())
					if (c is MonoBehaviour mb) yield return mb;
		}

		static void RunStarts ()
		{
			foreach (var mb in Running ().ToArray ())
				if (!mb.started && mb.isActiveAndEnabled) {
					mb.started = true;
					Invoke (mb, "Start");
				}
		}

		static void Each (string message)
		{
			foreach (var mb in Running ().ToArray ())
				if (mb.started && mb.isActiveAndEnabled) Invoke (mb, message);
		}

		internal static MethodInfo Find (Type type, string name)
		{
			if (methods.TryGetValue ((type, name), out var found)) return found;
			for (var t = type; t != null && t != typeof (MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>
		/// Calls a message on a component as Unity does: private methods too, with or without the
		/// argument, an IEnumerator result started as a coroutine, and an exception reported while
		/// the caller goes on. Returns false when the component has no such method.
		/// </summary>
		internal static bool Invoke (Component c, string name, object arg = null)
		{
			var m = Find (c.GetType (), name);
			if (m == null) return false;
			try {
				object result = m.Invoke (c, m.GetParameters ().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine (routine);
			} catch (TargetInvocationException e) {
				ReportException (e.InnerException ?? e);
			}
			return true;
		}

		public static void ReportException (Exception e)
		{
			string where = (e.StackTrace ?? "").Split ('\n').Select (l => l.Trim ()).FirstOrDefault (l => l.Length > 0) ?? "";
			Report ("error", e.GetType ().Name + ": " + e.Message + " " + where);
		}
	}

	/// <summary>A running coroutine: resumed after Update once its wait is over.</summary>
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		int resumeFrame;
		float resumeTime;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Step ()
		{
			if (done || Time.frameCount < resumeFrame || Time.time < resumeTime) return;
			bool more;
			try { more = routine.MoveNext (); } catch (Exception e) { Engine.ReportException (e); more = false; }
			if (!more) { done = true; return; }
			resumeFrame = Time.frameCount + 1;
			resumeTime = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds - 1e-5f : 0;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
