/*
 * A lazily created shared list of five float soldier totals, seeded from GameSoiderNum on the
 * first inst() call. SetSoiderNum adjusts a total by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoiderNum  {

    public List<float> SoiderList;
    public SoiderNum()
    {
        SoiderList = new List<float>();
        SoiderList.Clear();
        // The index follows the order of these Add calls, from 0 to 4.
        SoiderList.Add(GameSoiderNum.PlayerSoiderNum);
        SoiderList.Add(GameSoiderNum.ShuGuoSoiderNum);
        SoiderList.Add(GameSoiderNum.WeiGuoSoiderNum);
        SoiderList.Add(GameSoiderNum.WUGUOSoiderNum);
        SoiderList.Add(GameSoiderNum.ZhongLiSoiderNum);
    }
    private static SoiderNum sodierNum = null;
    public static SoiderNum inst()
    {
        if (sodierNum == null)
        {
            sodierNum = new SoiderNum();
        }
        return sodierNum;
    }
    public List<float> GetSoiderList()
    {
        return SoiderList;
    }
   public void SetSoiderNum(int ID, int Num)
    {
        // Num may be negative to subtract, so 10 with Num -3 becomes 7. An ID outside 0 to 4
        // throws ArgumentOutOfRangeException.
        SoiderList[ID] = SoiderList[ID] + Num;
    }
	
}
