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
		Guide=GameObject.Find("UI Root/Camera/Panel/Guide");
		Txt=GameObject.Find("UI Root/Camera/Panel/Guide").GetComponent<UILabel>();
		Bit=GameObject.Find("UI Root/Camera/Panel/Guide/Renwu").GetComponent<UISprite>();
		Bit.spriteName="dabomei";
	}

	//把传过来的参数判断自己是否为哪一个
	public void ShowTime(int id){
		Guide.SetActive(false);
		switch(id){
		case 0:{
			Txt.text="貂蝉：\n\n小女子名唤貂蝉，是长安王允大人的义女，路过此地，听说小哥你最近正在招兵买马，特来瞧瞧，不过西凉地处险恶，单凭你的实力要从马腾的眼皮底下起势难度不小，小女子略懂用兵之道，倒是可以教教你如何运用兵力。还愣着干嘛！快来嘛！";
			break;
		}
		case 1:{
			Txt.text="貂蝉：\n\n这就是我们的士兵据点了，虽然人数装备有点惨不忍睹吧。。。。我是说好好运用要赢得战斗还是很轻松的";
			break;
		}
		case 2:{
			Txt.text="貂蝉：\n\n让我们先扩大一下我们的势力，占领那个中立据点。（由我方据点处滑动屏幕，向中立据点发动攻势）";
			break;
		}
		case 3:{
			Txt.text="貂蝉：\n\n很好，势力扩大了不小。咦！什么味道好香，好像是从那边马腾据点传来的。快！我们去拿下据点。（好香啊！快要不行了，一定要赶在他们吃完之前拿下据点。）";
			break;
		}
		case 4:{
			Txt.text="貂蝉：\n\n那边倚在墙角呼呼大睡的傻大个怎么这么眼熟。那不是魏延么？他怎么跑到西凉来了（难道也是跑来抢食的）。快把他抓起来问个清楚。";
			break;
		}
		case 5:{
			Txt.text="貂蝉：\n\n没想到这个魏延看起来傻乎乎的技能还不赖嘛，有了他我们在战斗中可以获得不小的提升（点击武将界面，选中武将，点击出征装备武将）。这样我们就可以让武将在战斗中利用技能帮助我们战斗了。";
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
