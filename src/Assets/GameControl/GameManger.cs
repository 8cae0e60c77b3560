/*
 * Lazily created manager that decides win or loss from building counts and scores the finished
 * level. Init takes the level ID from the scene name and zeroes the GameFinish statistics.
 * RecorBuildNum or RecorBuildNum2 then check VictoryOrDefeat's counts and call GameWin when the
 * round ends. GameWin counts level-3 purple buildings and awards up to three stars against values
 * from QiangDuClass for that level ID. ShouBadge then shows the win or lose panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class  GameManger  {

    public int MyBuildNum;//玩家建筑数量
    public int EnemyBuildNum;//敌人建筑数量
    public int NeutralityBuildNum;//中立建筑数量
    public GameBadge gameBadge;
    public List<int> BuildNums;

    private string ID;
    private static GameManger gamemanger = null;
    public static GameManger inst()
    {
        if (gamemanger == null)
        {
            gamemanger = new GameManger();
        }
        return gamemanger;
    }
   /// <summary>
    /// /初始化
   /// </summary>
   public void Init()
   {
       // The level ID is the text after the first '_' in the scene name; e.g. "Level_3" gives "3".
       // A name without '_' throws IndexOutOfRangeException, and Init must run before the badge
       // methods use ID.
       string[] DD = Application.loadedLevelName.Split("_".ToCharArray());
       ID = DD[1];
       BuildNums =new List<int>(); 
       InitGameFinish();
   }
   /// <summary>
   /// 检测胜利和失败
   /// </summary>
   /// <param name="key"></param>
   /// <param name="num"></param>
    public void RecorBuildNum(int key, int num)
    {
        // EnemyNum sums every entry in BuildCountry. A win therefore means every counted building
        // sits under key 0, or under keys 0 and 4 when key 4 exists.
        int EnemyNum = 0;
        foreach (int buildkey in VictoryOrDefeat.inst().BuildCountry.Keys)
        {
             EnemyNum += VictoryOrDefeat.inst().BuildCountry[buildkey];
        }
        // The loss check comes first, so a round with no player buildings is lost even if the win
        // condition also holds.
        if (VictoryOrDefeat.inst().GetWanJiaNUM() <= 0)
        {
            GameWin(EnemyNum, "lose");
        }
       else if(VictoryOrDefeat.inst().BuildCountry.ContainsKey(4))
       {
           // Example: counts {0:3, 1:0, 4:2} give EnemyNum 5, and 5 - (3 + 2) == 0, so the round
           // is won. Key 0 must exist, or the lookup throws KeyNotFoundException.
           if(EnemyNum- ( VictoryOrDefeat.inst().BuildCountry[0]+ VictoryOrDefeat.inst().BuildCountry[4])==0)
           {
               GameWin(EnemyNum, "Win");
           }
       }
       else
       {
           if (EnemyNum - VictoryOrDefeat.inst().BuildCountry[0] == 0)
           {
               GameWin(EnemyNum, "Win");
           }
       }
    }
    /// <summary>
    /// Runs the same checks as RecorBuildNum, but returns true once GameWin has been called, so the
    /// caller knows the round ended.
    /// </summary>
    public bool RecorBuildNum2(int key, int num)
    {
        int EnemyNum = 0;
        foreach (int buildkey in VictoryOrDefeat.inst().BuildCountry.Keys)
        {
            EnemyNum += VictoryOrDefeat.inst().BuildCountry[buildkey];
        }
        if (VictoryOrDefeat.inst().GetWanJiaNUM() <= 0)
        {
            GameWin(EnemyNum, "lose");
            return true;
        }
        if (VictoryOrDefeat.inst().BuildCountry.ContainsKey(4))
        {
            if (EnemyNum - (VictoryOrDefeat.inst().BuildCountry[0] + VictoryOrDefeat.inst().BuildCountry[4]) == 0)
            {
                GameWin(EnemyNum, "Win");
                return true;
            }
        }
        else
        {
            if (EnemyNum - VictoryOrDefeat.inst().BuildCountry[0] == 0)
            {
                GameWin(EnemyNum, "Win");
                return true;
            }
        }
        return false ;
    }
    public void GameWin(int num,string tt)
    {
        SetGameTime();
      
       GameObject[] go= GameObject.FindGameObjectsWithTag("purple");
       foreach (GameObject temp in go)
       {
           // LvMaxNum is only ever incremented, so it relies on InitGameFinish having reset it. A
           // second GameWin call counts these buildings again.
           if (temp.GetComponent<BuildControl>() != null && temp.GetComponent<BuildControl>().buildLvl == 3)
           {
               GameFinish.LvMaxNum++;
           }
       }
       
        // StarNum ranges from 0 to 3, one point per badge met; e.g. time and captures within their
        // limits but too few level-3 buildings give 2.
        GameFinish.StarNum = GetBadge1(GameFinish.Times) + GetBadge2(GameFinish.LvMaxNum)
            + GetBadge3(GameFinish.CaptureNum);
        ShouBadge(tt);
    }
    public int GetBadge2(int num)
    {
        // Met when the count reaches column 15 of this level's row. int.Parse throws if that cell
        // is not an integer.
        if (num >= int.Parse(QiangDuClass.inst().GetjianliData(ID)[15]))
            return 1;
        else
            return 0;
    }
    public int GetBadge1(float sec)
    {
        // Met when GameFinish.Times is at or below the value in column 17.
        if (sec <= float.Parse(QiangDuClass.inst().GetjianliData(ID)[17]))
            return 1;
        else
            return 0;
    }
    public int GetBadge3(int num)
    {
        // Met when CaptureNum is at or below the value in column 16.
        if (num <= int.Parse(QiangDuClass.inst().GetjianliData(ID)[16]))
            return 1;
        else
            return 0;
    }
    /// <summary>
     //游戏时间
   /// </summary>
    public void SetGameTime()
    {
      
    }
    public void ShouBadge(string TXT)
    {
        GameEvent.inst().GameOver = true;
        // GameObject.Find returns only an active object at this exact path; if the panel is
        // missing or inactive, the next line throws.
        GameObject fd = GameObject.Find("UI Root/Camera/Panel/GameFinish");

        GameFinishManger gf = fd.GetComponent<GameFinishManger>();
        // Only the exact string "Win" shows the win panel; "lose" and any other text take the loss
        // path.
        if (TXT == "Win")
        {
            gf.ShowWin();
        }
        else
        {
            // Each loss lowers the stored "Tilinum" by one with no lower bound. GetInt returns 0
            // for an unset key, so the first loss stores -1.
            PlayerPrefs.SetInt("Tilinum", PlayerPrefs.GetInt("Tilinum") - 1);
            gf.ShowLose();
        }
    }
    
   /// <summary>
    //初始化GameFinish
   /// </summary>
    public void InitGameFinish()
    {
        GameFinish.Times = 0f;
        GameFinish.LvMaxNum = 0;
        GameFinish.CaptureNum = 0;
        GameFinish.StarNum = 0;
    }




}
