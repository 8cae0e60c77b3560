/*
 * OnCueLine shows the assigned Cue object; nothing here hides it again.
 */
using UnityEngine;

public class ToolTip : MonoBehaviour
{

	public GameObject Cue;

	public void OnCueLine()
	{
		Cue.SetActive(true);
	}

}
