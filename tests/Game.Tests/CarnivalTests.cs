using System.Linq;
using UnityEngine;
using Xunit;

// The new-player carnival's tabs (7-day recharge, level-up gifts, 7-day challenge and its shop, cornucopia) and the casino's
// (treasure box, open-box, snatch, its tickets and points shop), opened from the Hall.
[Collection("game")]
public class CarnivalTests
{
    readonly GameSession game;

    public CarnivalTests(GameSession game)
    {
        this.game = game;
    }

    const string Carnival = "HallUI/UI_NewCarnivalPanel/", CarnivalView = Carnival + "RightPanel/ViewPanel/";
    const string Casino = "HallUI/UI_CasinoPanel/", CasinoView = Casino + "RightPanel/ViewPanel/";

    [Fact]
    public void SevenDayRechargeOffersTheRechargeScreen()
    {
        Open(Carnival, "NewCarnival", "SevenCharge");
        // day 1's gift (t_base_activity_seven_recharge 1): 10 diamonds, 100 gold, 1 x 40001
        game.WaitUntil(() => game.Find(CarnivalView + "SevenCharge/gift/Grid")?.GetComponentsInChildren<MailRewardItem>().Length == 3, 5);
        Assert.Equal(new[] { "SevenCharge" }, game.Shown(CarnivalView));

        // nothing recharged: the gift is not reached, the tip offers the recharge screen (unpaid here)
        game.Click(CarnivalView + "SevenCharge/GetBtn");
        game.WaitUntil(() => game.Label("HallUI/UI_TipTwoBtn/TweenScale/Desc") == XMLManager.GetContentDSTplt(1901), 5);
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => game.Find("HallUI/UI_RechargePanel") != null, 10);
        game.BackToCity();
    }

    [Fact]
    public void SevenDayRechargeShowsEachDaysGift()
    {
        Open(Carnival, "NewCarnival", "SevenCharge");
        const string view = CarnivalView + "SevenCharge/";
        // days 2..7 (t_base_activity_seven_recharge 2..7): each day's gift, its diamonds first (10 a day)
        for (int day = 2; day <= 7; day++)
        {
            game.Click(view + "giftBtns/" + day + "/btn");
            game.WaitUntil(() => game.First<MailRewardItem>(view + "gift/Grid")?.transform.Find("Num").GetComponent<UILabel>().text == 10 * day + "", 5);
            Assert.Equal("text 1842 " + day, game.Label(view + "ChargeTitle"));
        }
        game.BackToCity();
    }

    [Fact]
    public void LevelUpGiftTakenThenTheTabCloses()
    {
        Open(Carnival, "NewCarnival", "LevelUp");
        int gold = GameManager.uInfo.gold, diamond = GameManager.uInfo.diamond;
        ActiveLevelUpItem gift = null;
        game.WaitUntil(() => (gift = game.First<ActiveLevelUpItem>(CarnivalView + "LevelUp/ItemList/Grid")) != null, 5);

        // the one gift (level 1: 100 gold, 10 diamonds) is taken; with none left the tab goes, saying so
        game.Click(gift.transform.Find("Button").gameObject);
        game.FlyText(XMLManager.GetContentDSTplt(1438));
        Assert.Equal(gold + 100, GameManager.uInfo.gold);
        Assert.Equal(diamond + 10, GameManager.uInfo.diamond);
        Assert.Null(game.Find(Carnival + "LeftPanel/TagPanel/Tag/LevelUp"));
        game.BackToCity();
    }

    [Fact]
    public void SevenDayChallengeClaimedAndItsSaleBought()
    {
        Open(Carnival, "NewCarnival", "SevenDaysChallege");
        int gold = GameManager.uInfo.gold, items = GameSession.BagCount(40001), sale = GameSession.BagCount(40002);
        const string challenge = CarnivalView + "SevenDaysChallege/";
        SevenChallegeItem row = null;
        game.WaitUntil(() => (row = game.First<SevenChallegeItem>(challenge + "ItemList/Grid")) != null
            && row.transform.Find("Button").gameObject.activeSelf, 5);

        // day 1's challenge is done: its reward (100 gold, 1 x 40001) is taken once, the row then shows it finished
        game.Click(row.transform.Find("Button").gameObject);
        game.WaitUntil(() => !row.transform.Find("Button").gameObject.activeSelf, 10);
        Assert.Equal(gold + 100, GameManager.uInfo.gold);
        Assert.Equal(items + 1, GameSession.BagCount(40001));

        // the shop: day 1's sale (1 x 40002 for 10 diamonds), bought once
        int diamond = GameManager.uInfo.diamond;
        game.Click(challenge + "TitleBg/ShopBtn");
        SevenChallegeShopItem item = null;
        game.WaitUntil(() => (item = game.First<SevenChallegeShopItem>(challenge + "Shop/ItemList/Grid")) != null, 5);
        game.Click(item.transform.Find("Button").gameObject);
        game.WaitUntil(() => item.transform.Find("Button/Label").GetComponent<UILabel>().text == XMLManager.GetContentDSTplt(665), 10);
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        Assert.Equal(sale + 1, GameSession.BagCount(40002));
        game.BackToCity();
    }

    [Fact]
    public void CornucopiaPutInGivesDiamondsBack()
    {
        Open(Carnival, "NewCarnival", "Cornucopia");
        const string bowl = CarnivalView + "Cornucopia/";
        game.WaitUntil(() => game.Find(bowl + "Btn") != null, 5);
        int diamond = GameManager.uInfo.diamond;
        Assert.Equal("100", game.Label(bowl + "Num"));

        // the one put-in: 100 diamonds in, 200 back; the player's line joins the feed and no further put-in is offered
        game.Click(bowl + "Btn");
        game.WaitUntil(() => game.Find(bowl + "Btn") == null && game.Find(bowl + "Tips") != null, 10);
        Assert.Equal(diamond + 100, GameManager.uInfo.diamond);
        game.WaitUntil(() => GameManager.instrance.cornucopiaMsgList.Any(m => m.playerName == GameManager.uInfo.name && m.gainDiamond == 200), 20);
        game.BackToCity();
    }

    [Fact]
    public void TreasureBoxFreeDrawGivesItsPrize()
    {
        Open(Casino, "Casino", "TreasureBox");
        const string box = CasinoView + "TreasureBox/";
        game.WaitUntil(() => game.Label(box + "RightPanel/Slider/Progress") == "0/10", 5);
        int count = GameSession.BagCount(40001);

        // the free draw lands on the one prize (1 x 40001) and counts toward the bonus; the next draw costs a ticket
        game.Click(box + "LeftPanel/Buttons/BuyOneBtn/BuyOneBtn");
        game.WaitUntil(() => game.Label(box + "LeftPanel/Buttons/BuyOneBtn/Diamond") == "1", 30);
        game.ShowsReward(40001);
        Assert.Equal(count + 1, GameSession.BagCount(40001));
        Assert.Equal("1/10", game.Label(box + "RightPanel/Slider/Progress"));
        game.BackToCity();
    }

    [Fact]
    public void TicketBoughtForDiamonds()
    {
        Open(Casino, "Casino", "Lucky");
        int diamond = GameManager.uInfo.diamond, tickets = GameManager.uInfo.ticket;
        BuyTicket();
        game.FlyText(XMLManager.GetContentDSTplt(5445));
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        Assert.Equal((tickets + 1).ToString(), game.Label(Casino + "LeftPanel/ScoreEvent/Lottery"));
        game.BackToCity();
    }

    [Fact]
    public void OpenedBoxPrizeTakenFromTheBackpack()
    {
        Open(Casino, "Casino", "OpenBox");
        if (GameManager.uInfo.ticket < 1) BuyTicket();
        const string open = CasinoView + "OpenBox/";
        OpenBoxBox box = null;
        game.WaitUntil(() => (box = game.First<OpenBoxBox>(open + "FirstPanel/BoxList/Grid")) != null, 5);
        game.Click(box.transform.Find("Btn").gameObject);
        game.WaitUntil(() => game.Find(open + "SecondPanel/TargetBox") != null, 5);

        // opening box 1 takes its ticket; the reel stops on the prize (1 x 40001), which waits in the backpack
        int tickets = GameManager.uInfo.ticket, count = GameSession.BagCount(40001);
        game.Click(open + "SecondPanel/TargetBox/Btn");
        game.WaitUntil(() => game.Find("HallUI/UI_OpenBoxShowReward") != null, 60);
        Assert.Equal(tickets - 1, GameManager.uInfo.ticket);
        Assert.Equal(count, GameSession.BagCount(40001));
        game.Click("HallUI/UI_OpenBoxShowReward/Reward/CloseBtn");

        // taking all from the backpack puts it in the bag
        game.Click(open + "RewardBag");
        game.WaitUntil(() => game.First<OpenBoxRewardItem>(open + "BagPanel/ChangeRewardTable/table") != null, 5);
        game.Click(open + "BagPanel/OneKeyGetBtn");
        game.Click(open + "BagPanel/OneKyGetUI/GetBtn");
        game.WaitUntil(() => game.First<OpenBoxRewardItem>(open + "BagPanel/ChangeRewardTable/table").transform.Find("HasFlag").gameObject.activeSelf, 10);
        game.ShowsReward(40001);
        Assert.Equal(count + 1, GameSession.BagCount(40001));
        game.BackToCity();
    }

    [Fact]
    public void SnatchJoinedWithATicket()
    {
        Open(Casino, "Casino", "Indiana");
        if (GameManager.uInfo.ticket < 1) BuyTicket();
        LuckyShowItem prize = null;
        game.WaitUntil(() => (prize = game.First<LuckyShowItem>(CasinoView + "Indiana/Panel/LuckyUI/LuckyShow/LukyShowTabel")) != null, 5);
        int tickets = GameManager.uInfo.ticket;
        float shares = prize.transform.Find("ExpSlider").GetComponent<UISlider>().value;

        // one share (of 10) of prize 1 for a ticket
        game.Click(prize.transform.Find("SnatchBtn").gameObject);
        game.WaitUntil(() => game.Find(CasinoView + "Indiana/Panel/JoinSnatch") != null, 5);
        game.Click(CasinoView + "Indiana/Panel/JoinSnatch/JoinBtn");
        game.WaitUntil(() => GameManager.uInfo.ticket == tickets - 1, 10);
        Assert.Null(game.Find(CasinoView + "Indiana/Panel/JoinSnatch"));
        game.WaitUntil(() => prize.transform.Find("ExpSlider").GetComponent<UISlider>().value > shares + 0.09f, 5);
        // the player's shares and all shares of the 10
        Assert.Matches(@"^text 5428 [1-9]\d*$", prize.transform.Find("PlayJoinTime").GetComponent<UILabel>().text);
        Assert.Matches(@"^text 5430 \[03FB27\][1-9]\d*\[-\]/10$", prize.transform.Find("JoinTimer").GetComponent<UILabel>().text);
        game.BackToCity();
    }

    [Fact]
    public void PointsShopExchangesPoints()
    {
        Open(Casino, "Casino", "Lucky");
        if (GameManager.uInfo.score < 10) BuyTicket();
        game.WaitUntil(() => GameManager.uInfo.score >= 10, 10);
        game.Click(Casino + "LeftPanel/IntegralShopBtn");
        const string shop = "HallUI/UI_IntegralShopPanel/";
        IntegralShopItem item = null;
        game.WaitUntil(() => (item = game.First<IntegralShopItem>(shop + "Anchro_bottom/IntegralShop/Table")) != null, 10);
        int score = GameManager.uInfo.score, count = GameSession.BagCount(40001);
        Assert.Equal(score.ToString(), game.Label(shop + "Anchor_top/GlorySum"));

        // 1 x 40001 for 10 points
        game.Click(item.transform.Find("BuyBg").gameObject);
        game.WaitUntil(() => game.Label(shop + "Anchor_top/GlorySum") == (score - 10).ToString(), 10);
        game.ShowsReward(40001);
        Assert.Equal(count + 1, GameSession.BagCount(40001));
        game.BackToCity();
    }

    // from the Hall, once its own activity query is back: the carnival or the casino (its city button) with the tab's page
    void Open(string panel, string button, string tab)
    {
        game.LoginToHall();
        game.WaitUntil(() => GameManager.instrance.activityReqType == ActivityRequestType.None, 10);
        game.Click("HallUI/UI_Citypanel/Panel/UIHall/Anchor_RightTop/TopTable/" + button);
        game.WaitUntil(() => game.Find(panel + "LeftPanel/TagPanel/Tag/" + tab) != null, 10);
        game.Click(panel + "LeftPanel/TagPanel/Tag/" + tab + "/Bg");
    }

    // one ticket through the casino's ticket panel (10 diamonds)
    void BuyTicket()
    {
        int tickets = GameManager.uInfo.ticket;
        game.Click(Casino + "LeftPanel/ScoreEvent/OpenLotteryBtn");
        game.WaitUntil(() => game.Find("HallUI/UI_BuyLotteryPanel") != null, 5);
        game.Click("HallUI/UI_BuyLotteryPanel/BuyLotteryBtn");
        game.WaitUntil(() => GameManager.uInfo.ticket == tickets + 1, 10);
    }
}
