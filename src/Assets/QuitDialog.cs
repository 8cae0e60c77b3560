/*
 * Runs a tweened dialog. OK and Cancel both reverse the tween and destroy the tweened object one
 * second later. onTouch destroys the grandparent object, and onMusicButton follows the toggle,
 * playing at half volume when on.
 */
using UnityEngine;
using System.Collections;

public class QuitDialog : MonoBehaviour {

	public TweenPosition tp;

	void Start () {
	}
	
	void Update () {
	}

	public void onOk(){
		tp.PlayReverse();
		StartCoroutine(close());
	}
	public void onCancel(){
		
		tp.PlayReverse();
		StartCoroutine(close());
	}

	IEnumerator close(){
		yield return new WaitForSeconds(1);
		Destroy(tp.gameObject);
		
	}

	public void onTouch(){
		Destroy(gameObject.transform.parent.parent.gameObject);
	}
	public void onMusicButton(){
		UIToggle toggle = gameObject.GetComponent<UIToggle>();
		if(toggle.value == true){
			AudioListener.pause =false;
			AudioListener.volume = 0.5f;
		}else{
			AudioListener.pause =true;
			AudioListener.volume = 0;
			
		}
	}
}
