/*
 * Only holds a starList array of objects, with no behaviour of its own.
 */
using UnityEngine;

public class StarList : MonoBehaviour {
	public GameObject[] starList;
	
}
