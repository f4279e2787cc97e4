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
    LoadLevel("Main");
    
    string label = null;
    while (!Application.quitting) {
      // The label typed is clicked in the next frame; a later one that draws a button is printed
      GUI.clicked = label;
      bool clicking = label != null;
      label = null;
      Frame();
      if (clicking || GUI.buttons.Count == 0 || Application.quitting) {
        continue;
      }
      
      foreach (string text in GUI.drawn) {
        output.WriteLine(text);
      }
      label = input.ReadLine();
      while (label != null && !GUI.buttons.Contains(label)) {
        output.WriteLine("There is no button [" + label + "].");
        label = input.ReadLine();
      }
      if (label == null) {
        return;
      }
    }
  }
  
  // One frame: every script's Update, then its OnGUI pass. A level that a script asked for
  // replaces the scene after the pass.
  private void Frame() {
    GUI.drawn.Clear();
    GUI.buttons.Clear();
    foreach (MonoBehaviour script in scene) {
      Call(script, "Update");
    }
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
    Camera.main = null;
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
