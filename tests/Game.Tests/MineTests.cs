/*
 * Exercises the mine, the ladder, gem inlay on equipment and the hero collection through the live
 * UI. Each test asserts both what the screens show and the client data that the replies update,
 * such as GameManager.uInfo, equipList and bag counts. Each one logs into the Hall, records a
 * value before acting and performs the player's clicks. It then polls until the new value arrives
 * and returns to the city, leaving the shared session on the Hall for the next test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The gold mine (from the challenge hub), the ladder screen, gems inlaid in equipment and the hero collection.
[Collection("game")]
public class MineTests
{
    /// <summary>
    /// Shared across the "game" collection, so the currencies and items read here carry over from
    /// earlier tests.
    /// </summary>
    readonly GameSession game;

    public MineTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/", Mine = "HallUI/UI_MinePanel/Panel/", Ladder = "HallUI/UI_LadderPanel/Panel/";
    const string EquipBag = "HallUI/UI_EquipPanel/Panel/SecondPanel/EquipBagPanel/", Attr = "HallUI/UI_EquipPanel/Panel/SecondPanel/EquipAttribute/";

    [Fact]
    public void MineShowsMinesAndExtendsCaptureTime()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Ore/Bg");
        game.WaitUntil(() => game.Find(Mine + "MinePanel/MineTable/1") != null, 10);
        // Mine 0 must belong to the logged-in player; that is why its icon opens MyMineMsg, with
        // the add-time button used below.
        Assert.Equal(GameManager.uInfo.name, game.Label(Mine + "MinePanel/MineTable/0/OwnerName"));

        // Diamonds before extending; the wait expects exactly one spent, for example 50 becoming
        // 49.
        int diamond = GameManager.uInfo.diamond;
        game.Click(Mine + "MinePanel/MineTable/0/Icon");
        game.Click(Mine + "MyMineMsg/AddTimeBtn");
        game.Click(Mine + "AddTimePanel/AddTimeBtn");
        // Both the one-diamond charge and a positive addTime on the player's mine data must be
        // seen in the same poll.
        game.WaitUntil(() => GameManager.uInfo.diamond == diamond - 1 && UIManager.instance.m_playerMineMess.addTime > 0, 10);
        game.Click(Mine + "MinePanel/MineTable/0/Icon");
        Assert.NotNull(game.Find(Mine + "MyMineMsg"));
        // After one extension the message panel still opens but no longer offers AddTimeBtn.
        Assert.Null(game.Find(Mine + "MyMineMsg/AddTimeBtn"));
        game.BackToCity();
    }

    [Fact]
    public void LadderShowsInfoAndRankList()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterLadder");
        game.WaitUntil(() => game.Find(Ladder + "Bottom/Rank/Rank") != null, 10);
        // the player's place (3 at the start, one better after a won ladder battle)
        Assert.Equal(Accounts.PlayerById(GameManager.uInfo.playerId).ladderRank.ToString(), game.Label(Ladder + "Bottom/Rank/Rank"));
        // Expects the challenge count to be full.
        Assert.Equal("5/5", game.Label(Ladder + "Title/ChallegePoint"));

        game.Click(Ladder + "Title/RankBtn");
        LadderRankItem first = null;
        // The assignment inside the predicate keeps the first LadderRankItem found; the
        // null-conditional keeps the wait polling while the grid is not built, instead of
        // throwing.
        game.WaitUntil(() => (first = game.Find(Ladder + "RankPanel/ItemList/Grid")?.GetComponentInChildren<LadderRankItem>()) != null, 10);
        // Player 2 is expected at the top of the rank list.
        Assert.Equal("Player 2", first.transform.Find("PlayerMsg/Name").GetComponent<UILabel>().text);
        game.BackToCity();
    }

    [Fact]
    public void GemInlaidThenTakenOff()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/Table/EnterEquipBag");
        // the Iron Sword (god equipment leads the list)
        EquipItem sword = null;
        // Takes the bag entry whose m_equipInfo id is 50001; m_equipInfo?. skips entries whose
        // info is not yet set, and the wait repeats until one matches.
        game.WaitUntil(() => (sword = game.Find(EquipBag + "ScrollView/Table")?.GetComponentsInChildren<EquipItem>().FirstOrDefault(e => e.m_equipInfo?.id == 50001)) != null, 10);
        game.Click(sword.transform.Find("Collider").gameObject);
        // The selected equipment is captured now, so its uId can be used to check
        // GameManager.equipList after the inlay whatever the screen shows.
        EquipInfo equip = UIManager.instance.selectEquipInfo;
        // Stock of gem 40201: the inlay should take one and taking the stones off should give it
        // back, for example 3, then 2, then 3.
        int gems = GameSession.BagCount(40201);
        game.Click(Attr + "Buttons/MosaiBtn");
        // Picks the first gem in the list; the later assertions expect it to be 40201.
        game.Click(Attr + "MosaicPanel/GemAtt/GemPanel/ScrollViewList/Table/0");
        game.Click(Attr + "MosaicPanel/CloseBtn");
        game.WaitUntil(() => GameManager.equipList[equip.uId].equipStones.Count > 0, 10);
        Assert.Equal(gems - 1, GameSession.BagCount(40201));
        game.Click(sword.transform.Find("Collider").gameObject);
        // Selecting the sword again refreshes the attribute view; slot 1 of its stone icons must
        // show the sprite named "item_" plus the gem's id.
        Assert.Equal("item_40201", game.Find(Attr + "ScrollView/EquipAttrShowPanel/MoscAtt/IconList/1").GetComponent<UISprite>().spriteName);

        game.Click(Attr + "CloseBtn");
        game.Click(EquipBag + "TakeOffStones");
        // Confirms the two-button tip raised by TakeOffStones.
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => GameSession.BagCount(40201) == gems, 10);
        // Beyond the bag count, the equipment's own stone list must be empty.
        Assert.Empty(GameManager.equipList[equip.uId].equipStones);
        game.BackToCity();
    }

    [Fact]
    public void HeroCollectionActivatesEntry()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/Table/EnterHeroBag");
        game.WaitUntil(() => game.Find("HallUI/UI_HeroDetailPanel/HeroMessagePanel/HeroColBtn") != null && GameManager.instrance.m_waitObj == null, 10);
        game.Click("HallUI/UI_HeroDetailPanel/HeroMessagePanel/HeroColBtn");
        const string Col = "HallUI/UI_HeroCollectionPanel/Panel/";
        game.WaitUntil(() => game.Find(Col) != null, 10);
        HeroColItem top = game.Find(Col + "CenterPanel/ScrollView/Top").GetComponent<HeroColItem>();
        // The top collection entry must start as CanActive, so the activation below is a real
        // change of state.
        Assert.Equal(HeroActivityState.CanActive, top.m_activityState);

        int gold = GameManager.uInfo.gold;
        game.Click(Col + "CenterPanel/ScrollView/Top/Icon");
        game.Click(Col + "RightPanel/ItemAttr/ActiveBtn");
        game.WaitUntil(() => top.m_activityState == HeroActivityState.Active, 10);
        // Activation costs exactly 100 gold, and afterwards the total attribute reads 10.
        Assert.Equal(gold - 100, GameManager.uInfo.gold);
        Assert.Equal("10", game.Find(Col).transform.Find("RightPanel/MainAttr/TotalAttrValue").GetComponent<UILabel>().text);
        game.BackToCity();
    }
}
