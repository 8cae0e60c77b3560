/*
 * Runs a guided sequence. The building colliders start disabled. One button turns them on, shows
 * donghua and starts watching soldier counts. When any building falls below 70 soldiers, the
 * buildings are locked again, trs is shown and the game pauses. The other button hides trs,
 * unlocks the buildings, unpauses, then closes this object two seconds later.
 */
using UnityEngine;
using System.Collections;

public class xinshou : MonoBehaviour {
	public GameObject renwu ;
	public GameObject donghua;
	public UIButton zuihoule;
	public UIButton anniu2;
	public UILabel txt;
	int pressCount ;
	public GameObject One ;
	public GameObject two ;
	public GameObject trs ;
	public BuildControl[] jianzhu  ;
	bool chubing;
// Use this for initialization
	void Start () {
		for( int i = 0 ; i< jianzhu.Length ; i++){
			jianzhu[i].gameObject.collider.enabled = false ;
		}

		UIEventListener.Get (anniu2.gameObject).onClick =UIbuntton2 ;
		UIEventListener.Get (zuihoule.gameObject).onClick = UIbutton;
	}

	public void UIbuntton2(GameObject go){
		for( int i = 0 ; i< jianzhu.Length ; i++){
			jianzhu[i].gameObject.collider.enabled = true ;
		}
		// chubing arms the check in Update, which is the only thing that reads it.
		chubing = true ;
		donghua.SetActive(true);
		two.SetActive(false);
	}
	public void UIbutton(GameObject go){
		donghua.SetActive(true);
		for( int i = 0 ; i< jianzhu.Length ; i++){
			trs.SetActive(false) ;
			jianzhu[i].gameObject.collider.enabled = true ;
		}
		Pauseclass.inst().SetPause(false);
		StartCoroutine(times ()) ;
	} 
	// Update is called once per frame
	void Update () {
		if(chubing){
		for( int i = 0 ; i < jianzhu.Length ; i++){
			// One building under 70 is enough; clearing chubing makes this trigger once for each
			// arming.
			if(jianzhu[i].soilderNum < 70){
					chubing= false ;
					for( int j = 0 ; j < jianzhu.Length ; j++){
						donghua.SetActive(false);
						jianzhu[j].gameObject.collider.enabled = false ;
						trs.SetActive(true) ;
						Pauseclass.inst().SetPause(true);
					}
				}
			}
		}
	}
	public void press(GameObject go ,bool ss){
		if(!ss){
			pressCount++;
			// On the first release, two is hidden and the timed close starts, but only if two is
			// showing; any later release hides this object at once.
			if(pressCount == 1){
				if(two.activeSelf){
					two.SetActive(false) ;
					StartCoroutine(times ()) ;
				}
			}else{
				this.gameObject.SetActive(false) ;
			}
		}
	}
	IEnumerator times(){
		yield return new WaitForSeconds(2);
		donghua.SetActive(false);
		this.gameObject.SetActive(false) ;
	}
}
