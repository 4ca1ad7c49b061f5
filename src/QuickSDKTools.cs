/*
 * Persistent singleton that starts QuickSDK logins and payments and tracks login state across
 * scene loads. buyItem sends a pay request only when the user is logged in. Otherwise it remembers
 * the product id, raises a pending flag and starts a login. When the login callback reports
 * success, logInResult clears the flag and retries buyItem with the remembered id. The static
 * helpers go through the single instance and return false when there is none.
 */
using UnityEngine;
using quicksdk;

public class QuickSDKTools : MonoBehaviour
{
    static QuickSDKTools instance;

    private UserInfo _userInf;
    private bool _usrLogin;
    /// <summary>
    /// Set when a purchase is deferred for login. logInResult clears it before the retry, so a
    /// retry cannot trigger another retry.
    /// </summary>
    private bool _buyItem;

    public UserInfo UserInf
    {
        get { return _userInf; }
        set { _userInf = value; }
    }

    public static void setUsrLogin(bool logIn)
    {
        if (instance) instance._usrLogin = logIn;
    }

    public static bool getUsrLogin()
    {
        if (!instance)
            return false;
        return instance._usrLogin;
    }

    public static QuickSDKTools Instance
    {
        get { return instance; }
    }

    // Awake is always called before any Start functions
    void Awake()
    {
        // A later copy destroys its own GameObject, so the first instance and its login state
        // survive.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    public void Start()
    {
    }

    public static void logInResult(bool result)
    {
        if (instance && result && instance._buyItem)
        {
            instance._buyItem = false;
            instance.buyItem(instance._idItemBuy);
        }
    }

    public void onLogin()
    {
        QuickSDK.getInstance().login();
    }

    /// <summary>
    /// Sends a hardcoded order and role that do not come from the product catalogue.
    /// </summary>
    public void onBuyItem()
    {
        OrderInfo o = new OrderInfo();
        GameRoleInfo g = new GameRoleInfo();

        o.goodsID = "1";
        o.goodsName = "gouyu";
        o.amount = 1;
        o.count = 10;
        o.cpOrderID = "cporderidzzw";
        o.extrasParams = "extparma";
        o.price = 0.1F;
        o.goodsDesc = "10gouyu";

        g.gameRoleBalance = "0";
        g.gameRoleID = "000001";
        g.gameRoleLevel = "1";
        g.gameRoleName = "Real rich";
        g.partyName = "Tong Ji party";
        g.serverID = "1";
        g.serverName = "Mars server";
        g.vipLevel = "1";
        g.roleCreateTime = "roleCreateTime";

        QuickSDK.getInstance().pay(o, g);
    }

    private string _idItemBuy = "";
    public void buyItem(string itemId)
    {
        Debug.Log("Init QSDK buyItem:" + itemId);
        _idItemBuy = itemId;
        if (instance && _usrLogin)
        {
            OrderInfo o = new OrderInfo();
            GameRoleInfo g = new GameRoleInfo();

            CProduct cProductBuy = CListProduct.getProdutById(itemId);
            // An id that is not in the catalogue sends nothing and raises no error.
            if (cProductBuy != null)
            {
                o.goodsID = cProductBuy.Id;
                o.goodsName = cProductBuy.Name;
                o.goodsDesc = cProductBuy.Desc;
                o.count = 1;
                o.amount = 1;
                o.price = cProductBuy.Price;
                o.callbackUrl = "";
                // The order id is "uid;productId"; for example, uid 42 buying coins_2 gives
                // "42;coins_2". onPaySuccess later passes this value to SellItemIAP_Promo.
                o.cpOrderID = _userInf.uid + ";" + cProductBuy.Id;
                
                g.gameRoleBalance = "0";
                g.gameRoleID = "000001";
                g.gameRoleLevel = "1";
                g.gameRoleName = "钱多多";
                g.partyName = "同济会";
                g.serverID = "1";
                g.serverName = "火星服务器";
                g.vipLevel = "1";
                g.roleCreateTime = "roleCreateTime";

                QuickSDK.getInstance().pay(o, g);
            }
        }
        else
        {
            // The user is not logged in, so the purchase is parked and
            // EventHandleQSDK.onLoginSuccess resumes it.
            _buyItem = true;
            onLogin();
        }

    }
}
