/*
 * Keeps a stamina count in PlayerPrefs under Tilinum, capped at TiLiShangXian, with tilitime
 * holding when regeneration was last counted. Start seeds both keys on first run, adds one point
 * per HuiFuShijian minutes elapsed since that time, then shows hearts and count. Update repeats
 * that catch-up while stamina is 1 to 4, and at 0 refreshes a countdown once a second and restores
 * one point after 600 seconds. The button opens the low-gold panel or the stamina panel by
 * comparing gold with TilIGold.Gold.
 */
using UnityEngine;

public class TiLi : MonoBehaviour
{
    /// <summary>
    /// 提示框
    /// </summary>
    public GameObject tilitanban;

    public UILabel tilitxt;
    /// <summary>
    /// 体力值
    /// </summary>
    private int TiLinum;
    /// <summary>
    /// 无体力参考时间
    /// </summary>
    public string times;
    /// <summary>
    /// 体力归零的时间
    /// </summary>
    public string Inputtime;
    System.DateTime dt;
    //当前时间
    private System.DateTime nowdt;

    /// <summary>
    /// 体力条进度值
    /// </summary>
    public UISlider slider;
    public UIButton button;
    /// <summary>
    /// 用来查看计币的个数
    /// </summary>
    public UILabel label;

    public UISprite[] xin;
    public GameObject xinobj;

    /// <summary>
    /// 恢复体力值时间
    /// </summary>
    public float HuiFuShijian = 10;
    /// <summary>
    /// 体力值上线
    /// </summary>
    public int TiLiShangXian = 5;
    /// <summary>
    /// Seconds accumulated toward the countdown refresh; shared by Update and XinXinShow.
    /// </summary>
    float jishiqi = 0;

    public MoneyManger MoneyMan;

    public MianUI UImian;

    public GameObject ShopObj;

    public int XiaoHao;

    public GameObject JiBiBuZhu;

    void Start()
    {
        // Start replaces any inspector value here.
        XiaoHao = 300000;
        xin =  xinobj.transform.GetComponentsInChildren<UISprite>();
        // Hides the first five hearts; xinobj must hold at least five UISprite children.
        for (int i = 0; i < 5;i++ )
        {
            xin[i].gameObject.SetActive(false);
        }
        label.text = GameInfo.m_PlayerInfo.m_Gold.ToString();

        UIEventListener.Get(button.gameObject).onClick = GetTile;

        //执行当前时间
        nowdt = System.DateTime.Now;
        //获取最新体力值归零时间
        string time1 =PlayerPrefs.GetString("tilitime");
        // First run: stores now as the reference time and grants full stamina.
        if(time1 == string.Empty)
        {
            PlayerPrefs.SetString("tilitime", nowdt.ToString());
            time1 = PlayerPrefs.GetString("tilitime");
            PlayerPrefs.SetInt("Tilinum", 5);
        }
        // The stored text is parsed back with Convert.ToDateTime, under the current culture.
        dt = System.Convert.ToDateTime(time1);
        //判断体力是否大于等于5,如果小于就用现在的时间减去之前存储的时间得出时间差，用时间差除以HuiFuShijian得出通过了多少个HuiFuShijian的时间然后用这个值乘以设定的TiLiui加上现有体力得出一共有多少体力
        if (PlayerPrefs.GetInt("Tilinum") < 5)
        {
            System.TimeSpan olp = nowdt - dt;
            if (olp.TotalMinutes > HuiFuShijian)
            {
                // E.g. 3 stored points and 25 minutes elapsed with HuiFuShijian 10 gives 3 + 2 =
                // 5; 45 minutes gives 7, clamped to TiLiShangXian. tilitime is then reset to now,
                // so the leftover partial interval is dropped.
                TiLinum = PlayerPrefs.GetInt("Tilinum") + (int)( (float)olp.TotalMinutes / HuiFuShijian);
                if (TiLinum > 5)
                {
                    TiLinum = TiLiShangXian;
                   
                }
                PlayerPrefs.SetString("tilitime", nowdt.ToString());
                PlayerPrefs.SetInt("Tilinum", TiLinum);  

            }
        }
        tilitxt.text = PlayerPrefs.GetInt("Tilinum").ToString();
        XinXinShow();
    }

