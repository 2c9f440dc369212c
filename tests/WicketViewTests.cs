/*
 * Tests the screens shown after a bowled wicket. The outgoing batsman's info page appears first,
 * then the incoming batsman's record page, and Escape skips each one while the model moves through
 * its private action values.
 */
using UnityEngine;
using Xunit;

public class WicketViewTests : MatchTest
{
    [Fact]
    public void TheOutgoingAndIncomingBatsmenAreShownAndEachCanBeSkippedWithEscape()
    {
        ToFirstBall();
        Ball(2);
        string outName = Striker.PlayerName;
        Wicket(1);
        var info = View<BatsmanInfoView>("12_BatsmanInfo");
        Assert.True(Engine.RunUntil(() => Shown("12_BatsmanInfo"), 6));
        Assert.Equal(outName.ToUpper(), info.NameTxt.Text.ToUpper());
        Assert.Contains(Bowler.PlayerName, info.StatusTxt.Text);
        Assert.Equal("2", info.RunsTxt.Text);
        // Action 3 goes with the batsman's exit, while the intro is still enabled.
        Assert.True(Engine.RunUntil(() => (int)Private(Model, "action") == 3, 2));
        Assert.NotNull(GameObject.Find("BatsmanExit"));
        Assert.True(GroundScene.intro.enabled);
        Key(KeyCode.Escape);
        Assert.True(Engine.RunUntil(() => Shown("13_BatsmanRecord"), 2));
        Assert.False(Shown("12_BatsmanInfo"));
        var record = View<BatsmanRecordView>("13_BatsmanRecord");
        PlayerInfo incoming = Batting.PlayerList[2];
        Assert.Equal(incoming.PlayerName.ToUpper(), record.NameTxt.Text.ToUpper());
        Assert.Equal(incoming.BatsmanList.Runs, record.RunsTxt.Text);
        // Action 2 follows the record page; after Escape the new batsman, index 2, is on strike.
        Assert.True(Engine.RunUntil(() => (int)Private(Model, "action") == 2, 2));
        Key(KeyCode.Escape);
        UntilNextBall(3);
        Assert.False(Shown("13_BatsmanRecord"));
        Assert.Equal(2, CONTROLLER.StrikerIndex);
    }
}
