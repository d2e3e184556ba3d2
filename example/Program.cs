// Does the engine's part: builds what a scene holds, sends Start, then sends each typed line as a
// button message; "Escape" presses the back key for one frame and sends Update.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
  public static MonoBehaviour current;

  public static void Main(string[] args)
  {
    ScreenController controller = null;
    if (args.Length > 0 && args[0] == "scenes")
    {
      Application.levelLoaded = LoadScene;
      Application.LoadLevel("1");
    }
    else
    {
      current = controller = BuildScreens();
      controller.SendMessage("Start");
      foreach (UILabel label in new[] { controller.appName, controller.desctiption, controller.howToInstall, controller.howToDownload })
        Console.WriteLine("Label: " + label.text);
    }
    string line;
    while ((line = Console.ReadLine()) != null)
    {
      Type(line.Trim());
      if (controller != null)
        Console.WriteLine("Screen " + controller.screens.FindIndex(s => s.activeSelf) + " shown");
    }
  }

  public static void Type(string line)
  {
    if (line == "Escape")
    {
      Input.keyDown = KeyCode.Escape;
      current.SendMessage("Update");
      Input.keyDown = KeyCode.None;
    }
    else if (line != "")
      current.SendMessage(line);
  }

  // The one-scene app: four labels and six screens, screen 0 shown.
  public static ScreenController BuildScreens()
  {
    ScreenController controller = new ScreenController {
      appName = new UILabel(), desctiption = new UILabel(), howToInstall = new UILabel(), howToDownload = new UILabel(),
      screens = new List<GameObject>()
    };
    for (int i = 0; i < 6; i++)
    {
      controller.screens.Add(new GameObject("Screen" + i));
      controller.screens[i].SetActive(i == 0);
    }
    return controller;
  }

  // Destroys the page before, then builds the page's admobdemo as its scene holds it, and starts it.
  public static void LoadScene(string name)
  {
    current?.SendMessage("OnDestroy");
    int page = int.Parse(name);
    admobdemo demo = new admobdemo {
      lbl = new UILabel(), nextLevel = (page + 1).ToString(),
      showAds = true, showInterstitial = true, showVideo = page == 5, y = -70
    };
    current = demo;
    demo.SendMessage("Start");
    Console.WriteLine("Page " + name + ": " + demo.lbl.text);
  }
}
