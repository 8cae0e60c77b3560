using UnityEngine;

public class ForAndroidScript : MonoBehaviour {
	
	private string gameojectName;
	private string callbackFuncName;
	
	void Start()
	{
		Instance = this;
		
		gameojectName = gameObject.name;
		callbackFuncName = "BillingCallback";
	}
	
	
	
	
	/// <summary>
	/// 계금회보
	/// </summary>
	/// <param name="useSms">아니면 true, 계금조회 false</param>
	/// <param name="isRepeated">반복계금 참조, true반부계금, false파반부계금</param>
	/// <param name="billingIndex">계금Index, 계금회조 true반 BillingCallback(string str)의 str가 의 계금회보 이다</param>
	public void DoBilling(bool useSms, bool isRepeated, int billingIndex)
	{
		if ( Application.platform == RuntimePlatform.Android && GamePid.gamePid != 0)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.gamefashion.sdk.GJ");
			jc.CallStatic("UnityDoBilling",useSms, isRepeated, billingIndex, gameojectName, callbackFuncName);
		}
		else
		{
			BillingCallback(billingIndex + "," + "1");
		}
	}
	
	
	public void BillingCallback(string str)
	{
		char[] sep = {','};
		string[] parameter = str.Split(sep);
		int left = System.Convert.ToInt32(parameter[0]);
		int right = System.Convert.ToInt32(parameter[1]);
		bool isOk = false;
		switch (right)
		{
			case 1:			//계금 성공
				isOk = true;
				GameBuyOn.BuyOn = true;
				break;
			case 2:			//계금 실패
			case 3:			//계금 취소
				GameBuyOn.BuyOn = false;
				isOk = false;
				break;

		}

		PlayerIndexCallback.Invoke(left,isOk);
	}
	
	public event System.Action<int,bool> PlayerIndexCallback;

	
	private static ForAndroidScript Instance = null;

	public static ForAndroidScript _Instance
	{
		get {
			return Instance;
		}
	}
}
