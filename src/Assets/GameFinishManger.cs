/*
 * Shows the end-of-level result and records it. Start takes the level number from the scene name,
 * reads entries 18 and 19 of QiangDuClass's row for that number into shengli and shibai, and wires
 * the three buttons. ShowWin and ShowLose change and save the player data at once. Meanwhile a
 * coroutine waits one second, sets the game-over flag, plays the tween and shows a marker, then
 * after another second fills the stat labels. Each button loads "UIMain" and clears the pause, and
 * retry and next first set GameOverButton flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class GameFinishManger : MonoBehaviour {
	public UIPlayTween uiTween;
	public UISprite[]  bit;
	public StarList starList;
	public GameObject Data;
	public UIButton Fanhui;
	public UIButton chongxin;
	public UIButton Next;
	public UILabel uila;

	public string shengli = string.Empty;
	public string shibai=string.Empty;
	void Start () {
		string[] str;
		// For "level_01", str[1] is "01"; a scene name without an underscore throws
		// IndexOutOfRangeException.
		str = Application.loadedLevelName.Split ("_".ToCharArray ());
		// Both strings go through int.Parse when the result is recorded, so they must hold
		// integers.
		shengli = QiangDuClass.inst().GetjianliData(str[1])[18];
		shibai = QiangDuClass.inst().GetjianliData(str[1])[19];
		UIEventListener.Get(Fanhui.gameObject).onClick = OnFanHui;
		UIEventListener.Get(chongxin.gameObject).onClick = OnChongXin;
		UIEventListener.Get(Next.gameObject).onClick = OnNxte;
	}
	public void ShowWin()
	{
		StartCoroutine (onGoWin ());
		if (GameInfo.m_PlayerInfo.m_GuanKaInfo.ContainsKey (Application.loadedLevelName)) {
			LevelScore info = GameInfo.m_PlayerInfo.m_GuanKaInfo [Application.loadedLevelName];
			// Stars only rise: with 1 stored and 3 earned, m_Star gains 2 and 3 is stored; earning
			// fewer than stored changes nothing.
			if (info.Starts < GameFinish.StarNum) {
				GameInfo.m_PlayerInfo.m_Star += GameFinish.StarNum-info.Starts;
				info.Starts = GameFinish.StarNum;
				info.Point = GameFinish.StarNum;
				// LevelScore is a struct, so info is a copy and must be written back into the
				// dictionary.
				GameInfo.m_PlayerInfo.m_GuanKaInfo[Application.loadedLevelName] = info;
			}
		} else {
			LevelScore infoo;
			infoo.Starts = GameFinish.StarNum;
			infoo.Point = GameFinish.StarNum;
			GameInfo.m_PlayerInfo.m_GuanKaInfo.Add (Application.loadedLevelName, infoo);
			GameInfo.m_PlayerInfo.m_Star += infoo.Starts;
		}
		// Gold is added on every win, whether or not the star count improved.
		GameInfo.m_PlayerInfo.m_Gold += int.Parse(shengli);
		GameInfo.SavePlayerInfo ();
	}

	IEnumerator onGoWin()
	{
		yield return new WaitForSeconds (1);
		Pauseclass.inst ().SetGameOvre (true);
		this.bit [0].gameObject.SetActive (true);
		this.uiTween.Play (false);
		StartCoroutine (ShuZiGo(1));
	}
	IEnumerator onGoLose()
	{
		yield return new WaitForSeconds (1);
		Pauseclass.inst ().SetGameOvre (true);
		this.uiTween.Play (false);
		this.bit [1].gameObject.SetActive (true);
		StartCoroutine (ShuZiGo(2));
	}
	public void ShowLose()
	{
		StartCoroutine (onGoLose ());
		GameInfo.m_PlayerInfo.m_Gold += int.Parse (shibai);
		GameInfo.SavePlayerInfo ();
	}
	public void ShowZhuJian()
	{

	}
	public void OnFanHui(GameObject go)
	{
		Globe.loadScene ("UIMain");
		Pauseclass.inst ().SetPause (false);
	}
	public void OnChongXin(GameObject go)
	{
	
			GameOverButton.isLvUp = true;//event
			Globe.loadScene("UIMain");
			Pauseclass.inst().SetPause(false);

	}
	public void OnNxte(GameObject go)
	{
		string[] str;
		str = Application.loadedLevelName.Split ("_".ToCharArray ());
		// int.Parse drops leading zeros, so "level_01" gives "2".
		GameOverButton.lvName = (int.Parse(str[1])+1).ToString ();//+1 is the next level
		GameOverButton.isNxet = true;//event
		Globe.loadScene("UIMain");
		Pauseclass.inst().SetPause(false);

	}
	IEnumerator ShuZiGo(int type)
	{
		yield return new WaitForSeconds(1);
		if (type == 1) {
			// Activates the first StarNum stars; a StarNum larger than starList's length throws.
			for (int i = 0; i < GameFinish.StarNum; i++) {
				starList.starList [i].gameObject.SetActive (true);
			}
			UIButton[] LookData = Data.GetComponentsInChildren<UIButton> ();
			foreach (var txt in LookData) {
				switch (txt.gameObject.name) {
				case "JianZhuLv":
					txt.gameObject.GetComponentInChildren<UILabel> ().text = GameFinish.LvMaxNum.ToString ();
					break;
				case "ShiJian":
					// The cast truncates, so 75.9 seconds shows as "75".
					txt.gameObject.GetComponentInChildren<UILabel> ().text = ((int)GameFinish.Times).ToString ();
					break;
				case "ZhanLing":
					txt.gameObject.GetComponentInChildren<UILabel> ().text = GameFinish.CaptureNum.ToString ();
					break;
				}
			}
			uila.text = shengli;
		} else {
				UIButton[] LookData = Data.GetComponentsInChildren<UIButton> ();
			foreach (var txt in LookData) {
				switch (txt.gameObject.name) {
				case "JianZhuLv":
					// On a loss this label shows "0" rather than LvMaxNum.
					txt.gameObject.GetComponentInChildren<UILabel> ().text = "0";
					break;
				case "ShiJian":
					txt.gameObject.GetComponentInChildren<UILabel> ().text = ((int)GameFinish.Times).ToString ();
					break;
				case "ZhanLing":
					txt.gameObject.GetComponentInChildren<UILabel> ().text = GameFinish.CaptureNum.ToString ();
					break;
				}
			}
			uila.text = shibai;
			print (12312312);
		}

	}
}
