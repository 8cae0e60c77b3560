/*
 * Runs the level-detail panel. InitData fills the titles and GkName from the LvData row for a
 * level id and shows the matching child of Map. The panel's buttons then start the level, open the
 * upgrade screen or close. Every exit plays the tween in reverse and hides that map 0.2 s later.
 */
using UnityEngine;
using System.Collections;

public class GuanKaDataInfo : MonoBehaviour {
	public GameObject tilitanban;
	//游戏图
	public GameObject Map;
	//小标题
	public UILabel xGtxt;
	//大标题
	public UILabel dGtxt;
	//开始战斗
	public UIButton KaiShi;
	//升级
	public UIButton Shengji;
	//关闭按钮
	public UIButton Close;
	//关卡ID
	private string LvName;
	//升级界面
	public GameObject shengji;
	public UISprite[] Maps;
	//选中的地图
	private Transform gos;
	public GameObject gunaka;
	public UIPlayTween uitween;
	public MianUI uimain;
	// Use this for initialization
	void Start () {
		//给按键加监听
		UIEventListener.Get(KaiShi.gameObject).onClick=OnKaiShi;
		UIEventListener.Get(Shengji.gameObject).onClick=OnShengJi;
		UIEventListener.Get(Close.gameObject).onClick=OnClose;
	
	}
	
	//传过来的是关卡ID
	public void InitData(string t){
		LvName=t;
		// Row columns used are 1 for the large title, 2 for the small title (also copied to
		// GkName.ID for the in-level title) and 3 for the map.
		dGtxt.text=LoadLeveData.inst().GetList(t)[1];
		xGtxt.text=LoadLeveData.inst().GetList(t)[2];
		GkName.ID=LoadLeveData.inst().GetList(t)[2];
		GkName.ditu=LoadLeveData.inst().GetList(t)[3];
		int a=int.Parse(t);
		// Ids are 1-based, so id "3" shows Map's child at index 2. A non-numeric id makes
		// int.Parse throw.
		gos=Map.transform.GetChild(a-1);
		gos.gameObject.SetActive(true);
			
		
	}

	//开始战斗按键处理
	public void OnKaiShi(GameObject go){
		// A missing key reads as 0, which counts as no stamina. In that case the stamina popup
		// opens instead of the level loading, and both branches close the panel the same way.
		if(PlayerPrefs.GetInt("Tilinum")<=0)	{
			//体力不足动画
			tilitanban.SetActive(true);
			uitween.Play(false);
			StartCoroutine(XiaoDiTu());
		}else{
		Globe.loadScene("leve_"+LvName.ToString());
		uitween.Play(false);
		
			StartCoroutine(XiaoDiTu());
		}
	}
	

	//升级按键处理
	public void OnShengJi(GameObject go){
		uimain.GongNengOnClick(shengji);
		uitween.Play(false);
		StartCoroutine(XiaoDiTu());
	}

	//关闭按键处理
	public void OnClose(GameObject go){
		
		uitween.Play(false);
		StartCoroutine(XiaoDiTu());
	}
	//小地图延迟关闭
	IEnumerator XiaoDiTu(){
		yield return new WaitForSeconds(0.2f);
		// gos stays null until InitData runs, so closing earlier hides nothing.
		if(gos!=null){
			gos.gameObject.SetActive(false);
		}
	
	}
	//由升级界面判断使用
	public void oNJiMian(){
		uitween.Play(false);
		StartCoroutine(XiaoDiTu());
	}
	//动画
	public void PlayTween(){
		uitween.Play(true);
	}
	public void XiaoDiTuXianSHi(){
		uitween.Play(false);
		// Hides the map at once, without XiaoDiTu's 0.2 s delay.
		gos.gameObject.SetActive(false);
		
	}
}
