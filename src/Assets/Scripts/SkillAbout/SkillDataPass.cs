/*
 * Keeps SkillInfo entries keyed by SkillName in one dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillDataPass  {

	static SkillDataPass inst()
	{
		if (skilldatapass == null)
			skilldatapass = new SkillDataPass ();
		return skilldatapass;
	}

	public Dictionary<string,SkillInfo> skillData = new Dictionary<string, SkillInfo>();
	static SkillDataPass skilldatapass = null;

	public void init()
	{
		skillData.Clear ();
	}

	public void SetSkilldata(SkillInfo skillinfo)
	{
		// A second skill with the same name replaces the first.
		skillData [skillinfo.SkillName] = skillinfo;
	}

	public SkillInfo GetSkillInfo(string SkillName)
	{
		// An unknown name throws KeyNotFoundException.
		return skillData [SkillName];
	}

}
