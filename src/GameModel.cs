/*
 * Runs a cricket match innings by innings as a singleton MonoBehaviour. It resets team and player
 * stats, plays the opening-batsmen intro, then cycles ball by ball through bowling, shot, scoring
 * and the end of each over or innings. Each ball's result arrives in UpdateCurrentBall, which
 * updates the shared CONTROLLER tables and then either continues through CheckForOverComplete or
 * first plays a boundary or wicket animation whose AnimationCompleted callback resumes the flow.
 * Timed UI sequences are chained with Invoke and fades, and the action and introAction fields
 * record which step is showing so Escape, S and touches can skip or advance it. The user's streaks
 * and milestones are posted through a Facebook graph request.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using Object = UnityEngine.Object;

[Serializable()]
public class GameModel : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other scripts can reach the active model; an Awake on a later instance
	/// replaces it.
	/// </summary>
	public static GameModel instance;
	/// <summary>
	/// ScoreStr, ExtraStr and OversStr are rebuilt from the batting team's totals whenever the
	/// score changes; 37 runs for 2 wickets gives "37/2".
	/// </summary>
	public static string ScoreStr;
	public static string ExtraStr;
	public static string OversStr;
	/// <summary>
	/// Shared pause flag, written only in GamePaused; while it is set, the S key and touch skipping
	/// in GetKeyBoardInput do nothing.
	/// </summary>
	public static bool isGamePaused;
	public SpriteText skipText;
	/// <summary>
	/// Seconds each intro step and each new or dismissed batsman card is held before the next step
	/// runs.
	/// </summary>
	public int BatsmanEntryTime = 3;
	public UnityEngine.Camera _uiCamera;
	/// <summary>
	/// Length of each fade in seconds, also used as the Invoke delay so the next step starts once
	/// the fade has had time to finish.
	/// </summary>
	public float fadeTime;
	BatsmanRecordView _batsmanRecordView;
	BattingScoreCardView _battingScoreCardView;
	BowlingScoreCardView _bowlingScoreCardView;
	ScoreCardView _scoreCardView;
	public PreviewView _previewView;
	BowlControlView _bowlControlView;
	BatControlView _batControlView;
	AnimationView _animationView;
	TargetView _targetView;
	GamePauseView _gamePauseView;
	GameOverView _gameOverView;
	GameControlView _gameControlView;
	BatsmanInfoView _batsmanInfoView;
	FadeView _fadeView;
	TutorialModeView _tutorialModeView;
	UnityEngine.GameObject tutorialGO;
	/// <summary>
	/// True while a ball may be paused; cleared during intros, animations and batsman cards, and
	/// when the pause screen opens so Escape cannot pause twice.
	/// </summary>
	bool CanPauseGame;
	bool IntroOpeners;
	/// <summary>
	/// Batting-order index of the latest batsman in; it is 1 after the intro and each wicket adds
	/// one, so after k wickets it holds k + 1.
	/// </summary>
	int NewBatsmanIndex;
	/// <summary>
	/// First over index outside the power play, fixed in Awake.
	/// </summary>
	int PowerPlayOver;
	/// <summary>
	/// Slot of the last valid ball in the current over, -1 before the first; it indexes ballUpdate,
	/// and reaching 5 ends the over.
	/// </summary>
	int currentBall = -1;
	int runsScoredInOver;
	/// <summary>
	/// Set by WicketBall and read when the animation finishes to pick the dismissed-batsman
	/// sequence; cleared by the next NewBall.
	/// </summary>
	bool IsWicketBall;
	/// <summary>
	/// Batting-order index of the batsman just out, used by the exit card and scorecard update.
	/// </summary>
	int batsmanOutIndex;
	/// <summary>
	/// Once GameQuitted sets this, Update and the guarded handlers return at once.
	/// </summary>
	bool gameQuit;
	bool inningsCompleted;
	/// <summary>
	/// Screen state: 0 batting card, 1 bowling card, 2 new batsman card held, 3 dismissed batsman
	/// card held, 4 bowling controls, 5 shot enabled, 6 run enabled, -1 none. Input handling and
	/// the resume branch of GamePaused dispatch on it.
	/// </summary>
	int action = -1;
	/// <summary>
	/// User bowling stage: 0 speed free, 1 speed locked, 2 angle locked or delivery sent; -1 before
	/// the user first bowls.
	/// </summary>
	int bowlingControl = -1;
	/// <summary>
	/// 10 makes Update poll touch drags for batsman movement and 11 polls for a shot swipe; -1
	/// polls nothing. Polling happens only outside the editor.
	/// </summary>
	int userAction = -1;
	UnityEngine.Vector2 TouchInitPos;
	UnityEngine.Vector2 TouchEndPos;
	int selectedAngle;
	protected bool isTouchEnded;
	/// <summary>
	/// Intro step: 0 ground preview, 1 striker card, 2 non-striker card, -1 when no step is
	/// waiting; StopIntro branches on it.
	/// </summary>
	protected int introAction = -1;
	protected bool shotCompleted;
	protected float touchInitTime;
	/// <summary>
	/// Seconds a touch may rest before DetectBatsmanShot treats it as a finished swipe.
	/// </summary>
	protected float shotTimeLimit = 0.2f;
	protected string username;
	/// <summary>
	/// First over index that counts as a slog over, fixed in Awake.
	/// </summary>
	protected int SlogOverValue;

	protected virtual void Awake()
	{
		instance = this;
		CONTROLLER.totalOvers = CONTROLLER.Overs[CONTROLLER.oversSelectedIndex];
		// Power play covers the first 30% of the overs, rounded down: 20 overs give 6, so overs 0
		// to 5; 5 overs give 1.
		PowerPlayOver = (int)(UnityEngine.Mathf.Floor(CONTROLLER.totalOvers * 0.3f));
		// Facebook
		if (CONTROLLER.postToFB == true)
			FacebookUI.GetUserName();
		// Slog overs begin at total minus 20% rounded down: 20 overs give 16, so overs 16 to 19
		// count; 5 overs give 4.
		SlogOverValue = (int)(CONTROLLER.totalOvers - UnityEngine.Mathf.Floor(CONTROLLER.totalOvers * 0.2f));
		
		// Found by scene path. The tutorial view is shown or hidden on every ball and scorecard,
		// so the object must exist under this path.
		tutorialGO = UnityEngine.GameObject.Find("UIContainer/16_TutorialMode");
		_tutorialModeView = tutorialGO.GetComponent("TutorialModeView") as TutorialModeView;	
		
	}

	protected virtual void OnEnable()
	{
		// Added on enable and removed on disable so graph responses reach only an enabled model;
		// ReceivedGraphRequest takes the user name from them.
		FacebookAndroidManager.graphRequestDidSucceedEvent += ReceivedGraphRequest;
	}

	protected virtual void OnDisable()
	{
		FacebookAndroidManager.graphRequestDidSucceedEvent -= ReceivedGraphRequest;
	}

	protected virtual void Start()
	{

		// The view setters must have run before this, since NewInnings uses the score card and
		// fade views straight away.
		NewInnings();


	}

	protected virtual void Update()
	{
		if (gameQuit == true)
			return;
		
		// The camera position is read each frame so the confidence meter follows the moving view.
		UnityEngine.Vector3 cameraPOs = GroundController.instance.UpdateCameraPosition();
		_scoreCardView.PositionConfidenceLevel(cameraPOs);
		// Keyboard and touch skipping run every frame, in the editor too; only the swipe polling
		// below is limited to devices.
		GetKeyBoardInput();
		if (UnityEngine.Application.isEditor == false)
		{
			switch (userAction)
			{
				case 10:
					// Movement and shot polling react only when the user's team bats; in the other
					// innings these states do nothing here.
					if (CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex)
						DetectBatsmanMove();
					break;
				case 11:
					if (CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex)
						DetectBatsmanShot();
					break;
			}
			// The prompt shows while a skippable step waits: an intro step, the held entry card
			// (2) or the held exit card (3).
			if (introAction >= 0 || action == 2 || action == 3)
				skipText.Text = "TAP TO CONTINUE";
			else
				skipText.Text = string.Empty;
		}

	}

	public virtual void NewInnings()
	{
		// Per-innings flow state is cleared first so the second innings starts from the same point
		// as the first.
		CanPauseGame = false;
		IntroOpeners = false;
		NewBatsmanIndex = 0;
		currentBall = -1;
		runsScoredInOver = 0;
		IsWicketBall = false;
		batsmanOutIndex = -1;
		inningsCompleted = false;
		action = -1;

		// In the first innings meFirstBatting 1 puts the user's team in to bat; the second innings
		// reverses the roles, and only it shows the target screen.
		if (CONTROLLER.currentInnings == 0)
		{
			_scoreCardView.ShowTargetScreen(false);
			if (CONTROLLER.meFirstBatting == 1)
			{
				CONTROLLER.BattingTeamIndex = CONTROLLER.myTeamIndex;
				CONTROLLER.BowlingTeamIndex = CONTROLLER.opponentTeamIndex;
			}
			else
			{
				CONTROLLER.BattingTeamIndex = CONTROLLER.opponentTeamIndex;
				CONTROLLER.BowlingTeamIndex = CONTROLLER.myTeamIndex;
			}
		}
		else
		{
			if (CONTROLLER.meFirstBatting == 1)
			{
				CONTROLLER.BattingTeamIndex = CONTROLLER.opponentTeamIndex;
				CONTROLLER.BowlingTeamIndex = CONTROLLER.myTeamIndex;
			}
			else
			{
				CONTROLLER.BattingTeamIndex = CONTROLLER.myTeamIndex;
				CONTROLLER.BowlingTeamIndex = CONTROLLER.opponentTeamIndex;
			}

			_scoreCardView.ShowTargetScreen(true);
		}


		// Team totals restart at zero for the side now batting; the other side keeps its
		// first-innings totals.
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores = 0;
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchBalls = 0;
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchWickets = 0;
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchExtras = 0;

		int BattingMemberCount = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList.Length;
		// The loop bound comes from the batting team, so the bowling team's list must be at least
		// as long. Each pass resets one batsman and the bowler at the same index.
		for (int i = 0; i < BattingMemberCount; i++)
		{
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].BatsmanList.Status = string.Empty;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].BatsmanList.RunsScored = 0;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].BatsmanList.BallsPlayed = 0;			
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].BatsmanList.Fours = 0;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].BatsmanList.Sixes = 0;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].BatsmanList.FOW = 0;
			// Set Player Confidence
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].ConfidenceVal = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].ConfidenceLevel;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].ContinousFours = 0;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].ContinousSixes = 0;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].ContinousWickets = 0;
			// These flags stop a fifty or a hundred from being posted twice in one innings.
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].fiftyCelebrated = false;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[i].hundredCelebrated = false;

			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[i].BowlerList.RunsGiven = 0;
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[i].BowlerList.BallsBowled = 0;
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[i].BowlerList.Maiden = 0;
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[i].BowlerList.Wicket = 0;
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[i].BowlerList.maxBallInMatch = 0;
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[i].BowlerList.WicketsInBallCount = 0;
			// Set Player Confidence
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[i].ConfidenceVal = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[i].ConfidenceLevel;
		}

		CONTROLLER.RunRate = 0;
		CONTROLLER.NewOver = true;
		// The openers are batting-order slots 0 and 1, with slot 0 on strike.
		CONTROLLER.StrikerIndex = 0;
		CONTROLLER.NonStrikerIndex = 1;
		NewBatsmanIndex = 0;
		// The keeper comes from the bowling team and later fills slot 0 of FieldersArray.
		CONTROLLER.wickerKeeperIndex = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].KeeperIndex;
		CONTROLLER.RunsInAOver = 0;
		CONTROLLER.WideInAOver = 0;
		CONTROLLER.DotInAOver = 0;
		CONTROLLER.BattingTeamName = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].teamName;
		CONTROLLER.BowlingTeamName = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].teamName;

		ScoreStr = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores + "/" + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchWickets;
		ExtraStr = "Extras " + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchExtras;
		// With zero balls this gives "Overs 0.0(20)" for a 20-over match. GetOverStr also turns
		// the power play on and leaves the run rate unset.
		OversStr = GetOverStr() + "(" + CONTROLLER.totalOvers + ")";

		GroundController.instance.NewInnings();
		GroundController.instance.ResetFielders();


		// AR mode 0 plays the ground preview intro. Any other mode only fades, and mode 1 then
		// calls IntroCompleted at once.
		if (CONTROLLER.ARModeSelected == 0)
		{
			ShowGroundPreview();
		}
		else
		{
			_fadeView.Hide(false);
			_fadeView.FadeOut(1f);
		}
		// The scorecards are reset 0.1 seconds later from the freshly cleared team data.
		Invoke("InitiateGameViews", 0.1f);
		if (CONTROLLER.ARModeSelected == 1)
			IntroCompleted();
	}

	/// <summary>
	/// Starts the intro chain. Each step sets introAction and schedules StopIntro after
	/// BatsmanEntryTime. With 3 seconds, the striker card appears at 3 s, the non-striker card
	/// after another 3 s plus a 1 s turn, and IntroCompleted 3 s after that.
	/// </summary>
	public virtual void ShowGroundPreview()
	{
		introAction = 0;
		GroundController.instance.IntroOpeners();
		Invoke("StopIntro", BatsmanEntryTime);
		
	}

	void BatsmanEntry()
	{
		// Outside AR mode 0 nothing happens and the intro chain stops here.
		if (CONTROLLER.ARModeSelected == 0)
		{
			introAction = 1;
			// The status is set before the card is filled so the record shows the opener as not
			// out.
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[NewBatsmanIndex].BatsmanList.Status = "not out";
			_batsmanRecordView.UpdateRecord(CONTROLLER.BattingTeamIndex, NewBatsmanIndex);
			_batsmanRecordView.Hide(false);
			GroundController.instance.ZoomToBatsmanEntry();
			Invoke("StopIntro", BatsmanEntryTime);
		}
	}

	System.Collections.IEnumerator AfterBatsmanEntry()
	{
		if (CONTROLLER.ARModeSelected == 0)
		{
			// introAction is -1 during the one-second turn, so a tap or Escape in that second does
			// not skip the intro.
			introAction = -1;
			IntroOpeners = true;
			GroundController.instance.RotateToNonStriker();
			_batsmanRecordView.FadeRecord(0, 1);
			yield return new UnityEngine.WaitForSeconds(1);
			FocusToNonStriker();
		}
	}

	void FocusToNonStriker()
	{
		introAction = 2;
		GroundController.instance.FocusToNonStriker();
		// NonStrikerIndex is 1 here, so this card shows the second opener.
		NewBatsmanIndex = CONTROLLER.NonStrikerIndex;
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[NewBatsmanIndex].BatsmanList.Status = "not out";
		_batsmanRecordView.UpdateRecord(CONTROLLER.BattingTeamIndex, NewBatsmanIndex);
		_batsmanRecordView.FadeRecord(1, 1);
		Invoke("StopIntro", BatsmanEntryTime);
	}

	public virtual void StopIntro()
	{
		// An introAction of -1 matches no branch, so a stray StopIntro does nothing.
		if (introAction == 0)
			BatsmanEntry();
		else if (introAction == 1)
			StartCoroutine(AfterBatsmanEntry());
		else if (introAction == 2)
			IntroCompleted();
	}

	void IntroCompleted()
	{
		// The openers are reset to slots 0 and 1 so a skipped intro leaves the same state as a
		// full one; NewBatsmanIndex 1 means the next wicket brings in slot 2.
		CONTROLLER.StrikerIndex = 0;
		CONTROLLER.NonStrikerIndex = 1;
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].BatsmanList.Status = "not out";
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.NonStrikerIndex].BatsmanList.Status = "not out";
		NewBatsmanIndex = CONTROLLER.NonStrikerIndex;
		introAction = -1;
		_fadeView.Hide(false);
		_fadeView.FadeIn(fadeTime);
		// IntroOver runs once the fade has had fadeTime to finish.
		Invoke("IntroOver", fadeTime);

	}

	public virtual void IntroOver()
	{
		// Behind the fade the card is hidden and the ground returns to play. The batting scorecard
		// then leads through S presses to ShowScoreCard and the first ball.
		_batsmanRecordView.Hide(true);
		GroundController.instance.IntroCompleted();
		ShowBattingScoreCard();
		
		_fadeView.FadeOut(fadeTime);
		

		Invoke("HideFadeView", fadeTime);
	}

	public virtual void HideFadeView()
	{
		_fadeView.Hide(true);
	}

	public virtual void ShowBattingScoreCard()
	{
		AdMobAndroid.hideBanner(false);
		// action is left alone while paused so that resuming keeps the state it had.
		if (isGamePaused == false)
			action = 0;
		_battingScoreCardView.UpdateScoreCard();
		_battingScoreCardView.Hide(false);
		_tutorialModeView.Hide(true);
	}

	/// <summary>
	/// The role strings tell the ground which side the user plays: when the batting team is the
	/// user's, the user bats and the computer bowls.
	/// </summary>
	public virtual void BowlNextBall()
	{
		NewBall();
		SetGameDatas();

		if (CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex)
			GroundController.instance.BowlNextBall("user", "computer");
		else
			GroundController.instance.BowlNextBall("computer", "user");
	}

	public virtual void ShowBowlingInterface(bool @bool)
	{
		// This constant is simply true, so each comparison with it is a plain true test.
		const bool visible = true;
		if (gameQuit == visible)
			return;
		if (@bool == visible)
		{
			// The speed stage is armed only when the user bowls; for the computer's bowling
			// bowlingControl is left as it was.
			if (CONTROLLER.BowlingTeamIndex == CONTROLLER.myTeamIndex)
				bowlingControl = 0;
			_scoreCardView.HideConfidence(false);
			action = 4;
			// While paused the controls stay hidden, and GamePaused shows them on resume because
			// action is already 4.
			if (isGamePaused == false)
			{
				
				_bowlControlView.ShowBlocker();
				_scoreCardView.HideStrip(false);
				_bowlControlView.Hide(false);
			}
				
			_scoreCardView.BowlerToBatsman();
			_bowlControlView.ActivateBowlingControls();
			
		}
		else
		{
			action = -1;
			// In the chase the strip stays up and shows the runs still needed.
			if (CONTROLLER.currentInnings == 1)
			{
				_scoreCardView.HideStrip(false);
				_scoreCardView.TargetToWin();
			}
			else
			{
				_scoreCardView.HideStrip(true);
			}
			_bowlControlView.Hide(true);
		}

	}

	/// <summary>
	/// Called once per delivery. validBall 1 advances the over and canCountBall 1 adds a ball
	/// faced. Runs off the bat go to batsman, bowler and team, and extraRun goes to bowler, team
	/// and extras. A four off a valid ball (1, 1, 4, 0) adds one ball everywhere, 4 runs to all
	/// three and "4" to ballUpdate. Confidence is raised first, for the striker as he stood at
	/// delivery.
	/// </summary>
	public virtual void UpdateCurrentBall(int validBall, int canCountBall, int runsScored, int extraRun, int batsmanID, int isWicket, int wicketType, int bowlerID, int catcherID, int batsmanOut, bool isBoundary)
	{
		const bool visible = true;
		if (gameQuit == visible)
			return;
		// Increase the player Confidence level as we need to increase the confidence level according to the runs scored
		IncreaseConfidenceLevel(runsScored);
		
		_scoreCardView.HideStrip(true);
		EnableRun(false);
		if (validBall == 1)
		{
			// NewOver resets currentBall after its value 5, so the slot stays within 0 to 5.
			currentBall++;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchBalls = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchBalls + 1;
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.BallsBowled = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.BallsBowled + 1;
			// The slot gets the ball's total runs as text; WicketBall overwrites it with "W".
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].ballUpdate[currentBall] = string.Empty + (runsScored + extraRun);
		}

		if (canCountBall == 1)
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].BatsmanList.BallsPlayed = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].BatsmanList.BallsPlayed + 1;

		CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.RunsGiven = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.RunsGiven + runsScored;
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores + runsScored;
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].BatsmanList.RunsScored = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].BatsmanList.RunsScored + runsScored;

		CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.RunsGiven = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.RunsGiven + extraRun;

		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores + extraRun;
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchExtras = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchExtras + extraRun;

		runsScoredInOver = runsScoredInOver + runsScored;
		runsScoredInOver = runsScoredInOver + extraRun;

		// A delivery with extras that does not count as a ball faced is tallied as a wide, for
		// example 1 extra with canCountBall 0.
		if (runsScored == 0 && extraRun == 0)
			CONTROLLER.DotInAOver++;
		if (extraRun > 0 && canCountBall == 0)
			CONTROLLER.WideInAOver++;

		ScoreStr = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores + "/" + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchWickets;
		ExtraStr = "Extras " + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchExtras;
		OversStr = GetOverStr() + "(" + CONTROLLER.totalOvers + ")";
		// Exactly one of three paths runs: wicket, boundary or other. Only the last calls
		// CheckForOverComplete directly; the first two start an animation, and AnimationCompleted
		// continues from there.
		if (isWicket == 1)
		{
			
			if (CONTROLLER.myTeamIndex == CONTROLLER.BattingTeamIndex)
			{
				// A wicket ends the batsman's streak, so a run of three or more fours or sixes is
				// posted before the counters are cleared.
				if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousFours >= 3)
					PostFoursInFB();
				else if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousSixes >= 3)
					PostSixesInFB();
			}

			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousFours = 0;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousSixes = 0;

			WicketBall(validBall, batsmanID, wicketType, bowlerID, catcherID, batsmanOut);
		}
		else if (isBoundary == visible)
		{
			// Any boundary ends the bowler's wicket streak; when the user bowls, a streak of three
			// or more is posted first.
			if (CONTROLLER.myTeamIndex == CONTROLLER.BowlingTeamIndex && CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].ContinousWickets >= 3)
				PostHatrickInFB();

			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].ContinousWickets = 0;
			_battingScoreCardView.UpdateScoreCard();
			_bowlingScoreCardView.UpdateScoreCard();
			
			if (runsScored == 4)
			{
				if (CONTROLLER.myTeamIndex == CONTROLLER.BattingTeamIndex)
				{
					// Four and six streaks exclude each other: a four extends the four streak and
					// ends the six streak, posting it first if it had reached 3.
					CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousFours++;

					if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousSixes >= 3)
						PostSixesInFB();

					CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousSixes = 0;
				}
				CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].BatsmanList.Fours = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].BatsmanList.Fours + 1;

				InitAnimation(0);
			}
			else if (runsScored == 6)
			{
				if (CONTROLLER.myTeamIndex == CONTROLLER.BattingTeamIndex)
				{
					// The same rule in the other direction: a six ends the four streak.
					CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousSixes++;

					if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousFours >= 3)
						PostFoursInFB();

					CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousFours = 0;
				}
				CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].BatsmanList.Sixes = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].BatsmanList.Sixes + 1;

				InitAnimation(1);
			}

			_scoreCardView.UpdateScoreCard();
		}
		else
		{
			if (CONTROLLER.myTeamIndex == CONTROLLER.BowlingTeamIndex && CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].ContinousWickets >= 3)
				PostHatrickInFB();

			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].ContinousWickets = 0;

			if (CONTROLLER.myTeamIndex == CONTROLLER.BattingTeamIndex)
			{
				if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousFours >= 3)
					PostFoursInFB();
				else if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousSixes >= 3)
					PostSixesInFB();
			}
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousFours = 0;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].ContinousSixes = 0;
			_battingScoreCardView.UpdateScoreCard();
			_bowlingScoreCardView.UpdateScoreCard();

			// Only odd runs off the bat change ends here; extras never do, and the end-of-over
			// swap happens in NewOver.
			if (runsScored == 1 || runsScored == 3)
			{
				int temp = CONTROLLER.StrikerIndex;
				CONTROLLER.StrikerIndex = CONTROLLER.NonStrikerIndex;
				CONTROLLER.NonStrikerIndex = temp;
			}

			// Runs after the swap so that the next ball or NewOver sees the right striker.
			CheckForOverComplete();
			_scoreCardView.UpdateScoreCard();
		}

		if (CONTROLLER.myTeamIndex == CONTROLLER.BattingTeamIndex)
		{
			// Because of the else-if, a batsman who passes both 50 and 100 in one update gets the
			// fifty post now and the hundred post on a later ball.
			if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].BatsmanList.RunsScored >= 50 && CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].fiftyCelebrated == false)
			{
				CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].fiftyCelebrated = true;
				PostFiftyInFB();
			}
			else if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].BatsmanList.RunsScored >= 100 && CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].hundredCelebrated == false)
			{
				CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanID].hundredCelebrated = true;
				PostHundredInFB();
			}
		}
	}

	public virtual void PlayCommentarySound(string SoundType)
	{
		const bool visible = true;
		// Does nothing after quitting or when no sound controller exists.
		if (gameQuit == visible)
			return;
		if (CONTROLLER.sndController != null)
			CONTROLLER.sndController.PlayCommentarySnd(SoundType);
	}

	public virtual void PlayGameSound(string SoundType)
	{
		const bool visible = true;
		// Same guards as PlayCommentarySound.
		if (gameQuit == visible)
			return;
		if (CONTROLLER.sndController != null)
			CONTROLLER.sndController.PlayGameSnd(SoundType);
	}

	void InitiateGameViews()
	{
		// Runs 0.1 seconds after NewInnings so the cards are rebuilt from the reset innings data.
		_battingScoreCardView.ResetBattingCard();
		_bowlingScoreCardView.ResetBowlingCard();
		_scoreCardView.NewOver();
		_bowlingScoreCardView.OverCompleted();
	}

	/// <summary>
	/// Records a dismissal. It brings in the next batsman in order, marks the ball "W", stores the
	/// fall of wicket, credits the bowler unless wicketType is 4, writes the dismissal text and
	/// puts the new batsman at the correct end.
	/// </summary>
	void WicketBall(int validBall, int batsmanID, int wicketType, int bowlerID, int catcherID, int batsmanOut)
	{
		CanPauseGame = false;
		NewBatsmanIndex++;
		// The guard stops indexing past the list when the last batsman is out. StrikerIndex may
		// then take that value, and CheckForOverComplete checks it before use.
		if (NewBatsmanIndex < CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList.Length)
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[NewBatsmanIndex].BatsmanList.Status = "not out";

		batsmanOutIndex = batsmanOut;
		IsWicketBall = true;
		if (validBall == 1)
		{
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].ballUpdate[currentBall] = "W";
		}

		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchWickets++;
		// The fall of wicket is the team score including this ball's runs.
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanOut].BatsmanList.FOW = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores;
		// Type 4 writes "run out", gives the bowler no wicket and clears his streak and
		// WicketsInBallCount.
		if (wicketType == 4)
		{
			if (CONTROLLER.myTeamIndex == CONTROLLER.BowlingTeamIndex && CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].ContinousWickets >= 3)
				PostHatrickInFB();

			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].ContinousWickets = 0;
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.WicketsInBallCount = 0;
			CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanOut].BatsmanList.Status = "run out";
		}
		else
		{
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].ContinousWickets++;
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.Wicket++;
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.WicketsInBallCount++;
			if (wicketType == 1)
				CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanOut].BatsmanList.Status = "b " + CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].PlayerName;
			else if (wicketType == 2)
				CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanOut].BatsmanList.Status = "lbw " + CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].PlayerName;
			else if (wicketType == 3)
			{
				// catcherID arrives as a fielder slot and is mapped to a player index through
				// FieldersArray. Slot 10 holds the bowler, so a catch from that slot reads "c &
				// b".
				catcherID = CONTROLLER.FieldersArray[catcherID];

				if (bowlerID == catcherID)
				{
					CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanOut].BatsmanList.Status = "c & b " + CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].PlayerName;
				}
				else
				{
					// Both names come from the bowling team and are cut to the part after the
					// first space.
					string tmpBowlingPlayerName = GetBowlerName(bowlerID);
					CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanOut].BatsmanList.Status = "ct " + GetBowlerName(catcherID) + " b " + tmpBowlingPlayerName;
				}
			}
		}



		// For type 4, catcherID keeps its raw value and picks the new batsman's end: 0 puts him on
		// strike and 1 at the other end. If the striker is out with 1, the non-striker moves to
		// strike and the new batsman takes the non-striker's end. Other types put the new batsman
		// at the dismissed batsman's end.
		if (wicketType == 4)
		{
			if (catcherID == 0 && batsmanOut == CONTROLLER.StrikerIndex)
				CONTROLLER.StrikerIndex = NewBatsmanIndex;
			else if (catcherID == 1 && batsmanOut == CONTROLLER.StrikerIndex)
			{
				CONTROLLER.StrikerIndex = CONTROLLER.NonStrikerIndex;
				CONTROLLER.NonStrikerIndex = NewBatsmanIndex;
			}
			else if (catcherID == 0 && batsmanOut == CONTROLLER.NonStrikerIndex)
			{
				CONTROLLER.NonStrikerIndex = CONTROLLER.StrikerIndex;
				CONTROLLER.StrikerIndex = NewBatsmanIndex;
			}
			else if (catcherID == 1 && batsmanOut == CONTROLLER.NonStrikerIndex)
				CONTROLLER.NonStrikerIndex = NewBatsmanIndex;
		}
		else
		{
			if (batsmanOut == CONTROLLER.StrikerIndex)
				CONTROLLER.StrikerIndex = NewBatsmanIndex;
			else if (batsmanOut == CONTROLLER.NonStrikerIndex)
				CONTROLLER.NonStrikerIndex = NewBatsmanIndex;
		}


		// A dismissal for zero or fewer runs plays animation 4; every other dismissal plays 2.
		if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[batsmanOut].BatsmanList.RunsScored <= 0)
			InitAnimation(4);
		else if (CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.WicketsInBallCount % 3 == 0 && CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].BowlerList.WicketsInBallCount > 0)
			InitAnimation(2);
		else
			InitAnimation(2);

		// Only the score string needs refreshing here; the caller has already rebuilt extras and
		// overs.
		ScoreStr = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores + "/" + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchWickets;
	}

	string GetBowlerName(int bowlerID)
	{
		string bowlerName = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[bowlerID].PlayerName;
		int splitter = bowlerName.IndexOf(" ");
		bowlerName = bowlerName.Substring(splitter + 1);
		return bowlerName;
	}

	void CheckForOverComplete()
	{
		const bool visible = true;
		inningsCompleted = CheckForInningsComplete();
		if (inningsCompleted == visible)
		{
			if (CONTROLLER.myTeamIndex == CONTROLLER.BattingTeamIndex)
			{
				// NewOver does not run when the innings ends, so a 20-run last over and open
				// streaks are posted here.
				if (runsScoredInOver >= 20)
					PostRunsInFB();

				// After the last wicket StrikerIndex can equal the list length, so it is checked
				// before indexing.
				if (CONTROLLER.StrikerIndex < CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList.Length)
				{
					if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ContinousFours >= 3)
						PostFoursInFB();

					if (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ContinousSixes >= 3)
						PostSixesInFB();
				}
			}
			else
			{
				if (CONTROLLER.myTeamIndex == CONTROLLER.BowlingTeamIndex && CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[CONTROLLER.CurrentBowlerIndex].ContinousWickets >= 3)
					PostHatrickInFB();
			}

			// The fielding restriction and change indexes go back to the values GameQuitted also
			// sets.
			GroundController.instance.fieldRestriction = true;
			CONTROLLER.fielderChangeIndex = 1;
			CONTROLLER.computerFielderChangeIndex = 0;
			_scoreCardView.Hide(true);
			_previewView.Hide(true);
			_bowlingScoreCardView.InningsCompleted();
			// The batting card leads through S to ShowScoreCard. With inningsCompleted set, that
			// shows the target screen after the first innings and the game over screen after the
			// second.
			ShowBattingScoreCard();
		}
		else if (currentBall == 5)
		{
			GroundController.instance.previewCamera.enabled = false;
			NewOver();
		}
		else
		{
			BowlNextBall();
		}
	}

	bool CheckForInningsComplete()
	{
		int currentOver = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchBalls % 6;
		int score = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores;
		var isCompleted = (CONTROLLER.currentInnings == 1 && score >= CONTROLLER.TargetToChase) ? true : (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchBalls < CONTROLLER.Overs[CONTROLLER.oversSelectedIndex] * 6) ? (CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchWickets >= CONTROLLER.totalWickets) ? true : false : true;
		return isCompleted;
	}

	void NewOver()
	{
		const bool visible = true;
		// Integer Random.Range excludes its maximum, so this gives 6 to 10 outside the power play
		// and 1 to 5 inside it. It is set only when the user bats.
		if (CONTROLLER.PowerPlay == false && CONTROLLER.myTeamIndex == CONTROLLER.BattingTeamIndex)
			CONTROLLER.computerFielderChangeIndex = UnityEngine.Random.Range(6, 11);
		else if (CONTROLLER.PowerPlay == visible && CONTROLLER.myTeamIndex == CONTROLLER.BattingTeamIndex)
			CONTROLLER.computerFielderChangeIndex = UnityEngine.Random.Range(1, 6);

		// It is a maiden when runsScoredInOver, which includes extras, is still 0.
		if (runsScoredInOver == 0 && inningsCompleted == false)
		{
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[CONTROLLER.CurrentBowlerIndex].BowlerList.Maiden = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[CONTROLLER.CurrentBowlerIndex].BowlerList.Maiden + 1;
			_bowlingScoreCardView.UpdateScoreCard();
		}

		// Posted before the reset below, since the post reads runsScoredInOver.
		if (CONTROLLER.myTeamIndex == CONTROLLER.BattingTeamIndex && runsScoredInOver >= 20)
			PostRunsInFB();

		currentBall = -1;
		runsScoredInOver = 0;
		_scoreCardView.NewOver();
		// Batsmen change ends at every over.
		int temp = CONTROLLER.StrikerIndex;
		CONTROLLER.StrikerIndex = CONTROLLER.NonStrikerIndex;
		CONTROLLER.NonStrikerIndex = temp;

		CanPauseGame = false;
		_scoreCardView.Hide(true);
		_previewView.Hide(true);
		_bowlControlView.Hide(true);
		_batControlView.Hide(true);
		// The batting card leads through S presses to ShowScoreCard, which bowls the first ball of
		// the next over.
		ShowBattingScoreCard();
		_bowlingScoreCardView.OverCompleted();

	}

	void NewBall()
	{
		const bool visible = true;
		// A wicket on the last ball clears the hat-trick flag and the current bowler's
		// WicketsInBallCount.
		if (IsWicketBall == visible)
		{
			CONTROLLER.HattrickBall = false;
			CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[CONTROLLER.CurrentBowlerIndex].BowlerList.WicketsInBallCount = 0;
		}
		IsWicketBall = false;
		// Cleared so DetectBatsmanShot accepts exactly one new swipe for this ball.
		shotCompleted = false;
		CanPauseGame = true;
		_bowlControlView.ResetTutorialVars();
		_tutorialModeView.Hide(false);
		_scoreCardView.Hide(false);
		_previewView.Hide(false);
		
	}

	/// <summary>
	/// Views register themselves through these setters. Each view used by NewInnings and the ball
	/// loop must be set before Start.
	/// </summary>
	public virtual void SetbattingScoreCardView(BattingScoreCardView value)
	{
		_battingScoreCardView = value;
	}

	public virtual void SetBowlingScoreCardView(BowlingScoreCardView value)
	{
		_bowlingScoreCardView = value;
	}

	/// <summary>
	/// Reached from the bowling card. Mid-innings it rebuilds FieldersArray and bowls; after an
	/// innings it shows the target or game over screen.
	/// </summary>
	public virtual void ShowScoreCard()
	{
		if (inningsCompleted == false)
		{
			_bowlingScoreCardView.ContinueSelected();
			// Slot 0 holds the keeper, slot 10 the bowler, and slots 1 to 9 the rest in batting
			// order. With keeper 4 and bowler 9 in an eleven-man list, slots 1 to 9 are 0, 1, 2,
			// 3, 5, 6, 7, 8, 10. Filling exactly nine slots needs eleven players and a keeper who
			// is not bowling.
			CONTROLLER.FieldersArray = new int[11];
			CONTROLLER.FieldersArray[0] = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].KeeperIndex;
			CONTROLLER.FieldersArray[10] = CONTROLLER.CurrentBowlerIndex;
			int j = 0;
			for (int i = 0; i < CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList.Length; i++)
			{
				if (i != CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].KeeperIndex && i != CONTROLLER.CurrentBowlerIndex)
				{
					j++;
					CONTROLLER.FieldersArray[j] = i;
				}
			}

			// Scorecard paging ends here, so further S presses have no card action.
			action = -1;
			CanPauseGame = true;
			_scoreCardView.UpdateScoreCard();
			_scoreCardView.Hide(false);
			_previewView.Hide(false);
			BowlNextBall();
		}
		else if (CONTROLLER.currentInnings == 0)
		{
			_scoreCardView.Hide(true);
			_previewView.Hide(true);
			_bowlControlView.Hide(true);
			_batControlView.Hide(true);
			_tutorialModeView.Hide(true);
			_targetView.Hide(false);
		}
		else
		{
			_scoreCardView.Hide(true);
			_previewView.Hide(true);
			_bowlControlView.Hide(true);
			_tutorialModeView.Hide(true);
			_batControlView.Hide(true);
			_gameOverView.Hide(false);
		}
	}

	public virtual void SetbattingRecordView(BatsmanRecordView value)
	{
		_batsmanRecordView = value;
	}

	void InitBatsmanRecord()
	{
		// The next batsman is marked in before his record card is filled.
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[NewBatsmanIndex].BatsmanList.Status = "not out";
		_batsmanRecordView.UpdateRecord(CONTROLLER.BattingTeamIndex, NewBatsmanIndex);
		ShowBatsmanRecord();
		
	}

	/// <summary>
	/// Shows the record card without refreshing its data or status.
	/// </summary>
	public virtual void BatsmanRecordView()
	{
		ShowBatsmanRecord();
	}

	void ShowBatsmanRecord()
	{
		// In AR mode 0 the card is shown with a zoom and fade, then held; other modes go straight
		// to BatsmanEntryView after fadeTime.
		if (CONTROLLER.ARModeSelected == 0)
		{
			_batsmanRecordView.Hide(false);
			GroundController.instance.ZoomToBatsmanEntry();
			_fadeView.FadeOut(fadeTime);
			Invoke("HoldRecordView", fadeTime);
		}
		else
		{
			Invoke("BatsmanEntryView", fadeTime);
		}
	}

	public virtual void HoldRecordView()
	{
		// action 2 makes the card skippable. Skipping cancels the pending HoldBatsmanEntry, so
		// StopBatsmanEntry runs only once.
		action = 2;
		Invoke("HoldBatsmanEntry", BatsmanEntryTime);
	}

	public virtual void HoldBatsmanEntry()
	{
		StopBatsmanEntry();
	}

	void StopBatsmanEntry()
	{
		// action is cleared first so that a tap during the closing fade skips nothing more.
		action = -1;
		_fadeView.FadeIn(fadeTime);
		Invoke("BatsmanEntryView", fadeTime);
	}

	public virtual void BatsmanEntryView()
	{
		_batsmanRecordView.Hide(true);
		GroundController.instance.IntroCompleted();
		CheckForOverComplete();
		_fadeView.FadeOut(fadeTime);
		Invoke("BatsmanInfoView", fadeTime);
	}

	public virtual void BatsmanInfoView()
	{
		_fadeView.Hide(true);
	}

	public virtual void ShowBowlingScoreCard()
	{
		// As with the batting card, action is left alone while paused.
		if (isGamePaused == false)
		{
			action = 1;
		}
		_tutorialModeView.Hide(true);
		_bowlingScoreCardView.Hide(false);
	}

	public virtual void SetScoreCardView(ScoreCardView value)
	{
		_scoreCardView = value;
	}

	public virtual void SetPreivewView(PreviewView value)
	{
		_previewView = value;
	}

	/// <summary>
	/// The preview data is passed on unchanged.
	/// </summary>
	public virtual void UpdatePreview(System.Collections.Hashtable hash)
	{
		_previewView.UpdatePreviewScreen(hash);
	}

	public virtual void SetBowlControlView(BowlControlView value)
	{
		_bowlControlView = value;
	}


	/// <summary>
	/// Marks the user's delivery as locked (2), so further S presses do nothing, and lets the
	/// ground start the bowling.
	/// </summary>
	public virtual void SendBowlingDatasToGame()
	{
		bowlingControl = 2;
		_bowlControlView.HideBlocker();
		GroundController.instance.StartBowling();
	}

	public virtual void SetBatControlView(BatControlView value)
	{
		_batControlView = value;
	}

	public virtual void SetAnimView(AnimationView value)
	{
		_animationView = value;
	}

	void InitAnimation(int type)
	{
		CanPauseGame = false;
		_animationView.StartAnimation(type);
	}

	public virtual void AnimationCompleted()
	{
		const bool visible = true;
		// After a wicket the exit sequence runs first and reaches CheckForOverComplete later; a
		// boundary goes straight there.
		if (IsWicketBall == visible)
			InitBatsmanInfo();
		else
			CheckForOverComplete();
	}

	public virtual void SetTargetView(TargetView value)
	{
		_targetView = value;
	}

	public virtual void SetGamePauseView(GamePauseView value)
	{
		_gamePauseView = value;
	}

	/// <summary>
	/// true opens the pause screen and false resumes; both set the shared flag and tell the ground.
	/// </summary>
	public virtual void GamePaused(bool @bool)
	{
		const bool visible = true;
		// A pause request is ignored while pausing is not allowed; resuming is always allowed.
		if ((CanPauseGame == false && @bool == visible))
			return;

		if (@bool == visible)
		{
			_scoreCardView.Hide(true);
			_previewView.Hide(true);
			_bowlControlView.Hide(true);
			_batControlView.Hide(true);
			_gamePauseView.Hide(false);
			_fadeView.Hide(true);
			_tutorialModeView.Hide(true);
			// Cleared so Escape on the pause screen cannot pause a second time.
			CanPauseGame = false;
		}
		else
		{
			// On resume the ad is hidden unless CanShowAd is set.
			if (AdIntegrate.instance != null && CONTROLLER.CanShowAd == false)
				AdIntegrate.instance.HideAd();
		}

		isGamePaused = @bool;
		GroundController.instance.GameIsPaused(@bool);
		// Resuming restores the views the current action needs: 4 the bowling controls, 5 bowling
		// and bat controls, 6 the bat controls. It is skipped once gameQuit is set.
		if ((!@bool && !gameQuit))
		{
			_tutorialModeView.Hide(false);
			CanPauseGame = true;
			_scoreCardView.Hide(false);
			_previewView.Hide(false);
			if (action == 4)
			{
				_bowlControlView.ShowBlocker();
				_bowlControlView.Hide(false);
				_tutorialModeView.Hide(false);
			}
			else if (action == 5)
			{
				_bowlControlView.ShowBlocker();
				_bowlControlView.Hide(false);
				_batControlView.Hide(false);
				_tutorialModeView.Hide(false);
			}
			else if (action == 6)
			{
				_batControlView.Hide(false);
				_tutorialModeView.Hide(false);
			}
		}

	}

	public virtual void SetGameOverView(GameOverView value)
	{
		_gameOverView = value;
	}

	public virtual void SetGameControlView(GameControlView value)
	{
		_gameControlView = value;
	}

	/// <summary>
	/// Only shows the control view; passing false leaves it as it is.
	/// </summary>
	public virtual void ShowControl(bool @bool)
	{
		const bool visible = true;
		if (@bool == visible)
		{
			_gameControlView.Hide(false);
		}
	}

	public virtual void SetBatsmanInfoView(BatsmanInfoView value)
	{
		_batsmanInfoView = value;
	}

	void InitBatsmanInfo()
	{

		_batsmanInfoView.UpdateRecord(CONTROLLER.BattingTeamIndex, batsmanOutIndex);

		_fadeView.Hide(false);
		_fadeView.FadeIn(fadeTime);

		Invoke("ShowBatsmamInfoView", fadeTime);
	}

	public virtual void ShowBatsmamInfoView()
	{
		// AR mode 1 skips the zoom and card and goes to StoppedExitView after another fadeTime.
		if (CONTROLLER.ARModeSelected == 0)
			ShowBatsmanInfo();
		else
			Invoke("StoppedExitView", fadeTime);
	}

	void ShowBatsmanInfo()
	{
		CanPauseGame = false;
		_scoreCardView.Hide(true);
		_batsmanInfoView.Hide(false);
		_tutorialModeView.Hide(true);
		GroundController.instance.ZoomToBatsmanExit();
		_fadeView.FadeOut(fadeTime);
		Invoke("HoldExitView", fadeTime);
	}

	public virtual void HoldExitView()
	{
		// action 3 makes the exit card skippable until HoldBatsmanExit fires after
		// BatsmanEntryTime.
		action = 3;
		Invoke("HoldBatsmanExit", BatsmanEntryTime);
	}

	public virtual void HoldBatsmanExit()
	{
		StopBatsmanExit();
	}

	public virtual void StopBatsmanExit()
	{
		// Like StopBatsmanEntry, this clears action before the fade so nothing else is skipped.
		action = -1;
		_fadeView.FadeIn(fadeTime);
		Invoke("StoppedExitView", fadeTime);
	}

	public virtual void StoppedExitView()
	{
		_batsmanInfoView.Hide(true);
		_scoreCardView.UpdateScoreCard();
		_battingScoreCardView.UpdateWicket(batsmanOutIndex);
		_battingScoreCardView.UpdateScoreCard();
		_bowlingScoreCardView.UpdateScoreCard();

		// Check for Batting team out or not
		bool isTeamOut = CheckForAllOut();
		// Both checks are needed: CheckForAllOut counts batsmen sent in, while
		// CheckForInningsComplete also ends the innings on the last ball or a reached target.
		bool isComplete = CheckForInningsComplete();

		// if not out then Init Next Batting member else Complete the Batting
		if (isTeamOut == false && isComplete == false)
		{
			// The next batsman's card follows, and its sequence resumes the ball loop.
			InitBatsmanRecord();
		}
		else
		{
			// The innings ends: the ground returns to play view and CheckForOverComplete takes its
			// innings-complete branch.
			GroundController.instance.IntroCompleted();
			CheckForOverComplete();
			_fadeView.FadeOut(1f);
			_fadeView.Hide(true);
		}
	}

	bool CheckForAllOut()
	{
		var isTeamOut = false;
		// NewBatsmanIndex is wickets + 1, so with totalWickets 10 this is true after the tenth
		// wicket, when the index is 11.
		if (NewBatsmanIndex > CONTROLLER.totalWickets)
			isTeamOut = true;
		return isTeamOut;

	}

	public virtual void SetFadeView(FadeView value)
	{
		_fadeView = value;
	}

	void GetKeyBoardInput()
	{
		const bool visible = true;
		// Escape takes the first matching case: skip the entry card, skip the exit card, skip the
		// intro, or else pause when that is allowed. Unity maps the Android back button to Escape.
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape) == visible)
		{

			if (action == 2)
			{
				CancelInvoke("HoldBatsmanEntry");
				StopBatsmanEntry();
			}
			else if (action == 3)
			{
				CancelInvoke("HoldBatsmanExit");
				StopBatsmanExit();
			}
			else if (introAction >= 0)
			{
				CancelInvoke("StopIntro");
				IntroCompleted();
			}
			else if (CanPauseGame == visible && inningsCompleted == false)
			{
				GamePaused(true);
			}

		}
		else if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.S) == visible && isGamePaused == false)
		{
			// S pages from the batting card to the bowling card and then to ShowScoreCard. At
			// action 4 it locks the speed and then the angle.
			if (action == 0)
			{
				_battingScoreCardView.Hide(true);
				if (isGamePaused == false)
					ShowBowlingScoreCard();
				else
					GamePaused(false);
			}
			else if (action == 1)
			{
				_bowlingScoreCardView.Hide(true);
				if (isGamePaused == false)
					ShowScoreCard();
				else
					GamePaused(false);

			}

			else if (action == 4)
			{
				if (bowlingControl == 0)
				{
					bowlingControl = 1;
					_bowlControlView.LockSpeed();
				}
				else if (bowlingControl == 1)
				{
					bowlingControl = 2;
					_bowlControlView.LockAngle();
				}
			}
		}

		// Any touch while not paused skips a held entry or exit card and, as a separate check, a
		// waiting intro step. A touch never pauses.
		int touchCount = UnityEngine.Input.touchCount;
		if (isGamePaused == false && touchCount > 0)
		{
			if (action == 2)
			{
				CancelInvoke("HoldBatsmanEntry");
				StopBatsmanEntry();
			}
			else if (action == 3)
			{
				CancelInvoke("HoldBatsmanExit");
				StopBatsmanExit();
			}
			if (introAction >= 0)
			{
				CancelInvoke("StopIntro");
				IntroCompleted();
			}
		}
	}

	public virtual void enableBlocker()
	{
		// Alternates between the two locks: after locking the angle it sets bowlingControl back to
		// 0, so the next call locks speed again.
		if (bowlingControl == 0)
		{
			bowlingControl = 1;
			_bowlControlView.LockSpeed();
		}
		else if (bowlingControl == 1)
		{
			bowlingControl = 0;
			_bowlControlView.LockAngle();
		}
	}

	private void SetGameDatas()
	{
		// A hand other than "L" or "R" leaves the previous StrikerHand or BowlerHand unchanged.
		BatsmenInfo batter = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].BatsmanList;
		if (batter.BattingHand == "L")
			CONTROLLER.StrikerHand = "left";
		else if (batter.BattingHand == "R")
			CONTROLLER.StrikerHand = "right";
		BowlerInfo bowler = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[CONTROLLER.CurrentBowlerIndex].BowlerList;
		if (bowler.BowlingHand == "L")
			CONTROLLER.BowlerHand = "left";
		else if (bowler.BowlingHand == "R")
			CONTROLLER.BowlerHand = "right";
		// Int32.Parse throws a FormatException unless bowlingRank is integer text.
		CONTROLLER.BowlerType = Int32.Parse(CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[CONTROLLER.CurrentBowlerIndex].BowlerList.bowlingRank);
	}

	private string GetOverStr()
	{
		string OverStr = null;

		// 22 balls give over 3 and ball 4, shown as "Overs 3.4".
		int currentOver = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchBalls / 6;
		int ballBowled = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchBalls % 6;

		OverStr = "Overs " + currentOver + "." + ballBowled;

		// Each call also refreshes the PowerPlay and SlogOvers flags from the completed overs, so
		// they change whenever the score strings are rebuilt.
		if (currentOver >= PowerPlayOver)
			CONTROLLER.PowerPlay = false;
		else
			CONTROLLER.PowerPlay = true;

		if (currentOver >= SlogOverValue)
			CONTROLLER.SlogOvers = true;
		else
			CONTROLLER.SlogOvers = false;


		// The run rate is runs per ball times six, truncated to two decimals: 37 runs off 22 balls
		// gives 10.0909, then 1009, then 10.09. With no balls bowled it is left unchanged.
		float run = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores;
		float over = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchBalls;
		float result = 0;
		int round;
		if (over > 0)
		{
			result = (run / over) * 6;
			round = (int)(result * 100.0f);
			result = round / 100f;
			CONTROLLER.RunRate = result;
		}

		if (CONTROLLER.currentInnings == 1)
		{
			// The required rate uses runs still needed over balls left: target 150, 37 scored and
			// 98 balls left in 20 overs gives 6.918, truncated to 6.91. It is not updated when no
			// balls are left.
			float run2 = (CONTROLLER.TargetToChase - run);
			float over2 = (CONTROLLER.totalOvers * 6) - over;
			if (over2 > 0)
			{
				result = (run2 / over2) * 6;
				round = (int)(result * 100.0f);
				result = round / 100f;
				CONTROLLER.ReqRunRate = result;
			}
		}

		return OverStr;
	}

	/// <summary>
	/// Enabling also enables the shot button and starts movement polling; false does nothing here.
	/// </summary>
	public virtual void EnableMovement(bool @bool)
	{
		const bool visible = true;
		if (@bool == visible)
		{
			EnableShot(true);
			userAction = 10;
		}

	}

	public virtual void DetectBatsmanMove()
	{
		int touchCount = UnityEngine.Input.touchCount;
		UnityEngine.Touch[] touches = UnityEngine.Input.touches;
		if (touchCount > 0)
		{
			// Only the first touch's frame-to-frame motion counts: negative x moves left, positive
			// x moves right, and zero or no touch stops both.
			UnityEngine.Vector2 touchMove = UnityEngine.Input.GetTouch(0).deltaPosition;
			if (touchMove.x < 0)
				MoveLeft(true);
			else
				MoveLeft(false);

			if (touchMove.x > 0)
				MoveRight(true);
			else
				MoveRight(false);
		}
		else
		{
			MoveLeft(false);
			MoveRight(false);
		}
	}

	public virtual void MoveLeft(bool @bool)
	{
		GroundController.instance.MoveLeftSide(@bool);
	}

	public virtual void MoveRight(bool @bool)
	{
		GroundController.instance.MoveRightSide(@bool);
	}

	public virtual void EnableShot(bool @bool)
	{
		const bool visible = true;
		// Bat controls exist only for the user's innings, but the confidence meter is hidden on
		// disable for either side.
		if (CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex)
		{
			_batControlView.Hide(false);
			_batControlView.EnableShot(@bool);
			// The button is reset to "State 0", which DetectBatsmanShot reads as a normal shot;
			// any other state plays a power shot.
			_batControlView.ShotBtn.SetToggleState("State 0");
			if (@bool == visible)
				action = 5;
			else
				action = -1;
		}

		if (!@bool)
			_scoreCardView.HideConfidence(true);
	}


	public virtual void EnableShotSelection(bool @bool)
	{
		const bool visible = true;
		if (@bool == visible)
			userAction = 11;
	}

	public virtual void DetectBatsmanShot()
	{
		int touchCount = UnityEngine.Input.touchCount;
		if (touchCount > 0 && shotCompleted == false)
		{
			UnityEngine.Touch[] touches = UnityEngine.Input.touches;
			// The start position and time are taken on touch down and renewed while the finger
			// rests.
			if (touches[0].phase == UnityEngine.TouchPhase.Began || touches[0].phase == UnityEngine.TouchPhase.Stationary)
			{
				TouchInitPos = touches[0].position;
				touchInitTime = UnityEngine.Time.time;
			}

			// Fires on the first move or when touchInitTime is more than shotTimeLimit old.
			// shotCompleted then blocks further swipes until NewBall clears it.
			if (touches[0].phase == UnityEngine.TouchPhase.Moved || touchInitTime + shotTimeLimit < UnityEngine.Time.time)
			{
				touchInitTime = 0;
				shotCompleted = true;
				TouchEndPos = touches[0].position;
				float deltaX = TouchEndPos.x - TouchInitPos.x;
				float deltaY = TouchEndPos.y - TouchInitPos.y;

				// Atan2 gives radians and Rad2Deg turns them into degrees. Adding 360 and
				// taking the remainder maps the result into [0, 360). Each 45° sector is centred
				// on an axis or a diagonal: a right swipe is 7, up-right 6, up 5, up-left 4, left
				// 3, down-left 2, down 1 and down-right 8. For example, deltaX 10 and deltaY 10
				// give 45°, which is 6. Zero movement gives Atan2(0,0) = 0, which is 7.
				float Angle = UnityEngine.Mathf.Atan2(deltaY, deltaX) * UnityEngine.Mathf.Rad2Deg;
				Angle = ((Angle) + 360) % 360;
				if ((Angle < 22.5f && Angle >= -22.5f) || Angle >= 337.5f)
					selectedAngle = 7;
				else if (Angle < 67.5f && Angle >= 22.5f)
					selectedAngle = 6;
				else if (Angle < 112.5f && Angle >= 67.5f)
					selectedAngle = 5;
				else if (Angle < 157.5f && Angle >= 112.5f)
					selectedAngle = 4;
				else if (Angle < 202.5f && Angle >= 157.5f)
					selectedAngle = 3;
				else if (Angle < 247.5f && Angle >= 202.5f)
					selectedAngle = 2;
				else if (Angle < 292.5f && Angle >= 247.5f)
					selectedAngle = 1;
				else if (Angle < 337.5f && Angle >= 292.5f)
					selectedAngle = 8;

				if (_batControlView.ShotBtn.StateName == "State 0")
					ShotSelected(false, selectedAngle);
				else
					ShotSelected(true, selectedAngle);

			}
		}
	}

	public virtual void ShotSelected(bool isPower, int SelectedAngle)
	{
		// Polling stops here, so a shot is sent to the ground only once per ball.
		userAction = -1;
		GroundController.instance.ShotSelected(isPower, SelectedAngle);
	}

	public virtual void EnableRun(bool @bool)
	{
		const bool visible = true;
		if (CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex)
		{
			// Only the user's innings shows the run control; action 6 lets a resume show it again.
			if (@bool == visible)
				action = 6;
			else
				action = -1;
			_batControlView.EnableRun(@bool);
		}
	}

	public virtual System.Collections.IEnumerator InitRun(bool @bool)
	{
		// Sends the flag, then false one second later, as a one-second pulse. It is an iterator,
		// so it runs only when started with StartCoroutine.
		GroundController.instance.InitRun(@bool);
		yield return new UnityEngine.WaitForSeconds(1);
		GroundController.instance.InitRun(false);
	}

	public virtual void ReachedCrease()
	{
		_batControlView.RunCompleted();
	}


	public virtual void GameQuitted()
	{
		// Unpauses first, while gameQuit is still false, so the ground and views leave the paused
		// state.
		GamePaused(false);
		if (CONTROLLER.PlayModeSelected == 0)
			CONTROLLER.currentPageIndex = 1;
		else
		{
			// Tournament stages 0 to 3 lead to pages 10 to 13; any other stage leaves
			// currentPageIndex as it was.
			if (CONTROLLER.TournamentStage == 0)
				CONTROLLER.currentPageIndex = 10;
			else if (CONTROLLER.TournamentStage == 1)
				CONTROLLER.currentPageIndex = 11;
			else if (CONTROLLER.TournamentStage == 2)
				CONTROLLER.currentPageIndex = 12;
			else if (CONTROLLER.TournamentStage == 3)
				CONTROLLER.currentPageIndex = 13;
		}
		// Set before the scene load so Update and the guarded handlers stop at once.
		gameQuit = true;
		GroundController.instance.fieldRestriction = true;
		CONTROLLER.fielderChangeIndex = 1;
		CONTROLLER.computerFielderChangeIndex = 0;



		PreloadView _preLoadView = null;
		// The preload view is found by name and shown while the menu scene loads.
		UnityEngine.GameObject _preLoadObj = UnityEngine.GameObject.Find("14_Preload");
		_preLoadView = _preLoadObj.GetComponent("PreloadView") as PreloadView;
		if (_preLoadView != null)
			_preLoadView.Hide(false);



		CONTROLLER.sndController.LoadNextScene("MainMenu");
	}

	void PostFoursInFB()
	{
		UnityEngine.Debug.Log("PostFoursInFB = " + username);
		string fbTitle = null;
		// Integer Random.Range(0, 3) gives 0, 1 or 2, picking one of three texts; the count is
		// read from the current striker.
		int rNo = UnityEngine.Random.Range(0, 3);
		int currBatsman = CONTROLLER.StrikerIndex;

		if (rNo == 0)
			fbTitle = username + " has hit " + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[currBatsman].ContinousFours + " consecutive fours in WCC! Kudos!";
		else if (rNo == 1)
			fbTitle = username + " did it! " + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[currBatsman].ContinousFours + " fours in a go in WCC! That's the way to go!";
		else if (rNo == 2)
			fbTitle = "Wow! " + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[currBatsman].ContinousFours + " fours in a row in WCC! That's the way we like it.";

		PostToUsersWallFB(fbTitle);
	}

	void PostSixesInFB()
	{
		UnityEngine.Debug.Log("PostSixesInFB = " + username);
		string fbTitle = null;
		// Same selection as PostFoursInFB, using the striker's six streak.
		int rNo = UnityEngine.Random.Range(0, 3);
		int currBatsman = CONTROLLER.StrikerIndex;

		if (rNo == 0)
			fbTitle = username + " has hit " + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[currBatsman].ContinousSixes + " consecutive sixes in WCC! Kudos!";
		else if (rNo == 1)
			fbTitle = username + " did it! " + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[currBatsman].ContinousSixes + " sixes in a go in WCC! That's the way to go!";
		else if (rNo == 2)
			fbTitle = "Wow! " + CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[currBatsman].ContinousSixes + " sixes in a row in WCC! That's the way we like it.";

		PostToUsersWallFB(fbTitle);
	}

	void PostHatrickInFB()
	{
		UnityEngine.Debug.Log("PostHatrickInFB = " + username);
		string fbTitle = null;
		int rNo = UnityEngine.Random.Range(0, 3);
		int currBowler = CONTROLLER.CurrentBowlerIndex;

		// A streak of exactly 3 is called a hat-trick and a longer streak is posted with its
		// count; the bowler is the current one.
		if (rNo == 0)
			if (CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[currBowler].ContinousWickets == 3)
				fbTitle = username + " just scored a hat-trick in WCC! This is fantastic!";
			else
				fbTitle = username + " has took " + CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[currBowler].ContinousWickets + " consecutive wicktes in WCC! Kudos!";
		else if (rNo == 1)
			if (CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[currBowler].ContinousWickets == 3)
				fbTitle = "Well done " + username + "! and Congratulations on your hat-trick in WCC.";
			else
				fbTitle = username + " did it! " + CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[currBowler].ContinousWickets + " wickets in a go in WCC! That's the way to go!";
		else if (rNo == 2)
			if (CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[currBowler].ContinousWickets == 3)
				fbTitle = "Congratulations " + username + "! A hat-trick in WCC by you! This is phenomenal.";
			else
				fbTitle = "Wow! " + CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[currBowler].ContinousWickets + " wickets in a row in WCC! That's the way we like it.";


		PostToUsersWallFB(fbTitle);
	}

	void PostRunsInFB()
	{
		UnityEngine.Debug.Log("PostRunsInFB");
		string fbTitle = null;
		int rNo = UnityEngine.Random.Range(0, 3);
		// Reads runsScoredInOver, so it must be called before NewOver resets it.
		if (rNo == 0)
			fbTitle = username + " has scored " + runsScoredInOver + " runs in an over in WCC! Wow! Kudos!";
		else if (rNo == 1)
			fbTitle = username + " did it! " + runsScoredInOver + " runs in an over in WCC! Wow! That's the way to go!";
		else if (rNo == 2)
			fbTitle = username + " just scored " + runsScoredInOver + " runs in an over in WCC! Wow! Fantastic!";

		PostToUsersWallFB(fbTitle);
	}

	void PostFiftyInFB()
	{
		UnityEngine.Debug.Log("PostFiftyInFB = " + username);
		string fbTitle = null;
		// One of three texts; only the first includes the user name.
		int rNo = UnityEngine.Random.Range(0, 3);
		if (rNo == 0)
			fbTitle = "Kudos to " + username + " on scoring fifty in WCC!";
		else if (rNo == 1)
			fbTitle = "Congratulations on your well deserved fifty in WCC!";
		else if (rNo == 2)
			fbTitle = "Well done! Congratulations on your zesty 50 in WCC";

		PostToUsersWallFB(fbTitle);
	}

	void PostHundredInFB()
	{
		UnityEngine.Debug.Log("PostHundredInFB = " + username);
		string fbTitle = null;
		string fbMsgtitle = null;
		// The same three-way choice as the fifty post.
		int rNo = UnityEngine.Random.Range(0, 3);
		if (rNo == 0)
			fbTitle = "Kudos to " + username + " on scoring a ton in WCC!";
		else if (rNo == 1)
			fbTitle = "Congratulations on your well deserved century in WCC!";
		else if (rNo == 2)
			fbTitle = "Well done! Congratulations on your zesty 100 in WCC";
		PostToUsersWallFB(fbTitle);
	}

	string FBCaption()
	{
		GameModel GModel = this;
		// The caption begins with score and overs, for example "The score is 37/2 in 3.4 overs. ".
		// GetOverForFB supplies the trailing space, and one of ten closing lines follows.
		string fb2ndDesc = "The score is " + ScoreStr + " in " + GModel.GetOverForFB();
		int rNo = UnityEngine.Random.Range(0, 10);
		if (rNo == 0)
			fb2ndDesc = fb2ndDesc + "Have a go.";
		else if (rNo == 1)
			fb2ndDesc = fb2ndDesc + "Want to try?";
		else if (rNo == 2)
			fb2ndDesc = fb2ndDesc + "Dare to better his performance.";
		else if (rNo == 3)
			fb2ndDesc = fb2ndDesc + "Dare to better his score?";
		else if (rNo == 4)
			fb2ndDesc = fb2ndDesc + "That's it! But, you could better it. Want to try?";
		else if (rNo == 5)
			fb2ndDesc = fb2ndDesc + "Fantastic! Surely it doesn't get better than this? Or, could you?";
		else if (rNo == 6)
			fb2ndDesc = fb2ndDesc + "Blast " + username + "'s out of the stadium! Have a go at WCC.";
		else if (rNo == 7)
			fb2ndDesc = fb2ndDesc + "Blast " + username + "'s score! Try your hand at WCC.";
		else if (rNo == 8)
			fb2ndDesc = fb2ndDesc + "Think you could better it?";
		else if (rNo == 9)
			fb2ndDesc = fb2ndDesc + "Smash it mate! Take the challenge and better the score.";

		return fb2ndDesc;
	}

	public virtual void PostToUsersWallFB(string nameStr)
	{
		const bool visible = true;
		
		GameModel GModel = this;
		string description = GModel.FBCaption();

		System.Collections.Generic.Dictionary<string, string> FBparams = new Dictionary<string, string>();
		FBparams.Add("name", nameStr);
		FBparams.Add("picture", "http://media.example/images/World_Cricket_Championship.jpg");
		FBparams.Add("link", "http://www.facebook.com/WorldCricketChampionship?sk=app_YOUR_APP_ID");
		FBparams.Add("caption", description);
		// The caption and parameters are built every time, but the request is sent only with
		// network access and postToFB set.
		if (UnityEngine.Application.internetReachability != UnityEngine.NetworkReachability.NotReachable && CONTROLLER.postToFB == visible)
			FacebookAndroid.graphRequest("me/feed", "POST", FBparams);
	}


	public virtual void ReceivedGraphRequest(object obj)
	{

		System.Collections.Hashtable response = new Hashtable();
		response = obj as System.Collections.Hashtable;

		// Only a response carrying a non-empty "name" changes the stored user name, which the game
		// over view also receives.
		if (response.ContainsKey("name") && response[ "name" ].ToString() != string.Empty)
		{
			username = response[ "name" ].ToString();
			_gameOverView.SetUserName(username);
			
		}
		
	}

	private string GetOverForFB()
	{
		string OverStr = null;

		// Uses the same over arithmetic as GetOverStr, without its flag and rate side effects.
		int currentOver = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchBalls / 6;
		int ballBowled = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchBalls % 6;

		OverStr = currentOver + "." + ballBowled + " overs. ";

		return OverStr;
	}

	private void IncreaseConfidenceLevel(int runsScored)
	{
		// Confidence grows by ConfidenceInc times runs over six, capped at 10. With 8 and an
		// increment of 3, a two gives 9 and a four gives 10; a dot ball leaves it unchanged.
		float batConfidence = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ConfidenceVal;
		float confidenceInc = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ConfidenceInc;
		// Calculates the bat player confidence level based on the runs scored
		confidenceInc = confidenceInc * (runsScored / 6f);
		if (batConfidence + confidenceInc < 10)
			batConfidence = batConfidence + confidenceInc;
		else
			batConfidence = 10;

		// Sets the player confidence level
		CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ConfidenceVal = batConfidence;
	}
}
