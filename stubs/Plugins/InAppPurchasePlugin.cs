// Stand-in for the in-app purchase plug-in (InAppPurchasePlugin): no store here, every purchase fails.
using System;

public class InAppPurchasePlugin
{
    public static event Action<string, int> onCompletedTransaction;
    public static event Action<string> onCancelledTransaction;
    public static event Action<string, string> onFailedTransaction;

    // Only a test sets this, to see a completed transaction; nothing in the game or the player does.
    public static bool answerPaid;

    public static void requestProductData(string[] productIds)
    {
    }

    public static bool canMakePayments()
    {
        return true;
    }

    public static void purchaseProduct(string productId)
    {
        if (answerPaid)
            onCompletedTransaction?.Invoke(productId, 1);
        else
            onFailedTransaction?.Invoke(productId, "no store");
    }
}
