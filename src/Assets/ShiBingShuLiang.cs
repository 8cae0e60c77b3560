/*
 * Shared tally of counts per integer id, created lazily by inst(). Init must run first, and
 * calling it again clears every count. SetAddSBNum adds to an existing total, so adding 3 and then
 * 2 for id 5 gives 5. Reading an absent id throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;
public class ShiBingShuLiang {
	/// <summary>
	/// singleon
	/// </summary>
	public static ShiBingShuLiang SBshuliang = null;
	public static ShiBingShuLiang inst()
	{
		if(SBshuliang == null)
		{
			SBshuliang = new ShiBingShuLiang();
		}
		return SBshuliang;
	}
	public void Init()
	{
		SBNumber = new Dictionary<int,int> ();
		Numx = 0;
	}
	public int Numx;
	public Dictionary<int,int> SBNumber;
	public void SetAddSBNum(int id, int num)
	{
		if (!SBNumber.ContainsKey (id)) {
			SBNumber.Add(id,num);
		} else {
			SBNumber[id] += num;
		}
	}
	public int GetShiBingShuLiang(int id)
	{
		return SBNumber [id];
	}
	public Dictionary<int,int> GetNumList()
	{
		return SBNumber;
	}
}
