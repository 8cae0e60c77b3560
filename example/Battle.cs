/*
 * Builds each battle scene from two per-level tables and records the paths between its buildings.
 * Battle creates GameMgr with its sprite sets, the camera, the NGUI layer from BattleUI, one
 * object per Layouts row through Building, and one per Blocks entry. BattlePrefabs registers the
 * prefabs that scripts load through Resources; Prefabs runs it once per process behind its flag.
 * RecordPaths builds the editor variant of a level, lets the agents run until none remain, and
 * then saves the result.
 */
using System.IO;
using System.Linq;
using UnityEngine;

namespace Example
{
	// Scenes leve_N: the battles; PathEditor_N: the same layout with the path editor (J27).
	public static partial class Scenes
	{
		// Per level, building index = row: x, y, country (0 player, 1-3 enemies, 4 neutral), buildType (1 tower), soldiers.
		static readonly float[][][] Layouts = {
			new[] { new[] { -5f, -2, 0, 0, 10 }, new[] { -1f, -3, 4, 0, 5 }, new[] { 4f, 2, 1, 0, 10 }, new[] { -5f, 3.5f, 4, 1, 5 } },
			new[] { new[] { -5f, -3, 0, 0, 10 }, new[] { 0f, 3, 4, 0, 6 }, new[] { 5f, 3, 1, 0, 12 }, new[] { -1f, -1, 0, 0, 10 }, new[] { 4f, -4, 4, 1, 5 } },
			new[] { new[] { -6f, -3, 0, 0, 15 }, new[] { -2f, 1, 4, 0, 8 }, new[] { 2f, -3, 4, 0, 8 }, new[] { 6f, 3, 1, 0, 15 }, new[] { -5f, 3.5f, 4, 1, 5 }, new[] { 5f, -1, 1, 0, 10 } },
			new[] { new[] { -6f, -3, 0, 0, 15 }, new[] { -6f, 1, 0, 1, 5 }, new[] { -2f, -1, 4, 0, 10 }, new[] { 2f, 3, 4, 0, 10 }, new[] { 6f, 3.5f, 1, 0, 15 }, new[] { 6f, -3, 2, 0, 15 } },
			new[] { new[] { -6f, -3.5f, 0, 0, 20 }, new[] { -6f, 0.5f, 0, 0, 10 }, new[] { -2f, 3.5f, 4, 0, 10 }, new[] { 1f, -4, 4, 1, 5 }, new[] { 2f, 1.5f, 4, 0, 10 }, new[] { 6f, 3.5f, 1, 0, 20 }, new[] { 6f, -1.5f, 3, 0, 20 } },
		};
		// Blocks (BlockControl) per level: x, y.
		static readonly float[][][] Blocks = { new float[0][], new float[0][], new float[0][], new[] { new[] { 2f, -1 } }, new[] { new[] { -3f, -1.5f } } };

		/// <summary>
		/// Each Scene.Prefab call makes an inactive object named after the last path segment, runs
		/// the builder on it, and registers it under the full path.
		/// </summary>
		static void BattlePrefabs()
		{
			Scene.Prefab("JianTou/JianTou", p => { p.AddComponent<SpriteRenderer>(); p.AddComponent<JianTouKongZhi>(); });
			Scene.Prefab("Prefabs/ditu/caodi", p => p.AddComponent<SpriteRenderer>());
			Scene.Prefab("AI", p => p.AddComponent<AI>());
			Scene.Prefab("Prefabs/red_dao_bing _mengliu", p => { p.AddComponent<SpriteRenderer>(); p.AddComponent<Animator>(); p.AddComponent<SoilderControl>(); });
			Scene.Prefab("Prefabs/LvEf", p => p.AddComponent<SpriteRenderer>());
			Scene.Prefab("Prefabs/JianTa", p => p.AddComponent<AttackHalo>());
			Scene.Prefab("Prefabs/PaoPao/PaoPao", p => { p.AddComponent<UISprite>(); Scene.Obj(p, "Label", typeof(UILabel)); p.AddComponent<PaoPaoControl>(); });
			Scene.Prefab("jiasu", p => p.AddComponent<JiaSuAnimation>().obj = p);
			Scene.Prefab("Prefabs/battle", p => { Battle b = p.AddComponent<Battle>(); b.sp = p.AddComponent<SpriteRenderer>(); b.m_Time = 0.5f; b.m_IncreY = 1; });
			// This prefab is only a bare GameObject with its Transform.
			Scene.Prefab("Prefabs/path_finder_nav_point", p => { });
			// The agent gets a 0.4 by 0.4 trigger box, so it reports overlaps instead of being
			// blocked.
			Scene.Prefab("Prefabs/path_finder_agent", p => { p.AddComponent<EditorPathFinder>(); BoxCollider c = p.AddComponent<BoxCollider>(); c.isTrigger = true; c.size = new Vector3(0.4f, 0.4f, 1); });
			Scene.Prefab("NguiPrefabs/QuitDialog", p => p.AddComponent<QuitDialog>().tp = p.AddComponent<TweenPosition>());
		}

