/*
 * Lazily created shared registry that collects the BuildControl of objects tagged green, red,
 * purple, blue or gray, one list per tag. It also sums their soilderNum values into GameSoiderNum.
 * Each Get*List call clears its list and refills it from the current scene, and InitBuldList
 * refreshes all five. GetSoiderNum only reads the lists, so it reflects the scene as of the last
 * refresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameControl  {

  

   public ArrayList GreenList = new ArrayList();
   public ArrayList RedList = new ArrayList();
   public ArrayList PurpleList = new ArrayList();
   /// <summary>
   /// 蓝色
   /// </summary>
   public ArrayList BlueList = new ArrayList();
   public ArrayList GrayList = new ArrayList();




   public Dictionary<string, int> SoiderNum = new Dictionary<string, int>(); 
		private static GameControl gc=null;
	public GameControl()
	{ 
		
	}
	/// <summary>
	/// Creates the shared instance on the first call and returns that same object afterwards.
	/// </summary>
	public static GameControl inis()
	{
		if(gc==null)
		{
			gc=new GameControl();
		}
		return gc;
	}


/// <summary>
/// 获取所有属于我的建筑
/// </summary>
    /// <returns></returns>
   public ArrayList GetGreenList()
   {

       GreenList.Clear();
       // FindGameObjectsWithTag returns only active objects, so inactive buildings are left out of
       // every list.
       foreach (GameObject temp in GetBuild("green"))
       {

           BuildControl bc = temp.GetComponent<BuildControl>();
           // There is no null check here or in the blue and gray lists. A tagged object without
           // BuildControl adds a null entry, and getSoidernum then throws when it reaches it.
           GreenList.Add(bc);
          
       }
       return GreenList;
   }
   public ArrayList GetRedList()
   {
       RedList.Clear();
       foreach (GameObject temp in GetBuild("red"))
       {

           BuildControl bc = temp.GetComponent<BuildControl>();
           // Red and purple objects that lack a BuildControl are skipped.
           if(bc!=null)
           {
               RedList.Add(bc);
           }
          
       }
       return RedList;
   }
   public ArrayList GetPurpleList()
   {
       PurpleList.Clear();
       foreach (GameObject temp in GetBuild("purple"))
       {

           BuildControl bc = temp.GetComponent<BuildControl>();
           if (bc != null)
           {
               PurpleList.Add(bc);
           }
          

       }
       return PurpleList;
   }
   public ArrayList  GetBlueList()
   {
       BlueList.Clear();
       foreach (GameObject temp in GetBuild("blue"))
       {

           BuildControl bc = temp.GetComponent<BuildControl>();
              BlueList.Add(bc);

       }
       return BlueList;
   }
   public ArrayList GetGrayList()
   {
       GrayList.Clear();
       foreach (GameObject temp in GetBuild("gray"))
       {

           BuildControl bc = temp.GetComponent<BuildControl>();
           GrayList.Add(bc);

       }
       return GrayList;
   }
   //搜索功能
   public GameObject[] GetBuild(string tag)
   {
       return GameObject.FindGameObjectsWithTag(tag);
   }
   public void GetSoiderNum()
   {
       // Reads the lists as last filled, so InitBuldList or the matching Get*List calls must run
       // first for the totals to match the scene.
       GameSoiderNum.WUGUOSoiderNum = 0;
       GameSoiderNum.PlayerSoiderNum = 0;
       GameSoiderNum.WeiGuoSoiderNum = 0;
       GameSoiderNum.WUGUOSoiderNum=getSoidernum(RedList);
       GameSoiderNum.PlayerSoiderNum=getSoidernum(PurpleList);
       GameSoiderNum.WeiGuoSoiderNum=getSoidernum(BlueList);
       GameSoiderNum.ShuGuoSoiderNum=getSoidernum(GreenList);
       GameSoiderNum.ZhongLiSoiderNum= getSoidernum(GrayList);
   }
   /// <summary>
   /// Sums soilderNum over the list, and an empty list gives 0; e.g. buildings holding 5 and 12
   /// give 17.
   /// </summary>
   private int getSoidernum(ArrayList arr)
   {
       int num=0;
       foreach (BuildControl  bc in arr)
       {
          
           num=num+ bc.soilderNum;
       }
       return num;
   }
   public void InitBuldList()
   {
       RedList.Clear();
       PurpleList.Clear();
       BlueList.Clear();
       GreenList.Clear();
       GrayList.Clear();

       GetGreenList();
       GetRedList();
       GetPurpleList();
       GetBlueList();
       GetGrayList();

   }
   
}
