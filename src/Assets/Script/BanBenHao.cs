/*
 * Shows the string saved under PlayerPrefs key "BB" on a label, and OnTimes overwrites that saved
 * value.
 */
using UnityEngine;

public class BanBenHao : MonoBehaviour {
	public UILabel label;
	void Start () {
		label.text = PlayerPrefs.GetString ("BB","0.0.0.0");
	}
	
	public void OnTimes()
	{
		PlayerPrefs.SetString ("BB",Time.deltaTime.GetHashCode().ToString ());
	}
}
