/*
 * Holds a lazily created GameData singleton that adds upgrade amounts into the four stat
 * dictionaries of the saved player info, plus plain data classes and static holders used as global
 * state. SaveData picks a dictionary by ID and adds the amount to a key. DataClear empties all
 * four dictionaries and reseeds the defaults through initlist, which also writes the save file.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameData
{
    /// <summary>
    /// Created on the first inst() call; the field is public, so it can also be set directly.
    /// </summary>
    public static GameData gamedata = null;
    public static GameData inst()
    {
        if (gamedata == null)
        {
            gamedata = new GameData();
        }
        return gamedata;
    }

    public void SaveData(string ID, List<string> list)
    {
        // The key is the list's last element and the amount is list[2]; a list of fewer than three
        // items throws, and float.Parse throws on text that is not a number.
        string tp = list[list.Count - 1];
        // IDs other than "0" to "3" change nothing.
        switch (ID)
        {
            case "0":
                // The key picks an entry such as "HP" or "CD" inside the dictionary chosen by ID.
                SaveShiBing(tp, float.Parse(list[2]));
                break;
            case "1":
                SaveJianZHU(tp, float.Parse(list[2]));
                break;
            case "2":
                SaveSkillOne(tp, float.Parse(list[2]));
                break;
            case "3":
                SaveSkillTwo(tp, float.Parse(list[2]));
                break;
        }
    }

    public void SaveShiBing(string tp, float num)
    {
        var info = GameInfo.m_PlayerInfo.m_SoliderInfo;
        // Amounts add up: SaveShiBing("HP", 0.2f) after the default 1 leaves HP at 1.2, and an
        // unknown key starts at the amount.
        if (info.ContainsKey(tp))
            info[tp] = info[tp] + num;
        else
            info.Add(tp, num);
    }

    public void SaveJianZHU(string tp, float num)
    {
        var info = GameInfo.m_PlayerInfo.m_JianZhuInfo;
        if (info.ContainsKey(tp))
            info[tp] = info[tp] + num;
        else
            info.Add(tp, num);
    }

    public void SaveSkillOne(string tp, float num)
    {
        var info = GameInfo.m_PlayerInfo.m_SkillOneInfo;
        if (info.ContainsKey(tp))
            info[tp] = info[tp] + num;
        else
            info.Add(tp, num);
    }

    public void SaveSkillTwo(string tp, float num)
    {
        var info = GameInfo.m_PlayerInfo.m_SkillTwoInfo;
        if (info.ContainsKey(tp))
            info[tp] = info[tp] + num;
        else
            info.Add(tp, num);
    }

    public void DataClear()
    {
        GameInfo.m_PlayerInfo.m_SkillTwoInfo.Clear();
        GameInfo.m_PlayerInfo.m_JianZhuInfo.Clear();
        GameInfo.m_PlayerInfo.m_SkillOneInfo.Clear();
        GameInfo.m_PlayerInfo.m_SoliderInfo.Clear();
        // initlist uses Add, which throws on an existing key, so it must run only after the four
        // clears above.
        initlist();
    }

    public void initlist()
    {
        //士兵
        GameInfo.m_PlayerInfo.m_SoliderInfo.Add("HP", 1f);
        GameInfo.m_PlayerInfo.m_SoliderInfo.Add("ATK", 1f);
        GameInfo.m_PlayerInfo.m_SoliderInfo.Add("SP", 0.5f);
        //技能一
        GameInfo.m_PlayerInfo.m_SkillOneInfo.Add("CD", 0f);
        GameInfo.m_PlayerInfo.m_SkillOneInfo.Add("BUFF", 0f);
        GameInfo.m_PlayerInfo.m_SkillOneInfo.Add("SS", 0f);
        //技能二
        GameInfo.m_PlayerInfo.m_SkillTwoInfo.Add("CD", 0f);
        GameInfo.m_PlayerInfo.m_SkillTwoInfo.Add("DF", 0f);
        //建筑
        GameInfo.m_PlayerInfo.m_JianZhuInfo.Add("CD", 0f);
        GameInfo.m_PlayerInfo.m_JianZhuInfo.Add("FULL", 0f);
        GameInfo.m_PlayerInfo.m_JianZhuInfo.Add("LIFE", 0f);
        // Every reseed is written to disk at once.
        GameInfo.SavePlayerInfo();
    }
}

public class SoldierData
{
    //属性 加成等级
    public int HpAttr, SpeedAttr, ATKAttr;
    //等级
    public int Level;
    //各属性的加成（相对冲出的倍增）
    public float HpAdd, SpeedAdd, ATKAdd;
    //属性加成的上限 - 使用属性id进行乘数，得到属性总加成的上限
    public int HpLimit, SpeedLimit, ATKLimit;

    public string Name;
    //属性加成后的值
    public int HP;
    public int ATK;
    public float Speed;
}

/// <summary>
/// Each constant's value equals its own name.
/// </summary>
public class MoneyType
{
    public const string Money = "Money";
    public const string Tokens = "Tokens";
    public const string Integral = "Integral";
    public const string Gold = "Gold";
}


/// <summary>
/// Skill identifiers whose values equal their names; the comment beside each names the character it
/// belongs to.
/// </summary>
public class SkillName
{
    //附贴
    public const string NuHou = "NuHou";
    //黄巾
    public const string XunJieZhiBing = "XunJieZhiBing";
    //刘备
    public const string JianRen = "JianRen";
    //孙权
    public const string ZhenFen = "ZhenFen";
    //马腾
    public const string DaDun = "DaDun";
    //曹操
    public const string HuoLi = "HuoLi";
    //周瑜
    public const string YueJian = "YueJian";
    //袁术
    public const string SaoShe = "SaoShe";
    //马超
    public const string TieBi = "TieBi";
    //夏药侯
    public const string DunJia = "DunJia";
    //关羽
    public const string GuHuo = "GuHuo";
    //马超
    public const string ShuaiRuo = "ShuaiRuo";
    //许褚
    public const string LiuYan = "LiuYan";
    //张飞
    public const string HuoLuan = "HuoLuan";
    //公孙瓒
    public const string JiaSu = "JiaSu";
}

/// <summary>
/// The string fields start as empty strings, not null.
/// </summary>
public class SkillInfo
{
    //0为我方 1为对方
    public int Type;
    public string SkillName = string.Empty;
    public string SkillIcon = string.Empty;//图标
    public float SkillEffect;
    public float BuffTime;
    public string Clothes = string.Empty;
    public float CoolDown;
}

/// <summary>
/// These are static and mutable, so every reader sees the last value assigned.
/// </summary>
public class GameSkillInfo
{
    //主角的name
    public static string HeroName = "dao1";
    //放技能的按钮
    public static string SkillOne = "1";
    public static string SkillTwo = "2";

}

/// <summary>
/// 建筑等级数据
/// </summary>
public class BuildRule
{
    public int Lv;
    //士兵上限
    public int Limit;
    //升级费用
    public int UpgradeCost;
    //出兵时间间隔(秒)
    public int soiderTime;
    //升级时间
    public float Lvtime;
}

/// <summary>
/// 敌方的英雄信息
/// </summary>
public class AISoliderInfo
{
    public int Lv;
    public int Hp;
    public float HpAdd;
    public int Atk;
    public float AtkAdd;
    public int Speed;
    public float SpeedAdd;
}

/// <summary>
/// 国家颜色
/// </summary>
public class CountryColor
{
    /// <summary>
    /// Maps each country constant to a colour-name string.
    /// </summary>
    public const string SHUGUO = "Green";
    public const string WEIGUO = "Blue";
    public const string WUGUO = "Red";
    public const string QUNXIONG = "Gray";
}

public class DiaoChan
{
    /// <summary>
    /// Each dialogue line starts with the speaker's name, a colon and two newlines before the text.
    /// </summary>
    public const string DC1 = "貂蝉：\n\n小女子名唤貂蝉，是长安王允大人的义女，路过此地，听说小哥你最近正在招兵买马，特来瞧瞧，不过西凉地处险恶，单凭你的实力要从马腾的眼皮底下起势难度不小，小女子略懂用兵之道，倒是可以教教你如何运用兵力。还愣着干嘛！快来嘛！";
    public const string DC2 = "貂蝉：\n\n这就是我们的士兵据点了，虽然人数装备有点惨不忍睹吧。。。。我是说好好运用要赢得战斗还是很轻松的";
    public const string DC3 = "貂蝉：\n\n让我们先扩大一下我们的势力，占领那个中立据点。（由我方据点处滑动屏幕，向中立据点发动攻势）";
    public const string DC4 = "貂蝉：\n\n很好，势力扩大了不小。咦！什么味道好香，好像是从那边马腾据点传来的。快！我们去拿下据点。（好香啊！快要不行了，一定要赶在他们吃完之前拿下据点。）";
    public const string DC5 = "貂蝉：\n\n那边倚在墙角呼呼大睡的傻大个怎么这么眼熟。那不是魏延么？他怎么跑到西凉来了（难道也是跑来抢食的）。快把他抓起来问个清楚。";
    public const string DC6 = "貂蝉：\n\n没想到这个魏延看起来傻乎乎的技能还不赖嘛，有了他我们在战斗中可以获得不小的提升（点击武将界面，选中武将，点击出征装备武将）。这样我们就可以让武将在战斗中利用技能帮助我们战斗了。";
}

public class GameFinish
{

    /// <summary>
    /// Static counters shared by every scene; they keep their values until something resets them.
    /// </summary>
    public static float Times = 0.0f;
    //最多拥有的等级建筑数
    public static int LvMaxNum = 0;
    //占领据点数
    public static int CaptureNum = 0;
    //当前关卡最高星级
    public static int StarNum = 0;
    //建塔数量
    public static int JianTaNum = 0;

}
/// <summary>
/// 根据地数据
/// </summary>
public class GameSoiderNum
{
	 public static float ShuGuoSoiderNum;
    public static float WeiGuoSoiderNum;
    public static float WUGUOSoiderNum;
    public static float ZhongLiSoiderNum;
public static float PlayerSoiderNum = 0;
}

/// <summary>
/// 时间计数
/// </summary>
public class SkillTimeOne
{
    //0 还有 -1没有 0可以释放
    public static float skillTime;
    public static float skillBuff;
    public static bool isok = false;
}

/// <summary>
/// AI时间计数
/// </summary>
public class AISkillTimeOne
{
    //0 还有 -1没有 0可以释放
    public static float skillTime;
    public static float skillBuff;
    public static bool isok = false;
}
public class SkillTimeTwo
{
    //0 还有 -1没有 0可以释放
    public static float skillBuff;
}

/// <summary>
///建厂范围数
/// </summary>
public class BuildNum
{
    public static int num = 0;
}

/// <summary>
/// 过关和结算状态
/// </summary>
public class GameOverButton
{
    public static bool isUImain = false;
    //true 下一关， false重玩
    public static bool isNxet = false;
    public static string lvName;
    //等级提升
    public static bool isLvUp;
}

public class JZdata
{
    //序号
    public int XH = 0;
    //类别
    public int FL=0;
    //CD
    public float CD=0;
    //士兵上限
    public int SZ=0;
    //最大士兵上限
    public float SZCD = 0;
}


public class AILogic
{
    public static int GongJiYu = 0;
    public static int ZiJiu = 0;
    public static int JiHuo = 0;
    public static int Huhuan = 0;
    public static int TaoPao = 0;
    public static int SanRao = 0;
    public static int JianTa = 0;
    public static int JianTaShengJi = 0;
    public static int JiNeng = 0;
    public static float LogicTime = 0.0f;
    public static float beidongLogic = 0.0f;
    public static float ShengJITime=0f;
}


/// <summary>
/// Each of these small classes wraps a single static field, so its value lasts for the whole run
/// and is shared by every reader.
/// </summary>
public class XinShouId
{
    public static int ID = 0;
}
public class GkName
{
    public static string ID = string.Empty;
    /// <summary>
    /// Default map name, used until something assigns another.
    /// </summary>
    public static string ditu = "caodi";
}
public class GameTime
{
    /// <summary>
    /// Set by Pauseclass.SetPause and SetGameOvre.
    /// </summary>
    public static bool Pause = false;
}


public class GamePid
{
    public static int gamePid = 0;
}

public class GameBuyOn
{
    public static bool BuyOn = false;
}

public class MianIdx
{
    public static int MianId = 0;
}

public class TilIGold
{
    public static int Gold = 100;
}
