using Xunit;

// The start: from launch (boot scene, table load, Login scene) through login and server entry to the Hall.
[Collection("game")]
public class StartTests
{
    readonly GameSession game;

    public StartTests(GameSession game)
    {
        this.game = game;
    }

    [Fact]
    public void LaunchReachesHallAndBagOpens()
    {
        game.LoginToHall();
        Assert.True(game.CityOpen);

        game.Click("HallUI/UI_Citypanel/" + BagButton);
        game.WaitUntil(() => game.Find("HallUI/UI_Bag") != null, 10);
        Assert.NotNull(game.Find("HallUI/UI_Bag").GetComponent<BagView>());
    }

    const string BagButton = "Panel/UIHall/Anchor_LeftBottom/Table/EnterBag";
}
