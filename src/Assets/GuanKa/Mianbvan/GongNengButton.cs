/*
 * A click plays the UIt tween in the reverse direction.
 */
using UnityEngine;

public class GongNengButton : MonoBehaviour {
		 public bool IsUp;
		 public UIPlayTween UIt;
	public void OnClick(){
		UIt.Play (false);
	}
}
