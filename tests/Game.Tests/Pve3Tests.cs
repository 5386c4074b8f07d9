using System.Linq;
using UnityEngine;
using Xunit;

// The tower battle, buying sweeps and challenges, abyss exploration, the team dungeon battle and a chapter's story.
[Collection("game")]
public class Pve3Tests
{
    readonly GameSession game;

    public Pve3Tests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/";
    const string Tower = "HallUI/UI_CopterPanel/Panel/";
    const string Map = "HallUI/UI_MapPanel/", Popup = Map + "UI_FBDetail/Panel/", Buy = "HallUI/Hallpanel/UIHall/SupplementChallegeTimes/Panel/";

    [Fact]
    public void SweepsAndScoutStageChallengesAreBoughtWithDiamonds()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond;
        OpenStage("4", "Stage 1-10");

        // buying sweeps (5015 -> 18) refills them for a diamond
        game.Click(Popup + "TimesTable/Add");
        game.Click(Popup + "SupplementSweepTimes/Panel/SupplementBtn");
        game.WaitUntil(() => game.Label(Popup + "TimesTable/FreeTimes") == "10/10", 10);
        Assert.Equal(diamond - 1, GameManager.uInfo.diamond);

        // the scout stage has no challenges left: at VIP 0 its purchase offers a recharge, at the VIP level the code asks (5) it buys (6007 -> 1007)
        Assert.Equal("0", game.Label(Popup + "ChallegeTimes"));
        game.Click(Popup + "ChallegeBtn");
        Assert.Equal("text 206", game.Label(Buy + "SupplementBtn/Label"));
        game.Click(Buy + "Cancel");
        Vip(5);
        game.Click(Popup + "ChallegeBtn");
        Assert.Equal("text 1126", game.Label(Buy + "SupplementBtn/Label"));
        game.Click(Buy + "SupplementBtn");
        game.WaitUntil(() => game.Label(Popup + "ChallegeTimes") == "5", 10);
        Assert.Equal(diamond - 2, GameManager.uInfo.diamond);
        Assert.Null(game.Find(Buy));
        Vip(0);
        game.Click(Popup + "CloseBtn");
        game.BackToCity();
    }

    [Fact]
    public void TowerFloorIsFoughtThenTheTowerIsReset()
    {
        game.LoginToHall();
        OpenTower();
        int floor = int.Parse(game.Label(Tower + "LeftPanel/RecommendLv"));

        // the challenge (6653) fights the floor in the battle scene; its settlement (6654) climbs a floor
        game.Click(Tower + "RightPanel/Buttons/ChallegeBtn");
        game.WaitUntil(() => game.Find("GuideManager/UI_CopterResultPanel/Panel/BtnPanel/SubmitBtn") != null, 240);
        game.Click("GuideManager/UI_CopterResultPanel/Panel/BtnPanel/SubmitBtn");
        game.WaitUntil(() => game.Label(Tower + "LeftPanel/RecommendLv") == (floor + 1).ToString(), 60);

        // redistributing (6651) moves the floors' bonus to another attribute; the ranking (6508) lists the player
        string life = game.Label(Tower + "RightPanel/Attribute/Table/Life");
        game.Click(Tower + "RightPanel/Attribute/SetValueBtn");
        game.Click(Tower + "RightPanel/SetAttribute/Button");
        game.WaitUntil(() => game.Label(Tower + "RightPanel/Attribute/Table/Life") != life, 10);
        game.Click(Tower + "LeftPanel/RankBtn");
        game.WaitUntil(() => game.Label(Tower + "LeftPanel/RankParent/RankPanel/ItemList/0/Name") == GameManager.uInfo.name, 10);
        Assert.Equal(floor.ToString(), game.Label(Tower + "LeftPanel/RankParent/RankPanel/PlayerCopterLevel"));

        // the day's one reset (6656) starts again at floor 1
        game.Click(Tower + "RightPanel/Buttons/RestBtn");
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => game.Label(Tower + "LeftPanel/RecommendLv") == "1", 10);
        Assert.Equal(Color.black, game.Find(Tower + "RightPanel/Buttons/RestBtn").GetComponent<UISprite>().color);
        game.BackToCity();
    }

    // the popup of a stage of chapter 1's map (it reopens the stage last viewed until its close button is used)
    void OpenStage(string node, string title)
    {
        game.Click(City + "Anchor_RightBottom/Table/EnterBattle");
        game.Click("HallUI/UI_CopyPanel/Panel/Left");
        game.WaitUntil(() => game.Find("HallUI/UI_MapPanel_new") != null, 5);
        game.Click("HallUI/UI_MapPanel_new/Panel/Map/List/MapNode_1/Collider");
        string path = Map + "MapSectionPanel/1_1/tubiao/" + node + "/UI_MapNodeBossItem";
        game.WaitUntil(() => game.Find(path) != null, 5);
        game.Click(path);
        game.WaitUntil(() => game.Find(Popup + "ChallegeBtn") != null, 10);
        if (game.Label(Popup + "Title") != title)
        {
            game.Click(Popup + "CloseBtn");
            game.Click(path);
            game.WaitUntil(() => game.Label(Popup + "Title") == title, 10);
        }
    }

    // the VIP level as the server syncs it (30) after a paid recharge; the stand-in never pays, so the test sends it
    void Vip(int level)
    {
        GameHost.Push(MessageParse.Parse(Msg.Make("synPlayerVipLvMsg", "oldLv", GameManager.uInfo.vipLv, "newLv", level), 30, 0, 0, 0));
        game.WaitUntil(() => GameManager.uInfo.vipLv == level, 5);
    }

    void OpenTower()
    {
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Copter/Bg");
        game.WaitUntil(() => game.Find(Tower) != null, 10);
    }
}
