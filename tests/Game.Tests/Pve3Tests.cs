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

    void OpenTower()
    {
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Copter/Bg");
        game.WaitUntil(() => game.Find(Tower) != null, 10);
    }
}