		/// <summary>
		/// The leve_N scenes use this overload: no path editor, and the tutorial runs.
		/// </summary>
		static void Battle(int level) { Battle(level, false); }

		static void Battle(int level, bool editor)
		{
			// Only levels 1 through Layouts.Length (5) exist, and Blocks has the same count; level
			// 0 or 6 throws here before any object is made.
			if (level < 1 || level > Layouts.Length) throw new System.ArgumentException("no level " + level);
			GameObject mgr = Obj("GameMgr");
			mgr.AddComponent<UpdateInput>().isEditor = editor;
			ResMgr res = mgr.AddComponent<ResMgr>();
			// Sprites(name, n) makes n blank sprites named name0 to name(n-1); "user" with 8 gives
			// user0 to user7.
			res.buildUser = Scene.Sprites("user", 8); res.buildWuGuo = Scene.Sprites("wu", 8); res.buildShuGuo = Scene.Sprites("shu", 8);
			res.buildWeiGuo = Scene.Sprites("wei", 8); res.buildZhongLi = Scene.Sprites("zhongli", 8);
			res.soilderWeiGuo = Scene.Sprites("weibing", 15); res.soilderShuGuo = Scene.Sprites("shubing", 15); res.soilderWuGuo = Scene.Sprites("wubing", 15);
			res.blockSprites = Scene.Sprites("block", 1);
			// RecordPaths looks up this component on GameMgr, so only editor scenes can record.
			if (editor) mgr.AddComponent<EditorPathFinderMgr>();
			Scene.MainCamera();
			BattleUI();
			Obj("UIManger", typeof(UIManger));
			Obj("SkillManger", typeof(SkillManger));
			// Level 3 reads Layouts[2], so it builds six buildings with buildIdx 0 to 5.
			float[][] layout = Layouts[level - 1];
			// The row index becomes buildIdx, which Player.Building matches to aim drags and taps.
			for (int i = 0; i < layout.Length; i++) Building(i, layout[i]);
			// Level 4 gets one block at (2, -1); levels 1 to 3 have empty arrays and get none.
			foreach (float[] b in Blocks[level - 1])
			{
				var go = new GameObject("block");
				go.transform.position = new Vector3(b[0], b[1], 0);
				go.AddComponent<SpriteRenderer>();
				go.AddComponent<BoxCollider>();
				go.AddComponent<BlockControl>();
			}
			// The editor run skips the tutorial so that nothing interrupts the agents.
			if (!editor) Tutorial(level);
		}

		/// <summary>
		/// d is one Layouts row: x, y, country, buildType, soldiers.
		/// </summary>
		static void Building(int idx, float[] d)
		{
			var go = new GameObject("build") { layer = 8 };
			go.transform.position = new Vector3(d[0], d[1], 0);
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<BoxCollider>();
			Scene.Obj(go, "chubing", typeof(AudioSource));
			GameObject duipai = Scene.Obj(go, "Duipai");
			DadunShuZi dadun = duipai.AddComponent<DadunShuZi>();
			dadun.shuzi = Scene.Obj(duipai, "shuzi");
			// There are three digit slots, 0 to 2, and each gets its own set of ten sprites,
			// shuzi0 to shuzi9.
			dadun.ShuZi = new UI_ShuZiBit[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject bit = Scene.Obj(dadun.shuzi, "" + i);
				dadun.ShuZi[i] = bit.AddComponent<UI_ShuZiBit>();
				dadun.ShuZi[i].spr = bit.AddComponent<SpriteRenderer>();
				dadun.ShuZi[i].sp = Scene.Sprites("shuzi", 10);
			}
			Scene.Obj(duipai, "tishi").SetActive(false);
			Scene.Obj(duipai, "baohuzhao_0");
			// The whole Duipai group is built first and then hidden.
			duipai.SetActive(false);
			BuildControl bc = go.AddComponent<BuildControl>();
			bc.buildIdx = idx;
			// The floats are truncated to ints; row {4, 2, 1, 0, 10} gives country 1, buildType 0
			// and 10 soldiers.
			bc.country = (int)d[2];
			bc.buildType = (int)d[3];
			bc.soilderNum = (int)d[4];
			bc.upBit = Scene.Obj(go, "upBit");
			bc.siwanTX = Scene.Obj(go, "siwanTX");
			// upBit and siwanTX start hidden.
			bc.upBit.SetActive(false);
			bc.siwanTX.SetActive(false);
		}

