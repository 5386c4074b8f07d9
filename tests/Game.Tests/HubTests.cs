using UnityEngine;
using Xunit;

// The activity hub's and the welfare panel's tabs that the stand-in opens, each opened from the Hall as a player does.
[Collection("game")]
public class HubTests
{
    readonly GameSession game;

    public HubTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/Anchor_RightTop/TopTable/", Hall = "HallUI/Hallpanel/UIHall/";
    const string Active = "HallUI/UI_ActivePanel/", Welfare = "HallUI/UI_WelfarePanel/", Recharge = "HallUI/UI_RechargePanel";

    [Fact]
    public void HalfPriceChestTakenOnce()
    {
        string view = Open(Active, "Active", "HalfPrice");
        int count = GameSession.BagCount(40001);

        // 10 points reach chest 1 (DailyHalfScore 10): its reward (5131 -> 139) is taken once
        game.Click(view + "1/box");
        game.Click(view + "Reward/Button");
        game.WaitUntil(() => game.Find(view + "1/get") != null, 10);
        Assert.Equal(count + 1, GameSession.BagCount(40001));
        game.Click(view + "1/box");
        game.Click(view + "Reward/Button");
        game.FlyText(XMLManager.GetContentDSTplt(1932));
        Assert.Equal(count + 1, GameSession.BagCount(40001));
        game.BackToCity();
    }

    [Fact]
    public void HalfPriceListsItsTask()
    {
        string view = Open(Active, "Active", "HalfPrice");

        // the player's points, and the half-price task (t_base_config HalfPriceTask 1001, a daily task) with its progress
        Assert.Equal("text 1928 10", game.Label(view + "score"));
        HalfPriceItem task = game.First<HalfPriceItem>(view + "ItemList/Grid");
        Assert.Equal(1001, task.m_taskInfo.taskId);
        Assert.Equal("( 1/1 )", task.transform.Find("FinishTimes").GetComponent<UILabel>().text);
        game.BackToCity();
    }

    [Fact]
    public void DiscountStoreSellsAGoodOnce()
    {
        string view = Open(Active, "Active", "Discount");
        DiscountItem good = null;
        game.WaitUntil(() => (good = game.First<DiscountItem>(view + "Panel/Table")) != null, 10);
        int diamond = GameManager.uInfo.diamond, count = GameSession.BagCount(40001);

        // the best saving first: 40001 for 10 diamonds (5113 -> 114), then sold out
        Assert.Equal("10", good.transform.Find("Price").GetComponent<UILabel>().text);
        game.Click(good.transform.Find("Btn").gameObject);
        game.WaitUntil(() => good.transform.Find("SellAll").gameObject.activeSelf, 10);
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        Assert.Equal(count + 1, GameSession.BagCount(40001));
        game.Click(good.transform.Find("Btn").gameObject);
        game.FlyText(XMLManager.GetContentDSTplt(938));
        game.BackToCity();
    }

    [Fact]
    public void DaysRechargeTodayLeadsToRecharge()
    {
        string view = Open(Active, "Active", "DaysRecharge");
        DailyRechargeItem today = null;
        game.WaitUntil(() => (today = game.First<DailyRechargeItem>(view + "Panel/Table")) != null, 10);

        // nothing recharged: the gift cannot be taken, and today's row goes to the recharge screen
        game.Click(view + "Gif/GifIcon");
        game.Click(view + "Gift/Btn");
        game.FlyText(XMLManager.GetContentDSTplt(1342));
        Assert.Equal(XMLManager.GetContentDSTplt(1060), today.transform.Find("Btn/Label").GetComponent<UILabel>().text);
        game.Click(today.transform.Find("Btn").gameObject);
        game.WaitUntil(() => game.Find(Recharge) != null, 10);
        game.BackToCity();
    }

    [Fact]
    public void ChargeRankListsItsRewards()
    {
        string view = Open(Active, "Active", "ChargeRank");

        // the ranking (5150 -> 150) is open: its reward rows (t_base_rankaward type 9) show, the tab stays
        game.WaitUntil(() => game.First<ConsumeRankRewardItem>(view + "RewardList/Table") != null, 10);
        Assert.NotNull(game.Find(Active + "LeftPanel/TagPanel/Tag/ChargeRank"));
        game.BackToCity();
    }

