using UnityEngine;

public class HeroManger : MonoBehaviour {

	public UISprite Herobit;
	public SkillButtonControl[] skillButtionControl;

	// Use this for initialization
	void Start () {
		Herobit.spriteName = GameSkillInfo.HeroName;
	}
	
	// Update is called once per frame
	void Update () {

	}


}
