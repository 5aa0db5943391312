/*
 * Drives the game from text lines: Execute dispatches on the first word to Touch, Call, the enable
 * lookup, Engine.Run or Show, and each action then runs one Engine.Frame so the game reacts before
 * the next line is read. Kit.Clicks maps a button object to its onClick delegate: tap runs that
 * delegate and Details prints its target. Show, Describe and Details walk the active hierarchy and
 * print one line for each object that has something to tell.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The player's commands, one a line: tap, press and release reach a widget as NGUI's touch
	/// messages (and a button's onClick); call does what a button's onClick does; wait runs the
	/// frames; enable switches an inactive object on, as the editor's active box does; show, prefs
	/// and quit. Each action takes one frame, as a touch does.
	/// </summary>
	public static class Commands
	{
		public const string Help = "commands: tap NAME | press NAME | release NAME | call Component.Method [args] | call Object.Method [args] | enable NAME | wait SECONDS | show | prefs | quit";

		/// <summary>Runs one command line; false when the game should end.</summary>
		public static bool Execute (string line)
		{
			// Splitting with RemoveEmptyEntries drops repeated spaces, so "tap   Big  Door" gives
			// the words tap, Big and Door, and the Join below rebuilds the name as "Big Door".
			var words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines whose first word starts with # are skipped without running a
			// frame, and the loop goes on.
			if (words.Length == 0 || words[0].StartsWith ("#")) return true;
			string rest = string.Join (" ", words.Skip (1));
			switch (words[0]) {
			// OnClick reaches the widget's own handlers. The Clicks entry then runs the delegate
			// set up as the button's onClick, inside Guard, so a handler that throws is reported
			// and the run goes on.
			case "tap": Touch (rest, go => {
					go.SendMessage ("OnClick", null, SendMessageOptions.DontRequireReceiver);
					if (Kit.Clicks.TryGetValue (go, out var click)) Guard (click);
				}); break;
			case "press": Touch (rest, go => go.SendMessage ("OnPress", true, SendMessageOptions.DontRequireReceiver)); break;
			case "release": Touch (rest, go => go.SendMessage ("OnPress", false, SendMessageOptions.DontRequireReceiver)); break;
			// Call gets the words after call, not rest, so its arguments stay split; one frame
			// follows whether or not a method was found.
			case "call": Call (words.Skip (1).ToArray ()); Engine.Frame (); break;
			case "enable":
				// Only an object whose own active box is off matches, so a child that is switched
				// on under an inactive parent is not found. The first match by name wins.
				var off = Engine.AllObjects.FirstOrDefault (g => g.name == rest && !g.activeSelf);
				if (off == null) Engine.Report ("host", "no inactive object named " + rest);
				else off.SetActive (true);
				Engine.Frame (); break;
			// The seconds parse with the invariant culture, so "0.5" means half a second whatever
			// the machine's locale.
			case "wait": Engine.Run (float.Parse (rest, CultureInfo.InvariantCulture)); break;
			case "show": Engine.Output.Write (Show ()); break;
			case "prefs":
				// Values print through the invariant culture, so a float stored as 1.5 shows as
				// 1.5 and never as 1,5.
				foreach (var e in PlayerPrefs.Entries) Engine.Output.WriteLine (e.Key + " = " + Convert.ToString (e.Value, CultureInfo.InvariantCulture));
				break;
			case "quit": return false;
			default: Engine.Report ("host", Help); break;
			}
			// Any command other than quit still ends the game if it led the game to ask to quit.
			return !Engine.QuitRequested;
		}

		static void Guard (Action action)
		{
			try { action (); } catch (Exception e) { Engine.ReportException (e); }
		}

		static void Touch (string name, Action<GameObject> deliver)
		{
			var go = GameObject.Find (name);
			// A collider that is present but disabled refuses the touch; an object with no
			// collider takes it. A frame runs in all three cases.
			if (go == null) Engine.Report ("host", "nothing named " + name + " on screen");
			else if (go.GetComponent<Collider> () is Collider c && !c.enabled) Engine.Report ("host", name + " doesn't take touches now");
			else deliver (go);
			Engine.Frame ();
		}

		/// <summary>
		/// "call Type.Method args" calls the first active component of that type; "call Object.Method
		/// args" the active object's component that has the method.
		/// </summary>
		static void Call (string[] words)
		{
			// The last dot splits target from method, so "Host.Shop.Open" calls Open on the type
			// or object named "Host.Shop".
			int dot = words.Length == 0 ? -1 : words[0].LastIndexOf ('.');
			if (dot < 0) { Engine.Report ("host", Help); return; }
			string target = words[0].Substring (0, dot), method = words[0].Substring (dot + 1);
			var type = AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (target)).FirstOrDefault (t => t != null && typeof (Component).IsAssignableFrom (t));
			// For a type, every object active in the hierarchy offers its component of that type,
			// or null, and the nulls are skipped below. Otherwise the named object offers all its
			// components.
			var candidates = type != null
				? Engine.AllObjects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent (type))
				: GameObject.Find (target) is GameObject go ? go.GetComponents<Component> () : Enumerable.Empty<Component> ();
			var args = words.Skip (1).ToArray ();
			foreach (var c in candidates.Where (c => c != null)) {
				// Only the name and the parameter count pick the method, so among overloads with
				// equal counts the first one GetMethods returns is used.
				var m = c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public).FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length);
				if (m == null) continue;
				// Each word converts to its parameter's type with the invariant culture: "call
				// Shop.Buy 3 2.5" passes 3 to an int and 2.5 to a float.
				var values = m.GetParameters ().Select ((p, i) => Convert.ChangeType (args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
				try {
					// A returned IEnumerator runs as a coroutine on that component. An exception
					// inside the method arrives wrapped in TargetInvocationException, and its
					// inner exception is reported.
					if (m.Invoke (c, values) is System.Collections.IEnumerator routine) ((MonoBehaviour)c).StartCoroutine (routine);
				} catch (TargetInvocationException e) {
					Engine.ReportException (e.InnerException);
				}
				// Only the first component with a matching method is called.
				return;
			}
			Engine.Report ("host", "no active " + target + " with " + method + " (" + args.Length + " arguments)");
		}

		/// <summary>The screen: the active objects, with label texts, sprite fills and button states.</summary>
		public static string Show ()
		{
			var text = new StringBuilder ();
			text.AppendLine ("== " + Engine.LoadedLevelName + " (" + Time.time.ToString ("0.00", CultureInfo.InvariantCulture) + " s)");
			var roots = Engine.AllObjects.Where (g => g.transform.parent == null && g.activeSelf).ToArray ();
			text.AppendLine (string.Join (", ", roots.Where (g => Details (g) == "" && Children (g).Length == 0).Select (g => g.name)));
			foreach (var go in roots.Where (g => Details (g) != "" || Children (g).Length > 0)) Describe (go, 0, text);
			return text.ToString ();
		}

		/// <summary>An object and its active children; children with nothing to tell share one line.</summary>
		static void Describe (GameObject go, int depth, StringBuilder text)
		{
			text.Append (' ', 2 * depth).Append (go.name).AppendLine (Details (go));
			var children = Children (go);
			// Plain children share a line only when there are two or more; a lone plain child
			// falls through to the loop and gets its own indented line. With plain children A and
			// B and a labelled child C, the output is "A, B" and then C.
			var plain = children.Where (g => Details (g) == "" && Children (g).Length == 0).ToArray ();
			if (plain.Length > 1) text.Append (' ', 2 * depth + 2).AppendLine (string.Join (", ", plain.Select (g => g.name)));
			foreach (var child in children.Where (g => plain.Length < 2 || !plain.Contains (g))) Describe (child, depth + 1, text);
		}

		static GameObject[] Children (GameObject go) =>
			Enumerable.Range (0, go.transform.childCount).Select (i => go.transform.GetChild (i).gameObject).Where (g => g.activeSelf).ToArray ();

		static string Details (GameObject go)
		{
			string details = "";
			if (go.GetComponent<UILabel> () is UILabel label) details += label.enabled ? " \"" + label.text + "\"" : " (text hidden)";
			if (go.GetComponent<UISprite> () is UISprite sprite) {
				if (sprite.spriteName != null) details += " [" + sprite.spriteName + "]";
				// Fill is printed only when it is below 1, so a full sprite adds nothing.
				if (sprite.fillAmount < 1) details += " fill " + sprite.fillAmount.ToString ("0.00", CultureInfo.InvariantCulture);
			}
			if (go.GetComponent<Collider> () is Collider c && !c.isTrigger && !c.enabled) details += " (disabled)";
			var turned = go.transform.localEulerAngles;
			if (turned.x != 0 || turned.y != 0 || turned.z != 0) details += " turned " + turned;
			if (go.GetComponent<AudioSource> () is AudioSource source && source.pitch != 1) details += " pitch " + source.pitch.ToString ("0.00", CultureInfo.InvariantCulture);
			if (Kit.Clicks.TryGetValue (go, out var click)) details += " -> " + click.Method.DeclaringType.Name + "." + click.Method.Name;
			return details;
		}
	}
}
