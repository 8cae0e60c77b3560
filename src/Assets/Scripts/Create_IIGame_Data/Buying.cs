/*
 * When the buy button is pressed, unpauses the game, shows the shop tooltip's cue and gives this
 * item's prop to each ToolTipButton under the tooltip object.
 */
using UnityEngine;

public class Buying : MonoBehaviour {

	public PropInfo prop;

	private ToolTip Hint; 

	// Use this for initialization
	void Start () {
	    
	}
	
	public void OnBuyButtion () {

		Pauseclass.inst ().SetPause (false);
		Hint = GameObject.Find("Shop UI/Window Panel/ToolTip").GetComponent<ToolTip>();
		Hint.Cue.SetActive(true);
		GameObject TooltipBase = GameObject.Find("Shop UI/Window Panel/ToolTip/ToolTip");
		// GetComponentsInChildren also returns the base object's own Transform, so a ToolTipButton
		// on it gets the prop too.
		Transform[] Transforms = TooltipBase.transform.GetComponentsInChildren<Transform>();
		foreach(Transform trans in Transforms)
		{

			ToolTipButton tooltipbutton = trans.GetComponent<ToolTipButton>();

			if (tooltipbutton != null)
			{
				tooltipbutton.SetProp(prop);
			}
		}
	}
}
