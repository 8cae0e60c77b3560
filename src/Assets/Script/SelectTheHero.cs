/*
 * Builds the skill list. Start activates SkillUi, loads the "YingxiongSkill" table and finds
 * "UIGrid". Show then adds one "NguiPrefabs/SkillModule" instance per table key. It walks every
 * transform of that instance and fills the children named Name (label text), Sprite (sprite name)
 * and Equip (Manning.HeroName), each with field 0 of that key's row.
 */
using UnityEngine;
using System.Collections.Generic;
public class SelectTheHero : MonoBehaviour {
	public Dictionary<string,HoerSkillInfo> dictionaary;
	//readOnlyScript
	MyFieldReader fr = new MyFieldReader();
	public HoerSkillInfo hoerSkillInfo;
	public GameObject SkillUi;

	// Use this for initialization
	public void init()
	{
		SkillUi.SetActive (true);
			fr.LoadData("YingxiongSkill");
		// GameObject.Find returns only an active object, and Show needs this object to parent the
		// new instances.
		GridObj = GameObject.Find("UIGrid");
	}

	void Start () {
		init ();
		Show ();
	}
	private GameObject GridObj;
	public void Show(){
		foreach (string name in fr.values.Keys) {
			GameObject info = NGUITools.AddChild(GridObj, (GameObject)Resources.Load("NguiPrefabs/SkillModule"));
			Transform[] list = info.transform.GetComponentsInChildren<Transform>();
			foreach(var item in list)
			{
				// The row is fetched again for every transform of the instance, so field indices 0
				// to 5 must exist in each row.
				HeroSkillInfo HeroSKinfo = new HeroSkillInfo();
				HeroSKinfo.Name = fr.GetField(name)[0];
				HeroSKinfo.Country = fr.GetField(name)[1];
				HeroSKinfo.Bit = fr.GetField(name)[2];
				HeroSKinfo.SkillOne = fr.GetField(name)[3];
				HeroSKinfo.SkillTwo = fr.GetField(name)[4];
				HeroSKinfo.Conditiopns = fr.GetField(name)[5];

				switch(item.gameObject.name)
				{
				case "Name":
					UILabel txt = item.GetComponent<UILabel>();
					txt.text = HeroSKinfo.Name;
					break;
				case "Sprite":
					UISprite spri = item.GetComponent<UISprite>();
					spri.spriteName = HeroSKinfo.Name;
					break;
				case "Equip":
					Manning ma = item.GetComponent<Manning>()	;
					ma.HeroName = HeroSKinfo.Name;
					break;
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {

	}

}
