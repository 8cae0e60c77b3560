/*
 * Drives the in-level pause menu. Start looks up buttons, skill cooldown sprites and panels by
 * hierarchy path. It sends the Stop button to Stop and every button under the pause tween to
 * StopPanelonClick, which dispatches on the clicked object's name. Pausing and resuming share one
 * pattern: set IsStop, call Pauseclass.inst().SetPause, play UiTween and toggle the skill buttons'
 * colliders. Stop, the PAUSE message, the application being paused and the Android Escape key all
 * enter it. Player data is saved through GameInfo.SavePlayerInfo before most of these actions.
 */
using UnityEngine;

public class UIManger : MonoBehaviour
{
    public UIButton StopUIButton;
    /// <summary>
    /// Records whether this menu has paused the game; Stop, Jixu, OnMessage, OnApplicationPause and
    /// Update all branch on it.
    /// </summary>
    bool IsStop;
    bool IsMusic;
    public UIPlayTween UiTween;
    public UIButton skillOne;
    public UIButton skilltwo;
    public UISprite skillOne1;
    public UISprite skillTwo1;
    public GameObject tili;
    public GameObject Shop;
    public UISprite shengYin;
    public int IDx;
    public GameObject StopBanTou;
    public GameObject UiTool;
    public GameBuy tiliclass;


    void Start()
    {
        // UiTool is found first because tili and Shop are looked up relative to its transform.
        // Each path must match the hierarchy exactly, including the leading space in " buytili",
        // or the lookup returns null and the following access throws.
        UiTool = GameObject.Find("UI Root");
        StopUIButton = GameObject.Find("UI Root/Camera/Panel/Stop/Image Button").GetComponent<UIButton>();
        UiTween = GameObject.Find("UI Root/Camera/Panel/ZanTing/ZanTing").GetComponent<UIPlayTween>();

        // Depends on UiTween being assigned on the line above.
        StopBanTou = UiTween.transform.Find("ZanTingBantou").gameObject;

        skillOne = GameObject.Find("UI Root/Camera/Panel/Skill/Skill1").GetComponent<UIButton>();
        skilltwo = GameObject.Find("UI Root/Camera/Panel/Skill/Skill2").GetComponent<UIButton>();
        tili = UiTool.transform.Find("Camera/Panel/ buytili").gameObject;
        skillOne1 = GameObject.Find("UI Root/Camera/Panel/Skill/Skill1/CDIcon").GetComponent<UISprite>();
        skillTwo1 = GameObject.Find("UI Root/Camera/Panel/Skill/Skill2/CDIcon").GetComponent<UISprite>();
        shengYin = GameObject.Find("UI Root/Camera/Panel/ZanTing/ZanTing/yiyue/Sprite").GetComponent<UISprite>();
        Shop = UiTool.transform.Find("Camera/Panel/Shangcheng").gameObject;

		tiliclass = tili.GetComponent<GameBuy>();
		UIButton[] stopManger = UiTween.gameObject.GetComponentsInChildren<UIButton>();
		foreach (UIButton skill in stopManger)
        {
            // Every UIButton under the pause tween, nested ones included, has its onClick replaced
            // by StopPanelonClick.
            UIEventListener.Get(skill.gameObject).onClick = StopPanelonClick;
        }
        UIEventListener.Get(StopUIButton.gameObject).onClick = Stop;
        // When m_Audio is nonzero, neither the volume nor the sprite is changed here.
        if (GameInfo.m_PlayerInfo.m_Audio == 0)
        {
            AudioListener.volume = 1;
            shengYin.spriteName = "laba";
        }
    }

