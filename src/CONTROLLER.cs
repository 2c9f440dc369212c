using UnityEngine;
using System;

/// <summary>
/// Global game state and settings, shared by every scene: the team data, the match and tournament in
/// progress, the screen scale and the build flags.
/// </summary>
public static class CONTROLLER
{
	// Team data, filled by XMLReader; the index of a team is its id everywhere.
	public static TeamInfo[] TeamList;
	public static int myTeamIndex = -1;
	public static int opponentTeamIndex = -1;
	public static int BattingTeamIndex;
	public static int BowlingTeamIndex;
	public static string BattingTeamName;
	public static string BowlingTeamName;
	public static int StrikerIndex;
	public static int NonStrikerIndex;
	public static int CurrentBowlerIndex;
	public static int wickerKeeperIndex;
	public static int[] FieldersArray;

	// Match settings and state.
	public static int[] Overs = new int[6];
	public static int oversSelectedIndex;
	public static int totalOvers;
	public static int totalWickets = 10;
	public static int currentInnings;
	public static int meFirstBatting;
	public static int tossWonBy;
	public static int TargetToChase;
	public static float RunRate;
	public static float ReqRunRate;
	public static bool PowerPlay;
	public static bool SlogOvers;
	public static bool NewOver;
	public static int RunsInAOver;
	public static int WideInAOver;
	public static int DotInAOver;
	public static bool HattrickBall;
	public static bool GoodMatch;
	public static int BowlerType;
	public static string BowlerHand = "right";
	public static string StrikerHand = "right";
	public static int BowlingSpeed;
	public static float BowlingAngle;
	public static int fielderChangeIndex = 1;
	public static int computerFielderChangeIndex;
	public static bool CanShowAd;

	// Menu and tournament flow. Page 0 is the splash.
	public static int PlayModeSelected;
	public static int TournamentStage;
	public static int GroupMatchID;
	public static int NextRoundQualification = 3;
	public static int gameWonBy;
	public static string QuaterFinalList = "";
	public static string SemiFinalList = "";
	public static string FinalList = "";
	public static int currentPageIndex;
	public static int ARModeSelected;
	public static int TutorialMode;
	public static bool postToFB;

	// Layout against the 800x600 design size, set by GUICameraView.
	public static float WidthRatio = 1f;
	public static float HeigthRatio = 1f;
	public static float MinScaleRatio = 1f;
	public static Vector3 HIDEPOS = new Vector3(10000, 10000, 0);
	public static Vector3 SHOWPOS = new Vector3(0, 0, 0);

	// Build flags: this is the paid, licence-checked build.
	public static bool isFreeVersion = false;
	public static bool buyFullVersion = false;
	public static bool isWebVersion = false;

	// The sound and scene controller registers itself here.
	public static SoundController sndController;

	/// <summary>
	/// Opens the store page of the studio's bowling game.
	/// </summary>
	public static void OpenBWLink()
	{
		if (Application.platform.ToString() == "Android")
			Application.OpenURL("https://market.android.com/details?id=com.example.bowlingapp");
	}
}
