/*
 * Shows the end-of-match screen for a cricket game and moves a tournament forward from that
 * match's result. Start scales every widget once by CONTROLLER.MinScaleRatio and hands this view
 * to GameModel. Hide(false) fills the flags, names and score lines, decides the winner and then
 * shows the panel. In tournament mode the result goes through TournamentUpdates and
 * CheckQualificationForNextRound, and from there to either a
 * PickQuaterFinalist/SemiFinalist/Finalist draw or TournamentCompleted. The steps share state
 * through static CONTROLLER fields and PlayerPrefs keys such as "WinCount", "ResultStr",
 * "GroupMatchID", "List" and the two team positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GameOverView : MonoBehaviour
{
	public GameObject GameOverBG;

	public SpriteText TitleTxt;

	public GameObject ContinueBtn;

	public GameObject MyTeamInfo;

	public GameObject MyTeamBG;

	/// <summary>
	/// Flag graphic for the player's team; its toggle states are named "State " plus a team index.
	/// </summary>
	public UIStateToggleBtn MyTeamFlag;

	public SpriteText MyTeamName;

	public SpriteText MyTeamScore;

	public GameObject OppTeamInfo;

	public GameObject OppTeamBG;

	public UIStateToggleBtn OppTeamFlag;

	public SpriteText OppTeamTxt;

	public SpriteText OppTeamScore;

	public SpriteText MatchResultTxt;

	/// <summary>
	/// Player name used in the share messages; until SetUserName is called it is null, which C#
	/// string concatenation treats as empty.
	/// </summary>
	private string username;

	/// <summary>
	/// Parks the panel off-screen at once. Hide(true) only moves the object, so no result
	/// processing runs here.
	/// </summary>
	public void Awake()
	{
		Hide(true);
	}

	public void Start()
	{
		GameOverView gameOverView = this;
		// PageLayout multiplies the current sizes and positions, so a second run would scale
		// everything again; Start runs once per component.
		gameOverView.PageLayout();
		GameModel.instance.SetGameOverView(this);
	}

	public void SetUserName(string str)
	{
		username = str;
	}

	/// <summary>
	/// Scales each widget's size, font size and local x and y by MinScaleRatio; z is left
	/// unchanged. The background and both flags get controlIsEnabled false so they only display a
	/// state and ignore touches.
	/// </summary>
	private void PageLayout()
	{
		UIButton button = null;
		UIStateToggleBtn toggleBtn = null;
		float width = 0;
		float height = 0;
		int charSize = 0;
		toggleBtn = (UIStateToggleBtn)GameOverBG.GetComponent("UIStateToggleBtn");
		width = toggleBtn.width * CONTROLLER.MinScaleRatio;
		height = toggleBtn.height * CONTROLLER.MinScaleRatio;
		toggleBtn.SetSize(width, height);
		toggleBtn.controlIsEnabled = false;
		// Font sizes are truncated to whole numbers. For example, 27 * 0.5 gives 13.
		charSize = (int)(TitleTxt.characterSize * CONTROLLER.MinScaleRatio);
		TitleTxt.SetCharacterSize(charSize);
		// localPosition is a Vector3 copy, so each axis is changed on the copy and assigned back.
		// For example, x of 200 with a ratio of 0.5 becomes 100.
		Vector3 localPosition = TitleTxt.gameObject.transform.localPosition;
		localPosition.x = TitleTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		TitleTxt.gameObject.transform.localPosition = localPosition;
		localPosition = TitleTxt.gameObject.transform.localPosition;
		localPosition.y = TitleTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		TitleTxt.gameObject.transform.localPosition = localPosition;
		button = (UIButton)ContinueBtn.GetComponent("UIButton");
		width = button.width * CONTROLLER.MinScaleRatio;
		height = button.height * CONTROLLER.MinScaleRatio;
		button.SetSize(width, height);
		localPosition = ContinueBtn.transform.localPosition;
		localPosition.x = ContinueBtn.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		ContinueBtn.transform.localPosition = localPosition;
		localPosition = ContinueBtn.transform.localPosition;
		localPosition.y = ContinueBtn.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		ContinueBtn.transform.localPosition = localPosition;
		// The Continue button is the only control wired to an action here, and that action is
		// GameQuit.
		button.SetValueChangedDelegate(new EZValueChangedDelegate(GameQuit));
		toggleBtn = (UIStateToggleBtn)MyTeamInfo.GetComponent("UIStateToggleBtn");
		width = toggleBtn.width * CONTROLLER.MinScaleRatio;
		height = toggleBtn.height * CONTROLLER.MinScaleRatio;
		toggleBtn.SetSize(width, height);
		localPosition = MyTeamInfo.transform.localPosition;
		localPosition.x = MyTeamInfo.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MyTeamInfo.transform.localPosition = localPosition;
		localPosition = MyTeamInfo.transform.localPosition;
		localPosition.y = MyTeamInfo.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MyTeamInfo.transform.localPosition = localPosition;
		toggleBtn = (UIStateToggleBtn)MyTeamBG.GetComponent("UIStateToggleBtn");
		width = toggleBtn.width * CONTROLLER.MinScaleRatio;
		height = toggleBtn.height * CONTROLLER.MinScaleRatio;
		toggleBtn.SetSize(width, height);
		localPosition = MyTeamBG.transform.localPosition;
		localPosition.x = MyTeamBG.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MyTeamBG.transform.localPosition = localPosition;
		localPosition = MyTeamBG.transform.localPosition;
		localPosition.y = MyTeamBG.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MyTeamBG.transform.localPosition = localPosition;
		// The flags are held as UIStateToggleBtn directly, so they need no GetComponent lookup.
		width = MyTeamFlag.width * CONTROLLER.MinScaleRatio;
		height = MyTeamFlag.height * CONTROLLER.MinScaleRatio;
		MyTeamFlag.SetSize(width, height);
		localPosition = MyTeamFlag.gameObject.transform.localPosition;
		localPosition.x = MyTeamFlag.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MyTeamFlag.gameObject.transform.localPosition = localPosition;
		localPosition = MyTeamFlag.gameObject.transform.localPosition;
		localPosition.y = MyTeamFlag.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MyTeamFlag.gameObject.transform.localPosition = localPosition;
		MyTeamFlag.controlIsEnabled = false;
		charSize = (int)(MyTeamName.characterSize * CONTROLLER.MinScaleRatio);
		MyTeamName.SetCharacterSize(charSize);
		localPosition = MyTeamName.gameObject.transform.localPosition;
		localPosition.x = MyTeamName.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MyTeamName.gameObject.transform.localPosition = localPosition;
		localPosition = MyTeamName.gameObject.transform.localPosition;
		localPosition.y = MyTeamName.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MyTeamName.gameObject.transform.localPosition = localPosition;
		charSize = (int)(MyTeamScore.characterSize * CONTROLLER.MinScaleRatio);
		MyTeamScore.SetCharacterSize(charSize);
		localPosition = MyTeamScore.gameObject.transform.localPosition;
		localPosition.x = MyTeamScore.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MyTeamScore.gameObject.transform.localPosition = localPosition;
		localPosition = MyTeamScore.gameObject.transform.localPosition;
		localPosition.y = MyTeamScore.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MyTeamScore.gameObject.transform.localPosition = localPosition;
		toggleBtn = (UIStateToggleBtn)OppTeamInfo.GetComponent("UIStateToggleBtn");
		width = toggleBtn.width * CONTROLLER.MinScaleRatio;
		height = toggleBtn.height * CONTROLLER.MinScaleRatio;
		toggleBtn.SetSize(width, height);
		localPosition = OppTeamInfo.transform.localPosition;
		localPosition.x = OppTeamInfo.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		OppTeamInfo.transform.localPosition = localPosition;
		localPosition = OppTeamInfo.transform.localPosition;
		localPosition.y = OppTeamInfo.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		OppTeamInfo.transform.localPosition = localPosition;
		toggleBtn = (UIStateToggleBtn)OppTeamBG.GetComponent("UIStateToggleBtn");
		width = toggleBtn.width * CONTROLLER.MinScaleRatio;
		height = toggleBtn.height * CONTROLLER.MinScaleRatio;
		toggleBtn.SetSize(width, height);
		localPosition = OppTeamBG.transform.localPosition;
		localPosition.x = OppTeamBG.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		OppTeamBG.transform.localPosition = localPosition;
		localPosition = OppTeamBG.transform.localPosition;
		localPosition.y = OppTeamBG.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		OppTeamBG.transform.localPosition = localPosition;
		width = OppTeamFlag.width * CONTROLLER.MinScaleRatio;
		height = OppTeamFlag.height * CONTROLLER.MinScaleRatio;
		OppTeamFlag.SetSize(width, height);
		localPosition = OppTeamFlag.gameObject.transform.localPosition;
		localPosition.x = OppTeamFlag.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		OppTeamFlag.gameObject.transform.localPosition = localPosition;
		localPosition = OppTeamFlag.gameObject.transform.localPosition;
		localPosition.y = OppTeamFlag.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		OppTeamFlag.gameObject.transform.localPosition = localPosition;
		OppTeamFlag.controlIsEnabled = false;
		charSize = (int)(OppTeamTxt.characterSize * CONTROLLER.MinScaleRatio);
		OppTeamTxt.SetCharacterSize(charSize);
		localPosition = OppTeamTxt.gameObject.transform.localPosition;
		localPosition.x = OppTeamTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		OppTeamTxt.gameObject.transform.localPosition = localPosition;
		localPosition = OppTeamTxt.gameObject.transform.localPosition;
		localPosition.y = OppTeamTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		OppTeamTxt.gameObject.transform.localPosition = localPosition;
		charSize = (int)(OppTeamScore.characterSize * CONTROLLER.MinScaleRatio);
		OppTeamScore.SetCharacterSize(charSize);
		localPosition = OppTeamScore.gameObject.transform.localPosition;
		localPosition.x = OppTeamScore.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		OppTeamScore.gameObject.transform.localPosition = localPosition;
		localPosition = OppTeamScore.gameObject.transform.localPosition;
		localPosition.y = OppTeamScore.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		OppTeamScore.gameObject.transform.localPosition = localPosition;
		charSize = (int)(MatchResultTxt.characterSize * CONTROLLER.MinScaleRatio);
		MatchResultTxt.SetCharacterSize(charSize);
		localPosition = MatchResultTxt.gameObject.transform.localPosition;
		localPosition.x = MatchResultTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MatchResultTxt.gameObject.transform.localPosition = localPosition;
		localPosition = MatchResultTxt.gameObject.transform.localPosition;
		localPosition.y = MatchResultTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MatchResultTxt.gameObject.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Fills the flags and labels from CONTROLLER.TeamList by the two team indices, then runs the
	/// result logic. For example, team index 3 selects flag state "State 3".
	/// </summary>
	public void UpdateGameOver()
	{
		GameOverView gameOverView = this;
		MyTeamFlag.SetToggleState("State " + CONTROLLER.myTeamIndex);
		OppTeamFlag.SetToggleState("State " + CONTROLLER.opponentTeamIndex);
		MyTeamName.Text = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].teamName.ToUpper();
		OppTeamTxt.Text = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName.ToUpper();
		MyTeamScore.Text = gameOverView.GetScore(CONTROLLER.myTeamIndex);
		OppTeamScore.Text = gameOverView.GetScore(CONTROLLER.opponentTeamIndex);
		gameOverView.DisPlayResult();
	}

	/// <summary>
	/// Builds a score line from the stored runs, wickets and balls. For example, 180 runs, 7
	/// wickets and 125 balls give 125/6 = 20 overs and 125%6 = 5 balls, which produces "180/7\t in
	/// 20.5 Overs".
	/// </summary>
	private string GetScore(int TeamID)
	{
		int runs = CONTROLLER.TeamList[TeamID].currentMatchScores;
		int wickets = CONTROLLER.TeamList[TeamID].currentMatchWickets;
		int overs = CONTROLLER.TeamList[TeamID].currentMatchBalls / 6;
		int balls = CONTROLLER.TeamList[TeamID].currentMatchBalls % 6;
		return runs + "/" + wickets + "\t" + " in " + overs + "." + balls + " Overs";
	}

	/// <summary>
	/// Decides the winner from runs alone and sets CONTROLLER.gameWonBy (0 when the player won, 1
	/// otherwise). It writes the on-screen result and builds a shorter result string for tournament
	/// records.
	/// </summary>
	private void DisPlayResult()
	{
		GameOverView gameOverView = this;
		string result = null;
		int myScore = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].currentMatchScores;
		int oppScore = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].currentMatchScores;
		int myWickets = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].currentMatchWickets;
		int oppWickets = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].currentMatchWickets;
		string oppName = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName;
		string oppAbbrev = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].abbrevation;
		// Wickets never decide the winner; they only set the margin when the chasing side wins.
		if (myScore > oppScore)
		{
			CONTROLLER.gameWonBy = 0;
			// meFirstBatting 1 means the player set the target, so the winning margin is the run
			// difference.
			if (CONTROLLER.meFirstBatting == 1)
			{
				MatchResultTxt.Text = "You WON the match" + "\n" + " by " + (myScore - oppScore) + " runs";
				result = "You won by " + (myScore - oppScore) + " runs";
			}
			else
			{
				// The player won the chase, so the margin is the wickets in hand. For example, a
				// totalWickets of 10 and 4 wickets lost give "by 6 wicket".
				MatchResultTxt.Text = "You WON the match" + "\n" + " by " + (CONTROLLER.totalWickets - myWickets) + " wicket";
				result = "You won by " + (CONTROLLER.totalWickets - myWickets) + " wicket";
			}
		}
		else if (myScore < oppScore)
		{
			CONTROLLER.gameWonBy = 1;
			// meFirstBatting 0 means the opponent batted first and defended its total, so the
			// margin is in runs.
			if (CONTROLLER.meFirstBatting == 0)
			{
				MatchResultTxt.Text = oppName + " WON the match" + "\n" + " by " + (oppScore - myScore) + " runs";
				result = oppAbbrev + " won by " + (oppScore - myScore) + " runs";
			}
			else
			{
				MatchResultTxt.Text = oppName + " WON the match" + "\n" + " by " + (CONTROLLER.totalWickets - oppWickets) + " wicket";
				result = oppAbbrev + " won by " + (CONTROLLER.totalWickets - oppWickets) + " wicket";
			}
		}
		else
		{
			// A tie stores 1, the same as a loss, so the tournament counts no win and a knockout
			// tie ends the run.
			CONTROLLER.gameWonBy = 1;
			MatchResultTxt.Text = "\n" + "Match was tie";
			result = "Match was tie";
		}
		// Tournament mode hands off to TournamentUpdates and returns, so the general win message
		// below is posted only outside tournaments.
		if (CONTROLLER.PlayModeSelected == 1)
		{
			TournamentUpdates(result);
			return;
		}
		if (CONTROLLER.gameWonBy == 0)
		{
			// The integer Random.Range excludes its upper bound, so pick is 0, 1 or 2 and each of
			// the three messages can be chosen.
			int pick = UnityEngine.Random.Range(0, 3);
			string message = null;
			if (pick == 0)
			{
				message = "Great work! " + username + "'s team has won a World Cricket Championship match.";
			}
			else if (pick == 1)
			{
				message = username + "'s team just won a match in World Cricket Championship. Good game " + username + "!";
			}
			else
			{
				message = username + "'s team is the winner of World Cricket Championship match. Well done!";
			}
			gameOverView.FacebookUpdates(message);
		}
	}

	/// <summary>
	/// Records a tournament result. In the group stage (stage 0) it updates the saved win count and
	/// results, then either moves to the next group match or checks qualification. Any later stage
	/// goes straight to the qualification check.
	/// </summary>
	public virtual void TournamentUpdates(string result)
	{
		GameOverView gameOverView = this;
		if (CONTROLLER.TournamentStage == 0)
		{
			// The result is stored against the current GroupMatchID before that ID is advanced
			// below.
			CONTROLLER.TeamList[CONTROLLER.myTeamIndex].MatchList[CONTROLLER.GroupMatchID].resultStr = result;
			if (CONTROLLER.gameWonBy == 0)
			{
				// The first win creates WinCount as 1 and the first loss creates it as 0, so the
				// key exists when CheckQualificationForNextRound reads it.
				if (PlayerPrefs.HasKey("WinCount"))
				{
					int winCount = PlayerPrefs.GetInt("WinCount");
					winCount++;
					PlayerPrefs.SetInt("WinCount", winCount);
				}
				else
				{
					PlayerPrefs.SetInt("WinCount", 1);
				}
			}
			else if (!PlayerPrefs.HasKey("WinCount"))
			{
				PlayerPrefs.SetInt("WinCount", 0);
			}
			// Results build up pipe-separated. For example, "You won by 12 runs" followed by a tie
			// is saved as "You won by 12 runs|Match was tie".
			if (PlayerPrefs.HasKey("ResultStr"))
			{
				string results = PlayerPrefs.GetString("ResultStr");
				results = results + "|" + result;
				PlayerPrefs.SetString("ResultStr", results);
			}
			else
			{
				PlayerPrefs.SetString("ResultStr", result);
			}
			// After the increment, a value still below the match count means more group games
			// remain. With 5 matches, finishing the fifth makes the ID 5 and the qualification
			// check runs.
			CONTROLLER.GroupMatchID++;
			if (CONTROLLER.GroupMatchID < CONTROLLER.TeamList[CONTROLLER.myTeamIndex].MatchList.Length)
			{
				if (CONTROLLER.gameWonBy == 0)
				{
					int pick = UnityEngine.Random.Range(0, 3);
					string message = null;
					if (pick == 0)
					{
						message = "Bravo! " + username + "'s team has won a league match in World Cricket Championship.";
					}
					else if (pick == 1)
					{
						message = "Fantastic! " + username + "'s team is the undisputed winner of a league match in World Cricket Championship.";
					}
					else
					{
						message = "Congratulations " + username + "'s team on winning your league match in World Cricket Championship.";
					}
					gameOverView.FacebookUpdates(message);
				}
				// The advanced ID is saved so the group stage can resume at the next match, and
				// page 10 is selected.
				PlayerPrefs.SetInt("GroupMatchID", CONTROLLER.GroupMatchID);
				CONTROLLER.currentPageIndex = 10;
			}
			else
			{
				// The last group match has been played, so qualification is decided from the total
				// wins.
				gameOverView.CheckQualificationForNextRound();
			}
		}
		else
		{
			gameOverView.CheckQualificationForNextRound();
		}
	}

	/// <summary>
	/// Checks the current stage. On success it posts a message and draws the next round; otherwise
	/// it ends the tournament.
	/// </summary>
	private void CheckQualificationForNextRound()
	{
		GameOverView gameOverView = this;
		int pick = 0;
		string message = null;
		if (CONTROLLER.TournamentStage == 0)
		{
			int qualifiedWins;
			// Qualification needs at least CONTROLLER.NextRoundQualification group wins. The win
			// total is also passed on to seed the player's quarter-final slot.
			if ((qualifiedWins = PlayerPrefs.GetInt("WinCount")) >= CONTROLLER.NextRoundQualification)
			{
				// Range(0, 2) yields only 0 or 1, so one of the two branches always sets message.
				pick = UnityEngine.Random.Range(0, 2);
				if (pick == 0)
				{
					message = username + " did it! " + username + "'s team is now in the quater finals of World Cricket Championship. Congratulation!";
				}
				else if (pick == 1)
				{
					message = username + "'s team is now in the quarter finals of World Cricket Championship. Dreams do come true.";
				}
				gameOverView.FacebookUpdates(message);
				// Clears the group-stage keys once the player qualifies; the draw methods then
				// write the knockout keys.
				PlayerPrefs.DeleteKey("WinCount");
				PlayerPrefs.DeleteKey("ResultStr");
				PlayerPrefs.DeleteKey("GroupMatchID");
				gameOverView.PickNextRoundTeamList(qualifiedWins);
			}
			else
			{
				// Too few group wins ends the tournament and clears saved progress.
				gameOverView.TournamentCompleted();
			}
		}
		else if (CONTROLLER.TournamentStage == 1)
		{
			// In knockout stages any result other than a player win (a loss or a tie) ends the
			// tournament.
			if (CONTROLLER.gameWonBy == 0)
			{
				pick = UnityEngine.Random.Range(0, 2);
				if (pick == 0)
				{
					message = username + " did it! " + username + "'s team is now in the semi finals of World Cricket Championship. Congratulation!";
				}
				else if (pick == 1)
				{
					message = username + "'s team is now in the semi finals of World Cricket Championship. Dreams do come true.";
				}
				gameOverView.FacebookUpdates(message);
				gameOverView.PickNextRoundTeamList(0);
			}
			else
			{
				gameOverView.TournamentCompleted();
			}
		}
		else if (CONTROLLER.TournamentStage == 2)
		{
			if (CONTROLLER.gameWonBy == 0)
			{
				pick = UnityEngine.Random.Range(0, 2);
				if (pick == 0)
				{
					message = username + " did it! " + username + "'s team is now in the finals of World Cricket Championship. Congratulation!";
				}
				else if (pick == 1)
				{
					message = username + "'s team is now in the finals of World Cricket Championship. Dreams do come true.";
				}
				gameOverView.FacebookUpdates(message);
				gameOverView.PickNextRoundTeamList(0);
			}
			else
			{
				gameOverView.TournamentCompleted();
			}
		}
		else if (CONTROLLER.TournamentStage == 3)
		{
			if (CONTROLLER.gameWonBy == 0)
			{
				pick = UnityEngine.Random.Range(0, 3);
				if (pick == 0)
				{
					message = "This is Fantastic! " + username + "'s team is the Champion of World Cricket Championship Tournament! It doesn't get better than this. Congratulations!";
				}
				else if (pick == 1)
				{
					message = "Fantastic! It doesn't get better. " + username + "'s team just became the champion of World Cricket Championship.";
				}
				else
				{
					message = username + "'s team is the Champion of Champions in World Cricket Championship! Well done and Congratulations!";
				}
				gameOverView.FacebookUpdates(message);
				// Replaces the match result text written earlier by DisPlayResult with the
				// tournament win banner.
				MatchResultTxt.Text = "CONGRAGULATIONS!" + "\n" + "YOU HAVE WON " + "\n" + "THE TOURNAMENT";
			}
			// The final is the last stage, so the tournament is completed whether the player won
			// or lost.
			gameOverView.TournamentCompleted();
		}
	}

	/// <summary>
	/// Sends the message through GameModel's wall post.
	/// </summary>
	private void FacebookUpdates(string str)
	{
		GameModel.instance.PostToUsersWallFB(str);
	}

	/// <summary>
	/// Wipes all PlayerPrefs but keeps the "genuine" value, using -1 to mean it was absent. A
	/// stored -1 is therefore not written back. It then resets CONTROLLER to the non-tournament
	/// mode, group match 0, and page 1.
	/// </summary>
	private void TournamentCompleted()
	{
		int genuine = -1;
		if (PlayerPrefs.HasKey("genuine"))
		{
			genuine = PlayerPrefs.GetInt("genuine");
		}
		PlayerPrefs.DeleteAll();
		if (genuine != -1)
		{
			PlayerPrefs.SetInt("genuine", genuine);
		}
		CONTROLLER.PlayModeSelected = 0;
		CONTROLLER.TournamentStage = 0;
		CONTROLLER.currentPageIndex = 1;
		CONTROLLER.GroupMatchID = 0;
	}

	/// <summary>
	/// Reads the stage before the draw methods advance it: stage 0 draws quarter-finals, stage 1
	/// semi-finals, stage 2 the final.
	/// </summary>
	private void PickNextRoundTeamList(int totalWins)
	{
		GameOverView gameOverView = this;
		if (CONTROLLER.TournamentStage == 0)
		{
			gameOverView.PickQuaterFinalist(totalWins);
		}
		else if (CONTROLLER.TournamentStage == 1)
		{
			gameOverView.PickSemiFinalist();
		}
		else if (CONTROLLER.TournamentStage == 2)
		{
			gameOverView.PickFinalist();
		}
	}

	/// <summary>
	/// Builds eight quarter-finalists as four "A" and four non-"A" teams and places the player's
	/// team in slot 6 - totalWins of its own group's draw. It saves the interleaved list, both
	/// positions and stage 1, and selects page 11.
	/// </summary>
	private void PickQuaterFinalist(int totalWins)
	{
		// More group wins give an earlier slot. For example, 4 wins give slot 2 and 6 wins give
		// slot 0.
		int mySlot = 6 - totalWins;
		int myRank = int.Parse(CONTROLLER.TeamList[CONTROLLER.myTeamIndex].rank);
		string myGroup = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].teamGroup;
		UnityScript.Lang.Array groupA = new UnityScript.Lang.Array();
		UnityScript.Lang.Array groupB = new UnityScript.Lang.Array();
		for (int i = 0; i < CONTROLLER.TeamList.Length; i++)
		{
			int rank = int.Parse(CONTROLLER.TeamList[i].rank);
			string group = CONTROLLER.TeamList[i].teamGroup;
			// The pool holds every other team ranked 8 or better; any group value other than "A"
			// goes into groupB.
			if (rank <= 8 && i != CONTROLLER.myTeamIndex)
			{
				if (group == "A")
				{
					groupA.Push(i);
				}
				else
				{
					groupB.Push(i);
				}
			}
		}
		int removeIndex = 0;
		if (myGroup == "A")
		{
			// When the player's team is ranked below 8, one random team from its own group is
			// dropped to make room for it.
			if (myRank > 8)
			{
				// Random.Range excludes its upper bound, so every index in the group can be
				// removed.
				removeIndex = UnityEngine.Random.Range(0, groupA.length);
				((CollectionBase)groupA).RemoveAt(removeIndex);
			}
		}
		else if (myRank > 8)
		{
			removeIndex = UnityEngine.Random.Range(0, groupB.length);
			((CollectionBase)groupB).RemoveAt(removeIndex);
		}
		UnityScript.Lang.Array drawA = new UnityScript.Lang.Array();
		UnityScript.Lang.Array drawB = new UnityScript.Lang.Array();
		int pick = 0;
		for (int j = 0; j < 4; j++)
		{
			// In the player's slot the player fills its own group's draw and only the other group
			// gets a random team.
			if (j == mySlot)
			{
				if (myGroup == "A")
				{
					drawA.Push(CONTROLLER.myTeamIndex);
					pick = UnityEngine.Random.Range(0, groupB.length);
					drawB.Push(groupB[pick]);
					((CollectionBase)groupB).RemoveAt(pick);
				}
				else
				{
					drawB.Push(CONTROLLER.myTeamIndex);
					pick = UnityEngine.Random.Range(0, groupA.length);
					drawA.Push(groupA[pick]);
					((CollectionBase)groupA).RemoveAt(pick);
				}
				continue;
			}
			// Every other slot takes one random team from each pool, removed so no team is drawn
			// twice.
			pick = UnityEngine.Random.Range(0, groupA.length);
			drawA.Push(groupA[pick]);
			((CollectionBase)groupA).RemoveAt(pick);
			pick = UnityEngine.Random.Range(0, groupB.length);
			drawB.Push(groupB[pick]);
			((CollectionBase)groupB).RemoveAt(pick);
		}
		groupA = drawA;
		groupB = drawB;
		UnityScript.Lang.Array fixtures = new UnityScript.Lang.Array();
		// Fixtures alternate between the groups. For example, drawA [a0..a3] and drawB [b0..b3]
		// give "a0|b0|a1|b1|a2|b2|a3|b3".
		for (int k = 0; k < groupB.length; k++)
		{
			fixtures.Push(groupA[k]);
			fixtures.Push(groupB[k]);
		}
		string listStr = fixtures.Join("|");
		CONTROLLER.QuaterFinalList = listStr;
		int myPosition = 0;
		int oppPosition = 0;
		// The player's index in that list is 2*slot for group "A" and 2*slot+1 otherwise. For
		// example, slot 2 in group "A" gives position 4.
		if (myGroup == "A")
		{
			myPosition = 2 * mySlot;
		}
		else
		{
			myPosition = 2 * mySlot + 1;
		}
		// The opponent is 7 - myPosition (position 4 meets 3), which matches how PickSemiFinalist
		// pairs the list.
		oppPosition = 8 - myPosition - 1;
		CONTROLLER.currentPageIndex = 11;
		CONTROLLER.TournamentStage = 1;
		// TournamentStage is saved as a string, while the positions are saved as ints.
		PlayerPrefs.SetString("TournamentStage", string.Empty + CONTROLLER.TournamentStage);
		PlayerPrefs.SetString("List", CONTROLLER.QuaterFinalList);
		PlayerPrefs.SetInt("MyTeamPosition", myPosition);
		PlayerPrefs.SetInt("OppTeamPosition", oppPosition);
	}

	/// <summary>
	/// Resolves the quarter-finals from the saved list. The player's team always advances, since
	/// this runs only after a player win, and each other tie is a coin flip. It saves four winners,
	/// both positions and stage 2, and selects page 12.
	/// </summary>
	private void PickSemiFinalist()
	{
		string savedList = PlayerPrefs.GetString("List");
		int index = 0;
		int mySlot = 0;
		string[] teams = savedList.Split(new char[1]
		{
			"|"[0]
		});
		UnityScript.Lang.Array firstTeams = new UnityScript.Lang.Array();
		UnityScript.Lang.Array secondTeams = new UnityScript.Lang.Array();
		// Even entries go to firstTeams and odd entries to secondTeams; int.Parse expects every
		// entry to be a number.
		for (int i = 0; i < teams.Length / 2; i++)
		{
			index = i * 2;
			firstTeams.Push(int.Parse(teams[index]));
			secondTeams.Push(int.Parse(teams[index + 1]));
		}
		// Reversing pairs list position p with 7 - p: 0 with 7, 2 with 5, 4 with 3 and 6 with 1.
		secondTeams.Reverse();
		UnityScript.Lang.Array winners = new UnityScript.Lang.Array();
		for (int j = 0; j < 4; j++)
		{
			// The arrays hold boxed ints, so the Boo runtime equality compares the boxed values
			// with the team index.
			if (RuntimeServices.EqualityOperator(firstTeams[j], CONTROLLER.myTeamIndex))
			{
				mySlot = j;
				winners.Push(firstTeams[j]);
			}
			else if (RuntimeServices.EqualityOperator(secondTeams[j], CONTROLLER.myTeamIndex))
			{
				mySlot = j;
				winners.Push(secondTeams[j]);
			}
			else if (UnityEngine.Random.Range(0, 2) == 0)
			{
				winners.Push(firstTeams[j]);
			}
			else
			{
				winners.Push(secondTeams[j]);
			}
		}
		string listStr = winners.Join("|");
		CONTROLLER.SemiFinalList = listStr;
		int myPosition = 0;
		int oppPosition = 0;
		myPosition = mySlot;
		// The winners list is paired the same way next round (0 with 3, 1 with 2), so the opponent
		// is 3 - mySlot.
		oppPosition = 4 - myPosition - 1;
		CONTROLLER.currentPageIndex = 12;
		CONTROLLER.TournamentStage = 2;
		PlayerPrefs.SetString("TournamentStage", string.Empty + CONTROLLER.TournamentStage);
		PlayerPrefs.SetString("List", CONTROLLER.SemiFinalList);
		PlayerPrefs.SetInt("MyTeamPosition", myPosition);
		PlayerPrefs.SetInt("OppTeamPosition", oppPosition);
	}

	/// <summary>
	/// Same as PickSemiFinalist but with four saved teams. It pairs 0 with 3 and 2 with 1, keeps
	/// two winners with the opponent at 1 - mySlot, saves stage 3 and selects page 13.
	/// </summary>
	private void PickFinalist()
	{
		string savedList = PlayerPrefs.GetString("List");
		int index = 0;
		int mySlot = 0;
		string[] teams = savedList.Split(new char[1]
		{
			"|"[0]
		});
		UnityScript.Lang.Array firstTeams = new UnityScript.Lang.Array();
		UnityScript.Lang.Array secondTeams = new UnityScript.Lang.Array();
		for (int i = 0; i < teams.Length / 2; i++)
		{
			index = i * 2;
			firstTeams.Push(int.Parse(teams[index]));
			secondTeams.Push(int.Parse(teams[index + 1]));
		}
		secondTeams.Reverse();
		UnityScript.Lang.Array winners = new UnityScript.Lang.Array();
		for (int j = 0; j < 2; j++)
		{
			if (RuntimeServices.EqualityOperator(firstTeams[j], CONTROLLER.myTeamIndex))
			{
				mySlot = j;
				winners.Push(firstTeams[j]);
			}
			else if (RuntimeServices.EqualityOperator(secondTeams[j], CONTROLLER.myTeamIndex))
			{
				mySlot = j;
				winners.Push(secondTeams[j]);
			}
			else if (UnityEngine.Random.Range(0, 2) == 0)
			{
				winners.Push(firstTeams[j]);
			}
			else
			{
				winners.Push(secondTeams[j]);
			}
		}
		string listStr = winners.Join("|");
		CONTROLLER.FinalList = listStr;
		int myPosition = 0;
		int oppPosition = 0;
		myPosition = mySlot;
		oppPosition = 2 - myPosition - 1;
		CONTROLLER.currentPageIndex = 13;
		CONTROLLER.TournamentStage = 3;
		PlayerPrefs.SetString("TournamentStage", string.Empty + CONTROLLER.TournamentStage);
		PlayerPrefs.SetString("List", CONTROLLER.FinalList);
		PlayerPrefs.SetInt("MyTeamPosition", myPosition);
		PlayerPrefs.SetInt("OppTeamPosition", oppPosition);
	}

	/// <summary>
	/// Continue button handler; GameModel handles leaving the screen.
	/// </summary>
	public void GameQuit(IUIObject Control)
	{
		GameModel.instance.GameQuitted();
	}

	/// <summary>
	/// true only parks the panel at HIDEPOS. false runs UpdateGameOver before showing, so each show
	/// processes the result again, including the PlayerPrefs writes and tournament progress.
	/// </summary>
	public void Hide(bool @bool)
	{
		if (@bool == true)
		{
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
			return;
		}
		UpdateGameOver();
		gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
	}
}
