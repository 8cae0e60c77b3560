/*
 * Runs the skill-reset confirm box. OK spends 100 gold, resets skills and refreshes the gold
 * display, but only when gold is at least 100. Either button then closes the box.
 */
using UnityEngine;

public class ChongZhiJiNeng : MonoBehaviour {
//按键:重置，确定
	public UIButton OK;
	public UIButton No;
	//脚本
	public JiNengList JNlist;
	public MoneyManger money;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(OK.gameObject).onClick=IsOk;
		UIEventListener.Get(No.gameObject).onClick=IsNO;
	}
	public void IsOk(GameObject go){
		if(GameInfo.m_PlayerInfo.m_Gold>=100){
			//扣除金币
			GameInfo.m_PlayerInfo.m_Gold-=100;
			//重置技能
			JNlist.OnChongZhi();
			money.SetMoney();
		}
		gameObject.SetActive(false);
	}
	public void IsNO(GameObject go){
		gameObject.SetActive(false);
	}
}
