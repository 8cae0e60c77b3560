/*
 * Spends gold to add 5 to the "Tilinum" count kept in PlayerPrefs when OK is clicked. If there is
 * not enough gold, it hides this panel and shows the jibubuzhu panel instead. Either button closes
 * the panel.
 */
using UnityEngine;

public class BuyTili : MonoBehaviour
{

    public UIButton OK;
    public UIButton NO;
    public UISlider tili;
    public glod qian;
    public UILabel txt;
    public MianUI mianui;
    public GameObject jibubuzhu;
    public TiLi tiliclass;

    public int XiaoHao = 100;
    void Start()
    {
        UIEventListener.Get(OK.gameObject).onClick = isok;
        UIEventListener.Get(NO.gameObject).onClick = no;
    }

    public void isok(GameObject go)
    {

        int a = PlayerPrefs.GetInt("Tilinum");
        // The test is >=, so gold exactly equal to TilIGold.Gold still buys: with a price of 100,
        // holding 100 gold leaves 0.
        if (GameInfo.m_PlayerInfo.m_Gold >= TilIGold.Gold)
        {
            GameInfo.m_PlayerInfo.m_Gold -= TilIGold.Gold;
            a += 5;
            PlayerPrefs.SetInt("Tilinum", a);
            GameInfo.SavePlayerInfo();
            qian.shaxin();
            tiliclass.XinXinShow();
            gameObject.SetActive(false);
            // The label rereads the saved count and shows it over a fixed 5, so a stored 0 becomes
            // "5/5" after one purchase.
            txt.text = PlayerPrefs.GetInt("Tilinum").ToString() + "/5";
        }
        else
        {
            jibubuzhu.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    public void no(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
