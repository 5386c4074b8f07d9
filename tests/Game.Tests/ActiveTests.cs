using System.Linq;
using UnityEngine;
using Xunit;

// The activity screens (activity hub, new-player carnival, casino, vitality), each opened from the Hall as a player does.
[Collection("game")]
public class ActiveTests
{
    readonly GameSession game;

    public ActiveTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/Anchor_RightTop/";

    [Fact]
    public void MoneyTreeBuyPaysDiamonds()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond, count = GameSession.BagCount(40001);
        Settle();
        game.Click(City + "TopTable/Active");
        game.WaitUntil(() => game.Find("HallUI/UI_ActivePanel") != null, 10);
        // the open activity's tab shows, a closed one's not
        Assert.NotNull(game.Find("HallUI/UI_ActivePanel/LeftPanel/TagPanel/Tag/MoneyTree"));
        Assert.Null(game.Find("HallUI/UI_ActivePanel/LeftPanel/TagPanel/Tag/Consume"));
        game.Click("HallUI/UI_ActivePanel/LeftPanel/TagPanel/Tag/MoneyTree/Bg");
        const string tree = "HallUI/UI_ActivePanel/RightPanel/ViewPanel/MoneyTree/Grid/0/";
        game.WaitUntil(() => game.Find(tree + "BuyBtn") != null, 5);
        // its page alone shows
        Assert.Equal(new[] { "MoneyTree" }, game.Shown("HallUI/UI_ActivePanel/RightPanel/ViewPanel"));

