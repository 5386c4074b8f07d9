/*
 * Covers the PvE screens reached from the Hall: sweeping a cleared stage from its popup or from
 * the chapter map, and energy regeneration. It also covers the tower sweep, world-tree blessing
 * and harvest, and the gem hang-up reward. OpenStage2 serves the sweep tests: it goes from the
 * battle entry through the chapter map to stage 1-2 and leaves that stage's popup open. Energy,
 * gold, diamonds and bag counts are read before each action and compared afterwards, so the tests
 * rely on fixed costs and rewards. The energy test logs out both before and after so that it works
 * on fresh accounts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The screens around the PvE battle: sweeping a cleared stage, the tower, the world tree, the gem hang-up.
[Collection("game")]
public class PveTests
{
    /// <summary>
    /// Shared across the "game" collection; the tests here depend on its energy and currencies, and
    /// the countdown test replaces its account.
    /// </summary>
    readonly GameSession game;

    public PveTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/";
    const string Map = "HallUI/UI_MapPanel/", Popup = Map + "UI_FBDetail/Panel/", Tower = "HallUI/UI_CopterPanel/Panel/", Tree = "HallUI/UI_WorldTreePanel/Panel/", Gems = "HallUI/UI_GemHangupPanel/Panel/";

    [Fact]
    public void SweepOfThreeStarStageSpendsEnergyAndShowsReward()
    {
        game.LoginToHall();
        // Read before the stage opens, so the sweep's cost of 6 energy and its 100 gold are
        // measured from here.
        int energy = GameManager.uInfo.enargy, gold = GameManager.uInfo.gold;
        OpenStage2();
        // FreeTimes reads like "7/10" and only the part before the slash is kept; after a sweep
        // the label is expected as "6/10". ChallegeTimes is parsed whole.
        int free = int.Parse(game.Label(Popup + "TimesTable/FreeTimes").Split('/')[0]), times = int.Parse(game.Label(Popup + "ChallegeTimes"));
        Assert.Equal("Stage 1-2", game.Label(Popup + "Title"));

        game.Click(Popup + "MoppingupBtn");
        game.WaitUntil(() => game.Find(Popup + "FBSettleAccount") != null, 10);
        // One sweep costs 6 energy, pays 100 gold and one reward item, and lowers the challenge
        // count by one.
        Assert.Equal(energy - 6, GameManager.uInfo.enargy);
        Assert.Equal(gold + 100, GameManager.uInfo.gold);
        Assert.Equal("100", game.Label(Popup + "FBSettleAccount/Gold"));
        MailRewardItem reward = game.Find(Popup + "FBSettleAccount/RewardList").GetComponentsInChildren<MailRewardItem>().First();
        Assert.Equal("1", reward.transform.Find("Num").GetComponent<UILabel>().text);
        Assert.Equal((times - 1).ToString(), game.Label(Popup + "ChallegeTimes"));
        // The free count is awaited rather than asserted at once.
        game.WaitUntil(() => game.Label(Popup + "TimesTable/FreeTimes") == (free - 1) + "/10", 10);

        game.Click(Popup + "FBSettleAccount/CloseBtn");
        Assert.Null(game.Find(Popup + "FBSettleAccount"));
        game.BackToCity();
    }

    [Fact]
    public void ChapterSweepSpendsASweepAndPaysEachThreeStarStage()
    {
        game.LoginToHall();
        int energy = GameManager.uInfo.enargy, items = GameSession.BagCount(40001);
        OpenStage2();
        // The challenge count is read from instanceDic[102] rather than a label, because the popup
        // is closed before the map's sweep.
        int free = int.Parse(game.Label(Popup + "TimesTable/FreeTimes").Split('/')[0]), times = GameManager.instanceDic[102].challengeTimes;
        game.Click(Popup + "CloseBtn");

        // the map's sweep (6013 -> 1010): chapter 1's one three-star stage, 1-2, is swept once for a free sweep
        game.Click(Map + "SweepBtn");
        const string Reward = "HallUI/Hallpanel/UIHall/UI_ShowSweepReward/";
        // Waits until the sweep reward table holds a RewardItemScript with m_showId 40001;
        // comparing with true turns the null from a missing table into false.
        game.WaitUntil(() => game.Find(Reward + "Reward/Plane/Table")?.GetComponentsInChildren<RewardItemScript>().Any(r => r.m_showId == 40001) == true, 10);
        Assert.Equal(energy - 6, GameManager.uInfo.enargy);
        Assert.Equal(items + 1, GameSession.BagCount(40001));
        Assert.Equal(times - 1, GameManager.instanceDic[102].challengeTimes);
        // Closing the reward mask and opening stage 2's node again shows whether the free count
        // dropped.
        game.Click(Reward + "Mask/Mask");
        game.Click(Map + "MapSectionPanel/1_1/tubiao/2/UI_MapNodeBossItem");
        game.WaitUntil(() => game.Label(Popup + "TimesTable/FreeTimes") == (free - 1) + "/10", 10);
        game.Click(Popup + "CloseBtn");
        game.BackToCity();
    }

    [Fact]
    public void SpentEnergyComesBackAtTheEndOfItsCountdown()
    {
        // a new account (full energy) sweeps: 6 spent, its 6-minute countdown starts
        game.LoginToHall();
        game.Logout();
        // The fresh account starts with full energy, so the label can be checked against 100 minus
        // the sweep's 6.
        game.LoginToHall();
        OpenStage2();
        game.Click(Popup + "MoppingupBtn");
        // (its experience levels the new account up)
        game.WaitUntil(() => game.Find(Popup + "FBSettleAccount") != null && game.Find("HallUI/UI_LevelUpPanel") != null, 10);
        game.Click("HallUI/UI_LevelUpPanel/Panel/Button/Mask");
        game.Click(Popup + "FBSettleAccount/CloseBtn");
        game.BackToCity();
        const string energy = "HallUI/Hallpanel/UIHall/Anchor_Top/Table/2_Dynamic";
        // 100 minus 6 gives "94/100".
        Assert.Equal("94/100", game.Label(energy));

        // its end (5022 -> 10, 31) gives one back and starts the next
        game.WaitUntil(() => game.Label(energy) == "95/100", 400);
        // The next countdown has started, so enargyTime is expected just under 360, the 6 minutes
        // of a full countdown.
        Assert.InRange(GameManager.uInfo.enargyTime, 350, 360);
        game.Logout(); // (a new account for the tests after: no countdown running)
        game.LoginToHall();
    }

    [Fact]
    public void TowerSweepPaysDiamondsAndMovesToNextFloor()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond;
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Copter/Bg");
        game.WaitUntil(() => game.Find(Tower) != null, 10);
        // Recommended level 1 before the sweep; the wait after it expects 4.
        Assert.Equal("1", game.Label(Tower + "LeftPanel/RecommendLv"));
        // The attribute reference is kept so the later wait can tell when it has been replaced by
        // the reply to the tower request.
        CopterAttriInfo asked = GameManager.instrance.copterInfo.attribute;

        game.Click(Tower + "RightPanel/Buttons/SweepBtn");
        game.Click(Tower + "RightPanel/mopupTip/Button");
        game.WaitUntil(() => game.Label(Tower + "LeftPanel/RecommendLv") == "4", 10);
        // The confirmed sweep costs exactly 10 diamonds.
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        game.ClosesReward(40001);
        // the sweep asks for the tower again (6650); its reply opens the tower from whatever screen is showing, so it is awaited here
        game.WaitUntil(() => GameManager.instrance.copterInfo.attribute != asked, 10);

        // all floors swept: a second sweep is refused by the screen
        game.Click(Tower + "RightPanel/Buttons/SweepBtn");
        // No mopupTip appears, so the second sweep never reached its prompt.
        Assert.Null(game.Find(Tower + "RightPanel/mopupTip"));
        game.BackToCity();
    }

    [Fact]
    public void WorldTreeBlessRipensAndHarvestGivesMagicStones()
    {
        game.LoginToHall();
        // Magic stones before: the free blessing must not change them, and the harvest must add
        // 100.
        int stones = GameManager.uInfo.magicStone;
        game.Click(City + "Anchor_LeftBottom/Table/EnterGain");
        game.Click(City + "Anchor_LeftBottom/GainPanel/table/EnterUpOtc");
        game.WaitUntil(() => game.Find(Tree) != null, 10);

        // the fruit is not ripe yet: no harvest; the first blessing is free and ripens it
        game.Click(Tree + "RightPanel/Get/Button");
        game.Click(Tree + "RightPanel/Greeting/Button");
        game.WaitUntil(() => UIManager.instance.worldTreeInfo.blessCount == 1, 10);
        Assert.Equal(stones, GameManager.uInfo.magicStone);
        game.Click(Tree + "RightPanel/Get/Button");
        // For example, 20 stones before means StoneNum must read "120".
        game.WaitUntil(() => game.Label(Tree + "StoneNum") == (stones + 100).ToString(), 10);
        game.ClosesReward(40000);
        game.BackToCity();
    }

    [Fact]
    public void GemHangupRewardGoesToBag()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/Table/EnterGain");
        game.Click(City + "Anchor_LeftBottom/GainPanel/table/EnterGemHangup");
        game.WaitUntil(() => game.Find(Gems) != null, 10);
        // Reads like "35/200"; it must not be zero, or the claim below would prove nothing.
        string gathered = game.Label(Gems + "Slider/Num");
        Assert.NotEqual("0/200", gathered);

        game.Click(Gems + "GetBg/GetBtn");
        // After claiming, the slider resets to "0/200".
        game.WaitUntil(() => game.Label(Gems + "Slider/Num") == "0/200", 10);
        // All bag stacks with id 40080 are summed and must equal the gathered amount, "35/200"
        // giving 35, so the bag is expected to hold none before the claim.
        Assert.Equal(gathered.Split('/')[0], GameManager.bagItemDic.Values.Where(b => b.id == 40080).Sum(b => b.num).ToString());
        game.ClosesReward(40080);
        game.BackToCity();
    }

    // the campaign map of chapter 1 and the popup of its stage 2 (a tap on its 3D node)
    void OpenStage2()
    {
        game.Click(City + "Anchor_RightBottom/Table/EnterBattle");
        game.Click("HallUI/UI_CopyPanel/Panel/Left");
        game.WaitUntil(() => game.Find("HallUI/UI_MapPanel_new") != null, 5);
        game.Click("HallUI/UI_MapPanel_new/Panel/Map/List/MapNode_1/Collider");
        string node = Map + "MapSectionPanel/1_1/tubiao/2/UI_MapNodeBossItem";
        game.WaitUntil(() => game.Find(node) != null, 5);
        game.Click(node);
        // MoppingupBtn appearing marks the popup as ready for the callers.
        game.WaitUntil(() => game.Find(Popup + "MoppingupBtn") != null, 10);
    }
}
