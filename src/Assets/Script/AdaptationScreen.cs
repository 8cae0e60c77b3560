/*
 * Fits the orthographic camera on this GameObject to a ScreenWidth:ScreenHight aspect once, in
 * Awake. Wider screens get a narrower viewport, and narrower screens get a taller view.
 */
using UnityEngine;

/// <summary>
/// 手机分辨率自动适应脚本
/// </summary>
public class AdaptationScreen : MonoBehaviour {
	
	//当前正使用的摄像机
	private Camera thisCamera;
	
	//期望分辨率的大小,
	public int  ScreenHight=800;
	public int  ScreenWidth=480;
	void Awake () {
		//获得实际分辨率高度与宽度,
		int hight = Screen.height;
		int width= Screen.width;
		
		//当前正使用的camera，此脚本要挂在摄像机下
		thisCamera = this.GetComponent<Camera>();
		
		//期望显示View高度,设置为摄像机的高度
		float OrighSize = thisCamera.orthographicSize;
		//期望显示View比率,高度与宽度
		float OrihegithOrWidth = (1.0f * ScreenWidth) / ScreenHight;
		
		//实际显示View比率
		float realHegithOrWidth = (1.0f * width) / hight;
		
		//比较期望与实际比率
		if (realHegithOrWidth > OrihegithOrWidth) {
			//调整视口
			thisCamera.rect = new Rect ((1.0f - (OrihegithOrWidth / realHegithOrWidth)) / 2.0f, 0.0f, OrihegithOrWidth / realHegithOrWidth, 1);
		} else {
			//调整视口orthographicSize 
			thisCamera.orthographicSize = (OrihegithOrWidth / realHegithOrWidth) * OrighSize;
			//调整视口
			thisCamera.rect = new Rect (0.0f, 0.0f, 1, 1);
		}

	}
	    

}
