/*
 * Lets another component start the shou1 animation by calling aa.
 */
using UnityEngine;

public class donhua : MonoBehaviour {

	public UIPlayAnimation shou1;//素有
	
	public void aa()
	{
		shou1.Play(true);
	}
}
