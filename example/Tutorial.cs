using UnityEngine;

namespace Example
{
	// The tutorial (J20): what leve_1..3 hold for a new player; and the main menu's lesson between leve_2 and leve_3 (J11).
	// Hints are labels; their buttons and the hands that point are children. Hidden ones wait for the scripts to show them.
	public static partial class Scenes
	{
		const string XS = "UI Root/Camera/Panel/XinShou/KongZhi/";
		static GameObject XsHide(GameObject go) { go.SetActive(false); return go; }
		static GameObject XsHint(string path, string text) { return Scene.Label(path, text).gameObject; }
		static UIButton XsButton(string path) { return Scene.Button(path).GetComponent<UIButton>(); }

		// XinshouM turns the tutorial on (KongZhi) while GameInfo says it is not done; the results' other buttons stay off.
		static void Tutorial(int level)
		{
			if (level > 3) return;
			const string P = "UI Root/Camera/Panel/";
			XinshouM m = Scene.Get<XinshouM>(P + "XinShou");
			GameObject k = m.xinshoukongzhi = XsHide(Obj(P + "XinShou/KongZhi"));
			m.skill = Obj(P + "Skill");
			m.zantin = Obj(P + "Stop/Image Button");
			m.kongzhi = Obj(P + "GameFinish/Fanhui");
			m.list = level == 2 ? new[] { Obj(P + "GameFinish/Next") } : new[] { Obj(P + "GameFinish/chongxin"), Obj(P + "GameFinish/Next") };
			// leve_1 and leve_2 open on a tap-to-start screen (KaisHI); then the first hint.
			KaisHI kai = level == 3 ? null : k.AddComponent<KaisHI>();
			if (kai != null) m.bantou = kai.kaishil = XsHide(XsHint(XS + "KaiShi", level == 1 ? "貂蝉：小女子略懂用兵之道，教你如何运用兵力。（点击屏幕）" : "貂蝉：据点还能升级。（点击屏幕）"));
			if (kai != null) Scene.Button(XS + "KaiShi");
			if (level == 1)
			{
				xinshou x = XsHide(Obj(XS + "YinDao")).AddComponent<xinshou>();
				kai.yindao = x.gameObject;
				x.One = kai.kaishil;
				x.renwu = Scene.Get<UISprite>(XS + "YinDao/renwu").gameObject;
				x.txt = Scene.Label(XS + "YinDao/two", "貂蝉：先占领那个中立据点。（由我方据点处滑动屏幕，向中立据点发动攻势）");
				x.two = x.txt.gameObject;
				x.anniu2 = XsButton(XS + "YinDao/two/anniu2");
				x.trs = XsHide(XsHint(XS + "YinDao/trs", "貂蝉：很好！快去拿下马腾的据点。"));
				x.zuihoule = XsButton(XS + "YinDao/trs/zuihoule");
				donhua d = Scene.Get<donhua>(XS + "YinDao/donghua");
				d.shou1 = Scene.Get<UIPlayAnimation>(XS + "YinDao/donghua");
				x.donghua = XsHide(d.gameObject);
				x.jianzhu = new BuildControl[Layouts[0].Length];
				for (int i = 0; i < x.jianzhu.Length; i++) x.jianzhu[i] = Player.Building(i);
				UIEventListener.Get(kai.kaishil).onClick = go => { kai.pingmu(); d.aa(); };
				Scene.Get<GuideControl>(P + "Guide").guideobj = Scene.Label(P + "Guide").gameObject;
				Scene.Get<UISprite>(P + "Guide/Renwu");
			}
			else if (level == 2)
			{
				xinshou2 x = k.AddComponent<xinshou2>();
				x.One = kai.yindao = XsHide(XsHint(XS + "YinDao", "貂蝉：双击我方据点可以升级。"));
				x.thiss = XsButton(XS + "YinDao/ShengJi");
				x.shuanji = XsHide(XsHint(XS + "shou", "☞ 双击这个据点"));
				x.txt = Scene.Label(XS + "two");
				x.two = XsHide(x.txt.gameObject);
				x.anniu2 = XsButton(XS + "two/anniu2");
				x.trs = XsHide(XsHint(XS + "trs", "貂蝉：双击我方据点，士兵够了就能升级。"));
				x.renwu = Obj(XS + "renwu");
				x.donghua = XsHide(Obj(XS + "donghua"));
				x.shengji = Player.Building(3);
				x.bc = Player.Building(0);
				UIEventListener.Get(kai.kaishil).onClick = go => kai.pingmu();
			}
			else
			{
				// leve_3: the two skills. The hand on skill 1 is a button over it (xinshouJn1); skill 2 waits until its hint.
				xinshou1 x = k.AddComponent<xinshou1>();
				x.tishi1 = XsHint(XS + "tishi1", "貂蝉：战斗中还可以使用兵法。");
				x.anniu1 = XsButton(XS + "tishi1/anniu1");
				x.tishi2 = XsHide(XsHint(XS + "tishi2", "貂蝉：先试试加速，我方士兵跑得更快。"));
				x.anniu2 = XsButton(XS + "tishi2/anniu2");
				x.txt = Scene.Label(XS + "tishi3");
				x.tishi3 = XsHide(x.txt.gameObject);
				x.anniu3 = XsButton(XS + "tishi3/anniu3");
				x.xinshouJn1 = XsButton(XS + "shou1");
				x.shou1 = XsHide(XsHint(XS + "shou1", "☞ 加速"));
				x.shou2 = XsHide(XsHint(XS + "shou2", "☞ 护盾"));
				x.shou3 = XsHide(XsHint(XS + "shou3", "☞ 点击加速"));
				x.Donghua = XsHide(XsHint(XS + "donghua", "☞ 拖动士兵去占领据点"));
				x.donghuashou1 = Obj(XS + "donghuashou1", typeof(shouzhizidonggunabi));
				x.donghuashou1.GetComponent<shouzhizidonggunabi>().shouzhi = x.donghuashou1;
				x.donghuashou2 = Scene.Get<UIPlayAnimation>(XS + "shou2");
				x.dadun = Scene.Get<UISprite>(P + "Skill/Skill1/CDIcon");
				x.skillone = Scene.Get<SkillButtonControl>(P + "Skill/Skill1");
				x.xinshouJn2 = Scene.Get<UIButton>(P + "Skill/Skill2");
				x.skil = Scene.Get<SkillManger>("SkillManger");
				x.bingying = Player.Building(0);
				x.bingying1 = Player.Building(1);
				// shifang's hint would end with the object a click hides (and its coroutine with it): it waits on the root, unclicked.
				shifang s = k.AddComponent<shifang>();
				s.txt = x.txt;
				s.shou1 = x.shou1;
				s.anniu = x.donghuashou1;
				s.shou2 = x.donghuashou2;
				Scene.Get<shiyongjiasu>(P + "Skill/Skill1").shou = x.shou3;
				shifang1 s1 = Scene.Get<shifang1>(P + "Skill/Skill2");
				s1.txt = x.txt;
				s1.obj = x.shou2;
				s1.shou2 = x.tishi3;
				s1.skill = x.skil;
				XinShouyindao1 y = k.AddComponent<XinShouyindao1>();
				y.shou1 = x.Donghua;
				y.txt = x.txt;
			}
		}

