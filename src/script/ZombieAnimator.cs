using UnityEngine;

public class ZombieAnimator : MonoBehaviour {
    // An array of sprites to be assigned through the inspector.
    public GameObject[] sprites;
 
    // How many frames to display per second.
    public float framesPerSecond ;
	private float frameCounter;
	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		// Sprite 0 shows while the count is up to 15 and sprite 1 up to 30, then it resets; at 30
		// per second each shows for 0.5 s. sprites needs two entries.
		frameCounter += Time.deltaTime * framesPerSecond;
		if(frameCounter <=15)
		{
			sprites[0].SetActive(true);
			sprites[1].SetActive(false);
		}else if(frameCounter >15 && frameCounter<30)
		{
			sprites[0].SetActive(false);
			sprites[1].SetActive(true);
		}
		else{
			frameCounter = 0;
		}
		
	}
}
