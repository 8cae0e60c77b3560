/*
 * Refreshes the money display and up to two XinXin displays, skipping any reference left
 * unassigned.
 */
using UnityEngine;

public class MoneyManger : MonoBehaviour {

	public XinXin XinXinClass;
	public glod  QianClass;
	public XinXin XinXinClass2;
	public void SetMoney()
	{
		if(QianClass!=null)
		{
			QianClass.shaxin ();
		}
		if(XinXinClass!=null)
		{
			XinXinClass.SetXinXin ();
		}
		if(XinXinClass2!=null)
		{
			XinXinClass2.SetXinXin ();
		}

	}

}