		// The battle UI (NGUI), off to the side of the battlefield so that its colliders never meet a tap there.
		static void BattleUI()
		{
			const string P = "UI Root/Camera/Panel/";
			Obj("UI Root").transform.position = new Vector3(100, 0, 0);
			Obj(P + "PaoPao");
			PowerStripManger power = Scene.Get<PowerStripManger>(P + "PowerStrip");
			// There are five strips, 0 to 4; each slider's thumb is wired to its Thumb child
			// before the strip is stored.
			power.powerStripList = new PowerStrip[5];
			for (int i = 0; i < 5; i++)
			{
				string s = P + "PowerStrip/" + i;
				Scene.Get<UISlider>(s).thumb = Obj(s + "/Thumb").transform;
				Scene.Label(s + "/Label");
				power.powerStripList[i] = Scene.Get<PowerStrip>(s);
			}

			GameFinishManger fin = Scene.Get<GameFinishManger>(P + "GameFinish");
			fin.uiTween = Scene.Get<UIPlayTween>(P + "GameFinish");
			// bit[0] is the Win sprite and bit[1] is the Lose sprite.
			fin.bit = new[] { Scene.Get<UISprite>(P + "GameFinish/Win"), Scene.Get<UISprite>(P + "GameFinish/Lose") };
			fin.starList = Scene.Get<StarList>(P + "GameFinish/Stars");
			fin.starList.starList = new[] { Obj(P + "GameFinish/Stars/1"), Obj(P + "GameFinish/Stars/2"), Obj(P + "GameFinish/Stars/3") };
			fin.Data = Obj(P + "GameFinish/Data");
			foreach (string n in new[] { "JianZhuLv", "ShiJian", "ZhanLing" }) { Scene.Button(P + "GameFinish/Data/" + n); Scene.Label(P + "GameFinish/Data/" + n + "/Label"); }
			fin.Fanhui = Scene.Button(P + "GameFinish/Fanhui").GetComponent<UIButton>();
			fin.chongxin = Scene.Button(P + "GameFinish/chongxin").GetComponent<UIButton>();
			fin.Next = Scene.Button(P + "GameFinish/Next").GetComponent<UIButton>();
			fin.uila = Scene.Label(P + "GameFinish/Gold");
			Scene.Label(P + "GameFinish/Win/Label", "胜利");
			Scene.Label(P + "GameFinish/Lose/Label", "失败");
			foreach (GameObject g in fin.starList.starList) Scene.Label(Player.PathOf(g) + "/Label", "★");
			// After their labels are set, both result sprites and all three stars are hidden.
			foreach (GameObject g in fin.bit.Select(b => b.gameObject).Concat(fin.starList.starList)) g.SetActive(false);
			GameObject map = Obj(P + "GameFinish/Map", typeof(GameOverxMAP));
			// The small maps 1 to 5 under GameFinish all start hidden.
			for (int i = 1; i <= 5; i++) Obj(P + "GameFinish/Map/" + i).SetActive(false);
			JieSuan jie = Scene.Get<JieSuan>(P + "GameFinish/JieSuan");
			jie.uianim = Scene.Get<UIPlayAnimation>(P + "GameFinish/JieSuan");
			jie.bit = new[] { Obj(P + "GameFinish/JieSuan/0"), Obj(P + "GameFinish/JieSuan/1"), Obj(P + "GameFinish/JieSuan/2") };

			Scene.Get<GameName>(P + "GameName").txt = Scene.Label(P + "GameName/Label");
			Obj(P + "Skill", typeof(gameFin));
			Scene.Get<HeroManger>(P + "Skill").Herobit = Scene.Get<UISprite>(P + "Skill/Hero");
			foreach (string n in new[] { "1", "2" })
			{
				string s = P + "Skill/Skill" + n;
				Scene.Button(s).AddComponent<UIPlaySound>();
				Scene.Get<SkillButtonControl>(s).CDIcon = Scene.Get<UISprite>(s + "/CDIcon");
				Scene.Get<UISprite>(s + "/CDIcon").fillAmount = 0;
				Scene.Label(s + "/Label");
				// Each skill's use-count label starts at "2", and its jib sprite is hidden.
				Scene.Label(P + "Skill/cishu" + n, "2");
				Scene.Get<UISprite>(P + "Skill/cishu" + n + "/jib" + n).gameObject.SetActive(false);
			}
			// Only Skill2 has a bita child, and it starts hidden.
			Scene.Get<SkillButtonControl>(P + "Skill/Skill2").bita = Obj(P + "Skill/Skill2/bita");
			Obj(P + "Skill/Skill2/bita").SetActive(false);

			Scene.Button(P + "Stop/Image Button");
			Obj(P + "Stop", typeof(gameFin1));
			Obj(P + "ZanTing/ZanTing", typeof(UIPlayTween));
			Obj(P + "ZanTing/ZanTing/ZanTingBantou").SetActive(false);
			foreach (string n in new[] { "yiyue", "Jixu", "chongxin", "daguan", "shop" }) Scene.Button(P + "ZanTing/ZanTing/" + n);
			Scene.Get<UISprite>(P + "ZanTing/ZanTing/yiyue/Sprite");

			// The dialog's path segment " buytili" starts with a space; every lookup below repeats
			// it exactly, so they all reach the same object.
			GameBuy buy = Scene.Get<GameBuy>(P + " buytili");
			buy.goumai = Scene.Button(P + " buytili/goumai").GetComponent<UIButton>();
			buy.fanhui = Scene.Button(P + " buytili/fanhui").GetComponent<UIButton>();
			buy.txt = Scene.Label(P + " buytili/txt", "体力不足，花费金币购买体力？");
			buy.txt1 = Scene.Label(P + " buytili/txt1", "金币不足");
			buy.shop = Obj(P + "Shangcheng");
			buy.shop.SetActive(false);
			// The dialog and its shop are wired first and then hidden.
			buy.gameObject.SetActive(false);
		}

