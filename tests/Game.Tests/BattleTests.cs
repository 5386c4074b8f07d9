using UnityEngine;
using Xunit;

// The campaign: from the Hall to the chapter map, a stage's popup, the battle and back.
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

    [Fact]
    public void Stage101OpensFromTheChapterMap()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterBattle");
        game.Click("HallUI/UI_CopyPanel/Panel/Left");
        game.WaitUntil(() => game.Find("HallUI/UI_MapPanel_new") != null, 5);
        game.Click("HallUI/UI_MapPanel_new/Panel/Map/List/MapNode_1/Collider");
        game.WaitUntil(() => game.Find(Stage1) != null, 5);
        Tap(Stage1);
        game.WaitUntil(() => game.Find(Popup + "ChallegeBtn") != null, 10);
        Assert.Equal("Stage 1-1", game.Find(Popup + "Title").GetComponent<UILabel>().text);
        game.Click(Popup + "CloseBtn");
        game.BackToCity();
    }

    // a tap on a 3D node of the map (it reads the mouse, not NGUI)
    void Tap(string path)
    {
        GameObject g = game.Find(path);
        g.SendMessage("OnMouseDown");
        g.SendMessage("OnMouseUp");
        game.Step();
    }
}
