/*
 * Receives QuickSDK callbacks and forwards the ones the game acts on. Start registers this object
 * as the SDK listener. A login result updates QuickSDKTools, and on success a purchase that was
 * waiting on login is resumed. A successful payment passes the order's cpOrderId to
 * SellItemIAP_Promo. The other callbacks only log or do nothing.
 */
using UnityEngine;
using quicksdk;


public class EventHandleQSDK : QuickSDKListener
{
	void Start () {
		Debug.Log("Init QuickSDK");
		QuickSDK.getInstance().setListener(this);
	}
   	// Update is called once per frame
   	void Update () {}

	public override void onExitSuccess(){
	}

	public override void onFailed(string message){
	}

	public override void onInitFailed(ErrorMsg message){
		Debug.Log("Init QuickSDK Failed : " + message);
	}

	public override void onInitSuccess(){
		Debug.Log("Init QuickSDK Success");
	}

	public override void onLoginFailed(ErrorMsg errMsg){
		Debug.Log("QuickSDK  onLoginFailed : "+ errMsg);
		QuickSDKTools.setUsrLogin (false);
	}

	public override void onLoginSuccess(UserInfo userInfo){
		Debug.Log("onLoginSuccess -> uid: "+ userInfo.uid + " ,username: "+ 
			userInfo.userName +", msg: "+ userInfo.errMsg);
	
		// UserInf must be set before logInResult, because the resumed buyItem builds its order id
		// from the uid. setUsrLogin(true) must also come first, or buyItem would request a login
		// again.
		QuickSDKTools.Instance.UserInf = userInfo;
		QuickSDKTools.setUsrLogin(true);
		QuickSDKTools.logInResult (true);
	}

	public override void onLogoutSuccess(){
	}

	public override void onPayCancel(PayResult payResult){
		Debug.Log("QuickSDK  onPayCancel : " + payResult);
           //Cancel payment
       }

	public override void onPayFailed(PayResult payResult){
		Debug.Log("QuickSDK  onPayFailed : " + payResult + " : " + payResult.cpOrderId);
	}

	public override void onPaySuccess(PayResult payResult){
		Debug.Log("onPaySuccess:" + payResult.extraParam + 
			"; orderId:"     + payResult.orderId          + 
			"; cpOrderId:"   + payResult.cpOrderId);
		if (SellItemIAP_Promo.Instance != null)
		{
			// cpOrderId has the "uid;productId" form built in QuickSDKTools.buyItem.
			SellItemIAP_Promo.Instance.ProcessPurchaseQSDK(payResult.cpOrderId);
			//QSDK Payment succesfull
           }

       }

	public override void onSucceed(string infos) {
	}

	public override void onSwitchAccountSuccess(UserInfo userInfo){
	}
}
