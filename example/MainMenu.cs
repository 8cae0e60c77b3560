using System;
using UnityEngine;

namespace Example
{
	// Scene UIMain: the title screen and the main menu, under "UI Root". Dialogs and panels start hidden.
	public static partial class Scenes
	{
		const string MenuRoot = "UI Root/";
		static GameObject MenuObj(string path) { return Scene.Obj(MenuRoot + path); }
		static T MenuGet<T>(string path) where T : Component { return Scene.Get<T>(MenuRoot + path); }
		static UIButton MenuButton(string path) { return Scene.Button(MenuRoot + path).GetComponent<UIButton>(); }
		static UILabel MenuLabel(string path, string text = "") { return Scene.Label(MenuRoot + path, text); }
		static GameObject MenuHide(string path) { GameObject go = MenuObj(path); go.SetActive(false); return go; }
		// The button's onClick list as NGUI's inspector fills it (a method of another object).
		static void MenuOnClick(string path, Action act) { UIEventListener.Get(MenuButton(path).gameObject).onClick = go => act(); }

		static void UIMain()
		{
			Scene.MainCamera();
			Scene.Obj("ForAndroidScript", typeof(ForAndroidScript));
			MianUI ui = Scene.Get<MianUI>("UI Root");

			// Top bar: gold, stars, stamina, and the buttons that switch panels.
			glod qian = MenuGet<glod>("GongNeng/glod");
			qian.txt = MenuLabel("GongNeng/glod");
			XinXin xx = MenuGet<XinXin>("GongNeng/XinXin");
			xx.Txt = MenuLabel("GongNeng/XinXin");
			MoneyManger money = MenuGet<MoneyManger>("GongNeng");
			money.QianClass = qian;
			money.XinXinClass = xx;
			MenuGet<Shengyinanniu1>("GongNeng/SheZhi").tiao = ui.ShengYin = MenuGet<UISprite>("GongNeng/SheZhi");
			ui.GongNeng = new[] { MenuButton("GongNeng/FanHui"), MenuButton("GongNeng/JiNnegUp"), MenuButton("GongNeng/SheZhi"),
				MenuButton("GongNeng/Shop"), MenuButton("GongNeng/LiBao"),
				MenuButton("SkillUplv/fanhui"), MenuButton("SkillUplv/Shop1") };
			GameObject shopButton = MenuObj("GongNeng/Shop"), skillButton = ui.JiNengShengjI = MenuObj("GongNeng/JiNnegUp");
			ui.fanhui = MenuObj("SkillUplv/fanhui");
			ui.LeveUptishi = MenuHide("LeveUptishi");

			// Title screen: Strat, Xinxi, YinYue, Exit, Help; TanBan shows a text, or asks before quitting.
			DengRuJieMian dr = ui.DRMian = MenuGet<DengRuJieMian>("DengRu");
			dr.DengRuList = new[] { MenuButton("DengRu/Strat"), MenuButton("DengRu/Xinxi"), MenuButton("DengRu/YinYue"),
				MenuButton("DengRu/Exit"), MenuButton("DengRu/Help") };
			MenuGet<ShengYingZhu>("DengRu/YinYue").bit = MenuGet<UISprite>("DengRu/YinYue");
			ui.tuichu = MenuObj("DengRu/Exit");
			TanBan tb = dr.tanban = MenuGet<TanBan>("DengRu/TanBan");
			tb.lex = MenuLabel("DengRu/TanBan/lex");
			tb.anniu = MenuButton("DengRu/TanBan/anniu");
			tb.ok = MenuButton("DengRu/TanBan/ok");
			tb.x = MenuButton("DengRu/TanBan/x");
			MenuOnClick("DengRu/TanBan/anniu", dr.quxiao);
			MenuOnClick("DengRu/TanBan/x", dr.quxiao);
			MenuOnClick("DengRu/TanBan/ok", dr.ok);
			MenuHide("DengRu/TanBan/ok");
			MenuHide("DengRu/TanBan/x");
			MenuHide("DengRu/TanBan");

			// Level map: buttons 1..5 (GuanKaInfo marks them), the glow on the current one.
			dr.xuanguan = ui.GuanKa = MenuObj("GuanKa");
			MenuObj("GuanKa/Guang");
			ui.GuanKawList = new UIButton[5];
			for (int i = 1; i <= 5; i++)
			{
				string n = "GuanKa/" + i;
				ui.GuanKawList[i - 1] = MenuButton(n);
				MenuGet<GuanKaInfo>(n).transform.localPosition = new Vector3(i, 0, 0);
				MenuLabel(n + "/Label");
				for (int s = 0; s < 3; s++) MenuGet<UISprite>(n + "/Star/" + s);
				MenuHide(n + "/Star");
			}
			MenuGet<GuanKaShowManger>("GuanKa").Guanka = ui.GuanKa;

			// Level panel: slides in (TweenPosition), titles from LvData, a small map per level, start / upgrade / close.
			GuanKaDataInfo gk = ui.GuanKaData = MenuGet<GuanKaDataInfo>("GuangkaData");
			TweenPosition tw = MenuGet<TweenPosition>("GuangkaData");
			tw.from = tw.transform.localPosition = new Vector3(0, -640, 0);
			tw.enabled = false;
			gk.uitween = ui.GuKaTween = MenuGet<UIPlayTween>("GuangkaData");
			gk.dGtxt = MenuLabel("GuangkaData/dG");
			gk.xGtxt = MenuLabel("GuangkaData/xG");
			gk.KaiShi = MenuButton("GuangkaData/KaiShi");
			gk.Shengji = MenuButton("GuangkaData/ShengJi");
			gk.Close = MenuButton("GuangkaData/Close");
			gk.Map = MenuObj("GuangkaData/Map");
			for (int i = 1; i <= 5; i++) MenuHide("GuangkaData/Map/" + i);
			gk.shengji = skillButton;
			gk.uimain = ui;

			// Stamina: hearts, count, the + button; buy dialog (+5 for gold); not-enough-gold dialog.
			TiLi tl = MenuGet<TiLi>("GongNeng/TiLi");
			tl.tilitxt = MenuLabel("GongNeng/TiLi/tilishuzi");
			tl.label = qian.txt;
			ui.tili = tl.button = MenuButton("GongNeng/TiLi/tili");
			tl.xinobj = MenuObj("GongNeng/TiLi/xin");
			for (int i = 0; i < 5; i++) MenuGet<UISprite>("GongNeng/TiLi/xin/" + i);
			tl.MoneyMan = money;
			tl.UImian = ui;
			tl.ShopObj = shopButton;
			BuyTili bt = MenuGet<BuyTili>("buytili");
			bt.OK = MenuButton("buytili/OK");
			bt.NO = MenuButton("buytili/NO");
			bt.qian = qian;
			bt.txt = tl.tilitxt;
			bt.mianui = ui;
			bt.tiliclass = tl;
			MenuLabel("buytili/txt", "花100金币购买5点体力？");
			jinbibuzhu jb = MenuGet<jinbibuzhu>("jinbibuzhu");
			jb.OK = MenuButton("jinbibuzhu/OK");
			jb.No = MenuButton("jinbibuzhu/No");
			jb.ui = ui;
			jb.shancheng = shopButton;
			jb.money = money;
			MenuLabel("jinbibuzhu/txt", "金币不足");
			tl.tilitanban = gk.tilitanban = MenuHide("buytili");
			tl.JiBiBuZhu = bt.jibubuzhu = MenuHide("jinbibuzhu");

			// Shop: items 1..6 billed through the SDK; the message box (closed by LingQu); an offer dialog for item 1.
			SixShop shop = jb.sixshop = MenuGet<SixShop>("Shangcheng");
			for (int i = 1; i <= 6; i++) MenuButton("Shangcheng/" + i);
			shop.qian = qian;
			shop.xinxin = xx;
			shop.huide = MenuLabel("xiaoxi/huide");
			MenuButton("xiaoxi/LingQu").gameObject.AddComponent<ShopLingQu>();
			shop.xiaoxi = MenuHide("xiaoxi");
			ShopTanBan st = shop.tanban = MenuGet<ShopTanBan>("ShopTanBan");
			st.isok = MenuButton("ShopTanBan/isok");
			st.isno = MenuButton("ShopTanBan/isno");
			st.label = MenuLabel("ShopTanBan/label", "500金币");
			st.shop = shop;
			st.names = "1";
			MenuOnClick("ShopTanBan/isok", st.OK);
			MenuOnClick("ShopTanBan/isno", st.NO);
			ui.shoptanban = st.gameObject;

			// Gift packs: buy (item 7 / 8) or close.
			XinShouLiBao xs = MenuGet<XinShouLiBao>("XinShouLiBao/goumai");
			HaoHuaLiBao hh = MenuGet<HaoHuaLiBao>("HaoHuaLiBao/goumai");
			xs.moneyManger = hh.moneyManger = money;
			xs.CloseLiBao = MenuObj("XinShouLiBao");
			hh.CloseLiBao = MenuObj("HaoHuaLiBao");
			foreach (string n in new[] { "XinShouLiBao", "HaoHuaLiBao" })
			{
				MenuButton(n + "/goumai");
				MenuButton(n + "/guanbi").gameObject.AddComponent<CloseLiBao>().libao = MenuObj(n);
			}
			MenuLabel("XinShouLiBao/txt", "新手礼包：1000金币+5星星");
			MenuLabel("HaoHuaLiBao/txt", "豪华礼包：5000金币+15星星");

			// Daily sign-in: the panel with days 1..7 and the confirm button.
			SignInManger si = MenuGet<SignInManger>("QianDao");
			si.qian = qian;
			si.xx = si.xx1 = xx;
			si.QueRen = MenuButton("QianDao/Ban/QueRen");
			si.SignInObj = new GameObject[7];
			for (int d = 1; d <= 7; d++) { MenuLabel("QianDao/Ban/" + d, "第" + d + "天"); si.SignInObj[d - 1] = MenuHide("QianDao/Ban/" + d); }
			si.tager = MenuHide("QianDao/Ban");

			// Upgrade tree: 4 rows of 5 nodes (from LeveUp), the node shown, buy, reset (for gold), not-enough-stars.
			JiNengList jn = MenuGet<JiNengList>("SkillUplv");
			jn.JiNengArr = new GameObject[4];
			for (int r = 0; r < 4; r++)
			{
				jn.JiNengArr[r] = MenuObj("SkillUplv/JiNeng/" + r);
				for (int c = 0; c < 5; c++)
				{
					string n = "SkillUplv/JiNeng/" + r + "/" + c;
					MenuButton(n);
					MenuObj(n + "/tiao");
					MenuHide(n + "/xuanding");
				}
			}
			jn.Buy = MenuButton("SkillUplv/Buy");
			jn.Chongzhi = MenuButton("SkillUplv/ChongZhi");
			JiNengShow show = jn.LookSkillInfo = MenuGet<JiNengShow>("SkillUplv/Show");
			show.Star = MenuLabel("SkillUplv/Show/Star");
			show.ShuoMing = MenuLabel("SkillUplv/Show/ShuoMing");
			show.Xiaohao = MenuLabel("SkillUplv/Show/Xiaohao");
			show.Bit = MenuGet<UISprite>("SkillUplv/Show/Bit");
			show.xinxin = xx;
			XingXingBuZu xb = MenuGet<XingXingBuZu>("SkillUplv/XingXingBuZu");
			xb.IsOk = MenuButton("SkillUplv/XingXingBuZu/OK");
			xb.IsNo = MenuButton("SkillUplv/XingXingBuZu/NO");
			xb.ShopObj = MenuObj("SkillUplv/Shop1");
			xb.SkillObj = ui.fanhui;
			xb.Uimian = ui;
			MenuLabel("SkillUplv/XingXingBuZu/txt", "星星不足，去商城？");
			ChongZhiJiNeng cz = MenuGet<ChongZhiJiNeng>("SkillUplv/ChongZhiTiShi");
			cz.OK = MenuButton("SkillUplv/ChongZhiTiShi/OK");
			cz.No = MenuButton("SkillUplv/ChongZhiTiShi/No");
			cz.JNlist = jn;
			cz.money = money;
			MenuLabel("SkillUplv/ChongZhiTiShi/txt", "花100金币重置？");
			jn.tishi = MenuHide("SkillUplv/XingXingBuZu");
			jn.ChongZhiTiShi = MenuHide("SkillUplv/ChongZhiTiShi");

			// What the top bar switches between (UIMianShow[4] is the title screen); what the back key closes.
			ui.UIMianShow = new[] { MenuObj("DiTu"), MenuObj("GongNeng"), MenuHide("SkillUplv"), MenuHide("Shangcheng"),
				MenuObj("DengRu"), MenuObj("Option"), MenuHide("XinShouLiBao"), MenuHide("HaoHuaLiBao") };
			ui.jiemian = new[] { MenuObj("Shangcheng"), MenuObj("XinShouLiBao"), MenuObj("HaoHuaLiBao"), MenuObj("GuangkaData") };
			MenuTutorial(ui, si, jn); // Tutorial.cs: after the title screen, so that its Start sees the title hidden
		}
	}
}
