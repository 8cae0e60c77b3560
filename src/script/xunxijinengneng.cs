/*
 * Walks the player through the skill upgrade on the menu in a fixed order, starting with only
 * anniu2 clickable. kanSkill enables anniu. shengji records progress 3, upgrades skiil, then after
 * a second shows FanHui, with anniu3 enabled. fanhui restores level select and enables anniu4, and
 * xunaguan opens the stage panel on "3". SanKaiShi reaches the same level-select state after half
 * a second, skipping the skill steps.
 */
using UnityEngine;
using System.Collections;

public class xunxijinengneng : MonoBehaviour {
	public GameObject bantou;
	//引导技能
	public GameObject tishi;//提示
	public UIButton anniu;//升级按钮
	public UIButton anniu2;//看技能
	public UIButton anniu3;//返回
	public UIButton anniu4;//开始游戏
	public JiNengList jineng;//技能加载
	public GameObject skiil;//动画
	public GameObject donghua;//动画
	public GameObject gubnaka;//副本
	public GameObject xuanguan;//选关
	public GameObject KkJineng;//看技能
	public GameObject FanHui;
	public MianUI mianui;//获取继续游戏按钮的点击方法
	public GameObject fihui;//传进去的物体 
	public GuanKaDataInfo guk;//关卡数据管理器
	public GameObject shou;//传过去的手
	public GameObject chognzhi;//重置按钮
	public GameObject shengjianniu;
	public GameObject Tishianniu;
	// Use this for initialization
	void Start () {
			
		anniu2.gameObject.collider.enabled = true;
		anniu4.gameObject.collider.enabled = false;//开始游戏，
		anniu.gameObject.collider.enabled = false;//升级按钮
		anniu3.gameObject.collider.enabled = false;//返回按钮
		chognzhi.gameObject.collider.enabled = false;//重置按钮
		shengjianniu.gameObject.collider.enabled = false;//升级按钮
		Tishianniu.gameObject.collider.enabled = false;//提升兵力按钮
		// The handlers are attached in code, so the click order is kept only by which colliders
		// are enabled.
		UIEventListener.Get(anniu.gameObject).onClick = new UIEventListener.VoidDelegate(shengji);
		UIEventListener.Get(anniu2.gameObject).onClick = new UIEventListener.VoidDelegate(kanSkill);
		UIEventListener.Get(anniu3.gameObject).onClick = new UIEventListener.VoidDelegate(fanhui);
		UIEventListener.Get(anniu4.gameObject).onClick = new UIEventListener.VoidDelegate(xunaguan);
	}
	public void xunaguan(GameObject go)
	{
		//开始游戏
		guk.gameObject.SetActive(true);//显示副本界面按钮
		xuanguan.SetActive(false);//选关界面
		this.gameObject.SetActive(false);
		guk.PlayTween();
		
		guk.InitData("3");
		shou.SetActive(true);
	}
	private void kanSkill(GameObject go)
	{
		KkJineng.SetActive(false);
		donghua.SetActive(true);
		// kanSkill, shengji and fanhui each disable the button that raised them, so each of those
		// steps fires once.
		go.gameObject.collider.enabled = false;
		anniu.gameObject.collider.enabled = true;
		
			
	}
	private void fanhui(GameObject go)
	{
		guk.gameObject.SetActive(false);
		Tishianniu.gameObject.collider.enabled = true;
		anniu4.gameObject.collider.enabled = true;//显示开始游戏
		FanHui.SetActive(false);//不显示返回界面
		mianui.GongNengOnClick(fihui);//获取继续游戏按钮的点击方法
		xuanguan.SetActive(true);//显示选关，游戏界面
		
		go.gameObject.collider.enabled = false;
		
		
	}
	private void shengji(GameObject go)
	{
		//关卡进度
		GameInfo.m_PlayerInfo.GuanKaJiLv = 3;
		GameInfo.SavePlayerInfo();
		
		anniu3.gameObject.collider.enabled = true;
		go.collider.enabled = false;
		tishi.SetActive(true);
		jineng.GoSkillUp(skiil);//升级技能
		donghua.SetActive(false);
		go.gameObject.collider.enabled = false;
		
		
		StartCoroutine(times());
	}
	IEnumerator times()
	{	
		bantou.gameObject.collider.enabled = false;
		yield return new WaitForSeconds(1f);
		tishi.SetActive(false);
		FanHui.SetActive(true);
	}
	
	
	public void SanKaiShi()
	{
		StartCoroutine(SanTime());
		
	}
	
	IEnumerator SanTime()
	{
		// The whole delay comes before any change. The steps then mirror fanhui, except that
		// anniu2 and bantou are locked and no caller button is touched.
		yield return new WaitForSeconds(0.5f);
		bantou.gameObject.collider.enabled = false;
		anniu2.gameObject.collider.enabled = false;
		anniu4.gameObject.collider.enabled = true;//显示开始游戏
		Tishianniu.gameObject.collider.enabled = true;
		FanHui.SetActive(false);//不显示返回界面
		mianui.GongNengOnClick(fihui);//获取继续游戏按钮的点击方法
		xuanguan.SetActive(true);//显示选关，游戏界面
		
	}
}
