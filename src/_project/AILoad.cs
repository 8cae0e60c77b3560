/*
 * Hands out one lazily created AILoad through inst(); its init method has an empty body.
 */
using UnityEngine;
public class AILoad  {
	  
	public MyFieldReader myfr;

	public AILoad()
	{
	}
	
	public static AILoad aiload = null;
	public static AILoad inst()
	{
		if(aiload == null)
		{
			aiload = new AILoad();
		}
		
		return aiload;
	}
	
	public void init()
	{
	}

}
