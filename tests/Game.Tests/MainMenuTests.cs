/*
 * Plays the title screen and main menu as a player would. Each test resets to a fresh data folder
 * with a seeded PlayerInfo, boots through Loading1 into UIMain, clicks UI paths, and checks
 * labels, shown panels, PlayerPrefs and the save as read by a new load of the game's code.
 * Purchases stay unpaid unless Paid sets AndroidJavaClass.answerPaid for that one call. Stamina
 * and sign-in are driven by back-dating the time strings in PlayerPrefs and then reloading UIMain.
 */
using System;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The title screen and main menu (scene UIMain), reached from the boot scene as the game starts.
	public class MainMenuTests
	{
		/// <summary>
		/// Fresh must run first, because it puts a new PlayerInfo into GameInfo and the fields set
		/// here go onto that object. The live object is returned, so a test can edit it further
		/// before Boot.
		/// </summary>
		static PlayerInfo NewPlayer(int tutorialDone, int gold = 0, int stars = 0)
		{
			Game.Fresh();
			GameOverButton.isUImain = false;
			MianIdx.MianId = 0;
			PlayerInfo p = GameInfo.m_PlayerInfo;
			p.XinShouJiaocheng = tutorialDone;
			p.m_Gold = gold;
			p.m_Star = stars;
			return p;
		}
		// The boot scene asks the SDK for the channel (2: every purchase billed) and loads UIMain after 1 s.
		static void Boot()
		{
			Scenes.Start();
			PlayerLoop.LoadScene("Loading1");
			// 1.1 s covers the boot scene's one-second delay with room to spare.
			Player.Wait(1.1f);
			Assert.Equal("UIMain", Application.loadedLevelName);
		}
		/// <summary>
		/// Loads UIMain again without the boot scene, so the menu takes up the PlayerPrefs values
		/// the test just changed; 0.1 s lets its first frames run.
		/// </summary>
		static void Reload() { PlayerLoop.LoadScene("UIMain"); Player.Wait(0.1f); }
		static void Click(string path) { Assert.True(Player.Click("UI Root/" + path), path); }
		static bool Shown(string path) { return GameObject.Find("UI Root/" + path) != null; }
		static string Text(string path) { return Player.Labels()["UI Root/" + path]; }
		/// <summary>
		/// The finally resets answerPaid even when the click's assert fails, so a paid answer never
		/// carries over into a later unpaid-bill check.
		/// </summary>
		static void Paid(Action buy)
		{
			AndroidJavaClass.answerPaid = true;
			try { buy(); }
			finally { AndroidJavaClass.answerPaid = false; }
		}

		[Fact]
		public void J3_TitleButtonsShowTextsFlipSoundQuitAndStartANewPlayerAtLevel1()
		{
			NewPlayer(0);
			Boot();
			Click("DengRu/Xinxi");
			Assert.Contains("掌上三国志", Text("DengRu/TanBan/lex"));
			// Help does not respond while the info pop-up is open; it works only after anniu
			// closes that pop-up.
			Assert.False(Player.Click("UI Root/DengRu/Help"));
			Click("DengRu/TanBan/anniu");
			Click("DengRu/Help");
			Assert.StartsWith("游戏操作", Text("DengRu/TanBan/lex"));
			Click("DengRu/TanBan/anniu");
			// Turning sound off pauses the listener and is saved at once: a fresh load reads
			// m_Audio as 1.
			Click("DengRu/YinYue");
			Assert.True(AudioListener.pause);
			Assert.Equal(1, Game.Field<int>(Game.LoadedPlayerInfo(), "m_Audio"));
			Click("DengRu/Exit");
			Assert.Equal("确定要退出吗", Text("DengRu/TanBan/lex"));
			// Confirming sets Application.quit but leaves the pop-up open; only x closes it.
			Click("DengRu/TanBan/ok");
			Assert.True(Application.quit);
			Click("DengRu/TanBan/x");
			Assert.False(Shown("DengRu/TanBan"));
			Assert.Empty(PlayerLoop.Exceptions);

			// XinShouJiaocheng is 0 here, so Strat skips the level map and goes straight to leve_1
			// through the loading screen.
			Click("DengRu/Strat");
			Player.Wait(1.1f);
			Assert.Equal("leve_1", Globe.loadName);
			Assert.Equal("leve_1", Application.loadedLevelName);
		}

		[Fact]
		public void J4_FirstRunSeedsStatsAndTheTopBarSwitchesPanels()
		{
			NewPlayer(1, 10, 2);
			Boot();
			// The first run marks Once in PlayerPrefs and seeds the soldier stats, with HP
			// starting at 1.
			Assert.Equal(1, PlayerPrefs.GetInt("Once"));
			Assert.Equal(1f, GameInfo.m_PlayerInfo.m_SoliderInfo["HP"]);
			Assert.Equal("10", Text("GongNeng/glod"));
			Assert.Equal("2", Text("GongNeng/XinXin"));
			Click("DengRu/Strat");
			Click("GongNeng/Shop");
			Assert.True(Shown("Shangcheng"));
			Input.PressKey(KeyCode.Escape);
			Assert.False(Shown("Shangcheng"));
			Click("GongNeng/JiNnegUp");
			Assert.True(Shown("SkillUplv") && !Shown("GuanKa") && !Shown("GongNeng"));
			Click("SkillUplv/fanhui");
			Assert.True(Shown("GuanKa") && !Shown("SkillUplv"));
			// LiBao alternates between panels: the first click shows XinShouLiBao, and the second
			// replaces it with HaoHuaLiBao.
			Click("GongNeng/LiBao");
			Assert.True(Shown("XinShouLiBao"));
			Click("GongNeng/LiBao");
			Assert.True(Shown("HaoHuaLiBao") && !Shown("XinShouLiBao"));
			// SheZhi toggles sound, so m_Audio becomes 1 and the button switches to the labaguanbi
			// sprite.
			Click("GongNeng/SheZhi");
			Assert.Equal(1, GameInfo.m_PlayerInfo.m_Audio);
			Assert.Equal("labaguanbi(1)", Scene.Get<UISprite>("UI Root/GongNeng/SheZhi").spriteName);
			// The back key before any level panel was opened: XiaoDiTuXianSHi finds no small map (logged, as in Unity).
			Assert.All(PlayerLoop.Exceptions, e => Assert.Contains("XiaoDiTuXianSHi", e.StackTrace));
		}

		[Fact]
		public void J5_LevelMapMarksClearedCurrentLockedAndThePanelStartsTheLevelOnlyWithStamina()
		{
			// Level 1 is cleared with 3 stars and level 2 with 1. Button 2 is marked cleared with
			// a single star, button 3 is the current level and has Guang on it, and button 4 stays
			// hidden.
			PlayerInfo p = NewPlayer(1);
			p.m_GuanKaInfo["leve_1"] = new LevelScore { Starts = 3 };
			p.m_GuanKaInfo["leve_2"] = new LevelScore { Starts = 1 };
			Boot();
			Assert.Equal("qizi1", Scene.Get<UIButton>("UI Root/GuanKa/2").normalSprite);
			Assert.Equal("xingxing1", Scene.Get<UISprite>("UI Root/GuanKa/2/Star/0").spriteName);
			Assert.Equal("", Scene.Get<UISprite>("UI Root/GuanKa/2/Star/1").spriteName);
			Assert.Equal("qizi2", Scene.Get<UIButton>("UI Root/GuanKa/3").normalSprite);
			Assert.Equal(GameObject.Find("UI Root/GuanKa/3").transform.position, GameObject.Find("Guang").transform.position);
			Assert.False(Shown("GuanKa/4"));

			Click("DengRu/Strat");
			Click("GuanKa/3");
			Assert.Equal("第一章·西凉起兵", Text("GuangkaData/dG"));
			Assert.Equal("收服魏延", Text("GuangkaData/xG"));
			Assert.True(Shown("GuangkaData/Map/3"));
			// With 0 stamina, KaiShi opens buytili instead of loading, and the scene stays UIMain.
			PlayerPrefs.SetInt("Tilinum", 0);
			Click("GuangkaData/KaiShi");
			Player.Wait(1.1f);
			Assert.True(Shown("buytili"));
			Assert.Equal("UIMain", Application.loadedLevelName);

			PlayerPrefs.SetInt("Tilinum", 1);
			Click("GuanKa/3");
			Click("GuangkaData/KaiShi");
			Assert.Empty(PlayerLoop.Exceptions);
			Player.Wait(1.1f);
			Assert.Equal("leve_3", Application.loadedLevelName);
		}

		[Fact]
		public void J6_StaminaStartsAt5RegeneratesWithTimeAndIsBoughtForGold()
		{
			NewPlayer(1, 100);
			Boot();
			// A fresh save starts full, at 5/5.
			Assert.Equal("5/5", Text("GongNeng/TiLi/tilishuzi"));

			PlayerPrefs.SetInt("Tilinum", 0);
			// With 0 stamina, a time string 25 minutes back gives 2 points; further down, 11
			// minutes back gives 1.
			PlayerPrefs.SetString("tilitime", DateTime.Now.AddMinutes(-25).ToString());
			Reload();
			Assert.Equal(2, PlayerPrefs.GetInt("Tilinum"));
			Assert.Equal("2/5", Text("GongNeng/TiLi/tilishuzi"));

			Click("GongNeng/TiLi/tili");
			// Buying adds 5 even past the cap (2 becomes 7), costs all 100 gold, and the new gold
			// is saved at once.
			Click("buytili/OK");
			Assert.Equal(7, PlayerPrefs.GetInt("Tilinum"));
			Assert.Equal("0", Text("GongNeng/glod"));
			Assert.Equal(0, Game.Field<int>(Game.LoadedPlayerInfo(), "m_Gold"));
			Click("GongNeng/TiLi/tili");
			// With no gold, the stamina button opens jinbibuzhu instead of buytili.
			Assert.True(Shown("jinbibuzhu") && !Shown("buytili"));

			// 3 stamina and one interval gone: one more, kept; another interval while the menu stays open: one more.
			PlayerPrefs.SetInt("Tilinum", 3);
			PlayerPrefs.SetString("tilitime", DateTime.Now.AddMinutes(-11).ToString());
			Reload();
			Assert.Equal(4, PlayerPrefs.GetInt("Tilinum"));
			PlayerPrefs.SetString("tilitime", DateTime.Now.AddMinutes(-11).ToString());
			Player.Wait(0.1f);
			Assert.Equal("5/5", Text("GongNeng/TiLi/tilishuzi"));
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J7_AnUnpaidShopBillGrantsNothingAndSaysSo()
		{
			NewPlayer(1);
			Boot();
			// ShopTanBan is already showing after boot, and its bill comes back unpaid because
			// answerPaid is false.
			Click("ShopTanBan/isok");
			Assert.Equal("支付失败", Text("xiaoxi/huide"));
			Click("xiaoxi/LingQu");
			Click("GongNeng/Shop");
			Click("Shangcheng/3");
			Assert.Equal("支付失败", Text("xiaoxi/huide"));
			Assert.Equal(0, GameInfo.m_PlayerInfo.m_Gold);
			// After the first notice is dismissed, ShopTanBan stays closed.
			Assert.False(Shown("ShopTanBan"));
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J7_APaidShopBillGrantsTheItem()
		{
			NewPlayer(1);
			Boot();
			Click("GongNeng/Shop");
			Paid(() => Click("Shangcheng/5"));
			Assert.Equal("获得10颗星星", Text("xiaoxi/huide"));
			Assert.Equal("10", Text("GongNeng/XinXin"));
			Assert.Equal(0, GameInfo.m_PlayerInfo.m_Gold);
		}

		[Fact]
		public void J8_AnUnpaidGiftPackGrantsNothingAndCloseClosesIt()
		{
			NewPlayer(1);
			Boot();
			Click("GongNeng/LiBao");
			// Even unpaid, goumai closes the pack panel and grants nothing.
			Click("XinShouLiBao/goumai");
			Assert.False(Shown("XinShouLiBao"));
			Click("GongNeng/LiBao");
			Click("HaoHuaLiBao/guanbi");
			Assert.False(Shown("HaoHuaLiBao"));
			Assert.Equal(0, GameInfo.m_PlayerInfo.m_Gold + GameInfo.m_PlayerInfo.m_Star);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J8_APaidGiftPackGrantsGoldAndStarsAndSaves()
		{
			NewPlayer(1);
			Boot();
			Click("GongNeng/LiBao");
			// The second LiBao click brings up HaoHuaLiBao. Its paid purchase gives 5000 gold and
			// 15 stars, and the gold is saved at once.
			Click("GongNeng/LiBao");
			Paid(() => Click("HaoHuaLiBao/goumai"));
			Assert.Equal("5000", Text("GongNeng/glod"));
			Assert.Equal("15", Text("GongNeng/XinXin"));
			Assert.Equal(5000, Game.Field<int>(Game.LoadedPlayerInfo(), "m_Gold"));
		}

		[Fact]
		public void J9_SignInCountsTheStreakByDateAndRewardsOnConfirm()
		{
			NewPlayer(1);
			Boot();
			// First sign-in: day 1 is shown but day 2 is not, and confirming pays 50 gold and
			// saves.
			Assert.True(Shown("QianDao/Ban/1") && !Shown("QianDao/Ban/2"));
			Click("QianDao/Ban/QueRen");
			Assert.Equal(50, GameInfo.m_PlayerInfo.m_Gold);
			Assert.Equal(50, Game.Field<int>(Game.LoadedPlayerInfo(), "m_Gold"));
			Assert.False(Shown("QianDao/Ban"));

			// SingInDay holds the short date form "d". Yesterday's date keeps the streak, so day 2
			// pays 60 (50 becomes 110) and Fulltime counts 2.
			PlayerPrefs.SetString("SingInDay", DateTime.Now.AddDays(-1).ToString("d"));
			Reload();
			Assert.True(Shown("QianDao/Ban/2") && !Shown("QianDao/Ban/3"));
			Click("QianDao/Ban/QueRen");
			Assert.Equal(110, GameInfo.m_PlayerInfo.m_Gold);
			Assert.Equal(2, PlayerPrefs.GetInt("Fulltime"));

			// A date three days back breaks the streak: day 1 again pays 50 (110 becomes 160), and
			// a reload on the same day shows no panel.
			PlayerPrefs.SetString("SingInDay", DateTime.Now.AddDays(-3).ToString("d"));
			Reload();
			Assert.True(Shown("QianDao/Ban/1") && !Shown("QianDao/Ban/2"));
			Click("QianDao/Ban/QueRen");
			Assert.Equal(160, GameInfo.m_PlayerInfo.m_Gold);
			Reload();
			Assert.False(Shown("QianDao/Ban"));
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J10_UpgradeTreeSpendsStarsForBonusesAndResetRefundsThemForGold()
		{
			PlayerInfo p = NewPlayer(1, 100, 3);
			Boot();
			Click("GongNeng/JiNnegUp");
			// The first Buy costs 1 star (3 becomes 2, as the repeat after the reset also shows)
			// and the second costs 2, leaving 0. After both, HP and ATK are each 2.
			Click("SkillUplv/Buy");
			Click("SkillUplv/Buy");
			Assert.Equal(2f, p.m_SoliderInfo["HP"]);
			Assert.Equal(2f, p.m_SoliderInfo["ATK"]);
			Assert.Equal("0", Text("SkillUplv/Show/Star"));
			// The third Buy finds no stars, and its OK leads to the shop.
			Click("SkillUplv/Buy");
			Assert.Equal(0, p.m_Star);
			Click("SkillUplv/XingXingBuZu/OK");
			Assert.True(Shown("Shangcheng") && !Shown("SkillUplv"));

			Click("GongNeng/JiNnegUp");
			// Reset returns all 3 stars for 100 gold, sets HP back to 1 and empties
			// m_SkillShopDis.
			Click("SkillUplv/ChongZhi");
			Click("SkillUplv/ChongZhiTiShi/OK");
			Assert.Equal(3, p.m_Star);
			Assert.Equal(0, p.m_Gold);
			Assert.Equal(1f, p.m_SoliderInfo["HP"]);
			Assert.Empty(p.m_SkillShopDis);

			Click("SkillUplv/Buy");
			Click("SkillUplv/ChongZhi");
			Click("SkillUplv/ChongZhiTiShi/OK"); // no gold left: nothing reset, nothing paid
			Assert.Equal(0, p.m_Gold);
			Assert.Equal(2, p.m_Star);
			Assert.Equal(2f, p.m_SoliderInfo["HP"]);
			Assert.False(Shown("SkillUplv/ChongZhiTiShi"));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
