/*
 * Declares a plain class with empty Start and Update methods.
 */
using UnityEngine;



public class LoadAISoilderData 
{
	
	void Start () 
	{
		
	}

	void Update () {
	
	}
}
