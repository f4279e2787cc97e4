/*
 * Draws the end-of-game screen with Unity's immediate-mode GUI. Every OnGUI call paints a
 * background, a header chosen by GameMain.endingFlag, final values read from the UnityMain
 * instance cached in Start, a two-column list of totals from GameMain.stat, and a Quit button. The
 * detail text is rebuilt from scratch on each call, so it always reflects the current GameMain
 * state.
 */
using UnityEngine;

public class StatusScreen : MonoBehaviour {
	/// <summary>
	/// Cached in Start by casting GameMain.gui. DisplayStats reads its last-value fields, so
	/// drawing depends on Start having run first.
	/// </summary>
	private UnityMain main;
	/// <summary>
	/// Filled by Add and cleared at the top of DisplayGameDetails, so repeated OnGUI calls do not
	/// pile up lines.
	/// </summary>
	private string details;

	private void Start () {
		main = (UnityMain)GameMain.gui;
	}

	private void Update () {
	}

	private float ConvertX (float amount) {
		return UnityMain.ConvertX(amount);
	}

	private float ConvertY (float amount) {
		return UnityMain.ConvertY(amount);
	}

	private void DisplayHeader () {
		string text = "Status";
		// Any ending flag not listed here keeps the plain Status title.
		switch (GameMain.endingFlag) {
		case GameMain.EndingFlag.DepressionEnd:
			text = "Goodbye, cruel world.";
			break;
		case GameMain.EndingFlag.HealthEnd:
			text = "I can't...move...anymore...";
			break;
		case GameMain.EndingFlag.RentEnd:
			text = "When life collapses";
			break;
		case GameMain.EndingFlag.SocietyEnd:
			text = "A new life";
			break;
		}
		GUI.Box(new Rect(ConvertX(25), ConvertY(2.5f), ConvertX(65), ConvertY(7.5f)), text, UnityMain.itemListStyle);
	}

	private void DisplayStats () {
		GUI.Box (new Rect(ConvertX(2.5f), ConvertY(12.5f), ConvertX(20), ConvertY(40)),
		         "Final stats:\n\n" + 
		         "Day " + main.lday + "\n\n" +
		         "Cash: " + main.currency + main.lcash + "\n\n" +
		         "Depression: " + main.ldepression + "\n\n" +
		         "Courage: " + main.lcourage + "\n" +
		         "Hope: " + main.lhope + "\n" +
		         "Health: " + main.lhealth + "\n\n" + 
		         "Social contact: " + main.lsocial,
		         UnityMain.itemListStyle);
	}

