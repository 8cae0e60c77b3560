/*
 * Tutorial button that acts only on its first click, while a is 0. It hides the hand and unpauses,
 * then a coroutine hides anniu, shows two hints a second apart, plays shou2 and pauses again.
 */
using UnityEngine;
using System.Collections;

public class shifang : MonoBehaviour {
	public UILabel txt;//提示框
	public GameObject shou1;//小手
	public GameObject anniu;
	public UIPlayAnimation shou2;
	public int  a;
	// Use this for initialization
	void Start () {
			
	}
	
	public void OnClick()
	{
		if(a == 0)
		{
			a++;
			shou1.SetActive(false);
			Pauseclass.inst().SetPause(false);
			StartCoroutine(isskill1time());
		}		
	}
	
	IEnumerator isskill1time()
	{
		anniu.SetActive(false);
		yield return new WaitForSeconds(1f);
		txt.text = "不好我们即将收到攻击";
		yield return new WaitForSeconds(1f);
		shou2.Play(true);
		txt.text = "使用护盾，点护盾技能，在点击需要保护的兵营"; 
		Pauseclass.inst().SetPause(true);
	}
}
