using System;

/// <summary>
/// A player's bowling: hand and type ("0" pace, "1" and "2" spin) from the settings file, and the
/// current innings' figures.
/// </summary>
[Serializable]
public class BowlerInfo
{
	public string BowlingHand;
	public string bowlingRank;
	
	public int RunsGiven;
	public int BallsBowled;
	public int Maiden;
	public int Wicket;
	public int WicketsInBallCount;
	public int maxBallInMatch;
}
