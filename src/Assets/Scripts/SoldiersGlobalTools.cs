/*
 * Static helpers around one soldier pool built from a prefab. CreateSoldiers takes a pooled
 * soldier, activates it at the given transform's position and starts it along a path, and
 * ConcealSoldiers returns a soldier to the pool. InitPool must run first, because m_thePool is
 * null until then.
 */
using System.Collections;
using UnityEngine;

public  class SoldiersGlobalTools {

    public static Hashtable hashtable;
	public static Transform_Pool m_thePool; //池类
	//初始化士兵池
	public static void InitPool(Transform transform) {
		GameObject go = (GameObject)Resources.Load("Prefabs/red_dao_bing _mengliu");
		m_thePool = new Transform_Pool(go.transform,0,1000);

        hashtable = new Hashtable(1000);
	}
	//从池中获取目标
	public static void CreateSoldiers(Transform transform, int toBuildIdx, int country, int buildType,int buildLvl,float distance,LinePath linePath, BuildControl bc) {
        // The soldier is moved to the source position before startRun, so it starts from that
        // building.
        GameObject soldier = m_thePool.GetOne().gameObject;
		soldier.SetActive(true);
		soldier.transform.position=transform.position;

		soldier.GetComponent<SoilderControl>().startRun(transform, toBuildIdx,country,buildType,buildLvl, distance,linePath, bc);
	}
	//回收目标到池中
	public static void ConcealSoldiers(Transform transform) {
        m_thePool.FreeOne(transform);
	}
	//释放内存
	public static void Release() {
		m_thePool.Release(); //把池中的每个士兵清除掉
	}
	
}
