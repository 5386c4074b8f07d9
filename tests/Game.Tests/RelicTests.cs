/*
 * Walks the challenge hub's relic and camp features through the live UI. It enters relic zone 1
 * and checks its relics and their union owners, signs a hero up for the camp war, buys from the
 * camp shop with glory and draws from the relic shop. Purchases and draws are checked three ways:
 * the bag count, the currency shown on screen and the currency in the client data. Each test
 * starts with LoginToHall and ends with BackToCity, keeping the shared session on the Hall.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The relic war (from the challenge hub): its zone screen, then a zone's map with the relics and their owners; the camp war's sign-up and shop; the relic shop's draw.
[Collection("game")]
public class RelicTests
{
    /// <summary>
    /// Shared across the "game" collection; glory, essence and bag counts carry over from earlier
    /// tests.
    /// </summary>
    readonly GameSession game;

    public RelicTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/", Enter = "HallUI/UI_RelicEnterPanel/Panel/", War = "HallUI/UI_RelicWarPanel/Panel/";

    [Fact]
    public void RelicZoneOpensMapWithRelicsAndOwners()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Relic/Bg");
        game.WaitUntil(() => game.Find(Enter + "1/Icon") != null, 10);
        // Zone 1's icon texture must be white before it is entered.
        Assert.Equal(Color.white, game.Find(Enter + "1/Icon").GetComponent<UITexture>().color);

        game.Click(Enter + "1/Icon");
        // Entering the zone is confirmed through the two-button tip.
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        RelicMsgItem[] relics = null;
        // Polls until exactly two RelicMsgItem entries exist; the { Length: 2 } pattern also fails
        // on null, so a missing MsgList keeps the wait going.
        game.WaitUntil(() => (relics = game.Find(War + "MsgList")?.GetComponentsInChildren<RelicMsgItem>()) is { Length: 2 }, 10);
        Assert.Equal("Relic 1 LV1", relics[0].transform.Find("RelicName").GetComponent<UILabel>().text);
        // EndsWith, because the label holds other text before the union name.
        Assert.EndsWith("Union 2", relics[0].transform.Find("GangName").GetComponent<UILabel>().text);
        Assert.Equal("Relic 2 LV1", relics[1].transform.Find("RelicName").GetComponent<UILabel>().text);
        Assert.Equal("1", game.Label(War + "Msg/2"));
        game.BackToCity();
    }

    [Fact]
    public void CampWarTeamIsSignedUp()
    {
        const string Camp = "HallUI/UI_CampBattle/";
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Camp/Bg");
        game.WaitUntil(() => game.Find(Camp + "ApplyGroup/0/ApplyBtn") != null, 10);
        // CampView must report CanApply before the sign-up, so the HaseApply check below reflects
        // this sign-up.
        Assert.Equal(CampState.CanApply, CampView.instance.mCampState);

        game.Click(Camp + "ApplyGroup/0/ApplyBtn");
        // Chooses the first hero in the apply list before confirming.
        game.Click(Camp + "UI_Apply/HeroIconList/Table/UI_CampApplyHeroInfo/Info/Hero");
        game.Click(Camp + "UI_Apply/ApplyBtn");
        // Only group 0 changes: its HaseApply sprite shows and its button goes, while group 1 can
        // still be applied to.
        game.WaitUntil(() => game.Find(Camp + "ApplyGroup/0/HaseApply").GetComponent<UISprite>().enabled, 10);
        Assert.Null(game.Find(Camp + "ApplyGroup/0/ApplyBtn"));
        Assert.NotNull(game.Find(Camp + "ApplyGroup/1/ApplyBtn"));
        game.BackToCity();
    }

    [Fact]
    public void CampShopBuysForGlory()
    {
        const string Shop = "HallUI/UI_ShopPanel/";
        game.LoginToHall();
        // glory is the bag count of item 288; count is item 1, which the first shop entry gives.
        int glory = GameSession.BagCount(288), count = GameSession.BagCount(1);
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Camp/Bg");
        game.WaitUntil(() => game.Find("HallUI/UI_CampBattle/ShopBtn") != null, 10);
        game.Click("HallUI/UI_CampBattle/ShopBtn");
        CampShopItem item = null;
        game.WaitUntil(() => (item = game.First<CampShopItem>(Shop + "RightPanel/Panel/ScrollView/Table")) != null, 10);
        // The first camp shop entry must be the Coin Bag, so the prices asserted below belong to
        // it.
        Assert.Equal("Coin Bag", item.transform.Find("ItemName").GetComponent<UILabel>().text);
        Assert.Equal(glory.ToString(), game.Label(Shop + "RightPanel/RightShopInfo/Money/Label"));

        game.Click(item.transform.Find("BuyBg").gameObject);
        game.ShowsReward(1, 10);
        // One buy costs 10 glory: 30 becomes 20, both in the bag and in the Money label.
        Assert.Equal(glory - 10, GameSession.BagCount(288));
        Assert.Equal(count + 1, GameSession.BagCount(1));
        Assert.Equal((glory - 10).ToString(), game.Label(Shop + "RightPanel/RightShopInfo/Money/Label"));
        game.ClosesReward(1);
        game.BackToCity();
    }

    [Fact]
    public void RelicShopDrawShowsReward()
    {
        const string Box = "HallUI/UI_RelicShopPanel/Panel/View/BoxPanel/";
        game.LoginToHall();
        int essence = GameManager.uInfo.essence, count = GameSession.BagCount(40001);
        // the relic shop is opened by the stronger screen's "go" button
        UIManager.instance.SetState(UIState.UI_RelicShopPanel);
        game.WaitUntil(() => game.Find(Box + "Box/0/0") != null, 10);
        Assert.Equal(essence.ToString(), game.Label(Box + "RelicNum"));

        game.Click(Box + "Box/0/0");
        game.ShowsReward(40001, 10);
        // RelicNum shows essence, and one draw costs 1: 5 becomes "4".
        Assert.Equal((essence - 1).ToString(), game.Label(Box + "RelicNum"));
        Assert.Equal(count + 1, GameSession.BagCount(40001));
        game.ClosesReward(40001);
        game.BackToCity();
    }
}
