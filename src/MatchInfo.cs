using System;

/// <summary>
/// A group fixture: the opponent's team index and, once played, the result.
/// </summary>
[Serializable]
public class MatchInfo
{
	public int teamID;
	public string resultStr = "";
}
