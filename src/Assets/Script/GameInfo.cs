/*
 * Loads the player's save once, in the static constructor before first use, and writes it back on
 * demand. The file is PlayerInfo under persistentDataPath on Android and under dataPath elsewhere.
 * A file that fails to deserialize is deleted and replaced by fresh data.
 */
using System;
using UnityEngine;
public static class GameInfo
{ 
    //玩家数据
	
    private static PlayerInfo m_playerInfo;
    //存档路径
    private static string m_path;
    static GameInfo()
    {
			     
			if (Application.platform == RuntimePlatform.Android) // android  
			    m_path = Application.persistentDataPath + "/";  
			else  // mac, pc  
			    m_path = Application.dataPath + "/"; 
			
        if (System.IO.File.Exists(m_path + "PlayerInfo"))
        {
           
                try
                {
                    //反序列化数据
                    byte[] data = System.IO.File.ReadAllBytes(m_path + "PlayerInfo");
                    // The as cast gives null rather than throwing when the data is not a
                    // PlayerInfo, and SavePlayerInfo then does nothing.
                    m_playerInfo = SerializableObject.GetSerializableObject(data) as PlayerInfo;
                }
                catch
                {
                    //读取有误时，删除该文件，并生成新的玩家数据
                    System.IO.File.Delete(m_path + "PlayerInfo");
                    m_playerInfo = new PlayerInfo();
                }
        }
        else
        {
            //当首次读取玩家数据时
            m_playerInfo = new PlayerInfo();
        }
    }
  
    public static PlayerInfo m_PlayerInfo
    {
        get
        {
            return m_playerInfo;
        }
    }
    public static string m_Path
    {
        get
        {
            return m_path;
        }
    }
 
    //保存数据
    public static void SavePlayerInfo()
    {
        if (m_playerInfo != null)
        {
            //玩家信息序列化为byte数组
            byte[] stream = m_playerInfo.GetBytes();
            try
            {
                //写入存档
                System.IO.File.WriteAllBytes(m_path + "PlayerInfo",stream);
            }
            catch
            {
                // Any write error surfaces as this one exception, without the original error as
                // its inner exception.
                throw new Exception("存档失败！");
            }
        }
    }
}
