using UnityEngine;
using Xunit;

public class CheckLicenseTests : Player
{
    private CheckLicense Play(bool online)
    {
        // Application starts as NotReachable, so only the online case has to set reachability.
        if (online) Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        CheckLicense license = null;
        // The builder runs when the load happens, and the lambda keeps the scene's CheckLicense so
        // the test can read it.
        Engine.RegisterScene("CheckLicense", () => license = CheckLicenseScene.Build());
        Engine.LoadScene("CheckLicense");
        // Nothing may be offered before 4.9 s. The extra 0.2 s then brings the clock past 5 s,
        // where the result must be on screen.
        Engine.Run(4.9f);
        Assert.True(Button(license, 0).IsHidden() && Button(license, 1).IsHidden() && Button(license, 2).IsHidden());
        Engine.Run(0.2f);
        return license;
    }

    private static UIButton Button(CheckLicense license, int i) => license.NavigationBtns[i].GetComponent<UIButton>();

    private static void AssertShown(CheckLicense license, params bool[] shown)
    {
        for (int i = 0; i < 3; i++)
        {
            // Each button and its title must agree: both shown or both hidden.
            Assert.Equal(!shown[i], Button(license, i).IsHidden());
            Assert.Equal(!shown[i], license.NavigationTitles[i].IsHidden());
        }
    }

    [Fact]
    public void OfflineWithNothingStoredAsksForAConnectionAndOffersQuit()
    {
        CheckLicense license = Play(false);
        Assert.StartsWith("Internet connection required", license.InstrText.Text);
        AssertShown(license, false, false, true);
        Assert.False(PlayerPrefs.HasKey("genuine"));
        Assert.True(Button(license, 2).Tap());
        Assert.True(Engine.quitRequested);
        Assert.Empty(Engine.openedURLs);
    }

    [Fact]
    public void OnlineTheServerRefusesAndTheRefusalIsStored()
    {
        CheckLicense license = Play(true);
        Assert.Equal("This application is not licensed.", license.InstrText.Text);
        AssertShown(license, true, true, false);
        // The refusal is stored as genuine = 1, the same value the offline stored-refusal test
        // sets up by hand.
        Assert.Equal(1, PlayerPrefs.GetInt("genuine"));
        // One more second still leaves the licence scene loaded, so a refusal never moves on to
        // another level.
        Engine.Run(1f);
        Assert.Equal("CheckLicense", Application.loadedLevelName);
    }

    [Fact]
    public void OfflineWithTheStoredRefusalOffersBuyAndQuit()
    {
        PlayerPrefs.SetInt("genuine", 1);
        CheckLicense license = Play(false);
        Assert.Equal("This application is not licensed.", license.InstrText.Text);
        AssertShown(license, true, true, false);
    }

    [Fact]
    public void BuyOpensTheStoreAndQuitsQuitOnlyQuits()
    {
        CheckLicense license = Play(true);
        Assert.True(Button(license, 1).Tap());
        Assert.True(Engine.quitRequested);
        Assert.Empty(Engine.openedURLs);
        Assert.True(Button(license, 0).Tap());
        Assert.Equal(new[] { "https://market.android.com/details?id=com.example.cricketapp" }, Engine.openedURLs);
    }

    [Fact]
    public void AHiddenButtonCannotBeTapped()
    {
        CheckLicense license = Play(false);
        // Tap returns false on a hidden button and must cause neither a quit nor an opened URL.
        Assert.False(Button(license, 0).Tap());
        Assert.False(Engine.quitRequested);
        Assert.Empty(Engine.openedURLs);
    }
}
