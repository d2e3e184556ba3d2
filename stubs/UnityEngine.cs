// Stand-in for the Unity engine: only the members the scripts call, and the least the host needs to drive them.
using System;
using System.Reflection;

namespace UnityEngine
{
  public class MonoBehaviour
  {
    // Calls the script's method by name, private ones too, as the engine does for Start, Update and button messages.
    public void SendMessage(string methodName)
    {
      MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
      if (method == null)
        Console.WriteLine("SendMessage " + methodName + " has no receiver!");
      else
        method.Invoke(this, null);
    }
  }

  public class GameObject
  {
    public string name;
    public bool activeSelf { get; private set; }

    public GameObject(string name) { this.name = name; }

    public void SetActive(bool value) { activeSelf = value; }
  }

  public static class Mathf
  {
    public static int Min(int a, int b) { return Math.Min(a, b); }
    public static int Max(int a, int b) { return Math.Max(a, b); }
  }

  public static class Screen
  {
    public static int width = 480;
    public static int height = 800;
  }

  public enum KeyCode { None, Escape }

  public static class Input
  {
    // The key the host marks as pressed this frame.
    public static KeyCode keyDown = KeyCode.None;

    public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
  }

  public static class Application
  {
    public static string loadedLevelName = "";
    // The host builds the loaded level's scene here.
    public static Action<string> levelLoaded;

    public static void LoadLevel(string name)
    {
      loadedLevelName = name;
      Console.WriteLine("Level " + name + " loaded");
      levelLoaded?.Invoke(name);
    }

    public static void OpenURL(string url) { Console.WriteLine("Opened " + url); }
  }
}
