/*
 * Runs the main menu screen. Awake applies the saved sound setting. Start runs a one-time data
 * reset, calls the loaders and hooks the top-bar and level buttons to GongNengOnClick and
 * OnClickGuanka. GongNengOnClick picks which UIMianShow panels are active by matching the clicked
 * object's name against fixed strings. It records screen state in the static MianIdx.MianId and in
 * UiId. Update maps the back key onto the same handlers, depending on MianIdx.MianId, and level
 * panels open through GuanKaData and the GuKaTween tween.
 */
using UnityEngine;

public class MianUI : MonoBehaviour
{
   
    public GameObject[] UIMianShow;
    public UISlider TiLi;
    public UIButton tili;
    public UILabel JBShow;
    /// <summary>
    /// Holds the name of the last object passed to GongNengOnClick. The "FanHui" case reads it
    /// before it is overwritten, so a second FanHui click in a row takes a different branch.
    /// </summary>
    private string UiId = string.Empty;
    public UIButton[] GongNeng;
    public UIButton[] ShangChang;
    public GameObject GuanKa;
    public GuanKaDataInfo GuanKaData;
    public GameObject shoptanban;
    public UIButton[] GuanKawList;
    public UISprite ShengYin;
    public GameObject JiNengShengjI;
    public GameObject fanhui;
    public DengRuDongHua DRDU;
    public GameObject[] jiemian;
    public int JiMianID;
    public GameObject tuichu;
    public GameObject LeveUptishi;
    public DengRuJieMian DRMian;
    public UIPlayTween GuKaTween;
    /// <summary>
    /// Counts LiBao clicks, and its parity picks the gift panel: the first click makes it 1 (odd)
    /// and opens XinShouLiBao, the second makes it 2 and opens HaoHuaLiBao.
    /// </summary>
    public int LiBaoId;
    /// <summary>
    /// When set, Awake wipes every PlayerPrefs key and both Awake and Start return early, so no
    /// sound setup, loading or button hookup happens.
    /// </summary>
    public bool ChuShi;
    void Awake()
    {
        if (ChuShi)
        {
            PlayerPrefs.DeleteAll();
            Debug.Log("aa");
            return;
        }
        // A nonzero m_Audio means muted, giving volume 0 and the crossed-out speaker sprite. The
        // SheZhi case flips the same value between 0 and 1.
        if (GameInfo.m_PlayerInfo.m_Audio != 0)
        {
            AudioListener.volume = 0;
            ShengYin.spriteName = "labaguanbi(1)";
        }
        else
        {
            AudioListener.volume = 1;
            ShengYin.spriteName = "laba";
        }
    }
    void Start()
    {
        if (ChuShi)
        {
            return;
        }
        // "Once" reads 0 on a first run or after ChuShi cleared PlayerPrefs, so player info is
        // saved and game data cleared once before the flag is set to 1.
        int Once = PlayerPrefs.GetInt("Once", 0);
        if (Once == 0)
        {
            GameInfo.SavePlayerInfo();
            GameData.inst().DataClear();
            PlayerPrefs.SetInt("Once", 1);
        }
        ShopLeveUpLoad.inst().IsLoad(); //加载
        BuildDataManger.inst().Init();
        signinData.inst().init();
        foreach (UIButton b in GongNeng)
        {
            UIEventListener.Get(b.gameObject).onClick = GongNengOnClick;
        }
        InitGuanKaInfo();
        OnShowGuanka();

        // After a level-up, the skill screen opens at once; GongNengOnClick switches on
        // JiNengShengjI's object name, so it must match a case such as "JiNnegUp" to change
        // panels.
        if (GameOverButton.isLvUp)
        {
            GongNengOnClick(JiNengShengjI);
        }
     
    }

