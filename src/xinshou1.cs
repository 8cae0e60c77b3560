/*
 * Runs the first in-level tutorial as two chains. Button handlers step through hint panels:
 * anniu1, then anniu2, then the first skill button. Update advances step as game state changes:
 * the shield fill appearing, soldiers at bingying dropping below 30, then skillone becoming ready.
 * Each stage shows tishi3, and the last two also pause.
 */
using UnityEngine;
using System.Collections;

public class xinshou1 : MonoBehaviour {
	public GameObject  donghuashou1;
	public UIPlayAnimation donghuashou2;
	public GameObject Donghua;
	
	
	public GameObject tishi1;
	public GameObject tishi2;
	public GameObject tishi3;
	
	public UIButton anniu1;
	public UIButton anniu2;
	public UIButton anniu3;
	public UISprite dadun;
	public BuildControl bingying;
	private int step;
	public UILabel txt;
	
	public SkillButtonControl skillone;
	public GameObject shou1;
	public GameObject shou2;
	public GameObject shou3;
	public UIButton xinshouJn1;//1技能
	public UIButton xinshouJn2;//2技能
	public SkillManger skil;
	public BuildControl bingying1;
	private int shiyonjiasuo;
	
	
	void Start () {
		
		
		xinshouJn2.gameObject.collider.enabled = false;
		
		
		Pauseclass.inst().SetPause(false);
		UIEventListener.Get(anniu1.gameObject).onClick = kaishi;
		
		UIEventListener.Get(anniu2.gameObject).onClick = kaishi1;
		UIEventListener.Get(anniu3.gameObject).onClick = kaishi2;
		UIEventListener.Get(xinshouJn1.gameObject).onClick = ShiFangJiNeng1;
	}
	
	public void ShiFangJiNeng1(GameObject go)
	{
		shou1.SetActive(false);
		shou3.SetActive(true);
	}
	//========================================
	public void kaishi(GameObject go)
	{
		Pauseclass.inst().SetPause(true);
		tishi1.SetActive(false);
		tishi2.SetActive(true);
	}
	//=========================================
	public void kaishi1(GameObject go)
	{
		Pauseclass.inst().SetPause(true);
		tishi2.SetActive(false);
		shou1.SetActive(true);
		
	}
	//=========================================
	public void kaishi2(GameObject go)
	{
		// Counted presses of anniu3. The first resumes play and shows Donghua, and the second
		// unlocks the second skill and shows its hand. The third hides the whole tutorial and
		// resumes play, without raising the counter.
		if(shiyonjiasuo == 0)
		{
			shiyonjiasuo++;
			Pauseclass.inst().SetPause(false);
			tishi3.SetActive(false);
			Donghua.SetActive(true);
		}else if(shiyonjiasuo ==1)
		{
			xinshouJn2.gameObject.collider.enabled = true;
			shiyonjiasuo++;
			tishi3.SetActive(false);
			
			shou2.SetActive(true);
			
		}else if(shiyonjiasuo == 2)
		{
			this.gameObject.SetActive(false);
			Pauseclass.inst().SetPause(false);
		}
		
	}
	//=========================================
	// Update is called once per frame
	void Update () {
		// Checked every frame, so Donghua stays hidden once bingying1 belongs to country 0, even
		// after kaishi2 turns it on.
		if(bingying1.country == 0){
			Donghua.SetActive(false);
		}
		// The step checks run in order within one frame, so several can pass together. Reaching
		// step 3, for example, moves straight on to 4 in that same frame.
		if(dadun.fillAmount>0&&step ==0)
		{
			step++;
			StartCoroutine(dadunjineng());
			shou3.SetActive(false);
		}
		if(step ==1 && bingying.soilderNum < 30)
		{
			step++;
			tishi3.SetActive(true);
			Donghua.SetActive(false);
			txt.text = "主公、请亲自擂鼓助阵！";
			Pauseclass.inst().SetPause(true);
		}
		if( step == 2 && skillone.SkillIsOk)
		{
			step++;
			StartCoroutine(times());
		}
		if(step==3)
		{
			step++;
		}
		
	}
	
	IEnumerator dadunjineng()
	{
		yield return new WaitForSeconds(1f);
		tishi3.SetActive(true);
		
	}
	
	public void press (GameObject go, bool ss) {
		
	}
	IEnumerator times1()
	{
		yield return new WaitForSeconds(2f);//等待两秒
	}
	
	IEnumerator times()
	{
		yield return new WaitForSeconds(3f);
		tishi3.SetActive(true);
		txt.text = "兵法虽好，却有次数限制，主公切莫贪恋!";
		Pauseclass.inst().SetPause(true);
		
		
		
	}
}
