/*
 * Tests that play the bag, equipment and Hall top-bar screens by clicking UI objects at slash
 * paths built from the constants below. Each test logs into the Hall through OpenBagTab, OpenEquip
 * or LoginToHall before it clicks anything. It reads gold, counts or sprites just before an action
 * and then waits until the UI and GameManager.uInfo show those readings moved by the expected
 * amount. Most tests end with Back (the last one with ClosesReward) to leave the screen they
 * opened. The xUnit "game" collection keeps these tests from running in parallel with the other
 * classes that carry the same attribute.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Bag, equipment and the Hall top bar's gold and energy purchases, each opened from the Hall as a player does.
[Collection("game")]
public class BagTests
{
    readonly GameSession game;

    public BagTests(GameSession game)
    {
        this.game = game;
    }

    /// <summary>
    /// Gold is the path of the top bar's gold label, which the tests compare as text with
    /// uInfo.gold plus the amount they expect it to gain.
    /// </summary>
    const string City = "HallUI/UI_Citypanel/Panel/UIHall/", Hall = "HallUI/Hallpanel/UIHall/", Gold = Hall + "Anchor_Top/Table/0_Gold";
    const string Bag = "HallUI/UI_Bag/", Item = Bag + "Panel/ItemMessage/";
    const string Equip = "HallUI/UI_EquipPanel/", EquipTable = Equip + "Panel/SecondPanel/EquipBagPanel/ScrollView/Table";
    const string Attr = Equip + "Panel/SecondPanel/EquipAttribute/", Slot = Equip + "Panel/SecondPanel/EquipHero/Hero/Equip/1";

    [Fact]
    public void BagUseAndSellShowNewCountAndGold()
    {
        OpenBagTab("4", "Gold Pouch");
        // int.Parse throws if the Num label is not a plain number, so the test fails here when the
        // item panel shows anything else.
        int count = int.Parse(game.Label(Item + "Num")), gold = GameManager.uInfo.gold;

        game.Click(Item + "BagGeneral/Use");
        // Using one pouch must lower the shown count by one: for example a count of 5 must read
        // "4" before the limit of 10 runs out.
        game.WaitUntil(() => game.Label(Item + "Num") == (count - 1).ToString(), 10);

        // gold was read before Use, so the later gold + 10 check covers the use and the sale
        // together.
        game.Click(Item + "BagGeneral/Sell");
        // Sell opens the BagItemHandle panel and Handle confirms it; with no Add press one unit
        // goes, so the count falls from count - 1 to count - 2.
        game.Click(Item + "BagItemHandle/Panel/Handle");
        game.WaitUntil(() => game.Label(Item + "Num") == (count - 2).ToString() && game.Label(Gold) == (gold + 10).ToString(), 10);
        game.Back();
    }

    [Fact]
    public void BagSellingWholeStackEmptiesItsTab()
    {
        OpenBagTab("2", "Iron Ore");
        int gold = GameManager.uInfo.gold;
        game.Click(Item + "BagGeneral/Sell");
        // The wait below needs both the item panel to vanish and exactly 30 more gold, so the
        // quantity reached after these two Add presses must be the whole stack.
        game.Click(Item + "BagItemHandle/Panel/Add");
        game.Click(Item + "BagItemHandle/Panel/Add");
        game.Click(Item + "BagItemHandle/Panel/Handle");
        game.WaitUntil(() => game.Find(Item) == null && game.Label(Gold) == (gold + 30).ToString(), 10);
        // With the tab empty, the NoItemTips label must be enabled; Find must return it, or
        // GetComponent is called on null.
        Assert.True(game.Find(Bag + "Panel/NoItemTips").GetComponent<UILabel>().enabled);
        game.Back();
    }

    [Fact]
    public void EquipWearThenUnload()
    {
        OpenEquip();
        // The sword cell's icon is read first so the equipment slot's sprite can be compared with
        // it after wearing.
        string pic = game.Sprite(SwordCell + "/Icon");
        game.Click(SwordCell + "/Collider");
        game.Click(Attr + "Buttons/Weared");
        game.WaitUntil(() => game.Sprite(Slot) == pic, 10);

        // Clicking the worn slot selects the equipped sword, so the same Weared button now takes
        // it off and the slot's sprite must change.
        game.Click(Slot);
        game.Click(Attr + "Buttons/Weared");
        game.WaitUntil(() => game.Sprite(Slot) != pic, 10);
        game.Back();
    }

    [Fact]
    public void EquipStrengthenConsumesMaterial()
    {
        OpenEquip();
        string strengthen = Equip + "Panel/EquipStrengthen/";
        game.Click(SwordCell + "/Collider");
        game.Click(Attr + "Buttons/Strengthen");
        // The strengthen panel counts as open once its level label reads "+0", which also checks
        // that the sword starts unstrengthened.
        game.WaitUntil(() => game.Label(strengthen + "CurName/strengNum") == "+0", 5);
        // Gold is read only after the panel opens, and the wait below needs only a drop of any
        // size, not a set price.
        int gold = GameManager.uInfo.gold;

        game.Click(strengthen + "AddEquipPanel/Table/EquipStrengthenItem/Icon");
        game.Click(strengthen + "StrengthenButton");
        game.WaitUntil(() => game.Label(strengthen + "CurName/strengNum") == "+1" && GameManager.uInfo.gold < gold, 10);
        // The material's icon entry must be gone after strengthening, which shows the material was
        // used up.
        Assert.Null(game.Find(strengthen + "AddEquipPanel/Table/EquipStrengthenItem/Icon"));
        game.Click(strengthen + "CloseBtn");
        game.Back();
    }

    [Fact]
    public void TopBarBuysGoldAndEnergy()
    {
        game.LoginToHall();
        int energy = GameManager.uInfo.enargy;

        // each gold exchange (5009) pays t_base_exchange's row for the day's n-th of 10 (t_base_config exchangeTimes) and closes
        // the panel, past the table's first five rows
        while (GameManager.uInfo.exchangeGoldTimes > 4)
        {
            int left = GameManager.uInfo.exchangeGoldTimes, gold = GameManager.uInfo.gold, diamond = GameManager.uInfo.diamond;
            T_base_exchange_Template row = XMLManager.GetbaseExchangeDSTplt(10 - left + 1);
            game.Click(Hall + "Anchor_Top/Table/0_Gold/AddGold");
            // The panel's times label shows the exchanges left out of 10, taken before this
            // exchange.
            Assert.Equal("text 655 " + left + "/10", game.Label(Hall + "ExchangeGold/Times"));
            Assert.Equal("text 649 " + row.need_diamond + " " + row.get_gold, game.Label(Hall + "ExchangeGold/Diamond/DiamondNum"));
            game.Click(Hall + "ExchangeGold/ExChangeBtn");
            // The panel must already be gone right after the click, before the gold and diamond
            // changes are awaited.
            Assert.Null(game.Find(Hall + "ExchangeGold"));
            // Gold must rise by the row's get_gold and diamonds fall by its need_diamond: with a
            // row of 10 diamonds for 1000 gold, 500 gold and 50 diamonds become 1500 and 40.
            game.WaitUntil(() => game.Label(Gold) == (gold + row.get_gold).ToString() && GameManager.uInfo.diamond == diamond - row.need_diamond, 10);
        }

        game.Click(Hall + "Anchor_Top/Table/2_Dynamic/AddDynamic");
        game.Click(Hall + "SupplementEnergy/SupplementBtn");
        // One energy purchase adds exactly 60; the top bar's energy label must then contain the
        // new value.
        game.WaitUntil(() => GameManager.uInfo.enargy == energy + 60, 10);
        Assert.Contains(energy + 60 + "", game.Label(Hall + "Anchor_Top/Table/2_Dynamic"));
        game.ClosesReward();
    }

    /// <summary>
    /// Opens the bag from the city screen, switches to the tab whose object is named tab, and waits
    /// until the first item's name shows, so later Item paths read that item.
    /// </summary>
    void OpenBagTab(string tab, string firstItem)
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/Table/EnterBag");
        game.WaitUntil(() => game.Find(Bag) != null, 10);
        game.Click(Bag + "Panel/Tag/" + tab);
        game.WaitUntil(() => game.Label(Item + "Name") == firstItem, 5);
    }

    void OpenEquip()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/Table/EnterEquipBag");
        // The wait ends once the equipment table lists an item with id 50001; ?. turns a missing
        // table or a cell without info into null, and == true counts null as not yet.
        game.WaitUntil(() => game.Find(EquipTable)?.GetComponentsInChildren<EquipItem>().Any(e => e.m_equipInfo?.id == 50001) == true, 10);
    }

    // the Iron Sword's cell (god equipment leads the list)
    string SwordCell => EquipTable + "/" + game.Find(EquipTable).GetComponentsInChildren<EquipItem>().First(e => e.m_equipInfo?.id == 50001).name;
}
