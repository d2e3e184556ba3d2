/*
 * Runs one page of a walkthrough built as numbered scenes. Start clears any leftover banner, sets
 * up ads and picks the label text from the loaded scene's name. NextScene loads nextLevel, first
 * showing a ready interstitial when showInterstitial is set, while PreScene and Escape go back.
 * The showAds, showInterstitial and showVideo flags switch each ad type on for a scene, and
 * OnDestroy drops the handlers that initAdmob added.
 */
using UnityEngine;
using admob;

public class admobdemo : MonoBehaviour {

  private Admob ad;
  public UILabel lbl;
  public UISprite test;
  public string nextLevel;
  public bool showAds = false;
  public bool showInterstitial = false;
  public bool showVideo = false;
  public int x;
  public int y=0;

	// Use this for initialization
  void Start () {
    Admob.Instance().removeBanner("defaultBanner");
    initAdmob();
    // Scene names other than 1, 2, 4 and 5 leave the label text unchanged.
    switch(Application.loadedLevelName)
    {
      case "1":
      lbl.text = AppConstant.appName;
      
      break;
      case "2":
      lbl.text = AppConstant.desctiption;
      break;
      case "4":
      lbl.text = AppConstant.howToInstall;
      break;
      case "5":
      lbl.text = AppConstant.howToDownload;
      break;
    }
  }

  void NextScene()
  {
    if(Admob.Instance().isInterstitialReady()&&showInterstitial)
    {
      Admob.Instance().showInterstitial();
    }
    Application.LoadLevel(nextLevel);
  }

  public void PreScene()
  {
    // Loads the scene two below nextLevel, so nextLevel "4" loads "2"; a non-numeric nextLevel
    // makes int.Parse throw.
    Application.LoadLevel((int.Parse(nextLevel)-2).ToString());
  }

  void LoadWeb()
  {
    if (Admob.Instance().isRewardedVideoReady() && showVideo)
    {
      Admob.Instance().showRewardedVideo();
    }
    else
    {

      //初始化等待视频时间长，或网络不好，无法显示；可以直接加载网页
      Application.OpenURL(AppConstant.urlForLoad);
    }
  }

  void initAdmob()
  {
    ad = Admob.Instance();
    ad.initAdmob(AppConstant.bannerAdsID, AppConstant.fullAdsID);
    ad.interstitialEventHandler += onInterstitialEvent;
    if (showVideo)
    {
      ad.loadRewardedVideo(AppConstant.videoAdsID);
      ad.rewardedVideoEventHandler += onRewardedVideoEvent;
    }
    if (showAds)
      Admob.Instance().showBannerAbsolute(AdSize.MediumRectangle, 10*Screen.width/320, Screen.height/2+y*Screen.height/800, "defaultBanner");
    // The ad instance is shared across scenes, so a new interstitial is requested only when none
    // is already ready.
    if (!Admob.Instance().isInterstitialReady())
      ad.loadInterstitial();
  }

  // The ad plugin outlives the scene, so its handlers go with this page.
  void OnDestroy()
  {
    ad.interstitialEventHandler -= onInterstitialEvent;
    ad.rewardedVideoEventHandler -= onRewardedVideoEvent;
  }

  void Update()
  {
    // Escape is ignored where nextLevel is "2", where PreScene would otherwise compute scene "0".
    if (Input.GetKeyDown(KeyCode.Escape) && nextLevel!="2")
      PreScene();
  }

  private void onInterstitialEvent(string eventName, string msg)
  {
      if (eventName == AdmobEvent.onAdClosed)
      {

        Admob.Instance().loadInterstitial();
      }
      // A load failure replaces the label text with the plugin's message.
      if (eventName == AdmobEvent.onAdFailedToLoad)
      {

        lbl.text = msg;
      }
  }

  private void onRewardedVideoEvent(string eventName, string msg)
  {
      if (eventName == AdmobEvent.onAdClosed)
      {
        Application.OpenURL(AppConstant.urlForLoad);
      }
  }
}
