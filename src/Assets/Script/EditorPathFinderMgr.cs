/*
 * Records paths between every ordered pair of buildings and saves them per level. recordAllPath
 * clears the list and schedules recordPath for each pair, one second apart. recordPath spawns
 * eight EditorPathFinder agents per pair, whose finished paths come back through appendPath, and
 * saveAllPath writes whatever has arrived so far to level_N.txt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EditorPathFinderMgr : MonoBehaviour
{

	ArrayList _paths = new ArrayList ();

	public void recordAllPath (int levelNum)
	{
		_paths.Clear ();
		int index = 0;
		foreach (KeyValuePair<int, GameObject> kv1 in BuildMgr.inst().builds) {
			foreach (KeyValuePair<int, GameObject> kv2 in BuildMgr.inst().builds) {
				// With n buildings this schedules n² coroutines, the last one after n² seconds;
				// recordPath drops the pairs of a building with itself.
				index ++;
				StartCoroutine(startRecord(levelNum,kv1.Value,kv2.Value,index));
			}
		}
	}
	IEnumerator startRecord(int levelNum,GameObject kv1,GameObject kv2,int delay)
	{
		yield return new WaitForSeconds (delay);
		recordPath (levelNum, kv1, kv2);
	}
	public void appendPath (LinePath lp)
	{
		_paths.Add (lp);
	}

	public void saveAllPath (int levelNum)
	{		
		PathReaderWriter wr = new PathReaderWriter ();
		wr.Write ("level_" + levelNum.ToString () + ".txt", _paths);
	}

	public void recordPath (int levelNum, GameObject fromBuild, GameObject toBuild)
	{
		BuildControl toBuildControl = toBuild.GetComponent<BuildControl> ();
		BuildControl fromBuildControl = fromBuild.GetComponent<BuildControl> ();
		if (toBuildControl.buildIdx == fromBuildControl.buildIdx) {
			return;
		}
		Vector3[] allPos1 = genPoints (fromBuild.transform.position, toBuild.transform.position);
		Vector3[] allPos2 = genPoints (toBuild.transform.position, fromBuild.transform.position);
		for (int i = 0; i < 8; i++) {
			// Pairing start i with end 7-i keeps each lane on one side of the line: with the
			// target to the right, start 0 lies below the source and end 7 of the reversed fan
			// lies below the target.
			Debug.DrawLine (allPos1 [i], allPos2 [7 - i], Color.red, 5.8f);
			GameObject soilder = (GameObject)GameObject.Instantiate (ResMgr.pathSearcherAgentPrefab, allPos1 [i], Quaternion.identity);
			soilder.GetComponent<EditorPathFinder>().StartPath(levelNum,i,fromBuild.transform.position,allPos1[i],allPos2[7-i],toBuild.transform.position,fromBuildControl.buildIdx,toBuildControl.buildIdx);
		}
	}
	
	
	private Vector3[] genPoints(Vector3 fromPos,Vector3 toPos){
	
		Vector3[] retSend = new Vector3[8];
		Vector3 direction = toPos - fromPos;
		direction.z = 0;
		
		direction.Normalize ();
		direction *= 0.5f;		
		
		// Gives eight points 0.5 from fromPos, at -70, -50, -30, -10, 10, 30, 50 and 70 degrees
		// from the direction to toPos.
		float angle = 70;
		float tempAngle = 20;
		
		Quaternion rotateq = Quaternion.Euler (0, 0, -angle);		
		Vector3 startPos = rotateq * direction;
		
		for(int i=0;i<8;i++){
			Vector3 point = startPos + fromPos;
			Debug.DrawLine(fromPos,point,Color.blue,5.8f);
			retSend[i] = point;
			
			Quaternion tempq = Quaternion.Euler (0,0,tempAngle);
			startPos = tempq * startPos;
		}
		return retSend;
	}

}
