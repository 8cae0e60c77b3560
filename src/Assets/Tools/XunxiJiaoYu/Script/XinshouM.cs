/*
 * Sets up the in-level tutorial while XinShouJiaocheng is 0. Start disables the listed colliders
 * and the pause button, shows bantou and shrinks skill on the first two levels, and hooks jieshu
 * to game over. Level one also records progress 1 and saves. jieshu unhooks itself so it runs
 * once; on level three it marks the tutorial finished and saves.
 */
using UnityEngine;

public class XinshouM : MonoBehaviour {
	
	public GameObject xinshou;//小手位置
	public GameObject xinshoukongzhi;//控制
	public GameObject skill;//结束
	public GameObject bantou;
	public GameObject[] list;
	public GameObject kongzhi;
	public GameObject zantin;//关闭暂停按钮、
	void Start () {
		if(GameInfo.m_PlayerInfo.XinShouJiaocheng == 0)
		{
			foreach(GameObject obj in list)
			{
				obj.collider.enabled = false;
			}
			if(Application.loadedLevelName == "leve_1")
			{
				
				bantou.SetActive(true);
				GameInfo.m_PlayerInfo.GuanKaJiLv = 1;
				XinShouId.ID = 1;
				GameInfo.SavePlayerInfo();
				
				skill.transform.localScale = new Vector3(0.01f,0.01f,0);
			}
			if(Application.loadedLevelName == "leve_2")
			{
				bantou.SetActive(true);
				skill.transform.localScale = new Vector3(0.01f,0.01f,0);
				
			}
			zantin.gameObject.collider.enabled = false;
			GameEvent.inst().IsGameOver +=jieshu;//胜利
			xinshoukongzhi.SetActive(true);
			
		}
		
	}
	
	
	
	public void jieshu()
	{
		if(Application.loadedLevelName == "leve_2")
		{
			kongzhi.collider.enabled = false;
		}
		if(Application.loadedLevelName == "leve_3")
		{
			GameInfo.m_PlayerInfo.XinShouJiaocheng = 1;
			GameInfo.SavePlayerInfo();
		}
		GameEvent.inst().IsGameOver -= jieshu;
		
	}
}
