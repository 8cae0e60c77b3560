using UnityEngine;
/// <summary>
/// 每一关的过关分数
/// </summary>
[System.Serializable]
public struct LevelScore{
	//对应的星数
	public int Starts;

	//每一关的分数
	public int Point;
}
