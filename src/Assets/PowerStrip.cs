/*
 * Shows one slider with a count label, and each frame keeps the label centred between the strip's
 * origin and the slider thumb.
 */
using UnityEngine;

public class PowerStrip : MonoBehaviour {
	public UISlider slider;
	public UILabel tager;
	Transform thumb;
	float num;
	// Use this for initialization
	void Start () {
		tager = GetComponentInChildren<UILabel> ();
		slider = gameObject.GetComponent<UISlider> ();
		thumb = slider.thumb;
		tager.color = Color.black;
	}
	public void SetPowerStrip(float val,int num)
	{
		if(num>=0)
		{
			slider.value = val;
			tager.text = num.ToString();
		}
		// A count of zero passes both checks, so this branch wins with a blank label and an empty
		// slider.
		if(num<=0)
		{
			tager.text = " ";
			slider.value = 0;
		}
	}
	void Update(){
		if (num != slider.value || tager.text == "0") {
			num = slider.value;
			// Half the thumb offset, so with the strip at x 0 and the thumb at x 4 the label sits
			// at x 2.
			float x = thumb.position.x - transform.position.x;
			float y = thumb.position.y;
			float z = thumb.position.z;
			tager.transform.position = new Vector3 (transform.position.x + x / 2, y, z);
			if(tager.text == "0")
			{
				tager.text = string.Empty;
				slider.value = 0;
			}
		}
	}
}
