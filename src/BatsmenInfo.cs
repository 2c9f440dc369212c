using System;

/// <summary>
/// A player's batting: hand and career figures from the settings file, and the current innings.
/// </summary>
[Serializable]
public class BatsmenInfo
{
	public string BattingHand;
	public string Style;
	public string Runs;
	public string Hundreds;
	public string Fifties;
	public string Average;
	public string SRate;
	public string Best;
	
	public string Status = "";
	public int RunsScored;
	public int BallsPlayed;
	public int Fours;
	public int Sixes;
	public int FOW;
}
