/*
 * Runs a 28-slot daily check-in panel whose state lives in PlayerPrefs: "OneDay" marks that
 * check-in has started, "SinginTime" holds the last date, "SinginNum" the slot reached and
 * "Shortsign" the skipped days. Start either initialises this through FirstSingin or advances it
 * through SinginUpdate. Both end in GetReward, which draws the slot buttons, highlights the
 * current one and opens the reward popup filled from LoadManger's month card keyed by button name.
 */
using UnityEngine;
using System;
/// <summary>
/// 签到系统
/// </summary>
public class ui_SinginManger : MonoBehaviour {

	public GameObject Tager;
	//总图片
	public GameObject SinginList;
	//每天的签到图片
	public UIButton BuQian;
	//补签按钮
	public GameObject Close;
	//关闭按钮
	private string SinginNowDay;
	//获取记录时间
	private string NowSignInDay;
	//当前签到时间
	private int SinginNum;
	//签到次数
	private string InitSingin;
	//第一次签到
	private int Shortsign;
	//未签到天数
	private DateTime dataTime;
	//记录时间
	private DateTime NowdataTime;
	//当前时间
	public GameObject GetProp;

	public GameObject Prompt;
	//用来提示每天的什么道具
	public UIAtlas atlas;
	// Use this for initialization
	void Start () {
		atlas = Resources.Load("Prefabs/Atlas/BITS",typeof(UIAtlas)) as UIAtlas;
		UIEventListener.Get(Close).onClick = ColseUI;
		string isOneOP = PlayerPrefs.GetString("OneDay", "0");

		if(isOneOP == "0"){
			FirstSingin();
		}
		else{
			//正常签到
			SinginUpdate();
		}
	}

	public void SinginUpdate(){
		SinginNowDay = PlayerPrefs.GetString("SinginTime", "0");
		SinginNum = PlayerPrefs.GetInt("SinginNum", 0);
		// Both dates are cut to the day with ToString("d"), so the difference is whole days:
		// "1.00:00:00" for yesterday, "00:00:00" for today.
		dataTime = Convert.ToDateTime(SinginNowDay);
		NowSignInDay = System.DateTime.Now.ToString("d");
		NowdataTime = Convert.ToDateTime(NowSignInDay);
		if(NowdataTime >= dataTime){
			string t = (NowdataTime - dataTime).ToString();
			if(t == "1.00:00:00"){
				if(SinginNum < 28){
					PlayerPrefs.SetString("SinginTime", NowSignInDay);
					SinginNum++;
					GetReward(SinginNum);
				}
				else {
					FirstSingin();
				}
			}
			else if(t == "00:00:00"){
				GetReward(SinginNum);
			}
			else if(SinginNum < 28){
				ShortSign(t);
				PlayerPrefs.SetString("SinginTime", NowSignInDay);
				SinginNum++;
				GetReward(SinginNum);
			}
			else {
				FirstSingin();
			}
		}
		else{
			FirstSingin();
		}
	}

	/// <summary>
	/// 第一次登陆系统存储参数
	/// </summary>
	public void FirstSingin(){
		NowSignInDay = System.DateTime.Now.ToString("d");
		PlayerPrefs.SetString("SinginTime", NowSignInDay);
		PlayerPrefs.SetInt("SinginNum", 1);
		PlayerPrefs.SetInt("Shortsign", 0);
		PlayerPrefs.SetString("OneDay", "1");
		GetReward(0);

	}

	/// <summary>
	/// days is stored as SinginNum and used as a button index, so FirstSingin's 0 leaves SinginNum
	/// at 0.
	/// </summary>
	private void GetReward(int days){
		Tager.SetActive(true);
		PlayerPrefs.SetInt("SinginNum", days);
		UIButton[] buts = SinginList.transform.GetComponentsInChildren<UIButton>();
		ShowIocn(buts);
		buts[days].defaultColor = Color.blue;
        GetPrompt(buts[days].name);
	}
	/// <summary>
	/// 判断补签天数
	/// </summary>
	/// <param name="num"></param>
	private void ShortSign(string num){
		// For a four-day gap, "4.00:00:00" gives val[0] "4.00", and 4 - 1 adds three skipped days.
		string[] val = num.Split(":".ToCharArray());
		int n = PlayerPrefs.GetInt("Shortsign");
		n = n + (int)float.Parse(val[0]) - 1;
		PlayerPrefs.SetInt("Shortsign", n);
	}
	void Update()
	{
		// Checked every frame: a nonzero skipped count is shown on the make-up button, otherwise
		// it is hidden.
		if(PlayerPrefs.GetInt("Shortsign") != 0)
		{
			UILabel la = BuQian.gameObject.GetComponentInChildren<UILabel>();
			la.text = "补签" + PlayerPrefs.GetInt("Shortsign") + "天\nXX元/次";
		}
		else
		{
			BuQian.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// 界面显示每天可以得到的内容。
	/// </summary>
	/// <param name="obj"></param>
	
	private void ShowIocn(UIButton[] obj){
		for(int i = 0; i < obj.Length ; i++){
			UISprite sprite = obj[i].GetComponentInChildren<UISprite>();
			sprite.atlas = atlas;
			// Names must parse as integers; "7" or "14" get "btn_diamond_nor", others
			// "btn_diamond_dis".
			if(int.Parse(obj[i].gameObject.name) % 7 != 0)
			{
				obj[i].normalSprite = "btn_diamond_dis";
			}
			else
			{
				obj[i].normalSprite = "btn_diamond_nor";
			}
			UILabel la = obj[i].gameObject.GetComponentInChildren<UILabel>();
			la.text = obj[i].gameObject.name;
			UIEventListener.Get(obj[i].gameObject).onPress = ToView;
		}

	}

	public void ToReceive(GameObject go){
		GetProp.SetActive(false);
	}

	public void ToView(GameObject go, bool bools){
		if(bools){
			Prompt.transform.position = go.transform.position;
			Prompt.SetActive(true);
			UILabel[] labels = Prompt.GetComponentsInChildren<UILabel>();
			labels[0].text = LoadManger.inst().GetMonthCard(go.name).Prop1;
			labels[1].text = LoadManger.inst().GetMonthCard(go.name).Prop2;
			labels[2].text = LoadManger.inst().GetMonthCard(go.name).Prop3;
		}
		else{
			Prompt.SetActive(false);
		}
	}

	public void GetPrompt(string keys){
		GetProp.SetActive(true);
		UILabel[] labels = GetProp.GetComponentsInChildren<UILabel>();
		labels[0].text = LoadManger.inst().GetMonthCard(keys).Prop1;
		labels[1].text = LoadManger.inst().GetMonthCard(keys).Prop2;
		labels[2].text = LoadManger.inst().GetMonthCard(keys).Prop3;
		UIEventListener.Get(GetProp.GetComponentInChildren<UIButton>().gameObject).onClick = ToReceive;
	}

	public void ColseUI(GameObject go){
		Tager.SetActive(false);
	}
}
