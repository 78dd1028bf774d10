// Plain stand-ins for the ad, analytics and billing services: they log what they are asked.
// Ads have a video while videoReady; billing has no store: no local price, and a purchase stays
// unpaid unless a test's own call set paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlobalAdManager
{
    public static readonly GlobalAdManager Instance = new GlobalAdManager();

    public bool videoReady = true;

    public bool hasVideo()
    {
        return videoReady;
    }

    public void showVideoAds(Action onRewarded, string placement)
    {
        Debug.Log("ad: video " + placement);
        if (videoReady)
        {
            onRewarded();
        }
    }

    public void showInterstitial(int type, string placement)
    {
        Debug.Log("ad: interstitial " + placement);
    }

    public void hideBanner()
    {
        Debug.Log("ad: banner hidden");
    }
}

public class AnalyticsManager
{
    public static readonly AnalyticsManager Instance = new AnalyticsManager();

    public void SendEventHit(string name, Dictionary<string, object> values)
    {
        Debug.Log("analytics: " + name);
    }

    public void levelEvent(string name)
    {
        Debug.Log("analytics: " + name);
    }
}

public class BillingManager
{
    public static readonly BillingManager Instance = new BillingManager();

    public bool paid;

    public string localPrice(string productId)
    {
        return null;
    }

    public void purchase(string productId, Action onPaid)
    {
        Debug.Log("billing: " + productId + (paid ? " paid" : " unpaid"));
        if (paid)
        {
            onPaid();
        }
    }
}
