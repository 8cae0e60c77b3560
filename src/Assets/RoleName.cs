/*
 * Lazily created single instance whose SetRoleName sets the shared player's user name to a fixed
 * string.
 */
using UnityEngine;

public class RoleName {
	private static RoleName rolename = null;
	public static RoleName inst()
	{
		if(rolename == null)
		{
			rolename = new RoleName();
		}
		return rolename;
	}
	public void SetRoleName()
		{
			GameInfo.m_PlayerInfo.m_UserName = "player" ;
		}
}
