/*
 * Caches its sprite and label in Awake so SetData can set the fill and the text.
 */
using UnityEngine;

public class PaoPaoControl : MonoBehaviour {
	UISprite bit;
	UILabel txt;
	// Use this for initialization
	void Awake () {
		bit = gameObject.GetComponent<UISprite> ();
		txt = gameObject.GetComponentInChildren<UILabel> ();
	}
	void Start () {

	}
	public void SetData(float f,string t)
	{
		bit.fillAmount = f;
		txt.text = t;
	}
}
