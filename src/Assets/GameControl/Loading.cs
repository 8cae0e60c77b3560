/*
 * Waits one second, starts loading the scene named in Globe.loadName asynchronously, waits another
 * second and then waits for the load to finish.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour 
{
	AsyncOperation async;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(loadSence());
	}
	IEnumerator loadSence()
	{
		yield return new WaitForSeconds(1f);
		 async =Application.LoadLevelAsync(Globe.loadName);
		yield return new WaitForSeconds(1f);
		yield return async; 
	}
}
