/*
 * Each frame, sets the sprite tiao, which is found by a fixed scene path at start, to "laba" when
 * m_Audio is 0 and to "labaguanbi(1)" otherwise.
 */
using UnityEngine;

public class Shengyinanniu : MonoBehaviour
{

    public UISprite tiao;

    void Start()
    {
        tiao = GameObject.Find("UI Root/Camera/Panel/ZanTing/ZanTing/yiyue/Sprite").GetComponent<UISprite>();
    }

    void Update()
    {
        if (GameInfo.m_PlayerInfo.m_Audio == 0) {
            tiao.spriteName = "laba";
           
        }
        else
        {
            tiao.spriteName = "labaguanbi(1)";
        }
    }
}