    //菜单
    public void Stop(GameObject go)
    {
        // A second Stop while already paused does nothing, so the tween and SetPause are not
        // repeated.
        if (IsStop == false)
        {
          
            // Only skill buttons whose CDIcon fillAmount is exactly 0 lose their collider; Jixu
            // re-enables them under the same test.
            if (skillOne1.fillAmount == 0)
            {
                skillOne.gameObject.collider.enabled = false;
              
            }
            if (skillTwo1.fillAmount == 0)
            {
                skilltwo.gameObject.collider.enabled = false;
              
            }

            IsStop = true;
            Pauseclass.inst().SetPause(true);
            UiTween.Play(false);
            StopBanTou.SetActive(true);


        }

    }
    public void StopPanelonClick(GameObject go)
    {
        // Saves before every button action, including the ones that load another scene.
        GameInfo.SavePlayerInfo();
        switch (go.name)
        {
            case "yiyue":
                // Toggles between 1 and 0, where 0 means volume 1 as in Start; the second save
                // keeps the new setting.
                if (GameInfo.m_PlayerInfo.m_Audio != 0)
                {
                    GameInfo.m_PlayerInfo.m_Audio = 0;
                    AudioListener.volume = 1;

                }
                else
                {
                    GameInfo.m_PlayerInfo.m_Audio = 1;
                    AudioListener.volume = 0;


                }
                GameInfo.SavePlayerInfo();
                break;
            case "Jixu":
                // The shop is hidden even when the game is not paused.
                Shop.SetActive(false);
                if (IsStop)
                {
                    if (skillOne1.fillAmount == 0)
                    {
                        skillOne.gameObject.collider.enabled = true;
                    }
                    if (skillTwo1.fillAmount == 0)
                    {
                        skilltwo.gameObject.collider.enabled = true;
                    }
                    IsStop = false;
                    Pauseclass.inst().SetPause(false);
                    UiTween.Play(false);
                    StopBanTou.SetActive(false);

                    
                }
                break;
            case "chongxin":
                // Each restart spends one Tilinum from PlayerPrefs. Example: at 1 it drops to 0
                // and the scene reloads; the next click at 0 opens the stamina panel instead.
                if (PlayerPrefs.GetInt("Tilinum") > 0)
                {
                    GameEvent.inst().GameOver = true;

                    PlayerPrefs.SetInt("Tilinum", PlayerPrefs.GetInt("Tilinum") - 1);
                    Globe.loadScene(Application.loadedLevelName);

                    Pauseclass.inst().SetPause(false);
                }
                else
                {


                    tili.SetActive(true);
                    // The comparison is strict, so gold exactly equal to TilIGold.Gold selects
                    // text 2.
                    if (GameInfo.m_PlayerInfo.m_Gold > TilIGold.Gold)
                    { 
                       tiliclass.SetTxt(1);
                    }
                    else
                    { 
                       tiliclass.SetTxt(2);
                    }
                }

                break;
            case "daguan":
                // Both branches leave for UIMain; the only difference is that a positive Tilinum
                // is decremented, so leaving is never blocked at 0.
                if (PlayerPrefs.GetInt("Tilinum") > 0)
                {

                    PlayerPrefs.SetInt("Tilinum", PlayerPrefs.GetInt("Tilinum") - 1);
                    GameEvent.inst().GameOver = true;
                    Globe.loadScene("UIMain");

                    Pauseclass.inst().SetPause(false);
                   
                }
                else
                {
                    GameEvent.inst().GameOver = true;
                    Globe.loadScene("UIMain");

                    Pauseclass.inst().SetPause(false);
                  
                }
                break;
            case "shop":
                if (Shop.activeSelf)
                {
                    Shop.SetActive(false);

                }
                else
                {
                    Shop.SetActive(true);

                }
                break;


        }


    }
    //消息
    public void OnMessage(string str)
    {
        switch (str)
        {
            // Toggles the pause state. Unlike Stop, pausing here disables both skill colliders
            // regardless of fillAmount and never shows or hides StopBanTou.
            case UnityMessageManger.PAUSE:
                GameInfo.SavePlayerInfo();
                if (IsStop)
                {
                    // Volume is only set to 0 when sound is off; no branch here sets it back to 1.
                    if (GameInfo.m_PlayerInfo.m_Audio != 0)
                    {
                        AudioListener.volume = 0;

                    }
                    if (skillOne1.fillAmount == 0)
                    {
                        skillOne.gameObject.collider.enabled = true;
                    }
                    if (skillTwo1.fillAmount == 0)
                    {
                        skilltwo.gameObject.collider.enabled = true;
                    }


                    IsStop = false;
                    Pauseclass.inst().SetPause(false);
                    UiTween.Play(false);
                   
                }

                else
                {
                    if (GameInfo.m_PlayerInfo.m_Audio != 0)
                    {
                        AudioListener.volume = 0;

                    }
                    
                    skillOne.gameObject.collider.enabled = false;
                    skilltwo.gameObject.collider.enabled = false;
                        
                    IsStop = true;
                    Pauseclass.inst().SetPause(true);
                    UiTween.Play(false);
                }
                break;
        }
    }
    public void OnApplicationPause(bool stops)
    {
        // Skipped while XinShouJiaocheng is 0 or GameTime.Pause is set. A false stops does
        // nothing, so the game stays paused until Jixu.
        if (GameInfo.m_PlayerInfo.XinShouJiaocheng == 0)
        {
            return;
        }
        if (GameTime.Pause)
        {
            return;
        }
        if (stops)
        {
            // If already paused, only the shop and stamina panels are closed.
            if (IsStop)
            {
                Shop.SetActive(false);
                tili.SetActive(false);
                

            }
            else
            {
                if (skillOne1.fillAmount == 0)
                {
                    skillOne.gameObject.collider.enabled = false;
                }
                if (skillTwo1.fillAmount == 0)
                {
                    skilltwo.gameObject.collider.enabled = false;
                }

                IsStop = true;
                Pauseclass.inst().SetPause(true);
                UiTween.Play(false);
            }

        }
    }
    void Update()
    {
        // Only the Escape key on Android reaches this.
        if (((Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))))
        {

            if (GameInfo.m_PlayerInfo.XinShouJiaocheng == 0)
            {
                return;
            }
            // While Time.timeScale is 0 the key is ignored; otherwise the player data is saved and
            // the same steps as OnApplicationPause(true) follow.
            if (Time.timeScale != 0)
            {


                GameInfo.SavePlayerInfo();
                if (IsStop)
                {
                    Shop.SetActive(false);
                    tili.SetActive(false);

                }
                else
                {
                    if (skillOne1.fillAmount == 0)
                    {
                        skillOne.gameObject.collider.enabled = false;
                    }
                    if (skillTwo1.fillAmount == 0)
                    {
                        skilltwo.gameObject.collider.enabled = false;
                    }

                    IsStop = true;
                    Pauseclass.inst().SetPause(true);
                    UiTween.Play(false);
                }
            }
            

        }
    }


}
