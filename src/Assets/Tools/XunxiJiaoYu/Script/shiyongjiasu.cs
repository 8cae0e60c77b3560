/*
 * During the tutorial, only the first click hides the hand hint and unpauses; later clicks do
 * nothing.
 */
using UnityEngine;

public class shiyongjiasu : MonoBehaviour {
	public GameObject shou;
	private int clickCount;
	public void OnClick()
	{
		if( GameInfo.m_PlayerInfo.XinShouJiaocheng == 0 && clickCount== 0)
		{
			clickCount++;
			shou.SetActive(false);
			Pauseclass.inst().SetPause(false);
			
		}
	}
}
