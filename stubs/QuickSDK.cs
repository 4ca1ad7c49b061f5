// Stand-in for the QuickSDK sign-in and billing SDK (no service here): login signs in a local user,
// and pay answers unpaid unless a test's own call sets answersPaid.
using System;
using UnityEngine;

namespace quicksdk
{
    public class ErrorMsg { public string errMsg; }
    public class UserInfo { public string uid, userName, errMsg; }
    public class PayResult { public string orderId, cpOrderId, extraParam; }

    public class OrderInfo
    {
        public string goodsID, goodsName, goodsDesc, cpOrderID, extrasParams, callbackUrl;
        public int count, amount;
        public double price;
    }

    public class GameRoleInfo
    {
        public string gameRoleBalance, gameRoleID, gameRoleLevel, gameRoleName, partyName, serverID, serverName, vipLevel, roleCreateTime;
    }

    public abstract class QuickSDKListener : MonoBehaviour
    {
        public abstract void onExitSuccess();
        public abstract void onFailed(string message);
        public abstract void onInitFailed(ErrorMsg message);
        public abstract void onInitSuccess();
        public abstract void onLoginFailed(ErrorMsg errMsg);
        public abstract void onLoginSuccess(UserInfo userInfo);
        public abstract void onLogoutSuccess();
        public abstract void onPayCancel(PayResult payResult);
        public abstract void onPayFailed(PayResult payResult);
        public abstract void onPaySuccess(PayResult payResult);
        public abstract void onSucceed(string infos);
        public abstract void onSwitchAccountSuccess(UserInfo userInfo);
    }

    public class QuickSDK
    {
        static readonly QuickSDK instance = new QuickSDK();
        QuickSDKListener listener;
        public bool answersPaid;

        public static QuickSDK getInstance() => instance;

        public void setListener(QuickSDKListener listener)
        {
            this.listener = listener;
            listener.onInitSuccess();
        }

        public void login() => listener.onLoginSuccess(new UserInfo { uid = "local", userName = Environment.UserName, errMsg = "" });

        public void pay(OrderInfo order, GameRoleInfo role)
        {
            PayResult result = new PayResult { orderId = Guid.NewGuid().ToString("N"), cpOrderId = order.cpOrderID, extraParam = order.extrasParams };
            if (answersPaid) listener.onPaySuccess(result);
            else listener.onPayFailed(result);
        }
    }
}
