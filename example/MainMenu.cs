using System;
using UnityEngine;

namespace Example
{
	// Scene UIMain: the title screen and the main menu, under "UI Root". Dialogs and panels start hidden.
	public static partial class Scenes
	{
		const string UI = "UI Root/";
		static GameObject O(string path) { return Scene.Obj(UI + path); }
		static T C<T>(string path) where T : Component { return Scene.Get<T>(UI + path); }
		static UIButton B(string path) { return Scene.Button(UI + path).GetComponent<UIButton>(); }
		static UILabel L(string path, string text = "") { return Scene.Label(UI + path, text); }
		static GameObject Hide(string path) { GameObject go = O(path); go.SetActive(false); return go; }
		// The button's onClick list as NGUI's inspector fills it (a method of another object).
		static void OnClick(string path, Action act) { UIEventListener.Get(B(path).gameObject).onClick = go => act(); }

		static void UIMain()
		{
			Scene.MainCamera();
			Scene.Obj("ForAndroidScript", typeof(ForAndroidScript));
			MianUI ui = Scene.Get<MianUI>("UI Root");

			// Top bar: gold, stars, stamina, and the buttons that switch panels.
			glod qian = C<glod>("GongNeng/glod");
			qian.txt = L("GongNeng/glod");
			XinXin xx = C<XinXin>("GongNeng/XinXin");
			xx.Txt = L("GongNeng/XinXin");
			MoneyManger money = C<MoneyManger>("GongNeng");
			money.QianClass = qian;
			money.XinXinClass = xx;
			C<Shengyinanniu1>("GongNeng/SheZhi").tiao = ui.ShengYin = C<UISprite>("GongNeng/SheZhi");
			ui.GongNeng = new[] { B("GongNeng/FanHui"), B("GongNeng/JiNnegUp"), B("GongNeng/SheZhi"), B("GongNeng/Shop"), B("GongNeng/LiBao"), B("SkillUplv/fanhui"), B("SkillUplv/Shop1") };
			GameObject shopButton = O("GongNeng/Shop"), skillButton = ui.JiNengShengjI = O("GongNeng/JiNnegUp");
			ui.fanhui = O("SkillUplv/fanhui");
			ui.LeveUptishi = Hide("LeveUptishi");

			// Title screen: Strat, Xinxi, YinYue, Exit, Help; TanBan shows a text, or asks before quitting.
			DengRuJieMian dr = ui.DRMian = C<DengRuJieMian>("DengRu");
			dr.DengRuList = new[] { B("DengRu/Strat"), B("DengRu/Xinxi"), B("DengRu/YinYue"), B("DengRu/Exit"), B("DengRu/Help") };
			C<ShengYingZhu>("DengRu/YinYue").bit = C<UISprite>("DengRu/YinYue");
			ui.tuichu = O("DengRu/Exit");
			TanBan tb = dr.tanban = C<TanBan>("DengRu/TanBan");
			tb.lex = L("DengRu/TanBan/lex");
			tb.anniu = B("DengRu/TanBan/anniu");
			tb.ok = B("DengRu/TanBan/ok");
			tb.x = B("DengRu/TanBan/x");
			OnClick("DengRu/TanBan/anniu", dr.quxiao);
			OnClick("DengRu/TanBan/x", dr.quxiao);
			OnClick("DengRu/TanBan/ok", dr.ok);
			Hide("DengRu/TanBan/ok");
			Hide("DengRu/TanBan/x");
			Hide("DengRu/TanBan");

			// Level map: buttons 1..5 (GuanKaInfo marks them), the glow on the current one.
			dr.xuanguan = ui.GuanKa = O("GuanKa");
			O("GuanKa/Guang");
			ui.GuanKawList = new UIButton[5];
			for (int i = 1; i <= 5; i++)
			{
				string n = "GuanKa/" + i;
				ui.GuanKawList[i - 1] = B(n);
				C<GuanKaInfo>(n).transform.localPosition = new Vector3(i, 0, 0);
				L(n + "/Label");
				for (int s = 0; s < 3; s++) C<UISprite>(n + "/Star/" + s);
				Hide(n + "/Star");
			}
			C<GuanKaShowManger>("GuanKa").Guanka = ui.GuanKa;

			// Level panel: slides in (TweenPosition), titles from LvData, a small map per level, start / upgrade / close.
			GuanKaDataInfo gk = ui.GuanKaData = C<GuanKaDataInfo>("GuangkaData");
			TweenPosition tw = C<TweenPosition>("GuangkaData");
			tw.from = tw.transform.localPosition = new Vector3(0, -640, 0);
			tw.enabled = false;
			gk.uitween = ui.GuKaTween = C<UIPlayTween>("GuangkaData");
			gk.dGtxt = L("GuangkaData/dG");
			gk.xGtxt = L("GuangkaData/xG");
			gk.KaiShi = B("GuangkaData/KaiShi");
			gk.Shengji = B("GuangkaData/ShengJi");
			gk.Close = B("GuangkaData/Close");
			gk.Map = O("GuangkaData/Map");
			for (int i = 1; i <= 5; i++) Hide("GuangkaData/Map/" + i);
			gk.shengji = skillButton;
			gk.uimain = ui;

			// Stamina: hearts, count, the + button; buy dialog (+5 for gold); not-enough-gold dialog.
			TiLi tl = C<TiLi>("GongNeng/TiLi");
			tl.tilitxt = L("GongNeng/TiLi/tilishuzi");
			tl.label = qian.txt;
			ui.tili = tl.button = B("GongNeng/TiLi/tili");
			tl.xinobj = O("GongNeng/TiLi/xin");
			for (int i = 0; i < 5; i++) C<UISprite>("GongNeng/TiLi/xin/" + i);
			tl.MoneyMan = money;
			tl.UImian = ui;
			tl.ShopObj = shopButton;
			BuyTili bt = C<BuyTili>("buytili");
			bt.OK = B("buytili/OK");
			bt.NO = B("buytili/NO");
			bt.qian = qian;
			bt.txt = tl.tilitxt;
			bt.mianui = ui;
			bt.tiliclass = tl;
			L("buytili/txt", "花100金币购买5点体力？");
			jinbibuzhu jb = C<jinbibuzhu>("jinbibuzhu");
			jb.OK = B("jinbibuzhu/OK");
			jb.No = B("jinbibuzhu/No");
			jb.ui = ui;
			jb.shancheng = shopButton;
			jb.money = money;
			L("jinbibuzhu/txt", "金币不足");
			tl.tilitanban = gk.tilitanban = Hide("buytili");
			tl.JiBiBuZhu = bt.jibubuzhu = Hide("jinbibuzhu");

			// Shop: items 1..6 billed through the SDK; the message box (closed by LingQu); an offer dialog for item 1.
			SixShop shop = jb.sixshop = C<SixShop>("Shangcheng");
			for (int i = 1; i <= 6; i++) B("Shangcheng/" + i);
			shop.qian = qian;
			shop.xinxin = xx;
			shop.huide = L("xiaoxi/huide");
			B("xiaoxi/LingQu").gameObject.AddComponent<ShopLingQu>();
			shop.xiaoxi = Hide("xiaoxi");
			ShopTanBan st = shop.tanban = C<ShopTanBan>("ShopTanBan");
			st.isok = B("ShopTanBan/isok");
			st.isno = B("ShopTanBan/isno");
			st.label = L("ShopTanBan/label", "500金币");
			st.shop = shop;
			st.names = "1";
			OnClick("ShopTanBan/isok", st.OK);
			OnClick("ShopTanBan/isno", st.NO);
			ui.shoptanban = st.gameObject;

			// Gift packs: buy (item 7 / 8) or close.
			XinShouLiBao xs = C<XinShouLiBao>("XinShouLiBao/goumai");
			B("XinShouLiBao/goumai");
			xs.CloseLiBao = C<CloseLiBao>("XinShouLiBao/guanbi").libao = O("XinShouLiBao");
			xs.moneyManger = money;
			L("XinShouLiBao/txt", "新手礼包：1000金币+5星星");
			HaoHuaLiBao hh = C<HaoHuaLiBao>("HaoHuaLiBao/goumai");
			B("HaoHuaLiBao/goumai");
			hh.CloseLiBao = C<CloseLiBao>("HaoHuaLiBao/guanbi").libao = O("HaoHuaLiBao");
			hh.moneyManger = money;
			L("HaoHuaLiBao/txt", "豪华礼包：5000金币+15星星");
			B("XinShouLiBao/guanbi");
			B("HaoHuaLiBao/guanbi");

			// Daily sign-in: the panel with days 1..7 and the confirm button.
			SignInManger si = C<SignInManger>("QianDao");
			si.qian = qian;
			si.xx = si.xx1 = xx;
			si.QueRen = B("QianDao/Ban/QueRen");
			si.SignInObj = new GameObject[7];
			for (int d = 1; d <= 7; d++) { L("QianDao/Ban/" + d, "第" + d + "天"); si.SignInObj[d - 1] = Hide("QianDao/Ban/" + d); }
			si.tager = Hide("QianDao/Ban");
			// The main-menu tutorial (J11) is not built here; SignInManger calls it once, so a bare one stands in, off.
			si.XinShouJianCheng = C<MianXInShou>("MianXInShou");
			si.XinShouJianCheng.XinShouPingBi = new GameObject[0];
			Hide("MianXInShou");

			// Upgrade tree: 4 rows of 5 nodes (from LeveUp), the node shown, buy, reset (for gold), not-enough-stars.
			JiNengList jn = C<JiNengList>("SkillUplv");
			jn.JiNengArr = new GameObject[4];
			for (int r = 0; r < 4; r++)
			{
				jn.JiNengArr[r] = O("SkillUplv/JiNeng/" + r);
				for (int c = 0; c < 5; c++)
				{
					string n = "SkillUplv/JiNeng/" + r + "/" + c;
					B(n);
					O(n + "/tiao");
					Hide(n + "/xuanding");
				}
			}
			jn.Buy = B("SkillUplv/Buy");
			jn.Chongzhi = B("SkillUplv/ChongZhi");
			JiNengShow show = jn.LookSkillInfo = C<JiNengShow>("SkillUplv/Show");
			show.Star = L("SkillUplv/Show/Star");
			show.ShuoMing = L("SkillUplv/Show/ShuoMing");
			show.Xiaohao = L("SkillUplv/Show/Xiaohao");
			show.Bit = C<UISprite>("SkillUplv/Show/Bit");
			show.xinxin = xx;
			XingXingBuZu xb = C<XingXingBuZu>("SkillUplv/XingXingBuZu");
			xb.IsOk = B("SkillUplv/XingXingBuZu/OK");
			xb.IsNo = B("SkillUplv/XingXingBuZu/NO");
			xb.ShopObj = O("SkillUplv/Shop1");
			xb.SkillObj = ui.fanhui;
			xb.Uimian = ui;
			L("SkillUplv/XingXingBuZu/txt", "星星不足，去商城？");
			ChongZhiJiNeng cz = C<ChongZhiJiNeng>("SkillUplv/ChongZhiTiShi");
			cz.OK = B("SkillUplv/ChongZhiTiShi/OK");
			cz.No = B("SkillUplv/ChongZhiTiShi/No");
			cz.JNlist = jn;
			cz.money = money;
			L("SkillUplv/ChongZhiTiShi/txt", "花100金币重置？");
			jn.tishi = Hide("SkillUplv/XingXingBuZu");
			jn.ChongZhiTiShi = Hide("SkillUplv/ChongZhiTiShi");

			// What the top bar switches between (UIMianShow[4] is the title screen); what the back key closes.
			ui.UIMianShow = new[] { O("DiTu"), O("GongNeng"), Hide("SkillUplv"), Hide("Shangcheng"), O("DengRu"), O("Option"), Hide("XinShouLiBao"), Hide("HaoHuaLiBao") };
			ui.jiemian = new[] { O("Shangcheng"), O("XinShouLiBao"), O("HaoHuaLiBao"), O("GuangkaData") };
		}
	}
}
