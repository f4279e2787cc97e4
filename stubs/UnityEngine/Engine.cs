// A plain stand-in for the Unity engine: its clock, window, application and Resources folder,
// only the members that the game's scripts call. The host (example/) sets the clock and acts on
// what the scripts ask of the application.
using System;
using System.IO;

namespace UnityEngine {
  public static class Time {
    // The length of the current frame in seconds; the host sets it.
    public static float deltaTime;
  }

  public static class Screen {
    // A fixed window.
    public static int width { get { return 800; } }
    public static int height { get { return 600; } }
  }

  public static class Application {
    // The scene that a script asked for, loaded by the host after the OnGUI pass.
    public static string levelToLoad;
    public static bool quitting;

    public static void LoadLevel(string name) {
      levelToLoad = name;
    }

    public static void Quit() {
      quitting = true;
    }
  }

  public static class Resources {
    // The asset of that name from the Resources folder beside the build's output, typed by what
    // its file holds; null where there is none.
    public static Object Load(string path) {
      string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
      string fileName = Path.GetFileName(path);
      if (!Directory.Exists(folder)) {
        return null;
      }
      foreach (string file in Directory.GetFiles(folder, fileName + ".*")) {
        Object asset = null;
        switch (Path.GetExtension(file).ToLowerInvariant()) {
          case ".png":
          asset = new Texture2D();
          break;
          case ".wav":
          asset = new AudioClip();
          break;
          case ".ttf":
          asset = new Font();
          break;
        }
        if (asset != null) {
          asset.name = fileName;
          return asset;
        }
      }
      return null;
    }
  }
}
