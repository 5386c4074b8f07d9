using System.Linq;
using UnityEngine;
using Xunit;

// War soul, the "get stronger" guide and recruiting, each opened from the Hall as a player does.
[Collection("game")]
public class SoulTests
{
    readonly GameSession game;

    public SoulTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/";
    const string Soul = "HallUI/UI_SoulMarkPanle/Panel/";
    const string Welfare = "HallUI/UI_WelfarePanel/", Recruit = Welfare + "RightPanel/ViewPanel/6/";
    const string Stronger = "HallUI/UI_StrongerPanel/Panel/";

    [Fact]
    public void SoulPanelClaimsTheDaysSoulPoints()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/Table/EnterSoulMuse");
        game.WaitUntil(() => game.Find(Soul) != null, 5);
        Assert.Equal("1", game.Label(Soul + "GetSoulPowerUI/Soul/Num"));

        // the free claim (5300 -> 146, 145) adds the points and leaves nothing more to claim today
        int before = GameManager.uInfo.soulPoint;
        game.Click(Soul + "GetSoulPowerUI/SelectSoul/Table/0/GetBtn");
        game.WaitUntil(() => GameManager.uInfo.soulPoint == before + 1 && game.Label(Soul + "GetSoulPowerUI/Soul/Num") == "0", 5);
        game.ClosesReward();

        // a second claim the same day is refused by the client with its tip
        game.Click(Soul + "GetSoulPowerUI/SelectSoul/Table/0/GetBtn");
        game.FlyText("text 5409");
        Assert.Equal(before + 1, GameManager.uInfo.soulPoint);
        game.BackToCity();
    }

    [Fact]
    public void StrongerGuideListsItsRowsAndGoOpensTheTarget()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightTop/TopTable/EnterStronger");
        game.WaitUntil(() => StrongerRow("title 2") != null, 5);

        // the bag row (t_base_bestrong 2, change_type PacketUI) jumps to the bag
        game.Click(StrongerRow("title 2").Find("goButton").gameObject);
        game.WaitUntil(() => game.Find("HallUI/UI_Bag") != null, 5);
        Assert.Null(game.Find("HallUI/UI_StrongerPanel"));
        game.BackToCity();
    }

    [Fact]
    public void RecruitSendsTheSearchedPlayerARecruit()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightTop/TopTable/Welfare");
        game.WaitUntil(() => game.Find(Welfare + "RightPanel/ViewPanel/2") != null, 10);
        game.Click(Welfare + "LeftPanel/TagPanel/Tag/6/Bg");
        game.WaitUntil(() => game.Find(Recruit + "Send")?.activeInHierarchy == true, 10);

        // search (7154 -> 2154) shows the player; sending (7157 -> 2159) makes us a recruiter: the search gives way to the name
        game.Type(Recruit + "Input", "20002");
        game.Click(Recruit + "Send");
        game.WaitUntil(() => game.Label(Recruit + "PlayerMsg/HeroName") == "Player 20002", 5);
        game.Click(Recruit + "PlayerMsg/Button");
        game.WaitUntil(() => game.Find(Recruit + "Send") == null && game.Find(Recruit + "Name") != null, 5);
        Assert.Equal(1, GameManager.uInfo.isRecruit);
        game.BackToCity();
    }

    Transform StrongerRow(string title)
    {
        GameObject table = game.Find(Stronger + "ItemList/Table");
        if (table == null) return null;
        return table.GetComponentsInChildren<StrongerItem>().Select(i => i.transform)
            .FirstOrDefault(t => t.gameObject.activeInHierarchy && t.Find("Name").GetComponent<UILabel>().text == title);
    }
}
