using System;

/// <summary>
/// A player of a team, in batting order, with his batting and bowling records.
/// </summary>
[Serializable]
public class PlayerInfo
{
	public string PlayerName;
	public string PlayedMatches;
	public string PlayedInnings;
	public float ConfidenceLevel;
	public float ConfidenceInc;
	public float ConfidenceDec;
	
	public float ConfidenceVal;
	public int ContinousFours;
	public int ContinousSixes;
	public int ContinousWickets;
	public bool fiftyCelebrated;
	public bool hundredCelebrated;
	
	public BatsmenInfo BatsmanList = new BatsmenInfo();
	public BowlerInfo BowlerList = new BowlerInfo();
}
