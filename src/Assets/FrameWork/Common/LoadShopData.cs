/*
 * Shows the shop panel and fills its grid with one entry per skill from the "Skill" resource,
 * using each skill's level "1" row. Start runs init first, which activates the panel, loads the
 * data, finds the grid object and calls Pauseclass.inst().SetPause(true). It then calls
 * CreateSkillList, which needs both GridObj and the loaded data.
 */
using UnityEngine;
using System.Collections.Generic;


public class LoadShopData : MonoBehaviour
{

	public GameObject ShopUI;

	private GameObject GridObj;

	private FieldReader fr = new FieldReader ();

	string lvl="1";
	//初始化
	public void init()
	{
		ShopUI.SetActive (true);
		fr.LoadData("Skill");
		GridObj=GameObject.Find("UIGrid");
		Pauseclass.inst ().SetPause (true);
	}
	// Use this for initialization
	void Start () {
		init ();
		CreateSkillList ();
	}

	/// <summary>
	/// 生成技能的一个小格
	/// </summary>
	public void CreateSkillList()
	{
		// Each first-column key of the skill table yields one ShopModule prefab instance under the
		// grid, in the dictionary's enumeration order.
		foreach (string temp in fr.values.Keys) 
		{
			GameObject ShopModule=NGUITools.AddChild(GridObj,(GameObject)Resources.Load("NguiPrefabs/ShopModule"));
			// GetComponentsInChildren also returns the module's own transform. Transforms whose
			// names match none of the cases below are left untouched.
			Transform[] TrTemp=ShopModule.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tt in TrTemp)
			{
				// The same field values are read again for every child transform, and the child's
				// name decides which one it uses.
				PropInfo info;
				info.lvl=null;
				info.Type="Skill";
				info.name=fr.GetField(temp,lvl,"Name");
				info.explain=fr.GetField(temp,lvl,"Explain");
				info.Money=fr.GetField(temp,lvl,"Money");
				info.Tokens=fr.GetField(temp,lvl,"Tokens");
				info.Integral=fr.GetField(temp,lvl,"Integral");
				info.sprite=fr.GetField(temp,lvl,"Sprite");
				info.Gold="11111111";
				switch(tt.gameObject.name)
				{
				case "Buy":
					Buying bu=tt.GetComponent<Buying>();
					bu.prop=info;
					break;
				case "Name":
					UILabel La=tt.GetComponent<UILabel>();
					La.text=info.name;
					break;
				case "Gold":
					UILabel Gl=tt.GetComponent<UILabel>();
					// A missing field is null and concatenates as empty text; e.g. Money "6",
					// Tokens "2", Integral "0" give "RMB:6Tokens:2Integral:0".
					Gl.text="RMB:"+info.Money+"Tokens:"+info.Tokens+"Integral:"+info.Integral;
					break;
				case "Explain":
					UILabel  EL=tt.GetComponent<UILabel>();
					EL.text=info.explain;
					break;
				case "Sprite":
					UISprite Sp=tt.GetComponent<UISprite>();
					Sp.spriteName=info.sprite;
					break;
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}

}
