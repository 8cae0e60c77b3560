/*
 * Scrolls a vertical UIScrollView so that a named background object is centred. setPos turns the
 * object's local y into a target drag amount. Update then either jumps there or moves nowPosY
 * toward it by speed per second, stopping within 0.01 of the target or at 0 or 1.
 */
using UnityEngine;
using System;

/// <summary>
/// 地图回正
/// </summary>
public class MapCenterKeeper : MonoBehaviour {
	//滚动list的脚本
	private UIScrollView scrollView;
	//当前是否需要更新
	private bool isNeedUpdate = false;
	private float speed;
	//原来位置y值
	private float nowPosY = 1f;
	//最终位置y值
	private float newPosY = 0.5f;
	// Use this for initialization
	void Start () {
		// speed is still 0 here, so the first centring jumps at once.
		setPos("level_01",speed);
	}
	//根据当前的转图数据中心回正用到的左右名字让背景名字做对比
	public void setPos(String levelName,float speed) {
		this.scrollView = this.GetComponent<UIScrollView> ();
		//得到的背景图的位置
		GameObject fieldObj = GameObject.Find(levelName);
		// Example: a y of 1025 gives (2050+1025)/4100 = 0.75, which is clamped to [0,1] and
		// flipped to a drag target of 0.25.
		float totalHeight = 4100;
		//先算最起始位置
		float tempPosY = totalHeight / 2 + fieldObj.transform.localPosition.y;
		//除以最大距离得到相对中间目标位置
		newPosY = tempPosY / totalHeight;
		//防止超界
		if(newPosY <= 0) {
			newPosY = 0f;
		} else if(newPosY >= 1f) {
			newPosY = 1f;
		}
		//上下方向取反
		newPosY = 1.0f - newPosY;
		this.speed = speed;
		isNeedUpdate = true;
	}
	// Update is called once per frame
	void Update () {
		//活动更新就要回正
		if (isNeedUpdate) {
			//速度没出来一次性移过去防止过度吃性能
			if(speed == 0)
			{
				nowPosY = newPosY;
				scrollView.SetDragAmount(0.5f,newPosY,false);
				isNeedUpdate = false;
				return;
			}
			//当前移动的距离
			float distance = speed * Time.deltaTime;
			// The step is clamped to plus or minus distance, so it never overshoots the target.
			nowPosY += Math.Max(-distance, Math.Min(distance, newPosY - nowPosY));
			//移动
			scrollView.SetDragAmount(0.5f,nowPosY,false);
			//如果移动到可以接受的位置就停下
			if(Mathf.Abs(nowPosY - newPosY) <= 0.01f) {
				nowPosY = newPosY;
				isNeedUpdate = false;
			} else if(nowPosY <= 0) {
				nowPosY = 0f;
				isNeedUpdate = false;
			} else if(nowPosY >= 1f) {
				nowPosY = 1f;
				isNeedUpdate = false;
			}
		}
	}
}
