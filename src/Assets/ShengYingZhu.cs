/*
 * Each frame, sets the bit sprite to one of two names by whether player audio is nonzero.
 */
using UnityEngine;

public class ShengYingZhu : MonoBehaviour
{

    public UISprite bit;
    void Start()
    {
    }
    void Update()
    {
        if (GameInfo.m_PlayerInfo.m_Audio != 0)
        {
            bit.spriteName = "laba2";
        }
        else
        {
            bit.spriteName = "laba1";

        }
    }

}
