// Stand-in for the AdMob plugin: no ad service is called; each ad is ready once loaded and closed at once when shown.
using System;

namespace admob
{
  /// <summary>
  /// Here any non-empty id loads at once and only a null or empty id fails, with the failure event
  /// raised before the load call returns, while the real plugin requests ads over the network and
  /// reports the result later.
  /// </summary>
  public delegate void AdmobEventHandler(string eventName, string msg);

  public class AdSize
  {
    public static readonly AdSize MediumRectangle = new AdSize();
  }

  public static class AdmobEvent
  {
    public const string onAdClosed = "onAdClosed";
    public const string onAdFailedToLoad = "onAdFailedToLoad";
  }

  public class Admob
  {
    static Admob instance;
    string interstitialID;
    bool interstitialReady, videoReady;
    public event AdmobEventHandler interstitialEventHandler, rewardedVideoEventHandler;

    public static Admob Instance() { return instance ??= new Admob(); }

    public void initAdmob(string bannerID, string interstitialID) { this.interstitialID = interstitialID; }

    public void showBannerAbsolute(AdSize size, int x, int y, string name) { Console.WriteLine("Banner " + name + " at " + x + "," + y); }

    public void removeBanner(string name) { Console.WriteLine("Banner " + name + " removed"); }

    public void loadInterstitial() { interstitialReady = Load(interstitialID, interstitialEventHandler); }

    public bool isInterstitialReady() { return interstitialReady; }

    public void showInterstitial()
    {
      interstitialReady = false;
      Show("Interstitial", interstitialEventHandler);
    }

    public void loadRewardedVideo(string videoID) { videoReady = Load(videoID, rewardedVideoEventHandler); }

    public bool isRewardedVideoReady() { return videoReady; }

    public void showRewardedVideo()
    {
      videoReady = false;
      Show("Rewarded video", rewardedVideoEventHandler);
    }

    static bool Load(string adUnitID, AdmobEventHandler handler)
    {
      if (!string.IsNullOrEmpty(adUnitID))
        return true;
      handler?.Invoke(AdmobEvent.onAdFailedToLoad, "Failed to load: no ad unit id");
      return false;
    }

    static void Show(string ad, AdmobEventHandler handler)
    {
      Console.WriteLine(ad + " shown");
      handler?.Invoke(AdmobEvent.onAdClosed, "");
    }
  }
}
