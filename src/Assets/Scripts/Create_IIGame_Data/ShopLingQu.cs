/*
 * A click hides this object's parent, which closes the panel that contains it.
 */
using UnityEngine;

public class ShopLingQu : MonoBehaviour {

	public void OnClick(){
		transform.parent.gameObject.SetActive (false);
	}


}
