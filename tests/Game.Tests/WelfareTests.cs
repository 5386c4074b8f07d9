using System.Linq;
using UnityEngine;
using Xunit;

// The Welfare panel's tabs, opened from the Hall as a player does.
[Collection("game")]
public class WelfareTests
{
    readonly GameSession game;

    public WelfareTests(GameSession game)
    {
        this.game = game;
    }

    const string Panel = "HallUI/UI_WelfarePanel/";

    [Fact]
    public void FreeEnergyGiftTakenOnceAWindow()
    {
        game.LoginToHall();
        int energy = GameManager.uInfo.enargy, taken = GameManager.uInfo.freeEneygy1 + GameManager.uInfo.freeEneygy2;
        Open();
        game.Click(Panel + "LeftPanel/TagPanel/Tag/5/Bg");
        game.WaitUntil(() => game.Find(Panel + "RightPanel/ViewPanel/5")?.activeInHierarchy == true, 10);
        Assert.Equal(new[] { "5" }, game.Shown(Panel + "RightPanel/ViewPanel"));

        game.Click(Panel + "RightPanel/ViewPanel/5/Button");
        game.WaitUntil(() => GameManager.uInfo.enargy == energy + 10, 10);
        Assert.Contains(energy + 10 + "", game.Label("HallUI/Hallpanel/UIHall/Anchor_Top/Table/2_Dynamic"));
        // the claim marks the day's window it falls in (before or after the event's start hour)
        Assert.Equal(taken + 1, GameManager.uInfo.freeEneygy1 + GameManager.uInfo.freeEneygy2);
        game.ClosesReward();

        // again in the same window: before 18 the client says so itself (claimed, or no window open); from 18 it asks again
        // (showing the prize) and the server refuses it; either way no energy comes
        string[] refused = { XMLManager.GetContentDSTplt(759), XMLManager.GetContentDSTplt(1008), XMLManager.GetBaseErrorCodeDSTplt(3).desc };
        game.Click(Panel + "RightPanel/ViewPanel/5/Button");
        game.FlyText(refused);
        game.Settle();
        if (game.Find("GuideManager/UI_ShowReward") != null) game.ClosesReward();
        Assert.True(GameManager.uInfo.enargy < energy + 20);

        // the window stays claimed at the next login
        game.BackToCity();
        game.Logout();
        game.LoginAgain();
        game.LoginToHall();
        Assert.Equal(taken + 1, GameManager.uInfo.freeEneygy1 + GameManager.uInfo.freeEneygy2);
    }

    [Fact]
    public void GrowthFundBoughtThenLevelRewardTaken()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond;
        Open();
        game.Click(Panel + "LeftPanel/TagPanel/Tag/1/Bg");
        const string fund = Panel + "RightPanel/ViewPanel/1/";
        game.WaitUntil(() => game.Find(fund + "Bottom/BuyBtn")?.activeInHierarchy == true, 10);

        game.Click(fund + "Bottom/BuyBtn");
        game.WaitUntil(() => UIManager.instance.growFundData.status == 1, 10);
        Assert.Equal(diamond - 1, GameManager.uInfo.diamond);
        GrowItem level = game.First<GrowItem>(fund + "Bottom/Table");
        game.Click(Panel + "LeftPanel/TagPanel/Tag/1/Bg");
        game.WaitUntil(() => level.transform.Find("Btn").gameObject.activeSelf, 10);
        game.Click(level.transform.Find("Btn").gameObject);
        game.WaitUntil(() => level.transform.Find("GetFlag").gameObject.activeSelf, 10);
        Assert.Equal(diamond, GameManager.uInfo.diamond);
        game.BackToCity();
    }

    [Fact]
    public void ReadyOnlineRewardTaken()
    {
        game.LoginToHall();
        int gold = GameManager.uInfo.gold, count = GameSession.BagCount(40001);
        Open();
        game.Click(Panel + "LeftPanel/TagPanel/Tag/7/Bg");
        const string online = Panel + "RightPanel/ViewPanel/7/Bottom/";
        game.WaitUntil(() => game.Find(online + "Btn")?.activeInHierarchy == true, 10);
        Assert.Equal(new[] { "7" }, game.Shown(Panel + "RightPanel/ViewPanel")); // one page at a time
        Assert.Equal("1/1", game.Label(online + "Progress/Num"));

        game.Click(online + "Btn");
        game.WaitUntil(() => game.Find(online + "Tips") != null, 10);
        Assert.Equal(gold + 100, GameManager.uInfo.gold);
        Assert.Equal(count + 1, GameSession.BagCount(40001));
        Assert.Null(game.Find(online + "Btn"));
        game.BackToCity();
    }

    [Fact]
    public void MonthCardOpensRechargeThatEndsUnpaid()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond;
        Open();
        game.Click(Panel + "LeftPanel/TagPanel/Tag/3/Bg");
        game.WaitUntil(() => game.Find(Panel + "RightPanel/ViewPanel/3/MonthCard/Button") != null, 10);

        game.Click(Panel + "RightPanel/ViewPanel/3/MonthCard/Button");
        RechargeItem pack = null;
        game.WaitUntil(() => (pack = game.First<RechargeItem>("HallUI/UI_RechargePanel/Panel/RechargePanle/ListPanle/ListTable")) != null, 10);
        game.Click(pack.transform.Find("Bg").gameObject);
        game.FlyText(XMLManager.GetContentDSTplt(1101));
        Assert.Equal(diamond, GameManager.uInfo.diamond);
        game.BackToCity();
    }

    // the welfare panel from the city, once it shows a tab (the first with a red point, or the second)
    void Open()
    {
        game.Click("HallUI/UI_Citypanel/Panel/UIHall/Anchor_RightTop/TopTable/Welfare");
        game.WaitUntil(() => game.Find(Panel + "RightPanel/ViewPanel")?.transform.Cast<Transform>().Any(t => t.gameObject.activeSelf) == true, 10);
    }
}