    [Fact]
    public void ConsumeRankCountsTheDiamondsSpent()
    {
        Open(Active, "Active", "ConsumeRank");
        game.Settle();
        int spent = UIManager.instance.chargeConsumeRankList.myScore, gold = GameManager.uInfo.gold, diamond = GameManager.uInfo.diamond;
        game.BackToCity();
        // diamonds spent on gold (the day's n-th exchange costs 10 n)
        game.Click(Hall + "Anchor_Top/Table/0_Gold/AddGold");
        game.Click(Hall + "ExchangeGold/ExChangeBtn");
        game.WaitUntil(() => GameManager.uInfo.gold > gold, 10);
        spent += diamond - GameManager.uInfo.diamond;

        // the consumption ranking (5150 -> 150) counts them; 10 spent (ChargeConsumeRankNeedDiamond) rank the player first
        string view = Open(Active, "Active", "ConsumeRank");
        game.WaitUntil(() => game.Label(view + "MyCharge") == "text 2551 " + spent, 10);
        Assert.Equal("text 2544 1", game.Label(view + "MyRank"));
        Assert.Equal("text 2542 10", game.Label(view + "LeastTip"));
        Assert.Matches(@"^text 1647 [56] \d+ \d+$", game.Label(view + "Time"));
        ConsumeRankInfoItem row = game.First<ConsumeRankInfoItem>(view + "InfoList/Table");
        Assert.Equal(GameManager.uInfo.name, row.transform.Find("Name").GetComponent<UILabel>().text);
        Assert.Equal(spent + "", row.transform.Find("Diamond").GetComponent<UILabel>().text);
        game.BackToCity();
    }

    [Fact]
    public void NewConsumeRewardTakenAfterSpending()
    {
        // 10 diamonds spent on gold reach the new-consume reward
        game.LoginToHall();
        int count = GameSession.BagCount(40001), gold = GameManager.uInfo.gold;
        game.Click(Hall + "Anchor_Top/Table/0_Gold/AddGold");
        game.Click(Hall + "ExchangeGold/ExChangeBtn");
        game.WaitUntil(() => GameManager.uInfo.gold > gold, 10);
        string view = Open(Active, "Active", "NewConsume");
        Assert.EndsWith("/10", game.Label(view + "UI_Reward_Panel/UI_Progress/Label"));
        Assert.Equal("text 7005 10 " + XMLManager.GetBaseItemSDTplt(40001).name, game.Label(view + "UI_Reward_Panel/UI_Reward_Content"));

        // taken (5151 -> 156) once: the button says so
        game.Click(view + "UI_Reward_Panel/UI_Get_Btn");
        game.WaitUntil(() => GameSession.BagCount(40001) == count + 1, 10);
        game.WaitUntil(() => game.Label(view + "UI_Reward_Panel/UI_Get_Btn/Title") == XMLManager.GetContentDSTplt(772), 5);
        game.Click(view + "UI_Reward_Panel/UI_Get_Btn");
        game.FlyText(XMLManager.GetContentDSTplt(7007));
        game.BackToCity();
    }

    [Fact]
    public void SoulStoneExchangedOnce()
    {
        string view = Open(Active, "Active", "SoulStoneExchange");
        SoulStoneExchangeItem row = null;
        game.WaitUntil(() => (row = game.First<SoulStoneExchangeItem>(view + "Grid")) != null, 10);
        int from = GameSession.BagCount(40001), to = GameSession.BagCount(40002);

        // 1 x 40001 for 1 x 40002 (5124 -> 130); its one time used, the button goes
        game.Click(row.transform.Find("Button").gameObject);
        game.WaitUntil(() => GameSession.BagCount(40002) == to + 1, 10);
        Assert.Equal(from - 1, GameSession.BagCount(40001));
        game.WaitUntil(() => !row.transform.Find("Button").gameObject.activeSelf, 5);
        // its time left (6 days from the activity data)
        Assert.Matches(@"^text 1336 [56] \d+ -?\d+$", game.Label(view + "Title/Time"));
        game.BackToCity();
    }

    [Fact]
    public void RecycleRechargeShowsTheNextTier()
    {
        string view = Open(Active, "Active", "RecycleRecharge");

        // nothing recharged: 100 more diamonds to the tier's rewards; its button goes to the recharge screen
        game.WaitUntil(() => game.Label(view + "Num") == "[i]100[/i]", 10);
        Assert.NotNull(game.First<MailRewardItem>(view + "Table"));
        game.Click(view + "Btn");
        game.WaitUntil(() => game.Find(Recharge) != null, 10);
        game.BackToCity();
    }

