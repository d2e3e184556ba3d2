/// <summary>
/// The texts the pages show, the ad unit ids and the download page address.
/// </summary>
public class AppConstant {
  public static string appName = "My App";
  public static string desctiption = "What My App does.";
  public static string howToInstall = "Run the downloaded installer.";
  public static string howToDownload = "Press Download.";
  public static string bannerAdsID = "banner-ad-unit";
  public static string fullAdsID = "interstitial-ad-unit";
  public static string videoAdsID = "rewarded-video-ad-unit";
  public static string urlForLoad = "https://example.com/download";
}
