/*
 * Buy buttons for one PropInfo: each parses the prop's price string for one currency, asks
 * PlayerMoneyData.SetReduce to take it, and closes the parent panel only when that returns true.
 */
using UnityEngine;


public class ToolTipButton : MonoBehaviour {
	
	public PropInfo prop;
	/// <summary>
	/// Must be called before any buy button, since each reads prop.
	/// </summary>
	public void SetProp(PropInfo props)
	{
		prop = props;
	}

	//Money购买
	public void OnButtionMoney()
	{
        if (PlayerMoneyData.SetReduce(MoneyType.Money, int.Parse(prop.Money)))
        {
            CloseThePurchase();
        }
        else
        {
        }
	}

	//Tokens购买
	public void OnButtionTokens()
	{
        if (PlayerMoneyData.SetReduce(MoneyType.Tokens, int.Parse(prop.Tokens)))
        {
           
            CloseThePurchase();
        }
        else
        {
       
        }
	}

    //Integral购买
    public void OnButtionIntegral()
    {
        if (PlayerMoneyData.SetReduce(MoneyType.Integral, int.Parse(prop.Integral)))
        {      
            CloseThePurchase();
        }
        else
        {              
        }
    }

    //Gold购买
    public void OnButtionGold()
    {
        if (PlayerMoneyData.SetReduce(MoneyType.Gold, int.Parse(prop.Gold)))
        {
            CloseThePurchase();
        }
        else
        {
        }
    }
	//关闭面板
	public void CloseThePurchase()
	{
		// Hides the parent object, the panel holding these buttons.
		transform.parent.gameObject.SetActive(false);
	}

}
