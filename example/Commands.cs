// The example's commands: what a player's taps, the joysticks and the screen are on a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Commands
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	public const string Usage = "show [NAME], click NAME, set NAME VALUE, press BUTTON, axis NAME VALUE, move NAME X Y Z, drag NAME DX DY, wait SECONDS, quit";

	public static string Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return "";
		try
		{
			switch (w[0])
			{
				case "show": return w.Length > 1 ? Describe(Arg(w)) : Show();
				case "click": return Click(Arg(w));
				case "set": return Set(string.Join(" ", w.Skip(1).Take(w.Length - 2)), w[w.Length - 1]);
				case "press": return Press(Arg(w));
				case "axis": return Axis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), float.Parse(w[w.Length - 1], Inv));
				case "move": return Move(string.Join(" ", w.Skip(1).Take(w.Length - 4)), w.Skip(w.Length - 3).Select(v => float.Parse(v, Inv)).ToArray());
				case "drag": return Drag(string.Join(" ", w.Skip(1).Take(w.Length - 3)), float.Parse(w[w.Length - 2], Inv), float.Parse(w[w.Length - 1], Inv));
				case "wait": Engine.Advance(float.Parse(w[1], Inv)); return "";
				default: return "unknown command: " + w[0] + "\n";
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			return "usage: " + Usage + "\n";
		}
	}

	static string Arg(string[] w) { return string.Join(" ", w.Skip(1)); }

	public static IEnumerable<GameObject> All(bool activeOnly)
	{
		var stack = new Stack<Transform>(Engine.RootObjects.Where(g => g).Select(g => g.transform).Reverse());
		while (stack.Count > 0)
		{
			Transform t = stack.Pop();
			if (activeOnly && !t.gameObject.activeInHierarchy)
				continue;
			yield return t.gameObject;
			for (int i = t.childCount - 1; i >= 0; i--)
				stack.Push(t.GetChild(i));
		}
	}

	public static GameObject Find(string name, bool activeOnly = true)
	{
		return All(activeOnly).FirstOrDefault(g => g.name == name);
	}

	public static string Click(string name)
	{
		Button b = All(true).Where(g => g.name == name).Select(g => g.GetComponent<Button>()).FirstOrDefault(x => x != null && x.enabled);
		if (b == null)
			return "no active button named " + name + "\n";
		if (!b.interactable)
			return name + " is not interactable\n";
		b.onClick.Invoke();
		Engine.Frame();
		return "";
	}

	public static string Set(string name, string value)
	{
		GameObject g = Find(name);
		if (g == null)
			return "no active object named " + name + "\n";
		if (g.GetComponent<Slider>() != null)
			g.GetComponent<Slider>().value = float.Parse(value, Inv);
		else if (g.GetComponent<Dropdown>() != null)
			g.GetComponent<Dropdown>().value = int.Parse(value, Inv);
		else
			return name + " is neither a slider nor a dropdown\n";
		Engine.Frame();
		return "";
	}

	public static string Press(string button)
	{
		if (button == "Back")
			Input.PressKey(KeyCode.Escape);
		else
			CrossPlatformInputManager.SetButtonDown(button);
		Engine.Frame();
		Engine.Frame();
		return "";
	}

	public static string Axis(string name, float value)
	{
		string[] parts = name.Split('.');
		GameObject g = Find(parts[0]);
		ETCControl control = g ? g.GetComponent<ETCControl>() : null;
		bool y = parts.Length > 1 && parts[1].ToLower() == "y";
		if (control != null)
			(y ? control.axisY : control.axisX).axisValue = value;
		else
			CrossPlatformInputManager.SetAxis(name, value);
		Engine.Frame();
		return "";
	}

	public static string Move(string name, float[] v)
	{
		GameObject g = Find(name, false);
		if (g == null)
			return "no object named " + name + "\n";
		g.transform.position = new Vector3(v[0], v[1], v[2]);
		Engine.Frame();
		return "";
	}

	// A finger drag over that object: begin, ten frames of moves adding up to DX DY pixels, end.
	public static string Drag(string name, float dx, float dy)
	{
		GameObject g = Find(name);
		if (g == null)
			return "no active object named " + name + "\n";
		var data = new PointerEventData();
		foreach (IBeginDragHandler h in g.GetComponents<IBeginDragHandler>())
			h.OnBeginDrag(data);
		data.delta = new Vector2(dx / 10, dy / 10);
		for (int i = 0; i < 10; i++)
		{
			data.position += data.delta;
			foreach (IDragHandler h in g.GetComponents<IDragHandler>())
				h.OnDrag(data);
			Engine.Frame();
		}
		data.delta = Vector2.zero;
		foreach (IEndDragHandler h in g.GetComponents<IEndDragHandler>())
			h.OnEndDrag(data);
		Engine.Frame();
		return "";
	}

	// Each active object that shows something, indented by hierarchy; a parent is named when a
	// child below it shows something.
	public static string Show()
	{
		GUI.Drawn.Clear();
		Engine.SendToAll("OnGUI");
		var sb = new StringBuilder();
		foreach (GameObject root in Engine.RootObjects.Where(g => g && g.activeInHierarchy))
			ShowTree(root.transform, 0, sb);
		foreach (string label in GUI.Drawn)
			sb.Append("[GUI] ").Append(label).Append('\n');
		return sb.ToString();
	}

	static bool ShowTree(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeInHierarchy)
			return false;
		string what = Shows(t.gameObject);
		var below = new StringBuilder();
		bool any = false;
		for (int i = 0; i < t.childCount; i++)
			any |= ShowTree(t.GetChild(i), depth + 1, below);
		if (what == null && !any)
			return false;
		sb.Append(new string(' ', depth * 2)).Append(t.name);
		if (what != null)
			sb.Append(what);
		sb.Append('\n').Append(below);
		return true;
	}

	static string Shows(GameObject g)
	{
		var parts = new List<string>();
		Text text = g.GetComponent<Text>();
		if (text && text.enabled)
			parts.Add("text \"" + text.text + "\"");
		Button button = g.GetComponent<Button>();
		if (button && button.enabled)
			parts.Add(button.interactable ? "button" : "button, not interactable");
		Slider slider = g.GetComponent<Slider>();
		if (slider)
			parts.Add("slider " + slider.value.ToString(Inv) + " (" + slider.minValue.ToString(Inv) + ".." + slider.maxValue.ToString(Inv) + ")");
		Dropdown dropdown = g.GetComponent<Dropdown>();
		if (dropdown)
			parts.Add("dropdown " + dropdown.value + (dropdown.value < dropdown.options.Count ? " \"" + dropdown.options[dropdown.value].text + "\"" : ""));
		Image image = g.GetComponent<Image>();
		if (image && image.enabled && image.sprite)
			parts.Add("image " + image.sprite.name + (image.fillAmount < 1f ? " fill " + image.fillAmount.ToString("0.00", Inv) : "") + (image.color != Color.white ? " color " + image.color : ""));
		return parts.Count == 0 ? null : ": " + string.Join(", ", parts);
	}

	static string State(Component c)
	{
		if (c is Behaviour b && !b.enabled)
			return " (disabled)";
		if (c is ParticleSystem p && p.isPlaying || c is AudioSource a && a.isPlaying)
			return " (playing)";
		return c is Animator anim && anim.applyRootMotion ? " (root motion)" : "";
	}

	public static string Describe(string name)
	{
		GameObject g = Find(name) ?? Find(name, false);
		if (g == null)
			return "no object named " + name + "\n";
		Transform t = g.transform;
		var sb = new StringBuilder();
		sb.Append(g.name).Append(g.activeInHierarchy ? " (active)" : g.activeSelf ? " (inactive parent)" : " (inactive)").Append('\n');
		sb.Append("  position ").Append(t.position).Append(" rotation ").Append(t.eulerAngles).Append(" scale ").Append(t.localScale).Append('\n');
		sb.Append("  components: ").Append(string.Join(", ", g.GetComponents<Component>().Select(c => c.GetType().Name + State(c)))).Append('\n');
		return sb.ToString();
	}
}
