using System.Linq;
using UnityEngine;
using Xunit;

// Skill-book recast, god equipment, the equipment codex, gems, ten draws, the benefit shop and the surprise gift, each from the Hall.
[Collection("game")]
public class ItemsTests
{
    readonly GameSession game;

    public ItemsTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/", Hall = "HallUI/Hallpanel/UIHall/";
    const string Bag = "HallUI/UI_Bag/Panel/", Item = Bag + "ItemMessage/";
    const string Equip = "HallUI/UI_EquipPanel/", Attr = Equip + "Panel/SecondPanel/EquipAttribute/", GodUp = Attr + "UI_GodEquipUpStar/Center/";
    const string Shop = "HallUI/UI_ShopPanel/", Lottery = "HallUI/UI_ShopLotteryPanel/ShopLottery/";

    [Fact]
    public void SkillBookRecastTurnsEachBookIntoTheNextHerosBookAndTheLastLeavesTheBag()
    {
        OpenBag("7", "RecoinBook");
        // the recast button puts tab 7 in recast mode: a tapped book gives the 1 point needed, the recast spends it (6304 -> 1305)
        game.Click(Bag + "RecoinBook");
        while (GameSession.BagCount(40101) > 0)
        {
            int books = GameSession.BagCount(40101), next = GameSession.BagCount(40102);
            game.Click(BagCell(40101).transform.Find("Icon").gameObject);
            Assert.Equal("1/1", game.Label(Item + "BagRecoin/Slider/Process"));
            game.Click(Item + "BagRecoin/recoin");
            game.WaitUntil(() => GameSession.BagCount(40102) == next + 1 && game.Label(Item + "BagRecoin/Slider/Process") == "0/1", 10);
            Assert.Equal(books - 1, GameSession.BagCount(40101));
            game.ClosesReward(40102);
        }
        // the last book came back with count 0 (1301): its cell is gone
        Assert.Null(BagCell(40101));
        game.BackToCity();
    }

    [Fact]
    public void GodEquipmentStarsUpStagesUpAndIsResolved()
    {
        game.LoginToHall();
        int essence = GameManager.uInfo.essence, chaos = GameSession.BagCount(283);
        game.Click(City + "Anchor_LeftBottom/Table/EnterEquipBag");
        // god equipment leads the equipment bag; its strengthen button opens the star-up window
        game.WaitUntil(() => game.First<EquipItem>(Equip + "Panel/SecondPanel/EquipBagPanel/ScrollView/Table")?.m_equipInfo?.id == 50003, 10);
        game.Click(Equip + "Panel/SecondPanel/EquipBagPanel/ScrollView/Table/0/Collider");
        game.Click(Attr + "Buttons/Strengthen");
        Assert.Equal("God Blade", game.Label(GodUp + "AttrPanel/Name"));

        // star-up (8106 type 1 -> 1406) takes a chaos stone to star 2; stage-up (type 2 -> 1407) to stage 2, the last form
        game.Click(GodUp + "StarUpPanel/UpStarBtn");
        game.WaitUntil(() => game.Find(GodUp + "AttrPanel/Stars/1") != null && game.Find(GodUp + "StageUpPanel") != null, 10);
        Assert.Equal(chaos - 1, GameSession.BagCount(283));
        game.Click(GodUp + "StageUpPanel/StageUpBtn");
        game.WaitUntil(() => game.Find(GodUp + "MaxLevelTips") != null, 10);
        game.Click(GodUp + "CloseBtn");

        // the relic shop's resolve list holds it; resolving (type 3 -> 1408) gives 1 essence and 1 chaos stone
        game.Back();
        OpenShop("RuinShopTexture");
        const string Relic = Shop + "RightPanel/RightShopInfo/RelicParent/UI_RelicShopPanel/Panel/";
        game.Click(Relic + "Tag/1/Bg");
        game.Click(game.First<RelicItem>(Relic + "View/CompoundPanel/RelicList/Grid").transform.Find("Collider").gameObject);
        Assert.Equal("2", game.Label(Relic + "View/CompoundPanel/RelicInfo/Lv"));
        game.Click(Relic + "View/CompoundPanel/CompoundBtn");
        game.WaitUntil(() => GameManager.uInfo.essence == essence + 1 && game.First<RelicItem>(Relic + "View/CompoundPanel/RelicList/Grid") == null, 10);
        Assert.Equal(chaos, GameSession.BagCount(283));
        game.ClosesReward();
        game.BackToCity();
    }

