/*
 * Hands out one lazily created AISoilderData through inst(); the class holds no other state.
 */
using UnityEngine;

public class AISoilderData 
{
	public AISoilderData()
	{
	
	}

	private static AISoilderData aiSoilderDtat = null;

	public static AISoilderData inst()
	{
		if(aiSoilderDtat == null)
		{
			aiSoilderDtat = new AISoilderData();
		}
		return aiSoilderDtat;
	}
	
	
}
