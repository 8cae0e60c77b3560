/*
 * Purchase confirmation popup: names holds the item number, OK buys the item, and NO restores the
 * shop and hides the popup. The result comes back through ForAndroidScript's PlayerIndexCallback,
 * which is subscribed before buying and removed once the matching item's result is handled.
 */
using UnityEngine;

public class ShopTanBan : MonoBehaviour {

	public UIButton isok;
	public UIButton isno;
	public UILabel label;

	public SixShop shop;

	/// <summary>
	/// Must parse as an int, or IsBuy throws.
	/// </summary>
	public string names = string.Empty;

	private int index;

	// Use this for initialization
	void Start () {
	
	}

	public void OK()
	{
		IsBuy ();
	}


	void _Instance_PlayerIndexCallback (int arg1, bool arg2)
	{
		if (index != arg1)
			return;
		
		if (arg2) {
			int type = 0;
			// Items 1 to 3 add gold and items 4 to 6 add stars; for example, item 2 adds 2000 gold
			// and passes 2000 to shop.Buy, while any other number passes 0.
			switch (arg1)
			{
			case 1:
				type = 500;
				GameInfo.m_PlayerInfo.m_Gold += type;
				break;
			case 2:
				type = 2000;
				GameInfo.m_PlayerInfo.m_Gold += type;
				break;
			case 3:
				type = 9999;
				GameInfo.m_PlayerInfo.m_Gold += type;
				break;
			case 4:
				type = 5;
				GameInfo.m_PlayerInfo.m_Star += type;
				break;
			case 5:
				type = 10;
				GameInfo.m_PlayerInfo.m_Star += type;
				break;
			case 6:
				type = 50;
				GameInfo.m_PlayerInfo.m_Star += type;
				break;
			}
			
			GameBuyOn.BuyOn = false;

			shop.Buy(type);
			shop.huifu();
			gameObject.SetActive(false);
		} else {
			GameBuyOn.BuyOn = false;

			gameObject.SetActive(false);
			shop.BuyNot();
			shop.huifu();
		}
		
		ForAndroidScript._Instance.PlayerIndexCallback -= _Instance_PlayerIndexCallback;
	}

	public void NO()
	{
		shop.huifu();
		gameObject.SetActive(false);
	}

	public void IsBuy(){

		if (GamePid.gamePid == 1)
		{
			if (!GameBuyOn.BuyOn)
			{
				ForAndroidScript._Instance.PlayerIndexCallback += new System.Action<int, bool>(_Instance_PlayerIndexCallback);
				index = int.Parse(names);
				// When gamePid is 1, billing is skipped and the item is granted at once, but only
				// while GameBuyOn.BuyOn is false.
				_Instance_PlayerIndexCallback(index,true);
			}
		}
		else
		{
			ForAndroidScript._Instance.PlayerIndexCallback += new System.Action<int, bool>(_Instance_PlayerIndexCallback);
			index = int.Parse(names);
			ForAndroidScript._Instance.DoBilling(true, true, index);
		}
	}
}
