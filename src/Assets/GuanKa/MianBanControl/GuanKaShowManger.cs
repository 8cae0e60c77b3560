/*
 * At Start, collects every GuanKaInfo under Guanka into GkInfoList. Also defines LoadGkInfo, a
 * lazily created singleton that returns a level's saved score and stars.
 */
using UnityEngine;

public class GuanKaShowManger : MonoBehaviour {
	public GameObject Guanka;
	public GuanKaInfo[] GkInfoList;
	// Use this for initialization
	void Start () {
		GkInfoList=Guanka.GetComponentsInChildren<GuanKaInfo>();
	}

}
#region 供load函数调用的类
public class LoadGkInfo{
	public LevelScore levelscoer;
	public static LoadGkInfo loadGKInfo=null;

	public static LoadGkInfo inst(){;
		if(loadGKInfo==null){
			loadGKInfo=new LoadGkInfo();	
		}
		return loadGKInfo;
	}
	//参数是名称字符串分数和星星满了几颗
	public LevelScore GetLevelScore(string val){
		// Keys follow the m_GuanKaInfo form, such as "leve_3". An absent key returns the shared
		// field with points and stars set to 0.
		if(GameInfo.m_PlayerInfo.m_GuanKaInfo.ContainsKey(val)){
			levelscoer=GameInfo.m_PlayerInfo.m_GuanKaInfo[val];
			return levelscoer;
		}
		levelscoer.Point=0;
		levelscoer.Starts=0;
		return levelscoer;
	}
}
#endregion
