using UnityEngine;

/// <summary>
/// Records a paid product: the pref named by its id without the underscore (promo_1 -> promo1).
/// </summary>
public class SellItemIAP_Promo : MonoBehaviour
{
    public static SellItemIAP_Promo Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// cpOrderId is "uid;productId", as QuickSDKTools.buyItem builds it.
    /// </summary>
    public void ProcessPurchaseQSDK(string cpOrderId)
    {
        CProduct product = CListProduct.getProdutById(cpOrderId.Substring(cpOrderId.IndexOf(';') + 1));
        if (product != null)
        {
            PlayerPrefs.SetInt(product.Id.Replace("_", ""), 1);
            Debug.Log("Purchased " + product.Id);
        }
    }
}
