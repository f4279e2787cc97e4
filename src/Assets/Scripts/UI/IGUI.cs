/*
 * Declares the callbacks a game front end must implement to receive text messages, item and food
 * results, day and stat changes, turn control (allowing an action, ending a turn or the game) and
 * outcome notices for actions such as work, going outside, welfare and MMO play.
 */
using UnityEngine;

public interface IGUI {
	void Msg (string message);
	void ItemFeedback (Item item);
	void DayFeedback (int day);
	void AllowAction ();
	void EndTurn ();
	/// <summary>
	/// The ending value is a GameMain.EndingFlag, so an implementation chooses its final screen
	/// from that flag.
	/// </summary>
	void EndGame (GameMain.EndingFlag ending);
	void CashFeedback (int cash);
	void DepressionFeedback (int depression);
	void CourageFeedback (int courage);
	void SocialFeedback (int social);
	void HopeFeedback (int hope);
	void HealthFeedback (int health);
	void ParentFeedback (int parent);
	void WelfareFeedback (int welfare);
	void MMOSubscriptionFeedback (int cost);
	void RentFeedback (int rent);
	void IllnessFeedback (int illness);
	void FoodFeedback (Item item);
	void FoodFailedFeedback ();
	void FoodFinishFeedback ();
	void BoardFeedback ();
	void MMOFeedback ();
	void InvoluntaryMMOFeedback ();
	void MMOFailFeedback ();
	void MMOCantFeedback ();
	void OutsideFeedback ();
	void WorkFeedback ();
	void WelfareApplyFeedback ();
	/// <summary>
	/// The int arguments on this and the following feedback callbacks carry an amount, duration or
	/// change.
	/// </summary>
	void ParentDropFeedback (int amount);
	void GetSickFeedback (int duration);
	void OutsideFinishFeedback ();
	void WelfareChangeFeedback (int change);
	void WelfareFailFeedback ();
	void WorkFinishFeedback (int amount);
}
