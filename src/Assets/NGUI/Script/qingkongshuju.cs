using UnityEngine;

public class qingkongshuju : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayerPrefs.DeleteAll();
		print("asdasdasdasdadasdasdasdsa");
	}

}
