using UnityEngine;

/// <summary>
/// The match's score strip: batting side's score and overs, run rates, the batsmen at the crease,
/// the bowler, this over's balls, a one-line caption, the target and the striker's confidence meter.
/// </summary>
[System.Serializable]
public class ScoreCardView : MonoBehaviour
{
	public GameObject BG;
	public SpriteText ScoreText, OversText, RunRateText, StrikerText, NonStrikerText, BowlerText;
	public SpriteText[] BallTexts;
	public GameObject StripBG;
	public SpriteText StripText;
	public GameObject TargetBG;
	public SpriteText TargetText;
	public UIStateToggleBtn ConfidenceMeter;
	
	protected virtual void Awake()
	{
		Hide(true);
	}
	
	protected virtual void Start()
	{
		PageLayout();
		GameModel.instance.SetScoreCardView(this);
	}
	
	private void PageLayout()
	{
		UIStateToggleBtn sprite = BG.GetComponent<UIStateToggleBtn>();
		ScaleSprite(sprite);
		sprite.controlIsEnabled = false;
		SpriteText[] texts = { ScoreText, OversText, RunRateText, StrikerText, NonStrikerText, BowlerText, StripText, TargetText };
		foreach (SpriteText text in texts)
			ScaleText(text);
		foreach (SpriteText text in BallTexts)
			ScaleText(text);
		ConfidenceMeter.controlIsEnabled = false;
	}
	
	/// <summary>
	/// Scales a sprite's size by the screen's ratio, once.
	/// </summary>
	public static void ScaleSprite(SpriteRoot sprite)
	{
		sprite.SetSize(sprite.width * CONTROLLER.MinScaleRatio, sprite.height * CONTROLLER.MinScaleRatio);
	}
	
	/// <summary>
	/// Scales a label's character size and place by the screen's ratio, once.
	/// </summary>
	public static void ScaleText(SpriteText text)
	{
		text.SetCharacterSize((int)(text.characterSize * CONTROLLER.MinScaleRatio));
		Vector3 pos = text.transform.localPosition;
		pos.x = pos.x * CONTROLLER.MinScaleRatio;
		pos.y = pos.y * CONTROLLER.MinScaleRatio;
		text.transform.localPosition = pos;
	}
	
	public virtual void Hide(bool @bool)
	{
		if (@bool == true)
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		else
			gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
	}
	
	// Name after the first space, as the cards show it; none once the side is all out.
	private string ShortName(int team, int player)
	{
		if (player < 0 || player >= CONTROLLER.TeamList[team].PlayerList.Length)
			return string.Empty;
		string name = CONTROLLER.TeamList[team].PlayerList[player].PlayerName;
		return name.Substring(name.IndexOf(" ") + 1);
	}
	
	private string BatsmanLine(int player)
	{
		string name = ShortName(CONTROLLER.BattingTeamIndex, player);
		if (name.Length == 0)
			return name;
		BatsmenInfo batsman = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[player].BatsmanList;
		return name + " " + batsman.RunsScored + "(" + batsman.BallsPlayed + ")";
	}
	
	public virtual void UpdateScoreCard()
	{
		TeamInfo team = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex];
		ScoreText.Text = team.abbrevation + " " + GameModel.ScoreStr;
		OversText.Text = GameModel.OversStr;
		RunRateText.Text = "RR " + CONTROLLER.RunRate.ToString("0.00");
		if (CONTROLLER.currentInnings == 1)
			RunRateText.Text += "  RRR " + CONTROLLER.ReqRunRate.ToString("0.00");
		StrikerText.Text = BatsmanLine(CONTROLLER.StrikerIndex) + "*";
		NonStrikerText.Text = BatsmanLine(CONTROLLER.NonStrikerIndex);
		BowlerInfo bowler = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[CONTROLLER.CurrentBowlerIndex].BowlerList;
		BowlerText.Text = ShortName(CONTROLLER.BowlingTeamIndex, CONTROLLER.CurrentBowlerIndex) + " " + bowler.Wicket + "-" + bowler.RunsGiven + " (" + (bowler.BallsBowled / 6) + "." + (bowler.BallsBowled % 6) + ")";
		for (int i = 0; i < BallTexts.Length && i < team.ballUpdate.Length; i++)
			BallTexts[i].Text = team.ballUpdate[i] == null ? string.Empty : team.ballUpdate[i];
	}
	
	/// <summary>
	/// A new over starts with a clear strip of balls.
	/// </summary>
	public virtual void NewOver()
	{
		string[] balls = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].ballUpdate;
		for (int i = 0; i < balls.Length; i++)
			balls[i] = null;
		foreach (SpriteText text in BallTexts)
			text.Text = string.Empty;
	}
	
	public virtual void ShowTargetScreen(bool @bool)
	{
		TargetBG.GetComponent<UIStateToggleBtn>().Hide(!@bool);
		TargetText.Hide(!@bool);
		TargetText.Text = @bool ? "Target " + CONTROLLER.TargetToChase : string.Empty;
	}
	
	public virtual void HideStrip(bool @bool)
	{
		StripBG.GetComponent<UIStateToggleBtn>().Hide(@bool);
		StripText.Hide(@bool);
	}
	
	public virtual void BowlerToBatsman()
	{
		StripText.Text = ShortName(CONTROLLER.BowlingTeamIndex, CONTROLLER.CurrentBowlerIndex) + " to " + ShortName(CONTROLLER.BattingTeamIndex, CONTROLLER.StrikerIndex);
	}
	
	public virtual void TargetToWin()
	{
		TeamInfo team = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex];
		int runs = CONTROLLER.TargetToChase - team.currentMatchScores;
		int balls = CONTROLLER.totalOvers * 6 - team.currentMatchBalls;
		int wickets = CONTROLLER.totalWickets - team.currentMatchWickets;
		StripText.Text = "Need " + runs + " runs off " + balls + " balls, " + wickets + " wickets left";
	}
	
	public virtual void HideConfidence(bool @bool)
	{
		ConfidenceMeter.Hide(@bool);
	}
	
	/// <summary>
	/// The meter stands over the striker: the screen point, origin at the bottom left, is moved to
	/// the GUI's origin at the centre. Its state shows the striker's confidence, 0 to 10.
	/// </summary>
	public virtual void PositionConfidenceLevel(Vector3 screenPos)
	{
		Vector3 pos = ConfidenceMeter.transform.localPosition;
		pos.x = screenPos.x - Screen.width / 2f;
		pos.y = screenPos.y - Screen.height / 2f;
		ConfidenceMeter.transform.localPosition = pos;
		PlayerInfo[] players = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList;
		if (CONTROLLER.StrikerIndex < players.Length)
			ConfidenceMeter.SetToggleState("State " + (int)players[CONTROLLER.StrikerIndex].ConfidenceVal);
	}
}
