/*
 * Checks what the two page scripts print when Program drives them. xUnit builds a new test class
 * for each test, so Stage's constructor resets the static plugin, level hook and current script
 * before every test. Seen empties the captured console, runs one action and joins the printed
 * lines with '|'. AdmobDemoTests loads pages as levels, so Program.LoadScene builds each
 * admobdemo.
 */
using System;
using System.IO;
using System.Reflection;
using admob;
using UnityEngine;
using Xunit;

// The engine's and the plugin's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the scripts as example/ does, and reads what the player sees.
public abstract class Stage
{
  protected const string Raised = "Banner defaultBanner at 15,330";
  protected const string Mid = "Banner defaultBanner at 15,400";
  protected const string Removed = "Banner defaultBanner removed";
  protected const string Interstitial = "Interstitial shown";
  protected const string Video = "Rewarded video shown";
  protected static readonly string Opened = "Opened " + AppConstant.urlForLoad;
  readonly StringWriter output = new StringWriter();

  protected Stage()
  {
    // A new run: the plugin starts with no ads loaded and no handlers, and no page is loaded.
    typeof(Admob).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    Application.levelLoaded = null;
    Program.current = null;
    Console.SetOut(output);
  }

  protected string Seen(Action act)
  {
    output.GetStringBuilder().Clear();
    act();
    // Trim drops the last newline, so two printed lines become, for example, "Interstitial
    // shown|Banner defaultBanner removed".
    return output.ToString().Trim().Replace(Environment.NewLine, "|");
  }

  protected string Send(string line) { return Seen(() => Program.Type(line)); }
}

public class ScreenControllerTests : Stage
{
  ScreenController controller = Program.BuildScreens();

  public ScreenControllerTests() { Program.current = controller; }

  string Move(string line)
  {
    string seen = Send(line);
    // After every step exactly one screen must be active, and its index is appended as " / n".
    Assert.Single(controller.screens, s => s.activeSelf);
    return seen + " / " + controller.screens.FindIndex(s => s.activeSelf);
  }

  [Fact]
  public void StartFillsLabelsRaisesBannerAndLoadsAds()
  {
    Assert.Equal(Raised, Send("Start"));
    Assert.Equal(new[] { AppConstant.appName, AppConstant.desctiption, AppConstant.howToInstall, AppConstant.howToDownload },
      new[] { controller.appName.text, controller.desctiption.text, controller.howToInstall.text, controller.howToDownload.text });
    Assert.True(Admob.Instance().isInterstitialReady());
    Assert.True(Admob.Instance().isRewardedVideoReady());
  }

  [Fact]
  public void NextScreenStopsAtFiveMovesBannerAndShowsInterstitialEverySecondMove()
  {
    Send("Start");
    string[] moves = new string[6];
    for (int i = 0; i < 6; i++)
      moves[i] = Move("NextScreen");
    // Moves 1 to 5 step the index up and the sixth stays at 5. Moves 2, 4 and 6 show the
    // interstitial first. The banner is raised on screen 1, removed on screen 2 and at the mid
    // spot from screen 3 on.
    Assert.Equal(new[] { Raised + " / 1", Interstitial + "|" + Removed + " / 2", Mid + " / 3",
      Interstitial + "|" + Mid + " / 4", Mid + " / 5", Interstitial + "|" + Mid + " / 5" }, moves);
  }

  [Fact]
  public void PrevScreenStopsAtZero()
  {
    Send("Start");
    Move("NextScreen");
    Move("NextScreen");
    // The move count carries across directions: these are moves 3 to 5, so the fourth, which
    // reaches screen 0, shows the interstitial.
    Assert.Equal(new[] { Raised + " / 1", Interstitial + "|" + Raised + " / 0", Raised + " / 0" },
      new[] { Move("PrevScreen"), Move("PrevScreen"), Move("PrevScreen") });
  }

