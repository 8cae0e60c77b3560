using System;
using UnityEngine;

namespace Example
{
	// Screens the scripts hold that the game's own flow never opens, built into the current scene by `screen <Name>`
	// (one a scene; after `wait 2`, once the boot scene has gone): HeroSelect (J21), PropShop (J22), SkillDrag (J23,
	// driven by `uidrag`), MonthSignIn (J25), OldMenus and ClearData (J26), PoolDemo (J29). Scene "level_01" (the old
	// start menu loads it): the old level map. NGUI's button message is the game's own MyUIButtonMessage here.
	public static partial class Scenes
	{
		/// <summary>
		/// Any other name, including one in a different case, throws ArgumentException. "Rank" is
		/// accepted as well.
		/// </summary>
		public static void Screen(string name)
		{
			switch (name)
			{
				case "HeroSelect": HeroSelect(); break;
				case "PropShop": PropShop(); break;
				case "SkillDrag": SkillDrag(); break;
				case "MonthSignIn": MonthSignIn(); break;
				case "OldMenus": OldMenus(); break;
				case "ClearData": ClearData(); break;
				case "PoolDemo": PoolDemo(); break;
				case "Rank": RankScreen(); break;
				default: throw new ArgumentException("no screen named " + name);
			}
		}

		/// <summary>A button message: the trigger on this object sends `function` to target (itself if none).</summary>
		static GameObject Msg(GameObject button, string function, GameObject target = null, MyUIButtonMessage.Trigger trigger = MyUIButtonMessage.Trigger.OnClick)
		{
			// Each call adds another MyUIButtonMessage, so one button can carry several messages
			// with different triggers.
			MyUIButtonMessage m = button.AddComponent<MyUIButtonMessage>();
			m.functionName = function;
			m.target = target;
			m.trigger = trigger;
			return button;
		}
		/// <summary>
		/// Every such button gets a sprite, a collider and a UIButton, plus any extra components
		/// given.
		/// </summary>
		static GameObject Button(GameObject parent, string path, params Type[] more)
		{
			GameObject b = Scene.Obj(parent, path, typeof(UISprite), typeof(BoxCollider), typeof(UIButton));
			foreach (Type t in more) b.AddComponent(t);
			return b;
		}

		/// <summary>J21: SelectTheHero opens `Skill UI` and lists the heroes in UIGrid; a row's Equip (Manning) shows
		/// the hero on `Skill UI/Postcard` (SetPostcard) and keeps the choice.</summary>
		public static void HeroSelect()
		{
			Scene.Prefab("NguiPrefabs/SkillModule", p =>
			{
				Scene.Obj(p, "Name", typeof(UILabel));
				Scene.Obj(p, "Sprite", typeof(UISprite));
				Button(p, "Equip", typeof(Manning));
			});
			GameObject ui = Obj("Skill UI");
			Obj("Skill UI/UIGrid", typeof(UIGrid));
			SetPostcard card = Scene.Get<SetPostcard>("Skill UI/Postcard");
			card.bit = new[] { Scene.Get<UISprite>("Skill UI/Postcard/Bit"), Scene.Get<UISprite>("Skill UI/Postcard/Skill1"), Scene.Get<UISprite>("Skill UI/Postcard/Skill2") };
			// The UI is deactivated before the reference is handed over. GameObject.Find cannot
			// see inactive objects, so SkillUi is the way to reach it.
			ui.SetActive(false);
			Obj("HeroSelect", typeof(SelectTheHero)).GetComponent<SelectTheHero>().SkillUi = ui;
		}

		/// <summary>J22: LoadShopData opens `Shop UI` (pausing the game) with a row per Skill; Buy opens the tooltip,
		/// whose buttons pay in Tokens, Integral or Gold.</summary>
		public static void PropShop()
		{
			Scene.Prefab("NguiPrefabs/ShopModule", p =>
			{
				foreach (string l in new[] { "Name", "Gold", "Explain" }) Scene.Obj(p, l, typeof(UILabel));
				Scene.Obj(p, "Sprite", typeof(UISprite));
				// With no target, Buy sends OnBuyButtion to itself, where Buying sits.
				Msg(Button(p, "Buy", typeof(Buying)), "OnBuyButtion");
			});
			GameObject ui = Obj("Shop UI");
			Obj("Shop UI/Window Panel/UIGrid", typeof(UIGrid));
			GameObject cue = Obj("Shop UI/Window Panel/ToolTip/ToolTip");
			Scene.Get<ToolTip>("Shop UI/Window Panel/ToolTip").Cue = cue;
			// Each button sends OnButtionTokens, OnButtionIntegral or OnButtionGold, and carries
			// its own ToolTipButton.
			foreach (string pay in new[] { "Tokens", "Integral", "Gold" }) Msg(Button(cue, pay, typeof(ToolTipButton)), "OnButtion" + pay);
			cue.SetActive(false);
			ui.SetActive(false);
			Obj("ShopManger", typeof(LoadShopData)).GetComponent<LoadShopData>().ShopUI = ui;
		}

