using UnityEngine;

public class StartMenuButtonMessage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void onStartGame()
	{
		// GameOverxMAP reads the number after "_", so level scenes keep the "name_number" form.
		Application.LoadLevel ("level_01");
	}
	public void onQuitGame()
	{
		Application.Quit();
	}
	public void onSetting()
	{
	}
}
