using UnityEngine;

public class UnityMessageManger : MonoBehaviour {
	
	
	public const string  PAUSE="Pause";
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void getMessage(string str){
		
		
	}
}
