/*
 * When clicked, deactivates the libao object, which hides it and its children.
 */
using UnityEngine;

public class CloseLiBao : MonoBehaviour {
	public GameObject libao;
	void OnClick(){
		libao.SetActive(false);
	}
}
