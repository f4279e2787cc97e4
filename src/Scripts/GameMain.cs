/*
 * Runs a day-by-day life simulation whose whole state lives in static fields: player stats, money,
 * income, rent, an MMO subscription, shop catalogues, the inventory and a running statistics
 * record. Initialize sets up a new game, after which each day runs through StartDay and each later
 * day through EndDay, which advances the counter first. Player actions (buying, browsing, working,
 * welfare, going outside, playing the MMO) are called between days. Every stat change goes through
 * the Gain/Change/Lose helpers, which clamp values, add to the counters in stat and refresh peaks
 * and lows. Nearly every method calls the static gui, so it must be assigned before StartDay or
 * any action runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class GameMain {

	#region Variables

	#region Game Settings
	public static int version = 2;
	#endregion

	#region Player Stats
	/// <summary>
	/// No upper clamp is applied when depression is added; CheckEnd ends the game once it passes
	/// 99, and LoseDepression keeps it from going below 0.
	/// </summary>
	public static int depression;
	/// <summary>
	/// Kept within 0 to 100 by ChangeCourage, the only method here that alters it.
	/// </summary>
	public static int courage;
	/// <summary>
	/// LoseSocial floors it at 0 and GainSocial has no cap, but BrowseBoards caps its own gain at a
	/// total of 20 and PlayMMO at 40; above 95, GoOutside ends the game.
	/// </summary>
	public static int social;
	public static int hope;
	/// <summary>
	/// Kept within 0 to 100 by ChangeHealth; EatFood takes 20 when no food is found.
	/// </summary>
	public static int health;

	/// <summary>
	/// Pay refuses any amount above the current balance, so spending never pushes cash below zero.
	/// </summary>
	public static int cash;
	#endregion

	#region Econ Stats
	/// <summary>
	/// Paid in full on every day divisible by 7; LoseParent lowers it but never below 0.
	/// </summary>
	public static int parent_income;
	public static int welfare_income;
	/// <summary>
	/// Day of the first approved application after welfare_income was zero; CheckWeekly uses its
	/// weekday to decide when welfare is paid.
	/// </summary>
	public static int welfare_start;
	#endregion

	#region MMO Stats
	public static int mmo_subscription_cost;
	/// <summary>
	/// StartDay cancels the subscription once more than 7 days pass since this day.
	/// </summary>
	public static int mmo_last_date;
	public static bool mmo_subscription_enabled;
	/// <summary>
	/// Billing anchor: Subscription charges on every day sharing this day's remainder mod 7.
	/// </summary>
	public static int mmo_subscription_start;
	/// <summary>
	/// Grows by one week's cost each time a weekly charge can't be paid; PlayMMO demands it in full
	/// before a new subscription starts.
	/// </summary>
	public static int mmo_debt;
	/// <summary>
	/// Used as a percent chance per day (compared with Next(100)) that the MMO is played without
	/// the player choosing; each play adds 0 to 3 and each day removes 1.
	/// </summary>
	public static int mmo_addiction;
	#endregion

	#region Rent Stats
	public static int rent;
	/// <summary>
	/// Unpaid rent carried forward and demanded together with the next week's rent; cleared only by
	/// a full payment.
	/// </summary>
	public static int debt;
	/// <summary>
	/// Counts every missed payment over the game, not consecutive ones; a later successful payment
	/// clears debt but not this counter, and CheckEnd ends the game at 6.
	/// </summary>
	public static int missed_rent;
	#endregion

	#region Item Stats
	/// <summary>
	/// Shop catalogues rebuilt by the Load methods; BuyItem marks bought anime, manga and game
	/// entries soldOut here, while food entries are never marked.
	/// </summary>
	public static List<Item> food;
	public static List<Item> anime;
	public static List<Item> manga;
	public static List<Item> games;
	/// <summary>
	/// The player's inventory, separate from the shop lists; EatFood and Entertainment remove
	/// entries once Use reports true.
	/// </summary>
	public static List<Item> items;
	#endregion

	#region Game Stats
	/// <summary>
	/// Initialize starts it at 1, so the weekly checks on day % 7 == 0 first fire on day 7.
	/// </summary>
	public static int day;
	/// <summary>
	/// Once anything other than None, CheckEnd reports the game as over; only Initialize and
	/// FullReset put it back to None.
	/// </summary>
	public static EndingFlag endingFlag = EndingFlag.None;
	public enum EndingFlag {
		None,
		DepressionEnd,
		RentEnd,
		HealthEnd,
		SocietyEnd
	}
	#endregion


	#region Tutorial Stats
	/// <summary>
	/// Days of illness left; while above 0, StartDay ends the turn itself instead of letting the
	/// player act.
	/// </summary>
	public static int illness_duration;
	#endregion

	#region Statistics
	/// <summary>
	/// Held in a static field, so statements such as stat.textBoardVisits++ modify the stored
	/// struct in place rather than a copy.
	/// </summary>
	public static Stat stat;
	/// <summary>
	/// Totals, extremes and histories of the run; the lists are references, so any copy of the
	/// struct shares them with the original.
	/// </summary>
	public struct Stat {
		public List<Item> foodEaten;
		public List<Item> animeSeen;
		public List<Item> mangaRead;
		public List<Item> gamesPlayed;
		public List<Item> gamesFinished;

		public int peakCash;
		public int peakDepression;
		public int peakCourage;
		public int peakHope;
		public int peakHealth;
		public int peakSocial;

		/// <summary>
		/// Lows start at 999999 in the constructor so that the first Stat_Peaks call replaces each
		/// one with a real value.
		/// </summary>
		public int lowCash;
		public int lowDepression;
		public int lowCourage;
		public int lowHope;
		public int lowHealth;
		public int lowSocial;

		public int depressionGained;
		public int courageGained;
		public int hopeGained;
		public int healthGained;
		public int socialGained;

		public int depressionLost;
		public int courageLost;
		public int hopeLost;
		public int healthLost;
		public int socialLost;

		public int peakWelfare;
		public int peakIncome;
		public int lowParent;
		public int lowIncome;

		public int cashGainedTotal;
		public int cashGainedParent;
		public int cashGainedWelfare;
		public int cashGainedWork;

		public int cashLostTotal;
		public int cashLostRent;
		public int cashLostFood;
		public int cashLostAnime;
		public int cashLostManga;
		public int cashLostGames;
		public int cashLostMMO;

		public int MMOPlayed;
		public int wentOutside;
		public int textBoardVisits;
		public int welfareApplications;

		public float playTime;
        /// <summary>
        /// Needed instead of default(Stat), which would leave every list null and the lows at 0, so
        /// the minimum tracking in Stat_Peaks would never move.
        /// </summary>
        public Stat(bool init){
            foodEaten = new List<Item>();
            animeSeen = new List<Item>();
            mangaRead = new List<Item>();
	        gamesPlayed = new List<Item>();
	        gamesFinished = new List<Item>();
			
	        peakCash = 0;
	        peakDepression = 0;
	        peakCourage = 0;
	        peakHope = 0;
	        peakHealth = 0;
	        peakSocial = 0;
			
	        lowCash = 999999;
	        lowDepression = 999999;
	        lowCourage = 999999;
	        lowHope = 999999;
	        lowHealth = 999999;
	        lowSocial = 999999;
			
	        depressionGained = 0;
	        courageGained = 0;
	        hopeGained = 0;
	        healthGained = 0;
	        socialGained = 0;
			
	        depressionLost = 0;
	        courageLost = 0;
	        hopeLost = 0;
	        healthLost = 0;
	        socialLost = 0;
			
	        peakWelfare = 0;
	        peakIncome = 0;
	        lowParent = 999999;
	        lowIncome = 999999;
			
	        cashGainedTotal = 0;
	        cashGainedParent = 0;
	        cashGainedWelfare = 0;
	        cashGainedWork = 0;
			
	        cashLostTotal = 0;
	        cashLostRent = 0;
	        cashLostFood = 0;
	        cashLostAnime = 0;
	        cashLostManga = 0;
	        cashLostGames = 0;
	        cashLostMMO = 0;
			
	        MMOPlayed = 0;
	        wentOutside = 0;
	        textBoardVisits = 0;
	        welfareApplications = 0;
			
	        playTime = 0.0f;
        }
	}
	#endregion
	#endregion

	#region GUI

	// GUI HAS TO TIE ITSELF TO THE GAMEMAIN
	// For example, the GameMain can mess with courage, the GUI needs to
	// know what the change status was
	public static IGUI gui;
	
	#endregion
	#region Methods
	#region Load Methods

	/// <summary>
	/// Builds a new list of new Item objects on every call, so reloading discards any soldOut marks
	/// on the previous catalogue.
	/// </summary>
	public static List<Item> LoadAnime() {
		List<Item> anime = new List<Item> ();

		// Anime - WTJ! 
		anime.Add(new Item("Welcome to the JHA! Vol. 1", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Anime, 0, -10, 30, 30, 120, 1, 0));
		anime.Add(new Item("Welcome to the JHA! Vol. 2", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Anime, 0, -8, 33, 30, 120, 1, 10));
		anime.Add(new Item("Welcome to the JHA! Vol. 3", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Anime, 0, -12, 28, 33, 120, 1, 20));
		anime.Add(new Item("Welcome to the JHA! Vol. 4", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Anime, 0, -20, 15, 28, 120, 1, 30));

		// Anime - Fate/Minus
		anime.Add(new Item("Fate/Minus One Vol. 1", "Prequel to the popular Fate/Leave Day game and anime series.", Item.ItemType.Anime, 0, -20, 20, 0, 90, 1, 0));
		anime.Add(new Item("Fate/Minus One Vol. 2", "Prequel to the popular Fate/Leave Day game and anime series.", Item.ItemType.Anime, 0, -23, 17, 0, 90, 1, 3));
		anime.Add(new Item("Fate/Minus One Vol. 3", "Prequel to the popular Fate/Leave Day game and anime series.", Item.ItemType.Anime, 0, -25, 15, 0, 90, 1, 17));
		anime.Add(new Item("Fate/Minus One Vol. 4", "Prequel to the popular Fate/Leave Day game and anime series.", Item.ItemType.Anime, 0, -25, 25, 0, 90, 1, 31));

		// Anime - Baka No!
		anime.Add(new Item("Baka no! Vol. 1", "An exciting but confusing story about a train journey gone wrong.", Item.ItemType.Anime, 0, -20, 8, 3, 70, 1, 0));
		anime.Add(new Item("Baka no! Vol. 2", "An exciting but confusing story about a train journey gone wrong.",Item.ItemType.Anime, 0, -19, 8, 4, 70, 1, 0));
		anime.Add(new Item("Baka no! Vol. 3", "An exciting but confusing story about a train journey gone wrong.",Item.ItemType.Anime, 0, -21, 6, 5, 70, 1, 3));
		anime.Add(new Item("Baka no! Vol. 4", "An exciting but confusing story about a train journey gone wrong.",Item.ItemType.Anime, 0, -18, 8, 4, 70, 1, 6));

		//Anime - Oollalala
		anime.Add(new Item("Oollalala! Vol. 1", "New series from the author of 'Baka No!', taking place in a big city.", Item.ItemType.Anime, 0, -26, 3, 9, 110, 1, 13));
		anime.Add(new Item("Oollalala! Vol. 2", "New series from the author of 'Baka No!', taking place in a big city.",Item.ItemType.Anime, 0, -24, 3, 9, 110, 1, 20));
		anime.Add(new Item("Oollalala! Vol. 3", "New series from the author of 'Baka No!', taking place in a big city.",Item.ItemType.Anime, 0, -24, 3, 9, 110, 1, 27));
		anime.Add(new Item("Oollalala! Vol. 4", "New series from the author of 'Baka No!', taking place in a big city.",Item.ItemType.Anime, 0, -24, 3, 9, 110, 1, 34));
			
		//Anime - Ghost
		anime.Add(new Item("Ghost -Requiem for the Ghost- Vol. 1", "A Wasp Train adapatation of a Nitro- story about assassins.", Item.ItemType.Anime, 0, 5, 13, 7, 75, 1, 6));
		anime.Add(new Item("Ghost -Requiem for the Ghost- Vol. 2", "A Wasp Train adapatation of a Nitro- story about assassins.", Item.ItemType.Anime, 0, 5, 13, 7, 75, 1, 13));
		anime.Add(new Item("Ghost -Requiem for the Ghost- Vol. 3", "A Wasp Train adapatation of a Nitro- story about assassins.", Item.ItemType.Anime, 0, 5, 13, 7, 75, 1, 20));
		anime.Add(new Item("Ghost -Requiem for the Ghost- Vol. 4", "A Wasp Train adapatation of a Nitro- story about assassins.", Item.ItemType.Anime, 0, 5, 13, 7, 75, 1, 27));

		//Anime - Meguca
		anime.Add(new Item("Meduka Meguca Vol. 1", "An engaging story about cute little girls fighting witches.", Item.ItemType.Anime, 0, 5, 30, -8, 120, 1, 11));
		anime.Add(new Item("Meduka Meguca Vol. 2", "An engaging story about cute little girls fighting witches.",Item.ItemType.Anime, 0, 5, 30, -8, 120, 1, 18));
		anime.Add(new Item("Meduka Meguca Vol. 3", "An engaging story about cute little girls fighting witches.",Item.ItemType.Anime, 0, 5, 35, -13, 120, 1, 25));
		anime.Add(new Item("Meduka Meguca Vol. 4", "An engaging story about cute little girls fighting witches.",Item.ItemType.Anime, 0, -10, 25, 20, 120, 1, 46));
			
		return anime;
	}

	/// <summary>
	/// The first entry is the one Initialize puts twice into the starting inventory.
	/// </summary>
	public static List<Item> LoadFood() {
		List<Item> food = new List<Item> ();
		food.Add(new Item("Instant Noodles", "Cheap and easy to prepare.", Item.ItemType.Food, -5, 0, 0, 0, 10, 1, 0));
		food.Add(new Item("Special Health Mix", "You're not sure what's inside, but it looks and tastes terrible.", Item.ItemType.Food, 13, 5, 0, 0, 50, 1, 0));
		food.Add(new Item("Fried Rice with Chicken", "A good meal.", Item.ItemType.Food, 10, 0, 0, 0, 100, 1, 0));
		food.Add(new Item("Omurice", "Delicious.", Item.ItemType.Food, 4, -4, 0, 0, 150, 1, 0));
		return food;
	}

	/// <summary>
	/// Zeroes every field and empties all lists, including the catalogues; unlike Initialize it
	/// loads no shop items, leaves day at 0 and health at 0, so Initialize has to run before play
	/// can go on.
	/// </summary>
	public static void FullReset() {
		day = 0;
		endingFlag = EndingFlag.None;

		food = new List<Item>();
		anime = new List<Item>();
		manga = new List<Item>();
		games = new List<Item>();

		cash = 0;
		depression = 0;
		courage = 0;
		social = 0;
		hope = 0;
		health = 0;

		parent_income = 0;
		welfare_income = 0;
		welfare_start = 0;

		mmo_subscription_cost = 0;
		mmo_subscription_enabled = false;
		mmo_subscription_start = 0;
		mmo_addiction = 0;
		mmo_last_date = 0;
		mmo_debt = 0;

		rent = 0;
		debt = 0;
		missed_rent = 0;

		illness_duration = 0;

		items = new List<Item>();

		stat = new Stat (true);
	}

	/// <summary>
	/// Games are listed in the order the shop shows them; the constructor values are taken by Item
	/// as they stand.
	/// </summary>
	public static List<Item> LoadGames() {
		List<Item> games = new List<Item> ();
		// Fighting game
		games.Add(new Item("Super Smash Sisters", "Fighting game where characters from various Nindento series fight against each other.",Item.ItemType.Game, 0, -20, 0, 0, 500, 30, 0));

		// Fighting but turn-based
		games.Add(new Item("Ghostic II", "After defeating a demon and breaking the Barrier, our hero finds himself slaying dragons!",Item.ItemType.Game, 0, -20, 5, 0, 150, 8, 0));

		// ADV's
		games.Add(new Item("Canon", "The protagonist returns to a town he last visited 7 years ago. As he remembers his forgotten memories, beautiful relationships start to form.",Item.ItemType.Game, 0, -30, 8, 10, 180, 5, 0));
		games.Add(new Item("Sky", "From the creators of 'Canon'. In his travels, the protagonist stumbles upon a small town, where he meets a girl that will change his life...",Item.ItemType.Game, 0, -20, 8, 18, 180, 5, 12));
		games.Add(new Item("Krannad", "From the creators of 'Canon' and 'Sky'. The protagonist just lives each day without having any hopes or ambitions for the future. However, everything changes when he meets a girl on the way to school...",Item.ItemType.Game, 0, -40, 5, 5, 310, 10, 50));

		games.Add(new Item("Hikikomori Manager 2012", "A self-referential game made for Ludum Dare 22. You are a hikikomori, and you try to keep on living without becoming so depressed you commit suicide.",Item.ItemType.Game, 0, 10, -10, -10, 10, 10, 0));

		return games;
	}

	/// <summary>
	/// Sets up a new game and always returns true; it does not run StartDay, so day 1 begins only
	/// when the caller starts it. With day 1 and rent 300, the first rent and parent income both
	/// fall on day 7.
	/// </summary>
	public static bool Initialize() {
		stat = new Stat (true);
		endingFlag = EndingFlag.None;

		items = new List<Item> ();
		food = LoadFood ();
		anime = LoadAnime ();
		manga = LoadManga ();
		games = LoadGames ();
		// Starting inventory: two items built from the first food entry, one after the other in
		// the list.
		items.Add (new Item (food [0])); 
		items.Add (new Item (food [0])); 
			
		// Initialize the main info

		day = 1;

		// Starting cash of 500 covers the first rent of 300 even before parent income is added on
		// day 7.
		cash = 500;

		depression = 0; 
		courage = 20; 
		social = 20;
		hope = 20; 
		health = 100;

		parent_income = 500;
		welfare_income = 0;
		welfare_start = 0;

		// Only a starting value; PlayMMO replaces it with 50 to 140 in steps of 10 whenever a
		// subscription begins.
		mmo_subscription_cost = 90;
		mmo_subscription_enabled = false;
		mmo_subscription_start = 0;
		mmo_addiction = 0;
		mmo_last_date = 0;
		mmo_debt = 0;

		rent = 300;
		debt = 0;
		missed_rent = 0;

		illness_duration = 0;

		return true;
	}

	public static List<Item> LoadManga() {
		List<Item> manga = new List<Item> ();
		// Manga - WTJ!
		manga.Add (new Item ("Welcome to the JHA! Vol. 1", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Manga, 0, -5, 15, 15, 40, 1, 0));
		manga.Add (new Item ("Welcome to the JHA! Vol. 2", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Manga, 0, -5, 15, 15, 40, 1, 6));
		manga.Add (new Item ("Welcome to the JHA! Vol. 3", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Manga, 0, -5, 15, 15, 40, 1, 13));
		manga.Add (new Item ("Welcome to the JHA! Vol. 4", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Manga, 0, -5, 15, 15, 40, 1, 20));
		manga.Add (new Item ("Welcome to the JHA! Vol. 5", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Manga, 0, -5, 15, 15, 40, 1, 27));
		manga.Add (new Item ("Welcome to the JHA! Vol. 6", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Manga, 0, -5, 15, 15, 40, 1, 34));
		manga.Add (new Item ("Welcome to the JHA! Vol. 7", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Manga, 0, -5, 15, 15, 40, 1, 41));
		manga.Add (new Item ("Welcome to the JHA! Vol. 8", "Classic black comedy/drama series about a hikikomori reintegrating into society.", Item.ItemType.Manga, 0, -5, 15, 15, 40, 1, 48));

		// Manga - Life Note
		manga.Add (new Item ("Life Note Vol. 1", "A thrilling story about a student who becomes capable of deciding who lives and who dies.", Item.ItemType.Manga, 0, 5, 40, -5, 35, 1, 0));
		manga.Add (new Item ("Life Note Vol. 2", "A thrilling story about a student who becomes capable of deciding who lives and who dies.", Item.ItemType.Manga, 0, 5, 40, -5, 35, 1, 2));
		manga.Add (new Item ("Life Note Vol. 3", "A thrilling story about a student who becomes capable of deciding who lives and who dies.", Item.ItemType.Manga, 0, 5, 40, -5, 35, 1, 9));
		manga.Add (new Item ("Life Note Vol. 4", "A thrilling story about a student who becomes capable of deciding who lives and who dies.", Item.ItemType.Manga, 0, 5, 40, -5, 35, 1, 16));
		manga.Add (new Item ("Life Note Vol. 5", "A thrilling story about a student who becomes capable of deciding who lives and who dies.", Item.ItemType.Manga, 0, 5, 40, -5, 35, 1, 23));
		manga.Add (new Item ("Life Note Vol. 6", "A thrilling story about a student who becomes capable of deciding who lives and who dies.", Item.ItemType.Manga, 0, 5, 40, -5, 35, 1, 30));
		manga.Add (new Item ("Life Note Vol. 7", "A thrilling story about a student who becomes capable of deciding who lives and who dies.", Item.ItemType.Manga, 0, 5, 40, -5, 35, 1, 37));
		manga.Add (new Item ("Life Note Vol. 8", "A thrilling story about a student who becomes capable of deciding who lives and who dies.", Item.ItemType.Manga, 0, 5, 40, -5, 35, 1, 44));

		// Manga - Siren
		manga.Add(new Item("Siren Vol. 1", "The protagonist possesses a special phone card, which every so often teleports him to a dangerous new world.", Item.ItemType.Manga, 0, -10, 10, -3, 30, 1, 0));
		manga.Add(new Item("Siren Vol. 2", "The protagonist possesses a special phone card, which every so often teleports him to a dangerous new world.",Item.ItemType.Manga, 0, -10, 10, -3, 30, 1, 0));
		manga.Add(new Item("Siren Vol. 3", "The protagonist possesses a special phone card, which every so often teleports him to a dangerous new world.",Item.ItemType.Manga, 0, -10, 10, -3, 30, 1, 4));
		manga.Add(new Item("Siren Vol. 4", "The protagonist possesses a special phone card, which every so often teleports him to a dangerous new world.",Item.ItemType.Manga, 0, -10, 10, -3, 30, 1, 11));
		manga.Add(new Item("Siren Vol. 5", "The protagonist possesses a special phone card, which every so often teleports him to a dangerous new world.",Item.ItemType.Manga, 0, -10, 10, -3, 30, 1, 18));
		manga.Add(new Item("Siren Vol. 6", "The protagonist possesses a special phone card, which every so often teleports him to a dangerous new world.",Item.ItemType.Manga, 0, -10, 10, -3, 30, 1, 25));
		manga.Add(new Item("Siren Vol. 7", "The protagonist possesses a special phone card, which every so often teleports him to a dangerous new world.",Item.ItemType.Manga, 0, -10, 10, -3, 30, 1, 32));
		manga.Add(new Item("Siren Vol. 8", "The protagonist possesses a special phone card, which every so often teleports him to a dangerous new world.",Item.ItemType.Manga, 0, -10, 10, -3, 30, 1, 39));
			
		return manga;
	}
	#endregion

	#region Main Flow
	/// <summary>
	/// Runs the day's automatic events in a fixed order and returns false when the game has ended,
	/// leaving the ending screen to EndDay. Depression is applied from the previous day's hope and
	/// health, then stats decay, food is eaten, income arrives, rent and the MMO bill are charged,
	/// and random events follow. Finally it either ends the turn (illness), forces MMO play or lets
	/// the player act.
	/// </summary>
	public static bool StartDay() {
		// The subscription lapses when the MMO has not been played for over a week
		if (day - mmo_last_date > 7) {
			mmo_subscription_enabled = false;
		}
			
		// From here on gui is dereferenced, so it must already be assigned.
		gui.DayFeedback (day);

		// Computed before LoseHope runs, so today's depression uses yesterday's hope and health.
		int dep = DailyDepression ();
		GainDepression(dep);
		gui.DepressionFeedback (dep);
		
		//Start day off with endgame conditions
		if (CheckEnd ()) {
			return false;
		}

		// Daily decay: 3 hope, 3 courage, 1 social and 1 point of addiction, each clamped at 0 by
		// its helper.
		LoseHope();
		LoseCourage ();
		LoseSocial();
		LoseAddiction (1);

		// Eating comes before income, so an empty inventory costs health even on a payday.
		EatFood ();
		
		//Second endgame check, for health
		if (CheckEnd ()) {
			return false;
		}

		// Income
		ParentIncome ();
		// Income is added before PayRent so that on a shared payday the week's money counts toward
		// rent; on day 7 the starting 500 becomes 1000 before 300 is taken.
		WelfareIncome ();

		PayRent();

		//Third endgame check, for rent
		if (CheckEnd ()) {
			return false;
		}

		// Billed after rent, so rent has first claim on cash when both fall on the same weekday.
		Subscription (); 

		//Early-game events that could happen
		System.Random r = new System.Random ();
		//Day is to avoid any early-game instances
		if (r.NextDouble () < 0.025 && day > 4) {
			//Randomizes the amount by which income is decreased
			int rand_val = r.Next (75, 126);
			// A cut of 75 to 125 (Next's upper bound is exclusive), with a 2.5% chance per day and
			// never before day 5.
			LoseParent (rand_val);
		}
		if (r.NextDouble () < 0.025) {
			//Randomizes the amount by which income is decreased
			int rand_val = r.Next (30, 70);
			// A 2.5% daily chance of a 30 to 69 cut; LoseWelfare shows nothing when welfare is
			// already 0.
			LoseWelfare (rand_val);
		}

		// Tutorial Illness
		if (health < 50 && illness_duration == 0)//Not currently ill
		{
			// Only when not already ill: below 10 health there is a 40% chance of 1 to 6 days,
			// from 10 to 24 a 10% chance of 1 to 3 days, and from 25 to 49 a 5% chance of 1 to 2
			// days.
			if (health < 25)//Low health, high chance of being ill
			{
				if (health < 10)//Very low health, very high chance of being ill
				{
					if (r.NextDouble () < 0.4) {
						illness_duration = r.Next (1, 7);
						gui.GetSickFeedback (illness_duration);
					}
				} else if (r.NextDouble () < 0.1) {
					illness_duration = r.Next (1, 4);
					gui.GetSickFeedback (illness_duration);
				}
			} else if (r.NextDouble () < 0.05) {
				illness_duration = r.Next (1, 3);
				gui.GetSickFeedback (illness_duration);
			}
		}
		//Checks if player is currently ill
		if (illness_duration > 0)//Still ill
		{
			// While ill with health under 6, each day has an even chance of ending the game;
			// StartDay only sets the flag here, and EndDay shows the ending.
			if (health < 6 && r.NextDouble () < 0.5) {
				endingFlag = EndingFlag.HealthEnd;
				return false;
			}
			gui.IllnessFeedback (illness_duration);
			illness_duration--;//Decrease duration, when illness runs out, player is no longer ill and normal functions resume
			// An ill day ends the turn here, so AllowAction is never called and the player takes
			// no action.
			gui.EndTurn ();
		} else if (r.Next (100) < mmo_addiction) {
			// Non-voluntary mmo play
			gui.InvoluntaryMMOFeedback();
			// PlayMMO fails only when the unsubscribed player can't pay mmo_debt; then the
			// missed-play depression penalty applies and the day goes on as a normal turn.
			if (!PlayMMO ()) {
				CantPlayMMO ();
				gui.AllowAction();
			}
		} else {
			// Not (actively) ill, or wanting to play the mmo
			gui.AllowAction();
		}

		return true;
	}
	
	/// <summary>
	/// The day counter rises before StartDay, so every weekly check and the lapse test see the new
	/// day.
	/// </summary>
	public static void EndDay() {
		//Proceed to next day
		day++;
		
		//Repeat game's sequence as well as simulation of the current day's events
		if (!StartDay()) {
			// Stop the game because its over
			gui.EndGame (endingFlag);
		}
	}
	#endregion

	#region Player Events
	
	/// <summary>
	/// Pay is all-or-nothing, so a failed purchase changes nothing and returns false. On success
	/// the item goes into the inventory and its spending is recorded by category (Pay already
	/// counted the total). Anime, manga and game entries found in their catalogue by IndexOf are
	/// marked soldOut; food has no case, keeps index at -1 and stays on sale.
	/// </summary>
	public static bool BuyItem(Item item) {
		if (Pay(item.price)) {
			items.Add(item);
			Stat_BuyItem(item);

			// Leave it in the store if its repeatable
			int index = -1;
			switch(item.type) {
			case Item.ItemType.Anime:
				index = anime.IndexOf(item);
				break;
			case Item.ItemType.Manga:
				index = manga.IndexOf(item);
				break;
			case Item.ItemType.Game:
				index = games.IndexOf(item);
				break;
			}
			if (index > -1) {
				switch(item.type) {
				case Item.ItemType.Anime:
					anime[index].soldOut = true;
					break;
				case Item.ItemType.Manga:
					manga[index].soldOut = true;
					break;
				case Item.ItemType.Game:
					games[index].soldOut = true;
					break;
				default:
					break;
				}
			}
			return true;
		}
		else {
			return false;
		}
	}
	
	/// <summary>
	/// Counts the visit, then raises social by 3 to 9 but never beyond 20: with social 15 and a
	/// roll of 8, the gain is cut to 5; at 20 or more nothing is added. Hope and courage then each
	/// change by -2 to 14 and the turn ends.
	/// </summary>
	public static void BrowseBoards() {
		stat.textBoardVisits++;
		gui.BoardFeedback ();

		System.Random r = new System.Random ();
		
		int rand_val = r.Next (3, 10);
		if (social + rand_val > 20) {
			rand_val -= (social + rand_val - 20);
		}
		if (rand_val > 0) {
			GainSocial (rand_val);
			gui.SocialFeedback (rand_val);
		}

		rand_val = r.Next (-2, 15); 
		ChangeHope (rand_val);
		
		rand_val = r.Next (-2, 15);
		ChangeCourage (rand_val);
		gui.EndTurn ();
	}
	
	/// <summary>
	/// The item must be in the inventory, since its index is looked up before Use and then used
	/// directly. When Use returns true the entry is removed; otherwise the same object is written
	/// back at its slot. The turn ends either way.
	/// </summary>
	public static bool Entertainment(Item item) {
		int index = items.IndexOf (item);
		if (item.Use ()) {
			//Remove the item from the list of items if it has no uses left
			items.Remove (items [index]);
			gui.EndTurn ();
			return true;
		}
		else {
			items [index] = item; // Re-assign
			gui.EndTurn ();
			return false;
		}

	}
	
	/// <summary>
	/// Without an active subscription the whole mmo_debt must be paid first; with no debt Pay(0)
	/// succeeds, so starting is free. A new subscription sets the billing anchor to today, so
	/// starting on day 10 means charges on days 17, 24 and so on, at a new random cost of 50 to
	/// 140. Playing records the date, adds addiction, removes 10 to 19 depression and raises social
	/// by 5 to 11, capped at 40.
	/// </summary>
	public static bool PlayMMO() {
		// If we aren't subscribed, we need to pay the amount we owe them
		if (!mmo_subscription_enabled) {
			//Player has not paid MMO before or has cancelled meaning. 
			//Player has to pay the accumlated debt till then to play the mmo
			if (Pay(mmo_debt)) {
				stat.cashLostMMO += mmo_debt;
				mmo_debt = 0;
				mmo_subscription_start = day;
				System.Random r1 = new System.Random ();
				//Randomize the subscription cost
				mmo_subscription_cost = r1.Next (5, 15) * 10;
				mmo_subscription_enabled = true;
			} else {
				//Player is unable to pay the backlog
				gui.MMOFailFeedback ();
				return false;
			}
		}
		//Paid off (old and new) bills so they can play without issue
		stat.MMOPlayed++;
		// Recording today's date keeps StartDay from cancelling the subscription for the next 7
		// days.
		mmo_last_date = day;
		
		
		//Play
		System.Random r2 = new System.Random ();
		//Add addiction
		mmo_addiction += r2.Next (4);
		gui.MMOFeedback ();
		
		//Play-induced depression regression 
		LoseDepression (r2.Next (10, 20));

		//Increase social
		int rand_val = r2.Next (5, 12);
		// With social 38 and a roll of 7 the total would be 45, so the gain is cut to 2 to stop at
		// 40; at 40 or more no social is gained.
		if (social + rand_val > 40) {
			rand_val -= (social + rand_val - 40);
		}
		if (rand_val > 0) {
			GainSocial (rand_val);
			gui.SocialFeedback (rand_val);
		}
		gui.EndTurn ();
		return true;
	}
	
	/// <summary>
	/// Social above 95 ends the game at once with gui.EndGame and returns true, since the action
	/// still took place. Otherwise courage must reach 97 minus social, so with social 20 at least
	/// 77 courage is needed; a failure returns false without ending the turn or changing anything.
	/// </summary>
	public static bool GoOutside() {
		// Endgame if social is too high
		if (social > 95) {
			stat.wentOutside++;
			endingFlag = EndingFlag.SocietyEnd;
			gui.EndGame(endingFlag);
			return true;
		}
		if (courage < 97 - social) {
			// You fail to go outside
			return false;
		}

		stat.wentOutside++;
		gui.OutsideFeedback();

		// On success..
		GainSocial (10);
		gui.SocialFeedback (10);

		// Uses social after the +10 gain: at social 25 courage changes by -90 + 5 * 8 = -50 and
		// hope by -35 + 5 * 4 = -15, both clamped by their helpers.
		ChangeCourage (Convert.ToInt32 (Math.Round (-90 + Math.Pow (social, 0.5) * 8)));
		ChangeHope (Convert.ToInt32 (Math.Round (-35 + Math.Pow (social, 0.5) * 4)));

		// Depression is scaled by 1.5 minus half of social as a fraction: at social 30 the factor
		// is 1.35, so depression 40 becomes 54 and the change passed on is 14; with depression 0
		// nothing changes.
		int new_depression = Convert.ToInt32 (Math.Round ((double)depression * (1.5 - (0.5f * ((float)social / 100.0f)))));
		int dep_change = new_depression - depression;
		GainDepression (dep_change);
		gui.DepressionFeedback (dep_change);
		gui.OutsideFinishFeedback ();
		gui.EndTurn ();
		return true;
	}
	
	/// <summary>
	/// Fails 25% of the time, adding 10 depression, taking 15 hope and returning 0. On success it
	/// earns 1 to 149, and lower pay brings more depression and more hope: earning 30 gives round(5
	/// * 0.8) = 4 depression and round(10 * 0.8) = 8 hope, while 149 gives 0 of each. It returns
	/// the amount earned.
	/// </summary>
	public static int WorkOnline() {
		gui.WorkFeedback ();
		
		// Probability of failing
		System.Random r = new System.Random ();
		if (r.NextDouble () < 0.25) {
			// Failure
			gui.WorkFinishFeedback (0);
			GainDepression (10);
			gui.DepressionFeedback (10);
			ChangeHope (-15);
			gui.EndTurn();
			
			return 0;
		}

		// Success
		int rand_val = r.Next (1, 150);
		gui.WorkFinishFeedback (rand_val);

		int depCh = Convert.ToInt32 (Math.Round (5.0 * ((float)(150 - rand_val) / 150.0f)));
		GainDepression (depCh);
		gui.DepressionFeedback (depCh);
		

		ChangeHope (Convert.ToInt32 (Math.Round (10.0 * ((float)(150 - rand_val) / 150.0f))));
		
		GainCash (rand_val);//Randomized amount of cash
		stat.cashGainedWork += rand_val;
		gui.CashFeedback (rand_val);
		gui.EndTurn();


		// need to return the amount of $ gained
		return rand_val;
	}
	
	/// <summary>
	/// Courage under 25 refuses the application without counting it. Otherwise the chance of
	/// approval is 0.6 minus a quarter of (100 - depression)% and a quarter of how far welfare
	/// income (capped at 500) falls short of 500: depression 0 with no welfare gives 0.1,
	/// depression 60 gives 0.25, and depression 100 with 500 welfare gives 0.6. Approval adds 30 to
	/// 99 to the weekly welfare amount.
	/// </summary>
	public static int ApplyForWelfare() {

		// Can only apply for welfare if courage is enough
		if (courage < 25) {
			gui.WelfareFailFeedback ();
			gui.EndTurn ();
			return 0;
		}

		stat.welfareApplications++;

		int welfare_wealth =welfare_income;
		if (welfare_wealth > 500)
			welfare_wealth = 500;

		gui.WelfareApplyFeedback ();

		System.Random r = new System.Random ();
		
		if (r.NextDouble () < 0.6f - 0.25f * ((float)(100 - depression) / 100.0f) - 0.25f * (((float)(500 - welfare_wealth)) / 500)) {
			
			// The anchor is set only when welfare starts from zero, so first approval on day 10
			// (10 % 7 = 3) means payments on days 17, 24 and so on; if LoseWelfare drops it back
			// to 0, the next approval moves the anchor.
			if (welfare_income == 0) {
				welfare_start = day;
			}
			int rand_val = new System.Random().Next(30, 100);
			welfare_income += rand_val;
			gui.WelfareChangeFeedback (rand_val);
			gui.EndTurn ();

			return rand_val;
		} else {
			// Failed
			gui.WelfareChangeFeedback (0);
			gui.EndTurn ();
		}

		return 0;
	}
	#endregion

	#region Other Methods
	/// <summary>
	/// A tenth of the missing hope, scaled up by 1% per day, plus the missing health divided by 14.
	/// On day 1 with hope 20 and full health: 8 * 1.01 = 8.08, rounded to 8. On day 50 with hope 0
	/// and health 58: 10 * 1.5 + 3 = 18.
	/// </summary>
	public static int DailyDepression() {
		// Hope reduces depression
		
		float depCh = 0.1f * (100 - hope);
		depCh = depCh * (1 + ((float)day / 100.0f));

		// Health too
		depCh += (100 - health) / 14.0f;
		
		return Convert.ToInt32 (Math.Round (depCh));
	}
	
	public static void EatFood() {//This function controls all aspects of eating food

		// When the returned item isn't in the inventory, IndexOf gives -1 and the player loses 20
		// health instead of eating.
		Item f = Item.GetRandomFood (items);
		int index = items.IndexOf (f);
		if (index == -1) {
			// Food wasn't found in the player inventory
			gui.FoodFailedFeedback ();
			ChangeHealth (-20);
		} else {
			// Found it!
			Item food_used = items [index];
			gui.FoodFeedback (food_used);

			// Use it!
			if (food_used.Use ()) {
				// When Use returns true the eaten item is taken out of the inventory; otherwise it
				// stays for later days.
				items.Remove (items[index]);
			}

			gui.FoodFinishFeedback ();
		}
	}

	public static void LoseCourage() {
		ChangeCourage (-3);
	}
	
	public static void LoseHope() {
		ChangeHope (-3);
	}
	
	public static void LoseSocial() {
		LoseSocial (1);
	}

	/// <summary>
	/// Pays on every day divisible by 7 and shows the amount even when it is 0, but returns true
	/// only when something positive was paid.
	/// </summary>
	public static bool ParentIncome() {
		if (CheckWeekly (0)) {
			GainCash (parent_income);
			stat.cashGainedParent += parent_income;
			gui.ParentFeedback (parent_income);

			if (parent_income > 0)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Before the first approval welfare_start is 0, so this fires on multiples of 7, paying and
	/// showing 0 and returning false.
	/// </summary>
	public static bool WelfareIncome() {
		if (CheckWeekly (welfare_start)) {
			GainCash (welfare_income);
			stat.cashGainedWelfare += welfare_income;
			gui.WelfareFeedback (welfare_income);

			if (welfare_income > 0)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Returns true whenever a bill was due, whether it was paid or the subscription was cancelled
	/// for lack of cash, and false on other days or when unsubscribed.
	/// </summary>
	public static bool Subscription() {
		if (CheckWeekly (mmo_subscription_start) && mmo_subscription_enabled) {
			// Full Pay
			if (Pay(mmo_subscription_cost) ) {
				stat.cashLostMMO += mmo_subscription_cost;
				gui.MMOSubscriptionFeedback (mmo_subscription_cost);
				
				return true;
			}
			// Fail
			else {
				CancelSubscription();
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Rent and debt are paid together in full or not at all. Missing day 7 with 200 cash sets debt
	/// to 300 and missed_rent to 1, so day 14 needs 600. On non-rent days it returns true, so false
	/// means only a missed payment.
	/// </summary>
	public static bool PayRent() {
		if (CheckWeekly (0)) { // Starts on day 0, it works
			if (Pay (rent + debt)) {
				stat.cashLostRent += (rent + debt);
				gui.RentFeedback (rent + debt);
				debt = 0;

				return true;
			} else {
				debt += rent;//Only the rent is added to the debt
				missed_rent++;
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// The unpaid week's cost moves into mmo_debt, which PlayMMO requires before a new
	/// subscription, and the missed-play depression penalty applies straight away.
	/// </summary>
	public static void CancelSubscription() {
		mmo_debt += mmo_subscription_cost;
		mmo_subscription_enabled = false;
		CantPlayMMO ();
	}

	/// <summary>
	/// Adds 40% of current depression, rounded: depression 50 gains 20, while at 0 nothing is
	/// added.
	/// </summary>
	public static void CantPlayMMO() {
		gui.MMOCantFeedback ();
		int depressionGain = Convert.ToInt32(Math.Round(depression * 0.4));
		GainDepression (depressionGain);
		gui.DepressionFeedback (depressionGain);
	}
	#endregion

	#region Check Methods
	/// <summary>
	/// Runs the depression test first, so when both conditions hold the rent ending overwrites it.
	/// Any flag already set, from illness or going outside, also makes this return true.
	/// </summary>
	public static bool CheckEnd() {
		// 100% Depression
		if (depression > 99) {
			endingFlag = EndingFlag.DepressionEnd;
		}
		if (missed_rent == 6) {
			endingFlag = EndingFlag.RentEnd;
		}
		
		if (endingFlag != EndingFlag.None) {
			return true;
		} else
			return false;
	}
	
	/// <summary>
	/// With startDay 10 the remainder is 3, so this is true on days 3, 10, 17 and so on; for
	/// startDay 0 it is true on days 7, 14 and so on.
	/// </summary>
	public static bool CheckWeekly(int startDay) {
		int weeklyDay = startDay % 7;//We need the remainder after the number of days have been divided into weeks, this preserves the day of the week
		if (day % 7 == weeklyDay ) {//Every 7 days, income is added, so if the dates of both the start day and current day match then it is time to add the cash
			return true;
		} else {
			return false;//If both days do not match, it is not yet at the weekly cycle
		}
	}
	
	/// <summary>
	/// Paying exactly the current cash is allowed and leaves 0. Only the overall total is counted
	/// here; callers add the per-category counters themselves.
	/// </summary>
	public static bool Pay(int amount) {
		if (cash < amount)  {//If the amount we are looking to pay is more than what we have,..
			return false;//..then the transaction cannot be sealed and we return false
		} else {
			cash -= amount;
			stat.cashLostTotal += amount;
			return true;//Transaction succesful, return positive value to represent it
		}
	}
	#endregion

	#region Gain/Change/Lose Methods
	/// <summary>
	/// No cap; the gain goes into the running total and may set a new peak.
	/// </summary>
	public static void GainCash(int amount) {
		cash += amount;
		stat.cashGainedTotal += amount;

		Stat_Peaks ();
	}
	
	public static void GainDepression(int amount)
	{
		// No bounds are applied, unlike the Change helpers; the upper end is left to CheckEnd.
		depression += amount;
		stat.depressionGained += amount;

		Stat_Peaks ();

	}
	
	//Looks familiar!
	public static void GainSocial(int amount) {
	
		// No upper clamp here; callers that need one shrink the amount before calling.
		social += amount;
		stat.socialGained += amount;
		
		Stat_Peaks ();
	}
	
	//Looks familiar!
	public static int ChangeCourage(int amount) {
		// The returned change is what was actually applied after clamping to 0..100: with courage
		// 95, +10 returns 5; with courage 2, -3 returns -2. Only that applied amount is counted as
		// gained or lost and shown.
		int actualChange = amount;
		courage += amount;
		if (courage > 100) {
			actualChange -= (courage - 100);
			courage = 100;
		} if (courage < 0) {
			actualChange -= courage;
			courage = 0;

		}
		if (actualChange < 0) {
			stat.courageLost += Math.Abs(actualChange);
		} if (actualChange > 0) {
			stat.courageGained += actualChange;
		}

		Stat_Peaks ();
		
		// Display change
		gui.CourageFeedback (actualChange);

		return actualChange;
	}
	
	public static int ChangeHealth(int amount) {
		// Same clamping as ChangeCourage within 0..100, so a 20 point loss at health 12 returns
		// -12 and records 12 lost.
		int actualChange = amount;
		health += amount;
		if (health > 100) {
			actualChange -= (health - 100);
			health = 100;
		}
		if (health < 0) {
			actualChange -= health;
			health = 0;
		}
		if (actualChange < 0) {
			stat.healthLost += Math.Abs(actualChange);
		} if (actualChange > 0) {
			stat.healthGained += actualChange;
		}

		Stat_Peaks ();

		// Display change
		gui.HealthFeedback (actualChange);

		return actualChange;
	}
	
	public static int ChangeHope(int amount) {
		// Clamps to 0..100 and reports the applied change, as ChangeCourage does.
		int actualChange = amount;
		hope += amount;
		if (hope > 100) {
			actualChange -= (hope - 100);
			hope = 100;
		}
		if (hope < 0) {
			actualChange -= hope;
			hope = 0;
		}
		if (actualChange < 0) {
			stat.hopeLost += Math.Abs(actualChange);
		} if (actualChange > 0) {
			stat.hopeGained += actualChange;
		}
		
		Stat_Peaks ();

		// Display change
		gui.HopeFeedback (actualChange);
		
		return actualChange;
	}
	
	public static int LoseAddiction(int amount) {
		// Returns the amount actually removed: addiction 1 with amount 3 goes to -2, so the result
		// is 3 - 2 = 1 and addiction stops at 0.
		int actualChange = amount;
		mmo_addiction -= amount;
		
		if (mmo_addiction < 0) {
			actualChange += mmo_addiction;
			mmo_addiction = 0;
		}
		
		return actualChange;
	}
	
	public static int LoseDepression(int amount) {
	
		// With depression 5 and amount 12, depression goes to -7, the applied change becomes 12 -
		// 7 = 5, and depression is set to 0; the feedback shows -5.
		int actualChange = amount;
		depression -= amount;
		
		if (depression < 0) {
			actualChange += depression;
			depression = 0;
		}

		stat.depressionLost += actualChange;

		Stat_Peaks ();

		// Display change
		gui.DepressionFeedback (-actualChange);

		return actualChange;
	}
	
	//Looks familiar!
	public static int LoseParent(int amount) {
		// Lowers weekly parent income with a floor of 0; no loss counter exists for it, so the
		// only record is lowParent through Stat_Peaks.
		int actualChange = amount;
		parent_income -= amount;
		
		if (parent_income < 0) {
			actualChange += parent_income;
			parent_income = 0;
		}
		
		Stat_Peaks ();

		// Display change
		gui.ParentDropFeedback (-actualChange);

		return actualChange;
	} 
	
	//Looks familiar!
	public static int LoseSocial(int amount) {
	
		// Floors social at 0, records only what was really removed, and shows it as a negative
		// change.
		int actualChange = amount;
		social -= amount;
		
		if (social < 0) {
			actualChange += social;
			social = 0;
		}

		stat.socialLost += actualChange;

		Stat_Peaks ();

		// Display change
		gui.SocialFeedback (-actualChange);

		return actualChange;
	}
	
	public static int LoseWelfare(int amount)
	{
		// Floors welfare income at 0; the change is shown only when something was actually
		// removed.
		int actualChange = amount;
		welfare_income -= amount;
		
		if (welfare_income < 0)
		{
			actualChange += welfare_income;
			welfare_income = 0;
		}

		Stat_Peaks ();

		// Display change
		if (actualChange != 0)
			gui.WelfareChangeFeedback (-actualChange);

		return actualChange;
	} 
	#endregion

	#region Stat Methods
	/// <summary>
	/// Records each food, anime, manga or game once in its list, by IndexOf equality. A game is
	/// also added to gamesFinished whenever its usesLeft is 0, without a duplicate check. Any
	/// exception, such as from lists left null, is swallowed so stats can't stop play.
	/// </summary>
	public static void Stat_UseItem(Item item) {
		// Records in the statistics the item we just used
		try {
			switch(item.type) {
			case Item.ItemType.Food:
				if (stat.foodEaten.IndexOf(item) == -1)
					stat.foodEaten.Add(item);
				break;
			case Item.ItemType.Anime:
				if (stat.animeSeen.IndexOf(item) == -1)
					stat.animeSeen.Add(item);
				break;
			case Item.ItemType.Manga:
				if (stat.mangaRead.IndexOf(item) == -1)
					stat.mangaRead.Add(item);

				break;
			case Item.ItemType.Game:
				if (stat.gamesPlayed.IndexOf(item) == -1)
					stat.gamesPlayed.Add(item);

				if (item.usesLeft == 0) {
					stat.gamesFinished.Add(item);
				}
				break;
			}
		} catch (Exception) {
		}
	}

	/// <summary>
	/// Called after each stat change to widen the peaks and lows, including welfare alone and total
	/// income (parent plus welfare); exceptions are swallowed like the other stat methods.
	/// </summary>
	public static void Stat_Peaks() {
		try {
			if (stat.peakCash < cash)
				stat.peakCash = cash;
			if (stat.peakDepression < depression)
				stat.peakDepression = depression;
			if (stat.peakCourage < courage)
				stat.peakCourage = courage;
			if (stat.peakHope < hope)
				stat.peakHope = hope;
			if (stat.peakHealth < health)
				stat.peakHealth = health;
			if (stat.peakSocial < social)
				stat.peakSocial = social;
			
			if (stat.lowCash > cash)
				stat.lowCash = cash;
			if (stat.lowDepression > depression)
				stat.lowDepression = depression;
			if (stat.lowCourage > courage)
				stat.lowCourage = courage;
			if (stat.lowHope > hope)
				stat.lowHope = hope;
			if (stat.lowHealth > health)
				stat.lowHealth = health;
			if (stat.lowSocial > social)
				stat.lowSocial = social;
			
			if (stat.peakWelfare < welfare_income)
				stat.peakWelfare = welfare_income;
			if (stat.peakIncome < (welfare_income + parent_income))
				stat.peakIncome = (welfare_income + parent_income);
			if (stat.lowParent > parent_income)
				stat.lowParent = parent_income;
			if (stat.lowIncome > (parent_income + welfare_income))
				stat.lowIncome = (parent_income + welfare_income);
		} catch (Exception) {
		}

	}

	/// <summary>
	/// Adds the item's price to its category's spending; the overall spending total is counted
	/// separately in Pay.
	/// </summary>
	public static void Stat_BuyItem(Item item) {
		try {
			switch(item.type) {
			case Item.ItemType.Food:
				stat.cashLostFood += item.price;
				break;
			case Item.ItemType.Anime:
				stat.cashLostAnime += item.price;
				break;
			case Item.ItemType.Manga:
				stat.cashLostManga += item.price;
				break;
			case Item.ItemType.Game:
				stat.cashLostGames += item.price;
				break;
			}
		} catch (Exception) {
		}
	}
	#endregion
	#endregion
}
