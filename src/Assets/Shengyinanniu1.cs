/*
 * Each frame, sets the assigned tiao sprite from m_Audio: "laba" for 0, and "labaguanbi(1)" for
 * any other value.
 */
using UnityEngine;

public class Shengyinanniu1 : MonoBehaviour
{

    public UISprite tiao;
    void Start()
    {
    }

    void Update()
    {
        if (GameInfo.m_PlayerInfo.m_Audio == 0)
        {
            tiao.spriteName = "laba";

        }
        else {
            tiao.spriteName = "labaguanbi(1)";
        }
    }
}
