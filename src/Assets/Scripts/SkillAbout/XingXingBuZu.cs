/*
 * Shows a yes/no dialog. Confirming opens the skill and shop panels in turn, and either choice
 * hides the dialog.
 */
using UnityEngine;

public class XingXingBuZu : MonoBehaviour {

	public UIButton IsOk;
	public UIButton IsNo;
	public GameObject ShopObj;
	public GameObject SkillObj;
	public MianUI Uimian;

	// Use this for initialization
	void Start () {

		UIEventListener.Get (IsOk.gameObject).onClick = OnOK;
		UIEventListener.Get (IsNo.gameObject).onClick = OnNo;
	}

	public void OnOK(GameObject go)
	{
		Uimian.GongNengOnClick (SkillObj);
		Uimian.GongNengOnClick (ShopObj);
		gameObject.SetActive (false);
	}

	public void OnNo(GameObject go)
	{
		gameObject.SetActive (false);
	}
}