    [Fact]
    public void GiftPacksListTheRebateTiers()
    {
        string view = Open(Active, "Active", "Recharge");

        // the rebate tier (100 diamonds to recharge) as a pack; its button goes to the recharge screen
        GiftpacksItem pack = null;
        game.WaitUntil(() => (pack = game.First<GiftpacksItem>(view + "Panel/Table")) != null, 10);
        Assert.Equal("100", pack.transform.Find("Demand").GetComponent<UILabel>().text);
        game.Click(view + "Btn");
        game.WaitUntil(() => game.Find(Recharge) != null, 10);
        game.BackToCity();
    }

    [Fact]
    public void LifeMemberShowsTiersAndLeadsToRecharge()
    {
        string view = Open(Welfare, "Welfare", "0");

        // the login reply's tiers (VIP 1..3, 10..30 diamonds a day); VIP 0 sees the first one's gift and the recharge button
        game.WaitUntil(() => game.Label(view + "1/lv") == "VIP1", 10);
        Assert.Equal("30", game.Label(view + "3/GameObject/diamond"));
        Assert.Equal("110", game.Label(view + "Tip1/Value"));
        game.Click(view + "EnjoyBtn");
        game.WaitUntil(() => game.Find(Recharge) != null, 10);
        game.BackToCity();
    }

    [Fact]
    public void DailyDoubleGoesToTheDaysPlay()
    {
        string view = Open(Welfare, "Welfare", "4");

        // Friday's double (t_base_activity_double 5) is the tower's: Go opens it
        game.Click(view + "week/5");
        game.Click(view + "Button");
        game.WaitUntil(() => game.Find("HallUI/UI_CopterPanel") != null, 10);
        game.BackToCity();
    }

    [Fact]
    public void SuperCornucopiaTurnsDiamondsOnce()
    {
        string view = Open(Welfare, "Welfare", "9");
        int diamond = GameManager.uInfo.diamond;

        // its one tier (5134 -> 117): 10 diamonds in, 12 out; then nothing more to put in
        Assert.Equal("10", game.Label(view + "Num"));
        game.Click(view + "Btn");
        game.WaitUntil(() => game.Find(view + "Tips") != null, 10);
        game.WaitUntil(() => GameManager.uInfo.diamond == diamond + 2, 10);
        Assert.Null(game.Find(view + "Btn"));
        game.BackToCity();
    }

    [Fact]
    public void DailyLotteryDrawFillsTheChosenReward()
    {
        string view = Open(Welfare, "Welfare", "10");
        int diamond = GameManager.uInfo.diamond, count = GameSession.BagCount(40001);
        game.WaitUntil(() => game.Label(view + "CoseDiamondStart") == "text 2604 10", 5);

        // no reward chosen: drawing is refused
        game.Click(view + "StartBtn");
        game.FlyText(XMLManager.GetContentDSTplt(2620));
        // choose 40001 (5154 -> 159), draw once for 10 diamonds (5152 -> 157): the bar is full, the reward is taken (5153 -> 158)
        game.Click(view + "NullOBj/NullIcon");
        DailyLotteryItem item = null;
        game.WaitUntil(() => (item = game.First<DailyLotteryItem>(view + "Mask/view/Table")) != null, 5);
        game.Click(item.transform.Find("Icon").gameObject);
        game.Click(view + "Mask/confirmBtn");
        game.WaitUntil(() => game.Find(view + "Reward") != null, 10);
        game.Click(view + "StartBtn");
        game.WaitUntil(() => game.Label(view + "Slider/Num") == "1/1", 10);
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        game.Click(view + "GetBg/GetBtn");
        game.WaitUntil(() => GameSession.BagCount(40001) == count + 1, 10);
        game.ClosesReward(40001);

        // a new round: its start (still reading "continue") with no reward chosen is refused and costs nothing
        Assert.Equal(XMLManager.GetContentDSTplt(2612), game.Label(view + "StartBtn/Label"));
        game.Click(view + "StartBtn");
        game.WaitUntil(() => game.Label(view + "StartBtn/Label") == XMLManager.GetContentDSTplt(2602), 10);
        game.Settle();
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        game.BackToCity();
    }

    // opens a panel from the city (once the Hall's own activity query is back) and one of its tabs; the tab's view path
    string Open(string panel, string button, string tag)
    {
        game.LoginToHall();
        game.WaitUntil(() => GameManager.instrance.activityReqType == ActivityRequestType.None, 10);
        game.Click(City + button);
        game.WaitUntil(() => game.Find(panel + "LeftPanel/TagPanel/Tag/" + tag) != null, 10);
        game.Click(panel + "LeftPanel/TagPanel/Tag/" + tag + "/Bg");
        game.WaitUntil(() => game.Find(panel + "RightPanel/ViewPanel/" + tag) != null, 10);
        return panel + "RightPanel/ViewPanel/" + tag + "/";
    }
}
