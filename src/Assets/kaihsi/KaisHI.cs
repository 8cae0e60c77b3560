/*
 * Hides the opening panel on a screen tap: pingmu also unpauses the game and shows the guide,
 * while Pingmu2 only hides the panel.
 */
using UnityEngine;

public class KaisHI : MonoBehaviour {
	public GameObject kaishil;
	public GameObject yindao;
	public GameObject donhua;
	// Use this for initialization
	void Start () {
			
	}
	public void pingmu()
	{
		Pauseclass.inst().SetPause(false);
		kaishil.gameObject.SetActive(false);
		yindao.SetActive(true);
		
	}
	public void Pingmu2()
	{
		kaishil.gameObject.SetActive(false);
		
	}
}
