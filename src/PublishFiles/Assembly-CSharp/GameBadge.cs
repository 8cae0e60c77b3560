/*
 * Serializable so Unity can store three badge strings and an integer star count.
 */
using UnityEngine;
/// <summary>
/// 用来存储当前关卡的奖励
/// </summary>
[System.Serializable]
	public struct GameBadge{
		public string Badge1;

		public string Badge2;

		public string Badge3;

		public int StarNum;
}
