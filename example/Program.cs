using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Example
{
	// Starts the boot scene and reads commands, one a line:
	//   drag A B | dclick A | tap A | click <path> | key Escape | gui <text> | wait N | state | labels
	//   screen <Name> (Screens.cs) | show <path> | uidrag <path> X Y; "<path> #n" is the n-th object on that path
	// With the arguments "paths N": the path editor records level N's paths and writes level_N.txt.
	public static class Program
	{
		static Dictionary<string, string> shown = new Dictionary<string, string>();

		public static void Main(string[] args)
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			if (args.Length == 2 && args[0] == "paths") { try { Console.WriteLine("wrote " + Scenes.RecordPaths(int.Parse(args[1]))); } catch (ArgumentException e) { Console.WriteLine(e.Message); } return; }
			Scenes.Start();
			PlayerLoop.SceneBuilder += name => Console.WriteLine("== scene " + name);
			PlayerLoop.LoadScene("Loading1");
			string line;
			while ((line = Console.ReadLine()) != null && !Application.quit)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				Console.WriteLine("> " + line);
				try { Run(line); }
				catch (Exception e) { Console.WriteLine("! " + e.Message); }
				ShowChanges();
			}
			if (Application.quit) Console.WriteLine("== quit");
		}

		static void Run(string line)
		{
			string[] w = line.Split(' ');
			string rest = line.Substring(w[0].Length).Trim();
			switch (w[0])
			{
				case "drag": Player.Drag(int.Parse(w[1]), int.Parse(w[2])); break;
				case "dclick": Player.DoubleClick(int.Parse(w[1])); break;
				case "tap": Player.Tap(int.Parse(w[1])); break;
				case "click": if (!Player.Click(rest)) Console.WriteLine("! nothing to click at " + rest); break;
				case "uidrag": if (!Player.DragUI(w[1], new Vector3(float.Parse(w[2]), float.Parse(w[3]), 0))) Console.WriteLine("! nothing to drag at " + w[1]); break;
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
				case "gui": Input.ClickGUIButton(rest); break;
				case "wait": Player.Wait(float.Parse(w[1])); break;
				case "state": Console.Write(Player.Buildings()); break;
				case "screen": Scenes.Screen(rest); break;
				case "show": Console.Write(Player.Show(rest)); break;
				case "labels": foreach (var l in Player.Labels()) Console.WriteLine("  " + l.Key + " = " + l.Value); break;
				default: Console.WriteLine("! unknown command " + w[0]); break;
			}
		}

		// What the screen shows that changed: labels, and each script's error.
		static void ShowChanges()
		{
			var now = Player.Labels();
			foreach (var l in now)
				if (!shown.TryGetValue(l.Key, out string was) || was != l.Value) Console.WriteLine("  " + l.Key + " = " + l.Value.Replace("\n", " "));
			shown = now;
			foreach (Exception e in PlayerLoop.Exceptions) Console.WriteLine("! script error: " + e.GetType().Name + ": " + e.Message);
			PlayerLoop.Exceptions.Clear();
		}
	}
}
