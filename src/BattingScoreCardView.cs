/*
 * Shows the batting team's scorecard for an innings as a Unity UI panel. Start first scales every
 * sprite, button and text on the panel by CONTROLLER.MinScaleRatio and blanks the texts, then
 * hands this instance to GameModel. ResetBattingCard fills the flag, team name, player names and
 * totals. UpdateScoreCard then refreshes the rows of the two batsmen at the crease, and
 * UpdateWicket finalises the row of a dismissed batsman. All match data is read from CONTROLLER
 * statics and GameModel strings. The panel is shown or hidden by moving it between
 * CONTROLLER.SHOWPOS and CONTROLLER.HIDEPOS, and its Continue button hides it and hands control
 * back to GameModel.
 */
using UnityEngine;

[System.Serializable] 
public class BattingScoreCardView: MonoBehaviour{

	/// <summary>
	/// Background whose UIStateToggleBtn is resized and made non-interactive in PageLayout.
	/// </summary>
	public GameObject BG;
	public UIButton ContinueBtn;
	/// <summary>
	/// Innings totals, copied verbatim from GameModel.ScoreStr, ExtraStr and OversStr.
	/// </summary>
	public SpriteText ScoreText,ExtrasText,OversText;

	public GameObject LogoBG;
	/// <summary>
	/// Team flag; ResetBattingCard picks its frame by a state name built from the batting team
	/// index.
	/// </summary>
	public UIStateToggleBtn LogoFlag;
	public SpriteText LogoText;

	/// <summary>
	/// Divider graphics; they are only scaled and disabled, never changed afterwards.
	/// </summary>
	public GameObject[] SplitLines;

	/// <summary>
	/// One row per player slot, indexed the same way as the batting team's PlayerList, so
	/// batsman[j] always shows PlayerList[j].
	/// </summary>
	public BatsmanDetails[] batsman;

	protected virtual void Awake()
	{
		// Parks the panel off screen as soon as it exists; this also goes through Hide's ad call.
		Hide(true);
	}

	protected virtual void Start()
	{
		// Layout has to finish before GameModel can get a reference and start filling the card.
		PageLayout();
		// Just a reference to this object.
		GameModel.instance.SetbattingScoreCardView(this);
	}

