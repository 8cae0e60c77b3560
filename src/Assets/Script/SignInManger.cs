/*
 * Runs a daily sign-in streak kept in UserInfo under "SingInDay" (last date as a short-date
 * string), "Fulltime" (streak day) and "InitsSignIn". When XinShouJiaocheng is nonzero, Start
 * compares today with the stored date. Exactly one day later shows the panel with the next streak
 * day, the same day does nothing, and anything else resets the streak through DuanQian. Confirming
 * calls SingIn, which stores today and the day, adds that day's gold and stars from the "QIANDAO"
 * table and refreshes the displays. Update repeats the check until the InitsSignIn field reads
 * "false".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SignInManger : MonoBehaviour {
	public glod qian;
	public GameObject tager;
	public GameObject[] SignInObj;
	public GameObject[] tupian;
	public GameObject[] duigou;

	private int SignInDay;
	private string SignInNowDay;
	private string NowSignInDay;
	private string InitsSignIn;
	private System.DateTime dt;
	private System.DateTime nowdt;

	public UIButton QueRen;
	public XinXin xx;
	public XinXin xx1;
	public MianXInShou XinShouJianCheng;
	void Start(){
		signinData.inst ().init ();
		UIEventListener.Get(QueRen.gameObject).onClick = queren;
		// The whole sign-in check is skipped while XinShouJiaocheng is 0.
		if (GameInfo.m_PlayerInfo.XinShouJiaocheng != 0) {
			InitsSignIn = (string)UserInfo.GetInstance ().GetUserInfo ("InitsSignIn", myType.String);
			if (InitsSignIn == "false") {
				SignInNowDay = (string)UserInfo.GetInstance ().GetUserInfo ("SingInDay", myType.String);
				SignInDay = (int)UserInfo.GetInstance ().GetUserInfo ("Fulltime", myType.Int);		
				// Both dates come from short-date strings, so the time of day drops out and the
				// difference is whole days.
				dt = System.Convert.ToDateTime (SignInNowDay);
				NowSignInDay = System.DateTime.Now.ToString ("d");
				nowdt = System.Convert.ToDateTime (NowSignInDay);
				if (nowdt >= dt) {
					string str = (nowdt - dt).ToString ();
					// TimeSpan.ToString gives "1.00:00:00" for exactly one day. With 3/4 stored
					// and 3/5 today the streak continues, but 3/7 gives "3.00:00:00" and resets
					// it.
					if (str == "1.00:00:00") {
						tager.SetActive (true);
						SignInDay += 1;
						// A confirmed day 7 makes the next day 8, which wraps to 1, so SignInObj
						// needs at least 7 entries.
						if (SignInDay >= 8) {//the 8 day is setted 1
							SignInDay = 1;
						}
						for (int i = 0; i < SignInDay; i++) {
							SignInObj [i].SetActive (true);
						}
					} else if (str == "00:00:00") {
						return;
					} else {
						tager.SetActive (true);
						DuanQian ();
					}
				} else {
					tager.SetActive (true);
					DuanQian ();
				}
			} else {
				tager.SetActive (true);
				DuanQian ();
			}
		} 
	}
	public void queren(GameObject go)
	{
		// SignInDay was set by the check in Start or Update, or by DuanQian, before the panel
		// appeared.
		SingIn (SignInDay);	
	}
	public void SingIn(int days)
	{
		UserInfo.GetInstance ().SetUserInfo ("SingInDay", NowSignInDay);
		UserInfo.GetInstance ().SetUserInfo ("Fulltime", days);
		// The day number is the row key: day 3 reads field 1 (gold) and field 2 (stars) of row
		// "3", and both must parse as integers.
		GameInfo.m_PlayerInfo.m_Gold += int.Parse(signinData.inst().GetJinBiData(days));
		GameInfo.m_PlayerInfo.m_Star += int.Parse(signinData.inst().GetXingXingData(days));
		GameInfo.SavePlayerInfo ();
		qian.shaxin ();
		xx.SetXinXin ();
		xx1.SetXinXin ();
		tager.SetActive (false);
	}
	public void DuanQian()
	{
		NowSignInDay = System.DateTime.Now.ToString ("d");
		// Storing yesterday with streak 0 means that confirming today records day 1, and
		// tomorrow's check continues from there.
		UserInfo.GetInstance ().SetUserInfo ("SingInDay", System.DateTime.Now.AddDays (-1).ToString ("d"));
		UserInfo.GetInstance ().SetUserInfo ("Fulltime", 0);
		UserInfo.GetInstance ().SetUserInfo ("InitsSignIn", "false");
		SignInDay = 1;
		SignInObj [0].SetActive (true);
	}
	IEnumerator tishi()
	{
		yield return new WaitForSeconds(1);
	}

	void Update(){
		if (GameInfo.m_PlayerInfo.XinShouJiaocheng != 0) {
			if(InitsSignIn!= "false"){
				XinShouJianCheng.SetGameObj1();
				// The field is re-read only here, so after DuanQian writes "false" the next frame
				// runs the date check once and then stops.
				InitsSignIn = (string)UserInfo.GetInstance ().GetUserInfo ("InitsSignIn", myType.String);
				if(InitsSignIn == "false")
				{
					SignInNowDay = (string)UserInfo.GetInstance().GetUserInfo("SingInDay",myType.String);
					SignInDay =(int) UserInfo.GetInstance().GetUserInfo("Fulltime",myType.Int);		
					dt = System.Convert.ToDateTime(SignInNowDay);
					NowSignInDay = System.DateTime.Now.ToString("d");
					nowdt = System.Convert.ToDateTime(NowSignInDay);
					if(nowdt  >= dt)
					{
						string str = (nowdt - dt).ToString();
						if(str =="1.00:00:00")
						{
							tager.SetActive(true);
							SignInDay += 1;
							if(SignInDay >= 8)//the 8 day is setted 1
							{
								SignInDay = 1; 
							}
							for(int i = 0;i<SignInDay;i++)
							{
								SignInObj[i].SetActive(true);
							}
						}
						else if(str == "00:00:00")
						{
							return;
						}
						else 
						{
							tager.SetActive(true);
							DuanQian();
						}
					}
					else
					{
						tager.SetActive(true);
						DuanQian();
					}
				}
				else
				{
					tager.SetActive(true);
					DuanQian();
				}
			} 
		}
	}
}
/// <summary>
/// Lazily created shared holder for the "QIANDAO" table. init must run before either getter,
/// because myfr is null until then, and each call to init reloads the table.
/// </summary>
public class signinData{
	/// <summary>
	/// singleon
	/// </summary>
	public static signinData singindata = null;
	public static signinData inst()
	{
		if(singindata == null)
		{
			singindata = new signinData();
		}
		return singindata;
	}


	/// <summary>
	/// singleon
	/// </summary>
	public MyFieldReader myfr;
	public void init()
	{
		myfr = new MyFieldReader ();
		myfr.LoadData ("QIANDAO");
	}
	public string GetJinBiData(int id)
	{
		return myfr.GetField (id.ToString ()) [1];
	}
	public string GetXingXingData(int id)
	{
		return myfr.GetField (id.ToString ()) [2];
	}
}
