/*
 * Purchase button. OnClick subscribes the handler to ForAndroidScript's callback and calls
 * DoBilling with 7. When its bool is true, the handler adds 1000 gold and 5 stars, saves and
 * refreshes MoneyManger. It closes CloseLiBao in either case, then unsubscribes itself.
 */
using UnityEngine;

public class XinShouLiBao : MonoBehaviour {
	public GameObject TiShiTool;
	public GameObject CloseLiBao;
	public MoneyManger moneyManger;
	public GameObject Obj;

	public void OnClick()
	{
			ForAndroidScript._Instance.PlayerIndexCallback += new System.Action<int,bool>(_Instance_PlayerIndexCallback);
			ForAndroidScript._Instance.DoBilling(true, true, 7);
	}

	void _Instance_PlayerIndexCallback (int arg1, bool arg2)
	{
		if(arg2 == true)
		{
			InputData();
			CloseLiBao.SetActive(false);
		}
		else
		{
			CloseLiBao.SetActive(false);
		}
		ForAndroidScript._Instance.PlayerIndexCallback-= new System.Action<int,bool>(_Instance_PlayerIndexCallback);
	}
	public void InputData()
	{
		GameInfo.m_PlayerInfo.m_Gold += 1000;
		GameInfo.m_PlayerInfo.m_Star += 5;
		GameInfo.SavePlayerInfo ();
		moneyManger.SetMoney ();
	}
}