	/// <summary>
	/// Multiplies the current size and local x and y of each element by MinScaleRatio. Because it
	/// scales whatever values are already there, it must run once only; a second call would shrink
	/// or grow everything again. Text sizes are cast to int, so a characterSize of 30 at ratio 0.75
	/// gives 22.
	/// </summary>
	private void PageLayout()
	{
		UIStateToggleBtn sprite;
		float w1,h1;
		int txtSize;

		sprite = BG.GetComponent<UIStateToggleBtn>();
		w1 = sprite.width * CONTROLLER.MinScaleRatio;
		h1 = sprite.height * CONTROLLER.MinScaleRatio;
		sprite.SetSize(w1,h1);
		// The background is drawn with a toggle-button component, so input is switched off to keep
		// it from reacting to touches.
		sprite.controlIsEnabled = false;

		w1 = ContinueBtn.width * CONTROLLER.MinScaleRatio;
		h1 = ContinueBtn.height * CONTROLLER.MinScaleRatio;
		ContinueBtn.SetSize(w1,h1);

		Vector3 tempPos = ContinueBtn.transform.localPosition;
		// x and y are scaled in separate read-modify-write steps, because a transform's
		// localPosition is a copied Vector3 and must be written back whole.
		tempPos.x = ContinueBtn.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		ContinueBtn.transform.localPosition = tempPos;

		tempPos = ContinueBtn.transform.localPosition;
		tempPos.y = ContinueBtn.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		ContinueBtn.transform.localPosition = tempPos;

		// The Continue method runs whenever this button's value changes.
		ContinueBtn.SetValueChangedDelegate( Continue );

		txtSize = (int)(ScoreText.characterSize * CONTROLLER.MinScaleRatio);
		ScoreText.SetCharacterSize(txtSize);
		tempPos = ScoreText.gameObject.transform.localPosition;
		tempPos.x = ScoreText.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		ScoreText.gameObject.transform.localPosition = tempPos;

		tempPos = ScoreText.gameObject.transform.localPosition;
		tempPos.y = ScoreText.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		ScoreText.gameObject.transform.localPosition = tempPos;
		// Texts start empty, so nothing stale shows before ResetBattingCard runs.
		ScoreText.Text = "";

		txtSize = (int)(ExtrasText.characterSize * CONTROLLER.MinScaleRatio);
		ExtrasText.SetCharacterSize(txtSize);
		tempPos = ExtrasText.gameObject.transform.localPosition;
		tempPos.x = ExtrasText.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		ExtrasText.gameObject.transform.localPosition = tempPos;

		tempPos = ExtrasText.gameObject.transform.localPosition;
		tempPos.y = ExtrasText.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		ExtrasText.gameObject.transform.localPosition = tempPos;
		ExtrasText.Text = "";

		txtSize = (int)(OversText.characterSize * CONTROLLER.MinScaleRatio);
		OversText.SetCharacterSize(txtSize);
		tempPos = OversText.gameObject.transform.localPosition;
		tempPos.x = OversText.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		OversText.gameObject.transform.localPosition = tempPos;

		tempPos = OversText.gameObject.transform.localPosition;
		tempPos.y = OversText.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		OversText.gameObject.transform.localPosition = tempPos;
		OversText.Text = "";

		sprite = LogoBG.GetComponent<UIStateToggleBtn>();
		w1 = sprite.width * CONTROLLER.MinScaleRatio;
		h1 = sprite.height * CONTROLLER.MinScaleRatio;
		sprite.SetSize(w1,h1);

		tempPos = LogoBG.transform.localPosition;
		tempPos.x = LogoBG.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		LogoBG.transform.localPosition = tempPos;

		tempPos = LogoBG.transform.localPosition;
		tempPos.y = LogoBG.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		LogoBG.transform.localPosition = tempPos;
		sprite.controlIsEnabled = false;

		//Flag Layout
		w1 = LogoFlag.width * CONTROLLER.MinScaleRatio;
		h1 = LogoFlag.height * CONTROLLER.MinScaleRatio;
		LogoFlag.SetSize(w1,h1);

		tempPos = LogoFlag.gameObject.transform.localPosition;
		tempPos.x = LogoFlag.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		LogoFlag.gameObject.transform.localPosition = tempPos;

		tempPos = LogoFlag.gameObject.transform.localPosition;
		tempPos.y = LogoFlag.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		LogoFlag.gameObject.transform.localPosition = tempPos;

		LogoFlag.controlIsEnabled = false;

		txtSize = (int)(LogoText.characterSize * CONTROLLER.MinScaleRatio);
		LogoText.SetCharacterSize(txtSize);
		tempPos = LogoText.gameObject.transform.localPosition;
		tempPos.x = LogoText.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		LogoText.gameObject.transform.localPosition = tempPos;

		tempPos = LogoText.gameObject.transform.localPosition;
		tempPos.y = LogoText.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		LogoText.gameObject.transform.localPosition = tempPos;

		// Each divider gets the same treatment: resize, reposition, then disable input.
		for (var i=0;i<SplitLines.Length;i++)
		{
			sprite = SplitLines[i].GetComponent<UIStateToggleBtn>();
			w1 = sprite.width * CONTROLLER.MinScaleRatio;
			h1 = sprite.height * CONTROLLER.MinScaleRatio;
			sprite.SetSize(w1,h1);

			tempPos = SplitLines[i].transform.localPosition;
			tempPos.x = SplitLines[i].transform.localPosition.x * CONTROLLER.MinScaleRatio;
			SplitLines[i].transform.localPosition = tempPos;

			tempPos = SplitLines[i].transform.localPosition;
			tempPos.y = SplitLines[i].transform.localPosition.y * CONTROLLER.MinScaleRatio;
			SplitLines[i].transform.localPosition = tempPos;
			sprite.controlIsEnabled = false;
		}

		// Every row's highlight starts hidden and disabled, and all eight text fields are scaled
		// and cleared.
		for (var i1=0;i1<batsman.Length;i1++)
		{
			w1 = batsman[i1].HighlightBtn.width * CONTROLLER.MinScaleRatio;
			h1 = batsman[i1].HighlightBtn.height * CONTROLLER.MinScaleRatio;
			batsman[i1].HighlightBtn.SetSize(w1,h1);

			tempPos = batsman[i1].HighlightBtn.gameObject.transform.localPosition;
			tempPos.x = batsman[i1].HighlightBtn.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			batsman[i1].HighlightBtn.gameObject.transform.localPosition = tempPos;

			tempPos = batsman[i1].HighlightBtn.gameObject.transform.localPosition;
			tempPos.y = batsman[i1].HighlightBtn.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			batsman[i1].HighlightBtn.gameObject.transform.localPosition = tempPos;
			batsman[i1].HighlightBtn.controlIsEnabled = false;
			batsman[i1].HighlightBtn.Hide(true);

			txtSize = (int)(batsman[i1].Name.characterSize * CONTROLLER.MinScaleRatio);
			batsman[i1].Name.SetCharacterSize(txtSize);
			tempPos = batsman[i1].Name.gameObject.transform.localPosition;
			tempPos.x = batsman[i1].Name.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			batsman[i1].Name.gameObject.transform.localPosition = tempPos;

			tempPos = batsman[i1].Name.gameObject.transform.localPosition;
			tempPos.y = batsman[i1].Name.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			batsman[i1].Name.gameObject.transform.localPosition = tempPos;
			batsman[i1].Name.Text = "";

			txtSize = (int)(batsman[i1].Status.characterSize * CONTROLLER.MinScaleRatio);
			batsman[i1].Status.SetCharacterSize(txtSize);
			tempPos = batsman[i1].Status.gameObject.transform.localPosition;
			tempPos.x = batsman[i1].Status.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			batsman[i1].Status.gameObject.transform.localPosition = tempPos;

			tempPos = batsman[i1].Status.gameObject.transform.localPosition;
			tempPos.y = batsman[i1].Status.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			batsman[i1].Status.gameObject.transform.localPosition = tempPos;
			batsman[i1].Status.Text = "";

			txtSize = (int)(batsman[i1].Runs.characterSize * CONTROLLER.MinScaleRatio);
			batsman[i1].Runs.SetCharacterSize(txtSize);
			tempPos = batsman[i1].Runs.gameObject.transform.localPosition;
			tempPos.x = batsman[i1].Runs.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			batsman[i1].Runs.gameObject.transform.localPosition = tempPos;

			tempPos = batsman[i1].Runs.gameObject.transform.localPosition;
			tempPos.y = batsman[i1].Runs.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			batsman[i1].Runs.gameObject.transform.localPosition = tempPos;
			batsman[i1].Runs.Text = "";

			txtSize = (int)(batsman[i1].Balls.characterSize * CONTROLLER.MinScaleRatio);
			batsman[i1].Balls.SetCharacterSize(txtSize);
			tempPos = batsman[i1].Balls.gameObject.transform.localPosition;
			tempPos.x = batsman[i1].Balls.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			batsman[i1].Balls.gameObject.transform.localPosition = tempPos;

			tempPos = batsman[i1].Balls.gameObject.transform.localPosition;
			tempPos.y = batsman[i1].Balls.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			batsman[i1].Balls.gameObject.transform.localPosition = tempPos;
			batsman[i1].Balls.Text = "";

			txtSize = (int)(batsman[i1].SR.characterSize * CONTROLLER.MinScaleRatio);
			batsman[i1].SR.SetCharacterSize(txtSize);
			tempPos = batsman[i1].SR.gameObject.transform.localPosition;
			tempPos.x = batsman[i1].SR.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			batsman[i1].SR.gameObject.transform.localPosition = tempPos;

			tempPos = batsman[i1].SR.gameObject.transform.localPosition;
			tempPos.y = batsman[i1].SR.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			batsman[i1].SR.gameObject.transform.localPosition = tempPos;
			batsman[i1].SR.Text = "";

			txtSize = (int)(batsman[i1].Fours.characterSize * CONTROLLER.MinScaleRatio);
			batsman[i1].Fours.SetCharacterSize(txtSize);
			tempPos = batsman[i1].Fours.gameObject.transform.localPosition;
			tempPos.x = batsman[i1].Fours.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			batsman[i1].Fours.gameObject.transform.localPosition = tempPos;

			tempPos = batsman[i1].Fours.gameObject.transform.localPosition;
			tempPos.y = batsman[i1].Fours.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			batsman[i1].Fours.gameObject.transform.localPosition = tempPos;
			batsman[i1].Fours.Text = "";

			txtSize = (int)(batsman[i1].Sixes.characterSize * CONTROLLER.MinScaleRatio);
			batsman[i1].Sixes.SetCharacterSize(txtSize);
			tempPos = batsman[i1].Sixes.gameObject.transform.localPosition;
			tempPos.x = batsman[i1].Sixes.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			batsman[i1].Sixes.gameObject.transform.localPosition = tempPos;

			tempPos = batsman[i1].Sixes.gameObject.transform.localPosition;
			tempPos.y = batsman[i1].Sixes.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			batsman[i1].Sixes.gameObject.transform.localPosition = tempPos;
			batsman[i1].Sixes.Text = "";

			txtSize = (int)(batsman[i1].FOW.characterSize * CONTROLLER.MinScaleRatio);
			batsman[i1].FOW.SetCharacterSize(txtSize);
			tempPos = batsman[i1].FOW.gameObject.transform.localPosition;
			tempPos.x = batsman[i1].FOW.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			batsman[i1].FOW.gameObject.transform.localPosition = tempPos;

			tempPos = batsman[i1].FOW.gameObject.transform.localPosition;
			tempPos.y = batsman[i1].FOW.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			batsman[i1].FOW.gameObject.transform.localPosition = tempPos;
			batsman[i1].FOW.Text = "";
		}
	}

