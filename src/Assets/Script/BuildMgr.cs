/*
 * Keeps one shared registry of placed buildings keyed by building index, with shooters also stored
 * in a second map, and answers lookups and nearest-building searches over it. Callers reach it
 * through inst(). insertBuild fills both maps, and each search scans every entry linearly,
 * returning null when nothing qualifies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuildMgr
{
		//存储发射的建筑 key为建筑Idx
		public Dictionary<int, GameObject> shootBuilds = new Dictionary<int, GameObject>();
		public Dictionary<int, GameObject> builds = new Dictionary<int, GameObject>();
		private static BuildMgr _inst = null;

		public static BuildMgr inst()
		{
				if (_inst == null)
				{
						_inst = new BuildMgr();
				}
		
				return _inst;
		}
		
		
		//插入建筑
		public bool insertBuild (int buildIdx, int buildType, GameObject build, bool isShooter)
		{    
				//建筑已经在队列中
				if (builds.ContainsKey (buildIdx)) {
						// A duplicate index is rejected before either map is touched, so
						// shootBuilds never gains an entry that builds lacks.
						return false;		
				}
		
				if (isShooter) {
						shootBuilds [buildIdx] = build;
				}
		
				builds [buildIdx] = build;
		
				return true;
		}


		//插入障碍物
		public bool insertBlock (int buildIdx)
		{    
				//建筑已经在队列中
				if (builds.ContainsKey (buildIdx)) {
						return false;		
				}		
				return true;
		}
		
		//根据建筑id获取建筑信息。
		public GameObject getBuild (int buildIdx)
		{
				// Throws KeyNotFoundException for an unknown index, so callers should check builds
				// first.
				return builds [buildIdx];
		}
		
		//获取所有的建筑信息
		public ArrayList getAllBuild ()
		{
				ArrayList builds = new ArrayList ();
		
				foreach (KeyValuePair<int, GameObject> pair in this.builds) {
						builds.Add (pair.Value);
				}
		
				return builds;
		}
		// 在所有的建筑中得到距离某位置最近的建筑信息。
		public GameObject getNearBuild (Vector3 pos)
		{    
				GameObject nearBuild = null;
				// Acts as a search radius: a building 10000 or more units away is never returned,
				// and an empty registry gives null.
				float nearDis = 10000f;
				foreach (KeyValuePair<int, GameObject> pair in this.builds) {
						float dis = Vector3.Distance (pair.Value.transform.position, pos);
						if (dis < nearDis) {
								nearBuild = pair.Value;
								nearDis = dis;
						}
				}
		
				return nearBuild;
		}	
		//电脑找最近的建筑信息
		public GameObject getAINearBuild (Vector3 pos,int id)
		{    
				GameObject nearBuild = null;
				float nearDis = 10000f;
				foreach (KeyValuePair<int, GameObject> pair in this.builds) {
						// Excludes the building registered under id, so it cannot be its own
						// nearest match.
						if(pair.Key != id)
						{		
						float dis = Vector3.Distance (pair.Value.transform.position, pos);
						if (dis < nearDis) {
								nearBuild = pair.Value;
								nearDis = dis;
						}
						}
				}
		
				return nearBuild;
		}	
			//在所有的建筑中得到距离某位置最近的自己的建筑信息。
		public GameObject getNearSelfBuild (int country, Vector3 pos)
		{    
				GameObject nearBuild = null;
				float nearDis = 10000f;
				
				foreach (KeyValuePair<int, GameObject> pair in this.builds) {
						BuildControl build = pair.Value.GetComponent<BuildControl> ();
						// Only entries that carry a BuildControl whose country differs from the
						// given one are measured; entries without the component are skipped.
						if (build != null && country != build.country) {
								float dis = Vector3.Distance (pair.Value.transform.position, pos);
								if (dis < nearDis) {    
										nearBuild = pair.Value;
										nearDis = dis;
								}
						}
				}
		
				return nearBuild;
		}
}
