/*
 * Drives the main-menu part of the tutorial. When XinShouJiaocheng is nonzero it hides the guide
 * objects. Otherwise it disables the XinShouPingBi colliders and, while KaiShi is inactive, acts
 * on progress GuanKaJiLv. At 1 it locks both anniu buttons and shows the glow; at 2 it shows the
 * next guide and locks the upgrade and close buttons.
 */
using UnityEngine;

public class MianXInShou : MonoBehaviour {
	public GameObject anniu1;
	public GameObject anniu2;
	public GameObject donghua;//第二关  发光
	
	public GameObject xinshou2;//第三关
    public GameObject donghua1;//第三关  发光1
    public GameObject donghua2;//第三关  发光2
	public GameObject shengjiobj;//升级按钮
	public GameObject guanbi;//关闭按钮
	public GameObject obj2;
	public GameObject KaiShi;
	public xunxijinengneng xinshoujineng;
	// Use this for initialization
	public GameObject[] XinShouPingBi;
	void Start () {
		if(GameInfo.m_PlayerInfo.XinShouJiaocheng != 0)
		{
			donghua2.SetActive(false);
			xinshou2.SetActive(false);
		}
		else{
			SetGameObj();
			if(GameInfo.m_PlayerInfo.GuanKaJiLv == 1 && KaiShi.activeSelf == false)
			{
				anniu2.gameObject.collider.enabled = false;
				anniu1.gameObject.collider.enabled =false;
				donghua.SetActive(true);
			}else if(GameInfo.m_PlayerInfo.GuanKaJiLv == 2 && KaiShi.activeSelf == false)
			{
				obj2.SetActive(false);
				xinshou2.SetActive(true);
				donghua1.SetActive(true);
				shengjiobj.collider.enabled = false;
				guanbi.collider.enabled =false;
			}
			
		}	
		
	}
	
	public void xinshoushengji()
	{
		obj2.SetActive(false);
		xinshou2.SetActive(true);
		donghua1.SetActive(true);
		shengjiobj.collider.enabled = false;
		guanbi.collider.enabled =false;
		
	}
	public void DianJiGuanKa()
	{
		xinshoujineng.SanKaiShi();
	}
	
	
	void Update () {
		 
		// Re-applies the stage-one lock every frame while the tutorial is unfinished, progress is
		// 1, KaiShi is hidden and XinShouId.ID is 1. The buttons therefore stay locked after
		// KaiShi closes.
		if(GameInfo.m_PlayerInfo.XinShouJiaocheng == 0 &&  GameInfo.m_PlayerInfo.GuanKaJiLv == 1 && KaiShi.activeSelf == false && XinShouId.ID == 1)
		{
			anniu2.gameObject.collider.enabled = false;
			anniu1.gameObject.collider.enabled =false;
			donghua.SetActive(true);
		}
		
	}
	
	public void SetGameObj()
	{
		foreach(GameObject obj in XinShouPingBi)
		{
			obj.collider.enabled = false;
		}
	}
	public void SetGameObj1()
	{
		foreach(GameObject obj in XinShouPingBi)
		{
			obj.collider.enabled = true;
		}
	}
}
