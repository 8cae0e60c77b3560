using UnityEngine;

public class UIplayTweenClass : MonoBehaviour {
	public GameObject JiSuantween;
	// Use this for initialization
	void Start () {
	
	}
	public void SetTweenGo(){
		
		JiSuantween.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