	/// <summary>
	/// Prepares the card for a new innings. It assumes the batting team's PlayerList has at least
	/// batsman.Length entries, because every row reads PlayerList[j].
	/// </summary>
	public virtual void ResetBattingCard()
	{
		int i = CONTROLLER.BattingTeamIndex;
		// A batting team index of 2 gives the toggle state "State 2", which selects that team's
		// flag frame.
		string temp = "State " + i;
		LogoFlag.SetToggleState(temp);
		LogoText.Text = CONTROLLER.BattingTeamName.ToUpper();

		// Clears every row's statistics and hides the highlights left over from an earlier
		// innings, while keeping full player names.
		for (var j = 0 ; j < batsman.Length ; j++)
		{
			batsman[j].HighlightBtn.controlIsEnabled = false;
			batsman[j].HighlightBtn.Hide(true);
			batsman[j].Name.Text = CONTROLLER.TeamList[i].PlayerList[j].PlayerName;
			batsman[j].Status.Text = "";
			batsman[j].Runs.Text = "";
			batsman[j].Balls.Text = "";
			batsman[j].SR.Text = "";
			batsman[j].Fours.Text = "";
			batsman[j].Sixes.Text = "";
			batsman[j].FOW.Text = "";
		}

		// The totals are refreshed here too, so the card is complete even if UpdateScoreCard is
		// never called.
		ScoreText.Text = GameModel.ScoreStr;
		ExtrasText.Text = GameModel.ExtraStr;
		OversText.Text = GameModel.OversStr;
	}

