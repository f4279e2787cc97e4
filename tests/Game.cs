using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// The game keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the console player as a user does. Each step is a button's label to type,
// or an action that sets the game's state before the next click. A box that pops up on the way is
// closed with [Ok] when the next label is not on the screen.
public class Game : TextReader {
  private Queue<object> steps;
  private StringWriter output = new StringWriter();
  private int read = 0;
  private List<string> screens = new List<string>();
  
  // What the player printed before each line it read.
  public static List<string> Play(params object[] steps) {
    // The box is kept in a static and would otherwise carry over from the previous test.
    UnityMain.messageBox = null;
    Game game = new Game();
    game.steps = new Queue<object>(steps);
    new Player(game, game.output).Run();
    return game.screens;
  }
  
  public static List<string> Buttons(string screen) {
    return new List<string>(screen.Split('\n')).FindAll(line => line.StartsWith("[") && line.EndsWith("]"));
  }
  
  public override string ReadLine() {
    string all = output.ToString();
    // Each screen holds only what was printed since the last read.
    string screen = all.Substring(read);
    read = all.Length;
    screens.Add(screen);
    // Actions run after the screen is taken and before the next label is typed.
    while (steps.Count > 0 && steps.Peek() is Action) {
      ((Action) steps.Dequeue())();
    }
    // Null marks the end of input for a TextReader.
    if (steps.Count == 0) {
      return null;
    }
    string label = (string) steps.Peek();
    // The label stays queued while the box is closed.
    if (!screen.Contains("[" + label + "]") && screen.Contains("[Ok]")) {
      return "Ok";
    }
    return (string) steps.Dequeue();
  }
}
