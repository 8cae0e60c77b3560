using UnityEngine;

public class RoleSkillBar : MonoBehaviour {
    
	public UISprite[] SkillBar;
	// Use this for initialization
	void Start () {
		// Replaces slot 1 with its first child's sprite, so SkillBar needs at least two entries.
		SkillBar[1] = SkillBar[1].gameObject.transform.GetChild(0).GetComponent<UISprite>();
		SkillBar[1].spriteName = "dao1";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