  [Fact]
  public void BackKeyGoesBackButNotFromScreenZero()
  {
    Send("Start");
    // Escape on screen 0 prints nothing. Update with no key pressed leaves screen 1 shown. Escape
    // there goes back to 0 and shows the interstitial.
    Assert.Equal(" / 0", Move("Escape"));
    Move("NextScreen");
    Assert.Equal(" / 1", Move("Update"));
    Assert.Equal(Interstitial + "|" + Raised + " / 0", Move("Escape"));
  }

  [Fact]
  public void LoadWebOpensPageWhenVideoClosesOrAtOnceWithoutVideo()
  {
    Send("Start");
    // The video loaded at Start plays, and the page opens after its close event. The shown video
    // is then no longer ready, so the second call opens the page directly.
    Assert.Equal(Video + "|" + Opened, Send("LoadWeb"));
    Assert.Equal(Opened, Send("LoadWeb"));
  }
}

public class AdmobDemoTests : Stage
{
  public AdmobDemoTests() { Application.levelLoaded = Program.LoadScene; }

  admobdemo Page(string name)
  {
    Application.LoadLevel(name);
    return (admobdemo)Program.current;
  }

  [Fact]
  public void StartRemovesOldBannerShowsItWhenAskedAndLabelsPage()
  {
    Assert.Equal("Level 1 loaded|" + Removed + "|" + Raised + "|Page 1: " + AppConstant.appName, Seen(() => Page("1")));
    Assert.True(Admob.Instance().isInterstitialReady());
    // Of pages 2 to 5, only page 3 leaves its label null.
    string[] labels = { AppConstant.desctiption, null, AppConstant.howToInstall, AppConstant.howToDownload };
    for (int page = 2; page <= 5; page++)
      Assert.Equal(labels[page - 2], Page(page.ToString()).lbl.text);
    Page("5").showAds = false;
    Assert.Equal(Removed, Send("Start"));
  }

  [Fact]
  public void NextSceneShowsReadyInterstitialWhenAskedThenLoadsNextLevel()
  {
    Page("1");
    Assert.StartsWith(Interstitial + "|Level 2 loaded", Send("NextScene"));
    Page("2").showInterstitial = false;
    Assert.StartsWith("Level 3 loaded", Send("NextScene"));
  }

  [Fact]
  public void BackLoadsTwoBelowNextLevelButNotFromFirstPage()
  {
    Page("1");
    Assert.Equal("", Send("Escape"));
    Assert.Equal("1", Application.loadedLevelName);
    Page("4");
    // Page 4's nextLevel is "5", so PreScene loads 5 - 2 = 3. On page 3, Escape loads 4 - 2 = 2.
    Assert.StartsWith("Level 3 loaded", Send("PreScene"));
    Assert.StartsWith("Level 2 loaded", Send("Escape"));
  }

  [Fact]
  public void LoadWebPlaysVideoOnlyWhenShowVideo()
  {
    Page("5");
    Page("4");
    admobdemo page5 = Page("5");
    page5.showVideo = false;
    // The video plays only while showVideo is set, and a video that has been shown is not ready
    // for the third call.
    Assert.Equal(Opened, Send("LoadWeb"));
    page5.showVideo = true;
    Assert.Equal(Video + "|" + Opened, Send("LoadWeb"));
    Assert.Equal(Opened, Send("LoadWeb"));
  }

  [Fact]
  public void FailedInterstitialShowsInLabelAndClosedOneLoadsAgain()
  {
    string id = AppConstant.fullAdsID;
    AppConstant.fullAdsID = "";
    try
    {
      UILabel left = Page("1").lbl;
      // The load failure text shows on page 3's label, while page 1's label keeps the app name.
      Assert.Equal("Failed to load: no ad unit id", Page("3").lbl.text);
      Assert.Equal(AppConstant.appName, left.text);
    }
    finally
    {
      // This is restored in finally because AppConstant is static, so later tests would otherwise
      // see the empty id.
      AppConstant.fullAdsID = id;
    }
    Page("1");
    // No next scene is built, so only the closed event can load the interstitial again.
    Application.levelLoaded = null;
    Send("NextScene");
    Assert.True(Admob.Instance().isInterstitialReady());
  }
}