	/// <summary>
	/// Refreshes only the striker's and non-striker's rows plus the totals, so rows of batsmen
	/// already dismissed keep the values UpdateWicket wrote.
	/// </summary>
	public virtual void UpdateScoreCard()
	{
		int i = CONTROLLER.BattingTeamIndex;
		int j = CONTROLLER.StrikerIndex;

		// A negative index means there is no batsman in that position, and the row is skipped. The
		// upper bound is PlayerList's length, so batsman must be at least as long.
		if( j >= 0 && j < CONTROLLER.TeamList[i].PlayerList.Length  )
		{
			batsman[j].HighlightBtn.Hide(false);
			// Shows the highlight in its "active" state to mark a batsman at the crease.
			batsman[j].HighlightBtn.SetToggleState( "active" );
			batsman[j].Status.Text = CONTROLLER.TeamList[i].PlayerList[j].BatsmanList.Status;
			batsman[j].Runs.Text = "" + CONTROLLER.TeamList[i].PlayerList[j].BatsmanList.RunsScored;
			batsman[j].Balls.Text = "" + CONTROLLER.TeamList[i].PlayerList[j].BatsmanList.BallsPlayed;
			batsman[j].SR.Text = GetStrikeRate( j );
			batsman[j].Fours.Text = "" + CONTROLLER.TeamList[i].PlayerList[j].BatsmanList.Fours;
			batsman[j].Sixes.Text = "" + CONTROLLER.TeamList[i].PlayerList[j].BatsmanList.Sixes;
		}

		// The non-striker's row gets the same update as the striker's, so the highlight marks both
		// players at the crease.
		j = CONTROLLER.NonStrikerIndex;

		if( j >= 0 && j < CONTROLLER.TeamList[i].PlayerList.Length )
		{
			batsman[j].HighlightBtn.Hide(false);
			batsman[j].HighlightBtn.SetToggleState( "active" );
			batsman[j].Status.Text = CONTROLLER.TeamList[i].PlayerList[j].BatsmanList.Status;
			batsman[j].Runs.Text = "" + CONTROLLER.TeamList[i].PlayerList[j].BatsmanList.RunsScored;
			batsman[j].Balls.Text = "" + CONTROLLER.TeamList[i].PlayerList[j].BatsmanList.BallsPlayed;
			batsman[j].SR.Text = GetStrikeRate( j );
			batsman[j].Fours.Text = "" + CONTROLLER.TeamList[i].PlayerList[j].BatsmanList.Fours;
			batsman[j].Sixes.Text = "" + CONTROLLER.TeamList[i].PlayerList[j].BatsmanList.Sixes;
		}

		ScoreText.Text = GameModel.ScoreStr;
		ExtrasText.Text = GameModel.ExtraStr;
		OversText.Text = GameModel.OversStr;
	}

