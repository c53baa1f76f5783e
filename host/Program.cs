// The start: plays Unity's part. Registers the two scenes (Scenes.cs), loads scene 0, runs the frame
// loop and applies the player's acts, one a line of standard input (README.md lists them).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
	const int Bound = 3000;

	public static int Main()
	{
		Run(Console.In, Console.Out);
		return 0;
	}

	public static void Run(TextReader input, TextWriter output)
	{
		EngineHost.Reset();
		EngineHost.LogSink = output.WriteLine;
		Scenes.Register();
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		EngineHost.RunUntilIdle(Bound);
		string line;
		while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			try { Act(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries), output); }
			catch (Exception e) { output.WriteLine("! " + line + ": " + (e.InnerException ?? e).Message); }
		}
	}

	static void Act(string[] w, TextWriter output)
	{
		switch (w[0])
		{
			case "wait":
				for (int i = int.Parse(w[1]); i > 0; i--) EngineHost.Frame();
				return;
			case "screen":
				foreach (Component c in EngineHost.ActiveComponents(typeof(TMPro.TMP_Text)))
					if (!string.IsNullOrEmpty(((TMPro.TMP_Text)c).text)) output.WriteLine(c.name + ": " + ((TMPro.TMP_Text)c).text);
				foreach (Component c in EngineHost.ActiveComponents(typeof(UnityEngine.UI.Text)))
					if (!string.IsNullOrEmpty(((UnityEngine.UI.Text)c).text)) output.WriteLine(c.name + ": " + ((UnityEngine.UI.Text)c).text);
				return;
			case "key":
				EngineHost.PressKey(Key(w[1]));
				break;
			case "scroll":
				EngineHost.SetMouse(Input.mousePosition, false, 0, float.Parse(w[1]));
				if (w.Length > 2) EngineHost.PressKey(Key(w[2]));
				break;
			case "add":
				GameObject go = new GameObject(w[1]);
				go.SetActive(false);
				Component tool = go.AddComponent(FindType(w[1]));
				// `field=value` words: what the developer types into the tool's inspector (a number sizes an array; the fill makes its items).
				foreach (string[] kv in w.Skip(2).Select(a => a.Split('=', 2)))
				{
					FieldInfo f = Scenes.Field(tool.GetType(), kv[0]);
					f.SetValue(tool, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), int.Parse(kv[1])) : Arg(f.FieldType, kv[1]));
				}
				Scenes.ToolParts(tool);
				EngineHost.Fill(go);
				break;
			case "hover":
			case "unhover":
				GameObject target = Find(w[1]).gameObject;
				foreach (var h in target.GetComponents<Component>())
				{
					if (w[0] == "hover" && h is IPointerEnterHandler) ((IPointerEnterHandler)h).OnPointerEnter(new PointerEventData(null));
					if (w[0] == "unhover" && h is IPointerExitHandler) ((IPointerExitHandler)h).OnPointerExit(new PointerEventData(null));
				}
				break;
			case "drag":
				Drag(Find(w[1]).gameObject, float.Parse(w[2]), float.Parse(w[3]), w.Length > 4 ? Key(w[4]) : KeyCode.None, w.Length > 5 ? int.Parse(w[5]) : 0);
				break;
			default:
				Call(w);
				break;
		}
		EngineHost.RunUntilIdle(Bound);
	}

	// Pointer down on the object with the given mouse button, the mouse moved by (dx, dy) over a few frames
	// with the key held, then released. The mouse rests at the start for a frame first, so the move is all it reads.
	static void Drag(GameObject target, float dx, float dy, KeyCode key, int button)
	{
		Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		EngineHost.SetMouse(start, false);
		EngineHost.Frame();
		EngineHost.SetMouse(start, true, button);
		foreach (var h in target.GetComponents<Component>().OfType<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData(null));
		for (int i = 1; i <= 5; i++)
		{
			EngineHost.SetMouse(start + new Vector3(dx, dy, 0) * (i / 5f), true, button);
			EngineHost.PressKey(key);
			EngineHost.Frame();
		}
		foreach (var h in target.GetComponents<Component>().OfType<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData(null));
		EngineHost.SetMouse(start + new Vector3(dx, dy, 0), false, button);
	}

	// `Type.Method args`: the public method a button, slider or dropdown event is bound to.
	static void Call(string[] w)
	{
		int dot = w[0].LastIndexOf('.');
		Component c = Find(w[0].Substring(0, dot));
		if (c is DLCManager) throw new Exception("no widget is bound to DLCManager");
		MethodInfo m = c.GetType().GetMethods().First(x => x.Name == w[0].Substring(dot + 1) && x.GetParameters().Length == w.Length - 1);
		object[] args = m.GetParameters().Select((p, i) => Arg(p.ParameterType, w[i + 1])).ToArray();
		m.Invoke(c, args);
	}

	static object Arg(Type t, string s)
	{
		if (typeof(Component).IsAssignableFrom(t)) return Find(s);
		if (t == typeof(GameObject)) return Find(s).gameObject;
		if (t == typeof(System.Collections.Generic.List<string>)) return s.Split(',').ToList();
		if (t.IsEnum) return Enum.Parse(t, s);
		return Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
	}

	static KeyCode Key(string name)
	{
		return (KeyCode)Enum.Parse(typeof(KeyCode), name);
	}

	// `Type` or `Type#n`: the first (or n-th, from 0) active component of that type.
	static Component Find(string name)
	{
		string[] p = name.Split('#');
		var all = EngineHost.ActiveComponents(FindType(p[0]));
		int n = p.Length > 1 ? int.Parse(p[1]) : 0;
		if (all.Count <= n) throw new Exception("no active " + name);
		return all[n];
	}

	static Type FindType(string name)
	{
		return new[] { typeof(GameManager).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
			.First(t => t.Name == name || t.FullName == name);
	}
}