		/// <summary>The path editor (J27): builds PathEditor_N, sends the agents between every pair of buildings,
		/// writes level_N.txt to Application.dataPath; returns the file written.</summary>
		public static string RecordPaths(int level)
		{
			// Start resets the player loop, makes the prefabs if needed, and installs Build as the
			// scene builder.
			Start();
			if (!GameInfo.m_PlayerInfo.m_SoliderInfo.ContainsKey("HP")) GameData.inst().DataClear(); // the stats the main menu's first run seeds
			// Both BuildMgr lists are cleared so that buildings from an earlier scene are not
			// counted.
			BuildMgr.inst().builds.Clear();
			BuildMgr.inst().shootBuilds.Clear();
			// Build maps PathEditor_N to Battle(N, true).
			PlayerLoop.LoadScene("PathEditor_" + level);
			// One frame runs before the count is read from BuildMgr.
			PlayerLoop.Frame();
			EditorPathFinderMgr mgr = GameObject.Find("GameMgr").GetComponent<EditorPathFinderMgr>();
			int n = BuildMgr.inst().builds.Count;
			mgr.recordAllPath(level);
			// The wait grows with the square of the building count; 6 buildings wait 37 seconds.
			Player.Wait(n * n + 1);
			// The loop then steps frames until no EditorPathFinder object remains, giving up after
			// 100000 frames.
			for (int i = 0; i < 100000 && PlayerLoop.Objects.Any(o => o.GetComponent<EditorPathFinder>() != null); i++) PlayerLoop.Frame();
			mgr.saveAllPath(level);
			// For level 2 this returns the full path of level_2.txt inside Application.dataPath.
			return Path.GetFullPath(Path.Combine(Application.dataPath, "level_" + level + ".txt"));
		}
	}
}
