using UnityEngine;

public class JiaSuAnimation : MonoBehaviour {

	public GameObject obj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Stop()
	{



		Debug.Log ("asdasdasdsadasdasdasdasdasdassd");


		obj.SetActive (false);
	}
}
