/*
 * Runs a skill-shop grid of 4 rows by 5 columns. init copies each row's child buttons into
 * UIJiNeng, ShowSkillBit paints every cell from the ShopLeveUp list, and Ismy brightens bought
 * skills. Each cell is named "row,col,index", and IsName holds the selected cell's name.
 * m_SkillShopDis is keyed by the row number as text and stores the last bought cell's name. Buying
 * runs left to right along a row. Spent stars move from m_Star to m_spendedStar so a reset can
 * refund them all.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JiNengList : MonoBehaviour {
	public JiNengShow LookSkillInfo;
	//获取四行食物组件（找每个技能行）
	public GameObject[] JiNengArr;
	//4行5列UIButton每行一组信息格
	public UIButton[,] UIJiNeng;
	//购买按键
	public UIButton Buy;
	//重置按键
	public UIButton Chongzhi;
	//判断自己列表里的技能名称是否为第一或者树型1,或者树型2，或者树型3的第一个
	public string IsName;
	//技能条开关
	private List<string> info=new List<string>();
	//重置按钮状态开关
	public bool ChongZhiOFF=true;
	//主界面显示武将列表的对象，用于获得当前背包里的武将
	public GameObject guanka;
	//金币不足提示
	public GameObject tishi;
	//重置技能点确定选项
	public GameObject ChongZhiTiShi;
	// Use this for initialization
	void Awake(){
		
		// Preselects the first cell of row 0, so Buy works before any click.
		IsName="0,0,0";

		
	}
	void init(){
		LookSkillInfo.ShowStar(GameInfo.m_PlayerInfo.m_Star.ToString());
		// Cells are filled in GetComponentsInChildren order, up to 4 rows of 5.
		UIJiNeng=new UIButton[4,5];
		for(int i=0;i<JiNengArr.Length;i++){
			UIButton[] blt=JiNengArr[i].GetComponentsInChildren<UIButton>();
			for(int z=0;z<blt.Length;z++){
				UIJiNeng[i,z]=blt[z];	
			}
		}
		UIEventListener.Get(Buy.gameObject).onClick=GoSkillUp;
		UIEventListener.Get(Chongzhi.gameObject).onClick=ChongZhiASkill;
	}
	void Start () {
		init();
		//显示所有技能图片
		ShowSkillBit();
	}



	//显示技能列表
	private void ShowSkillBit(){
		//查询字典表
		for(int i=0;i<ShopLeveUpLoad.inst().GetArratList().Count;i++){
			//计算行下标
			int GO=i/5;
			//计算列下标
			int COL=i%5;
			// List index i maps to cell (i/5, i%5). For example, index 7 is row 1, column 2.
			info=ShopLeveUpLoad.inst().GetArratList() [i] as List<string>;
			for(int b=0;b<info.Count;b++){
				// The full info[4] name is the locked look. Bought cells use the part before '_'.
				UIJiNeng[GO,COL].normalSprite=info[4];
				UIJiNeng[GO,COL].hoverSprite=info[4];
				UIJiNeng[GO,COL].pressedSprite=info[4];
				//先隐藏刻度信息
				UIJiNeng[GO,COL].transform.FindChild("tiao").gameObject.SetActive(false);	
				// Encodes row, column and list index, such as "1,2,7". SkillBit and GoSkillUp
				// split this back apart.
				UIJiNeng[GO,COL].name=GO.ToString()+","+COL.ToString()+","+i;
				UIEventListener.Get(UIJiNeng[GO,COL].gameObject).onClick=SkillBit;	
			}
		
		}
		//显示刻度信息
		Ismy();
		//默认显示第一个说明信息
				LookSkillInfo.ShowSkill(ShopLeveUpLoad.inst().GetArratList()[0]as List<string>);
	}


	//显示选择技能
	public void SkillBit(GameObject go){
		//查询字典表
		for(int i=0;i<ShopLeveUpLoad.inst().GetArratList().Count;i++){
			//计算行下标
			int GO=i/5;
			//计算列下标
			int COL=i%5;
			info=ShopLeveUpLoad.inst().GetArratList()[i] as List<string>;
			for(int b=0;b<info.Count;b++){
				// Shows the xuanding mark on the clicked cell only and clears it on every other
				// cell.
				if(UIJiNeng[GO,COL].name==go.name){
					//激活当前被选中的技能提示
					UIJiNeng[GO,COL].transform.FindChild("xuanding").gameObject.SetActive(true);
				}else{
					UIJiNeng[GO,COL].transform.FindChild("xuanding").gameObject.SetActive(false);

				}
				
			}
			
		}
		//返回字符串
		IsName = go.name;
		//字符串解析，返回一个用逗号隔开的字符串组
		string[] SpritName=IsName.Split(",".ToCharArray());
		//把第3项返回给读取函数
		LookSkillInfo.ShowSkill(ShopLeveUpLoad.inst().GetField(SpritName[2]));
		
	}
	//购买技能按钮处理
	public void GoSkillUp(GameObject go){
		//字符串解析，返回一个用逗号隔开的字符串组
		string[] SpritName=IsName.Split(",".ToCharArray());
		//判断名称在字典里是否存在
		//1：存在
		if(GameInfo.m_PlayerInfo.m_SkillShopDis.ContainsKey(SpritName[0])){
			//根据键值查询值返回值赋予字符串组
			string[] SPname=GameInfo.m_PlayerInfo.m_SkillShopDis[SpritName[0]].Split(",".ToCharArray());
			//根据键值转化为整形变量
			int GO=int.Parse(SPname[0]);
			//取得列下标
			int COL=int.Parse(SPname[1])+1;
			//根据键值转化为整形变量
			int int01=int.Parse(SPname[2])+1;
			// Only the selected row matters here. The cell after the saved one is bought,
			// whichever cell in the row is selected. For example, saved "1,2,7" gives COL 3 and
			// int01 8, so the target is "1,3,8".
			int int02=int.Parse(SPname[2]);
			string InqueryItem=GO.ToString()+","+COL.ToString()+","+int01.ToString();
			
			//判断是否满级
			if(COL<5){
				//判断是否和界面表中的下标id相同技能id
				if(int01-int02==1){
					//返回当前技能图片的查看信息
					List<string> infon=ShopLeveUpLoad.inst().GetField(int01.ToString());
					//判断星星是否足够
					if(GameInfo.m_PlayerInfo.m_Star>=int.Parse(infon[3])){
						// infon[3] is the star cost. The cell takes its unlocked sprite and shows
						// its tiao bar, except in column 4.
						string[] chick=infon[4].Split("_".ToCharArray());
						UIJiNeng[GO,COL].normalSprite=chick[0];
						UIJiNeng[GO,COL].hoverSprite=chick[0];
						UIJiNeng[GO,COL].pressedSprite=chick[0];
						//显示刻度信息
						if(COL<4){
							UIJiNeng[GO,COL].transform.FindChild("tiao").gameObject.SetActive(true);
						}
						// Records the new last-bought cell, shows it, saves it and moves the cost
						// to m_spendedStar. ShowStar also saves player info.
						GameInfo.m_PlayerInfo.m_SkillShopDis[SpritName[0]]=InqueryItem;
						LookSkillInfo.ShowSkill(ShopLeveUpLoad.inst().GetField(int01.ToString()));
						GameData.inst().SaveData(SpritName[0],infon);
						GameInfo.m_PlayerInfo.m_Star=GameInfo.m_PlayerInfo.m_Star-int.Parse(infon[3]);
						GameInfo.m_PlayerInfo.m_spendedStar=GameInfo.m_PlayerInfo.m_spendedStar+int.Parse(infon[3]);
						LookSkillInfo.ShowStar(GameInfo.m_PlayerInfo.m_Star.ToString());
					}else{
						// Not enough stars opens the tishi prompt.
						StartCoroutine ( times () );
					}
					
				}
			}
		//2:不存在
		}else{
			//如果是每一排的第一个技能
			if(IsName=="0,0,0" ||IsName=="1,0,5"||IsName=="2,0,10"||IsName=="3,0,15"){
				//查询查看信息表，返回技能图的编号
				List<string> infon=ShopLeveUpLoad.inst().GetField(SpritName[2]);
				//判断星星是否足够
				if(GameInfo.m_PlayerInfo.m_Star>=int.Parse(infon[3])){
					//能重置技能
					//可以重置开关
					ChongZhiOFF=false;
					//更改按键状态
					Chongzhi.SetState(UIButtonColor.State.Normal,false);
					Chongzhi.isEnabled =true;
					//获取GO和COL
					int GO= int.Parse(SpritName[0]);
					int COL= int.Parse(SpritName[1]);
					string[] chick=infon[4].Split("_".ToCharArray());
					UIJiNeng[GO,COL].normalSprite=chick[0];
					UIJiNeng[GO,COL].hoverSprite=chick[0];
					UIJiNeng[GO,COL].pressedSprite=chick[0];
					UIJiNeng[GO,COL].transform.FindChild("tiao").gameObject.SetActive(true);
					// Add throws on an existing key, but this branch runs only when the row is
					// absent.
					GameInfo.m_PlayerInfo.m_SkillShopDis.Add(SpritName[0],IsName);
					GameData.inst().SaveData(SpritName[0],infon);
					GameInfo.m_PlayerInfo.m_Star=GameInfo.m_PlayerInfo.m_Star-int.Parse(infon[3]);
					GameInfo.m_PlayerInfo.m_spendedStar=GameInfo.m_PlayerInfo.m_spendedStar+int.Parse(infon[3]);
					LookSkillInfo.ShowStar(GameInfo.m_PlayerInfo.m_Star.ToString());
				
				}else{
					StartCoroutine ( times () );
				}
				
				
			}
		}
	}
	//刷新刻度状态函数
	public void Ismy(){
		// Repaints each bought row from its saved column back to column 0, and enables reset
		// whenever any row was bought.
		foreach(string a in ShopLeveUpLoad.inst().GetFR().values.Keys){
			if(GameInfo.m_PlayerInfo.m_SkillShopDis.ContainsKey(a)){
			string[] chick=GameInfo.m_PlayerInfo.m_SkillShopDis[a].Split(",".ToCharArray());
			int GO= int.Parse(chick[0]);	
			//取得列下标
				int COL= int.Parse(chick[1]);
				// int2 starts one past the saved index and drops before each use. For example,
				// "2,1,11" paints (2,1) from entry 11 and (2,0) from entry 10.
				int int2=int.Parse(chick[2])+1;
				//能重置技能
				//可以重置开关
				ChongZhiOFF=false;
				//更改按键状态
				Chongzhi.SetState(UIButtonColor.State.Normal,false);
				Chongzhi.isEnabled =true;
				for(int j=COL;j>=0;j--){
				int2=int2-1;
				info=ShopLeveUpLoad.inst().GetArratList () [int2] as List<string>;
				string[] chick1=info[4].Split("_".ToCharArray());
				UIJiNeng[GO,j].normalSprite=chick1[0];
				UIJiNeng[GO,j].hoverSprite=chick1[0];
				UIJiNeng[GO,j].pressedSprite=chick1[0];
					if(j<4){
				
				UIJiNeng[GO,j].transform.FindChild("tiao").gameObject.SetActive(true);
					}
			}
		}
		}
	}
	//重置技能按键处理
	public void ChongZhiASkill(GameObject go){
		//该层判断开关是否开启
		if(ChongZhiOFF){
		}else{
			// ChongZhiOFF starts true, so the confirm box opens only after a purchase.
			ChongZhiTiShi.SetActive(true);
		}
		
	}
	//重置技能的对外函数
	public void OnChongZhi(){
		//重置按键开关关闭
		ChongZhiOFF=true;
		//改变按键状态
		Chongzhi.SetState(UIButtonColor.State.Disabled,true);
		Chongzhi.isEnabled =false;
		//清零，字典存储类
		GameInfo.m_PlayerInfo.m_SkillShopDis.Clear();
		//调用文件存储位置传零
		GameData.inst().DataClear();
		//刷新所有技能图片信息
		ShowSkillBit();
		//把所有花费的技能点数还给对方
		GameInfo.m_PlayerInfo.m_Star=GameInfo.m_PlayerInfo.m_Star+GameInfo.m_PlayerInfo.m_spendedStar;
		// Refunds every spent star. For example, 3 left and 7 spent becomes 10 and 0.
		GameInfo.m_PlayerInfo.m_spendedStar=0;
		LookSkillInfo.ShowStar(GameInfo.m_PlayerInfo.m_Star.ToString());
		
	}
	//协程,购买技能点不足
	IEnumerator times(){
		//弹出选择层
		tishi.SetActive(true);
		// The zero-second wait resumes on the next frame. The only effect is opening tishi.
		yield return new WaitForSeconds(0f);
		
	}
}
