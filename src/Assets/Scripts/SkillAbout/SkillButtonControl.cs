/*
 * Drives one of two skill buttons, chosen by the object name Skill1 or Skill2. SetSkillInfo reads
 * cooldown, duration, strength and sprite from the skill table and adjusts them by the player's
 * upgrades. SkillEnd disables the button and starts a countdown of the buff time in the label;
 * after that the cooldown fill drains until the button is enabled again. Skill1 also copies its
 * timer and state into SkillTimeOne.
 */
using UnityEngine;

public class SkillButtonControl : MonoBehaviour {

	public  UISprite CDIcon;
	float  Average; 
	float  TimeNow;
	float  CompareTime;

	string  SkillName;
	public bool Release;
	SkillManger sm;
	UIButton Button;

	float  Bufftime;
	float  Cooldown;
	float  Buff;
	public int  IDx;

	float bufftime;
	

	public bool SkillIsOk;

	public UILabel tt;

	public GameObject bita;

	// Use this for initialization
	void Start () {

		Button = GetComponent<UIButton>();
		tt = GetComponentInChildren<UILabel>();
		sm = GameObject.Find ("SkillManger").GetComponent<SkillManger> ();
	}

	public void SetSkillInfo(string skillname)
	{
		Button = GetComponent<UIButton> ();
		tt = GetComponentInChildren<UILabel> ();
		sm = GameObject.Find ("SkillManger").GetComponent<SkillManger> ();
		if(gameObject.name == "Skill1")
		{
			// Table columns are 1 strength, 2 cooldown, 3 duration and 4 sprite name. Upgrades
			// shorten the cooldown and raise strength; for example, SS 5 adds 0.5.
			Cooldown = float.Parse(myLoadSkill.inst().Getlist(skillname)[2]) - GameInfo.m_PlayerInfo.m_SkillOneInfo["CD"];
			Button.normalSprite = myLoadSkill.inst().Getlist(skillname)[4];
			Bufftime = float.Parse(myLoadSkill.inst().Getlist(skillname)[3]) + GameInfo.m_PlayerInfo.m_SkillOneInfo["BUFF"];
			Buff = float.Parse(myLoadSkill.inst().Getlist(skillname)[1]) + GameInfo.m_PlayerInfo.m_SkillOneInfo["SS"]/10f;
			SkillTimeOne.skillBuff = Buff;
		}
		else if(gameObject.name == "Skill2")
		{
			Cooldown = float.Parse(myLoadSkill.inst().Getlist(skillname)[2]) - GameInfo.m_PlayerInfo.m_SkillTwoInfo["CD"];
			Button.normalSprite = myLoadSkill.inst().Getlist(skillname)[4];
			Bufftime = float.Parse(myLoadSkill.inst().Getlist(skillname)[3]);
			Buff = float.Parse(myLoadSkill.inst().Getlist(skillname)[1]) + GameInfo.m_PlayerInfo.m_SkillTwoInfo["DF"];
			SkillTimeTwo.skillBuff = Buff;
		}
		this.SkillName = skillname;
	}

	public void SelectSkill()
	{
		sm.ConfirmSkill (this.SkillName, IDx);
		SkillEnd ();
	}
	
	public void SkillEnd()
	{
		Button.isEnabled = false;
		SkillIsOk = true;
		if(gameObject.name == "Skill1")
		{
			SkillTimeOne.skillTime = Bufftime;
			SkillTimeOne.isok = SkillIsOk;
		}
		// bufftime counts down during the buff, then is reused to count the time elapsed in the
		// cooldown.
		bufftime = Bufftime;
		CDIcon.fillAmount = 1;
		
		// The fill drains by 1/Cooldown per second, so it reaches zero as the cooldown ends; a
		// 10-second cooldown drains 0.1 per second.
		Average = 1 / Cooldown;
		Release = true;
	}

	void FixedUpdate () {

		if (GameTime.Pause)
			return;

		if(SkillIsOk)
		{
			bufftime -= Time.deltaTime * 1;
			if(gameObject.name == "Skill1")
			{
				SkillTimeOne.skillTime = bufftime;
			}
			tt.text = ((int)bufftime).ToString();
		

			if(bufftime <= 0)
			{
				tt.text = string.Empty;
				SkillIsOk = false;
				if(gameObject.name == "Skill1")
				{
					SkillTimeOne.isok = SkillIsOk;
				}
				bufftime = 0;
			}
		}

		else if(Release)
		{
			// Counts up from 0, because the buff phase leaves bufftime at 0.
			bufftime += Time.deltaTime * 1;

			if(bufftime <= Cooldown)
			{
				if(CDIcon.fillAmount > 0)
				{
					CDIcon.fillAmount -= Time.deltaTime * Average;
				}
			}

			else
			{
				CDIcon.fillAmount = 0;
				Release = false;
				Button.isEnabled = true;
			}
		}

	}
}