	/// <summary>
	/// Strike rate is runs per 100 balls, truncated to a whole number. For example, 37 runs from 24
	/// balls gives 37/24*100 = 154.17, which becomes 154.
	/// </summary>
	private string GetStrikeRate( int playerID )
	{
		int tempScore = 0;
		string sReturn;
		int rate;
		float numerator = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[playerID].BatsmanList.RunsScored;
		float denominator = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[playerID].BatsmanList.BallsPlayed;

		// With no balls faced the division is skipped and "0" is returned, so there is no division
		// by zero.
		if( denominator > 0)
		{
			rate = (int)((numerator / denominator) * 100);
			// rate is already an int here, so this step leaves it unchanged and the result stays
			// truncated, not rounded.
			rate = (int)(( Mathf.Round( rate * 100 ) / 100) );
		}
		else 
			rate = tempScore;


		sReturn = "" + rate ;

		return sReturn;
	}

	/// <summary>
	/// Writes the final line for a dismissed batsman. The name is switched to its short form, the
	/// stats and dismissal status are filled in, and FOW records the team total at the moment of
	/// the wicket.
	/// </summary>
	public virtual void UpdateWicket( int playerID )
	{
		batsman[playerID].Name.Text = GetBatsmanShortName( playerID );
		batsman[playerID].Runs.Text = "" + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[playerID].BatsmanList.RunsScored;
		batsman[playerID].Balls.Text = "" + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[playerID].BatsmanList.BallsPlayed;
		batsman[playerID].SR.Text = GetStrikeRate( playerID );
		batsman[playerID].Fours.Text = "" + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[playerID].BatsmanList.Fours;
		batsman[playerID].Sixes.Text = "" + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[playerID].BatsmanList.Sixes;
		batsman[playerID].Status.Text = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[playerID].BatsmanList.Status;
		// currentMatchScores is read at call time, so this has to be called right after the
		// wicket, before further runs are added.
		batsman[playerID].FOW.Text = "" + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores;
		batsman[playerID].HighlightBtn.controlIsEnabled = false;
		// The highlight stays visible but moves to "State 1" instead of "active", which sets the
		// dismissed row apart from the batsmen at the crease.
		batsman[playerID].HighlightBtn.SetToggleState("State 1");
	}

	// Gets the short name of the batsman
	private string GetBatsmanShortName( object playerID )
	{
		// The int index is boxed into object by the caller and unboxed by this cast.
		var s1 = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[(int)(playerID)].PlayerName;

		// Returns everything after the first space, so "Ab Cd Ef" becomes "Cd Ef". A name with no
		// space gives IndexOf -1, Substring(0) keeps the whole name, and an empty name comes back
		// empty.
		var index1 = s1.IndexOf( " " );

		s1 = s1.Substring( index1 + 1);
		
		return s1;
	}

	/// <summary>
	/// Hides the card and then, when the game is not paused, moves on to the bowling scorecard;
	/// when it is paused, it calls GamePaused(false) instead.
	/// </summary>
	public virtual void Continue( IUIObject Control)
	{
		Hide(true);
		if(!GameModel.isGamePaused)
			GameModel.instance.ShowBowlingScoreCard();
		else
			GameModel.instance.GamePaused(false);
	}

	/// <summary>
	/// Visibility is controlled only by position, so the object stays active and its references
	/// stay valid while off screen.
	/// </summary>
	public virtual void Hide(bool bool1)
	{
		if(bool1 == true )
		{
			// Showing the Ad
			if(AdIntegrate.instance != null)
			{
				// Every hide asks for an ad when AdIntegrate exists, including the hide in Awake
				// and each press of Continue.
				AdIntegrate.instance.ShowAd();
			}
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		}			
		else 
		{
			gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
		}
	}
}
