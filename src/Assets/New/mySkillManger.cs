using UnityEngine;

public class mySkillManger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

/// <summary>
/// Plain data class, not a component; fields have fixed defaults.
/// </summary>
class Player
{


    public string name = "aa";
    public int age = 1;
    public string sex = "难";
}
