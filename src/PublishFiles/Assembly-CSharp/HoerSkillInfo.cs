/*
 * Serializable record pairing a name with two level strings, holding no logic.
 */
using UnityEngine;
/// <summary>
/// 武将等级信息
/// </summary>
[System.Serializable]
public struct  HoerSkillInfo{
	
	public string Name;

	public string LvOne;

	public string LvTwe;

}
