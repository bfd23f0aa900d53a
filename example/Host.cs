// The host: what Unity does for the game here. It starts the first level, runs the frames, and passes on
// the player's typed commands, one a line: "<Method> [int]", "wait <seconds>", "key Escape", "show".
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static void Main()
	{
		Levels.Register();
		Application.LoadLevel("UISplashScreen");
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "wait")
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "key")
				Hold(Enum.Parse<KeyCode>(words[1]));
			else if (words[0] == "show")
				Show();
			else if (!Press(words[0], words.Skip(1).Select(int.Parse).Cast<object>().ToArray()))
				Console.WriteLine("No button calls " + words[0]);
			if (Levels.loaded)
			{
				Levels.loaded = false;
				Engine.Frame();
			}
		}
		if (Engine.quit)
			Console.WriteLine("The game quit.");
	}

	// The button wired to that method on each behaviour that has it is pressed, in the next frame.
	public static bool Press(string method, params object[] args)
	{
		var pressed = Engine.Behaviours()
			.Select(b => new { b, m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) })
			.Where(p => p.m != null && p.m.GetParameters().Length == args.Length).ToList();
		if (pressed.Count > 0)
			Engine.Frame(() => {
				foreach (var p in pressed)
					try
					{
						p.m.Invoke(p.b, args);
					}
					catch (TargetInvocationException e)
					{
						Console.Error.WriteLine(e.InnerException);
					}
			});
		return pressed.Count > 0;
	}

	public static void Hold(KeyCode key)
	{
		Engine.keys.Add(key);
		Engine.Frame();
		Engine.keys.Remove(key);
	}

	static void Show()
	{
		foreach (GameObject o in Engine.objects.Where(o => o.transform.parent == null))
			Show(o.transform, "");
	}

	static void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf)
			return;
		Text text = t.GetComponent<Text>();
		Console.WriteLine(indent + t.name + (text == null ? "" : ": " + text.text));
		for (int i = 0; i < t.childCount; i++)
			Show(t.GetChild(i), indent + "  ");
	}
}
