/*
 * Fills three skill sprites from the YingxiongSkill table, with a default hero on Start and the
 * chosen hero when ShowHero runs, which also records that choice for the current player.
 */
using UnityEngine;

public class SetPostcard : MonoBehaviour {
	public UISprite[] bit;
	// Use this for initialization
	void Start () {
		MyFieldReader  fr = new MyFieldReader();
		fr.LoadData("YingxiongSkill");
		string heroname = "孙尚香";
		// Fields 2 to 4 of the hero's row name the three sprites.
		bit[0].spriteName = fr.GetField (heroname)[2];
		bit[1].spriteName = fr.GetField (heroname)[3];
		bit[2].spriteName = fr.GetField (heroname)[4];
	}
	public void ShowHero(string name)
	{
		GamePlayerInfo info;
		info.PlayerName = GameInfo.m_PlayerInfo.m_UserName;
		info.HeroName = name;
		// Removing first means Add stores a fresh entry for this player name even when one already
		// exists.
		GameInfo.m_PlayerInfo.m_GamePlayerInfo.Remove (info.PlayerName);
		GameInfo.m_PlayerInfo.m_GamePlayerInfo.Add (info.PlayerName, info);
		MyFieldReader  fr = new MyFieldReader();
		fr.LoadData("YingxiongSkill");
		bit[0].spriteName = fr.GetField (name)[2];
		bit[1].spriteName = fr.GetField (name)[3];
		bit[2].spriteName = fr.GetField (name)[4];
	}
}
