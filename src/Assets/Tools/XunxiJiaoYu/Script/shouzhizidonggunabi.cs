using UnityEngine;
using System.Collections;

public class shouzhizidonggunabi : MonoBehaviour {
	public GameObject shouzhi;
	// Use this for initialization
	void Start () {
			
	}
	//延时方法
	IEnumerator times()
	{
		// The coroutine ends right after this five-second wait.
		yield return new WaitForSeconds(5f);
	}
}