    void Update()
    {
       

        // At zero stamina the countdown text is rebuilt once per second of accumulated frame time.
        if (PlayerPrefs.GetInt("Tilinum") == 0)
        {
            jishiqi += Time.deltaTime;
            if (jishiqi >= 1)
            {
                jishiqi = 0;
                dt = System.Convert.ToDateTime(PlayerPrefs.GetString("tilitime"));
                //执行当前时间
                nowdt = System.DateTime.Now;
                System.TimeSpan xiaolinshijian = nowdt - dt;
                if (xiaolinshijian.TotalSeconds<600)
                {
                    // With 125 s elapsed, Minutes is 2, so this writes 10-1-2 = 7, then 5-0 = 5
                    // and 9-5 = 4, giving 7:54.
                    tilitxt.text = (HuiFuShijian - 1 - xiaolinshijian.Minutes).ToString() + ":" + (5 - (int)((xiaolinshijian.TotalSeconds%60) / 10)).ToString() + (9 - (int)((xiaolinshijian.TotalSeconds%60) % 10));
                }
                else
                {
                    // After 600 seconds at zero one point is restored and the clock restarts,
                    // whatever HuiFuShijian is.
                    PlayerPrefs.SetString("tilitime", nowdt.ToString());
                    PlayerPrefs.SetInt("Tilinum", 1);
                    XinXinShow();
                }
            }
        }
        else if (PlayerPrefs.GetInt("Tilinum") < 5)
        {
            //计算时间差
            dt = System.Convert.ToDateTime(PlayerPrefs.GetString("tilitime"));
            nowdt = System.DateTime.Now;
            System.TimeSpan olp = nowdt - dt;
            // Same catch-up as in Start, run each frame while stamina is below five.
            if (olp.TotalMinutes > HuiFuShijian)
            {
                TiLinum = PlayerPrefs.GetInt("Tilinum") + (int)((float)olp.TotalMinutes / HuiFuShijian);
                if (TiLinum> 5)
                {
                    TiLinum = TiLiShangXian;
                }
                PlayerPrefs.SetString("tilitime", nowdt.ToString());
                PlayerPrefs.SetInt("Tilinum", TiLinum);
                XinXinShow();
            }
        }
    }

    public void GetTile(GameObject go)
    {
        // Both gold checks open JiBiBuZhu whenever gold is below TilIGold.Gold, whatever the
        // stamina; otherwise the stamina panel opens.
        int a = PlayerPrefs.GetInt("Tilinum");
        //如果当前体力为0直接进入购买
        if (GameInfo.m_PlayerInfo.m_Gold < TilIGold.Gold && a <= 0)
        {
           JiBiBuZhu.SetActive(true);
        }
        //如果当前有体力，但是不小于1那么进入购买
        else if (GameInfo.m_PlayerInfo.m_Gold < TilIGold.Gold && a > 0)
        {
            JiBiBuZhu.SetActive(true);
        }
        else
        {
            tilitanban.SetActive(true);
        }
    }

    public void XinXinShow()
    {
        // Turns on one heart per stamina point up to five and writes the n/5 text; hearts are only
        // switched on here.
        if (PlayerPrefs.GetInt("Tilinum") != 0)
        {
            for (int i = 0; i < System.Math.Min( PlayerPrefs.GetInt("Tilinum"),5); i++)
            {
                xin[i].gameObject.SetActive(true);
                tilitxt.text = PlayerPrefs.GetInt("Tilinum").ToString()+"/5";
            }
        }
        else
        {
            // At zero the text changes only after three seconds of accumulated deltaTime across
            // calls.
            jishiqi += Time.deltaTime;
            if (jishiqi >= 3)
            {
                jishiqi = 0;
                //体力为0倒计时
                if (PlayerPrefs.GetInt("Tilinum") == 0)
                {
                    dt = System.Convert.ToDateTime(PlayerPrefs.GetString("tilitime"));
                    //执行当前时间
                    nowdt = System.DateTime.Now;
                    System.TimeSpan xiaolinshijian = nowdt - dt;
                    if (xiaolinshijian.TotalSeconds < 600)
                    {
                        // With 125 s elapsed this writes 10-2 = 8, then 0 and 5, giving 8:05.
                        tilitxt.text = (HuiFuShijian - xiaolinshijian.Minutes).ToString() + ":" + ((int)((xiaolinshijian.TotalSeconds % 60) / 10)).ToString() + ((int)((xiaolinshijian.TotalSeconds % 60) % 10));
                    }
                }
            }
        }
    }
}
