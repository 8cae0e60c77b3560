using System;
using UnityEngine;

namespace Example
{
	// The scenes the game loads, built as their scene files would hold them.
	public static partial class Scenes
	{
		/// <summary>Makes the prefabs and tells the engine how to build each scene.</summary>
		public static void Start()
		{
			PlayerLoop.Reset();
			Prefabs();
			PlayerLoop.SceneBuilder = Build;
		}

		public static void Build(string name)
		{
			if (name == "Loading1") Obj("Loading1", typeof(Loading1));
			else if (name == "loading") { Obj("Loading", typeof(Loading)); Obj("UI Root/Camera/Panel/jindutiao", typeof(UISprite), typeof(LoadingProgressBar)); }
			else if (name == "level_01") OldMap();
			else if (name == "UIMain") UIMain();
			else if (name.StartsWith("leve_")) Battle(int.Parse(name.Substring(5)));
			else if (name.StartsWith("PathEditor_")) Battle(int.Parse(name.Substring(11)), true);
			else throw new ArgumentException("no scene named " + name);
		}

		static GameObject Obj(string path, params Type[] components) { return Scene.Obj(path, components); }

		static bool prefabsMade;
		static void Prefabs()
		{
			if (prefabsMade) return;
			prefabsMade = true;
			BattlePrefabs();
		}
	}
}
