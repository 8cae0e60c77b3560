/*
 * Holds the player's save data and helpers around it. MyList and MyDictionary extend List and
 * Dictionary so that their add, insert, remove and clear calls raise a parameterless
 * OnCountChanged event. PlayerInfo holds currencies, stamina, settings and per-hero, per-level and
 * shop dictionaries. It keeps a running total of stamina spent whenever m_Tokens drops, and writes
 * itself under GameInfo.m_Path when finalized if it is still GameInfo.m_PlayerInfo.
 * PlayerMoneyData spends or records purchases against that current PlayerInfo and adds to
 * PlayerPrefs counters. The UserInfo singleton seeds PlayerPrefs defaults once, then reads and
 * updates single keys, and its nested classes name some of those keys.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 添加，删除方法都有触发count改变事件
/// </summary>
/// <typeparam name="T"></typeparam>
public class MyList<T> : List<T>
{
    public delegate void EventVoid();
    /// <summary>
    /// Handlers get no arguments and must read Count themselves. The methods below hide the base
    /// ones with new rather than override them. A call through a List&lt;T&gt; or IList&lt;T&gt;
    /// reference therefore reaches the base method and raises nothing, as do members not hidden
    /// here, such as RemoveAll and the indexer.
    /// </summary>
    public event EventVoid OnCountChanged;

    public new void Add(T item)
    {
        // The base call runs first so Count already includes the new item when handlers run.
        base.Add(item);
        if (OnCountChanged != null)
            OnCountChanged();
    }

    public new void AddRange(IEnumerable<T> collection)
    {
        // Raises once per call, even for an empty collection, so a handler can see the event with
        // Count unchanged.
        base.AddRange(collection);
        if (OnCountChanged != null)
            OnCountChanged();
    }

    public new void Clear()
    {
        // Raises even when the list was already empty.
        base.Clear();
        if (OnCountChanged != null)
            OnCountChanged();
    }

    public new void Insert(int index, T item)
    {
        // An out-of-range index makes the base call throw before the event, so no event fires for
        // a failed insert.
        base.Insert(index, item);
        if (OnCountChanged != null)
            OnCountChanged();
    }

    public new void InsertRange(int index, IEnumerable<T> collection)
    {
        base.InsertRange(index, collection);
        if (OnCountChanged != null)
            OnCountChanged();
    }

    public new bool Remove(T item)
    {
        // Raises even when the item was not found and res is false.
        bool res = base.Remove(item);
        if (OnCountChanged != null)
            OnCountChanged();
        return res;
    }

    public new void RemoveAt(int index)
    {
        base.RemoveAt(index);
        if (OnCountChanged != null)
            OnCountChanged();
    }

    public new void RemoveRange(int index, int count)
    {
        // Raises even when count is 0; an invalid range throws from the base call before the
        // event.
        base.RemoveRange(index, count);
        if (OnCountChanged != null)
            OnCountChanged();
    }




}
/// <summary>
/// 添加，删除方法都有触发count改变事件
/// </summary>
/// <typeparam name="TKey"></typeparam>
/// <typeparam name="TValue"></typeparam>
public class MyDictionary<TKey, TValue> : Dictionary<TKey, TValue>
{
    public delegate void EventVoid();
    /// <summary>
    /// Only Remove, Clear and Add below raise this. Adding a new key through the indexer, or any
    /// call through an IDictionary reference, changes Count without an event.
    /// </summary>
    public event EventVoid OnCountChanged;

    public new bool Remove(TKey key)
    {
        // Raises even when the key was absent and res is false.
        bool res = base.Remove(key);
        if (OnCountChanged != null)
            OnCountChanged();
        return res;
    }

    public new void Clear()
    {
        base.Clear();
        if (OnCountChanged != null)
            OnCountChanged();
    }

    public new void Add(TKey key, TValue value)
    {
        // A duplicate key makes the base Add throw before the event, so nothing is raised.
        base.Add(key, value);
        if (OnCountChanged != null)
            OnCountChanged();
    }
}
[System.Serializable]
public class PlayerInfo : SerializableObject
{
    /// <summary>
    /// While this is 0, UIManger skips pausing on application pause and on the Android Escape key;
    /// the constructor starts it at 0.
    /// </summary>
    public int XinShouJiaocheng;
    public int GuanKaJiLv;
    /// <summary>
    /// 游戏币-累积
    /// </summary>
    public int m_Integral;
   /// <summary>
   /// 游戏币-消耗
   /// </summary>
    public int m_Gold;
    /// <summary>
    /// 星币
    /// </summary>
    public int m_Star;
     /// <summary>
    /// 音效0:有音效.1:没有
    /// </summary>
    public int m_Audio;

    /// <summary>
    /// 已花费的体力
    /// </summary>
    public int m_spendedStar;

    /// <summary>
    /// 角色体力值
    /// </summary>
    private int m_tokens;
    /// <summary>
    /// Every decrease is added to the private m_spendedTokens total and reported through
    /// OnSpeedTokens; increases only store the value. Example: with a total of 0, setting 10 to 7
    /// adds 3, then setting 7 to 12 adds nothing and the total stays 3.
    /// </summary>
    public int m_Tokens
    {
        get { return m_tokens; }
        set
        {
            if (m_tokens > value)
            {
                m_spendedTokens += m_tokens - value;
                if (OnSpeedTokens != null)
                    OnSpeedTokens(m_spendedTokens);
            }
            // Stored after the comparison because the spent amount needs the old value.
            m_tokens = value;
        }
    }

    /// <summary>
    /// 玩家名字
    /// </summary>
    public string m_UserName;

    public Dictionary<string, string> m_SkillShopDis;
    /// <summary>
    /// 已经完成的成就
    /// </summary>
    public List<int> m_FinishedAchieves;
    /// <summary>
    /// 商城中已购买的商品ID和数量
    /// </summary>
    public Dictionary<string, int> m_ShoopBuys;
    /// <summary>
    /// key:角色名字//角色信息
    /// value:士兵ID
    /// </summary>
    public Dictionary<string, float> m_SoliderInfo;
    /// <summary>
    /// 角色的建筑信息
    /// Key.角色名字
    /// Value.建筑等级
    /// </summary>
    public Dictionary<string, float> m_JianZhuInfo;
    /// <summary>
    /// 角色的SkillOne
    /// Key.角色名字
    /// </summary>
    public Dictionary<string, float> m_SkillOneInfo;
    /// <summary>
    ///  角色的SkillTwo
    /// Key.角色名字
    /// </summary>
    public Dictionary<string, float> m_SkillTwoInfo;

    /// <summary>
    /// 角色的技能信息
    /// Key.角色名字
    /// </summary>
    public Dictionary<string, HoerSkillInfo> m_HeroSkillInfo;

    public Dictionary<string, GamePlayerInfo> m_GamePlayerInfo;//英雄升级数据
    public Dictionary<int, List<string>> m_GameData;//关卡地图数据

    /// <summary>
    /// 关卡评分,用这个来体测关卡状态
    /// Key.关卡ID
    /// </summary>
    public Dictionary<string, LevelScore> m_GuanKaInfo;
    /// <summary>
    /// 英雄ID
    /// </summary>
    public Dictionary<string, string> m_HeroInfos;
    public Dictionary<string, int> m_SkillLevel;
   
    /// <summary>
    /// 已花费的体力数量
    /// </summary>
    int m_spendedTokens;
    #region Event
    public delegate void EventInt(int value);
    /// <summary>
    /// Raised from the m_Tokens setter with the cumulative spent amount, not the size of the latest
    /// decrease.
    /// </summary>
    public event EventInt OnSpeedTokens;
    #endregion
    public PlayerInfo()
    {
        m_Audio = 0;
        // This goes through the property, but m_tokens is already 0, so no spending is recorded.
        m_Tokens = 0;
        m_Integral = 0;
        m_Gold = 0;
        m_Star = 0;
        XinShouJiaocheng = 0;
        GuanKaJiLv = 0;
        m_spendedStar = 0;
        m_UserName = string.Empty;
        // Every collection is created here so a fresh object can be indexed and added to without
        // null checks.
        m_FinishedAchieves = new List<int>();
        m_ShoopBuys = new Dictionary<string, int>();
        m_SoliderInfo = new Dictionary<string, float>();
        m_HeroInfos = new Dictionary<string, string>();
        m_SkillLevel = new Dictionary<string, int>();
        m_HeroSkillInfo = new Dictionary<string, HoerSkillInfo>();
        m_GamePlayerInfo = new Dictionary<string, GamePlayerInfo>();//英雄升级数据
        m_SkillShopDis = new Dictionary<string, string>();
        m_GameData = new Dictionary<int, List<string>>();
        m_JianZhuInfo = new Dictionary<string, float>();
        m_SkillOneInfo = new Dictionary<string, float>();
        m_SkillTwoInfo = new Dictionary<string, float>();
        m_GuanKaInfo = new Dictionary<string, LevelScore>();
    }

    /// <summary>
    /// Runs only when the runtime finalizes the object. It writes only if this instance is still
    /// GameInfo.m_PlayerInfo, so other instances never overwrite the save.
    /// </summary>
    ~PlayerInfo()
    {
        if (GameInfo.m_PlayerInfo != this)
            return;
        byte[] datas = GetBytes();
        try
        {
            // The file name is appended directly to m_Path, so m_Path must already end with a path
            // separator.
            File.WriteAllBytes(GameInfo.m_Path + "PlayerInfo", datas);
        }
        catch
        {
            // Write failures are logged and swallowed; nothing is rethrown from the finalizer.
            Debug.LogError("存档失败！");
        }
    }
}
public class PlayerMoneyData
{
    /// <summary>
    /// Writes 10000 to four keys. UserInfo.GameInit writes 0 to Money, Tokens and Integral, so
    /// whichever runs later decides those three, and Gold is set only here.
    /// </summary>
    public static void init()
    {
        PlayerPrefs.SetInt("Money", 10000);
        PlayerPrefs.SetInt("Tokens", 10000);
        PlayerPrefs.SetInt("Integral", 10000);
        PlayerPrefs.SetInt("Gold", 10000);

    }
    public static void SetAdd(string type, int num)
    {
        // A missing key reads as 0. num may be negative and the sum has no lower bound, e.g. Money
        // 10000 with -250 gives 9750.
        int Num = PlayerPrefs.GetInt(type) + num;
        PlayerPrefs.SetInt(type, Num);
    }

    /// <summary>
    /// 枚举
    /// </summary>
    /// <param name="type">扣除类型</param>
    /// <param name="num">扣除数</param>
    /// <returns></returns>
    public static bool SetReduce(string type, int num)
    {
        bool res = false;
        // Works on the fields of GameInfo.m_PlayerInfo, not on PlayerPrefs. Any type other than
        // the three MoneyType constants leaves res false and changes nothing.
        switch (type)
        {

            case MoneyType.Gold:
                // Spending exactly the balance is allowed. Example: m_Gold 50 with num 30 leaves
                // 20 and returns true; num 60 leaves 50 and returns false.
                if (GameInfo.m_PlayerInfo.m_Gold >= num)
                {
                    GameInfo.m_PlayerInfo.m_Gold -= num;
                    res = true;
                }
                else
                {
                    res = false;
                }

                break;
            case MoneyType.Integral:
                if (GameInfo.m_PlayerInfo.m_Integral >= num)
                {
                    GameInfo.m_PlayerInfo.m_Integral -= num;
                    res = true;
                }
                else
                {
                    res = false;
                }
                break;
            case MoneyType.Tokens:
                if (GameInfo.m_PlayerInfo.m_Tokens >= num)
                {
                    // This goes through the m_Tokens setter, so a successful spend also grows the
                    // spent total and raises OnSpeedTokens.
                    GameInfo.m_PlayerInfo.m_Tokens -= num;
                    res = true;
                }
                else
                {
                    res = false;
                }
                break;
        }
        return res;
    }
    /// <summary>
    /// Records a purchase without changing any balance. Skill and Hero both store name under key
    /// name in m_HeroInfos, the indexer overwriting on repeat; Soldier and unknown types change
    /// nothing.
    /// </summary>
    public void Ispayment(string Type, string name, int num)
    {
        switch (Type)
        {
            case "Skill":
                GameInfo.m_PlayerInfo.m_HeroInfos[name] = name;
                break;
            case "Soldier":
                break;
            case "Prop":
                int count;
                // TryGetValue leaves count at 0 for a new name, so the first purchase stores num.
                // Example: absent plus 3 gives 3, then plus 2 gives 5.
                GameInfo.m_PlayerInfo.m_ShoopBuys.TryGetValue(name, out count);
                GameInfo.m_PlayerInfo.m_ShoopBuys[name] = count + num;

                break;
            case "Hero":
                GameInfo.m_PlayerInfo.m_HeroInfos[name] = name;
                break;


        }
    }
}
public class UserInfo
{
    private int Once;

    private int intNum;
    private float floatNum;

    private UserInfo() { }
    protected static UserInfo userinfo = null;

    /// <summary>
    /// Creates the single instance on first call and returns it afterwards; the private constructor
    /// leaves this as the only way to obtain one.
    /// </summary>
    public static UserInfo GetInstance()
    {
        if (userinfo == null)
        {
            userinfo = new UserInfo();
        }
        return userinfo;
    }

    public void GameStart()
    {
        // A missing key reads as 0, so defaults are written on first launch and again after any
        // PlayerPrefs.DeleteAll.
        Once = PlayerPrefs.GetInt("Once");
        if (Once == 0)
        {
            PlayerPrefs.SetInt("Once", 1);
            GameInit();
        }

    }
    /// <summary>
    /// The shop keys written here match the ShopInfo constants, and InitsSignIn matches
    /// SingInInfo.InitsSignIn.
    /// </summary>
    void GameInit()
    {
        PlayerPrefs.SetInt("Money", 0);
        PlayerPrefs.SetInt("Tokens", 0);
        PlayerPrefs.SetInt("Integral", 0);
        //----------商店----------//
        PlayerPrefs.SetFloat("Shop_BuildSpeed", 0);
        PlayerPrefs.SetFloat("Shop_ProductionSpeed", 0);
        PlayerPrefs.SetFloat("Shop_SkillCD", 0);
        PlayerPrefs.SetFloat("Shop_CapacityLimit", 0);
        PlayerPrefs.SetFloat("Shop_BlowTank", 0);
        //----------兵营----------//
        PlayerPrefs.SetInt("Barracks_Capacity", 0);
        PlayerPrefs.SetFloat("Barracks_ProductionSpeed", 0);
        //--------------士兵--------------//
        PlayerPrefs.SetInt("Soldiers_Speed", 0);
        PlayerPrefs.SetInt("Soldiers_Hp", 0);
        PlayerPrefs.SetInt("Soldiers_Atk", 0);

        PlayerPrefs.SetString("InitsSignIn", "true");
    }

    /// <summary>
    /// 修改值Int
    /// </summary>
    /// <param name="kye">Key</param>
    /// <param name="num">增加的值</param>
    public void SetUserInfo(string kye, int num)
    {
        int Num = 0;
        // Fulltime is replaced rather than added to; every other key accumulates. Example: a
        // stored 5 plus 2 becomes 7, while Fulltime with 5 simply stores 5.
        if (kye == "Fulltime")
        {
            Num = num;
        }
        else
        {
            intNum = PlayerPrefs.GetInt(kye);
            Num = intNum + num;
        }
        PlayerPrefs.SetInt(kye, Num);
    }
    /// <summary>
    /// 修改值Float
    /// </summary>
    /// <param name="kye"></param>
    /// <param name="num"></param>
    public void SetUserInfo(string kye, float num)
    {
        // Always adds to the stored value; unlike the int overload, no key is replaced.
        floatNum = PlayerPrefs.GetFloat(kye);
        float Num = floatNum + num;
        PlayerPrefs.SetFloat(kye, Num);
    }
    /// <summary>
    /// String
    /// </summary>
    /// <param name="kye"></param>
    /// <param name="num"></param>
    public void SetUserInfo(string kye, string num)
    {
        // Overwrites the stored string; nothing accumulates.
        PlayerPrefs.SetString(kye, num);
    }

    /// <summary>
    /// 获取值Int
    /// </summary>
    /// <param name="kye">Key</param>
    /// <returns></returns>
    public object GetUserInfo(string kye, int type)
    {
        // The type argument only selects the overload. The value comes back boxed, so
        // GetUserInfo(key, 0) must be unboxed as int, and casting it to float throws.
        return PlayerPrefs.GetInt(kye);


    }

    /// <summary>
    /// 获取值Float
    /// </summary>
    /// <param name="kye">Key</param>
    /// <returns></returns>
    public object GetUserInfo(string kye, float type)
    {
        // Pass a float such as 0f to reach this overload; a missing key returns the PlayerPrefs
        // float default.
        return PlayerPrefs.GetFloat(kye);

    }
    /// <summary>
    /// 获取值
    /// </summary>
    /// <param name="kye"></param>
    /// <returns></returns>
    public object GetUserInfo(string kye, string type)
    {
        return PlayerPrefs.GetString(kye);

    }
    /// <summary>
    /// 清空Key
    /// </summary>
    public void RemoveKey()
    {
        // DeleteAll clears every PlayerPrefs key, not only those named here. GameStart then reads
        // Once as 0 and writes the defaults again.
        PlayerPrefs.DeleteAll();
        GameStart();


    }
    /// <summary>
    /// 商店
    /// </summary>
    public class ShopInfo
    {
        //建造速度
        public const string BuildSpeed = "Shop_BuildSpeed";
        //生产速度
        public const string ProductionSpeed = "Shop_ProductionSpeed";
        //技能CD
        public const string SkillCD = "Shop_SkillCD";
        //容量上限
        public const string CapacityLimit = "Shop_CapacityLimit";
        //炸药桶
        public const string BlowTank = "Shop_BlowTank";
    }

    /// <summary>
    /// These keys are not seeded by GameInit, so reads return PlayerPrefs defaults until something
    /// writes them.
    /// </summary>
    public class InitialData
    {
        //建造速度
        public const string BaseSpeed = "BaseSpeed";
        //生产速度
        public const string BaseProduction = "BaseProduction";
        //技能CD
        public const string BaseSkillCD = "BaseSkillCD";

    }
    //----------------技能CD----------------//
    public class SkillInfo
    {
        //曹操技能CD
        public const string CaoCao = "CaoCaoSkillCD";
        //司马懿技能CD
        public const string SiMaYi = "SiMaYiSkillCD";
        //周瑜技能CD
        public const string ZhouYu = "ZhouYuSkillCD";
        //孙策技能CD
        public const string SunCe = "SunCeSkillCD";
        //诸葛亮技能CD
        public const string ZhuGeLiang = "ZhuGeLiangSkillCD";
        //赵云技能CD
        public const string ZhaoYun = "ZhaoYunSkillCD";
    }

    //-------------兵营-------------//
    public enum Barracks
    {
        //产兵总容量
        Capacity,
        //产兵速度
        ProductionSpeed,


    }
    /// <summary>
    /// 士兵
    /// </summary>
    public enum Soldiers
    {
        //移动速度
        Speed,
        //血量
        Hp,
        //攻击力
        Atk,
    }
    /// <summary>
    /// 签到数据
    /// </summary>
    public class SingInInfo
    {
        /// <summary>
        /// 签到天数
        /// </summary>
        public const string SingInDay = "SingInDay";
        /// <summary>
        /// 计时
        /// </summary>
        public const string Fulltime = "Fulltime";
        /// <summary>
        /// 初始化数据
        /// </summary>
        public const string InitsSignIn = "InitsSignIn";

    }


}
