/*
 * Drives single screens in a freshly reset game. Open resets the game, loads the start scene and
 * runs one frame; the Hand helper then clicks, drags or waits, and each test checks sprites,
 * labels, player info and PlayerPrefs. Each test that loads a scene ends by asserting that
 * PlayerLoop recorded no exceptions, so a screen that throws during a frame fails even if its
 * visible state looks right.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Hand = Example.Player;

namespace Game.Tests
{
	// The screens the game's flow never opens (J21-J23, J25, J26, J29), each built into an empty scene.
	public class ScreenTests
	{
		/// <summary>
		/// Order matters: state is reset and the start scene loaded before the callback runs.
		/// Values a test seeds inside the callback therefore survive the reset and are in place
		/// before the one frame runs.
		/// </summary>
		static void Open(Action screen)
		{
			Game.Fresh();
			Scenes.Start();
			screen();
			PlayerLoop.Frame();
		}
		/// <summary>
		/// GameObject.Find returns null for a path that does not exist, so a wrong path fails here
		/// with a null dereference rather than an assertion message.
		/// </summary>
		static T Get<T>(string path) { return GameObject.Find(path).GetComponent<T>(); }

		[Fact]
		public void J21_TheHeroesAreListedAndTheEquippedOneIsShownAndKept()
		{
			Open(Scenes.HeroSelect);
			// Names are gathered in scene-object order from every object called Name, so this
			// checks the list's order as well as its contents.
			Assert.Equal(new[] { "孙尚香", "马超", "魏延", "刘备", "曹操", "周瑜" }, PlayerLoop.Objects.Where(o => o.name == "Name").Select(o => o.GetComponent<UILabel>().text));
			Assert.Equal("jiasu", Get<UISprite>("Skill UI/Postcard/Skill1").spriteName);

			// Equipping the second module must change the postcard sprites and also store the
			// hero's name in the player's game-player entry.
			Hand.Click("Skill UI/UIGrid/SkillModule(Clone)/Equip #2");
			Assert.Equal("machao", Get<UISprite>("Skill UI/Postcard/Bit").spriteName);
			Assert.Equal("tiebi", Get<UISprite>("Skill UI/Postcard/Skill1").spriteName);
			Assert.Equal("shuairuo", Get<UISprite>("Skill UI/Postcard/Skill2").spriteName);
			Assert.Equal("马超", GameInfo.m_PlayerInfo.m_GamePlayerInfo[""].HeroName);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J22_BuyingASkillPaysItsTokensAndIsRefusedWhenTheyRunShort()
		{
			// The 100 tokens are seeded inside the callback so the reset cannot wipe them. Against
			// the 60-token price shown below, one purchase leaves 40 and a second must be refused.
			Open(() => { GameInfo.m_PlayerInfo.m_Tokens = 100; Scenes.PropShop(); });
			Assert.Equal(15, PlayerLoop.Objects.Count(o => o.name == "ShopModule(Clone)"));
			Assert.Equal("RMB:6Tokens:60Integral:600", Get<UILabel>("Shop UI/Window Panel/UIGrid/ShopModule(Clone)/Gold").text);
			// Opening the shop stops time; pressing Buy sets timeScale back to 1 while the payment
			// tooltip is up.
			Assert.Equal(0, Time.timeScale);

			Hand.Click("Shop UI/Window Panel/UIGrid/ShopModule(Clone)/Buy");
			Assert.Equal(1, Time.timeScale);
			// Click returns whether the path was hit, so this also checks that the tokens option
			// exists.
			Assert.True(Hand.Click("Shop UI/Window Panel/ToolTip/ToolTip/Tokens"));
			Assert.Equal(40, GameInfo.m_PlayerInfo.m_Tokens);
			Assert.Null(GameObject.Find("Shop UI/Window Panel/ToolTip/ToolTip"));

			Hand.Click("Shop UI/Window Panel/UIGrid/ShopModule(Clone)/Buy");
			Hand.Click("Shop UI/Window Panel/ToolTip/ToolTip/Tokens");
			// 40 is below the 60-token price: the balance must stay unchanged and the tooltip must
			// remain open.
			Assert.Equal(40, GameInfo.m_PlayerInfo.m_Tokens);
			Assert.NotNull(GameObject.Find("Shop UI/Window Panel/ToolTip/ToolTip"));
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J22_APropBoughtAgainIsCountedAgain()
		{
			Game.Fresh();
			// Paying twice for the same prop id must add to its count in m_ShoopBuys (1 + 1 = 2),
			// not overwrite it.
			new PlayerMoneyData().Ispayment("Prop", "1", 1);
			new PlayerMoneyData().Ispayment("Prop", "1", 1);
			Assert.Equal(2, GameInfo.m_PlayerInfo.m_ShoopBuys["1"]);
		}

		[Fact]
		public void J23_DraggingASkillShowsItFollowsTheFingerCastsAndCoolsDownWithItsBonus()
		{
			Open(Scenes.SkillDrag);
			Assert.Equal("dao1", Get<UISprite>("RoleSkillBar/1/Role").spriteName);
			// The drag ends at screen point (700, 400).
			Assert.True(Hand.DragUI("SkillBar/CaoCao", new Vector3(700, 400, 0)));
			GameObject tip = GameObject.Find("SkillToolTip");
			Assert.Equal("skill2", tip.GetComponent<SpriteRenderer>().sprite.name);
			// The tip must sit at the world point under the drag's end, taken at depth 10 from the
			// main camera.
			Assert.True(Camera.main.ScreenToWorldPoint(new Vector3(700, 400, 10)) == tip.transform.position);
			Assert.True(tip.collider.enabled);
			Assert.False(Hand.Click("SkillBar/CaoCao"));

			Hand.Wait(4.6f); // CD 6 s less the 20 % bonus
			Assert.False(GameObject.Find("SkillBar/CaoCao").collider.enabled);
			// 4.6 s is below the 4.8 s cooldown, but 4.6 + 0.3 = 4.9 s is past it, so the button
			// must be enabled again.
			Hand.Wait(0.3f);
			Assert.True(GameObject.Find("SkillBar/CaoCao").collider.enabled);

			SkillManger1 manger = Get<SkillManger1>("SkillManger");
			// A rival's cast for zhouyu must swap the tip's sprite within a tenth of a second.
			manger.SetAISkill("zhouyu", "1");
			Hand.Wait(0.1f);
			Assert.Equal("skill5", tip.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal("null", manger.SkillName); // a rival's skill is cast once, not every frame
			// Casting for caocao again must bring back skill2, so the tip follows the latest cast
			// rather than only the first.
			manger.SetAISkill("caocao", "1");
			Hand.Wait(0.1f);
			Assert.Equal("skill2", tip.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J25_SigningInTheDayAfterMarksTheNextDayAndShowsItsReward()
		{
			// The seed records a last sign-in yesterday with 3 days signed. Opening the card signs
			// in day 4: the count becomes 4, the stored date becomes today, button 4 turns blue
			// and no make-up offer appears.
			Open(() => { PlayerPrefs.SetString("OneDay", "1"); PlayerPrefs.SetString("SinginTime", DateTime.Now.AddDays(-1).ToString("d")); PlayerPrefs.SetInt("SinginNum", 3); Scenes.MonthSignIn(); });
			Assert.Equal(Color.blue, Get<UIButton>("Singin UI/List/4").defaultColor);
			Assert.Equal(new[] { "第4天：金币×90", "金币90", "每日签到奖励" }, new[] { 1, 2, 3 }.Select(i => Get<UILabel>("Singin UI/GetProp/" + i).text));
			Assert.Equal(4, PlayerPrefs.GetInt("SinginNum"));
			Assert.Equal(DateTime.Now.ToString("d"), PlayerPrefs.GetString("SinginTime"));
			Assert.Null(GameObject.Find("Singin UI/BuQian"));
			Scenes.Start(); Scenes.MonthSignIn(); PlayerLoop.Frame(); // opened again the same day
			// A second opening on the same day must neither add a day nor move the highlight.
			Assert.Equal(4, PlayerPrefs.GetInt("SinginNum"));
			Assert.Equal(Color.blue, Get<UIButton>("Singin UI/List/4").defaultColor);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J25_MissedDaysAreOfferedToMakeUp()
		{
			// A last sign-in three days ago leaves two missed days, the two between then and
			// today, which the make-up label offers.
			Open(() => { PlayerPrefs.SetString("OneDay", "1"); PlayerPrefs.SetString("SinginTime", DateTime.Now.AddDays(-3).ToString("d")); PlayerPrefs.SetInt("SinginNum", 3); Scenes.MonthSignIn(); });
			Assert.Equal("补签2天\nXX元/次", Get<UILabel>("Singin UI/BuQian/Label").text);
			Assert.Equal(Color.blue, Get<UIButton>("Singin UI/List/4").defaultColor);
			Hand.Click("Singin UI/Close");
			// Half a second lets the closing run its course, so any exception it throws is caught
			// below.
			Hand.Wait(0.5f);
			Assert.Empty(PlayerLoop.Exceptions);

			// Days missed after the last day (28): the card starts over, as on the day after it.
			Open(() => { PlayerPrefs.SetString("OneDay", "1"); PlayerPrefs.SetString("SinginTime", DateTime.Now.AddDays(-3).ToString("d")); PlayerPrefs.SetInt("SinginNum", 28); Scenes.MonthSignIn(); });
			Assert.Equal(Color.blue, Get<UIButton>("Singin UI/List/0").defaultColor);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J26_TheOldMenusRunAndStartLeadsThroughTheMapToALevel()
		{
			Open(() => { PlayerPrefs.SetString("BB", "1.0.3"); Scenes.OldMenus(); });
			GameData.inst().DataClear(); // the stats the main menu's first run seeds, which the level needs
			Assert.Equal("1.0.3", Get<UILabel>("StartMenu/BanBen").text);
			// The start menu's camera covers 0.4 of the screen's width.
			Assert.Equal(0.4f, Get<Camera>("StartMenu/Camera").rect.width, 3);
			Assert.True(GameObject.Find("StartMenu/Camera").transform.position == new Vector3(10, 0, 0));
			GameObject wide = new GameObject("WideCamera"); // a camera fit to an 800x480 design, wider than the 960x640 screen
			// An inactive object delays Awake on added components. This lets the design size be
			// set before AdaptationScreen runs on activation.
			wide.SetActive(false);
			Camera cam = wide.AddComponent<Camera>();
			AdaptationScreen fit = wide.AddComponent<AdaptationScreen>();
			fit.ScreenWidth = 800;
			fit.ScreenHight = 480;
			wide.SetActive(true);
			// 960/640 = 1.5 and 800/480 ≈ 1.667, so the size is 5 × 1.667 / 1.5 ≈ 5.556.
			Assert.Equal(5 * (800 / 480f) / 1.5f, cam.orthographicSize, 3); // the design's width across the screen
			Assert.Equal(1, cam.rect.height, 3);
			Assert.True(GameObject.Find("StartMenu/UI/Panel").transform.localPosition == Vector3.zero);
			// After 0.4 s the logo must have moved on to logo2.
			Hand.Wait(0.4f);
			Assert.Equal("logo2", Get<UISprite>("StartMenu/UI/Panel/Logo").spriteName);
			GameObject[] zombie = Get<ZombieAnimator>("StartMenu/Zombie").sprites;
			// The zombie's two sprites alternate, so exactly one of them is active.
			Assert.NotEqual(zombie[0].activeSelf, zombie[1].activeSelf);
			Hand.Click("StartMenu/UI/Panel/QuitDialog/Window/Music");
			Assert.True(AudioListener.pause);
			// One second after Ok, the dialog window must be gone.
			Hand.Click("StartMenu/UI/Panel/QuitDialog/Window/Ok");
			Hand.Wait(1);
			Assert.Null(GameObject.Find("StartMenu/UI/Panel/QuitDialog/Window"));

			// Clearing data must remove the stored version key within one frame.
			Scenes.ClearData();
			PlayerLoop.Frame();
			Assert.False(PlayerPrefs.HasKey("BB"));

			Hand.Click("StartMenu/Quit");
			// Application.quit here is a flag that the Quit button must set.
			Assert.True(Application.quit);
			Hand.Click("StartMenu/Start");
			PlayerLoop.Frame();
			Assert.Equal("level_01", Application.loadedLevelName);
			// Opening on the map puts the scroll at 1 - 1050/4100 ≈ 0.744.
			Assert.Equal(1 - 1050 / 4100f, Get<UIScrollView>("Map").dragAmount.y, 3);
			Hand.Click("Map/level_01/leve_1");
			// The chosen level loads 2.5 s after its button is clicked.
			Hand.Wait(2.5f);
			Assert.Equal("leve_1", Application.loadedLevelName);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J26_TheOldMapScrollsAtItsSpeedToALevelAboveIt()
		{
			Open(() => Application.LoadLevel("level_01"));
			// The level is moved 1800 units down before setPos is asked to scroll to it.
			GameObject.Find("Map/level_01").transform.localPosition = new Vector3(0, -1800, 0);
			Get<MapCenterKeeper>("Map").setPos("level_01", 1);
			Hand.Wait(1);
			// After one second the scroll must have reached 1 - 250/4100 ≈ 0.939, which pins the
			// scroll speed.
			Assert.Equal(1 - 250 / 4100f, Get<UIScrollView>("Map").dragAmount.y, 3);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J29_ThePoolDemoGetsFreesAndShrinksItsPool()
		{
			Open(Scenes.PoolDemo);
			Func<int> pooled = () => PlayerLoop.Objects.Count(o => o.name == "PoolItem(Clone)");
			// The demo pre-fills its pool with ten clones.
			Assert.Equal(10, pooled());
			Input.ClickGUIButton("get one");
			Input.ClickGUIButton("get one");
			Input.ClickGUIButton("free one");
			// Getting two and freeing one changes no clone count: handed-out items remain clones.
			Assert.Equal(10, pooled());
			Input.ClickGUIButton("decrease 3");
			// Decrease removes three clones (10 → 7), remain keeps exactly three, and release
			// destroys them all.
			Assert.Equal(7, pooled());
			Input.ClickGUIButton("remain 3");
			Assert.Equal(3, pooled());
			Input.ClickGUIButton("release");
			Assert.Equal(0, pooled());
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
