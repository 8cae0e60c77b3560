using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Example
{
	// The player's hand: clicks, drags and waits, turned into the input the engine delivers; and what the screen shows.
	public static class Player
	{
		public static BuildControl Building(int idx)
		{
			return PlayerLoop.Objects.Select(o => o.GetComponent<BuildControl>()).FirstOrDefault(b => b != null && b.buildIdx == idx);
		}
		static Vector3 Screen(int idx) { return Camera.main.WorldToScreenPoint(Building(idx).transform.position); }

		/// <summary>Drag from building A to building B.</summary>
		public static void Drag(int from, int to)
		{
			Input.PressMouse(Screen(from));
			Input.MoveMouse(Screen(to));
			Input.ReleaseMouse(Screen(to));
		}

		/// <summary>Tap building A (e.g. to choose it for skill 2).</summary>
		public static void Tap(int idx)
		{
			Input.PressMouse(Screen(idx));
			Input.ReleaseMouse(Screen(idx));
		}

		/// <summary>Double-click building A.</summary>
		public static void DoubleClick(int idx)
		{
			Input.PressMouse(Screen(idx), 1);
			Input.ReleaseMouse(Screen(idx));
			Input.PressMouse(Screen(idx), 2);
			Input.ReleaseMouse(Screen(idx));
		}

		/// <summary>The shown object at a path; "path #n" is the n-th of several shown on one path (grid rows).</summary>
		public static GameObject Find(string path)
		{
			int n = path.LastIndexOf('#');
			if (n < 0) return GameObject.Find(path);
			string p = path.Substring(0, n).TrimEnd();
			return PlayerLoop.Objects.Where(o => o.activeInHierarchy && PathOf(o) == p).Skip(int.Parse(path.Substring(n + 1)) - 1).FirstOrDefault();
		}

		/// <summary>Click a UI object by its path, as NGUI's camera does: press, release, click. Refused where
		/// the object is hidden or its collider is off.</summary>
		public static bool Click(string path)
		{
			GameObject go = Find(path);
			if (go == null || (go.collider != null && !go.collider.enabled)) return false;
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			PlayerLoop.Frame();
			return true;
		}

		/// <summary>Press a UI object (path without spaces), drag the finger to screen point X Y and lift it there; NGUI
		/// sends the object OnPress(true), then OnPress(false). Refused as Click is.</summary>
		public static bool DragUI(string path, Vector3 to)
		{
			GameObject go = Find(path);
			if (go == null || (go.collider != null && !go.collider.enabled)) return false;
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			Input.MoveMouse(to);
			Input.ReleaseMouse(to);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			PlayerLoop.Frame();
			return true;
		}

		/// <summary>What an object and everything under it shows: position, sprite, label text, collider on/off.</summary>
		public static string Show(string path)
		{
			GameObject root = Find(path);
			if (root == null) return "  nothing shown at " + path + "\n";
			var sb = new StringBuilder();
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			{
				UISprite s = t.GetComponent<UISprite>();
				SpriteRenderer r = t.GetComponent<SpriteRenderer>();
				UILabel l = t.GetComponent<UILabel>();
				Collider c = t.gameObject.collider;
				sb.AppendFormat("  {0}{1}{2}{3}{4}{5}{6}\n", PathOf(t.gameObject), t.gameObject.activeInHierarchy ? "" : " (hidden)", t.position == Vector3.zero ? "" : " at " + t.position,
					s == null ? "" : (s.spriteName == "" ? "" : " sprite " + s.spriteName) + (s.fillAmount < 1 ? " fill " + s.fillAmount.ToString("0.00") : ""),
					r == null || r.sprite == null ? "" : " sprite " + r.sprite.name, l == null ? "" : " \"" + l.text + "\"", c == null ? "" : c.enabled ? " (on)" : " (off)");
			}
			return sb.ToString();
		}

		public static void Wait(float seconds) { PlayerLoop.Run(seconds); }

		public static string PathOf(GameObject go)
		{
			string p = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) p = t.gameObject.name + "/" + p;
			return p;
		}

		/// <summary>Every shown label, by path (the n-th of labels on one path, e.g. grid rows, as "path #n").</summary>
		public static Dictionary<string, string> Labels()
		{
			var d = new Dictionary<string, string>();
			foreach (GameObject go in PlayerLoop.Objects)
				if (go.activeInHierarchy && go.GetComponent<UILabel>() != null)
				{
					string p = PathOf(go), k = p;
					for (int n = 2; d.ContainsKey(k); n++) k = p + " #" + n;
					d[k] = go.GetComponent<UILabel>().text;
				}
			return d;
		}

		/// <summary>Buildings: index, owner (country), soldiers, level.</summary>
		public static string Buildings()
		{
			var sb = new StringBuilder();
			foreach (BuildControl b in PlayerLoop.Objects.Select(o => o.GetComponent<BuildControl>()).Where(b => b != null).OrderBy(b => b.buildIdx))
				sb.AppendFormat("building {0}: country {1} ({2}) soldiers {3} level {4}{5}\n", b.buildIdx, b.country, b.gameObject.tag, b.soilderNum, b.buildLvl, b.buildType == 1 ? " tower" : "");
			return sb.ToString();
		}
	}
}
