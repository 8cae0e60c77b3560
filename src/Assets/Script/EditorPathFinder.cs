/*
 * Drives one path-recording agent between two buildings. StartPath spawns a follow marker at pos2,
 * tweens it toward pos3 and turns the agent to face along the line. Update then eases the agent
 * after the marker, or, while an obstacle trigger is active, steers it around the obstacle with a
 * triangle test, and it samples the agent's position as it goes. On reaching pos3 it packs the
 * samples into a LinePath, hands it to the EditorPathFinderMgr on the GameMgr object, and destroys
 * itself and the marker.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class EditorPathFinder : MonoBehaviour {

	ArrayList pathPointsArr = new ArrayList();

	int nFps = 0;
	int levelIdx;
	int soilderIdx;
	Vector3 startPos;
	Vector3 endPos;
	Vector3 pos2;
	Vector3 pos3;
	int fromBuildIdx;
	int toBuildIdx;

	public bool isRunning = false;
	
	/****************************路面寻址相关********************************/
	//三角形的长度
	public float triLenX = 1.0f;
	public float triLenY = 1.5f;
	//叉左右角度
	private float Angle = 60.0f;
	//移动速度
	public float leftRightMoveSpeed = 2.6f;
	public float moveSpeed = 0.5f;
	//被跟随的目标
	GameObject FollowTarget;
	//寻址范围内的障碍物
	GameObject Building;
	//是否要避开建筑物
	bool isTrigger = false;
	
	/****************************路面寻址相关********************************/

	public void StartPath(int levelIdx,int soilderIdx,Vector3 startPos,Vector3 pos2,Vector3 pos3,Vector3 endPos,int fromBuildIdx,int toBuildIdx){
		this.levelIdx = levelIdx;
		this.soilderIdx = soilderIdx;
		this.fromBuildIdx = fromBuildIdx;
		this.toBuildIdx = toBuildIdx;
		this.startPos = startPos;
		this.endPos = endPos;
		this.pos2 = pos2;
		this.pos3 = pos3;		
		
		float dis = Vector3.Distance (this.pos3, this.startPos);
		FollowTarget = (GameObject)GameObject.Instantiate (ResMgr.sendPointsPrefab, pos2, Quaternion.identity);		
		// The tween time is the distance from startPos to pos3 divided by moveSpeed, even though
		// the marker starts at pos2.
		HOTween.To (FollowTarget.transform, dis / moveSpeed, new TweenParms ().Prop ("position", pos3));
		Vector3 v = pos3 - startPos;
		v.z = 0;
		float angle = Vector3.Angle (v, new Vector3 (0, 1, 0));
		// Vector3.Angle is unsigned, so the side picks the sign: for v = (1,0) the angle is 90 and
		// the z rotation 270, which turns local up toward +x.
		if (v.x > 0) {
			transform.eulerAngles = new Vector3 (0, 0, 360.0f - angle);
		} else {
			transform.eulerAngles = new Vector3 (0, 0, angle);
		}		
		// The recorded path begins at pos2, the agent's spawn point.
		pathPointsArr.Add (this.pos2);		
		isRunning = true;		
		
	}
	
	
	// Update is called once per frame
	void Update () {	
		if(!isRunning) return;
		
		if(isRunning){
			nFps++;
			// nFps resets only after passing 10, so a sample is taken every eleventh frame.
			if(nFps>10){
				nFps=0;
				pathPointsArr.Add(transform.position);
			}
		}
			
		if(Vector3.Distance(transform.position,pos3) < 0.001f){
			LinePath p = new LinePath();
			p.levelNumber = levelIdx;
			p.fromBuildingIdx = fromBuildIdx;
			p.toBuildingIdx = toBuildIdx;
			p.soilderIdx = soilderIdx;
			p.startPoint = pos2;
			p.endPoint = endPos;
			p.pointCount = pathPointsArr.Count;
			p.points = new Vector3[pathPointsArr.Count];
			pathPointsArr.CopyTo(p.points);
			
			EditorPathFinderMgr mgr = GameObject.Find("GameMgr").GetComponent<EditorPathFinderMgr>();
			mgr.appendPath(p);
			
			Destroy(gameObject);
			Destroy(FollowTarget);
			isRunning = false;		
		}		
		




	
		if(isTrigger)
		{
			// The probe triangle has its tip triLenY ahead along local up and its side corners
			// triLenX out, at Angle degrees to each side.
			Vector3 point = transform.position;
			Quaternion rotate = transform.rotation;
			//直线的终点
			Vector3 zhiEndPos = point + rotate * Vector3.up*triLenY;
			Debug.DrawLine(point,zhiEndPos,Color.yellow);
						
			Quaternion tempRotateleft = Quaternion.Euler(transform.rotation.eulerAngles.x,
	                       transform.rotation.eulerAngles.y,
					transform.rotation.eulerAngles.z+Angle);
			Quaternion tempRotateright = Quaternion.Euler(transform.rotation.eulerAngles.x,
	                       transform.rotation.eulerAngles.y,
					transform.rotation.eulerAngles.z-Angle);
			//左边的点
			Vector3 lineLeftEndPos = transform.position + tempRotateleft * Vector3.up*triLenX;
			//右边的点
			Vector3 lineRightEndPos = transform.position + tempRotateright * Vector3.up*triLenX;
			//画出三角形
			Debug.DrawLine(point,lineLeftEndPos,Color.red);
			Debug.DrawLine(point,lineRightEndPos,Color.red);
			Debug.DrawLine(zhiEndPos,lineLeftEndPos,Color.blue);
			Debug.DrawLine(zhiEndPos,lineRightEndPos,Color.green);
			
			if(Building!=null)
			{
				Vector3 buildPoint = Building.transform.position;

				// An obstacle centre in the left half of the probe shifts the agent to its own
				// right, and one in the right half shifts it left.
				if(isINTriangle(buildPoint,point,lineLeftEndPos,zhiEndPos))
				{
					transform.Translate(Vector3.left * Time.deltaTime * -leftRightMoveSpeed);
				}else if(isINTriangle(buildPoint,point,lineRightEndPos,zhiEndPos))
				{
					transform.Translate(Vector3.left * Time.deltaTime * leftRightMoveSpeed);
				}
			}
			// While avoiding, the agent moves forward along its own up at leftRightMoveSpeed
			// instead of following the marker.
			transform.Translate(Vector3.up * Time.deltaTime * leftRightMoveSpeed);
			
		}else
		{
			// Lerp with the factor deltaTime*2 covers a fixed fraction of the remaining gap each
			// frame, so the agent slows as it closes on the marker.
			transform.position = Vector3.Lerp(transform.position,FollowTarget.transform.position,Time.deltaTime*2);
		}
		
	}

	void OnTriggerEnter(Collider other)
	{
		BuildControl a = other.transform.GetComponent<BuildControl>();
		if(a != null){
			// The source and destination buildings never count as obstacles, and entering either
			// one clears avoidance.
			if(toBuildIdx == a.buildIdx || fromBuildIdx == a.buildIdx){
				isTrigger = false;
			}else{
				Building = other.gameObject;
				isTrigger = true;
			}
		}else{
			BlockControl otherBlock = other.transform.GetComponent<BlockControl>();
			if(otherBlock != null){			
				Building = other.gameObject;
				isTrigger = true;
			}
		}

	}
	
	void OnTriggerExit(Collider other)
	{
		// Only leaving the current obstacle ends avoidance; a later OnTriggerEnter replaces
		// Building.
		if(Building && Building == other.gameObject)
			isTrigger = false;
	}
	
	   /// <summary>
	   /// 当一个点包含于一个三角形内部
	   /// </summary>
	   /// <param name="point">点坐标</param>
	   /// <param name="v0">三角形三个顶点之一</param>
	   /// <param name="v1">三角形三个顶点之一</param>
	   /// <param name="v2">三角形三个顶点之一</param>
	   /// <returns>true点包含于三角形，false点不包含于三角形</returns> 
    private bool isINTriangle(Vector3 point, Vector3 v0, Vector3 v1, Vector3 v2)
    {
        // Tests containment in the x-y plane by area: the three triangles the point forms with
        // each edge add up to the whole only when the point is inside, within 0.01. For
        // (0,0),(2,0),(0,2), whose area is 2, the point (0.5,0.5) gives 0.5+0.5+1=2 and is inside,
        // while (2,2) gives 6 and is outside.
        float x = point.x;
        float y = point.y;
        float x0 = v0.x;
        float y0 = v0.y;
        float x1 = v1.x;
        float y1 = v1.y;
        float x2 = v2.x;
        float y2 = v2.y;
        float num1 = triangleArea(x0, y0, x1, y1, x2, y2);
        float num2 = triangleArea(x0, y0, x1, y1, x, y) + triangleArea(x0, y0, x, y, x2, y2) + triangleArea(x, y, x1, y1, x2, y2);
        if (Mathf.Abs(num1 - num2) <= 0.01f)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
	
	   /// <summary>
	   /// 计算三角形的面积
	   /// </summary>
	   /// <param name="v0x">点0坐标x</param>
	   /// <param name="v0y">点0坐标y</param>
	   /// <param name="v1x">点1坐标x</param>
	   /// <param name="v1y">点1坐标y</param>
	   /// <param name="v2x">点2坐标x</param>
	   /// <param name="v2y">点2坐标y</param>
    private float triangleArea(float v0x, float v0y, float v1x, float v1y, float v2x, float v2y)
    {
        // Shoelace formula: half the absolute value of the cross-product sum.
        return Mathf.Abs((v0x * v1y + v1x * v2y + v2x * v0y - v1x * v0y - v2x * v1y - v0x * v2y) / 2);
    }
	
}
