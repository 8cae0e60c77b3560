/*
 * Lazily created shared instance; IsBuy, IsOk and IsNo have empty bodies.
 */
using UnityEngine;

public class RMB {

	public static RMB rmb = null;

	public static RMB inst()
	{
		if(rmb == null)
			rmb = new RMB ();
		return rmb;
	}

	public void IsBuy(string str){


	}
	
	public void IsOk(){

	}

	public void IsNo(){

	}
}
