using UnityEngine;

public class OnLevelButton : MonoBehaviour {

	void Start()
	{

	}
	// Update is called once per frame
	void Update () {
	}
	public void onLevelButton()
	{
		Globe.loadScene (this.gameObject.name);
	}
}
