// Stand-in for the ad and offer-wall service (ManagerAd, BannerGravity): no ad ever loads and the offer wall's balance is 0.
using System;

public enum BannerGravity { top, center, bottom }

public class ManagerAd
{
    public static bool bLoad;

    public static void Init()
    {
    }

    public static void Release()
    {
    }

    public static void Show_BannerAd(bool show)
    {
    }

    public static void Show_BannerOffer(bool show)
    {
    }

    public static void SetGravity_Ad(BannerGravity gravity)
    {
    }

    public static void SetGravity_Offer(BannerGravity gravity)
    {
    }

    public static void SetAdClickCallBack(MyDelegateType.EventTypeNullArgs onClick)
    {
    }

    public static bool CanGetPoint()
    {
        return false;
    }

    public static void ShowOfferWall(Action onShow, Action onDestroy)
    {
        Console.WriteLine("ManagerAd: no offer wall");
    }

    public static void GetBalance(Action<int> onBalance)
    {
        onBalance(0);
    }

    // With a balance of 0 no points are ever consumed.
    public static void Consume(int points, Action onConsumed)
    {
    }
}
