/*
 * Shows a number as three digit sprites, ones first; for example, 58 shows 8, 5, 0. A zero or
 * negative number hides the object.
 */
using UnityEngine;

public class tilishuzi : MonoBehaviour {
	
	public UI_ShuZiBit[] ShuZi;

	
	// Use this for initialization
	void Start () {
		
	}
	
	public void SetNum(int num){

       

		setnuma (num);

		int num1 = num % 10;
		int num2 = 0;
		int num3 = 0;
		
		if(num >= 10)
		{
			num2 = (num % 100) / 10;
			num3 = (num % 1000) / 100;
		}
		
		ShuZi[0].SetSprite(num1);
		ShuZi[1].SetSprite(num2);
		ShuZi[2].SetSprite(num3);
	}

	public void setnuma(int num)
	{
		if(num <= 0)
		{
			gameObject.SetActive(false);
		}
	}
}
