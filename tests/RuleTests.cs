/*
 * Calls GameMain's rules directly and checks the values they return and the statics they change.
 * Each test runs on a game that the constructor has just started. xUnit builds a new instance for
 * each test, so that reset comes before every one.
 */
using System;
using System.Collections.Generic;
using Xunit;

// The rules that the jobs rest on, in a started game: GameMain with the game's UnityMain as its gui.
public class RuleTests {
  /// <summary>
  /// Game.Play with no steps starts the game and returns at the null read, leaving GameMain in its
  /// start state. A fresh Stat makes the gain and loss counters start from zero.
  /// </summary>
  public RuleTests() {
    Game.Play();
    GameMain.stat = new GameMain.Stat(true);
  }
  
  [Fact]
  public void PayAndBuyItemNeedTheCash() {
    GameMain.cash = 100;
    Assert.False(GameMain.Pay(101));
    Assert.Equal(100, GameMain.cash);
    Assert.True(GameMain.Pay(40));
    Assert.Equal(60, GameMain.cash);
    
    Item anime = GameMain.anime[0];
    Assert.False(GameMain.BuyItem(anime));
    Assert.DoesNotContain(anime, GameMain.items);
    Assert.False(anime.soldOut);
    
    // From Y1000 the anime and the first food cost 130 together, leaving 870. The anime is sold
    // out once bought, but the food stays on sale.
    GameMain.cash = 1000;
    Assert.True(GameMain.BuyItem(anime));
    Assert.Contains(anime, GameMain.items);
    Assert.True(anime.soldOut);
    Assert.True(GameMain.BuyItem(GameMain.food[0]));
    Assert.False(GameMain.food[0].soldOut);
    Assert.Equal(870, GameMain.cash);
  }
  
  [Fact]
  public void UnpaidRentBecomesADebtPaidWithTheNextRent() {
    // Day 7 is a rent day: the Y300 rent is more than Y100, so it becomes debt and one missed
    // rent, and cash is untouched.
    GameMain.day = 7;
    GameMain.cash = 100;
    Assert.False(GameMain.PayRent());
    Assert.Equal(300, GameMain.debt);
    Assert.Equal(1, GameMain.missed_rent);
    Assert.Equal(100, GameMain.cash);
    
    // Day 8 is no rent day, so PayRent succeeds without taking cash.
    GameMain.day = 8;
    Assert.True(GameMain.PayRent());
    Assert.Equal(100, GameMain.cash);
    
    // On day 14, Y700 covers the rent and the Y300 debt: 700 - 600 = 100.
    GameMain.day = 14;
    GameMain.cash = 700;
    Assert.True(GameMain.PayRent());
    Assert.Equal(100, GameMain.cash);
    Assert.Equal(0, GameMain.debt);
  }
  
  [Fact]
  public void CheckWeeklyKeepsTheWeekdayOfTheStart() {
    // Day 10 is weekly for a start 7 days earlier or later (3 and 17), not for start 0.
    GameMain.day = 10;
    Assert.True(GameMain.CheckWeekly(3));
    Assert.True(GameMain.CheckWeekly(17));
    Assert.False(GameMain.CheckWeekly(0));
  }
  
  [Fact]
  public void ChangesStopAtZeroAndAHundredAndCountWhatTheyChanged() {
    // Each change stops at 0 or 100 and returns what it applied: 95 + 10 returns 5, then 100 - 150
    // returns -100.
    GameMain.courage = 95;
    GameMain.hope = 95;
    GameMain.health = 95;
    Assert.Equal(new int[] { 5, 5, 5 }, new int[] { GameMain.ChangeCourage(10), GameMain.ChangeHope(10), GameMain.ChangeHealth(10) });
    Assert.Equal(new int[] { 100, 100, 100 }, new int[] { GameMain.courage, GameMain.hope, GameMain.health });
    Assert.Equal(new int[] { -100, -100, -100 }, new int[] { GameMain.ChangeCourage(-150), GameMain.ChangeHope(-150), GameMain.ChangeHealth(-150) });
    Assert.Equal(new int[] { 0, 0, 0 }, new int[] { GameMain.courage, GameMain.hope, GameMain.health });
    
    GameMain.Stat stat = GameMain.stat;
    Assert.Equal(new int[] { 5, 5, 5 }, new int[] { stat.courageGained, stat.hopeGained, stat.healthGained });
    Assert.Equal(new int[] { 100, 100, 100 }, new int[] { stat.courageLost, stat.hopeLost, stat.healthLost });
  }
  
  [Fact]
  public void EatingWithNoFoodCostsHealth() {
    // With no food left, eating costs 20 health: 50 to 30.
    GameMain.items.RemoveAll(item => item.type == Item.ItemType.Food);
    GameMain.health = 50;
    GameMain.EatFood();
    Assert.Equal(30, GameMain.health);
  }
  
  [Fact]
  public void AnUnpaidSubscriptionIsCancelledIntoDebt() {
    // A subscription started on day 1 is due on day 8. Y50 can't cover Y90, so it is turned off
    // and the 90 becomes MMO debt.
    GameMain.day = 8;
    GameMain.mmo_subscription_start = 1;
    GameMain.mmo_subscription_enabled = true;
    GameMain.mmo_subscription_cost = 90;
    GameMain.cash = 50;
    Assert.True(GameMain.Subscription());
    Assert.False(GameMain.mmo_subscription_enabled);
    Assert.Equal(90, GameMain.mmo_debt);
    Assert.Equal(50, GameMain.cash);
  }
  
  [Fact]
  public void IncomesDropNoLowerThanZero() {
    GameMain.welfare_income = 50;
    GameMain.parent_income = 130;
    // Each loss is cut to the income left and returned: welfare loses 50 of 80, then parent money
    // goes 130, 100, 0.
    Assert.Equal(50, GameMain.LoseWelfare(80));
    Assert.Equal(0, GameMain.welfare_income);
    List<string> shown = ((UnityMain) GameMain.gui).delayedMessages;
    Assert.Equal(30, GameMain.LoseParent(30));
    Assert.Contains("You now get Y100 per week.", shown[shown.Count - 1]);
    Assert.Equal(100, GameMain.LoseParent(120));
    Assert.Equal(0, GameMain.parent_income);
    Assert.Contains("can no longer support you", shown[shown.Count - 1]);
  }
  
  [Fact]
  public void CheckEndFlagsDepressionAndTheSixthMissedRent() {
    Assert.False(GameMain.CheckEnd());
    
    GameMain.depression = 100;
    Assert.True(GameMain.CheckEnd());
    Assert.Equal(GameMain.EndingFlag.DepressionEnd, GameMain.endingFlag);
    
    // Depression is reset so that only the missed rents can end the game.
    GameMain.depression = 0;
    GameMain.missed_rent = 6;
    Assert.True(GameMain.CheckEnd());
    Assert.Equal(GameMain.EndingFlag.RentEnd, GameMain.endingFlag);
  }
}
