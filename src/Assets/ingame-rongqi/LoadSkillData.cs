/*
 * Lazily created singleton holding skill rows from the "Skill" table, keyed by Name.
 * LoadSkillStart must run before GetSkillInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LoadSkillData{
	private static LoadSkillData _inst = null;
	//属性Dic
	public Dictionary<string, SkillInfo> skillList = new Dictionary<string, SkillInfo>();
	
	public static LoadSkillData inst()
	{
		if(_inst == null)
		{
			_inst = new LoadSkillData();
		}
		return _inst;
	}
	public void LoadSkillStart()
	{
		
		FieldReader Field = new FieldReader();
		Field.LoadData("Skill");
		skillList.Clear();
		foreach(string str in Field.values.Keys)
		{
			SkillInfo list = new SkillInfo();
			list.SkillName = Field.GetField(str,"Name");
			list.Type = Field.GetFieldInt(str,"Type");
			list.SkillIcon = Field.GetField(str,"Sprite");
			list.SkillEffect = Field.GetFieldFloat(str,"Property");
			list.BuffTime = Field.GetFieldFloat(str,"Lifespan");
			list.CoolDown = Field.GetFieldFloat(str,"CoolingTime");
		
			
			// Dictionary.Add throws if two rows share a Name, leaving only the rows read before it
			// in the list.
			skillList.Add(list.SkillName,list);
		}
		
	}
	
	public  SkillInfo GetSkillInfo(string kye)
	{
		// A name that was not loaded throws KeyNotFoundException.
		return skillList[kye];
		
	}
}	
