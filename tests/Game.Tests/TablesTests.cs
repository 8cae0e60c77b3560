/*
 * Loads each data table through its reader singleton and checks the row shapes and lookups used
 * elsewhere. Each reader's init or load call comes before its queries. Parse calls that discard
 * their result fail the test by throwing on a malformed cell.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	public class TablesTests
	{
		// Every shipped table through its own reader, with the lookups the scripts make.
		[Fact]
		public void EveryTableLoadsThroughItsReaderAndTheScriptsLookupsSucceed()
		{
			BuildDataManger.inst().Init();
			LoadBuildRule.inst().OnStart();
			for (int lv = 1; lv <= 3; lv++)
				Assert.True(BuildDataManger.inst().GetJianZhuData(lv).XH <= BuildDataManger.inst().GetJianZhuData(lv - 1).FL);

			JianTaList.inst().init();
			// Levels 0 to 3 each list six entries.
			for (int lv = 0; lv <= 3; lv++) Assert.Equal(6, JianTaList.inst().GetJianTaList(lv).Count);

			ShopLeveUpLoad.inst().IsLoad();
			var leveUp = ShopLeveUpLoad.inst().GetArratList().Cast<List<string>>().ToList();
			// Twenty rows, with first cells "0" to "19" in order.
			Assert.Equal(Enumerable.Range(0, 20).Select(i => "" + i), leveUp.Select(r => r[0]));
			// Each row has seven cells: cell 2 parses as a float, cell 3 as an int, and cell 4
			// contains an underscore.
			Assert.All(leveUp, r => { Assert.Equal(7, r.Count); float.Parse(r[2]); int.Parse(r[3]); Assert.Contains("_", r[4]); });

			for (int n = 1; n <= 5; n++) QiangDuClass.inst().init("leve_" + n);
			// After five loads in turn, leve_5's table is the one read.
			Assert.Equal(5, QiangDuClass.inst().GetInfoInt(0, "FULL"));
			QiangDuClass.inst().init("leve_1");
			// Reloading leve_1 must replace the data, so its own HP value of 0 is returned.
			Assert.Equal(0, QiangDuClass.inst().GetInfoInt(0, "HP"));

			myLoadSkill.inst().init();
			foreach (string id in new[] { "1", "2" })
			{
				List<string> s = myLoadSkill.inst().Getlist(id);
				Assert.True(float.Parse(s[2]) > 0 && float.Parse(s[1]) > 0 && float.Parse(s[3]) > 0 && s[4] != "");
			}

			LoadSoldierData._inst().init();
			Assert.All(new[] { LoadSoldierData._inst().GetDaoBingData(), LoadSoldierData._inst().GetQiBingData(), LoadSoldierData._inst().GetGongBingData(), LoadSoldierData._inst().GetPuTPongData() }, d => Assert.True(d.HP > 0));

			for (int n = 1; n <= 5; n++) Assert.Equal("caodi", LoadLeveData.inst().GetList("" + n)[3]);

			signinData.inst().init();
			for (int d = 1; d <= 7; d++) { int.Parse(signinData.inst().GetJinBiData(d)); int.Parse(signinData.inst().GetXingXingData(d)); }

			var shop = new FieldReader();
			shop.LoadData("Skill");
			// Every skill key must have all six shop fields in column "1".
			Assert.All(shop.values.Keys, k => Assert.All(new[] { "Name", "Explain", "Money", "Tokens", "Integral", "Sprite" }, f => Assert.NotNull(shop.GetField(k, "1", f))));
			LoadSkillData.inst().LoadSkillStart();
			// The skill list must have one entry per key in the shop table.
			Assert.Equal(shop.values.Count, LoadSkillData.inst().skillList.Count);

			HeroExclusiveSkills.inst().init();
			Assert.Equal(new[] { "孙尚香", "马超", "yuejian" }, new[] { HeroExclusiveSkills.inst().GetHeroSkill("孙尚香").Name, HeroExclusiveSkills.inst().GetHeroSkill("马超").Name, HeroExclusiveSkills.inst().GetHeroSkill("周瑜").SkillOne });
			var heroes = new MyFieldReader();
			heroes.LoadData("YingxiongSkill");
			Assert.Equal(6, heroes.GetField("孙尚香").Count);

			// Month card days 0 to 30 must each have a first prop.
			for (int d = 0; d <= 30; d++) Assert.NotEmpty(LoadManger.inst().GetMonthCard("" + d).Prop1);
		}
	}
}
