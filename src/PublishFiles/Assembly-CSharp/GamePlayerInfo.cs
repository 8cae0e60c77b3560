using UnityEngine;
/// <summary>
/// 用来传递英雄结构体的
/// 武将等级
/// </summary>
[System.Serializable]
public struct GamePlayerInfo{
	//玩家名字
	public string PlayerName;

	//用户选择的武将名字
	public string HeroName;
}
