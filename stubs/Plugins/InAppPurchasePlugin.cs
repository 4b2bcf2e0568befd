// Stand-in for the in-app purchase plug-in (InAppPurchasePlugin): no store here, every purchase fails.
using System;

public class InAppPurchasePlugin
{
    public static event Action<string, int> onCompletedTransaction;
    public static event Action<string> onCancelledTransaction;
    public static event Action<string, string> onFailedTransaction;

    public static void requestProductData(string[] productIds)
    {
    }

    public static bool canMakePayments()
    {
        return false;
    }

    public static void purchaseProduct(string productId)
    {
        onFailedTransaction?.Invoke(productId, "no store");
    }
}
