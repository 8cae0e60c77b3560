/*
 * Stores a LevelScore per level id in the player info, replacing any earlier score; it changes
 * memory only and does not call GameInfo.SavePlayerInfo.
 */
using UnityEngine;

public class GuanKaGlobalData
{
	protected static GuanKaGlobalData _init = new GuanKaGlobalData();

	public static  GuanKaGlobalData inst(){
		return _init;
	}

	
	public void SetGuankData(string id, LevelScore scoer)
    {
        if (GameInfo.m_PlayerInfo.m_GuanKaInfo.ContainsKey(id))
        {
            GameInfo.m_PlayerInfo.m_GuanKaInfo[id] = scoer;
        }
        else
        {
            GameInfo.m_PlayerInfo.m_GuanKaInfo.Add(id, scoer);
        }
    }

}
