/*
 * Loads the BuildRule table in Init, which must run first, then turns a row looked up by ID as a
 * string into a JZdata by parsing columns 1 to 5.
 */
using UnityEngine;

public class BuildDataManger  {
	public MyFieldReader myfr;
	public static  BuildDataManger  DM = null;
	
	public static BuildDataManger inst()
	{
		if (DM == null)
		{
			DM = new BuildDataManger();
		}
		return DM;
	}
	public void Init()
	{
		myfr = new MyFieldReader ();
		myfr.LoadData ("BuildRule");
	}
	public JZdata GetJianZhuData( int ID ){
		JZdata JZ = new JZdata();
		string ids = ID.ToString();
		JZ.CD = float.Parse(myfr.GetField(ids)[1]);
		JZ.FL = int.Parse(myfr.GetField(ids)[2]);
		JZ.XH = int.Parse(myfr.GetField(ids)[3]);
		JZ.SZ = int.Parse(myfr.GetField(ids)[4]);
		JZ.SZCD = float.Parse(myfr.GetField(ids)[5]);
		return JZ;
	}
}
