/*
 * Shared loader for hero skill data: init loads the table, and GetHeroSkill copies one row's first
 * six fields into a HeroSkillInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroExclusiveSkills  {

	public MyFieldReader fr;
	public List<string> list;
	
	HeroExclusiveSkills(){
		
		fr = new MyFieldReader ();
		list = new List<string> ();
	}
	
	static HeroExclusiveSkills heroSkill = null;
	public static HeroExclusiveSkills inst()
	{
		if(heroSkill == null)
			heroSkill = new HeroExclusiveSkills();
		return heroSkill;
	}
	
	
	// Use this for initialization
	
	public void init () {
		fr.LoadData ("YingxiongSkill");
	}

	#region 返回对应技能属性

	/// <summary>
	/// init must run first. The row is kept in the shared list field and must have at least six
	/// entries, or indexing throws.
	/// </summary>
	public HeroSkillInfo GetHeroSkill(string Name){
		HeroSkillInfo Herolist;
		Herolist = new HeroSkillInfo();
		
		list = fr.GetField(Name);
		Herolist.Name = list[0];
		Herolist.Country = list[1];
		Herolist.Bit = list[2];
		Herolist.SkillOne = list[3];
		Herolist.SkillTwo = list[4];
		Herolist.Conditiopns = list[5];
		
		return Herolist;
	}

	#endregion
}
