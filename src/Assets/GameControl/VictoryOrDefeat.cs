/*
 * A lazily created shared registry of buildings. It keeps a per-country building count, building
 * controls keyed by building ID, and three views that are rebuilt on request. GetZhongLiJianZhun
 * and GetAIJianZhu split bclist by each control's country. GetJianTa copies BuildMgr's
 * shootBuilds.
 */
using UnityEngine;
using System.Collections.Generic;

public class VictoryOrDefeat{
    public Dictionary<int, int> BuildCountry;//所有建筑的关系
    public Dictionary<int, BuildControl> bclist;//玩家拥有的建筑
    public Dictionary<int, BuildControl> Zhongbclist;//中立玩家拥有的建筑
    public Dictionary<int, BuildControl> Ailist;//敌人拥有的建筑
    public Dictionary<int, BuildControl> JianTa;//箭塔
    public VictoryOrDefeat()
    {
        
    }
   public static VictoryOrDefeat VOD = null;
   public static VictoryOrDefeat inst()
    {
        if (VOD == null)
        {
            VOD = new VictoryOrDefeat();
        }
        return VOD;
    }
   /// <summary>
   /// 初始化
   /// </summary>
   public void Init()
   {
       // Init must run before any other method, because every dictionary is null until then.
       // Calling it again discards all recorded data.
       BuildCountry = new Dictionary<int, int>();
       bclist = new Dictionary<int, BuildControl>();
       Zhongbclist = new Dictionary<int, BuildControl>();
       Ailist = new Dictionary<int, BuildControl>();
       JianTa = new Dictionary<int, BuildControl>();
   }
   /// <summary>
   /// 记录玩家移交控制权
   /// </summary>
   /// <param name="key">建筑ID</param>
   /// <param name="bc">控制内容</param>
   public void SetAddCountrySP(int key, BuildControl bc)
   {
      
       // The same key always overwrites, so each building ID keeps only its latest control.
       if (bclist.ContainsKey(key))
       {
           bclist[key] = bc;
       }
       else 
       {
           bclist.Add(key,bc);
       }
   }
   /// <summary>
   /// 移除
   /// </summary>
   /// <param name="key"></param>
   public void romBCP(int key)
   {
       bclist.Remove(key);
   }

   /// <summary>
   /// Adds num to a running total rather than replacing it. For key 0, num 3 first creates 3, and a
   /// later num -1 leaves 2. It always returns true.
   /// </summary>
   public bool SetAddCountry(int key,int num)
   {
       //占领建筑
         if (BuildCountry.ContainsKey(key))
            {
              //修改数据
           BuildCountry[key] += num;
       }
         else
         {//添加数据
             BuildCountry.Add(key, num);
         }
         return true;
   }//设置所属国家的总建筑数量
  public BuildControl getBc(int KEY)
   {
       if (bclist.ContainsKey(KEY))
       {
           return bclist[KEY];
       }
       return null;
   }
  /// <summary>
  /// 获取中立的建筑
  /// </summary>
  /// <returns></returns>
  public Dictionary<int, BuildControl> GetZhongLiJianZhun()
  {
      // The count is never negative, so the clear always runs. Each call rebuilds this same
      // dictionary instance, so an earlier result changes under the caller.
      if (Zhongbclist.Count >= 0)
      {
          Zhongbclist.Clear();
      }
      foreach (int KEY in bclist.Keys)
      {
          // Only controls whose country is 4 are collected.
          if (bclist.ContainsKey(KEY)&&4 == bclist[KEY].country)
          {
              Zhongbclist.Add(KEY, bclist[KEY]);
          }
      }
      return Zhongbclist;
  }
   /// <summary>
   /// 获取Ai的建筑
   /// </summary>
   /// <returns></returns>
  public Dictionary<int, BuildControl> GetAIJianZhu()
   {
       if (Ailist.Count >=0)
       {
           Ailist.Clear();
       }
       foreach (int KEY in bclist.Keys)
       {
           // Every country except 4 and 0 is treated as AI.
           if (bclist.ContainsKey(KEY)&&bclist[KEY].country != 4&&bclist[KEY].country!=0)
           {
               Ailist.Add(KEY, bclist[KEY]);
           }
       }
       return Ailist;
   }
  public Dictionary<int, BuildControl> GetJianTa()
   {
       if (JianTa.Count>=0)
       {
           JianTa.Clear();
          }
       // Each shooting building's GameObject supplies its BuildControl component.
       foreach (int key in BuildMgr.inst().shootBuilds.Keys)
       {
           JianTa.Add(key, BuildMgr.inst().shootBuilds[key].GetComponent<BuildControl>());
            
       }
       return JianTa;
   }
  /// <summary>
   /// 获取玩家剩余建筑
  /// </summary>
  /// <returns></returns>
   public int GetWanJiaNUM()
   {
       // Throws KeyNotFoundException if SetAddCountry was never called with key 0 since Init.
       return BuildCountry[0];
   }
}
