/*
 * Plays the tutorial end to end with the Player helper. Start resets the game and the static flags
 * on GameOverButton, MianIdx and XinShouId, which would otherwise carry over between tests. It
 * then loads Loading1 and waits past it. Click, Load and Won assert each step, so a failure names
 * the path or scene that went wrong.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The tutorial: a new player's first three battles (J20) and the main menu's lesson between leve_2 and leve_3 (J11).
	public class TutorialTests
	{
		/// <summary>
		/// Path prefixes for the battle hints, the result panel and the upgrade lesson.
		/// </summary>
		const string X = "UI Root/Camera/Panel/XinShou/KongZhi/", F = "UI Root/Camera/Panel/GameFinish/", L = "UI Root/SkillUplv/XinShou/";

		static PlayerInfo Start()
		{
			Game.Fresh();
			GameOverButton.isUImain = GameOverButton.isLvUp = GameOverButton.isNxet = false;
			MianIdx.MianId = XinShouId.ID = 0;
			Scenes.Start();
			PlayerLoop.LoadScene("Loading1");
			Player.Wait(1.1f);
			return GameInfo.m_PlayerInfo;
		}
		/// <summary>
		/// The path is passed as the failure message, naming the button that did not respond.
		/// </summary>
		static void Click(string path) { Assert.True(Player.Click(path), path); }
		/// <summary>
		/// Waits 1.1 s for the loading to finish before checking which scene is active.
		/// </summary>
		static void Load(string button, string level) { Click(button); Player.Wait(1.1f); Assert.Equal(level, Application.loadedLevelName); }
		/// <summary>
		/// Thirty seconds is enough for the drags before it to win the level.
		/// </summary>
		static void Won() { Player.Wait(30); Assert.Equal("胜利", Player.Labels()[F + "Win/Label"]); }

		[Fact]
		public void J20_ANewPlayerFollowsTheHintsThroughLevels1To3_ThenTheAIPlays()
		{
			PlayerInfo p = Start();
			Load("UI Root/DengRu/Strat", "leve_1");
			Assert.Equal(1, p.GuanKaJiLv);
			Click(X + "KaiShi");
			Assert.False(Player.Building(0).gameObject.collider.enabled); // no drags while the hint shows
			Click(X + "YinDao/two/anniu2");
			Click(X + "YinDao/trs/zuihoule");
			// The drags send troops between buildings by index, with pauses that let their numbers
			// grow.
			Player.Wait(10); Player.Drag(0, 1); Player.Wait(15); Player.Drag(0, 2); Player.Drag(1, 2);
			Won();
			// After the first level there is no Next button to click.
			Assert.False(Player.Click(F + "Next"));
			Load(F + "Fanhui", "UIMain");
			Assert.False(Player.Click("UI Root/GongNeng/JiNnegUp")); // the glow on level 2 leads there
			Click("UI Root/GuanKa/2");
			Load("UI Root/GuangkaData/KaiShi", "leve_2");

			Click(X + "KaiShi");
			Click(X + "YinDao/ShengJi");
			// A double-tap on building 3 is the upgrade the hint asks for; the praise shows within
			// 6 s.
			Player.DoubleClick(3);
			Player.Wait(6);
			Assert.Equal("好棒!", Player.Labels()[X + "two"]);
			Click(X + "two/anniu2");
			Player.Wait(10); Player.Drag(0, 1); Player.Wait(10); Player.Drag(0, 2); Player.Drag(3, 2); Player.Drag(1, 2);
			Won();
			Assert.Equal(2, p.GuanKaJiLv);
			Load(F + "chongxin", "UIMain"); // the only result button left: the upgrade tree, with the lesson
			Click(L + "KanJiNeng/JiNeng");
			Click(L + "ShengJi/Buy");
			// Buying in the lesson raises GuanKaJiLv from 2 to 3.
			Assert.Equal(3, p.GuanKaJiLv);
			Player.Wait(1);
			Click(L + "FanHui/fanhui");
			Click("UI Root/GuanKa/3");
			// Close is blocked, so the only way on is to start the level.
			Assert.False(Player.Click("UI Root/GuangkaData/Close"));
			Load("UI Root/GuangkaData/KaiShi", "leve_3");

			Click(X + "tishi1/anniu1");
			Click(X + "tishi2/anniu2");
			Click(X + "shou1");
			Click("UI Root/Camera/Panel/Skill/Skill1");
			Click(X + "tishi3/anniu3");
			Player.Wait(3);
			Click(X + "tishi3/anniu3");
			Click("UI Root/Camera/Panel/Skill/Skill2");
			Player.Tap(0);
			Assert.True(Player.Building(0).transform.Find("Duipai").gameObject.activeSelf);
			Click(X + "tishi3/anniu3");
			// The tutorial flag is already 0 in memory, while the saved copy only reads 1 once the
			// level is won.
			Assert.Equal(0, p.XinShouJiaocheng);
			Player.Wait(10); Player.Drag(0, 1); Player.Wait(15); Player.Drag(1, 5); Player.Drag(0, 5);
			Player.Wait(20);
			Assert.Equal(0, Player.Building(3).buildLvl); // the AI idles until the tutorial is done
			Player.Drag(0, 3); Player.Drag(1, 3); Player.Drag(5, 3);
			Won();
			Assert.Equal(1, Game.Field<int>(Game.LoadedPlayerInfo(), "XinShouJiaocheng"));
			Load(F + "Fanhui", "UIMain");
			Click("UI Root/GuanKa/4");
			Load("UI Root/GuangkaData/KaiShi", "leve_4");
			Player.Wait(30);
			Assert.True(Player.Building(4).buildLvl + Player.Building(5).buildLvl > 0); // the AI upgrades every 10 s
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J11_TheTitlesStartLeadsThroughTheFirstUpgradeToLevel3_AlsoAfterARestart()
		{
			PlayerInfo p = Start();
			// Seeds a player who has won levels 1 and 2 with one star to spend.
			p.GuanKaJiLv = 2;
			p.m_Star = 1;
			p.m_GuanKaInfo["leve_1"] = p.m_GuanKaInfo["leve_2"] = new LevelScore { Starts = 1 };
			PlayerLoop.LoadScene("UIMain");
			Player.Wait(0.1f);
			Click("UI Root/DengRu/Strat");
			Assert.False(Player.Click("UI Root/GongNeng/Shop"));
			Click("UI Root/GongNeng/JiNnegUp");
			Assert.False(Player.Click("UI Root/SkillUplv/Buy")); // the lesson's buttons lead
			Click(L + "KanJiNeng/JiNeng");
			Click(L + "ShengJi/Buy");
			// The purchase must raise HP to 2 and spend the only star.
			Assert.Equal(2f, p.m_SoliderInfo["HP"]);
			Assert.Equal(0, p.m_Star);
			// The saved player info must already reach level 3.
			Assert.Equal(3, Game.Field<int>(Game.LoadedPlayerInfo(), "GuanKaJiLv"));

			GameOverButton.isUImain = false; // the game started anew, at the title
			PlayerLoop.LoadScene("UIMain");
			Player.Wait(0.1f);
			Click("UI Root/DengRu/Strat");
			// Right after the title, level 3's button does not respond yet; half a second later it
			// does.
			Assert.False(Player.Click("UI Root/GuanKa/3"));
			Player.Wait(0.5f);
			Click("UI Root/GuanKa/3");
			Assert.Equal("收服魏延", Player.Labels()["UI Root/GuangkaData/xG"]);
			Load("UI Root/GuangkaData/KaiShi", "leve_3");
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
