using System.Linq;
using UnityEngine;
using Xunit;

// Shop, lottery, recharge, tasks and daily check-in, each opened from the Hall as a player does.
[Collection("game")]
public class ShopTests
{
    readonly GameSession game;

    public ShopTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/";

    [Fact]
    public void ShopBuyPaysGoldAndFillsBag()
    {
        game.LoginToHall();
        int gold = GameManager.uInfo.gold, count = GameSession.BagCount(40001);
        game.Click(City + "Anchor_RightTop/Table/EnterShop");
        game.WaitUntil(() => game.Find("HallUI/UI_ShopPanel") != null, 10);
        game.Click("HallUI/UI_ShopPanel/LeftPanel/TagPanel/Tag/ReputationTexture/Bg1");
        ShopGoldItem item = null;
        game.WaitUntil(() => (item = game.First<ShopGoldItem>("HallUI/UI_ShopPanel/RightPanel/Panel/ScrollView/Table")) != null, 10);

        game.Click(item.transform.Find("BuyBg").gameObject);
        game.WaitUntil(() => item.transform.Find("Times").GetComponent<UILabel>().text == "4", 10);
        Assert.Equal(gold - 100, GameManager.uInfo.gold);
        Assert.Equal(count + 1, GameSession.BagCount(40001));
        // the reward panel shows its cells one after another (each cell's clip event shows the next) and closes on a tap once the last is shown
        game.ClosesReward(40001);
        game.BackToCity();
    }

    [Fact]
    public void DiamondShopBuyPaysDiamonds()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond, count = GameSession.BagCount(1);
        game.Click(City + "Anchor_RightTop/Table/EnterShop");
        game.WaitUntil(() => game.Find("HallUI/UI_ShopPanel") != null, 10);
        game.Click("HallUI/UI_ShopPanel/LeftPanel/TagPanel/Tag/DiamondTexture/Bg1");
        ShopDiamondItem item = null;
        game.WaitUntil(() => (item = game.First<ShopDiamondItem>("HallUI/UI_ShopPanel/RightPanel/Panel/ScrollView/Table")) != null, 10);

        game.Click(item.transform.Find("BugBg").gameObject);
        game.WaitUntil(() => GameSession.BagCount(1) == count + 1, 10);
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        game.ShowsReward(1);
        game.BackToCity();
    }

    [Fact]
    public void LotteryDrawShowsReward()
    {
        game.LoginToHall();
        int count = GameSession.BagCount(40001);
        game.Click(City + "Anchor_RightTop/Table/EnterLottery");
        game.WaitUntil(() => game.Find("HallUI/UI_ShopLotteryPanel") != null, 10);

        game.Click("HallUI/UI_ShopLotteryPanel/ShopLottery/1/One/1_1");
        game.WaitUntil(() => GameSession.BagCount(40001) == count + 1, 10);
        RewardItemScript reward = null;
        game.WaitUntil(() => (reward = game.First<RewardItemScript>("HallUI/UI_ShopReward/Reward/Plane/Table")) != null, 10);
        Assert.Equal(40001, reward.m_showId);
        game.BackToCity();
    }

    [Fact]
    public void RechargeEndsUnpaid()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond;
        game.Click("HallUI/Hallpanel/UIHall/Anchor_Top/Table/1_Diamond/AddDiamond");
        game.WaitUntil(() => game.Find("HallUI/UI_RechargePanel") != null, 10);
        RechargeItem pack = game.First<RechargeItem>("HallUI/UI_RechargePanel/Panel/RechargePanle/ListPanle/ListTable");
        Assert.NotNull(pack);

        game.Click(pack.transform.Find("Bg").gameObject);
        string unpaid = XMLManager.GetContentDSTplt(1101);
        game.WaitUntil(() => GameManager.m_flyTextObj != null && GameManager.m_flyTextObj.activeInHierarchy
            && GameManager.m_flyTextObj.transform.Find("Text").GetComponent<UILabel>().text == unpaid, 10);
        game.Wait(1);
        Assert.Equal(diamond, GameManager.uInfo.diamond);
        game.BackToCity();
    }

    [Fact]
    public void TaskClaimShowsReward()
    {
        game.LoginToHall();
        int count = GameSession.BagCount(40020);
        game.Click(City + "Anchor_RightTop/Table/EnterTask");
        game.Click(City + "Anchor_RightTop/TaskPanel/table/EnterTask");
        game.WaitUntil(() => game.Find("HallUI/UI_TaskPanel") != null, 10);
        TaskItem task = null;
        game.WaitUntil(() => (task = game.First<TaskItem>("HallUI/UI_TaskPanel/Panel/ItemList/Grid")) != null, 5);

        game.Click(task.transform.Find("Button").gameObject);
        game.WaitUntil(() => GameSession.BagCount(40020) == count + 1, 10);
        game.ShowsReward(40020);
        Assert.Null(game.First<TaskItem>("HallUI/UI_TaskPanel/Panel/ItemList/Grid"));
        game.BackToCity();
    }

    [Fact]
    public void CheckInSignsOnce()
    {
        game.LoginToHall();
        int count = GameSession.BagCount(1);
        game.Click(City + "Anchor_RightTop/TopTable/Welfare");
        game.WaitUntil(() => game.Find("HallUI/UI_WelfarePanel/RightPanel/ViewPanel/2") != null, 10);
        CheckInItem day = game.First<CheckInItem>("HallUI/UI_WelfarePanel/RightPanel/ViewPanel/2/Table");
        Assert.Equal(0, GameManager.uInfo.signDate);

        game.Click(day.transform.Find("Icon").gameObject);
        game.WaitUntil(() => GameManager.uInfo.signDate == 1, 10);
        game.ShowsReward(1);
        Assert.Equal(count + 1, GameSession.BagCount(1));
        game.BackToCity();
    }
}