    [Fact]
    public void EquipCodexListsEachTabsEquipment()
    {
        const string Book = Equip + "UI_EquipBookPanel/Center/";
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/Table/EnterEquipBag");
        game.WaitUntil(() => game.Find(Equip + "Top/EquipBookBtn") != null, 10);
        game.Click(Equip + "Top/EquipBookBtn");
        // tab 1 opens first (the quality-1 equipment); tab 7 lists the god equipment
        game.WaitUntil(() => Names(Book).Contains("Plain Sword"), 5);
        game.Click(Book + "Tag/7");
        Assert.Equal(new[] { "God Blade" }, Names(Book));
        // a tapped item shows in the codex's attribute panel
        game.Click(Book + "Tag/1");
        game.Click(Book + "ItemList/Grid/UI_EquipBookItem#2/Icon");
        Assert.Equal("Plain Armor", game.Label(Book + "EquipAttr/Item/Name"));
        game.BackToCity();
    }

    [Fact]
    public void GemsCombineSinglyWithOneKeyAndSwap()
    {
        OpenBag("6", "OneKeyComStones");
        // tab 6 lists the gems held (bag type 6), each labelled with its t_base_stone level, as the inlay shows it
        game.WaitUntil(() => BagCell(40201) != null, 5);
        BagItem[] cells = game.Find(Bag + "BagList/Table").GetComponentsInChildren<BagItem>();
        Assert.Equal(GameManager.bagItemDic.Values.Where(b => b.type == 6 && b.num > 0).Select(b => b.id).Order(), cells.Select(c => c.m_id).Order());
        Assert.All(cells, c => Assert.Equal("lv " + XMLManager.GetBaseStone(c.m_id).level, c.transform.Find("Icon/Level").GetComponent<UILabel>().text));
        int rubies = GameSession.BagCount(40201), great = GameSession.BagCount(40202), sapphires = GameSession.BagCount(40301), gold = GameManager.uInfo.gold;

        // a single synthesis (8702 -> 3602) of the ruby: 3 rubies and 100 gold for a Great Ruby (t_base_stone_synthesis)
        game.Click(BagCell(40201).transform.Find("Icon").gameObject);
        game.Click(Item + "BagGeneral/Sell");
        game.Click(Item + "StoneSynthesis/Panel/Handle");
        game.WaitUntil(() => GameSession.BagCount(40202) == great + 1, 10);
        Assert.Equal(rubies - 3, GameSession.BagCount(40201));
        Assert.Equal(gold - 100, GameManager.uInfo.gold);
        game.ClosesReward(40202);
        rubies -= 3;

        // one-key synthesis asks its cost (8704 type 1 -> 3604: 100 gold a combine of 3), then combines once confirmed (type 2)
        game.Click(Bag + "OneKeyComStones");
        game.WaitUntil(() => game.Label("GuideManager/UI_StoneCompareTips/TweenScale/NeedGlod") == (rubies / 3 * 100).ToString(), 10);
        game.Click("GuideManager/UI_StoneCompareTips/TweenScale/Btn");
        game.WaitUntil(() => GameSession.BagCount(40202) == great + 1 + rubies / 3, 10);
        Assert.Equal(rubies % 3, GameSession.BagCount(40201));
        game.ClosesReward();

        // a swap (8703 -> 3603) gives a sapphire for the ruby and 10 gold
        game.Click(BagCell(40201).transform.Find("Icon").gameObject);
        game.WaitUntil(() => game.Label(Item + "Name") == "Ruby", 5);
        game.Click(Item + "BagGeneral/Use");
        game.Click("GuideManager/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => GameSession.BagCount(40301) == sapphires + 1, 10);
        Assert.Equal(gold - 100 - rubies / 3 * 100 - 10, GameManager.uInfo.gold);
        game.ClosesReward();
        game.BackToCity();
    }

    [Fact]
    public void GoldTenDrawPaysAndShowsTenRewards()
    {
        game.LoginToHall();
        int gold = GameManager.uInfo.gold, count = GameSession.BagCount(40001);
        game.Click(City + "Anchor_RightTop/Table/EnterLottery");
        game.WaitUntil(() => game.Find(Lottery) != null, 10);
        // the gold ten draw (8003 -> 3003) pays the store reply's 9000 gold
        game.Click(Lottery + "1/Ten/1_10");
        game.WaitUntil(() => GameSession.BagCount(40001) == count + 10, 10);
        Assert.Equal(gold - 9000, GameManager.uInfo.gold);
        game.WaitUntil(() => game.Find("HallUI/UI_ShopReward/Reward/Plane/Table")?.GetComponentsInChildren<RewardItemScript>().Count(r => r.m_showId == 40001) == 10, 10);
        game.BackToCity();
    }

    [Fact]
    public void BenefitShopBuysAnOfferAndRefreshesWhenItEnds()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond;
        OpenShop("BenefitShopTexture");
        ShopBenefitItem offer = null;
        game.WaitUntil(() => (offer = game.First<ShopBenefitItem>(Shop + "RightPanel/Panel/BenefitView/Table")) != null && offer.m_showId != 0, 10);
        int id = offer.m_showId, count = GameSession.BagCount(id);

        // buying (8007 -> 3006) pays 10 diamonds and puts the slot's next offer up
        game.Click(offer.transform.Find("BugBg").gameObject);
        game.WaitUntil(() => GameSession.BagCount(id) == count + 1 && offer.m_showId != id, 10);
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        // once an offer's 30 s are up the client asks for a refresh (8008 -> 3006): the next offer
        int next = offer.m_showId;
        game.WaitUntil(() => offer.m_showId != next, 40);
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        game.ClosesReward();
        game.BackToCity();
    }

