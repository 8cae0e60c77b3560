/*
 * Writes GameInfo's player star count into Txt at Start and again on each SetXinXin call.
 */
using UnityEngine;

public class XinXin : MonoBehaviour {
	public UILabel Txt;

	// Use this for initialization
		void Start () {
			Txt.text=GameInfo.m_PlayerInfo.m_Star.ToString();
		  }
		//显示星星数量
	public void SetXinXin(){

		Txt.text=GameInfo.m_PlayerInfo.m_Star.ToString();
	}
}
