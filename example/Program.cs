/*
 * Runs the game host on the console, reading typed button labels and printing drawn text.
 */
using System;

public static class Program {
  public static void Main() {
    new Player(Console.In, Console.Out).Run();
  }
}
