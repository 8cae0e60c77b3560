using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The battles (J12-J19): leve_N loaded as the game loads it, played with the player's hand.
	public class BattleTests
	{
		/// <summary>
		/// Path prefix of the battle panel's UI; every label and button lookup below adds to it.
		/// </summary>
		const string P = "UI Root/Camera/Panel/";

		// A save past the main menu's first run (its stats seeded), 5 stamina; the battle loaded through the loading screen.
		static void Battle(int level, int tutorialDone = 0)
		{
			// Fresh and DataClear come first so no save or PlayerPrefs from an earlier test leaks
			// into this battle.
			Game.Fresh();
			GameData.inst().DataClear();
			// 0 keeps the AI from making moves of its own; the AI tests pass 1.
			GameInfo.m_PlayerInfo.XinShouJiaocheng = tutorialDone;
			// Five stamina, so any stamina a test sees spent comes from this battle.
			PlayerPrefs.SetInt("Tilinum", 5);
			Scenes.Start();
			Globe.loadScene("leve_" + level);
			// 1.5 s covers the loading screen, which reaches its target a little over a second in.
			Player.Wait(1.5f);
			Assert.Equal("leve_" + level, Application.loadedLevelName);
		}

		/// <summary>
		/// In the order Labels() gives them; J12 reads that order as buildings 0 to 3.
		/// </summary>
		static string[] Bubbles() { return Player.Labels().Where(l => l.Key.Contains("PaoPao")).Select(l => l.Value).ToArray(); }

		[Fact]
		public void J12_CampsGrowToTheirCapAndTheBubblesAndForceBarFollow()
		{
			Battle(1);
			Player.Wait(15);
			int cap = BuildDataManger.inst().GetJianZhuData(0).FL;
			// After 15 s camps 0 and 2 sit at the level-0 cap while camps 1 and 3 stay at 5.
			Assert.Equal(new[] { cap, 5, cap, 5 }, new[] { 0, 1, 2, 3 }.Select(i => Player.Building(i).soilderNum));
			Assert.Equal(new[] { "" + cap, "5", "" + cap, "5" }, Bubbles());
			Assert.Equal("" + cap, Player.Labels()[P + "PowerStrip/0/Label"]);
			Assert.Equal("10", Player.Labels()[P + "PowerStrip/4/Label"]);
			Assert.Equal(0, Player.Building(2).buildLvl); // no AI before the tutorial is done
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J12_ACampThatFilledUpGrowsAtItsFullRateAgain()
		{
			Battle(1);
			// Set before the reload below, so the battle is built with the bonus in place.
			GameInfo.m_PlayerInfo.m_JianZhuInfo["LIFE"] = 2; // the upgrade tree's bonus: 3 soldiers a tick
			Globe.loadScene("leve_1");
			Player.Wait(6.5f); // 10, 13, 16, 19, and the last one to the cap
			BuildControl camp = Player.Building(0);
			// The fifth tick would give 22, so the cap of 20 holds it.
			Assert.Equal(20, camp.soilderNum);
			Player.Drag(0, 1);
			Player.Wait(3);
			int n = camp.soilderNum;
			Player.Wait(2);
			// 2 s at 3 soldiers a tick is 6, so growth after being full has not slowed.
			Assert.Equal(n + 6, camp.soilderNum);
		}

		[Fact]
		public void J13_DragFromTheOwnCampCapturesTheNeutralCamp_FromAnotherCampNothing()
		{
			Battle(1);
			Player.Wait(10);
			Player.Drag(2, 1);
			Player.Drag(0, 1);
			Player.Wait(5);
			// Within 5 s a soldier of country 0 is on its way.
			Assert.Contains(PlayerLoop.Objects, o => o.activeInHierarchy && o.GetComponent<SoilderControl>() != null && o.GetComponent<SoilderControl>().country == 0);
			Player.Wait(15);
			Assert.Equal(0, Player.Building(1).country);
			// A capture changes the tag along with the country.
			Assert.Equal("purple", Player.Building(1).tag);
			Assert.Equal(20, Player.Building(2).soilderNum);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J13_ATowerWithEightSoldiersSendsThemAll()
		{
			Battle(4);
			BuildControl camp = Player.Building(0), tower = Player.Building(1);
			camp.sendSoilder(1, Vector3.Distance(camp.transform.position, tower.transform.position), 3);
			Player.Wait(12);
			// Soldiers sent to the tower over 12 s leave it holding 8.
			Assert.Equal(8, tower.soilderNum);
			Player.Drag(1, 0);
			Player.Wait(1);
			// One drag empties the tower: all 8 leave, not a part of them.
			Assert.Equal(0, tower.soilderNum);
		}

		[Fact]
		public void J14_DoubleClickPaysTheSoldiersAndLevelsUpAfterTheUpgradeTime()
		{
			Battle(1);
			Player.Wait(10);
			BuildControl camp = Player.Building(0);
			JZdata next = BuildDataManger.inst().GetJianZhuData(1);
			Player.DoubleClick(0);
			// The cost of level 1, next.XH, is paid at the double click, before the upgrade time
			// has run.
			Assert.Equal(20 - next.XH, camp.soilderNum);
			Player.Wait(next.CD);
			Assert.Equal(1, camp.buildLvl);
			// Level 1 also brings level 1's cap, next.FL.
			Assert.Equal(next.FL, camp.maxSoilderNum);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J14_AnUpgradeDoneDuringTheSpeedUpKeepsTheUsualRateAfterIt()
		{
			Battle(1);
			Player.Wait(10);
			BuildControl camp = Player.Building(0);
			Player.DoubleClick(0);
			Player.Wait(1);
			Assert.True(Player.Click(P + "Skill/Skill1"));
			Player.Wait(6); // the upgrade ends within the speed-up, then the speed-up ends
			Assert.Equal(1, camp.buildLvl);
			int n = camp.soilderNum;
			Player.Wait(6);
			// 6 s at the base rate is 6 soldiers, so the speed-up's rate is not left behind.
			Assert.Equal(n + 6, camp.soilderNum); // a soldier a second, as before the speed-up
		}

		[Fact]
		public void J15_TheTowerShootsSoldiersInItsEllipse()
		{
			Battle(1);
			Player.Wait(10);
			Player.Drag(0, 3);
			var arrows = new System.Collections.Generic.HashSet<GameObject>();
			var shot = new System.Collections.Generic.HashSet<SoilderControl>(); // engaged by the tower (die()) and not yet back in the pool
			// 1500 frames so every engaged soldier has time to die and return to the pool.
			for (int i = 0; i < 1500; i++)
			{
				PlayerLoop.Frame();
				// Objects with a Battle component are counted as arrows.
				arrows.UnionWith(PlayerLoop.Objects.Where(o => o.GetComponent<Battle>() != null));
				shot.UnionWith(PlayerLoop.Objects.Select(o => o.GetComponent<SoilderControl>()).Where(s => s != null && s.gameObject.activeSelf && s.attiSDie));
			}
			Assert.NotEmpty(shot);
			Assert.Equal(shot.Count, arrows.Count); // each soldier the tower engages gets its arrow
			Assert.DoesNotContain(shot, s => s.gameObject.activeSelf); // and none is left standing
			Assert.True(Player.Building(3).soilderNum < 15); // of the 20 sent, 5 fight the guard: fewer reach it
			Assert.Equal(0, SoldiersGlobalTools.m_thePool.UsingCount); // every soldier back in the pool
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J15_ATowerUpgradeAskedTwiceIsPaidAndDoneOnce()
		{
			Battle(4);
			Player.Wait(10);
			Player.Drag(0, 1);
			Player.Wait(20);
			BuildControl tower = Player.Building(1);
			// Entry 4 of the level-1 tower list is the cost; entry 5, waited on below, is the
			// time.
			int n = tower.soilderNum, cost = (int)JianTaList.inst().GetJianTaList(1)[4];
			tower.jianTashengji();
			tower.jianTashengji(); // the AI asks again before the first upgrade is done
			Player.Wait(JianTaList.inst().GetJianTaList(1)[5]);
			Assert.Equal(1, tower.buildLvl);
			// A single cost taken, whatever the second call did.
			Assert.Equal(n - cost, tower.soilderNum);
		}

		[Fact]
		public void J16_TheAIAttacksAndUpgradesOnceTheTutorialIsDone()
		{
			Battle(1, 1);
			Player.Wait(60);
			Assert.Equal(1, Player.Building(1).country);
			Assert.True(Player.Building(2).buildLvl > 0);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J16_WithNoNeutralCampLeftTheAIAttacksFromACampByThatCampsOwnSoldiers()
		{
			Battle(4); // before the tutorial is done the AI makes no move of its own: its attack is called here
			Player.Wait(10);
			Player.Drag(0, 2);
			Player.Wait(25);
			Player.Drag(0, 3);
			Player.Drag(2, 3);
			Player.Wait(20);
			Assert.Equal(new[] { 0, 0 }, new[] { 2, 3 }.Select(i => Player.Building(i).country));
			// Camp 3 at 2 is the target.
			Player.Building(3).soilderNum = 2;
			Player.Building(4).soilderNum = 15; // red, the camp the attack draws
			Player.Building(5).soilderNum = 29; // blue, the strongest
			// The attack is started here by hand, since the tutorial is not done.
			GameObject.Find("GameMgr").GetComponent<UpdateInput>().ai.ChuJi(AI.GONGJI);
			var sent = new System.Collections.Generic.HashSet<SoilderControl>();
			// 60 frames, collecting every country-1 soldier seen, so none that leave early are
			// missed.
			for (int i = 0; i < 60; i++)
			{
				PlayerLoop.Frame();
				sent.UnionWith(PlayerLoop.Objects.Select(o => o.GetComponent<SoilderControl>()).Where(s => s != null && s.gameObject.activeSelf && s.country == 1));
			}
			Assert.Equal(15, sent.Count); // red's 15 against camp 3's 2: all of them (blue's 29 would call for 12)
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J17_SpeedUpWithCoolDownAndGold_ShieldOnAChosenCamp()
		{
			Battle(1);
			Player.Wait(10);
			Assert.True(Player.Click(P + "Skill/Skill2"));
			Player.Tap(0);
			// Tapping camp 0 after Skill2 turns on that camp's shield.
			GameObject shield = Player.Building(0).transform.Find("Duipai").gameObject;
			Assert.True(shield.activeSelf);
			Player.Drag(0, 1);
			Player.Wait(0.5f);
			Assert.All(PlayerLoop.Objects.Select(o => o.GetComponent<SoilderControl>()).Where(s => s != null && s.gameObject.activeSelf), s => Assert.False(s.isSkill)); // the shield speeds no one up
			BuildControl enemy = Player.Building(2);
			// Three soldiers of country 0 sent at camp 0; the shield takes them and the camp stays
			// ours.
			enemy.sendSoilder(0, Vector3.Distance(enemy.transform.position, Player.Building(0).transform.position), 3);
			Player.Wait(30);
			Assert.False(shield.activeSelf); // three hits taken by the shield
			Assert.Equal(0, Player.Building(0).country);

			Player.Drag(0, 1);
			Player.Wait(3);
			Assert.True(Player.Click(P + "Skill/Skill1"));
			Player.Wait(0.1f);
			Assert.All(PlayerLoop.Objects.Select(o => o.GetComponent<SoilderControl>()).Where(s => s != null && s.gameObject.activeSelf), s => Assert.True(s.isSkill));
			Assert.Equal("1", Player.Labels()[P + "Skill/cishu1"]);
			// A second press within the cooldown is refused.
			Assert.False(Player.Click(P + "Skill/Skill1")); // cooling down
			Player.Wait(26);
			Assert.True(Player.Click(P + "Skill/Skill1"));
			// The first use was free; the next costs the 500 shown.
			Assert.Equal("500", Player.Labels()[P + "Skill/cishu1"]);
			Player.Wait(26);
			GameInfo.m_PlayerInfo.m_Gold = 600;
			Assert.True(Player.Click(P + "Skill/Skill1"));
			// 600 less the 500 price leaves 100.
			Assert.Equal(100, GameInfo.m_PlayerInfo.m_Gold);
			Assert.True(Player.Click(P + "Skill/Skill2")); // both at once: each counts its own time
			Player.Tap(0);
			Player.Wait(1);
			Assert.Equal(new[] { "3", "8" }, new[] { "1", "2" }.Select(n => Player.Labels()[P + "Skill/Skill" + n + "/Label"]));

			// 32 s, so both cooldowns have run out.
			Player.Wait(32);
			Assert.True(Player.Click(P + "Skill/Skill1")); // 100 gold: refused, the shop offered
			// A refused buy pauses the game behind the shop offer; Jixu resumes it.
			Assert.True(GameTime.Pause);
			Assert.True(Player.Click(P + "ZanTing/ZanTing/Jixu"));
			GameInfo.m_PlayerInfo.m_Gold = 1000;
			Assert.True(Player.Click(P + "Skill/Skill1")); // at the price the label showed
			Assert.Equal(0, GameInfo.m_PlayerInfo.m_Gold);
			// Skill1's price grows by 500 a buy: 500, 1000, 1500.
			Assert.Equal("1500", Player.Labels()[P + "Skill/cishu1"]);
			Player.Wait(8);
			Assert.Equal("500", Player.Labels()[P + "Skill/cishu2"]);
			Assert.True(Player.Click(P + "Skill/Skill2")); // no gold: refused
			Assert.True(Player.Click(P + "ZanTing/ZanTing/Jixu"));
			GameInfo.m_PlayerInfo.m_Gold = 500;
			Assert.True(Player.Click(P + "Skill/Skill2"));
			Assert.Equal(0, GameInfo.m_PlayerInfo.m_Gold);
			// Skill2 the same way: 500, then 1000.
			Assert.Equal("1000", Player.Labels()[P + "Skill/cishu2"]);
			Player.Wait(6);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J18_PauseContinueRestartForStaminaAndBack()
		{
			Battle(1, 1); // the pause button is off during the tutorial
			BuildControl camp = Player.Building(0);
			Assert.True(Player.Click(P + "Stop/Image Button"));
			int n = camp.soilderNum;
			Player.Wait(5);
			// No growth while paused.
			Assert.Equal(n, camp.soilderNum);
			Assert.True(Player.Click(P + "ZanTing/ZanTing/Jixu"));
			Player.Wait(3);
			Assert.True(camp.soilderNum > n);

			Player.Click(P + "Stop/Image Button");
			Player.Click(P + "ZanTing/ZanTing/chongxin");
			Player.Wait(1.5f);
			// A restart spends one stamina: 5 to 4.
			Assert.Equal(4, PlayerPrefs.GetInt("Tilinum"));
			// A destroyed Unity object compares equal to null: the old camp is gone and a new camp
			// 0 is built.
			Assert.True(camp == null && Player.Building(0) != null); // the battle anew

			PlayerPrefs.SetInt("Tilinum", 0);
			Player.Click(P + "Stop/Image Button");
			Player.Click(P + "ZanTing/ZanTing/chongxin");
			// With no stamina the restart opens the buy panel instead.
			Assert.True(GameObject.Find(P + " buytili") != null);
			Assert.NotNull(GameObject.Find(P + "Stop/Image Button")); // not restarted: the battle goes on
			Assert.Equal("leve_1", Application.loadedLevelName);
			Player.Click(P + "ZanTing/ZanTing/daguan");
			Player.Wait(1.5f);
			Assert.Equal("UIMain", Application.loadedLevelName);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J19_CapturingEveryEnemyCampWins_StarsGoldAndTheLevelSaved()
		{
			Battle(1);
			Player.Wait(10);
			Player.Drag(0, 1);
			Player.Wait(15);
			Player.Drag(0, 2);
			Player.Drag(1, 2);
			Player.Wait(30);
			Assert.Equal("胜利", Player.Labels()[P + "GameFinish/Win/Label"]);
			Assert.Equal(2, GameFinish.StarNum); // in time, no camp lost; no level-3 camp
			Assert.Equal("100", Player.Labels()[P + "GameFinish/Gold"]);
			object saved = Game.LoadedPlayerInfo();
			Assert.Equal(100, Game.Field<int>(saved, "m_Gold"));
			Assert.Equal(2, Game.Field<int>(saved, "m_Star"));
			// The stars are also kept per level, under the level's scene name.
			Assert.Equal(2, GameInfo.m_PlayerInfo.m_GuanKaInfo["leve_1"].Starts);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J19_LosingEveryOwnCampLosesAndCostsStamina()
		{
			Battle(5, 1);
			// Polls once a second, up to 200 s, until the lose panel shows.
			for (int i = 0; i < 200 && !Player.Labels().ContainsKey(P + "GameFinish/Lose/Label"); i++) Player.Wait(1);
			Assert.Equal("失败", Player.Labels()[P + "GameFinish/Lose/Label"]);
			// A loss spends one stamina.
			Assert.Equal(4, PlayerPrefs.GetInt("Tilinum"));
			Assert.Equal(50, GameInfo.m_PlayerInfo.m_Gold);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