		/// <summary>J23: pressing a hero's skill button (SkillBar/ZhuGeLiang … ZhouYu) picks the skill in SkillManger1;
		/// the tooltip shows its sprite and follows the finger; lifting it casts (SkillControl) and starts the
		/// button's cool-down (SKillCD). RoleSkillBar shows the role icon; SkillList is a skill slot.</summary>
		public static void SkillDrag()
		{
			Scene.MainCamera();
			GameObject tip = Obj("SkillToolTip", typeof(SpriteRenderer), typeof(BoxCollider), typeof(SkillSprite), typeof(SkillControl));
			tip.collider.enabled = false;
			SkillSprite sprite = tip.GetComponent<SkillSprite>();
			sprite.Sr = tip.GetComponent<SpriteRenderer>();
			// Six sprites, one for each hero listed below.
			sprite.Bit = Scene.Sprites("skill", 6);
			tip.SetActive(false);
			SkillManger1 manger = Obj("SkillManger", typeof(SkillManger1)).GetComponent<SkillManger1>();
			manger.SkillToolTip = tip;
			manger.SkillBitmap = sprite;
			manger.Skillcontrol = tip.GetComponent<SkillControl>();
			foreach (string hero in new[] { "ZhuGeLiang", "ZhaoYun", "CaoCao", "SiMaYi", "SunCe", "ZhouYu" })
			{
				GameObject b = Scene.Button("SkillBar/" + hero);
				b.AddComponent<SKillCD>().Sprite = Scene.Get<UISprite>("SkillBar/" + hero + "/CD");
				b.GetComponent<SKillCD>().Sprite.fillAmount = 0;
				Msg(b, "Button_" + hero, manger.gameObject, MyUIButtonMessage.Trigger.OnPress);
				// This is set before the release message is added, so at this point b holds only
				// the press message and GetComponent returns it.
				b.GetComponent<MyUIButtonMessage>().functionName1 = "ButtonGameObj";
				// A second message on the same button: releasing sends ShiyongJiNeng to the button
				// itself.
				Msg(b, "ShiyongJiNeng", null, MyUIButtonMessage.Trigger.OnRelease);
			}
			Obj("RoleSkillBar", typeof(RoleSkillBar)).GetComponent<RoleSkillBar>().SkillBar = new[] { Scene.Get<UISprite>("RoleSkillBar/0"), Scene.Get<UISprite>("RoleSkillBar/1") };
			Scene.Get<UISprite>("RoleSkillBar/1/Role");
			Obj("SkillList/Slot/Icon", typeof(UISprite));
			Scene.Label("SkillList/Slot/Name");
			Obj("SkillList", typeof(SkillList));
		}

		/// <summary>J25: the month-card sign-in (ui_SinginManger): day buttons 0..28 in `Singin UI/List`, the reward
		/// shown in GetProp, a day's reward on press in Prompt, BuQian (days to make up), Close.</summary>
		public static void MonthSignIn()
		{
			Scene.Prefab("Prefabs/Atlas/BITS", p => p.AddComponent<UIAtlas>());
			GameObject ui = Obj("Singin UI");
			// Days run from 0 to 28 inclusive, giving 29 buttons, each with a label.
			for (int d = 0; d <= 28; d++) { Scene.Button("Singin UI/List/" + d); Scene.Label("Singin UI/List/" + d + "/Label"); }
			foreach (string l in new[] { "GetProp/1", "GetProp/2", "GetProp/3", "Prompt/1", "Prompt/2", "Prompt/3", "BuQian/Label" }) Scene.Label("Singin UI/" + l);
			Scene.Button("Singin UI/GetProp/OK");
			ui_SinginManger m = ui.AddComponent<ui_SinginManger>();
			m.Tager = ui;
			m.SinginList = Obj("Singin UI/List");
			m.BuQian = Scene.Button("Singin UI/BuQian").GetComponent<UIButton>();
			m.Close = Scene.Button("Singin UI/Close");
			m.GetProp = Obj("Singin UI/GetProp");
			m.Prompt = Obj("Singin UI/Prompt");
			// GetProp and Prompt start hidden; the manager keeps them by reference.
			m.GetProp.SetActive(false);
			m.Prompt.SetActive(false);
		}

