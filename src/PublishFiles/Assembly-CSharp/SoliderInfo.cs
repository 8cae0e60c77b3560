using UnityEngine;
/// <summary>
/// 小怪详情
/// </summary>
public struct SoliderInfo{
	public string Star;

	public int Hp;

	public int Speed;

	public int ATK;

}
