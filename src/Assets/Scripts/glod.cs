/*
 * Shaxin copies the player's gold amount into the txt label.
 */
using UnityEngine;

public class glod : MonoBehaviour {

    public UILabel txt;
    public void shaxin()
    {
        txt.text = GameInfo.m_PlayerInfo.m_Gold.ToString();
    }
}
