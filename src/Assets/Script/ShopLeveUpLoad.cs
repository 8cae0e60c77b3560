/*
 * Lazily created singleton wrapping one MyFieldReader: IsLoad loads the "LeveUp" data into it, and
 * the other methods pass straight through to that reader.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ShopLeveUpLoad {
	public MyFieldReader fr;
	// Use this for initialization
	public ShopLeveUpLoad()
	{
		fr=new MyFieldReader();
	}
	
	public static ShopLeveUpLoad shopleve=null;
	public static ShopLeveUpLoad inst()
	{
		if(shopleve==null)
		{
			shopleve=new ShopLeveUpLoad();	
		}
		return shopleve;
	}
	
	public void IsLoad()
	{
		fr.LoadData ("LeveUp");	
		
	}
	public ArrayList  GetArratList()
	{
		return fr.GetArray();	
	}
	
	public List<string> GetField(string  ID)
	{
		return fr.GetField(ID);	
	}
	
	
	
	public MyFieldReader GetFR()
	{
		return fr;	
	}
}
