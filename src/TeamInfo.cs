using System;

/// <summary>
/// A team as the settings file gives it, with the current match's figures.
/// </summary>
[Serializable]
public class TeamInfo
{
	public string teamName;
	public string abbrevation;
	public string rank;
	public string teamGroup;
	public int CaptainIndex;
	public int KeeperIndex;
	public PlayerInfo[] PlayerList;
	public MatchInfo[] MatchList;
	
	public int currentMatchScores;
	public int currentMatchBalls;
	public int currentMatchWickets;
	public int currentMatchExtras;
	public string[] ballUpdate = new string[6];
}
