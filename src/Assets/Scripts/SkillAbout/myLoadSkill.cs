/*
 * Shared access to the skills table. init must be called before Getlist, which returns the
 * reader's fields for the given id.
 */
using UnityEngine;
using System.Collections.Generic;

public class myLoadSkill {
	public MyFieldReader fr;

	public static myLoadSkill skill = null;
	public static myLoadSkill inst()
	{
		if(skill == null)
			skill = new myLoadSkill();
		return skill;
	}
	
	// Use this for initialization

	public void init () {
		fr = new MyFieldReader ();
		fr.LoadData ("skills");
	}

	public List<string> Getlist(string id)
	{
		return fr.GetField (id);
	}
}
