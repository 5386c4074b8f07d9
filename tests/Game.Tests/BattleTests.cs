using UnityEngine;
using Xunit;

// The campaign: from the Hall to the chapter map, a stage's popup, the battle, its settlement and back.
[Collection("game")]
public class BattleTests
{
    readonly GameSession game;

    public BattleTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/";
    const string Map = "HallUI/UI_MapPanel/", Popup = Map + "UI_FBDetail/Panel/";
    const string Settlement = "GuideManager/UI_BattleSettlementPanel/";

    [Fact]
    public void Stage101IsFoughtAndWon()
    {
        // a new account, 10 exp short of its next level
        game.LoginToHall();
        game.Logout();
        OpenMap();
        int level = GameManager.uInfo.level;
        OpenStage(1);

        game.Click(Popup + "ChallegeBtn");
        // the first time, stage 101 opens with its story scene: its shots' clips show their lines and hand on to the next,
        // the last one to the battle
        game.WaitUntil(() => game.Label("StoryUI/Dialogue/Bottom/Content") == "text 5500", 30);
        game.WaitUntil(() => game.Find("JuqingCamera/Camera1_02") != null && game.Label("StoryUI/Dialogue/Bottom/Content") == "text 5501", 10);
        game.WaitUntil(() => game.Find(Settlement + "Panel/BtnPanel/BackButton") != null, 180);
        Assert.Null(game.Find(Settlement + "FailPanel"));
        Assert.Equal((int)InstanceState.Passed, GameManager.instanceDic[101].state);
        // the won battle's experience raised the level in the battle; the settlement's clips end with the level-up popup
        game.WaitUntil(() => game.Find("GuideManager/UI_LevelUpPanel") != null, 10);
        Assert.Equal((level + 1).ToString(), game.Label("GuideManager/UI_LevelUpPanel/Panel/UpLevel"));
        game.Click("GuideManager/UI_LevelUpPanel/Panel/Button/Mask");

        game.Click(Settlement + "Panel/BtnPanel/BackButton");
        game.WaitUntil(() => game.Find(Map + "MapSectionPanel/1_1/tubiao/1/UI_MapNodeBossItem") != null, 60);
        OpenStage(1);
        game.Click(Popup + "CloseBtn");
        game.BackToCity();
    }

    [Fact]
    public void WonStageTakesAChallengeAndItsEnergy()
    {
        OpenMap();
        OpenStage(2);
        int times = int.Parse(game.Label(Popup + "ChallegeTimes")), energy = GameManager.uInfo.enargy;

        // stage 1-2 (cleared before: no story) is fought and won (6000, 6001): a challenge and its 6 energy are spent
        game.Click(Popup + "ChallegeBtn");
        game.WaitUntil(() => game.Find(Settlement + "Panel/BtnPanel/BackButton") != null, 180);
        Assert.Equal(energy - 6, GameManager.uInfo.enargy);
        game.Click(Settlement + "Panel/BtnPanel/BackButton");
        game.WaitUntil(() => game.Find(Map + "MapSectionPanel/1_1/tubiao/2/UI_MapNodeBossItem") != null, 60);
        OpenStage(2);
        Assert.Equal((times - 1).ToString(), game.Label(Popup + "ChallegeTimes"));
        game.Click(Popup + "CloseBtn");
        game.BackToCity();
    }

    // the map of chapter 1, from the Hall
    void OpenMap()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterBattle");
        game.Click("HallUI/UI_CopyPanel/Panel/Left");
        game.WaitUntil(() => game.Find("HallUI/UI_MapPanel_new") != null, 5);
        game.Click("HallUI/UI_MapPanel_new/Panel/Map/List/MapNode_1/Collider");
    }

    // the popup of stage 1-n (it reopens the stage last viewed until its close button is used)
    void OpenStage(int n)
    {
        string stage = Map + "MapSectionPanel/1_1/tubiao/" + n + "/UI_MapNodeBossItem";
        game.WaitUntil(() => game.Find(stage) != null, 5);
        game.Click(stage);
        game.WaitUntil(() => game.Find(Popup + "ChallegeBtn") != null, 10);
        if (game.Label(Popup + "Title") != "Stage 1-" + n)
        {
            game.Click(Popup + "CloseBtn");
            game.Click(stage);
            game.WaitUntil(() => game.Find(Popup + "ChallegeBtn") != null, 10);
        }
        Assert.Equal("Stage 1-" + n, game.Label(Popup + "Title"));
    }
}
