using UnityEngine;

public class TanBan : MonoBehaviour {
	//需要的按键
	public UIButton anniu;
	//动态文本
	public UILabel lex;
	//是
	public UIButton ok;
	//否
	public UIButton x;

}
