/*
 * Builds the MainMenu scene for the test engine: the GUI camera, a sound controller only if none
 * is held, a UIContainer with sixteen views filled by ViewFiller, the pop-up, and a MenuModel
 * whose Menus array holds the pages by number. Open loads the team data, registers this builder
 * and a bare Ground scene, loads MainMenu and runs one frame so the model's start-up code runs.
 * Shown and Page both index MenuModel.instance.Menus, so they need an opened scene.
 */
using UnityEngine;

/// <summary>
/// The MainMenu scene: MenuModel with its sixteen pages (MenuModel.Menus), a view on each, the pop-up,
/// the loading screen and the GUI camera. The sound and scene controller comes from the Preloader.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Passed to ViewFiller wherever a field should get a UIStateToggleBtn.
    /// </summary>
    private static readonly System.Type Toggle = typeof(UIStateToggleBtn);

    public static void Build()
    {
        // The project's script execution order: the menu model starts after the pages it opens.
        Engine.executionOrder["MenuModel"] = 100;
        Scenes.GuiCamera();
        // Reuses the controller carried over from the Preloader; a new one is made only when
        // CONTROLLER.sndController is null.
        if (CONTROLLER.sndController == null) new GameObject("SoundController").AddComponent<SoundController>();
        GameObject ui = Scenes.Child("UIContainer", null);
        var pages = new GameObject[16];
        pages[0] = ViewFiller.View<SplashView>("00_Splash", ui).gameObject;
        // After the name and parent, each argument pair names a view field and gives either a
        // count, a component type or a list of state names.
        pages[1] = ViewFiller.View<MainMenuView>("01_MainMenu", ui, "MenuBtns", 5, "MenuTxts", 5, "FullVersionBtn", Toggle).gameObject;
        pages[2] = ViewFiller.View<QuickPlayView>("02_QuickPlay", ui, "TitleTxt", 3, "CountryToggleBtns", 3,
            "LeftArrowBtns", 3, "RightArrowBtns", 3, "ValueText", 3, "FreeVersion", Toggle).gameObject;
        pages[3] = ViewFiller.View<TossView>("03_Toss", ui, "TitleTxt", 1, "NavigationBtns", 4, "TeamLogoBG", 2,
            "TeamLogoBG[]", Toggle, "TeamFlag", 2, "TeamNameTxt", 2).gameObject;
        pages[4] = ViewFiller.View<SquadView>("04_Squad", ui, "TitleTxt", 1, "NavigationBtns", 2, "TeamLogoBG", 2,
            "TeamLogoBG[]", Toggle, "TeamSqaudBG", 2, "TeamSqaudBG[]", Toggle, "TeamFlag", 2, "TeamNameTxt", 2,
            "UserTeamPlayers", 11, "AITeamPlayers", 11).gameObject;
        pages[5] = ViewFiller.View<ControlView>("05_Control", ui).gameObject;
        pages[6] = ViewFiller.View<HelpView>("06_Help", ui, "ScrollGO", typeof(UIScrollList), "SliderGO", typeof(UISlider), "listItem", 3).gameObject;
        pages[7] = ViewFiller.View<TournamentMenuView>("07_Tournament", ui, "MenuBtns", 3, "MenuTitle", 3).gameObject;
        pages[8] = ViewFiller.View<OverSelectionView>("08_OverSelection", ui, "MenuBtns", 6, "BtnsTitle", 6).gameObject;
        pages[9] = ViewFiller.View<CountrySelectionView>("09_CountrySelection", ui, "Teams", 14, "Teams.LogoBG", Toggle, "Teams.TeamFlag", Toggle).gameObject;
        pages[10] = ViewFiller.View<GroupMatchView>("10_GroupMatch", ui, "GroupLine", Toggle, "MyTeamBG", Toggle, "OppTeams", 6,
            "OppTeams.TeamBG", new[] { "Result", "PlayNow", "Disabled" }).gameObject;
        pages[11] = ViewFiller.View<QuaterFinalView>("11_QuaterFinal", ui, "GroupLine", Toggle, "Teams", 8, "Teams.TeamBG", Toggle).gameObject;
        pages[12] = ViewFiller.View<SemiFinalView>("12_SemiFinal", ui, "GroupLine", Toggle, "Teams", 4, "Teams.TeamBG", Toggle).gameObject;
        pages[13] = ViewFiller.View<FinalView>("13_Final", ui, "Teams", 2, "Teams.TeamBG", Toggle).gameObject;
        // Page 14 comes from Scenes.Preload and is reparented under UIContainer so it sits with
        // the other pages.
        pages[14] = Scenes.Preload("14_Preload").gameObject;
        pages[14].transform.parent = ui.transform;
        pages[15] = ViewFiller.View<FBView>("15_Facebook", ui, "NavigationBtns", 3, "NavigationTexts", 3, "facebookLogo", Toggle).gameObject;
        // The pop-up is not in Menus; tests reach it through PopUpView.instance.
        ViewFiller.View<PopUpView>("PopUp", ui, "fadeBG", Toggle, "NavigationBtns", 1, "NavigationTexts", 1);
        var model = new GameObject("MenuModel").AddComponent<MenuModel>();
        // The splash test's 2.8 s and 3.1 s checks bracket this 3-second wait.
        model.introWaitSeconds = 3;
        // The array index is the page number used by Shown, Page and currentPageIndex.
        model.Menus = pages;
    }

    /// <summary>Loads the team data, then the MainMenu scene, and runs its first frame.</summary>
    public static void Open()
    {
        Scenes.LoadTeams();
        Engine.RegisterScene("MainMenu", Build);
        // Ground is only a bare object, so menu flows that load it can be checked through
        // loadedLevelName.
        Engine.RegisterScene("Ground", () => new GameObject("Ground"));
        Engine.LoadScene("MainMenu");
        Engine.Frame();
    }

    /// <summary>
    /// Requires exactly SHOWPOS, so a page at any other position counts as hidden.
    /// </summary>
    public static bool Shown(int page) => MenuModel.instance.Menus[page].transform.localPosition.Equals(CONTROLLER.SHOWPOS);

    public static T Page<T>(int page) where T : Component => MenuModel.instance.Menus[page].GetComponent<T>();
}
