/*
 * Shared store of line paths read from a level file, keyed by source building, target building and
 * soldier index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class PathMgr
{
	static PathMgr _inst = null;
	
	public static PathMgr inst()
	{
		if(_inst == null)
		{
			_inst = new PathMgr();
		}
		
		return _inst;
	}
	
	protected Dictionary<string, LinePath> mPaths = new Dictionary<string, LinePath>();
	
	public void loadLevelPaths(string filename)
	{
		PathReaderWriter file = new PathReaderWriter();
		ArrayList al = file.Read (filename); 
		
		for(int i=0;i<al.Count;i++)
		{
			LinePath lp = (LinePath)al[i];
		
			int fromIdx = lp.fromBuildingIdx;
			int toIdx = lp.toBuildingIdx;
			int soilderIdx = lp.soilderIdx;
			
			// The key is the three indices joined by underscores, so 3, 7 and 1 give "3_7_1"; a
			// later path with the same key replaces the earlier one.
			string key = fromIdx.ToString() + "_" + toIdx.ToString() + "_" + soilderIdx.ToString();
			mPaths[key] = lp;
		}
	}
	
	public LinePath getLinePath(int fromBuildIdx, int toBuildIdx, int soilderIdx)
	{
		string key = fromBuildIdx.ToString() + "_" + toBuildIdx.ToString() + "_" + soilderIdx.ToString();
		// Throws KeyNotFoundException if no loaded path matches.
		return mPaths[key];
	}
}
