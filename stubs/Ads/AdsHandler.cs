// Stand-in of the ad and analytics services (Google Analytics, Chartboost, Heyzap): it shows nothing and
// only prints, through Debug.Log, what it was asked to do.
using UnityEngine;

public class AdsHandler
{
    static AdsHandler instance;

    public static AdsHandler Instance { get { return instance ?? (instance = new AdsHandler()); } }

    public void LogScreenGoogleAnalytic(string screenName) { Debug.Log("ads: analytics screen " + screenName); }
    public void LogEventGoogleAnalytic(string eventName) { Debug.Log("ads: analytics event " + eventName); }
    public void LoadMoreFun() { Debug.Log("ads: more fun"); }
    public void RateUs() { Debug.Log("ads: rate us"); }
    public void InitializeChartboost() { Debug.Log("ads: initialize Chartboost"); }
    public void ShowHeyzapInterstitial() { Debug.Log("ads: Heyzap interstitial"); }
    public void ShowVideoAd() { Debug.Log("ads: video ad"); }
}
