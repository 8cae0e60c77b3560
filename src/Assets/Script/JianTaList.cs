/*
 * Loads the Jianta table in init, which must run before GetJianTaList, and turns a row keyed by ID
 * into six floats.
 */
using UnityEngine;
using System.Collections.Generic;

public class JianTaList  {
	public List<float> jtlist;
	public MyFieldReader myfr;
	public static  JianTaList jiantalist = null;

	public static JianTaList inst()
	{
		if (jiantalist == null)
		{
			jiantalist = new JianTaList();
		}
		return jiantalist;
	}
	
	public void init()
	{
		myfr = new MyFieldReader ();
		myfr.LoadData ("Jianta");
	}
	
	public List<float> GetJianTaList( int ID ){
		
		string ids = ID.ToString();
		jtlist = new List<float>();
		// IDs above 3 get an empty list, so callers must check Count before indexing.
		if (ID > 3) {
						return jtlist;
				}
		jtlist.Add (float.Parse(myfr.GetField(ids)[0]));
		jtlist.Add (float.Parse(myfr.GetField(ids)[1]));
		// Column 2 holds two slash-joined values: "1/2" adds 1 and 2 at indexes 2 and 3.
		string[] temp = myfr.GetField(ids)[2].Split ("/".ToCharArray ());
		jtlist.Add (float.Parse(temp[0]));
		jtlist.Add (float.Parse(temp[1]));
		jtlist.Add (float.Parse(myfr.GetField(ids)[3]));
		jtlist.Add (float.Parse(myfr.GetField(ids)[4]));
		return jtlist;
	}
}
