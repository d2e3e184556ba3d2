/*
 * Shows one screen from the list at a time, indexed by sceneId, while AdMob supplies a banner,
 * interstitials and a rewarded video. Start runs Init, which fills four labels from AppConstant
 * and then sets up the ads. NextScreen and PrevScreen keep sceneId within 0 to 5, swap the active
 * screen and move or hide the banner. LoadWeb ends at AppConstant.urlForLoad, after a rewarded
 * video when one is ready.
 */
using UnityEngine;
using System.Collections.Generic;
using admob;

public class ScreenController : MonoBehaviour {
  public UILabel appName;
  public UILabel desctiption;
  public UILabel howToInstall;
  public UILabel howToDownload;
  /// <summary>
  /// Needs at least six entries, since sceneId reaches 5 and indexes this list directly.
  /// </summary>
  public List<GameObject> screens;
  public int sceneId = 0;
  public int adsCalc = 0;

  private Admob ad;

	// Use this for initialization
  void Start () {
    Init();
  }

  public void Init()
  {
    appName.text = AppConstant.appName;
    desctiption.text = AppConstant.desctiption;
    howToInstall.text = AppConstant.howToInstall;
    howToDownload.text = AppConstant.howToDownload;
    initAdmob();
  }

  public void NextScreen()
  {
    ShowInterstitial();
    sceneId++;
    sceneId = Mathf.Min(sceneId, 5);
    // Screen 2 has no banner; screens 0 and 1 place it 70 units higher than later screens.
    if (sceneId != 2)
    {
      if (sceneId < 2)
        ShowBanner(true, -70);
      else
        ShowBanner(true, 0);
    }
    else
      ShowBanner(false);
    screens[sceneId-1].SetActive(false);
    screens[sceneId].SetActive(true);
  }

  public void PrevScreen()
  {
    ShowInterstitial();
    sceneId--;
    sceneId = Mathf.Max(sceneId, 0);
    if (sceneId != 2)
    {
      if (sceneId < 2)
        ShowBanner(true, -70);
      else
        ShowBanner(true, 0);
    }
    else
      ShowBanner(false);
    screens[sceneId+1].SetActive(false);
    screens[sceneId].SetActive(true);
  }


  public void LoadWeb()
  {
    ShowVideo();
  }

  public void initAdmob()
  {
    ad = Admob.Instance();
    ad.initAdmob(AppConstant.bannerAdsID, AppConstant.fullAdsID);
    initInterstitial();
    initVideo();
    ShowBanner(true, -70);
  }

  public void initInterstitial()
  {
      ad.loadInterstitial();
      // Removing before adding keeps a single subscription, because onInterstitialEvent calls this
      // method again after every close.
      ad.interstitialEventHandler -= onInterstitialEvent;
      ad.interstitialEventHandler += onInterstitialEvent;
  }

  public void initVideo()
  {
      ad.loadRewardedVideo(AppConstant.videoAdsID);
      ad.rewardedVideoEventHandler += onRewardedVideoEvent;
  }

  public void ShowBanner(bool show, int y=0)
  {
    if (show)
    {
      // Offsets scale to an 800-unit height with integer math: on a 480x800 screen x is 15, and
      // with offset -70 y is 400 - 70 = 330.
      Admob.Instance().showBannerAbsolute(AdSize.MediumRectangle, 10*Screen.width/320, Screen.height/2+y*Screen.height/800, "defaultBanner");
    }
    else
    {
      Admob.Instance().removeBanner("defaultBanner");
    }
  }

  public void ShowInterstitial()
  {
    adsCalc++;
    // An interstitial is tried on every second navigation; if none is ready that turn is skipped
    // and the count still restarts.
    if (adsCalc==2)
    {
      adsCalc = 0;
      if(Admob.Instance().isInterstitialReady())
      {
        Admob.Instance().showInterstitial();
      }
    }
  }

  public void ShowVideo()
  {
    if (Admob.Instance().isRewardedVideoReady())
    {
      Admob.Instance().showRewardedVideo();
    }
    else
    {
      //初始化等待视频时间长，或网络不好，无法显示；可以直接加载网页
      Application.OpenURL(AppConstant.urlForLoad);
    }
  }

  private void onInterstitialEvent(string eventName, string msg)
  {
      if (eventName == AdmobEvent.onAdClosed)
      {
        initInterstitial();
      }
      
  }

  private void onRewardedVideoEvent(string eventName, string msg)
  {
      if (eventName == AdmobEvent.onAdClosed)
      {
        // This way LoadWeb reaches the URL whether or not a video played.
        Application.OpenURL(AppConstant.urlForLoad);
      }
  }

  void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape) && sceneId!=0)
      PrevScreen();
  }
}
