/*
 * Each level marker on the level-select map takes its level number from its object name. In Start
 * it checks the saved cleared-level dictionary, keyed "leve_" plus that number. A cleared level
 * shows qizi1 with one lit star per earned star, the next uncleared level shows qizi2 and gets the
 * Guang highlight, and later levels are hidden. LoadLeveData is a shared, lazily created reader
 * over the LvData table.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuanKaInfo : MonoBehaviour {
	//关卡指示图内Star
	public Transform star;
	//关卡指示图内标签内容
	private UILabel label;
	//设置关卡指示图内的星星图片
	private UISprite[] sbit;
	//用于设置每关按键的图片初始为红
	private UIButton button;
	//标记每一关的关卡
	private string m_name=string.Empty;
	//关卡闪烁动画
	private GameObject Guang;
	// Use this for initialization
	void Start () {
		//找到子集中Star
		star=transform.FindChild("Star");
		//找到关卡指示图中的Label
		label=gameObject.GetComponentInChildren<UILabel>();
		//把关卡指示图自己的名字赋予标签
		label.text=gameObject.name;
		//根据Guang找到关卡闪烁图
		Guang=GameObject.Find("Guang");
		//调用TongKuan()
		TongKuan();
	}

	//通关判断函数
	public void TongKuan(){
		//把自己的名称重新赋值(把数值转化为字符串，和游戏字典比较)
			m_name="leve_"+gameObject.name;
		//判断自己是否通关，
		if(GameInfo.m_PlayerInfo.m_GuanKaInfo.ContainsKey(m_name)){
			gameObject.collider.enabled=true;
			//寻找自己的图片组件
			button=gameObject.GetComponent<UIButton>();
			//设置自己的图片
			button.normalSprite="qizi1";
			button.hoverSprite="qizi1";
			button.pressedSprite="qizi1";
		//激活Star
			//从游戏字典中抓取内容，字典中存有分数和星星满了的数量
			LevelScore temp=GameInfo.m_PlayerInfo.m_GuanKaInfo[m_name];
			star.gameObject.SetActive(true);
		//获取所有star中的图片组
		//获取组件的下一级组件的类型
			sbit=star.GetComponentsInChildren<UISprite>();
		//循环对star图片进行设置
			for(int i=0;i<temp.Starts;i++){
			sbit[i].spriteName="xingxing1";
		}
	//如果没有通关
		}else{

			int lenth=GameInfo.m_PlayerInfo.m_GuanKaInfo.Count;
			int gkpaixu=int.Parse(gameObject.name);
			//判断当前就是该关卡
			if(gkpaixu==(lenth+1)){
				// Moves the single object named Guang onto this marker.
				Guang.transform.position=this.transform.position;
				gameObject.collider.enabled=true;
				//寻找自己的图片组件
				button=gameObject.GetComponent<UIButton>();
				//设置自己的图片
				button.normalSprite="qizi2";
				button.hoverSprite="qizi2";
				button.pressedSprite="qizi2";
				//激活Star
				star.gameObject.SetActive(true);
			}else{
				//该关尚未解锁就隐藏了
				gameObject.SetActive(false);

			}

		}

	}

}
#region 供Guanka调用函数的类
//关卡显示类
public class LoadLeveData{
	//建一个关卡解析类的对象
	public MyFieldReader fr;
	//当这个类被实例化时自动加载
	public LoadLeveData(){
		//创建对象
		fr=new MyFieldReader();
		//对象调用加载函数处理
		fr.LoadData("LvData");
	}
	//声明一个关卡显示类的指针
	public static LoadLeveData ld=null;
	//创建一个静态的函数，得到关卡显示类的对象
	public static LoadLeveData inst(){
		// Created on first use, which loads LvData once. Later calls reuse the same instance.
		if(ld==null){
			ld=new LoadLeveData();	
		}
		return ld;
	}

	//把关卡显示对象里面的field(key,字符串)返回
	public List<string> GetList(string ID){
		return fr.GetField(ID);
	}

}


#endregion
