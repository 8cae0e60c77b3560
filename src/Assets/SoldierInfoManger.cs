/*
 * A lazily created singleton holding SD, a string-to-float dictionary that stays null until init
 * creates it empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoldierInfoManger
{

    public Dictionary<string, float> SD;

    public static SoldierInfoManger sm = null;

    public static SoldierInfoManger Inis()
    {
        if (sm == null)
        {
            sm = new SoldierInfoManger();
        }
        return sm;
    }
    public void init()
    {
        // Calling init again replaces SD with a new empty dictionary, which drops any earlier
        // entries.
        SD = new Dictionary<string, float>();
    }


    public void Initdata()
    {
        if (GameInfo.m_PlayerInfo.m_SoliderInfo.ContainsKey(string.Empty)==false)
        {
        }
    }
}
