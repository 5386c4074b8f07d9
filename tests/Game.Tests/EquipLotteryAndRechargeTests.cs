/*
 * Tests for compounding fragments in the bag, selling equipment, the VIP lottery and the
 * first-recharge button, each reached from the Hall. Each one reads bag counts, owned equipment
 * (through Equips) or diamonds first, then clicks, then waits until those values have moved by the
 * expected amount and the screen agrees. Every test ends with BackToCity. The xUnit "game"
 * collection keeps them from running in parallel with the other classes that carry the same
 * attribute.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Compound in the bag, equipment sell, the VIP lottery and the first recharge, each opened from the Hall as a player does.
[Collection("game")]
public class EquipLotteryAndRechargeTests
{
    readonly GameSession game;

    public EquipLotteryAndRechargeTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/", Item = "HallUI/UI_Bag/Panel/ItemMessage/";
    const string EquipBag = "HallUI/UI_EquipPanel/Panel/SecondPanel/EquipBagPanel/ScrollView/Table", Attr = "HallUI/UI_EquipPanel/Panel/SecondPanel/EquipAttribute/";

    [Fact]
    public void CompoundSpendsFragmentsForEquipment()
    {
        game.LoginToHall();
        // fragments counts item 40031 in the bag and armors the owned equipment with id 2, both
        // read before compounding.
        int fragments = GameSession.BagCount(40031), armors = Equips(2);
        game.Click(City + "Anchor_LeftBottom/Table/EnterBag");
        game.WaitUntil(() => game.Find("HallUI/UI_Bag") != null, 10);
        game.Click("HallUI/UI_Bag/Panel/Tag/3");
        // Tab "3" opens with Plain Armor as its first item, so the Compound button below acts on
        // it.
        game.WaitUntil(() => game.Label(Item + "Name") == "Plain Armor", 5);

        game.Click(Item + "BagCompound/Compound");
        // A compound takes 5 fragments and adds one armor: 12 fragments and 1 armor must become 7
        // and 2.
        game.WaitUntil(() => GameSession.BagCount(40031) == fragments - 5 && Equips(2) == armors + 1, 10);
        game.ShowsReward(2);
        game.BackToCity();
    }

    [Fact]
    public void EquipSellRemovesItAndPaysGold()
    {
        game.LoginToHall();
        int gold = GameManager.uInfo.gold, armors = Equips(2);
        game.Click(City + "Anchor_LeftBottom/Table/EnterEquipBag");
        EquipItem armor = null;
        // The assignment inside the lambda keeps the cell it finds for the click below;
        // FirstOrDefault gives null until an armor cell is listed, so the wait goes on until then.
        game.WaitUntil(() => (armor = game.Find(EquipBag)?.GetComponentsInChildren<EquipItem>().FirstOrDefault(e => e.m_equipInfo?.id == 2)) != null, 10);

        game.Click(EquipBag + "/" + armor.name + "/Collider");
        game.Click(Attr + "Buttons/Sell");
        // Selling one armor removes it from equipList and pays exactly 10 gold.
        game.WaitUntil(() => Equips(2) == armors - 1 && GameManager.uInfo.gold == gold + 10, 10);
        // The displayed cells are counted separately from the data, so the list must also drop to
        // armors - 1 entries.
        game.WaitUntil(() => game.Find(EquipBag).GetComponentsInChildren<EquipItem>().Count(e => e.m_equipInfo?.id == 2) == armors - 1, 5);
        game.BackToCity();
    }

    [Fact]
    public void VipLotteryDrawRevealsHeroesAndKeepsWonSlot()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond, count = GameSession.BagCount(40101);
        game.Click(City + "Anchor_RightTop/TopTable/EnterVipLottery");
        const string Vip = "HallUI/UI_VipLotteryPanel/Panel/";
        game.WaitUntil(() => game.Find(Vip + "Anchor_bottom/LotteryBtn/LotteryBtn") != null, 10);
        // The price label reads 100, which matches the 100 diamonds the draw must take below.
        Assert.Equal("100", game.Label(Vip + "Anchor_bottom/LotteryBtn/LotteryBtn/Price"));

        game.Click(Vip + "Anchor_bottom/LotteryBtn/LotteryBtn");
        // One draw costs 100 diamonds and adds one item 40101 to the bag.
        game.WaitUntil(() => GameManager.uInfo.diamond == diamond - 100 && GameSession.BagCount(40101) == count + 1, 10);
        // the six slots reveal a hero each, then all but the won slot (40101: the first of itemStr) fade out
        VipLotteryItem[] slots = game.Find(Vip + "Anchor_bottom/HeroParent").GetComponentsInChildren<VipLotteryItem>();
        // All six must show within a limit of 20, then only one within 30, and that one must be
        // slots[0].
        game.WaitUntil(() => slots.Count(v => v.GetIsShow()) == 6, 20);
        game.WaitUntil(() => slots.Count(v => v.GetIsShow()) == 1, 30);
        Assert.True(slots[0].GetIsShow());
        // (the won slot then turns until it faces front, which a fixed frame time may never meet: the prize panel is not awaited)
        game.BackToCity();
    }

    [Fact]
    public void FirstRechargeBuyOpensRechargeGrantingNothing()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond;
        game.Click(City + "Anchor_RightTop/TopTable/EnterFirstRecharge");
        // The first-recharge entry opens the hall view's grow fund view; the wait ends when it is
        // active in the hierarchy.
        game.WaitUntil(() => UIManager.instance.hallView.m_growFunView.activeInHierarchy, 10);
        game.Click("HallUI/Hallpanel/UIHall/GrowFund/BuyBtn");
        game.WaitUntil(() => game.Find("HallUI/UI_RechargePanel") != null, 10);
        // Buying hides the grow fund view and opens the recharge panel without changing diamonds.
        Assert.False(UIManager.instance.hallView.m_growFunView.activeSelf);
        Assert.Equal(diamond, GameManager.uInfo.diamond);
        game.BackToCity();
        // Nothing was bought, so the first-recharge entry must still be in the city screen after
        // returning.
        Assert.NotNull(game.Find(City + "Anchor_RightTop/TopTable/EnterFirstRecharge"));
    }

    // the count of owned equipment of an id

    static int Equips(int id) => GameManager.equipList.Values.Count(e => e.id == id);
}
