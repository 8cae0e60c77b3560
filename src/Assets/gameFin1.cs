/*
 * Hides this object on the first game-over event, then unsubscribes so the handler runs only once.
 */
using UnityEngine;

public class gameFin1 : MonoBehaviour {
	public GameObject uitween;
	// Use this for initialization
	void Start () {
		GameEvent.inst ().IsGameOver += gameover;
		
	}
	public void gameover(){
		gameObject.SetActive (false);
		GameEvent.inst ().IsGameOver -= gameover;
	}
	
}
