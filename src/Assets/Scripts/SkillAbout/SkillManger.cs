/*
 * Runs the two in-game skills. Skill one speeds up every building in the victory tracker at once.
 * Skill two arms a targeting mode in which the next left click on a purple object named build
 * applies the skill to that building. Each skill has two free uses; after that, each use costs 500
 * gold more than the last, and if the player cannot pay, the game pauses and the shop opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillManger : MonoBehaviour {

	public RaycastHit Hit;
	SkillButtonControl SkillOne;
	SkillButtonControl SkillTwo;

	public string Skillname;
	/// <summary>
	/// Paid uses so far, which set the price.
	/// </summary>
	int skillOneIDx;
	int skillTwoIDx;
	/// <summary>
	/// Free uses left for each skill.
	/// </summary>
	int skillOneID = 2;
	int skillTwoID = 2;
	/// <summary>
	/// Gold price step: the nth paid use costs n times this.
	/// </summary>
	int JiFeiShu = 500;

	public int SkillIDx;
	
	public UISprite HeroIcon;

	public GameObject ReleaseTarget;

	public System.Collections.ArrayList m_RecordSkill = new System.Collections.ArrayList();
	public System.Collections.ArrayList Buildlist = new System.Collections.ArrayList();

	public bool SkillOneIsOK;
	public bool SKillTwoIsOK;

	/// <summary>
	/// Set while skill two waits for its target click.
	/// </summary>
	public bool Confirm;

	public GameObject stop;

	public UIManger uimanger;

	public GameObject shop;

	public UILabel cishu1;
	public UILabel cishu2;

	public UISprite jibi1;
	public UISprite jibi2;

    public GameObject animatorobj;

	// Use this for initial
	void Start () {
		myLoadSkill.inst ().init ();
		stop = GameObject.Find ("UI Root/Camera/Panel/Stop/Image Button");
		uimanger = GameObject.Find ("UIManger").GetComponent<UIManger> ();
		shop = GameObject.Find ("UI Root/Camera/Panel/ZanTing/ZanTing/shop");
		cishu1 = GameObject.Find ("UI Root/Camera/Panel/Skill/cishu1").GetComponent<UILabel>();
		cishu2 = GameObject.Find ("UI Root/Camera/Panel/Skill/cishu2").GetComponent<UILabel>();
		jibi1 = cishu1.transform.FindChild("jib1").GetComponent<UISprite>();
		jibi2 = cishu2.transform.FindChild("jib2").GetComponent<UISprite>();
	    SkillOne = GameObject.Find ("UI Root/Camera/Panel/Skill/Skill1").GetComponent<SkillButtonControl> ();
		SkillTwo = GameObject.Find ("UI Root/Camera/Panel/Skill/Skill2").GetComponent<SkillButtonControl> ();

		UIEventListener.Get (SkillOne.gameObject).onClick = IsSkillOne;
		UIEventListener.Get (SkillTwo.gameObject).onClick = IsSkillTwo;

        // Speed-up effect object, which PlayAnim shows for two seconds.
        animatorobj = Instantiate(Resources.Load("jiasu"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

		ImportSkill ();
	}

	public void ImportSkill()
	{
		SkillOne.SetSkillInfo (GameSkillInfo.SkillOne);
		SkillTwo.SetSkillInfo (GameSkillInfo.SkillTwo);
	}
	
	public void ConfirmSkill(string skillname, int id){
		SkillIDx = id;
		Skillname = skillname;
		Confirm = true;
	}
	
	void Update(){

		if (GameTime.Pause)
			return;

		// Only a hit within 100 units on an object both tagged purple and named build uses up the
		// armed skill; other clicks leave it armed.
		if (Confirm && Input.GetMouseButtonDown (0)) {
			Ray Ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (Ray, out Hit, 100) && Hit.collider.gameObject.tag == "purple" && Hit.collider.gameObject.name == "build") {

					SkillTwo.bita.SetActive(false);
					Confirm = false;
					BuildControl bc = Hit.collider.gameObject.GetComponent<BuildControl> ();
					bc.IsSkillTwo ();
					// Skill two's buff and cooldown start only after the target is chosen.
					SkillTwo.SkillEnd ();
			}
		}

	}

	public void RecordSkillName(string name)
	{
		m_RecordSkill.Add (name);
	}

	public void IsSkillOne(GameObject go)
	{


		if (skillOneID > 0) {
			SkillOne.SkillEnd();
			ReleaseSkill(SkillName.JiaSu);
			skillOneID --;
			if(skillOneID != 0)
			{
				cishu1.text = skillOneID.ToString();
			}
			else
			{
				cishu1.text = JiFeiShu.ToString();
				jibi1.gameObject.SetActive(true);
				
			}
            StartCoroutine(PlayAnim());
			go.GetComponent<UIPlaySound>().Play();
		}
		else {
			skillOneIDx ++;
			// The price is counted before the check. For example, the third paid use costs 3 * 500
			// = 1500 gold, and the label then shows the next price, 2000.
			if(GameInfo.m_PlayerInfo.m_Gold >= skillOneIDx * JiFeiShu)
			{
				StartCoroutine(PlayAnim());
				go.GetComponent<UIPlaySound>().Play();
				GameInfo.m_PlayerInfo.m_Gold -= skillOneIDx * JiFeiShu;
				SkillOne.SkillEnd();
				ReleaseSkill(SkillName.JiaSu);
				cishu1.text = (JiFeiShu * skillOneIDx + JiFeiShu).ToString();
			}
			else
			{
				// Undoes the count so that a failed purchase does not raise the next price.
				skillOneIDx --;
				uimanger.Stop(stop);
				uimanger.StopPanelonClick(shop);
			}

		}

	}
	
	public void IsSkillTwo(GameObject go){
		// Ignores clicks while a target is still pending, so one use is not taken twice.
		if (Confirm == true)		//冻结时间
		{
			return;
		}
		if (skillTwoID > 0) {
			Confirm = true;
			SkillTwo.bita.SetActive(true);
			skillTwoID--;
			if(skillTwoID != 0)
			{
				cishu2.text = skillTwoID.ToString();
			}
			else
			{
				cishu2.text = JiFeiShu.ToString();
				jibi2.gameObject.SetActive(true);
			}
		}
		else {

		skillTwoIDx++;
			if(GameInfo.m_PlayerInfo.m_Gold >= skillTwoIDx * JiFeiShu)
			{
				GameInfo.m_PlayerInfo.m_Gold -= skillTwoIDx * JiFeiShu;
				// Gold is taken when the skill is armed, before a target is picked.
				Confirm = true;
				SkillTwo.bita.SetActive(true);
				cishu2.text = (JiFeiShu * skillTwoIDx + JiFeiShu).ToString();
			}
			else
			{
				skillTwoIDx --;
				uimanger.Stop(stop);
				uimanger.StopPanelonClick(shop);
			}

		}
	}

	public void ReleaseSkill(string skillname)
	{
		switch(skillname)
		{
			case SkillName.JiaSu:
				// Skips keys whose building lookup returns null.
				foreach (int k in VictoryOrDefeat.inst().bclist.Keys) 
				{
					if (VictoryOrDefeat.inst().getBc (k) == null) 
					{
						continue;
					}
					else
					{
						VictoryOrDefeat.inst().getBc(k).IsSkillOne();
					}
				}
				break;
		}
	}
    IEnumerator PlayAnim()
    {
        animatorobj.SetActive(true);
        yield return new WaitForSeconds(2f);
        animatorobj.SetActive(false);
    }

}
