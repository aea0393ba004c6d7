using UnityEngine;
using Billing;

/// <summary>
/// Buys the in-app products through the store. Only a paid purchase is kept as bought in
/// PlayerPrefs and grants its coins.
/// </summary>
public class MyIAPManager : MonoBehaviour
{
    [System.Serializable]
    public class PurchaseID
    {
        public string purchaseID;
    }

    /// <summary>
    /// In the order MyAdsHandler uses: [0] remove ads, [1] unlock all, [2] pack 1, [3] pack 2.
    /// </summary>
    public static PurchaseID[] purchaseIDController =
    {
        new PurchaseID { purchaseID = "remove_ads" },
        new PurchaseID { purchaseID = "unlock_all" },
        new PurchaseID { purchaseID = "coins_pack_1" },
        new PurchaseID { purchaseID = "coins_pack_2" },
    };

    public void BuyProductID(string productId, int coins)
    {
        if (!Store.Purchase(productId))
        {
            Debug.Log("Purchase of " + productId + " was not paid: nothing is granted");
            return;
        }

        PlayerPrefs.SetInt(productId, 1);
        GameManager.Instance.SetCoins(coins);
    }
}