    void Update()
    {
        // Back-key handling stays off while XinShouJiaocheng is 0.
        if (GameInfo.m_PlayerInfo.XinShouJiaocheng == 0)
        {
            return;
        }
        // Escape on Android, or the A key on any platform, acts as back.
        if (((Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) || Input.GetKeyDown(KeyCode.A)))
        {
            // GongNengOnClick sets MianId to 2 here, so the check below also falls into its else
            // branch and resets MianId to 0.
            if (MianIdx.MianId == 0)
            {
                GongNengOnClick(fanhui);
                if (UIMianShow[4].activeSelf)
                {
                    DRMian.IsClick(tuichu);
                }
            }
            // MianId 1 is set by the JiNnegUp case, so back from the skill screen returns to the
            // level map.
            if (MianIdx.MianId == 1)
            {
                GongNengOnClick(fanhui);
                GuanKa.SetActive(true);
                JiMianID = 0;
            }
            else
            {
              

                 // Every jiemian panel is hidden except the one named "GuangkaData", which goes
                 // through OnEXIT instead so it switches to the small map.
                 MianIdx.MianId = 0;
                for (int i = 0; i < jiemian.Length; i++)
                {
                    if (jiemian[i].gameObject.name == "GuangkaData")
                    {
                        OnEXIT();
                        continue;

                    }
                    jiemian[i].SetActive(false);
                }
            }
        
        }
    }
    /// <summary>
    /// 顶部栏功能点击事件
    /// </summary>
    /// <param name="go"></param>
    public void GongNengOnClick(GameObject go)
    {
        // MianId 3 is set by OnClickGuanka while a level's info is shown; it then stays 3 unless a
        // case changes it, while any other value becomes 2.
        if (MianIdx.MianId == 3)
        {
            GuanKaData.oNJiMian();

        }
        else
        {
            MianIdx.MianId = 2;
        }
        shoptanban.SetActive(false);
        // Each case needs the exact object name; an unmatched name only changes MianId, hides the
        // shop popup and updates UiId.
        switch (go.name)
        {
            case "FanHui":
                foreach (GameObject g in UIMianShow)
                {
                    // On a repeated FanHui click every element is skipped, MianId returns to 0 and
                    // UIMianShow[4] is shown, which needs at least five entries; otherwise only
                    // DiTu and GongNeng stay visible.
                    if (UiId == "FanHui")
                    {
                        MianIdx.MianId = 0;
                        UIMianShow[4].gameObject.SetActive(true);
                        continue;
                    }
                    if (g.name == "DiTu" || g.name == "GongNeng")
                    {
                        g.gameObject.SetActive(true);
                        continue;
                    }
                        g.gameObject.SetActive(false);
                }
                break;
            case "JiNnegUp":
                foreach (GameObject g in UIMianShow)
                {
                    if (g.name == "SkillUplv")
                    {
                        MianIdx.MianId = 1;
                        GuanKa.SetActive(false);
                        g.gameObject.SetActive(true);                       
                    }
                    else
                    {
                        g.gameObject.SetActive(false);
                    }
                }
                break;
            case "fanhui":
                {
                    // Clearing isLvUp inside the loop keeps the next Start from reopening the
                    // skill screen whenever UIMianShow has any entry.
                    tili.gameObject.collider.enabled = true;
                    LeveUptishi.SetActive(false);
                    foreach (GameObject g in UIMianShow)
                    {
                        GameOverButton.isLvUp = false;
                        if (g.name == "GongNeng")
                        {
                            GuanKa.SetActive(true);
                            g.gameObject.SetActive(true);
                            continue;
                        }
                            g.gameObject.SetActive(false);
                    
                    }
                }
                break;
            case "SheZhi":
                foreach (GameObject g in UIMianShow)
                {
                    // Only the Option entry toggles sound, and the new m_Audio value is saved at
                    // once; other panels keep their current active state.
                    if (g.name == "Option")
                    {
                        if (GameInfo.m_PlayerInfo.m_Audio != 0)
                        {
                            ShengYin.spriteName = "laba";
                            GameInfo.m_PlayerInfo.m_Audio = 0;
                            AudioListener.pause = false;
                            AudioListener.volume = 1;
                            
                        }
                        else
                        {
                            ShengYin.spriteName = "labaguanbi(1)";
                            GameInfo.m_PlayerInfo.m_Audio = 1;
                            AudioListener.pause = true;
                            AudioListener.volume = 0;

                        }
                        GameInfo.SavePlayerInfo();
                        continue;

                    }
                }
                break;
            case "Shop":
                // The Shop and Shop1 cases run the same code. A SixShop marked isoff is restored
                // with huifu before the Shangcheng panel is shown beside GongNeng.
                JiMianID = 2;
                foreach (GameObject g in UIMianShow)
                {
                    
                    if (g.name == "Shangcheng" || g.name == "GongNeng")
                    {
                        if (g.name == "Shangcheng")
                        {
                            SixShop shop = g.GetComponent<SixShop>();
                            if (shop.isoff)
                            {
                                shop.huifu();
                            }
                            
                        }

                        g.gameObject.SetActive(true);
                         continue;
                    }
                    
                        g.gameObject.SetActive(false);

                }
                break;
            case "Shop1":
                JiMianID = 2;
                foreach (GameObject g in UIMianShow)
                {

                    if (g.name == "Shangcheng" || g.name == "GongNeng")
                    {
                        if (g.name == "Shangcheng")
                        {
                            SixShop shop = g.GetComponent<SixShop>();
                            if (shop.isoff)
                            {
                                shop.huifu();
                            }

                        }

                        g.gameObject.SetActive(true);
                        continue;
                    }

                    g.gameObject.SetActive(false);

                }
                break;
            case "LiBao":
                JiMianID = 1;
                LiBaoId++;
                if (LiBaoId % 2 == 0)
                {
                    foreach (GameObject g in UIMianShow)
                    {
                        if (g.name == "HaoHuaLiBao" || g.name == "GongNeng")
                        {
                            g.gameObject.SetActive(true);
                            continue;
                        }
                        g.gameObject.SetActive(false);
                    }
                }
                else
                {
                    foreach (GameObject g in UIMianShow)
                    {
                        if (g.name == "XinShouLiBao" || g.name == "GongNeng")
                        {
                            g.gameObject.SetActive(true);
                            continue;
                        }
                        g.gameObject.SetActive(false);

                    }
                }
                break;
        }
        
        // Stored after the switch so the FanHui case compares against the previous click, not this
        // one.
        UiId = go.name;
    }
    /// <summary>
    /// 初始化关卡信息
    /// </summary>
    public void InitGuanKaInfo()
    {
        // The button's object name becomes the level key that OnClickGuanka passes to
        // GuanKaData.InitData.
        foreach (UIButton b in GuanKawList)
        {
            UIEventListener.Get(b.gameObject).onClick = OnClickGuanka;
        }
    }
    /// <summary>
    /// 点击关卡显示关卡信息
    /// </summary>
    /// <param name="go"></param>
    public void OnClickGuanka(GameObject go)
    {
        // With MianId 3, a back press takes Update's else branch and a top-bar click calls
        // GuanKaData.oNJiMian first.
        MianIdx.MianId = 3;
        GuanKaData.InitData(go.name);
        GuKaTween.Play(true);
    }
    /// <summary>
    /// 退出显示小地图
    /// </summary>
    public void OnEXIT()
    {
        GuanKaData.XiaoDiTuXianSHi();
    }
    /// <summary>
    /// 是否调出关卡
    /// </summary>
    public void OnShowGuanka()
    {
        // Reopens the level named by GameOverButton.lvName after a game, but unlike OnClickGuanka
        // it leaves MianId unchanged.
        if (GameOverButton.isNxet)
        {
            GuanKaData.InitData(GameOverButton.lvName);
            GuKaTween.Play(true);

        }
    }



}
