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
    const string Stage1 = Map + "MapSectionPanel/1_1/tubiao/1/UI_MapNodeBossItem";
    const string Settlement = "GuideManager/UI_BattleSettlementPanel/";

    [Fact]
    public void Stage101IsFoughtAndWon()
    {
        // a new account, 10 exp short of its next level
        game.LoginToHall();
        game.Logout();
        game.LoginToHall();
        int level = GameManager.uInfo.level;
        game.Click(City + "Anchor_RightBottom/Table/EnterBattle");
        game.Click("HallUI/UI_CopyPanel/Panel/Left");
        game.WaitUntil(() => game.Find("HallUI/UI_MapPanel_new") != null, 5);
        game.Click("HallUI/UI_MapPanel_new/Panel/Map/List/MapNode_1/Collider");
        OpenStage1();

        game.Click(Popup + "ChallegeBtn");
        // the first time, stage 101 opens with its story scene: its shots' clips show their lines and hand on to the next,
        // the last one to the battle
        game.WaitUntil(() => game.Label("StoryUI/Dialogue/Bottom/Content") == "text 5500", 30);
        game.WaitUntil(() => game.Find("JuqingCamera/Camera1_02") != null && game.Label("StoryUI/Dialogue/Bottom/Content") == "text 5501", 10);
        game.WaitUntil(() => game.Find(Settlement + "Panel/BtnPanel/BackButton") != null, 180);
        Assert.Null(game.Find(Settlement + "FailPanel"));
        Assert.Equal(2, GameManager.instanceDic[101].state);
        // the won battle's experience raised the level in the battle; the settlement's clips end with the level-up popup
        game.WaitUntil(() => game.Find("GuideManager/UI_LevelUpPanel") != null, 10);
        Assert.Equal((level + 1).ToString(), game.Label("GuideManager/UI_LevelUpPanel/Panel/UpLevel"));
        game.Click("GuideManager/UI_LevelUpPanel/Panel/Button/Mask");

        game.Click(Settlement + "Panel/BtnPanel/BackButton");
        game.WaitUntil(() => game.Find(Stage1) != null, 60);
        OpenStage1();
        game.Click(Popup + "CloseBtn");
        game.BackToCity();
    }

    // the popup of stage 101 (it reopens the stage last viewed until its close button is used)
    void OpenStage1()
    {
        game.WaitUntil(() => game.Find(Stage1) != null, 5);
        game.Click(Stage1);
        game.WaitUntil(() => game.Find(Popup + "ChallegeBtn") != null, 10);
        if (game.Find(Popup + "Title").GetComponent<UILabel>().text != "Stage 1-1")
        {
            game.Click(Popup + "CloseBtn");
            game.Click(Stage1);
            game.WaitUntil(() => game.Find(Popup + "ChallegeBtn") != null, 10);
        }
        Assert.Equal("Stage 1-1", game.Find(Popup + "Title").GetComponent<UILabel>().text);
    }
}