	public void DisplayGameDetails () {
		details  = string.Empty;
		GameMain.Stat stats = GameMain.stat;

		switch (GameMain.endingFlag) {
		case GameMain.EndingFlag.DepressionEnd:
			Add("You have become so depressed you have decided to commit suicide.\n");
			break;
		case GameMain.EndingFlag.HealthEnd:
			Add("Due to severe malnutrition, you became sick and died.\n");
			break;
		case GameMain.EndingFlag.RentEnd:
			Add("You have been evicted from your home for not paying the rent.\n");
			break;
		case GameMain.EndingFlag.SocietyEnd:
			Add("You have managed to overcome your hikikomori problems and returned to society.\n");
			break;
		}

		Add ("Days played: " + GameMain.day);
		Add ("Food eaten: " + stats.foodEaten.Count);
		// Shows the share of the catalog seen: the count over the catalog size times 100, rounded
		// to one decimal, so 7 of 40 anime shows 17.5%.
		Add ("Anime watched: " + stats.animeSeen.Count + " (" + System.Math.Round((float)stats.animeSeen.Count / (float)GameMain.anime.Count * 100, 1) + "%)");
		Add ("Manga read: " + stats.mangaRead.Count + " (" + System.Math.Round((float)stats.mangaRead.Count / (float)GameMain.manga.Count * 100, 1) + "%)");
		Add ("Games played: " + stats.gamesPlayed.Count + " (" + System.Math.Round((float)stats.gamesPlayed.Count / (float)GameMain.games.Count * 100, 1) + "%)");
		// The extra line break here, plus the one Add appends, leaves a blank line between groups.
		Add ("Games finished: " + stats.gamesFinished.Count + " (" + System.Math.Round((float)stats.gamesFinished.Count / (float)GameMain.games.Count * 100, 1) + "%)\n");
		Add ("Largest amount of cash: " + stats.peakCash);
		Add ("Worst depression: " + stats.peakDepression);
		Add ("Most courage: " + stats.peakCourage);
		Add ("Most hope: " + stats.peakHope);
		Add ("Best health: " + stats.peakHealth);
		Add ("Most social contact: " + stats.peakSocial);
		Add ("Smallest amount of cash: " + stats.lowCash);
		Add ("Least depression: " + stats.lowDepression);
		Add ("Least courage: " + stats.lowCourage);
		Add ("Least hope: " + stats.lowHope);
		Add ("Least health: " + stats.lowHealth);
		Add ("Least social contact: " + stats.lowSocial + "\n");
		Add ("Depression gained: " + stats.depressionGained);
		Add ("Courage gained: " + stats.courageGained);
		Add ("Hope gained: " + stats.hopeGained);
		Add ("Health gained: " + stats.healthGained);
		Add ("Social contact gained: " + stats.socialGained);
		Add ("Depression lost: " + stats.depressionLost);
		Add ("Courage lost: " + stats.courageLost);
		Add ("Hope lost: " + stats.hopeLost);
		Add ("Health lost: " + stats.healthLost);
		Add ("Social contact lost: " + stats.socialLost + "\n");
		Add ("Highest weekly income: " + stats.peakIncome);
		Add ("Highest welfare income: " + stats.peakWelfare);
		Add ("Lowest weekly income: " + stats.lowIncome);
		Add ("Lowest parent income: " + stats.lowParent + "\n");
		Add ("Cash gained: " + stats.cashGainedTotal);
		Add ("Cash gained from parents: " + stats.cashGainedParent);
		Add ("Cash gained from welfare: " + stats.cashGainedWelfare);
		Add ("Cash gained from online work: " + stats.cashGainedWork);
		Add ("Cash spent: " + stats.cashLostTotal);
		Add ("Cash spent on rent: " + stats.cashLostRent);
		Add ("Cash spent on food: " + stats.cashLostFood);
		Add ("Cash spent on anime: " + stats.cashLostAnime);
		Add ("Cash spent on manga: " + stats.cashLostManga);
		Add ("Cash spent on games: " + stats.cashLostGames);
		Add ("Cash spent on MMOs: " + stats.cashLostMMO + "\n");
		Add ("MMO plays: " + stats.MMOPlayed);
		Add ("Times went outside: " + stats.wentOutside);
		Add ("Textboard visits: " + stats.textBoardVisits);
		Add ("Welfare applications: " + stats.welfareApplications + "\n");
		string time = string.Empty;
		// playTime is split into whole hours, minutes and seconds by flooring. For example, 3725.8
		// gives 1h, the remaining 125.8 gives 2m, and the remaining 5.8 gives 5s, shown as 1h2m5s.
		// Zero hours or minutes are left out, so 45.2 shows as 45s, while seconds always appear.
		float seconds = stats.playTime;
		int hours = System.Convert.ToInt32(System.Math.Floor(seconds / 3600));
		seconds -= hours * 3600;
		int minutes = System.Convert.ToInt32(System.Math.Floor(seconds / 60));
		seconds -= minutes * 60;
		int wholeSeconds = System.Convert.ToInt32(System.Math.Floor(seconds));
		if (hours > 0) {
			time += hours + "h";
		}
		if (minutes > 0) {
			time += minutes + "m";
		}
		time += wholeSeconds + "s";
		Add ("Play time: " + time);
		Add ("Version: " + GameMain.version);

		// details ends with a line break, so the split yields a final empty entry. The first
		// Length / 2 entries, by integer division, go to the left column and the rest to the
		// right, so 11 entries split 5 and 6.
		string[] list = details.Split (new string[] {"\n"}, System.StringSplitOptions.None);
		string columnOne = string.Empty;
		string columnTwo = string.Empty;
		for (int i = 0; i < list.Length; i++) {
			if (i < list.Length / 2) {
				columnOne += list[i] + "\n";
			} else {
				columnTwo += list[i] + "\n";
			}
		}
		// An empty box spans both columns as a backdrop. The two column boxes then sit on it side
		// by side, 32.5 wide each, adding up to its 65.
		GUI.Box (new Rect(ConvertX(25), ConvertY(12.5f), ConvertX(65), ConvertY(60)), string.Empty, UnityMain.itemListStyle);
		GUI.Box (new Rect(ConvertX(25), ConvertY(12.5f), ConvertX(32.5f), ConvertY(60)), columnOne, UnityMain.itemListStyle);
		GUI.Box (new Rect(ConvertX(57.5f), ConvertY(12.5f), ConvertX(32.5f), ConvertY(60)), columnTwo, UnityMain.itemListStyle);
	}

	/// <summary>
	/// Unity can call OnGUI several times per frame, once per GUI event, so all drawing and text
	/// building here repeat on each call. The button reports true only on the event where it is
	/// clicked.
	/// </summary>
	void OnGUI () {
		GUI.Box(new Rect(ConvertX(0), ConvertY(0), UnityMain.ConvertX(100), ConvertY(75)), string.Empty, UnityMain.backgroundStyle);

		DisplayHeader ();
		DisplayStats ();
		DisplayGameDetails ();

		if (GUI.Button(new Rect(ConvertX(2.5f), ConvertY(62.5f), ConvertX(20), ConvertY(10)), "Quit", UnityMain.buttonStyle)) {
			Application.Quit();
		}
	}

	/// <summary>
	/// Every entry ends with a line break, which the split in DisplayGameDetails relies on.
	/// </summary>
	private void Add (string text) {
		details += text + "\n";
	}

}
