/*
 * A plain record whose nine fields, including Money, Tokens, Integral and Gold, are all strings
 * with no logic.
 */
using UnityEngine;
/// <summary>
/// 玩家道具详情
/// </summary>
public struct PropInfo{
	public string Type;

	public string name;

	public string lvl;

	public string sprite;

	public string explain;

	public string Money;

	public string Tokens;

	public string Integral;

	public string Gold;

}
