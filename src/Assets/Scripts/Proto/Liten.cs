using UnityEngine;
public class liten
{
    /// <summary>
    /// 积分道具。君权守卫战小游戏使用
    /// </summary>
	public static void jifen(GameObject go)
    {
    }
}
