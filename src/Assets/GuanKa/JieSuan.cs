/*
 * While kashi is set, Update advances a once per frame and shows one of three bit objects at a
 * time; jieshu separately plays uianim forward.
 */
using UnityEngine;

public class JieSuan : MonoBehaviour {
	public GameObject[] bit;
	public UIPlayAnimation uianim;
	public ui_PlayAnimation uisanim;
	public int a;
	public int b;
	public bool kashi;
	public void jieshu(){
		uianim.Play (true,false);
	}
	void Update () {
		if(kashi){
			a=a+1;
			// Frames 1–5 show bit[0], 7–11 bit[1] and 13–17 bit[2]; at a equal to 6 or 12, and
			// from 18 to 40, nothing changes, so the object last shown stays.
			if(a<6){
				if(bit[0].activeSelf==false){
					bit[0].SetActive(true);
					bit[1].SetActive(false);
					bit[2].SetActive(false);
				}
			}else if(a>6 && a<12){
				if(bit[1].activeSelf==false){
					bit[0].SetActive(false);
					bit[1].SetActive(true);
					bit[2].SetActive(false);
				}
			}else if(a>12 && a<18){
				if(bit[2].activeSelf==false){
					bit[0].SetActive(false);
					bit[1].SetActive(false);
					bit[2].SetActive(true);
				}
			}else if(a>40){
				if(bit[0].activeSelf==false){
					bit[0].SetActive(true);
					bit[1].SetActive(false);
					bit[2].SetActive(false);
					// b counts passes: starting from b=0, a is reset once, so two passes run and
					// bit[0] then stays shown.
					b=b+1;
					if(b<2){
						a=0;
					}

				}

			}


		}

	}
}
