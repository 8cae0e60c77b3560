/*
 * A plain record of six string fields, from name and country to two skills and conditions, with no
 * logic.
 */
using UnityEngine;
/// <summary>
/// 武将等级信息
/// </summary>
public struct HeroSkillInfo{
	
	public string Name;

	public string Country;

	public string Bit;

	public string SkillOne;

	public string SkillTwo;

	public string Conditiopns;

}
