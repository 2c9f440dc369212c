/*
 * Shows a player's stored batting record from CONTROLLER team data on a panel that starts out of
 * view. Its lifecycle matches the innings panel: Awake moves it to the hidden position, then Start
 * scales the layout by CONTROLLER.MinScaleRatio once and registers the view through
 * GameModel.instance.SetbattingRecordView. UpdateRecord copies the record's values straight into
 * the labels. FadeRecord animates the panel's transparency with iTween, while Hide swaps its local
 * position between CONTROLLER.HIDEPOS and CONTROLLER.SHOWPOS.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

    [Serializable]
    public class BatsmanRecordView : MonoBehaviour
    {
        /// <summary>
        /// Must carry a UIStateToggleBtn, which PageLayout fetches by type name and resizes.
        /// </summary>
        public GameObject BG;
        /// <summary>
        /// Team badge whose states are named "State " plus the team index; its control is switched
        /// off during layout.
        /// </summary>
        public UIStateToggleBtn LogoFlag;
        public SpriteText LogoTxt;
        public SpriteText NameTxt;
        /// <summary>
        /// This and the labels below it are resized and repositioned by PageLayout and filled by
        /// UpdateRecord.
        /// </summary>
        public SpriteText StyleTxt;
        public SpriteText MatchesTxt;
        public SpriteText InningsTxt;
        public SpriteText RunsTxt;
        public SpriteText HundredsTxt;
        public SpriteText FiftiesTxt;
        public SpriteText AverageTxt;
        public SpriteText SRTxt;
        public SpriteText BestTxt;
        
        /// <summary>
        /// Awake runs before Start, so the panel is hidden before its layout is scaled and before
        /// GameModel receives it.
        /// </summary>
        protected virtual void Awake()
        {
        	Hide(true);
       	}
        
        protected virtual void Start()
        {
        	PageLayout();
        	// Registration comes after PageLayout, so the view handed to GameModel already has its
        	// scaled sizes and positions.
        	GameModel.instance.SetbattingRecordView(this);
        }
        
	/// <summary>
	/// Multiplies each element's current size, text character size, and local x and y by
	/// CONTROLLER.MinScaleRatio, leaving z alone. It scales current values rather than setting
	/// fixed ones, so it must run only once. Calling it again compounds the ratio, e.g. 0.8 applied
	/// twice turns a width of 100 into 64.
	/// </summary>
	private void PageLayout()
	{
	UIStateToggleBtn BGimge = null;
	// If BG has no component of this type name, the cast yields null and the width read on the
	// next line throws.
	BGimge = (UIStateToggleBtn)BG.GetComponent("UIStateToggleBtn");
		float tmpWidth = BGimge.width * CONTROLLER.MinScaleRatio;
		float tmpHeight = 	BGimge.height * CONTROLLER.MinScaleRatio;
		BGimge.SetSize(tmpWidth, tmpHeight);
		
		// A local x of 120 at ratio 0.5 becomes 60; y is then read back from the already updated
		// vector, whose y is unchanged.
		float tmpTransformx = 	BG.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		BG.transform.localPosition = new Vector3(tmpTransformx, BG.transform.localPosition.y, BG.transform.localPosition.z);
		float tmpTransformy = 	BG.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		BG.transform.localPosition = new Vector3(BG.transform.localPosition.x, tmpTransformy, BG.transform.localPosition.z);
		
		// The background's control flag is cleared once its size and position are set.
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
		// The scaled character size is truncated to an int, e.g. 13 at ratio 0.6 is 7.8 and
		// becomes 7.
		tmpCharacterSize = (int)(LogoTxt.characterSize * CONTROLLER.MinScaleRatio);
		LogoTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpLogoTxtx = LogoTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		LogoTxt.gameObject.transform.localPosition = new Vector3(tmpLogoTxtx, LogoTxt.gameObject.transform.localPosition.y, LogoTxt.gameObject.transform.localPosition.z);
		float tmpLogoTxty = LogoTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		LogoTxt.gameObject.transform.localPosition = new Vector3(LogoTxt.gameObject.transform.localPosition.x, tmpLogoTxty, LogoTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(NameTxt.characterSize * CONTROLLER.MinScaleRatio);
		NameTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpNameTxtx = NameTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		NameTxt.gameObject.transform.localPosition = new Vector3(tmpNameTxtx, NameTxt.gameObject.transform.localPosition.y, NameTxt.gameObject.transform.localPosition.z);
		float tmpNameTxty = NameTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		NameTxt.gameObject.transform.localPosition = new Vector3(NameTxt.gameObject.transform.localPosition.x, tmpNameTxty, NameTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(StyleTxt.characterSize * CONTROLLER.MinScaleRatio);
		StyleTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpStyleTxtx = StyleTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		StyleTxt.gameObject.transform.localPosition = new Vector3(tmpStyleTxtx, StyleTxt.gameObject.transform.localPosition.y, StyleTxt.gameObject.transform.localPosition.z);
		float tmpStyleTxty = StyleTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		StyleTxt.gameObject.transform.localPosition = new Vector3(StyleTxt.gameObject.transform.localPosition.x, tmpStyleTxty, StyleTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(MatchesTxt.characterSize * CONTROLLER.MinScaleRatio);
		MatchesTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpMatchesTxtx = MatchesTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MatchesTxt.gameObject.transform.localPosition = new Vector3(tmpMatchesTxtx, MatchesTxt.gameObject.transform.localPosition.y, MatchesTxt.gameObject.transform.localPosition.z);
		float tmpMatchesTxty = MatchesTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MatchesTxt.gameObject.transform.localPosition = new Vector3(MatchesTxt.gameObject.transform.localPosition.x, tmpMatchesTxty, MatchesTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(InningsTxt.characterSize * CONTROLLER.MinScaleRatio);
		InningsTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpInningsTxtx = InningsTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		InningsTxt.gameObject.transform.localPosition = new Vector3(tmpInningsTxtx, InningsTxt.gameObject.transform.localPosition.y, InningsTxt.gameObject.transform.localPosition.z);
		float tmpInningsTxty = InningsTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		InningsTxt.gameObject.transform.localPosition = new Vector3(InningsTxt.gameObject.transform.localPosition.x, tmpInningsTxty, InningsTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(RunsTxt.characterSize * CONTROLLER.MinScaleRatio);
		RunsTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpRunsTxtx = RunsTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		RunsTxt.gameObject.transform.localPosition = new Vector3(tmpRunsTxtx, RunsTxt.gameObject.transform.localPosition.y, RunsTxt.gameObject.transform.localPosition.z);
		float tmpRunsTxty = RunsTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		RunsTxt.gameObject.transform.localPosition = new Vector3(RunsTxt.gameObject.transform.localPosition.x, tmpRunsTxty, RunsTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(HundredsTxt.characterSize * CONTROLLER.MinScaleRatio);
		HundredsTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpHundredsTxtx = HundredsTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		HundredsTxt.gameObject.transform.localPosition = new Vector3(tmpHundredsTxtx, HundredsTxt.gameObject.transform.localPosition.y, HundredsTxt.gameObject.transform.localPosition.z);
		float tmpHundredsTxty = 	HundredsTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		HundredsTxt.gameObject.transform.localPosition = new Vector3(HundredsTxt.gameObject.transform.localPosition.x, tmpHundredsTxty, HundredsTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(FiftiesTxt.characterSize * CONTROLLER.MinScaleRatio);
		FiftiesTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpFiftiesTxtx = FiftiesTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		FiftiesTxt.gameObject.transform.localPosition = new Vector3(tmpFiftiesTxtx, FiftiesTxt.gameObject.transform.localPosition.y, FiftiesTxt.gameObject.transform.localPosition.z);
		float tmpFiftiesTxty = FiftiesTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		FiftiesTxt.gameObject.transform.localPosition = new Vector3(FiftiesTxt.gameObject.transform.localPosition.x, tmpFiftiesTxty, FiftiesTxt.gameObject.transform.localPosition.z);

		tmpCharacterSize = (int)(AverageTxt.characterSize * CONTROLLER.MinScaleRatio);
		AverageTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpAverageTxtx = AverageTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		AverageTxt.gameObject.transform.localPosition = new Vector3(tmpAverageTxtx, AverageTxt.gameObject.transform.localPosition.y, AverageTxt.gameObject.transform.localPosition.z);
		float tmpAverageTxty = AverageTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		AverageTxt.gameObject.transform.localPosition = new Vector3(AverageTxt.gameObject.transform.localPosition.x, tmpAverageTxty, AverageTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(SRTxt.characterSize * CONTROLLER.MinScaleRatio);
		SRTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpSRTxtx = SRTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		SRTxt.gameObject.transform.localPosition = new Vector3(tmpSRTxtx, SRTxt.gameObject.transform.localPosition.y, SRTxt.gameObject.transform.localPosition.z);
		float tmpSRTxty = SRTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		SRTxt.gameObject.transform.localPosition = new Vector3(SRTxt.gameObject.transform.localPosition.x, tmpSRTxty, SRTxt.gameObject.transform.localPosition.z);
		
		tmpCharacterSize = (int)(BestTxt.characterSize * CONTROLLER.MinScaleRatio);
		BestTxt.SetCharacterSize(tmpCharacterSize);
		
		float tmpBestTxtx = BestTxt.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		BestTxt.gameObject.transform.localPosition = new Vector3(tmpBestTxtx, BestTxt.gameObject.transform.localPosition.y, BestTxt.gameObject.transform.localPosition.z);
		float tmpBestTxty = BestTxt.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		BestTxt.gameObject.transform.localPosition = new Vector3(BestTxt.gameObject.transform.localPosition.x, tmpBestTxty, BestTxt.gameObject.transform.localPosition.z);
	}
	    
	   /// <summary>
	   /// Copies the stored record of CONTROLLER.TeamList[TeamID].PlayerList[playerID] into the
	   /// labels. An out-of-range index in either list throws partway through, leaving the
	   /// remaining labels with their previous text. Each value is assigned directly to Text with
	   /// no conversion or calculation, unlike the innings panel, which derives its strike rate.
	   /// </summary>
	   public virtual void UpdateRecord(int TeamID, int playerID)
	    {
	        
                // The badge state name is built from the team index, e.g. TeamID 0 selects "State
                // 0".
                LogoFlag.SetToggleState("State " + TeamID);
            	LogoTxt.Text = CONTROLLER.TeamList[TeamID].teamName;
            	NameTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].PlayerName;
            	StyleTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.Style;
			    // Matches and innings are read from the player itself, while the remaining batting
			    // figures come from its BatsmanList entry.
			    MatchesTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].PlayedMatches;
				InningsTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].PlayedInnings;
				RunsTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.Runs;
				HundredsTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.Hundreds;
				FiftiesTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.Fifties;
				AverageTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.Average;
				SRTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.SRate;
				BestTxt.Text = CONTROLLER.TeamList[TeamID].PlayerList[playerID].BatsmanList.Best;

            
	    }
	    
	    /// <summary>
	    /// Starts an iTween fade of this panel's game object toward the given alpha over sec
	    /// seconds. Both arguments are ints, so only whole values reach iTween: an alpha of 0 fades
	    /// out fully and 1 fades in fully, with nothing in between. The fade changes transparency
	    /// only and leaves the panel where it is, so Hide still controls whether it is on screen.
	    /// </summary>
	    public virtual void FadeRecord(int alpha, int sec)
        {
            // iTween reads its settings from a Hashtable keyed by name: "alpha" is the target
            // value and "time" is the duration in seconds.
            Hashtable fadeTable = new Hashtable();
            fadeTable.Add("alpha", alpha);
            fadeTable.Add("time", sec);
            // iTween plays the fade over later frames, so this method returns before the fade
            // finishes.
            iTween.FadeTo(gameObject, fadeTable);
        }
        
        /// <summary>
        /// true moves the panel to CONTROLLER.HIDEPOS and false to CONTROLLER.SHOWPOS. Only the
        /// position changes, so any alpha left by FadeRecord stays as it was.
        /// </summary>
        public virtual void Hide(bool @bool)
		{	 
			if(@bool == true)
				gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
			else
				gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
		}
}
