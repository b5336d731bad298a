using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The shop's in-app purchases. The store answers each request with the product id and whether it
/// was paid; only a paid answer changes anything.
/// </summary>
public class InAppPurchases : MonoBehaviour
{
    public static InAppPurchases Instance;

    public string thousandCoinsProductId = "thousand_coins";
    public string removeAdsProductId = "remove_ads";

    void Awake()
    {
        Instance = this;
    }

    public void PurchaseThousandCoins()
    {
        BillingStore.Purchase(thousandCoinsProductId, OnPurchaseResult);
    }

    public void purchaseRemoveAds()
    {
        BillingStore.Purchase(removeAdsProductId, OnPurchaseResult);
    }

    /// <summary>
    /// Only remove ads can come back from a restore; coins are used up and not restored.
    /// </summary>
    public void RestorePurchases()
    {
        BillingStore.Restore(OnRestoreResult);
    }

    void OnPurchaseResult(string productId, bool isPaid)
    {
        if (!isPaid)
        {
            return;
        }
        if (productId == thousandCoinsProductId)
        {
            PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF, 0) + 1000);
            CoinsFF.Instance.showCoins();
        }
        else if (productId == removeAdsProductId)
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
    }

    void OnRestoreResult(string productId, bool isPaid)
    {
        if (isPaid && productId == removeAdsProductId)
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
    }
}
