/*
 * Runs a six-item purchase shop. Every child UIButton starts a billing request through
 * ForAndroidScript, using its GameObject name parsed as the item index. The result callback grants
 * gold or stars and shows a message. BuyIdx holds the pending index so that results for other
 * indices are ignored. The handler subscribes on each click and unsubscribes itself once a
 * matching result arrives, then huifu re-enables the button colliders.
 */
using UnityEngine;
using System.Collections;

public class SixShop : MonoBehaviour {

    public glod qian;
    public XinXin xinxin;
    public XinXin xinxin1;

    UIButton[] buttonList;
    public bool isoff = false;

    public ShopTanBan tanban;
    public GameObject xiaoxi;
    public UILabel huide;

    int BuyIdx = 0;

    void Start()
    {
        buttonList = GetComponentsInChildren<UIButton>();
        foreach (UIButton buttonBuy in buttonList)
        {
            UIEventListener.Get(buttonBuy.gameObject).onClick = IsBuy;
        }

    }

	public   void IsBuy(GameObject go)
    {
                // Subscribing before DoBilling lets a result raised during that call still reach
                // the handler. Each click adds one subscription, and each matching result removes
                // one.
                ForAndroidScript._Instance.PlayerIndexCallback += _Instance_PlayerIndexCallback;
                // Button names must parse as integers, or Int32.Parse throws FormatException; a
                // button named "3" requests item 3.
                BuyIdx =  System.Int32.Parse ( go.name);
                ForAndroidScript._Instance.DoBilling(true, true, BuyIdx);
       

    }

    void _Instance_PlayerIndexCallback(int arg1, bool arg2)
    {
        // A result for another index returns here and leaves the subscription in place, so the
        // handler keeps waiting for its own index.
        if (BuyIdx != arg1)
        {
            return;
        }
        if (arg2)//获取成功
        {
            int goumainum = 0;
            // Indices 1 to 3 add gold and 4 to 6 add stars; any other index leaves goumainum at 0
            // and grants nothing.
            switch (arg1)
            {
                case 1:  //玩家获得500金币！
                    goumainum = 500;
                    GameInfo.m_PlayerInfo.m_Gold += goumainum;
                    break;
                case 2://玩家获得2000金币！
                    goumainum = 2000;
                    GameInfo.m_PlayerInfo.m_Gold += goumainum;
                    break;
                case 3:// 玩家获得9999金币！
                    goumainum = 9999;
                    GameInfo.m_PlayerInfo.m_Gold += goumainum;
                    break;
                case 4:// 玩家获得5个星星！
                    goumainum = 5;
                    GameInfo.m_PlayerInfo.m_Star += goumainum;
                    break;
                case 5:// 玩家获得10个星星！
                    goumainum = 10;
                    GameInfo.m_PlayerInfo.m_Star += goumainum;
                    break;
                case 6:// 玩家获得50个星星！
                    goumainum = 50;
                    GameInfo.m_PlayerInfo.m_Star += goumainum;
                    break;
            }
            GameBuyOn.BuyOn = false;
            Buy(goumainum);
            huifu();
        }
        else
        {
            // 计费失败！
            GameBuyOn.BuyOn = false;
            // 如果计费失败会弹出这行提示框
            BuyNot();
            huifu();
        }
        ForAndroidScript._Instance.PlayerIndexCallback -= _Instance_PlayerIndexCallback;
    }

    public void huifu()
    {
        // huifu re-enables colliders on the buttons collected in Start, and does nothing if Start
        // has not run yet.
        if (buttonList != null)
        {
            foreach (UIButton buttonBuy in buttonList)
            {
                buttonBuy.gameObject.collider.enabled = true;
            }
        }
    }

    public void Buy(int  num)
    {
        BuyGo(num);
    }

    public  void BuyNot()
    {
        huide.text = "支付失败";
        xiaoxi.SetActive(true);
    }

    void BuyGo(int a)
    {
        string type = string.Empty;
        xiaoxi.SetActive(true);
        // Only the amount picks the wording: anything below 100 counts as stars, so the star packs
        // of 5, 10 and 50 are told apart from the gold packs of 500 and up without the index.
        if (a < 100)
        {
            type = "颗星星";
        }
        else
        {
            type = "枚金币";
        }
        huide.text = "获得" + a.ToString() + type;
        // qian, xinxin and xinxin1 are optional, and each one is refreshed only when it is
        // assigned.
        if (qian != null)
        {
            qian.shaxin();
        }
        if (xinxin != null)
        {
            xinxin.SetXinXin();
        }
        if (xinxin1 != null)
        {
            xinxin1.SetXinXin();
        }
    }
    IEnumerator tishi(int a)
    {
        string type = string.Empty;
        if (a < 100)
        {
            type = "颗星星";
        }
        else
        {
            type = "枚金币";
        }
        huide.text = "获得" + a.ToString() + type;
        if (qian != null)
        {
            qian.shaxin();
        }
        yield return new WaitForSeconds(1);
        xiaoxi.SetActive(true);
        yield return new WaitForSeconds(2);
        xiaoxi.SetActive(false);
    }

}
