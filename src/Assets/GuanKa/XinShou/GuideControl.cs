/*
 * Shows tutorial guide text. DiaoChanControl is a lazily created singleton that finds the Guide
 * label and its portrait by scene path and sets one of six DiaoChan texts. GuideControl
 * initializes it at Start, then on each frame changes the text when Q, W or E is pressed.
 */
using UnityEngine;

public class DiaoChanControl{
	public GameObject Guide;
	public UILabel Txt;
	public UISprite Bit;
	//声明一个静态变量
	private static DiaoChanControl diaochan=null;
	//创建一个公开静态方法把一个类对象返回
	public static DiaoChanControl inst(){
		if(diaochan==null){
			diaochan=new DiaoChanControl();		
		}
		return diaochan;
	}
	public void init(GameObject obj){
		// These are fixed scene paths, so init must run after this hierarchy exists. Otherwise
		// Find returns null and GetComponent throws.
		Guide=GameObject.Find("UI Root/Camera/Panel/Guide");
		Txt=GameObject.Find("UI Root/Camera/Panel/Guide").GetComponent<UILabel>();
		Bit=GameObject.Find("UI Root/Camera/Panel/Guide/Renwu").GetComponent<UISprite>();
		Bit.spriteName="dabomei";
	}

	//把传过来的参数判断自己是否为哪一个
	public void ShowTime(int id){
		// Ids outside 0 to 5 keep the old text but still switch the guide off and on.
		Guide.SetActive(false);
		switch(id){
		case 0:{
			Txt.text=DiaoChan.DC1;
			break;
		}
		case 1:{
			Txt.text=DiaoChan.DC2;
			break;
		}
		case 2:{
			Txt.text=DiaoChan.DC3;
			break;
		}
		case 3:{
			Txt.text=DiaoChan.DC4;
			break;
		}
		case 4:{
			Txt.text=DiaoChan.DC5;
			break;
		}
		case 5:{
			Txt.text=DiaoChan.DC6;
			break;
		}
		}
		Guide.SetActive(true);
	}

}
public class GuideControl:MonoBehaviour {
	public GameObject guideobj;
	private  UILabel txt;

	void Start(){
		DiaoChanControl.inst().init(guideobj);
		txt=guideobj.GetComponent<UILabel>();
	}
	void Update(){


		// Q goes through DiaoChanControl with id 1. W and E write their lines directly into
		// guideobj's label.
		if(Input.GetKeyDown(KeyCode.Q)){
			DiaoChanControl.inst().ShowTime(1);
		}
		if(Input.GetKeyDown(KeyCode.W)){
			guideobj.SetActive(false);
			txt.text=" 貂蝉：\n\n        让我们先扩大一下我们的势力，占领那个中立据点。（由我方据点处滑动屏幕，向中立据点发动攻势）";
			guideobj.SetActive(true);
		}
		if(Input.GetKeyDown(KeyCode.E)){
			guideobj.SetActive(false);
			txt.text=" 貂蝉：\n\n         很好，势力扩大了不小。咦！什么味道好香，好像是从那边马腾据点传来的。快！我们去拿下据点。（好香啊！快要不行了，一定要赶在他们吃完之前拿下据点。）";
			guideobj.SetActive(true);
		}
		if(Input.GetKeyDown(KeyCode.R)){

		}
	}
}
