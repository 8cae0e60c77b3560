/*
 * Runs the skill info panel. ShowSkill shows a ShopLeveUp row's cost (column 3), its column-4
 * sprite before '_' and its description (column 5). ShowStar saves player info, then updates the
 * star label and XinXin.
 */
using UnityEngine;
using System.Collections.Generic;

public class JiNengShow : MonoBehaviour {
		public UIButton FanHui;
		public UIButton QuDing;
		//用于显示可以购买技能的数量
		public UILabel Star;
		//显示技能说明文本
		public UILabel ShuoMing;
		//显示技能消耗
		public UILabel Xiaohao;
		//显示技能图
		public UISprite Bit;
		//显示技能刻度信息
		public UISprite tiao;
		//脚本
		public XinXin xinxin;
		public void ShowSkill(List<string> list){
		Xiaohao.text=list[3];
		string[] SpritName=list[4].Split("_".ToCharArray());
		Bit.spriteName=SpritName[0];
		ShuoMing.text=list[5];
	}
	//显示星星数量，传过来的是字符串
	public void ShowStar(string tt){
		GameInfo.SavePlayerInfo();
		Star.text=tt;
					xinxin.SetXinXin();
	}
}
