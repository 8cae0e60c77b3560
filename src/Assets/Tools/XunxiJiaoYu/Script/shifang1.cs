/*
 * Every click uses the skill through SkillManger.IsSkillTwo. The first click during the tutorial
 * also swaps the hand hints and unpauses the game.
 */
using UnityEngine;

public class shifang1 : MonoBehaviour {
	public UILabel txt;//提示框
	public GameObject obj;//小手1
	public GameObject  shou2;
	public SkillManger skill;
	public int  a;
	// Use this for initialization
	void Start () {
			
	}
	
	public void OnClick()
	{
		
		if(a == 0 && GameInfo.m_PlayerInfo.XinShouJiaocheng == 0)
		{
			a++;
			obj.SetActive(false);
			shou2.SetActive(true);
			Pauseclass.inst().SetPause(false);
			skill.IsSkillTwo(this.gameObject);
		}else{
			
			skill.IsSkillTwo(this.gameObject);
			
		}
		
	}
}
