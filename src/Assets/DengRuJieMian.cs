/*
 * Drives the main menu. Start gives every menu button the same click handler, and IsClick routes
 * on the clicked object's name: it starts or resumes the game, shows info or help text in the
 * shared popup, toggles audio, or asks to quit. Opening the popup disables each button's collider
 * and sets its hover and pressed sprites to the normal one. quxiao restores the buttons from the
 * sprites dictionary that Start fills. Audio state is kept in GameInfo.m_PlayerInfo.m_Audio, where
 * 0 means on and 1 means off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DengRuJieMian : MonoBehaviour {
	//按键数组
	public UIButton[] DengRuList;
	public TanBan tanban;
	//新手教程
	public GameObject XinShouObj;
	public MianXInShou xinshou;
	//选关界面
	public GameObject xuanguan;
	//游戏开始
	public GameObject anniu;
	//按键原来的悬停、按下图片
	Dictionary<UIButton,string[]> sprites=new Dictionary<UIButton,string[]>();
	// Use this for initialization
	void Start () {
		//给每一个UIButton添加监听
		foreach (UIButton a in DengRuList) {
			UIEventListener.Get(a.gameObject).onClick=IsClick;		
			// Stores the original hover and pressed sprite names so quxiao can undo the flattened
			// look set while the popup is open.
			sprites[a]=new string[]{a.hoverSprite,a.pressedSprite};
		}
		//如果是游戏内调回到主界面就隐藏自己
		if(GameOverButton.isUImain==true){
			// The Start button sets this flag true, so while it stays set this menu hides itself
			// whenever it starts.
			gameObject.SetActive(false);		
		}
		//安卓SDK里一开始判断音乐是否是开启
		if(Application.platform ==RuntimePlatform.Android) {
			// On Android with gamePid 1, the Java SDK class's music setting overrides the saved
			// audio state before it is saved below.
			if(GamePid.gamePid==1){
			AndroidJavaClass jc = new AndroidJavaClass("com.gamefashion.sdk.GJ");
			bool isMusicEnabled=jc.CallStatic<bool>("isMusicEnabled");
			if(isMusicEnabled){
				GameInfo.m_PlayerInfo.m_Audio=0;
				AudioListener.pause =false;
				AudioListener.volume = 1;
			}else{
				GameInfo.m_PlayerInfo.m_Audio=1;
				AudioListener.pause =true;
				AudioListener.volume = 0;
			}
			}
		}
		GameInfo.SavePlayerInfo();
	}
	//按键监听处理
	public void IsClick(GameObject go){
		switch (go.name) {
		case "Strat":
			GameOverButton.isUImain=true;
			gameObject.SetActive(false);
			//新手教程
			if(GameInfo.m_PlayerInfo.XinShouJiaocheng==0&&GameInfo.m_PlayerInfo.GuanKaJiLv==0){
				Globe.loadScene("leve_1");
			}else if(GameInfo.m_PlayerInfo.XinShouJiaocheng==0&&GameInfo.m_PlayerInfo.GuanKaJiLv==1){
				Globe.loadScene("leve_2");
			}else if(GameInfo.m_PlayerInfo.XinShouJiaocheng==0&&GameInfo.m_PlayerInfo.GuanKaJiLv==2){
				XinShouObj.SetActive(true);
				xinshou.xinshoushengji();
			}else if(GameInfo.m_PlayerInfo.XinShouJiaocheng==0&&GameInfo.m_PlayerInfo.GuanKaJiLv==3){
				xuanguan.SetActive(true);
				xinshou.DianJiGuanKa();
			}
			break;
		//游戏信息
		case "Xinxi":
			foreach (UIButton a in DengRuList) {
				a.gameObject.collider.enabled=false;
				a.hoverSprite=a.normalSprite;
				a.pressedSprite=a.normalSprite;
			}
			tanban.lex.text=" 游戏名称：掌上三国志\n版本 V1.0";
			tanban.gameObject.SetActive(true);
			break;
		//开关音乐
		case "YinYue":
			
			// Any nonzero value counts as off and becomes 0, which unpauses at full volume. A
			// value of 0 becomes 1, which pauses and mutes.
			if(GameInfo.m_PlayerInfo.m_Audio!=0){
				GameInfo.m_PlayerInfo.m_Audio=0;
				AudioListener.pause =false;
				AudioListener.volume = 1;
			}else{
				GameInfo.m_PlayerInfo.m_Audio=1;
				AudioListener.pause =true;
				AudioListener.volume = 0;
			}

			GameInfo.SavePlayerInfo();
			break;
		//退出
		case "Exit":
			// In the Android SDK build the SDK handles exit. Elsewhere the popup swaps its single
			// button for yes and no buttons.
			if(Application.platform ==RuntimePlatform.Android && GamePid.gamePid==1) {
				AndroidJavaClass jc = new AndroidJavaClass("com.gamefashion.sdk.GJ");
				jc.CallStatic("exitGame");
			}else{
				tanban.lex.text="确定要退出吗";
				tanban.anniu.gameObject.SetActive(false);
				tanban.ok.gameObject.SetActive(true);
				tanban.x.gameObject.SetActive(true);
				foreach (UIButton a in DengRuList) {
					a.gameObject.collider.enabled=false;
					a.hoverSprite=a.normalSprite;
					a.pressedSprite=a.normalSprite;
				}
				tanban.gameObject.SetActive(true);
			}
			break;
			//帮助
			case "Help":
			foreach (UIButton a in DengRuList) {
				a.gameObject.collider.enabled=false;
				a.hoverSprite=a.normalSprite;
				a.pressedSprite=a.normalSprite;
			}
			tanban.lex.text="游戏操作:\n快速双击兵营或者箭塔\n可以使其升级,\n点击兵营拖动\n可以使兵营中的士兵立刻出击";
			tanban.gameObject.SetActive(true);
			break;
		}
	}


	//点击否
	public void quxiao(){
		// Puts the popup back in single-button mode for the next info or help message, then
		// re-enables the menu buttons with their saved sprites.
		tanban.ok.gameObject.SetActive(false);
		tanban.x.gameObject.SetActive(false);
		tanban.anniu.gameObject.SetActive(true);
		tanban.gameObject.SetActive(false);
		foreach (UIButton a in DengRuList) {
			a.gameObject.collider.enabled=true;
			a.hoverSprite=sprites[a][0];
			a.pressedSprite=sprites[a][1];
		}
	}
	IEnumerator times(){
		xinshou.DianJiGuanKa();
		yield return new WaitForSeconds(0.5f);
		anniu.gameObject.collider.enabled=true;
		yield return new WaitForSeconds(0.5f);
	}
	//点击“是”退出
	public void ok(){
		Application.Quit();
	}
}