    [Fact]
    public void DiamondDrawIsAnnouncedAndOffersTheSurpriseGift()
    {
        const string Surprise = "HallUI/UI_SurprisePanel/";
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond, count = GameSession.BagCount(40002);
        game.Click(City + "Anchor_RightTop/Table/EnterLottery");
        game.WaitUntil(() => game.Find(Lottery) != null, 10);
        // a diamond draw (free here) is announced (2110, the Hall's slow notice) and brings the surprise gift (3008)
        game.Click(Lottery + "2/One/2_1");
        game.WaitUntil(() => GameManager.storeInfo.surpriseOpen && GameManager.m_slowFlyTextObj != null && GameManager.m_slowFlyTextObj.activeInHierarchy
            && GameManager.m_slowFlyTextObj.transform.Find("Text").GetComponent<UILabel>().text == GameManager.uInfo.name + " drew item 40001", 10);
        game.Back();

        // the city shows it once the Hall's popups are closed, as they come up: the first-recharge offer, then the account binding
        ShopSurpriseItem offer = null;
        game.WaitUntil(() =>
        {
            foreach (string close in new[] { "GrowFund/CloseBtn", "BindLoginPanel/TravlerBindPanel/ColoseNotice", "BindLoginPanel/PhoneBindPanel/ColoseNotice" })
                if (game.Find(Hall + close) != null) Shell.Click(Hall + close);
            return (offer = game.First<ShopSurpriseItem>(Surprise + "ScrollView/Table")) != null;
        }, 10);

        // buying (8009 -> 3007) pays 10 diamonds and marks the offer purchased
        game.Click(offer.transform.Find("BugBg").gameObject);
        game.WaitUntil(() => offer.transform.Find("Purchased").gameObject.activeSelf && GameSession.BagCount(40002) == count + 1, 10);
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        game.ClosesReward();
        game.BackToCity();
    }

    // a shop tab, once the shop's opening replies are in (the store, then its free-draw count: 3001 sets it to 1)
    void OpenShop(string tab)
    {
        game.Click(City + "Anchor_RightTop/Table/EnterShop");
        game.WaitUntil(() => game.Find(Shop) != null && GameManager.storeInfo.normalLotteryInfo.times == 1, 10);
        game.Click(Shop + "LeftPanel/TagPanel/Tag/" + tab + "/Bg1");
    }

    // the bag at a tab, once the tab's own button shows
    void OpenBag(string tab, string button)
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/Table/EnterBag");
        game.WaitUntil(() => game.Find(Bag) != null, 10);
        game.Click(Bag + "Tag/" + tab);
        game.WaitUntil(() => game.Find(Bag + button) != null, 5);
    }

    // the bag tab's cell of an item (null when none)
    BagItem BagCell(int id) => game.Find(Bag + "BagList/Table").GetComponentsInChildren<BagItem>().FirstOrDefault(b => b.m_id == id);

    string[] Names(string book) => game.Find(book + "ItemList/Grid").GetComponentsInChildren<EquipBookItem>().Select(i => i.transform.Find("Name").GetComponent<UILabel>().text).ToArray();
}
