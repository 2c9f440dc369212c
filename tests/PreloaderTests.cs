/*
 * Runs the Preloader scene against a MainMenu stub that only creates a MenuModel object, and
 * checks team loading, the progress bar, the sound controller kept for later scenes, and the free
 * build's ad banners and offer page. One test reads the parsed settings directly through
 * Scenes.LoadTeams and checks the rules every team keeps: squad size, captain and keeper range,
 * group fixtures and rank spread.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PreloaderTests : Player
{
    /// <summary>
    /// The screen size is set before loading because the banner tests depend on it; loading runs no
    /// frame.
    /// </summary>
    private void Start(int width = 800, int height = 600)
    {
        Screen.width = width;
        Screen.height = height;
        Engine.RegisterScene("Preloader", Scenes.Preloader);
        Engine.RegisterScene("MainMenu", () => new GameObject("MenuModel"));
        Engine.LoadScene("Preloader");
    }

    [Fact]
    public void ThePreloaderLoadsTheTeamsShowsTheBarAndMovesOnToTheMainMenu()
    {
        Start();
        Transform bar = GameObject.Find("14_Preload/PreloadBar").transform;
        Assert.True(Engine.RunUntil(() => CONTROLLER.TeamList != null, 1));
        // The bar sits at x -400 once the teams are loaded and moves right before MainMenu loads.
        Assert.Equal(-400f, bar.position.x);
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "MainMenu", 1));
        Assert.True(bar.position.x > -400f);
        Assert.Equal(14, CONTROLLER.TeamList.Length);
        // The controller held in CONTROLLER is the one on the SoundController object that survives
        // into MainMenu, while the preload page is destroyed.
        Assert.Same(CONTROLLER.sndController, GameObject.Find("SoundController").GetComponent<SoundController>());
        Assert.Null(GameObject.Find("14_Preload"));
        CONTROLLER.sndController.PlayCommentarySnd("Intro/StrongTeamsIntro");
        CONTROLLER.sndController.PlayGameSnd("Bat");
        // Commentary clip names get the "Commentary/" prefix.
        Assert.Equal("Commentary/Intro/StrongTeamsIntro", CONTROLLER.sndController.commentarySource.clip.name);
        Assert.True(CONTROLLER.sndController.gameSource.isPlaying);
    }

    [Fact]
    public void TheSettingsFileGivesEveryTeamItsPlayersRanksAndFixtures()
    {
        Scenes.LoadTeams();
        TeamInfo[] teams = CONTROLLER.TeamList;
        Assert.Equal(14, teams.Length);
        Assert.Equal("Team 01", teams[0].teamName);
        Assert.Equal("T01", teams[0].abbrevation);
        // Seven of the 14 teams are in group A, so seven are in the other group. Ranks 1 to 8
        // appear once each, four of them in group A.
        Assert.Equal(7, teams.Count(t => t.teamGroup == "A"));
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, teams.Select(t => int.Parse(t.rank)).Where(r => r <= 8).OrderBy(r => r));
        Assert.Equal(4, teams.Count(t => t.teamGroup == "A" && int.Parse(t.rank) <= 8));
        for (int i = 0; i < teams.Length; i++)
        {
            TeamInfo team = teams[i];
            Assert.Equal(11, team.PlayerList.Length);
            Assert.InRange(team.CaptainIndex, 0, 10);
            Assert.InRange(team.KeeperIndex, 0, 10);
            // With seven teams a group, each team's six distinct opponents are exactly the rest of
            // its group, all with empty results.
            Assert.Equal(6, team.MatchList.Select(m => m.teamID).Distinct().Count());
            Assert.All(team.MatchList, m => Assert.True(m.teamID != i && teams[m.teamID].teamGroup == team.teamGroup && m.resultStr == ""));
            Assert.Equal(6, team.ballUpdate.Length);
            Assert.All(team.PlayerList, p =>
            {
                Assert.Contains(" ", p.PlayerName);
                Assert.Contains(p.BatsmanList.BattingHand, new[] { "L", "R" });
                Assert.Contains(p.BowlerList.BowlingHand, new[] { "L", "R" });
                Assert.Contains(p.BowlerList.bowlingRank, new[] { "0", "1", "2" });
                Assert.InRange(p.ConfidenceLevel, 0, 10);
                Assert.Equal("", p.BatsmanList.Status);
            });
        }
        Assert.Equal(4f, teams[0].PlayerList[0].ConfidenceLevel);
        Assert.Equal(1.5f, teams[0].PlayerList[1].ConfidenceInc);
        Assert.Equal("L", teams[0].PlayerList[0].BatsmanList.BattingHand);
        Assert.Equal("49.12", teams[0].PlayerList[0].BatsmanList.Average);
        // Team 7's fixtures are 8 to 13, so indices 7 to 13 form the second group.
        Assert.Equal(new[] { 8, 9, 10, 11, 12, 13 }, teams[7].MatchList.Select(m => m.teamID));
    }

    [Fact]
    public void TheLoaderHearsOfTheLoadOnTheNextFrame()
    {
        Scenes.LoadTeams();
        // XMLLoaded is logged on the frame after LoadTeams, not during the call.
        Assert.DoesNotContain("XMLLoaded", Debug.messages);
        Engine.Frame();
        Assert.Contains("XMLLoaded", Debug.messages);
    }

    [Fact]
    public void TheFreeBuildCreatesOneBannerAndShowsAndHidesIt()
    {
        CONTROLLER.isFreeVersion = true;
        Start();
        Engine.Frame();
        // The free build creates exactly one banner. HideAd and ShowAd toggle its hidden flag, and
        // ShowAd reuses it instead of adding another.
        var banner = Assert.Single(AdMobAndroid.banners);
        Assert.Equal(AdMobAndroidAd.BANNER, banner.type);
        Assert.Equal(240f, banner.x);
        Assert.Equal("publisher", AdMobAndroid.publisherId);
        Assert.NotNull(GameObject.Find("AdMobAndroidManager"));
        AdIntegrate.instance.HideAd();
        Assert.True(banner.hidden);
        // The offer page's No must accept a tap within two seconds before MainMenu can load.
        Assert.True(Engine.RunUntil(() => GameObject.Find("AdBanner").GetComponent<AdBannerView>().NoBtn.Tap(), 2));
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "MainMenu", 2));
        AdIntegrate.instance.ShowAd();
        Assert.False(banner.hidden);
        Assert.Single(AdMobAndroid.banners);
    }

    [Fact]
    public void ATabletScreenGetsASmartBanner()
    {
        CONTROLLER.isFreeVersion = true;
        Start(600, 1024);
        Engine.Frame();
        // A 600x1024 screen gets SMART_BANNER instead of the plain BANNER that 800x600 gets.
        Assert.Equal(AdMobAndroidAd.SMART_BANNER, Assert.Single(AdMobAndroid.banners).type);
    }

    [Fact]
    public void ThePaidBuildCreatesNoBanner()
    {
        Start();
        Engine.Frame();
        Assert.Empty(AdMobAndroid.banners);
        // With no banner, HideAd creates no AdMobAndroidManager object.
        AdIntegrate.instance.HideAd();
        Assert.Null(GameObject.Find("AdMobAndroidManager"));
    }

    [Fact]
    public void TheFreeBuildShowsTheBowlingGameBannerAfterTheLoadItsYesOpensTheStoreAndNoGoesOn()
    {
        CONTROLLER.isFreeVersion = true;
        Start();
        var view = GameObject.Find("AdBanner").GetComponent<AdBannerView>();
        // The offer page starts at HIDEPOS with Yes refusing taps, and appears only after the
        // teams are loaded.
        Assert.Equal(CONTROLLER.HIDEPOS, view.transform.localPosition);
        Assert.False(view.YesBtn.Tap());
        Assert.True(Engine.RunUntil(() => view.transform.localPosition.Equals(CONTROLLER.SHOWPOS), 1));
        Assert.NotNull(CONTROLLER.TeamList);
        Assert.Contains("BOWLING WIZARDS", view.TEXT.Text);
        // MainMenu does not load while the offer is shown. Yes opens one store URL, and No hides
        // the page and lets MainMenu load.
        Assert.False(Engine.RunUntil(() => Application.loadedLevelName == "MainMenu", 1));
        Assert.True(view.YesBtn.Tap());
        Assert.Equal(new[] { "https://market.android.com/details?id=com.example.bowlingapp" }, Engine.openedURLs);
        Assert.True(view.NoBtn.Tap());
        Assert.Equal(CONTROLLER.HIDEPOS, view.transform.localPosition);
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "MainMenu", 1));
    }
}