        game.Click(tree + "BuyBtn");
        game.WaitUntil(() => GameManager.uInfo.diamond == diamond - 100, 10);
        game.ShowsReward(40001);
        Assert.Equal(count + 2, GameSession.BagCount(40001));
        Assert.Null(game.Find(tree + "BuyBtn"));
        Assert.Equal(XMLManager.GetContentDSTplt(6035), game.Find(tree + "Tips").GetComponent<UILabel>().text);
        game.BackToCity();
    }

    [Fact]
    public void SevenDayGiftTakenOnce()
    {
        game.LoginToHall();
        int gold = GameManager.uInfo.gold, count = GameSession.BagCount(40001);
        Settle();
        game.Click(City + "TopTable/NewCarnival");
        const string seven = "HallUI/UI_NewCarnivalPanel/RightPanel/ViewPanel/Seven/Panel/Table";
        ActiveSevenItem day = null;
        game.WaitUntil(() => (day = game.First<ActiveSevenItem>(seven)) != null && day.transform.Find("Btn").gameObject.activeSelf, 10);

        game.Click(day.transform.Find("Btn").gameObject);
        game.WaitUntil(() => day.transform.Find("HasGet").gameObject.activeSelf, 10);
        game.ShowsReward(40001);
        Assert.Equal(gold + 100, GameManager.uInfo.gold);
        Assert.Equal(count + 1, GameSession.BagCount(40001));
        Assert.False(day.transform.Find("Btn").gameObject.activeSelf);
        game.BackToCity();
    }

    [Fact]
    public void LuckyWheelFreeSpinThenPaidSpinTakesTickets()
    {
        game.LoginToHall();
        int count = GameSession.BagCount(40020);
        Settle();
        game.Click(City + "TopTable/Casino");
        const string lucky = "HallUI/UI_CasinoPanel/RightPanel/ViewPanel/Lucky/LeftPanel/";
        game.WaitUntil(() => game.Find(lucky + "Btn") != null, 10);

        game.Click(lucky + "Btn");
        game.WaitUntil(() => GameSession.BagCount(40020) == count + 2, 10);
        game.ClosesReward(40020, 30);
        // the free spin is used: the ticket price shows instead of the free tip
        Assert.Null(game.Find(lucky + "FreeTips"));
        Assert.NotNull(game.Find(lucky + "Btn/Price"));
        // too few tickets for the next spin (10): the ticket shop opens instead; with 10 bought there, a spin takes them and lands
        game.Click(lucky + "Btn");
        game.WaitUntil(() => game.Find("HallUI/UI_BuyLotteryPanel") != null, 5);
        Assert.Equal(count + 2, GameSession.BagCount(40020));
        for (int i = GameManager.uInfo.ticket + 1; i < 10; i++) game.Click("HallUI/UI_BuyLotteryPanel/Add");
        game.Click("HallUI/UI_BuyLotteryPanel/BuyLotteryBtn");
        game.WaitUntil(() => GameManager.uInfo.ticket == 10, 10);
        game.Click(lucky + "Btn");
        game.WaitUntil(() => GameSession.BagCount(40020) == count + 4, 10);
        game.ClosesReward(40020, 30);
        Assert.Equal(0, GameManager.uInfo.ticket);
        Assert.Equal("0", game.Label("HallUI/UI_CasinoPanel/LeftPanel/ScoreEvent/Lottery"));
        game.BackToCity();
    }

    [Fact]
    public void VitalityChestTakenOnce()
    {
        game.LoginToHall();
        int count = GameSession.BagCount(40002);
        if (game.Find(City + "TaskPanel/table/EnterVitality") == null) game.Click(City + "Table/EnterTask");
        game.Click(City + "TaskPanel/table/EnterVitality");
        const string panel = "HallUI/UI_VitalityPanel/";
        game.WaitUntil(() => game.Find(panel + "1/box") != null, 10);

        game.Click(panel + "1/box");
        game.Click(panel + "Reward/Button");
        game.WaitUntil(() => GameManager.vitalityInfo.getAward1 == 1, 10);
        game.ShowsReward(40002);
        Assert.Equal(count + 1, GameSession.BagCount(40002));
        Assert.True(game.Find(panel + "1/get").activeSelf);
        // taken already: the chest says so and sends nothing
        game.Click(panel + "1/box");
        game.Click(panel + "Reward/Button");
        game.FlyText(XMLManager.GetContentDSTplt(1932));
        Assert.Equal(count + 1, GameSession.BagCount(40002));
        game.BackToCity();
    }

    [Fact]
    public void VitalityDailyTaskAndItsChestsOpenTheSuperTier()
    {
        // a new account: its daily task (t_base_task 1001, win a stage) is done by the stages it has won
        game.LoginToHall();
        game.Logout();
        game.LoginToHall();
        const string panel = "HallUI/UI_VitalityPanel/", title = "HallUI/Hallpanel/UIHall/Anchor_Top/UItypeTitle";
        if (game.Find(City + "TaskPanel/table/EnterVitality") == null) game.Click(City + "Table/EnterTask");
        game.Click(City + "TaskPanel/table/EnterVitality");
        VitalityItem task = null;
        game.WaitUntil(() => (task = game.First<VitalityItem>(panel + "ItemList/Table")) != null, 10);
        Assert.Equal("text 2507", game.Label(title));

        // claimed (7000 -> 2000, 2001), its 10 points make 20: each of the five chests (4..20 points) is taken (7002 -> 2003)
        game.Click(task.transform.Find("Button").gameObject);
        game.WaitUntil(() => task.m_finshTag && game.Label(panel + "score") == "text 2506 20", 10);
        game.Click("HallUI/UI_LevelUpPanel/Panel/Button/Mask"); // (its experience levels the new account up)
        game.ClosesReward(40020);
        for (int i = 1; i <= 4; i++)
        {
            game.Click(panel + i + "/box");
            game.Click(panel + "Reward/Button");
            game.WaitUntil(() => game.Find(panel + i + "/get") != null, 10);
            game.ClosesReward(40002);
        }

        // the fifth turns the screen to the super tier (7003 -> 2004): the other daily tasks' points (none here), no chest reached
        game.Click(panel + "5/box");
        game.Click(panel + "Reward/Button");
        game.WaitUntil(() => game.Label(title) == "text 2593", 10);
        game.ClosesReward(40002);
        Assert.Equal("text 2506 0", game.Label(panel + "score"));
        Assert.Null(game.First<VitalityItem>(panel + "ItemList/Table"));
        Assert.Equal(Color.black, game.Find(panel + "5/box").GetComponent<UISprite>().color);
        game.BackToCity();
        game.Logout(); // (a new account for the tests after: this one's chests are taken)
        game.LoginToHall();
    }

    // the Hall's own activity query (sent when the city shows) has come back: a screen's query is not taken for the Hall's
    void Settle() => game.WaitUntil(() => GameManager.instrance.activityReqType == ActivityRequestType.None, 10);
}
