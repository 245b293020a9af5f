// The host program: it plays Unity's part for the project's scripts. It builds the panels and scene
// objects, runs frames, feeds input and passes the messages of the game's script and UI buttons,
// one command a line from standard input, fields separated by TAB (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using lannolia;
using UnityEngine;
using UnityEngine.UI;

public class Host {
	// The objects whose scripts get Start once, then Update each frame.
	List<GameObject> scripts = new List<GameObject>();
	/// <summary>
	/// Holds the objects that have already received Start. frame relies on HashSet.Add returning
	/// true only once per object, so Start is sent only in the first frame an object is in the
	/// list.
	/// </summary>
	HashSet<GameObject> started = new HashSet<GameObject>();

	public static void Main() {
		// With the invariant culture, float.Parse and the printed numbers use '.' as the decimal
		// point on any machine. For example, "0.5" parses as 0.5.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host host = new Host();
		string line;
		// ReadLine returns null at end of input, which ends the program. Each line is handled on
		// its own, so an exception from one command is printed and the next line still runs.
		while ((line = Console.ReadLine()) != null) {
			try {
				host.exec(line);
			} catch (Exception e) {
				// Unity logs an exception and goes on.
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}

	public Host() {
		// The camera object carries ScriptController and is listed before any panel, so in each
		// frame it gets Start and Update first.
		GameObject ss = new GameObject("Main Camera", typeof(Camera), typeof(ScriptController));
		scripts.Add(ss);
		Camera cam = ss.GetComponent<Camera>();
		ScriptController.setCamera(ref cam);
	}

	public void exec(string line) {
		// "\t"[0] is the tab character. A command with too few fields throws
		// IndexOutOfRangeException, which Main prints.
		string[] ss = line.Split("\t"[0]);
		switch (ss[0]) {
		case "screen":
			Screen.SetResolution(int.Parse(ss[1]), int.Parse(ss[2]), false);
			break;
		case "panel":
			panel(ss[1], float.Parse(ss[2]), float.Parse(ss[3]));
			break;
		case "object":
			// Fields are NAME X Y W H. The box has depth 0, yet a ray from the camera still hits
			// it: on z, low = high = 0 gives near = far = 0, and Raycast accepts near <= far.
			// These objects never enter scripts, so they get no Start or Update.
			GameObject ss2 = new GameObject(ss[1], typeof(BoxCollider), typeof(AudioListener));
			ss2.transform.position = new Vector3(float.Parse(ss[2]), float.Parse(ss[3]), 0);
			ss2.GetComponent<BoxCollider>().size = new Vector3(float.Parse(ss[4]), float.Parse(ss[5]), 0);
			ss2.GetComponent<AudioListener>().enabled = false;
			break;
		case "set":
			// Only public instance fields of PanelSystem are found. The text value is converted to
			// the field's type by value().
			FieldInfo field = typeof(PanelSystem).GetField(ss[2]);
			field.SetValue(GameObject.Find(ss[1]).GetComponent<PanelSystem>(), value(field.FieldType, ss[3]));
			break;
		case "frame":
			frame(float.Parse(ss[1]));
			break;
		case "press":
			Input.press(ss[1]);
			break;
		case "release":
			Input.release(ss[1]);
			break;
		case "axis":
			Input.setAxis(ss[1], float.Parse(ss[2]));
			break;
		case "click":
			Input.click(float.Parse(ss[1]), float.Parse(ss[2]));
			break;
		case "touch":
			Input.touch(float.Parse(ss[1]), float.Parse(ss[2]));
			break;
		case "show":
			show(GameObject.Find(ss[1]).transform, "");
			break;
		case "controller":
			// Prints every public static field of ScriptController as name=value, formatted by
			// text().
			foreach (FieldInfo cs in typeof(ScriptController).GetFields(BindingFlags.Public | BindingFlags.Static)) {
				Console.WriteLine(cs.Name + "=" + text(cs.GetValue(null)));
			}
			break;
		default:
			message(ss);
			break;
		}
	}

	// NAME METHOD [FIELDS...]: SendMessage to a panel, or a static method of ScriptController or ScriptAudioListener.
	void message(string[] ss) {
		// All fields after the method name are joined back with tabs into one string argument.
		// "P\tsetIcon\t5\t50\t100" thus passes "5\t50\t100", and with no extra fields a
		// parameterless overload is chosen.
		string arg = ss.Length > 2 ? string.Join("\t", ss.Skip(2)) : null;
		Type type = ss[0] == "ScriptController" ? typeof(ScriptController) : ss[0] == "ScriptAudioListener" ? typeof(ScriptAudioListener) : typeof(PanelSystem);
		// First throws InvalidOperationException when no method has that name and arity. For
		// panels the method is looked up only to learn the parameter type.
		MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
			.First(cs => cs.Name == ss[1] && cs.GetParameters().Length == (arg == null ? 0 : 1));
		object[] args = arg == null ? null : new[] { value(method.GetParameters()[0].ParameterType, arg) };
		if (type == typeof(PanelSystem)) {
			// The message goes to the newest object with that name, and any return value is
			// dropped.
			GameObject.Find(ss[0]).SendMessage(ss[1], args?[0]);
		} else {
			// DoNotWrapExceptions lets the method's own exception type reach Main instead of a
			// TargetInvocationException.
			object ret = method.Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (method.ReturnType != typeof(void)) {
				Console.WriteLine(text(ret));
			}
		}
	}

	static object value(Type type, string field) {
		if (type == typeof(GameObject)) {
			// An argument of type GameObject is looked up by name and becomes null when no object
			// has it. Other types go through Convert.ChangeType, so "true" becomes a bool and "50"
			// an int or float.
			return GameObject.Find(field);
		}
		return Convert.ChangeType(field, type, CultureInfo.InvariantCulture);
	}

	static string text(object obj) {
		UnityEngine.Object ss = obj as UnityEngine.Object;
		return obj == null ? "null" : ss != null ? ss.name : Convert.ToString(obj, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Time.deltaTime is set before any Update reads it. Input.endFrame comes last, so Down and Up
	/// compare this frame with the previous one, and clicks and touches last exactly one frame.
	/// </summary>
	public void frame(float seconds) {
		Time.deltaTime = seconds;
		foreach (GameObject ss in scripts) {
			if (started.Add(ss)) {
				ss.SendMessage("Start");
			}
			ss.SendMessage("Update");
		}
		Input.endFrame();
	}

	// A panel with the children that PanelSystem looks up.
	public GameObject panel(string name, float width, float height) {
		// The panel joins scripts only after all its children exist, so its first Start can find
		// them.
		GameObject ss = new GameObject(name, typeof(Image), typeof(PanelSystem));
		((RectTransform)ss.transform).sizeDelta = new Vector2(width, height);
		foreach (string kind in new[] { "sys_", "menu_", "adv_", "sta_" }) {
			// sys, menu and adv get buttons 0 to 6 and sta gets 0 to 5, each with a Text child.
			for (int num = 0; num < (kind == "sta_" ? 6 : 7); num++) {
				child(child(ss, "btn_" + kind + num), "Text", typeof(Text));
			}
		}
		for (int num = 0; num < 8; num++) {
			foreach (string kind in new[] { "icon", "iconm" }) {
				// Icon number n is named by n%4 and n/4: number 5 becomes icon1_1 and number 7
				// becomes icon3_1.
				GameObject ss2 = child(ss, kind + (num % 4) + "_" + (num / 4), typeof(Image));
				child(ss2, "Text", typeof(Text));
				child(ss2, "hp", typeof(Image));
			}
		}
		for (int num = 0; num < 13; num++) {
			child(ss, "line_" + num, typeof(Text));
		}
		for (int num = 0; num < 4; num++) {
			// Each message window is a Text named msgw_Nb with an inner Text child named msgw_N.
			child(child(ss, "msgw_" + num + "b", typeof(Text)), "msgw_" + num, typeof(Text));
		}
		for (int num = 0; num < 100; num++) {
			// The 100 tiles are named by n%10 and n/10, so tile 23 is cg3_2.
			child(ss, "cg" + (num % 10) + "_" + (num / 10), typeof(Image));
		}
		child(ss, "Text", typeof(Text));
		scripts.Add(ss);
		return ss;
	}

	static GameObject child(GameObject parent, string name, params Type[] components) {
		GameObject ss = new GameObject(name, components);
		ss.transform.SetParent(parent.transform);
		return ss;
	}

	// A line an object: name, on/off, scale, position, size, rotation x and y, then its Text, Image and AudioListener.
	static void show(Transform tr, string indent) {
		// Every GameObject gets a RectTransform as its transform, so this cast holds for any
		// object. rot prints the quaternion's x and y, not angles.
		RectTransform rt = (RectTransform)tr;
		string ss = indent + tr.name + (tr.gameObject.activeSelf ? " on" : " off") + " scale=" + tr.localScale.x + "," + tr.localScale.y
			+ " pos=" + rt.anchoredPosition.x + "," + rt.anchoredPosition.y + " world=" + tr.position.x + "," + tr.position.y
			+ " size=" + rt.sizeDelta.x + "," + rt.sizeDelta.y + " rot=" + tr.rotation.x + "," + tr.rotation.y;
		Text txt = tr.GetComponent<Text>();
		if (txt) {
			ss += " text=\"" + txt.text + "\" font=" + text(txt.font);
		}
		Image img = tr.GetComponent<Image>();
		if (img) {
			ss += " sprite=" + text(img.sprite) + " color=" + img.color.r + "," + img.color.g + "," + img.color.b + "," + img.color.a;
		}
		AudioListener al = tr.GetComponent<AudioListener>();
		if (al) {
			ss += " listener=" + (al.enabled ? "on" : "off");
		}
		Console.WriteLine(ss);
		// The tree is printed depth first, indented two spaces per level.
		foreach (Transform cs in tr) {
			show(cs, indent + "  ");
		}
	}
}
