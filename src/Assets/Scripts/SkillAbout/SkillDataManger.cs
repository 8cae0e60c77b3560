using UnityEngine;

public class SkillDataManger : MonoBehaviour 
{
	MyFieldReader fr;
	// Use this for initialization
	void Start () 
	{
		fr = new MyFieldReader ();
		fr.LoadData ("LeveUp");
	}
}
