using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

// Does the host's part that Unity does for the game: loads a scene, runs its frames, prints what
// an OnGUI pass draws and clicks the button whose label is typed.
public class Player {
  public const float FRAME_TIME = 0.1f;
  
  private TextReader input;
  private TextWriter output;
  private List<MonoBehaviour> scene;
  
  public Player(TextReader input, TextWriter output) {
    this.input = input;
    this.output = output;
  }
  
  public void Run() {
    Time.deltaTime = FRAME_TIME;
    Application.levelToLoad = null;
    Application.quitting = false;
    GUI.clicked = null;
    LoadLevel("Main");
    
    while (true) {
      // Frames until a pass draws a button
      do {
        foreach (MonoBehaviour script in scene) {
          Call(script, "Update");
        }
        Pass();
        if (Application.quitting) {
          return;
        }
      } while (GUI.buttons.Count == 0);
      
      foreach (string text in GUI.drawn) {
        output.WriteLine(text);
      }
      string label = input.ReadLine();
      while (label != null && !GUI.buttons.Contains(label)) {
        output.WriteLine("There is no button [" + label + "].");
        label = input.ReadLine();
      }
      if (label == null) {
        return;
      }
      
      // The click, in the next pass
      GUI.clicked = label;
      Pass();
      if (Application.quitting) {
        return;
      }
    }
  }
  
  // One OnGUI pass; a level that a script asked for replaces the scene after it.
  private void Pass() {
    GUI.drawn.Clear();
    GUI.buttons.Clear();
    foreach (MonoBehaviour script in scene) {
      Call(script, "OnGUI");
    }
    GUI.clicked = null;
    if (Application.levelToLoad != null) {
      LoadLevel(Application.levelToLoad);
      Application.levelToLoad = null;
      GUI.buttons.Clear();
    }
  }
  
  // The first scene is the main camera with the game; the scene "Status" holds the status screen.
  private void LoadLevel(string name) {
    scene = new List<MonoBehaviour>();
    if (name == "Status") {
      scene.Add((MonoBehaviour) new GameObject("Status").AddComponent(typeof(StatusScreen)));
    }
    else {
      GameObject camera = new GameObject("Main Camera");
      Camera.main = (Camera) camera.AddComponent(typeof(Camera));
      scene.Add((MonoBehaviour) camera.AddComponent(typeof(UnityMain)));
    }
    foreach (MonoBehaviour script in scene) {
      Call(script, "Start");
    }
  }
  
  // Unity calls a script's messages by name, private or not.
  private static void Call(MonoBehaviour script, string message) {
    MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    if (method != null) {
      method.Invoke(script, null);
    }
  }
}
