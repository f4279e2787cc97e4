/*
 * Plays each job through Game.Play and checks the printed screens. screens[0] is the start screen,
 * and each later entry is what the next frame printed after a typed label, so a step's result sits
 * one index past it. An Action step runs while the game waits for input and adds no screen. A box
 * closed with an automatic Ok does add one, so tests whose path may raise boxes read the last
 * screens by count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Each job as a user plays it: typed labels in, printed screens out.
public class JobTests {
  /// <summary>
  /// The buttons of the start screen; TheGameStartsOnDayOne looks for each as a "[label]" line.
  /// </summary>
  public static readonly string[] ACTIONS = {
    "Buy things online", "Browse textboards", "Watch anime", "Read manga", "Play games",
    "Play MMORPGs", "Go outside", "Do internet work", "Apply for welfare", "View items"
  };
  
  [Fact]
  public void TheGameStartsOnDayOne() {
    // With no steps the player prints one screen, reads null and returns, so the list holds only
    // the start screen.
    string screen = Game.Play()[0];
    Assert.Contains("Day 1\n", screen);
    Assert.Contains("Day 1 has started.", screen);
    foreach (string action in ACTIONS) {
      Assert.Contains("[" + action + "]", screen);
    }
    Assert.Contains("[Mute]", screen);
  }
  
  [Fact]
  public void TheShopSellsFoodForItsPrice() {
    // Five screens: start, shop, selection, the bought box and the shop after Ok. Cash going from
    // Y500 to Y490 shows that the Y10 price was taken.
    List<string> screens = Game.Play("Buy things online", "Instant Noodles (Y10)", "Buy", "Ok");
    Assert.Contains("[Instant Noodles (Y10)]", screens[1]);
    Assert.Contains("Cash: Y500", screens[1]);
    Assert.Contains("Bought Instant Noodles!", screens[3]);
    Assert.Contains("Cash: Y490", screens[3]);
    Assert.Contains("[Instant Noodles (Y10)]", screens[4]);
  }
  
  [Fact]
  public void TheShopListsWhatIsReleasedAndABoughtAnimeLeavesIt() {
    List<string> screens = Game.Play("Buy things online", "Anime", "Welcome to the JHA! Vol. 1 (Y120)", "Buy", "Ok");
    Assert.Contains("[Welcome to the JHA! Vol. 1 (Y120)]", screens[2]);
    Assert.DoesNotContain("Welcome to the JHA! Vol. 2", screens[2]);
    Assert.Contains("Bought Welcome to the JHA! Vol. 1!", screens[4]);
    Assert.DoesNotContain("Welcome to the JHA! Vol. 1", screens[5]);
  }
  
  [Fact]
  public void TheShopRefusesABuyWithoutASelectionOrTheCash() {
    // The action runs while screens[3] waits for input, so the next buy sees only Y5; it adds no
    // screen, so the indexes still follow the labels.
    List<string> screens = Game.Play(
      "Buy things online", "Buy", "Ok",
      (Action) (() => GameMain.cash = 5), "Instant Noodles (Y10)", "Buy", "Ok", "Back"
    );
    Assert.Contains("Please select an item to buy first.", screens[2]);
    Assert.Contains("You don't have enough money to buy that!", screens[5]);
    Assert.Contains("[Buy things online]", screens[7]);
  }
  
  [Fact]
  public void BrowsingTextboardsTakesTheDay() {
    string screen = Game.Play("Browse textboards")[1];
    Assert.Contains("You spend your day browsing textboards.", screen);
    Assert.Equal(new List<string> { "[Go to sleep]" }, Game.Buttons(screen));
  }
  
  /// <summary>
  /// Canon with two uses left reports a play and with one it reports the finish; it stays listed
  /// after the next day only in the first case.
  /// </summary>
  [Theory]
  [InlineData("Watch anime", "Watch", "Baka no! Vol. 1", 1, "You watch Baka no! Vol. 1.")]
  [InlineData("Read manga", "Read", "Siren Vol. 1", 1, "You read Siren Vol. 1.")]
  [InlineData("Play games", "Play", "Canon", 2, "You play Canon.")]
  [InlineData("Play games", "Play", "Canon", 1, "You finish Canon.")]
  public void AnOwnedItemIsUsedUntilItsLastUse(string action, string use, string name, int uses, string message) {
    List<string> screens = Game.Play(
      (Action) (() => {
        // Builds an Item from the catalog entry of that name and sets its uses left before the
        // first label is read.
        Item item = new Item(GameMain.anime.Concat(GameMain.manga).Concat(GameMain.games).First(i => i.name == name));
        item.usesLeft = uses;
        GameMain.items.Add(item);
      }),
      action, use, "Ok", name, use, "Go to sleep", action
    );
    Assert.Equal(new List<string> { "[" + name + "]", "[" + use + "]", "[Back]" }, Game.Buttons(screens[1]));
    Assert.Contains("Please select an item to use first.", screens[2]);
    Assert.Contains(message, screens[5]);
    // The last screen comes after the new day's boxes are closed, so it is read by count, not by a
    // fixed index.
    Assert.Equal(uses > 1, screens[screens.Count - 1].Contains("[" + name + "]"));
  }
  
  [Fact]
  public void MMORPGsArePlayedUnlessADebtBlocksTheAccount() {
    Assert.Contains("You play MMORPGs all day.", Game.Play("Play MMORPGs")[1]);
    
    // A debt of Y600 blocks the account, and the box's Ok returns to the main screen.
    List<string> screens = Game.Play((Action) (() => GameMain.mmo_debt = 600), "Play MMORPGs", "Ok");
    Assert.Contains("Your account is blocked until you pay your unpaid subscription fees.", screens[1]);
    Assert.Contains("[Play MMORPGs]", screens[2]);
  }
  
  [Fact]
  public void GoingOutsideTakesCourage() {
    // The first try fails at the starting courage; setting courage to 100 after Ok lets the second
    // try through.
    List<string> screens = Game.Play("Go outside", "Ok", (Action) (() => GameMain.courage = 100), "Go outside");
    Assert.Contains("You stand in front of your door, but you can't bring up the courage to open it.", screens[1]);
    Assert.Contains("[Go outside]", screens[2]);
    Assert.Contains("You muster up all of your courage and step outside.", screens[3]);
    Assert.Contains("That was extremely stressful. Fortunately the streets were practically empty.", screens[3]);
  }
  
  [Fact]
  public void InternetWorkEarnsCashOrNothing() {
    string screen = Game.Play("Do internet work")[1];
    Assert.Contains("You spend all day doing work on the internet for money.", screen);
    // Either outcome is accepted. On success the cash line is the starting Y500 plus the sum, e.g.
    // Y80 earned gives Cash: Y580.
    Match earned = Regex.Match(screen, @"You managed to earn Y(\d+) today\.");
    if (earned.Success) {
      Assert.Contains("Cash: Y" + (500 + int.Parse(earned.Groups[1].Value)), screen);
    }
    else {
      Assert.Contains("You were unable to find internet work today.", screen);
    }
  }
  
  [Fact]
  public void ApplyingForWelfareTakesCourage() {
    Assert.Contains("in the end you don't have the courage to send it.", Game.Play("Apply for welfare")[1]);
    
    // At courage 50 the application is sent, and either a grant or a refusal may follow.
    string screen = Game.Play((Action) (() => GameMain.courage = 50), "Apply for welfare")[1];
    Assert.Contains("You apply for welfare money.", screen);
    Assert.Matches(@"You will be granted an additional Y\d+ per week in welfare!|However, your application was refused\.", screen);
  }
  
  [Fact]
  public void ViewItemsListsWhatIsOwned() {
    List<string> screens = Game.Play("View items", "Back");
    // A new game owns only Instant Noodles.
    Assert.Equal(new List<string> { "[Instant Noodles]", "[Back]" }, Game.Buttons(screens[1]));
    Assert.Contains("[View items]", screens[2]);
  }
  
  [Fact]
  public void MuteTurnsToUnmuteAndBack() {
    List<string> screens = Game.Play("Mute", "Unmute");
    Assert.Contains("[Unmute]", screens[1]);
    Assert.DoesNotContain("[Mute]", screens[1]);
    Assert.Contains("[Mute]", screens[2]);
  }
  
  [Fact]
  public void SleepStartsTheNextDayWithAMeal() {
    string screen = Game.Play("Browse textboards", "Go to sleep")[2];
    Assert.Contains("Day 2 has started.", screen);
    Assert.Contains("You eat your Instant Noodles.", screen);
  }
  
  [Fact]
  public void TheSeventhDayBringsTheParentsMoneyAndTheRent() {
    // Day 6 and an empty inventory are set before sleeping, so the night starts day 7 with no meal
    // but with the parents' money and the rent.
    List<string> screens = Game.Play(
      "Browse textboards", (Action) (() => { GameMain.day = 6; GameMain.items.Clear(); }), "Go to sleep"
    );
    string screen = screens[screens.Count - 1];
    Assert.Contains("Day 7 has started.", screen);
    Assert.Contains("You don't have anything to eat today!", screen);
    Assert.Contains("You receive Y500 from your parents.", screen);
    Assert.Contains("You pay Y300 in rent.", screen);
  }
  
  [Fact]
  public void DepressionEndsTheGameAndTheStatusScreenSumsItUp() {
    // Depression at 100 before sleeping ends the game as day 2 starts. That screen offers only
    // GAME OVER, which opens the status screen with Quit.
    List<string> screens = Game.Play(
      "Browse textboards", (Action) (() => GameMain.depression = 100), "Go to sleep", "GAME OVER", "Quit"
    );
    Assert.Contains("Goodbye, cruel world.", screens[2]);
    Assert.Equal(new List<string> { "[GAME OVER]" }, Game.Buttons(screens[2]));
    foreach (string text in new string[] { "Goodbye, cruel world.", "Final stats:", "Days played: 2", "Version: 2", "[Quit]" }) {
      Assert.Contains(text, screens[3]);
    }
    // Quit ends the program: nothing more is printed
    Assert.Equal(4, screens.Count);
  }
  
  [Fact]
  public void TheSixthMissedRentEndsTheGame() {
    // Day 6 with no cash, no parent money and five missed rents makes the day 7 rent the sixth one
    // missed. The ending title is on the next-to-last screen and the eviction reason on the last.
    List<string> screens = Game.Play(
      "Browse textboards",
      (Action) (() => { GameMain.day = 6; GameMain.cash = 0; GameMain.parent_income = 0; GameMain.missed_rent = 5; }),
      "Go to sleep", "GAME OVER"
    );
    Assert.Contains("When life collapses", screens[screens.Count - 2]);
    Assert.Contains("You have been evicted from your home for not paying the rent.", screens[screens.Count - 1]);
  }
  
  [Fact]
  public void GoingOutsideWithEnoughSocialContactEndsTheGame() {
    // Social contact at 96 is enough for going outside to end the game.
    string screen = Game.Play((Action) (() => GameMain.social = 96), "Go outside")[1];
    Assert.Contains("A new life", screen);
    Assert.Equal(new List<string> { "[GAME OVER]" }, Game.Buttons(screen));
  }
}
