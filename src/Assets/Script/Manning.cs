/*
 * Finds the postcard panel on Start and, on click, shows this object's HeroName there.
 */
using UnityEngine;
public class Manning : MonoBehaviour {
	public string HeroName;
	SetPostcard postcard;
	// Use this for initialization
	void Start () {
		postcard = GameObject.Find("Skill UI/Postcard").GetComponent<SetPostcard>();
	}
	public void OnClick () {
		postcard.ShowHero (HeroName);

	}
}
