/*
 * Holds one skill entry's ID, sprite name and display name. Start finds the sprite and label that
 * are the first two children of its first child and hides both. SetSKillInfo is empty.
 */
using UnityEngine;

public class SkillList : MonoBehaviour {
    public string SkillID;
    public string SkillSpr;
    public string SkillName;
    public UISprite uisprite;
    public UILabel uilabel;
	// Use this for initialization
	void Start () 
    {

        uisprite = transform.GetChild(0).transform.GetChild(0).GetComponent<UISprite>();
        uilabel = transform.GetChild(0).transform.GetChild(1).GetComponent<UILabel>();
        uisprite.gameObject.SetActive(false);
        uilabel.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    public void SetSKillInfo() 
    {
    }
}
