/*
 * Wraps a static in-app purchase plugin for the game: Init subscribes three plugin events once
 * when purchases are enabled in MyGameSetting, and each handler forwards its result to the
 * matching static callback that callers assign, so those callbacks must be set before any
 * transaction ends.
 */
using UnityEngine;

[System.Serializable]
public class MyIap : MonoBehaviour
{
	private static bool bInit = false;
	[System.NonSerialized]
	public static System.Action<string> fun_IapSuccess;
	[System.NonSerialized]
	public static System.Action fun_IapCancel;
	[System.NonSerialized]
	public static System.Action fun_IapFail;
 
	public static void Init(string name,string[] ProductID)
	{
		if (bInit || !MyGameSetting.bIap)
			return;

		// Removing before adding leaves each handler attached exactly once.
		InAppPurchasePlugin.onCompletedTransaction -= onCompletedTransaction;
		InAppPurchasePlugin.onCompletedTransaction += onCompletedTransaction;
		
		InAppPurchasePlugin.onCancelledTransaction -= onCancelledTransaction;
		InAppPurchasePlugin.onCancelledTransaction += onCancelledTransaction;
		
		InAppPurchasePlugin.onFailedTransaction -= onFailedTransaction;
		InAppPurchasePlugin.onFailedTransaction += onFailedTransaction;
	
		bInit = true;
	}
	
	public static void CheckProduct(){
		InAppPurchasePlugin.requestProductData(MyGameSetting.iapName);
	}

	/// <summary>
	/// True only after Init has run and the plugin reports that payments are allowed.
	/// </summary>
	public static bool IsCanUseIAP(){
		return bInit && InAppPurchasePlugin.canMakePayments();
	}
	
	/// <summary>
	/// idx indexes MyGameSetting.iapName, so it must lie within that array.
	/// </summary>
	public static void PurchaseProduct(int idx){
		InAppPurchasePlugin.purchaseProduct(MyGameSetting.iapName[idx]);
	}
	
	public static void onCompletedTransaction(string ID,int Quantity)
	{
		Debug.Log("*onCompletedTransaction - ID = " + ID + ", Quantity = " + Quantity);
		// A completed transaction with a quantity of zero or less is reported as a failure.
		if(Quantity>0)
			fun_IapSuccess(ID);
		else
			fun_IapFail();
	}
	
	public static void onCancelledTransaction(string ID)
	{
		fun_IapCancel();
		Debug.Log("Iap cancel - ID : " + ID);
	}
	
	public static void onFailedTransaction(string ID,string ErrorMsg)
	{
		fun_IapFail();
		Debug.Log("Iap Fail - ID : " + ID + ", msg : " + ErrorMsg);
	}

}
