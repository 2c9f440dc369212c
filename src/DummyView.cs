/*
 * When TestView is set, fills the static CONTROLLER match settings with a fixed test setup and
 * parses the assigned XML asset, with this object set as XMLReader's loader.
 */
using System;
using UnityEngine;

[Serializable]
public class DummyView : MonoBehaviour
{
    public TextAsset xmlAsset = null;
    public bool TestView = true;
    
	protected virtual void Awake ()
	{	
	  if( TestView == true)
	  {
			CONTROLLER.TournamentStage = 0;
			CONTROLLER.PlayModeSelected = 0;
			
        	CONTROLLER.GroupMatchID = 1;
        
        	CONTROLLER.Overs[0] = 5;
        	CONTROLLER.Overs[1] = 10;
        	CONTROLLER.Overs[2] = 15;
        	CONTROLLER.Overs[3] = 20;
        	CONTROLLER.Overs[4] = 25;
        	CONTROLLER.Overs[5] = 30;
	
		  	CONTROLLER.oversSelectedIndex = 0;
	        // With index 0 this picks Overs[0], so the test match is 5 overs.
	        CONTROLLER.totalOvers = CONTROLLER.Overs[CONTROLLER.oversSelectedIndex];
	        CONTROLLER.meFirstBatting = 1;
	        
	        CONTROLLER.myTeamIndex = 4;
	        CONTROLLER.opponentTeamIndex = 3;
	        XMLReader.Loader = this.gameObject;
	        // xmlAsset must be assigned whenever TestView is on, since its text is read here.
	        XMLReader.ParseXML(xmlAsset.text);

		}
	}

	public virtual void XMLLoaded()
	{
		print("XMLLoaded");
	}
}
