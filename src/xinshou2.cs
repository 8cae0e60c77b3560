/*
 * Runs the building-upgrade tutorial level, starting paused. It steps hint objects on clicks of
 * thiss and anniu2, and watches the shengji building for its first level-up. It also watches for
 * double-clicks on building index 3. When the game ends it records progress 2, sets XinShouId.ID
 * to 2, saves and hides itself.
 */
using UnityEngine;
using System.Collections;

public class xinshou2 : MonoBehaviour {
	//提示框
	public GameObject renwu;
	//动画
	public GameObject donghua;
	//升级按钮
	public UIButton thiss;
	//开始按钮
	public UIButton anniu2;
	//提示文本
	public UILabel txt;
	private int step;
	public GameObject One;
    public GameObject two;
	public GameObject trs;
	public BuildControl shengji;
	//指引1
	public GameObject shuanji;
	public BuildControl bc;
	// Use this for initialization
	void Start () {
			
		Pauseclass.inst().SetPause(true);
		UIEventListener.Get(thiss.gameObject).onClick = UiButton;
		
		UIEventListener.Get(anniu2.gameObject).onClick = uianniu2;
		// youxijieshu removes itself from IsGameOver, so it runs once per subscription.
		GameEvent.inst().IsGameOver += youxijieshu;
	}
	private void youxijieshu()
	{
		
		GameInfo.m_PlayerInfo.GuanKaJiLv = 2;
		GameInfo.SavePlayerInfo();
		XinShouId.ID = 2;
		this.gameObject.SetActive(false);
		
		GameEvent.inst().IsGameOver -= youxijieshu;
	}
	
	//========================================
	public void UiButton(GameObject go)
	{
		// Only the first click shows shuanji; later clicks show trs. The anniu2 handler then hides
		// trs, shows shuanji again, and closes the tutorial two seconds later.
		if(idx == 0)
		{
			idx++;
			shuanji.SetActive(true);
			
		}
		else{
			trs.SetActive(true);
		}
		
		
	}
	//=========================================
	public void uianniu2(GameObject go)
	{
		trs.SetActive(false);
		shuanji.SetActive(true);
		StartCoroutine(times());
	}
	//=========================================
	public void press (GameObject go, bool ss) {
		
	}
	// Update is called once per frame
	void Update () {
		// Fires once, on the first frame that shengji reports level 1 or more.
		if(shengji.buildLvl >=1 && step ==0)
		{//点击升级
			step++;
			two.SetActive(true);
			txt.text = "好棒!";
			
			shuanji.SetActive(false);
			
		}
		if(Input.GetMouseButtonDown(0)){
	            //初始化射线，MousePosition为鼠标点击的屏幕位置
	            Ray lRay = Camera.main.ScreenPointToRay(Input.mousePosition);
	            // Raycast是射线碰撞检测方法
	            //第二个参数是射线撞击检测后的数据储存
	            //1000f是指射线射程。即击中距离摄像机1000米内的物体
	            if (Physics.Raycast(lRay, out mRayHit, 1000, mLayerMask)
	                && mRayHit.collider.gameObject.tag == "purple")
	            {
	                BuildControl tBuildControl = mRayHit.collider.gameObject.GetComponent<BuildControl>();
	                // MouseDouberCheck comes from OnGUI's latest mouse event. A double-click on
	                // the purple building with index 3 clears the shuanji hint.
	                if (MouseDouberCheck && tBuildControl.buildIdx == 3)
	                {
						shuanji.SetActive(false);
	                }
					
	            }
	        }
	}
	//-----------------------
	private RaycastHit mRayHit;
	private bool MouseDouberCheck = false;
	private int idx;
	LayerMask mLayerMask = 1 << 8;
	void OnGUI(){
		Event e = Event.current;
		if(e.isMouse && e.type == EventType.MouseDown && e.clickCount == 2)
		{
			MouseDouberCheck = true;
		}
		else if(e.isMouse){
			MouseDouberCheck = false;
		}
	}
	//-----------------------
	IEnumerator times()
	{
		
		yield return new WaitForSeconds(2f);//等待两秒
		GameInfo.SavePlayerInfo();
		this.gameObject.SetActive(false);
		
	}
}
