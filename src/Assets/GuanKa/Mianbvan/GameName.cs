/*
 * Sets the level title label: a fixed title in leve_1, otherwise GkName.ID from the level panel.
 */
using UnityEngine;
public class GameName : MonoBehaviour {
	public UILabel txt;
		// Use this for initialization
		void Start () {
		if(Application.loadedLevelName=="leve_1"){
			txt.text=@"揭竿而起";
		}else{
			txt.text=GkName.ID;
		}

		  }
}
