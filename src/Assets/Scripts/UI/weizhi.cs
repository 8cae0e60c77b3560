using UnityEngine;

public class weizhi : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.localPosition = new Vector3 (0, 0, 0);
	}
}
