/*
 * Runs a simulated Unity player from typed lines. Start resets the engine, registers the menu as
 * scene 0 and the chosen kitchen as scene 1, then loads scene 0 and runs one frame. Run splits
 * each line into a verb and its argument, hands it to one handler, and prints any exception
 * instead of letting it escape. The handlers find objects through Lookup, which walks every root's
 * subtree. They then call a Button's onClick directly or send the EventSystem's pointer callbacks
 * in order. Click, Tap, Drag and Key each end by running a frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: starts the game, and turns typed lines into clicks, taps, drags, keys and
/// waits, as the EventSystem and the device would. Every result is printed through Player.Out.
/// </summary>
public static class Commands
{
	/// <summary>Fresh engine, scene 0 the menu and scene 1 the chosen kitchen, scene 0 loaded and one frame run.</summary>
	public static void Start(bool steakhouse, string prefsFile = null)
	{
		Player.Reset();
		// PlayerPrefs.FilePath is only set when a file is given, so null leaves the path as it
		// stands after Player.Reset.
		if (prefsFile != null) PlayerPrefs.FilePath = prefsFile;
		Player.RegisterScene(0, MenuScene.Build);
		// The cast gives both method groups the Action type, so the conditional has a single type.
		Player.RegisterScene(1, steakhouse ? (Action)SteakHouseScene.Build : FastFoodScene.Build);
		Player.Load(0);
		// One frame runs here, so the menu has been updated once before the first command arrives.
		Player.Frame();
	}

	public static void Run(string line)
	{
		line = (line ?? "").Trim();
		// Blank lines and lines starting with # are skipped without printing anything.
		if (line.Length == 0 || line.StartsWith("#")) return;
		int sp = line.IndexOf(' ');
		// For "drag Patty -> Grill 1", verb is "drag" and rest is "Patty -> Grill 1". Only the
		// verb is lowercased, because object names are matched with their case.
		string verb = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
		string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
		try
		{
			switch (verb)
			{
				case "click": Click(rest); break;
				case "tap": Tap(rest); break;
				case "drag": Drag(rest); break;
				case "key": Key(rest); break;
				case "wait": Wait(rest); break;
				case "show": Show(rest); break;
				case "prefs": Prefs(); break;
				default: Say("unknown command: " + verb + " (click, tap, drag A -> B, key, wait, show, prefs)"); break;
			}
		}
		catch (Exception ex) { Say("exception: " + ex.GetType().Name + ": " + ex.Message); }
	}

	/// <summary>Path from a scene root ("Canvas/Orders/Order 1"), a unique path ending, or a unique name; null if none.</summary>
	public static GameObject Find(string pathOrName) => Lookup(pathOrName, out _);

	/// <summary>
	/// An exact root path wins when exactly one object has it. Otherwise the name or the path
	/// ending after a slash is matched, and count tells Need whether the lookup failed or was
	/// ambiguous. For example, "Bubble" matches four orders and returns null with count 4, while
	/// "Order 1/Bubble" is unique.
	/// </summary>
	static GameObject Lookup(string name, out int count)
	{
		count = 0;
		if (string.IsNullOrWhiteSpace(name)) return null;
		// Trimming slashes makes "/Canvas/" equal to "Canvas".
		name = name.Trim().Trim('/');
		// Inactive objects are included, since Subtree follows transform children whatever their
		// active state.
		var all = Player.Roots.SelectMany(Subtree).Where(g => g != null).ToList();
		var byPath = all.Where(g => PathOf(g) == name).ToList();
		if (byPath.Count == 1) { count = 1; return byPath[0]; }
		var matches = all.Where(g => g.name == name || PathOf(g).EndsWith("/" + name)).ToList();
		count = matches.Count;
		return matches.Count == 1 ? matches[0] : null;
	}

	/// <summary>
	/// Depth-first, with each parent before its children and the children in sibling order.
	/// </summary>
	static IEnumerable<GameObject> Subtree(GameObject g)
	{
		yield return g;
		for (int i = 0; i < g.transform.childCount; i++)
			foreach (var d in Subtree(g.transform.GetChild(i).gameObject)) yield return d;
	}

	static string PathOf(GameObject g)
	{
		var parts = new List<string>();
		// Names are inserted at the front while climbing to the root, which gives
		// "Canvas/Orders/Order 1".
		for (var t = g.transform; t != null; t = t.parent) parts.Insert(0, t.name);
		return string.Join("/", parts);
	}

	/// <summary>
	/// If Player.Out is null, output is dropped.
	/// </summary>
	static void Say(string s) => Player.Out?.Invoke(s);

	static GameObject Need(string name, bool mustBeActive)
	{
		var g = Lookup(name, out int count);
		if (g == null)
		{
			Say(count > 1 ? "'" + name + "' names " + count + " objects; give its path from the root"
			              : "no object named '" + name + "'");
			return null;
		}
		// activeInHierarchy rejects an object whose own flag is on but whose parent is inactive.
		if (mustBeActive && !g.activeInHierarchy) { Say(PathOf(g) + " is not active"); return null; }
		return g;
	}

	// ---- pointer events as the EventSystem sends them: to the first object up the hierarchy that handles them ----
	static GameObject Handler<T>(GameObject g) where T : class
	{
		// Walks from g up through its parents and returns the first object with an enabled
		// MonoBehaviour implementing T. Only MonoBehaviours are checked.
		for (var t = g.transform; t != null; t = t.parent)
			if (t.gameObject.GetComponents<MonoBehaviour>().Any(b => b is T && b.isActiveAndEnabled)) return t.gameObject;
		return null;
	}

	static void Send<T>(GameObject g, Action<T> call) where T : class
	{
		// A null target does nothing, so a failed Handler lookup can be passed straight in.
		if (g == null) return;
		foreach (var b in g.GetComponents<MonoBehaviour>())
			if (b is T h && b.isActiveAndEnabled)
			{
				// An exception is printed with the component's type, and the other handlers on the
				// object still run.
				try { call(h); }
				catch (Exception ex) { Say("exception: " + ex.GetType().Name + ": " + ex.Message + " (in " + b.GetType().Name + ")"); }
			}
	}

	/// <summary>
	/// The press position equals the start position, so pressPosition keeps where a drag began.
	/// </summary>
	static PointerEventData Pointer(Vector3 at) => new PointerEventData { position = at, pressPosition = at };

	static void Click(string name)
	{
		var g = Need(name, true);
		if (g == null) return;
		var b = g.GetComponent<Button>();
		if (b == null) { Say(PathOf(g) + " has no button"); return; }
		// onClick is invoked directly, without pointer events, so a disabled or non-interactable
		// button must be refused here.
		if (!b.isActiveAndEnabled || !b.interactable) { Say(PathOf(g) + ": button is disabled"); return; }
		Say("click " + PathOf(g));
		b.onClick.Invoke();
		Player.Frame();
	}

	static void Tap(string name)
	{
		var g = Need(name, true);
		if (g == null) return;
		var at = g.transform.position;
		// The pointer is moved onto the object first, so code that reads Input.mousePosition sees
		// the tap there.
		Input.mousePosition = at;
		var e = Pointer(at);
		var down = Handler<IPointerDownHandler>(g);
		var click = Handler<IPointerClickHandler>(g);
		if (down == null && click == null) { Say(PathOf(g) + " does not respond to a tap"); return; }
		Say("tap " + PathOf(g));
		// Down, up and click may each go to a different ancestor. pointerPress names the down
		// handler, or the click handler if there is no down handler.
		e.pointerPress = down ?? click;
		Send<IPointerDownHandler>(down, h => h.OnPointerDown(e));
		Send<IPointerUpHandler>(Handler<IPointerUpHandler>(g), h => h.OnPointerUp(e));
		Send<IPointerClickHandler>(click, h => h.OnPointerClick(e));
		Player.Frame();
	}

	const int DragSteps = 5;

	/// <summary>Press A, move the pointer from A's position to B's (then on to C's ...) over a few frames each (OnDrag each), release over the last.</summary>
	static void Drag(string rest)
	{
		// parts[0] is the dragged object and every later part is a waypoint. Waypoints need not be
		// active.
		var parts = rest.Split("->");
		if (parts.Length < 2) { Say("usage: drag <object> -> <object>"); return; }
		var a = Need(parts[0].Trim(), true);
		if (a == null) return;
		var over = new List<GameObject>();
		foreach (var part in parts.Skip(1))
		{
			var b = Need(part.Trim(), false);
			// An unknown waypoint stops the drag before any event is sent.
			if (b == null) return;
			over.Add(b);
		}
		var drag = Handler<IDragHandler>(a) ?? Handler<IBeginDragHandler>(a);
		var down = Handler<IPointerDownHandler>(a);
		if (drag == null && down == null) { Say(PathOf(a) + " can not be dragged"); return; }
		Say("drag " + PathOf(a) + " -> " + string.Join(" -> ", over.Select(PathOf)));

		Vector3 from = a.transform.position;
		Input.mousePosition = from;
		var e = Pointer(from);
		// A frame runs between the press and OnBeginDrag, as it would between pressing and moving
		// on a device.
		e.pointerPress = down; e.pointerDrag = drag;
		Send<IPointerDownHandler>(down, h => h.OnPointerDown(e));
		Player.Frame();
		e.dragging = true;
		Send<IBeginDragHandler>(drag, h => h.OnBeginDrag(e));
		// Over each named object in turn; the last is where it is let go.
		foreach (var b in over)
		{
			Vector3 to = b.transform.position;
			for (int i = 1; i <= DragSteps; i++)
			{
				// Moving from x 600 to x 1000 visits 680, 760, 840, 920 and 1000, with a delta of
				// 80 each step. e.position is a Vector2, so z is dropped.
				var p = Vector3.Lerp(from, to, i / (float)DragSteps);
				e.delta = (Vector2)(p - (Vector3)e.position);
				e.position = p;
				Input.mousePosition = p;
				Send<IDragHandler>(drag, h => h.OnDrag(e));
				Player.Frame();
			}
			from = to;
		}
		// Pointer-up goes to the handler above A, not above the last waypoint, and OnEndDrag comes
		// after dragging is cleared.
		Send<IPointerUpHandler>(Handler<IPointerUpHandler>(a), h => h.OnPointerUp(e));
		e.dragging = false;
		Send<IEndDragHandler>(drag, h => h.OnEndDrag(e));
		Player.Frame();
	}

	static void Key(string name)
	{
		// Key names are parsed without regard to case.
		if (!Enum.TryParse(name.Trim(), true, out KeyCode k)) { Say("no key named '" + name + "'"); return; }
		Say("key " + k);
		Input.PressKey(k);
		Player.Frame();
	}

	static void Wait(string s)
	{
		// The invariant culture makes "0.5" parse the same on any machine, and negative waits are
		// refused.
		if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float sec) || sec < 0)
		{ Say("usage: wait <seconds>"); return; }
		Say("wait " + sec.ToString(CultureInfo.InvariantCulture) + " s");
		Player.Wait(sec);
	}

	static void Show(string name)
	{
		var g = Need(name, false);
		if (g == null) return;
		Describe(g, 0, PathOf(g));
	}

	/// <summary>Prints one line for the object, then its children indented below it.</summary>
	static void Describe(GameObject g, int depth, string label)
	{
		var sb = new StringBuilder();
		sb.Append(new string(' ', depth * 2)).Append(label);
		// activeSelf marks only objects switched off themselves, not the children of an inactive
		// parent.
		if (!g.activeSelf) sb.Append(" (inactive)");
		if (g.tag != "Untagged") sb.Append(" #").Append(g.tag);
		var text = g.GetComponent<Text>();
		if (text != null) sb.Append(" text=\"").Append(text.text).Append('"').Append(text.enabled ? "" : " (off)");
		var img = g.GetComponent<Image>();
		if (img != null)
		{
			sb.Append(" image=").Append(img.sprite == null ? "none" : img.sprite.name);
			// The fill is shown only when below 1, with two decimals.
			if (img.fillAmount < 1f) sb.Append(" fill=").Append(img.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			if (img.color.a == 0f) sb.Append(" transparent");
			if (!img.enabled) sb.Append(" (off)");
		}
		var btn = g.GetComponent<Button>();
		if (btn != null && (!btn.enabled || !btn.interactable)) sb.Append(" [button off]");
		Say(sb.ToString());
		for (int i = 0; i < g.transform.childCount; i++)
		{
			var c = g.transform.GetChild(i).gameObject;
			Describe(c, depth + 1, c.name);
		}
	}

	static void Prefs()
	{
		var all = PlayerPrefs.All.ToList();
		if (all.Count == 0) { Say("prefs: none saved"); return; }
		foreach (var p in all) Say("prefs: " + p.Key + " = " + p.Value);
	}
}
