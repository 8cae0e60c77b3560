/*
 * Runs a buy-or-return prompt. Buying spends TilIGold.Gold gold, adds 5 to the "Tilinum"
 * PlayerPrefs count and passes the current level's name to Globe.loadScene. Returning loads
 * "UIMain". Both buttons unpause through Pauseclass. SetTxt hides the shop and picks which of two
 * labels is shown.
 */
using UnityEngine;
using System.Collections;

public class GameBuy : MonoBehaviour
{

    public UIButton goumai;
    public UIButton fanhui;
    public UILabel txt;
    public UILabel txt1;
    public GameObject shop;
    void Start()
    {
        UIEventListener.Get(goumai.gameObject).onClick = isok;
        UIEventListener.Get(fanhui.gameObject).onClick = ifno;
    }

    public void isok(GameObject go)
    {
        Pauseclass.inst().SetPause(false);
        // The comparison is strict: with a price of 100, exactly 100 gold takes the else branch
        // and opens the shop.
        if (GameInfo.m_PlayerInfo.m_Gold > TilIGold.Gold)
        {
            GameInfo.m_PlayerInfo.m_Gold -= TilIGold.Gold;
            int a = PlayerPrefs.GetInt("Tilinum");
            a += 5;
            PlayerPrefs.SetInt("Tilinum", a);
            Globe.loadScene(Application.loadedLevelName);
        }
        else
        {
            shop.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    public void ifno(GameObject go)
    {
        Globe.loadScene("UIMain");
        Pauseclass.inst().SetPause(false);
    }

    IEnumerator times()
    {
        yield return new WaitForSeconds(1);
        Globe.loadScene("UIMain");
    }

    /// <summary>
    /// Type 1 shows txt and hides txt1; any other value, including 0, shows txt1 instead.
    /// </summary>
    public void SetTxt(int Type) {
        shop.SetActive(false);
        if (Type == 1)
        {
            txt.gameObject.SetActive(true);
            txt1.gameObject.SetActive(false);
        }
        else
        {
            txt.gameObject.SetActive(false);
            txt1.gameObject.SetActive(true);
        }
    }
}
