/*
 * Handles OK and No on a prompt panel. OK opens the shancheng panel through MianUI when the
 * "Tilinum" PlayerPrefs count is above zero; otherwise it grants 500 gold through a billing
 * callback. No, and both outcomes of the callback, hide the panel.
 */
using UnityEngine;

public class jinbibuzhu : MonoBehaviour
{
    public UIButton OK;
    public UIButton No;
    public MianUI ui;
    public GameObject shancheng;
    public GameObject ShopIsOne;
    public SixShop sixshop;
    public MoneyManger money;
    void Start()
    {
        UIEventListener.Get(OK.gameObject).onClick = isok;
        UIEventListener.Get(No.gameObject).onClick = no;
    }

    public void isok(GameObject go)
    {
        if (PlayerPrefs.GetInt("Tilinum") > 0)
        {
            ui.GongNengOnClick(shancheng);
            gameObject.SetActive(false);
        }
        else
        {
            // When GamePid.gamePid is 1 and GameBuyOn.BuyOn is false, the handler is subscribed
            // and then called at once with a success result, without calling DoBilling. If BuyOn
            // is true, nothing happens.
            if (GamePid.gamePid == 1)
            {
                if (!GameBuyOn.BuyOn) {
                    ForAndroidScript._Instance.PlayerIndexCallback += _Instance_PlayerIndexCallback;
                    _Instance_PlayerIndexCallback(1,true);
                }
            }
            else
            {
                ForAndroidScript._Instance.PlayerIndexCallback += _Instance_PlayerIndexCallback;
                ForAndroidScript._Instance.DoBilling(true, true, 1);
            }
        }
    }

    void _Instance_PlayerIndexCallback(int arg1, bool arg2)
    {
        // Success adds 500 gold whatever arg1 is, saves the player info and refreshes the
        // MoneyManger display; failure only hides the panel.
        if (arg2)//获取成功
        {
                    //玩家获得500金币！
                    GameInfo.m_PlayerInfo.m_Gold += 500;

                    print("'" + GameInfo.m_PlayerInfo.m_Gold);
                    GameInfo.SavePlayerInfo();
                    money.SetMoney();
                    gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
        // Unsubscribing once per result pairs with the single subscribe made in isok.
        ForAndroidScript._Instance.PlayerIndexCallback -= _Instance_PlayerIndexCallback;
    }

    void no(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
