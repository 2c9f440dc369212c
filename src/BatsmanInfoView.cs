/*
 * Shows one batsman's figures from the shared CONTROLLER team data on a panel that starts off
 * screen. Awake parks the panel at the hidden position. Start then rescales the whole layout once
 * by CONTROLLER.MinScaleRatio, and only afterwards hands the view to GameModel.instance, so
 * GameModel receives it already scaled. UpdateRecord fills the labels for a team and player index
 * and gets the strike rate from GetStrikeRate. Hide moves the panel between CONTROLLER.HIDEPOS and
 * CONTROLLER.SHOWPOS rather than disabling it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

    [Serializable]
    public class BatsmanInfoView : MonoBehaviour
    {
        /// <summary>
        /// Background object; PageLayout fetches a UIStateToggleBtn component from it and resizes
        /// that component.
        /// </summary>
        public GameObject BG;
        /// <summary>
        /// Team badge whose toggle states are named "State " plus the team index; UpdateRecord
        /// picks the state and PageLayout switches off its control.
        /// </summary>
        public UIStateToggleBtn LogoFlag;
        public SpriteText LogoTxt;
        public SpriteText NameTxt;
        public SpriteText StatusTxt;
        public SpriteText RunsTxt;
        public SpriteText BallsTxt;
        public SpriteText FoursTxt;
        public SpriteText SixesTxt;
        public SpriteText StrikeRate;
        
        /// <summary>
        /// Awake runs before Start, so the panel is already at the hidden position before its
        /// layout is scaled and before it is registered.
        /// </summary>
        protected virtual void Awake()
        {
        	Hide(true);
       	}
        
        protected virtual void Start()
        {
        	PageLayout();
        	GameModel.instance.SetBatsmanInfoView(this);
        }
        
	/// <summary>
	/// Scales each element by CONTROLLER.MinScaleRatio: widget sizes, text character sizes, and the
	/// local x and y of each object, with z left unchanged. It multiplies the current values, so it
	/// must run only once per instance. A second call would scale again, e.g. a ratio of 0.5 turns
	/// an x of 200 into 100 and then into 50.
	/// </summary>
	private void PageLayout()
	{
	UIStateToggleBtn BGimge = null;
	// The component is looked up by type name; if BG has no such component the cast gives null and
	// reading its width on the next line throws.
	BGimge = (UIStateToggleBtn)BG.GetComponent("UIStateToggleBtn");
		float tmpWidth = BGimge.width * CONTROLLER.MinScaleRatio;
		float tmpHeight = 	BGimge.height * CONTROLLER.MinScaleRatio;
		BGimge.SetSize(tmpWidth, tmpHeight);
		
		// Positions are scaled relative to the parent. x is written first, and y is then read back
		// from the updated vector, whose y is still the original value.
		float tmpTransformx = 	BG.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		BG.transform.localPosition = new Vector3(tmpTransformx, BG.transform.localPosition.y, BG.transform.localPosition.z);
		float tmpTransformy = 	BG.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		BG.transform.localPosition = new Vector3(BG.transform.localPosition.x, tmpTransformy, BG.transform.localPosition.z);
		
		// After sizing, the background's control flag is cleared; the badge below gets the same
		// treatment.
		BGimge.controlIsEnabled = false;
		
		tmpWidth = LogoFlag.width * CONTROLLER.MinScaleRatio;
		tmpHeight = 	LogoFlag.height * CONTROLLER.MinScaleRatio;
		LogoFlag.SetSize(tmpWidth, tmpHeight);
		
		float tmpLogoFlagx = LogoFlag.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		LogoFlag.gameObject.transform.localPosition = new Vector3(tmpLogoFlagx, LogoFlag.gameObject.transform.localPosition.y, LogoFlag.gameObject.transform.localPosition.z);
		float tmpLogoFlagy = 	LogoFlag.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		LogoFlag.gameObject.transform.localPosition = new Vector3(LogoFlag.gameObject.transform.localPosition.x, tmpLogoFlagy, LogoFlag.gameObject.transform.localPosition.z);
		
		LogoFlag.controlIsEnabled = false;
		
		int tmpCharacterSize;
		// Character size is an int, so the cast truncates, e.g. a size of 15 at ratio 0.75 gives
		// 11.25 and becomes 11.
		tmpCharacterSize = (int)(LogoTxt.characterSize * CONTROLLER.MinScaleRatio);
		LogoTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpLogoTxtx = LogoTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		LogoTxt.gameObject.transform.localPosition = new Vector3(tmpLogoTxtx, LogoTxt.gameObject.transform.localPosition.y, LogoTxt.gameObject.transform.localPosition.z);
		float tmpLogoTxty = 	LogoTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		LogoTxt.gameObject.transform.localPosition = new Vector3(LogoTxt.gameObject.transform.localPosition.x, tmpLogoTxty, LogoTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(NameTxt.characterSize * CONTROLLER.MinScaleRatio);
		NameTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpNameTxtx = NameTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		NameTxt.gameObject.transform.localPosition = new Vector3(tmpNameTxtx, NameTxt.gameObject.transform.localPosition.y, NameTxt.gameObject.transform.localPosition.z);
		float tmpNameTxty = 	NameTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		NameTxt.gameObject.transform.localPosition = new Vector3(NameTxt.gameObject.transform.localPosition.x, tmpNameTxty, NameTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(StatusTxt.characterSize * CONTROLLER.MinScaleRatio);
		StatusTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpStatusTxtx = StatusTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		StatusTxt.gameObject.transform.localPosition = new Vector3(tmpStatusTxtx, StatusTxt.gameObject.transform.localPosition.y, StatusTxt.gameObject.transform.localPosition.z);
		float tmpStatusTxty = 	StatusTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		StatusTxt.gameObject.transform.localPosition = new Vector3(StatusTxt.gameObject.transform.localPosition.x, tmpStatusTxty, StatusTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(RunsTxt.characterSize * CONTROLLER.MinScaleRatio);
		RunsTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpRunsTxtx = RunsTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		RunsTxt.gameObject.transform.localPosition = new Vector3(tmpRunsTxtx, RunsTxt.gameObject.transform.localPosition.y, RunsTxt.gameObject.transform.localPosition.z);
		float tmpRunsTxty = 	RunsTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		RunsTxt.gameObject.transform.localPosition = new Vector3(RunsTxt.gameObject.transform.localPosition.x, tmpRunsTxty, RunsTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(BallsTxt.characterSize * CONTROLLER.MinScaleRatio);
		BallsTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpBallsTxtx = BallsTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		BallsTxt.gameObject.transform.localPosition = new Vector3(tmpBallsTxtx, BallsTxt.gameObject.transform.localPosition.y, BallsTxt.gameObject.transform.localPosition.z);
		float tmpBallsTxty = 	BallsTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		BallsTxt.gameObject.transform.localPosition = new Vector3(BallsTxt.gameObject.transform.localPosition.x, tmpBallsTxty, BallsTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(FoursTxt.characterSize * CONTROLLER.MinScaleRatio);
		FoursTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpFoursTxtx = FoursTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		FoursTxt.gameObject.transform.localPosition = new Vector3(tmpFoursTxtx, FoursTxt.gameObject.transform.localPosition.y, FoursTxt.gameObject.transform.localPosition.z);
		float tmpFoursTxty = 	FoursTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		FoursTxt.gameObject.transform.localPosition = new Vector3(FoursTxt.gameObject.transform.localPosition.x, tmpFoursTxty, FoursTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(SixesTxt.characterSize * CONTROLLER.MinScaleRatio);
		SixesTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpSixesTxtx = SixesTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		SixesTxt.gameObject.transform.localPosition = new Vector3(tmpSixesTxtx, SixesTxt.gameObject.transform.localPosition.y, SixesTxt.gameObject.transform.localPosition.z);
		float tmpSixesTxty = 	SixesTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		SixesTxt.gameObject.transform.localPosition = new Vector3(SixesTxt.gameObject.transform.localPosition.x, tmpSixesTxty, SixesTxt.gameObject.transform.localPosition.z);

		tmpCharacterSize = (int)(StrikeRate.characterSize * CONTROLLER.MinScaleRatio);
		StrikeRate.SetCharacterSize(tmpCharacterSize);
		
		float tmpStrikeRatex = StrikeRate.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		StrikeRate.gameObject.transform.localPosition = new Vector3(tmpStrikeRatex, StrikeRate.gameObject.transform.localPosition.y, StrikeRate.gameObject.transform.localPosition.z);
		float tmpStrikeRatey = 	StrikeRate.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		StrikeRate.gameObject.transform.localPosition = new Vector3(StrikeRate.gameObject.transform.localPosition.x, tmpStrikeRatey, StrikeRate.gameObject.transform.localPosition.z);
	}
	    /// <summary>
	    /// Fills the labels from CONTROLLER.TeamList[TeamID].PlayerList[playerID]; both indexes
	    /// must be in range or the lookup throws. Counts become text by concatenation onto
	    /// string.Empty, e.g. 42 runs shows as "42".
	    /// </summary>
	    public virtual void UpdateRecord(int TeamID, int playerID)
	    {
                // TeamID 3 selects the toggle state named "State 3", so the badge's states must be
                // named to match the team indexes.
                LogoFlag.SetToggleState("State " + TeamID);
            	LogoTxt.Text = CONTROLLER.TeamList[TeamID].teamName;
            	NameTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].PlayerName;
            	StatusTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.Status;
			    RunsTxt.Text = string.Empty + CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.RunsScored;
				BallsTxt.Text = string.Empty + CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.BallsPlayed;
				FoursTxt.Text = string.Empty + CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.Fours;
				SixesTxt.Text = string.Empty + CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.Sixes;
				// The strike rate is looked up through CONTROLLER.BattingTeamIndex rather than
				// TeamID, so it describes the batting team's player at playerID.
				StrikeRate.Text = GetStrikeRate(playerID);
	    }
	    
	    /// <summary>
	    /// Returns runs per hundred balls as whole-number text, read from the batting team's player
	    /// at playerID. Both totals are held as floats, so the division keeps its fraction until
	    /// the cast.
	    /// </summary>
	    private string GetStrikeRate(int playerID)
	    {
	       int tmpValue = 0;
	       string strikeRate = null;
	       int tmp;
	       
	        float RunsScored = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[playerID].BatsmanList.RunsScored;
			float BallsPlayed = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[playerID].BatsmanList.BallsPlayed;
			// Guards the division: a batsman with no balls faced gets "0".
			if(BallsPlayed > 0)
			{
				  // The int cast drops the fraction, e.g. 37 runs off 24 balls gives 154.17 and
				  // becomes 154.
				  tmp = (int)(RunsScored / BallsPlayed * 100);
				  tmp = (int)(Mathf.Round(tmp * 100) / 100);
			}
			else
			  tmp = tmpValue;

			strikeRate = string.Empty + tmp; 
			return strikeRate;
	    }
	    
        /// <summary>
        /// true parks the panel at CONTROLLER.HIDEPOS and false brings it to CONTROLLER.SHOWPOS.
        /// The object stays active either way, so its scaled layout and label text persist between
        /// showings.
        /// </summary>
        public virtual void Hide(bool @bool)
		{	 
			if(@bool == true)
				gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
			else
				gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
		}
}
