using System;
using UnityEngine;

namespace Example
{
	// Screens built into the current scene (the `screen <Name>` command); the rank screen (J24).
	public static partial class Scenes
	{
		/// <summary>The rank list: ui_RankManger shows the hidden `Rank UI` and fills both grids with RankPrefab
		/// rows from the rank server's answer; Json asks the other rank list and logs it.</summary>
		public static void RankScreen()
		{
			Scene.Prefab("RankPrefab", p =>
			{
				foreach (string l in new[] { "Id", "Name", "Point" }) Scene.Obj(p, l, typeof(UILabel));
				Scene.Obj(p, "Iocn", typeof(UISprite));
			});
			GameObject ui = Obj("Rank UI");
			Obj("Rank UI/Rank View/RankGrid", typeof(UIGrid));
			Obj("Rank UI/Small View/SmallGrid", typeof(UIGrid));
			ui.SetActive(false);
			Obj("RankManger", typeof(ui_RankManger)).GetComponent<ui_RankManger>().RankUI = ui;
			Obj("Json", typeof(Json));
		}
	}
}
