/*
 * Builds per-slot keyed totals and AI settings from one row of the QiangDu table. init loads the
 * table, picks the row from the ID, fills info for slots 1 to 4 from shop upgrade entries, and
 * copies row columns into static AILogic fields. GetInfoInt reads the totals back, so init must
 * run before it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QiangDuClass 
{
	public MyFieldReader myfr;
	
	public Dictionary<int,Dictionary<string,float>> info;
	public Dictionary<string,float> dataInfo;
	
	private float num;
	
	private string key = string.Empty;

	public QiangDuClass()
	{
		
	}
	
	public static QiangDuClass JZL = null;
	
	public static QiangDuClass inst()
	{
		if (JZL == null)
		{
			JZL = new QiangDuClass();
		}
		return JZL;
	}
	
	public void init(string ID)
	{
		myfr = new MyFieldReader();
		myfr.LoadData("QiangDu");
		// A fresh info here drops totals from any earlier init call.
		info = new Dictionary<int, Dictionary<string, float>>();
		
		// ID needs at least one underscore: "AI_3" gives row key "3"; with none, str[1] throws.
		string[] str = ID.Split("_".ToCharArray());
		
		initData(str[1]);
		AILogiclist(str[1]);
	}
	
	public void initData(string id)
	{
		// Slots 1 to 4 match columns 1 to 4 of the row.
		for(int i=1;i<5;i++)
		{
			SetJianZhu(id,i);
		}
	}
	
	public List<string> GetjianliData(string id)
	{
		return myfr.GetField(id);
	}
	
	public void AILogiclist(string ID)
	{
		// Columns 5 to 13 and 20 of the row go into static AILogic settings; a non-numeric cell
		// makes Parse throw.
		AILogic.LogicTime = float.Parse(myfr.GetField(ID)[5]);
		
		AILogic.beidongLogic = float.Parse(myfr.GetField(ID)[6]);
		
		AILogic.GongJiYu = int.Parse(myfr.GetField(ID)[7]);
		
		AILogic.JianTa = int.Parse(myfr.GetField(ID)[8]);
		
		AILogic.JianTaShengJi = int.Parse(myfr.GetField(ID)[9]);
		
		AILogic.ZiJiu = int.Parse(myfr.GetField(ID)[10]);
		
		AILogic.Huhuan = int.Parse(myfr.GetField(ID)[11]);
		
		AILogic.TaoPao = int.Parse(myfr.GetField(ID)[12]);
		
		AILogic.JiNeng = int.Parse(myfr.GetField(ID)[13]);
		
		AILogic.ShengJITime = float.Parse(myfr.GetField(ID)[20]);
	}

	public void SetJianZhu(string ID,int con)
	{
		// The column holds three counts split by "/": "2/1/3" takes list entries 0 and 1, then
		// entry 5, then entries 10, 11 and 12.
		string[] str = myfr.GetField(ID)[con].Split("/".ToCharArray());

		int i1 = int.Parse(str[0]);
		int i2 = int.Parse(str[1]);
		int i3 = int.Parse(str[2]);

		for(int i = 0 ;i<i1;i++)
		{
			List<string> list1 = (List<string>)ShopLeveUpLoad.inst().GetArratList()[i];
			SaveData(con,list1);
		}

		for(int i = 0 ;i<i2;i++)
		{
			List<string> list1 = (List<string>)ShopLeveUpLoad.inst().GetArratList()[i+5];
			SaveData(con,list1);
		}

		for(int i = 0 ;i<i3;i++)
		{
			List<string> list1 = (List<string>)ShopLeveUpLoad.inst().GetArratList()[i+10];
			SaveData(con,list1);
		}
	}

	/// <summary>
	/// Saves the data.
	/// </summary>
	public void SaveData(int con,List<string> list)
	{
		// Element 6 of the entry is the key and element 2 its amount; slots outside 1 to 4 are
		// ignored.
		key = list[6];
		num = float.Parse(list[2]);
		switch(con)
		{
		case 1:
			Istype(con,key,num);
			break;
		case 2:
			Istype(con,key,num);
			break;
		case 3:
			Istype(con,key,num);
			break;
		case 4:
			Istype(con,key,num);
			break;
		}
	}

	/// <summary>
	/// Istype the specified con, key and num.
	/// </summary>
	/// <param name="con">Con.</param>
	/// <param name="key">Key.</param>
	/// <param name="num">Number.</param>
	public void Istype(int con ,string key,float num)
	{	
		// Amounts for the same slot and key add up, so two entries of 5 and 3 under one key give
		// 8.
		if(info.ContainsKey(con ))
		{
			if(info[con].ContainsKey(key))
			{
				info[con][key] +=num;
			}else
			{
				info[con].Add(key,num);
			}
		}else
		{
			dataInfo = new Dictionary<string, float>();
			dataInfo.Add(key,num);
			info.Add(con,dataInfo);
		}

	}

	/// <summary>
	/// Gets the info int.
	/// </summary>
	/// <returns>The info int.</returns>
	/// <param name="con">Con.</param>
	/// <param name="str">String.</param>
	public float GetInfoInt (int con ,string str)
	{
		// The slot argument is replaced by 4, so only slot 4 totals are read; a missing slot or
		// key yields 0.
		con = 4;
		if(info.ContainsKey(con) && info[con].ContainsKey(str))
		{
			 return info[con][str];
		}else
		{
			if(str == "FULL" || str == "CD" || str == "LIFE")
			{
				return 0;
			}else
			{
				return 0;
			}
		}
	}

}
