/*
 * Activates the child at the scene's level number minus one: "level_03" activates child 2.
 */
using UnityEngine;

public class GameOverxMAP : MonoBehaviour {
	void Start () {
		string[] str;
		str = Application.loadedLevelName.Split("_".ToCharArray());
		int num = int.Parse(str[1]);
		transform.GetChild (num - 1).gameObject.SetActive (true);
	}
}
