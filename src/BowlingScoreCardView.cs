using UnityEngine;

/// <summary>
/// The bowling card, twin of the batting card: a row per player of the fielding side with his
/// figures. Between overs it is where the next bowler is chosen, by the player when his side bowls
/// and by the computer otherwise; the keeper and the last over's bowler may not bowl, nor a bowler
/// whose overs are used up.
/// </summary>
[System.Serializable]
public class BowlingScoreCardView : MonoBehaviour
{
	public GameObject BG;
	public UIButton ContinueBtn;
	public GameObject LogoBG;
	public UIStateToggleBtn LogoFlag;
	public SpriteText LogoText;
	public GameObject[] SplitLines;
	public BowlerDetails[] bowler;
	
	private int selectedBowler = -1;
	private int lastOverBowler = -1;
	
	protected virtual void Awake()
	{
		Hide(true);
	}
	
	protected virtual void Start()
	{
		PageLayout();
		GameModel.instance.SetBowlingScoreCardView(this);
	}
	
	private void PageLayout()
	{
		UIStateToggleBtn sprite = BG.GetComponent<UIStateToggleBtn>();
		ScoreCardView.ScaleSprite(sprite);
		sprite.controlIsEnabled = false;
		sprite = LogoBG.GetComponent<UIStateToggleBtn>();
		ScoreCardView.ScaleSprite(sprite);
		sprite.controlIsEnabled = false;
		LogoFlag.controlIsEnabled = false;
		ScoreCardView.ScaleSprite(ContinueBtn);
		ContinueBtn.SetValueChangedDelegate(Continue);
		foreach (GameObject line in SplitLines)
			ScoreCardView.ScaleSprite(line.GetComponent<UIStateToggleBtn>());
		for (int i = 0; i < bowler.Length; i++)
		{
			bowler[i].HighlightBtn.Data = i;
			bowler[i].HighlightBtn.SetValueChangedDelegate(BowlerSelected);
			SpriteText[] texts = { bowler[i].Name, bowler[i].Type, bowler[i].Overs, bowler[i].Maiden, bowler[i].Runs, bowler[i].Wickets, bowler[i].ERate };
			foreach (SpriteText text in texts)
				ScoreCardView.ScaleText(text);
		}
	}
	
	public virtual void Hide(bool @bool)
	{
		if (@bool == true)
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		else
			gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
	}
	
	/// <summary>
	/// A new innings: the fielding side's flag, names and bowling types, blank figures, and each
	/// bowler's allowance of a fifth of the overs.
	/// </summary>
	public virtual void ResetBowlingCard()
	{
		TeamInfo team = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex];
		LogoFlag.SetToggleState("State " + CONTROLLER.BowlingTeamIndex);
		LogoText.Text = CONTROLLER.BowlingTeamName.ToUpper();
		int allowance = (CONTROLLER.totalOvers + 4) / 5 * 6;
		for (int i = 0; i < bowler.Length; i++)
		{
			PlayerInfo player = team.PlayerList[i];
			player.BowlerList.maxBallInMatch = allowance;
			bowler[i].Name.Text = player.PlayerName;
			bowler[i].Type.Text = (player.BowlerList.BowlingHand == "L" ? "Left-arm " : "Right-arm ") + (player.BowlerList.bowlingRank == "0" ? "fast" : "spin");
			bowler[i].Overs.Text = "";
			bowler[i].Maiden.Text = "";
			bowler[i].Runs.Text = "";
			bowler[i].Wickets.Text = "";
			bowler[i].ERate.Text = "";
			bowler[i].HighlightBtn.SetToggleState("State 0");
			bowler[i].HighlightBtn.controlIsEnabled = false;
		}
		selectedBowler = -1;
		lastOverBowler = -1;
	}
	
	/// <summary>
	/// Refreshes the current bowler's row: overs as balls/6.balls%6 and runs per six balls.
	/// </summary>
	public virtual void UpdateScoreCard()
	{
		int i = CONTROLLER.CurrentBowlerIndex;
		BowlerInfo figures = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[i].BowlerList;
		bowler[i].Overs.Text = (figures.BallsBowled / 6) + "." + (figures.BallsBowled % 6);
		bowler[i].Maiden.Text = "" + figures.Maiden;
		bowler[i].Runs.Text = "" + figures.RunsGiven;
		bowler[i].Wickets.Text = "" + figures.Wicket;
		bowler[i].ERate.Text = figures.BallsBowled > 0 ? (figures.RunsGiven * 6f / figures.BallsBowled).ToString("0.00") : "0.00";
	}
	
	private bool CanBowl(int i)
	{
		BowlerInfo figures = CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].PlayerList[i].BowlerList;
		return i != CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex].KeeperIndex && i != lastOverBowler && figures.BallsBowled < figures.maxBallInMatch;
	}
	
	/// <summary>
	/// An over is done (or the innings begins): the rows that may bowl next are offered when the
	/// player's side bowls; the computer picks one at random otherwise. Either way one is chosen, so
	/// the card can be closed at once.
	/// </summary>
	public virtual void OverCompleted()
	{
		bool userBowls = CONTROLLER.BowlingTeamIndex == CONTROLLER.myTeamIndex;
		System.Collections.Generic.List<int> eligible = new System.Collections.Generic.List<int>();
		for (int i = 0; i < bowler.Length; i++)
		{
			bool canBowl = CanBowl(i);
			bowler[i].HighlightBtn.controlIsEnabled = userBowls && canBowl;
			bowler[i].HighlightBtn.SetToggleState("State 0");
			if (canBowl)
				eligible.Add(i);
		}
		int pick = Random.Range(0, eligible.Count);
		if (pick < eligible.Count)
			SelectBowler(eligible[pick]);
	}
	
	public virtual void BowlerSelected(IUIObject Control)
	{
		SelectBowler(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(((UIStateToggleBtn)Control).Data));
	}
	
	private void SelectBowler(int index)
	{
		selectedBowler = index;
		for (int i = 0; i < bowler.Length; i++)
			bowler[i].HighlightBtn.SetToggleState(i == index ? "State 1" : "State 0");
	}
	
	/// <summary>
	/// The chosen bowler takes the next over.
	/// </summary>
	public virtual void ContinueSelected()
	{
		CONTROLLER.CurrentBowlerIndex = selectedBowler;
		lastOverBowler = selectedBowler;
		LockRows();
	}
	
	public virtual void InningsCompleted()
	{
		LockRows();
		UpdateScoreCard();
	}
	
	private void LockRows()
	{
		for (int i = 0; i < bowler.Length; i++)
			bowler[i].HighlightBtn.controlIsEnabled = false;
	}
	
	public virtual void Continue(IUIObject Control)
	{
		Hide(true);
		if (!GameModel.isGamePaused)
			GameModel.instance.ShowScoreCard();
		else
			GameModel.instance.GamePaused(false);
	}
}