		/// <summary>J26: the old start menu (StartMenuButtonMessage: Start loads scene level_01, Quit), its version
		/// label (BanBenHao), camera fit (AdaptationScreen, CameraVerC), UiVector3C, weizhi, a walking zombie
		/// (ZombieAnimator), a sprite animation (ui_PlayAnimation) and the quit dialog (QuitDialog).</summary>
		public static void OldMenus()
		{
			// Start and Quit send their messages to the menu object, while BanBen sends OnTimes to
			// itself.
			GameObject menu = Obj("StartMenu", typeof(StartMenuButtonMessage));
			Msg(Scene.Button("StartMenu/Start"), "onStartGame", menu);
			Msg(Scene.Button("StartMenu/Quit"), "onQuitGame", menu);
			GameObject version = Msg(Scene.Button("StartMenu/BanBen"), "OnTimes");
			version.AddComponent<BanBenHao>().label = version.AddComponent<UILabel>();
			Obj("StartMenu/Camera", typeof(Camera), typeof(AdaptationScreen), typeof(CameraVerC));
			Obj("StartMenu/UI", typeof(UiVector3C));
			GameObject panel = Obj("StartMenu/UI/Panel", typeof(weizhi));
			ZombieAnimator zombie = Obj("StartMenu/Zombie", typeof(ZombieAnimator)).GetComponent<ZombieAnimator>();
			zombie.sprites = new[] { Obj("StartMenu/Zombie/0", typeof(UISprite)), Obj("StartMenu/Zombie/1", typeof(UISprite)) };
			zombie.framesPerSecond = 30;
			ui_PlayAnimation logo = Obj("StartMenu/UI/Panel/Logo", typeof(UISprite), typeof(ui_PlayAnimation)).GetComponent<ui_PlayAnimation>();
			logo.FrameRate = 10;
			logo.SpriteNames = new[] { "logo0", "logo1", "logo2" };
			logo.HoldLastFrame = true;
			GameObject window = Obj("StartMenu/UI/Panel/QuitDialog/Window", typeof(TweenPosition), typeof(QuitDialog));
			TweenPosition tp = window.GetComponent<TweenPosition>();
			// The quit window tweens in from 640 units below.
			tp.from = new Vector3(0, -640, 0);
			window.GetComponent<QuitDialog>().tp = tp;
			Msg(Scene.Button("StartMenu/UI/Panel/QuitDialog/Window/Ok"), "onOk", window);
			Msg(Scene.Button("StartMenu/UI/Panel/QuitDialog/Window/Close"), "onTouch").AddComponent<QuitDialog>();
			// The music toggle starts on.
			Obj("StartMenu/UI/Panel/QuitDialog/Window/Music", typeof(UIToggle), typeof(QuitDialog)).GetComponent<UIToggle>().value = true;
			Msg(Scene.Button("StartMenu/UI/Panel/QuitDialog/Window/Music"), "onMusicButton");
			panel.transform.localPosition = new Vector3(0, 50, 0);
		}

		/// <summary>J26: the tool that clears every PlayerPref (qingkongshuju).</summary>
		public static void ClearData() { Obj("qingkongshuju", typeof(qingkongshuju)); }

		/// <summary>Scene level_01: the old level map (MapCenterKeeper scrolls to the field level_01); a level button
		/// (OnLevelButton) loads the scene it is named after.</summary>
		static void OldMap()
		{
			// Screen cannot reach this; it builds the map of the level_01 scene.
			Scene.MainCamera();
			Obj("Map", typeof(UIScrollView), typeof(MapCenterKeeper));
			// The field sits 1000 units below the map's origin.
			Obj("Map/level_01").transform.localPosition = new Vector3(0, -1000, 0);
			// Three buttons, leve_1 to leve_3, each sending onLevelButton to itself.
			for (int n = 1; n <= 3; n++) Msg(Scene.Button("Map/level_01/leve_" + n), "onLevelButton").AddComponent<OnLevelButton>();
		}

		/// <summary>J29: the object-pool demo (GameManager): GUI buttons "get one", "free one", "decrease 3", "release",
		/// "remain 3" on a Transform_Pool of PoolItem.</summary>
		public static void PoolDemo()
		{
			// The pool receives the prefab's Transform, not the GameObject.
			GameObject item = Scene.Prefab("PoolItem", p => p.AddComponent<SpriteRenderer>());
			Obj("GameManager", typeof(GameManager)).GetComponent<GameManager>().m_PoolItem = item.transform;
		}
	}
}
