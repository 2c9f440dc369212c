/*
 * Drives the front-end menus. Each screen is a GameObject in Menus, shown by moving it to
 * CONTROLLER.SHOWPOS and hidden by moving it to CONTROLLER.HIDEPOS, and currentPageIndex holds the
 * visible one while CONTROLLER.currentPageIndex mirrors it. Views register through the Set…View
 * methods, five of which also run the view's PageLayout. Button handlers then call methods here
 * that refresh a view and switch pages through ShowNextMenu. Tournament progress is stored in
 * PlayerPrefs and read back when a saved tournament is continued, and leaving the menus goes
 * through PreloadModel.LoadNextScene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;

[Serializable]
public class MenuModel : MonoBehaviour
{
	
	public static MenuModel instance;
	public int introWaitSeconds;
	public GameObject[] Menus;
	
	private SplashView _splashView;
	private MainMenuView _mainMenuView;
	private QuickPlayView _quickPlayView;
	private TossView _tossView;
	private SquadView _squadView;
	private TournamentMenuView _tournamentMenuView;
	private OverSelectionView _overSelectionView;
	private GroupMatchView _groupMatchView;
	private QuaterFinalView _quaterFinalView;
	private SemiFinalView _semiFinalView;
	private FinalView _finalView;
	
	private int currentPageIndex;
	
	protected void Awake()
	{
		// Initialised only when the device has a network connection and the platform name is
		// Android.
		if(Application.internetReachability!=NetworkReachability.NotReachable && Application.platform.ToString()=="Android"){
			bool result=FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
		}
		
		// Fills the six over choices that oversSelectedIndex points into; ContinueFromSquad reads
		// totalOvers from here, so index 2 gives 15 overs.
		CONTROLLER.Overs[0] = 5;
		CONTROLLER.Overs[1] = 10;
		CONTROLLER.Overs[2] = 15;
		CONTROLLER.Overs[3] = 20;
		CONTROLLER.Overs[4] = 25;
		CONTROLLER.Overs[5] = 30;
		
		instance=this;
		// Taken from CONTROLLER so that returning to this scene reopens the page that was last
		// shown; for example, 11 reopens the quarter-final screen.
		currentPageIndex=CONTROLLER.currentPageIndex;
		
	}
	
	/// <summary>
	/// Index 0 shows page 0, waits introWaitSeconds and then opens page 1. Indices 10 to 13 go
	/// through their screen methods so the view data is refreshed before showing. Any other index
	/// is simply shown.
	/// </summary>
	protected IEnumerator Start()
	{
		if(currentPageIndex==0){
			ShowMenu();
			yield return new WaitForSeconds(introWaitSeconds);
			ShowNextMenu(1);
		} else if(currentPageIndex==10)
			GotoGroupMatchScreen();
		else if(currentPageIndex==11)
			QuaterFinalScreen();
		else if(currentPageIndex==12)
			SemiFinalScreen();
		else if(currentPageIndex==13)
			FinalScreen();
		else
			ShowMenu();
	}
	
	private void ShowMenu()
	{
		// The range and null checks turn an index outside Menus, or an empty slot, into a no-op
		// instead of an exception.
		if(currentPageIndex!=null && currentPageIndex>=0 && currentPageIndex<Menus.Length && Menus[currentPageIndex]!=null){
			Menus[currentPageIndex].transform.localPosition=CONTROLLER.SHOWPOS;
			// Mirrored into CONTROLLER so the page index outlives a scene change.
			CONTROLLER.currentPageIndex=currentPageIndex;
		}
	}
	
	private void HideMenu()
	{
		if(currentPageIndex!=null && currentPageIndex>=0 && currentPageIndex<Menus.Length && Menus[currentPageIndex]!=null){
			Menus[currentPageIndex].transform.localPosition=CONTROLLER.HIDEPOS;
			CONTROLLER.currentPageIndex=currentPageIndex;
		}
	}
	
	private void ShowNextMenu(int index)
	{
		// Order matters: the old page is hidden while currentPageIndex still points at it, and
		// only then is the index changed and the new page shown.
		HideMenu();
		currentPageIndex=index;
		ShowMenu();
	}
	
	/* Start of Tournament Home Region */
	public virtual void BackFromTournament()
	{
		// Clears both team picks and resets the overs choice to index 0 (5 overs) before returning
		// to page 1.
		CONTROLLER.myTeamIndex=-1;
		CONTROLLER.opponentTeamIndex=-1;
		CONTROLLER.oversSelectedIndex=0;
		ShowNextMenu(1);
	}
	
	public virtual void PlayTournament()
	{
		_tossView.UpdateTossScreen();
		ShowNextMenu(3);
	}
	
	/* End of Tournament Home Region */
	
	
	/* Start of Tournament Group Match Region */
	public virtual void GotoGroupMatchScreen()
	{
		_groupMatchView.UpdateGroupMatch();
		ShowNextMenu(10);
	}
	/* End of Tournament Group Match Region */
	
	
	
	
	
	/* Start of Tournament Quater Final Region */
	public virtual void QuaterFinalScreen()
	{
		_quaterFinalView.UpdateQuaterFinal();
		ShowNextMenu(11);
	}
	
	/* End of Tournament Quater Final Region */
	
	/* Start of Tournament Semi Final Region */
	public virtual void SemiFinalScreen()
	{
		_semiFinalView.UpdateSemiFinal();
		ShowNextMenu(12);
	}
	
	/* End of Tournament Semi Final Region */

	
	/* Start of Tournament Final Region */
	public virtual void FinalScreen()
	{
		_finalView.UpdateFinal();
		ShowNextMenu(13);
	}
	
	/* End of Tournament Final Region */
	
	
	
	
	
	private bool PlayedAlready()
	{
		// Returns true when no myTeamIndex key is stored and false when one exists. TournamentPlay
		// uses this to choose between page 8 with a reset stage and page 7.
		int played = 0;
		
		if(PlayerPrefs.HasKey("myTeamIndex"))
			played=0;
		else
			played = 1;
		
		return played != 0 ? true : false;
	
	
	}
	
	private void SaveToPlayerPrefs(string Key, string value)
    {           
        PlayerPrefs.SetString(Key, value);    
    }
	
	
	/// <summary>
	/// Restores group results saved as one '|'-separated string: the i-th piece becomes resultStr
	/// of the i-th match of the player's team, so "W|L|W" fills matches 0 to 2.
	/// CONTROLLER.myTeamIndex must already be set, and nothing happens when ResultStr is absent.
	/// </summary>
	private void SplitGroupResults()
	{
		
		if(PlayerPrefs.HasKey("ResultStr"))
		{
		CONTROLLER.GroupMatchID= PlayerPrefs.GetInt("GroupMatchID");	
		string savedStr=PlayerPrefs.GetString("ResultStr");
		
		// "|"[0] is the char '|', passed to the Split overload that takes separator chars.
		string[] parts=savedStr.Split("|"[0]);
		int inc=0;
		for(int i=0;i<parts.Length;i++)
		{
		inc=CONTROLLER.TeamList[CONTROLLER.myTeamIndex].MatchList[i].teamID;	
		CONTROLLER.TeamList[CONTROLLER.myTeamIndex].MatchList[i].resultStr=parts[i];
		}
		
		}
		
	}
	
	
	
	/* Start of Splash View Region */
	public virtual string[] GetQualifiedTeams()
	{
		
		// All three stages read the same List key, and the split text is also copied into the
		// CONTROLLER list for that stage. A stage other than 1, 2 or 3 returns null.
		string[] parts=null;
		if(CONTROLLER.TournamentStage == 1) {			
			CONTROLLER.QuaterFinalList=PlayerPrefs.GetString("List");
			parts=CONTROLLER.QuaterFinalList.Split("|"[0]);
		} else if(CONTROLLER.TournamentStage == 2) {			
			CONTROLLER.SemiFinalList=PlayerPrefs.GetString("List");
			parts=CONTROLLER.SemiFinalList.Split("|"[0]);
		} else if(CONTROLLER.TournamentStage == 3) {	
			CONTROLLER.FinalList=PlayerPrefs.GetString("List");
			parts=CONTROLLER.FinalList.Split("|"[0]);
		}
		return parts;
	}
	
	public virtual SplashView GetSplashView()
    {

        return _splashView;
    }
	
	public virtual void SetSplashView(SplashView value)
    {
        _splashView = value;
		// The view is laid out as soon as it registers, so each setter of this kind is expected to
		// be called once per view.
		_splashView.PageLayout();
    }
	
	/* End of Splash View Region */
	
	/* Start of Main Menu View Region */
	public virtual MainMenuView GetMainMenuView()
    {

        return _mainMenuView;
    }
	
	public virtual void SetMainMenuView(MainMenuView value)
    {
        _mainMenuView = value;
		_mainMenuView.PageLayout();
    }
	
	public virtual void QuickPlay()
	{
		// PlayModeSelected 0 marks quick play; BackFromToss uses it to decide which page to return
		// to.
		CONTROLLER.PlayModeSelected=0;
		UpdateQuickPlay();
		ShowNextMenu(2);
	}
	
	public virtual void TournamentPlay()
	{
		CONTROLLER.PlayModeSelected=1;
		// With no saved team, the group match ID and stage are reset to 0 and page 8 opens;
		// otherwise page 7 opens.
		bool played=PlayedAlready();
		
		if(played==true){
		CONTROLLER.GroupMatchID=0;	
		CONTROLLER.TournamentStage=0;		
		ShowNextMenu(8);
		}
		else
		ShowNextMenu(7);
	}
	
	public virtual void ControlMenu()
	{
		ShowNextMenu(5);
	}
	
	public virtual void HelpMenu()
	{
		ShowNextMenu(6);
	}
	
	public virtual void QuitMenu()
	{
		Application.Quit();
	}
	
	public virtual void BuyFullVersion()
	{
		// The platform enum's name is compared as a string, and each listed name opens its own
		// store page; any platform not listed opens nothing.
		if(Application.platform.ToString()=="Android")
			Application.OpenURL("https://market.android.com/details?id=com.solvira.wcc_pr");
		if (Application.platform.ToString()=="iPhone") 
			Application.OpenURL("");
		if (Application.platform.ToString()=="iPad") 
			Application.OpenURL("http://itunes.apple.com/in/app/world-cricket-championship/id434810900?mt=8");
		if (Application.platform.ToString()=="ChromePlayer") 
			Application.OpenURL("https://chrome.google.com/webstore/detail/jglgcbpjcomfbjcjbafaamcmkipjgkah?hl=en-US");
		if (Application.platform.ToString()=="OSXDashboardPlayer") 
			Application.OpenURL("https://itunes.apple.com/us/app/world-cricket-championship/id653915692?ls=1&mt=12");
		if (Application.platform.ToString()=="NaClPlayer") 
			Application.OpenURL("http://www.appup.com/applications/applications-World+Cricket+Championship");
	}
	
	public virtual void selectARMode()
	{
		// Toggles between 0 and 1 and shows ON or OFF; any other value is left unchanged.
		if (CONTROLLER.ARModeSelected==0){
			CONTROLLER.ARModeSelected=1;
			_mainMenuView.ARTxt.Text="ON";
		} else if(CONTROLLER.ARModeSelected==1) {
			CONTROLLER.ARModeSelected=0;
			_mainMenuView.ARTxt.Text="OFF";
		}
	}
	/* End of Main Menu View Region */
	
	/* Start of Quick Play View Region */
	public virtual QuickPlayView GetQuickPlayView()
    {

        return _quickPlayView;
    }
	
	public virtual void SetQuickPlayView(QuickPlayView value)
    {
        _quickPlayView = value;
		_quickPlayView.PageLayout();
    }
	
	public virtual void UpdateQuickPlay()
	{
		_quickPlayView.DisplayQuickPlay();
		
	}
	
	public virtual void BackFromQuickPlay()
	{
		ShowNextMenu(1);
	}
	
	public virtual void ContinueFromQuickPlay()
	{
		_tossView.UpdateTossScreen();
		ShowNextMenu(3);
	}
	/* End of Quick Play View */
	
				
	
	/* Start of Toss View Region */
	public virtual void SetTossView(TossView value)
    {
        _tossView = value;
		_tossView.PageLayout();
    }
	
	public virtual void BackFromToss()
	{
		// Quick play returns to page 2. Tournament play rebuilds the screen for the current stage,
		// and at stage 0 it first restores the saved group results.
		if(CONTROLLER.PlayModeSelected==0)
			ShowNextMenu(2);
		else if(CONTROLLER.PlayModeSelected==1){
			
			 if(CONTROLLER.TournamentStage == 0) {
            	SplitGroupResults();
				GotoGroupMatchScreen();
			 } else if(CONTROLLER.TournamentStage == 1) {
            	QuaterFinalScreen();
			 } else if(CONTROLLER.TournamentStage == 2) {
            	SemiFinalScreen();
			 } else if(CONTROLLER.TournamentStage == 3) {
            	FinalScreen();
			 }
		}
	}
	
	public virtual void GotoTeamSquad()
	{
		_squadView.UpdateTeamSquad();
		ShowNextMenu(4);
	}
	/* End of Toss View */
	
	/* Start of Squad View */
	public virtual void SetSquadView(SquadView value)
    {
        _squadView = value;
		_squadView.PageLayout();
    }
	
	public virtual void BackFromSquad()
	{
		ShowNextMenu(3);
	}
	
	
	public virtual void ContinueFromSquad()
	{
		// Overs holds the six values set in Awake, so oversSelectedIndex must be 0 to 5; the
		// innings and target are reset for a new match.
		CONTROLLER.totalOvers=CONTROLLER.Overs[CONTROLLER.oversSelectedIndex];
		CONTROLLER.currentInnings=0;
		CONTROLLER.TargetToChase=0;
		
		HideMenu();
		
		// On Android, page 15 opens and the logout option is hidden when there is no connection or
		// no valid session. Other platforms go straight to the Ground scene.
		if(Application.platform.ToString()=="Android"){
			ShowNextMenu(15);
			
			if(iPhoneSettings.internetReachability!=iPhoneNetworkReachability.NotReachable){
				if(!FacebookAndroid.isSessionValid())
					FBView.instance.HideLogOut();
				}
			else {
				FBView.instance.HideLogOut();
			}
		} else
			PreloadModel.instance.LoadNextScene("Ground");
	}
	
	public virtual void OfflineModeSelected()
	{
		PreloadModel.instance.LoadNextScene("Ground");
	}
	
	public virtual void BackToSquad()
	{
		ShowNextMenu(4);
	}
	
	public virtual void OnlineModeSelected()
	{			
		// Without a connection, a pop-up is shown and the login is not started.
		if(iPhoneSettings.internetReachability!=iPhoneNetworkReachability.NotReachable){
			}
		else {
			Debug.Log("No Internet Connection Found");
			PopUpView.instance.ShowPopUp();
			return;
			}
		
				
		FacebookUI.ShowFBLogin();
		
	}
	
	public virtual void SuccessfulLogin()
	{
		// The flag is set before loading Ground; the offline path loads the same scene without
		// setting it.
		CONTROLLER.postToFB=true;
		PreloadModel.instance.LoadNextScene("Ground");
	}
	
	public virtual void LogOutFB()
	{
		FBView.instance.HideLogOut();
		FacebookAndroid.logout();
	}
	
	
	public virtual void authDidFail(string error)
	{
		PopUpView.instance.SetText(error);
		PopUpView.instance.ShowPopUp();
	}
	

	
	/* End of Squad View */
	
	/* Start of Control View */
	public virtual void BackFromControl()
	{
		ShowNextMenu(1);
	}
	/* End of Control View */
	
	



	/* Start of Tournament View */
	public virtual void SetTournamentMenuView(TournamentMenuView value)
    {
        _tournamentMenuView = value;
    }
	
	/// <summary>
	/// Reads the team, overs and stage back from the strings written by TeamSelected. int.Parse
	/// throws FormatException if a key is missing, because GetString then returns an empty string.
	/// At stage 0, the saved group results are restored before the group screen opens.
	/// </summary>
	public virtual void ContinueTournament()
	{
		string myTeamIndex=string.Empty;
		string oversSelectedIndex=string.Empty;
		string tourStage=string.Empty;
		CONTROLLER.myTeamIndex=-1;
		
		myTeamIndex=PlayerPrefs.GetString("myTeamIndex");
		CONTROLLER.myTeamIndex=int.Parse(myTeamIndex);
		
		oversSelectedIndex=PlayerPrefs.GetString("oversSelectedIndex");
		CONTROLLER.oversSelectedIndex=int.Parse(oversSelectedIndex);
		
		tourStage=PlayerPrefs.GetString("TournamentStage");
		CONTROLLER.TournamentStage=int.Parse(tourStage);
		
		if(CONTROLLER.TournamentStage == 0) {
            	SplitGroupResults();
				GotoGroupMatchScreen();
			 } else if(CONTROLLER.TournamentStage == 1) {
            	QuaterFinalScreen();
			 } else if(CONTROLLER.TournamentStage == 2) {
            	SemiFinalScreen();
			 } else if(CONTROLLER.TournamentStage == 3) {
            	FinalScreen();
			 }
		
	}
	
	
	public virtual void NewTournament()
	{
		
		// Every saved key is wiped except genuine, which is read first and written back if it was
		// present. The value -1 marks that it was absent, so a stored genuine of 1 survives the
		// reset.
		int i = -1;
		CONTROLLER.GroupMatchID=0;
		CONTROLLER.TournamentStage=0;
		
		if(PlayerPrefs.HasKey("genuine"))
			i=PlayerPrefs.GetInt("genuine");		
		
		
		PlayerPrefs.DeleteAll();
		
		if( i != -1)
		PlayerPrefs.SetInt("genuine",i);			
		
		
		ShowNextMenu(8);
	}
	/* End of Tournament View */
	
	/* Start of Oversselection View */
		
	public virtual void SetOverSelectionView(OverSelectionView value)
    {
        _overSelectionView = value;
    }
	
	public virtual void OversSelected()
	{
		ShowNextMenu(9);
	}
	/* End of Oversselection View */
	
	/* Start of CountrySelection View */
	public virtual void TeamSelected()
	{
		
		// The first three values are stored as strings because ContinueTournament reads them with
		// GetString and int.Parse. GroupMatchID is stored as an int because SplitGroupResults
		// reads it with GetInt.
		SaveToPlayerPrefs("myTeamIndex",string.Empty + CONTROLLER.myTeamIndex);
		SaveToPlayerPrefs("oversSelectedIndex",string.Empty + CONTROLLER.oversSelectedIndex);
		SaveToPlayerPrefs("TournamentStage",string.Empty + CONTROLLER.TournamentStage);
		PlayerPrefs.SetInt("GroupMatchID", CONTROLLER.GroupMatchID);
		
		GotoGroupMatchScreen();
	}
	
	
	public virtual void BackFromCountrySelection()
	{
		ShowNextMenu(8);
	}
	/* End of CountrySelection View */
	
	/* Start of Region Public methods */
	
	
	
	
	public virtual void SetGroupMatchView(GroupMatchView value)
    {
        // These setters only store the view and run no layout, unlike the splash, main menu, quick
        // play, toss and squad setters.
        _groupMatchView = value;
    }
	public virtual void SetQuaterFinalView(QuaterFinalView value)
    {
        _quaterFinalView = value;
    }
	public virtual void SetSemiFinalView(SemiFinalView value)
    {
        _semiFinalView = value;
    }
	
	public virtual void SetFinalView(FinalView value)
    {
        _finalView = value;
    }
	/* End of Region Public methods */
	
	public void Main()
	{		
		
	}
}
