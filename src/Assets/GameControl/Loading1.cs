/*
 * Loads the "UIMain" scene with the same one-second delays as Loading. On Android it first stores
 * an int from a static Java method into GamePid.gamePid.
 */
using UnityEngine;
using System.Collections;

public class Loading1 : MonoBehaviour {

	AsyncOperation async;
	void Awake()
	{
		// Awake runs before Start, so the value is set before loading begins; on other platforms
		// GamePid.gamePid is left unchanged.
		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass jc=new AndroidJavaClass("com.veltatix.sdk.GJ");
			GamePid.gamePid =  jc.CallStatic<int>("getPid");
		}
	}
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(loadSence());
	}
	IEnumerator loadSence()
	{
		yield return new WaitForSeconds(1f);
		async =Application.LoadLevelAsync("UIMain");
		yield return new WaitForSeconds(1f);
		yield return async; 

	}

}