		// The main menu's lesson (J11). After leve_1: the glow on level 2, the upgrade buttons off. After leve_2
		// (the title's Strat, or back from the battle): the upgrade tree's lesson buttons over the node, Buy and back;
		// then level 3 (its map button), whose panel only starts. Other top-bar buttons stay off until the tutorial is done.
		static void MenuTutorial(MianUI ui, SignInManger si, JiNengList jn)
		{
			MianXInShou m = si.XinShouJianCheng = ui.DRMian.xinshou = MenuGet<MianXInShou>("MianXInShou");
			ui.DRMian.XinShouObj = m.gameObject;
			m.KaiShi = MenuObj("DengRu");
			m.XinShouPingBi = new[] { MenuObj("GongNeng/Shop"), MenuObj("GongNeng/LiBao"), MenuObj("GongNeng/FanHui") };
			m.anniu1 = MenuObj("GongNeng/JiNnegUp");
			m.anniu2 = m.shengjiobj = MenuObj("GuangkaData/ShengJi");
			m.guanbi = MenuObj("GuangkaData/Close");
			m.donghua = m.obj2 = XsHide(MenuLabel("MianXInShou/GuanKa2", "☞ 第二关").gameObject);
			xunxijinengneng x = m.xinshoujineng = MenuGet<xunxijinengneng>("MianXInShou/JiNeng");
			m.xinshou2 = x.gameObject;
			m.donghua1 = XsHide(MenuLabel("MianXInShou/JiNeng/JiNnegUp", "☞ 升级").gameObject);
			m.donghua2 = MenuObj("MianXInShou/JiNeng/GuanKa3");
			x.bantou = MenuGet<BoxCollider>("MianXInShou/JiNeng/BanTou").gameObject;
			x.KkJineng = MenuLabel("SkillUplv/XinShou/KanJiNeng", "貂蝉：点这里看看第一个技能。").gameObject;
			x.anniu2 = MenuButton("SkillUplv/XinShou/KanJiNeng/JiNeng");
			x.donghua = x.skiil = XsHide(MenuLabel("SkillUplv/XinShou/ShengJi", "貂蝉：花星星升级它。").gameObject);
			x.anniu = MenuButton("SkillUplv/XinShou/ShengJi/Buy");
			x.tishi = XsHide(MenuLabel("SkillUplv/XinShou/tishi", "升级成功！").gameObject);
			x.FanHui = XsHide(MenuLabel("SkillUplv/XinShou/FanHui", "貂蝉：返回，去打第三关。").gameObject);
			x.anniu3 = MenuButton("SkillUplv/XinShou/FanHui/fanhui");
			x.anniu4 = ui.GuanKawList[2];
			x.shou = XsHide(MenuLabel("GuangkaData/shou", "☞ 开始").gameObject);
			x.jineng = jn;
			x.gubnaka = MenuObj("GuangkaData");
			x.xuanguan = ui.GuanKa;
			x.mianui = ui;
			x.fihui = ui.fanhui;
			x.guk = ui.GuanKaData;
			x.chognzhi = MenuObj("SkillUplv/ChongZhi");
			x.shengjianniu = MenuObj("SkillUplv/Buy");
			x.Tishianniu = m.shengjiobj;
		}
	}
}
