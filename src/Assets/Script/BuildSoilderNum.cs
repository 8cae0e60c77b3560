/*
 * Shows a number as three digit sprites, from the ones in ShuZi[0] to the hundreds in ShuZi[2], so
 * 345 shows 5, 4 and 3, and larger numbers show only their last three digits.
 */
using UnityEngine;

public class BuildSoilderNum : MonoBehaviour {
	public UI_ShuZiBit[] ShuZi;
	// Use this for initialization
	void Start () {
		setNum(0);
	}
	
	public void setNum(int num)
	{
		int numBit1 = num % 10;
		int numBit2 = 0;
		int numBit3 = 0;
		if(num >= 10)
		{
			numBit2 = (num%100) / 10;
			numBit3 = (num%1000) / 100;
		}
		ShuZi[0].SetSprite(numBit1);
		ShuZi[1].SetSprite(numBit2);
		ShuZi[2].SetSprite(numBit3);
	}
}
