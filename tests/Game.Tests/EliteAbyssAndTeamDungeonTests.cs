/*
 * Tests that play the elite stages, the abyss map with its heart, and team dungeon rooms from the
 * Hall. Each test logs in and opens its screen (the elite one by setting the UI state directly),
 * waits for list rows or cells to appear, and checks labels, sprites and GameManager data against
 * values read at the start. Every test ends with BackToCity so it leaves the city screen showing.
 * The xUnit "game" collection keeps them from running in parallel with the other classes that
 * carry the same attribute.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Elite stages, abyss exploration, team dungeon.
[Collection("game")]
public class EliteAbyssAndTeamDungeonTests
{
    readonly GameSession game;

    public EliteAbyssAndTeamDungeonTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/";
    const string Elite = "HallUI/UI_ElitePlane/", Abyss = "HallUI/UI_RemanaWar/", Heart = "HallUI/UI_RemanaHeart/";
    const string Types = "HallUI/UI_TeamTypePanel/", Info = "HallUI/UI_TeamInfoPanel/", Room = "HallUI/UI_TeamRoomPanel/";

    [Fact]
    public void EliteSweepUsesChallengesAndShowsReward()
    {
        game.LoginToHall();
        int gold = GameManager.uInfo.gold;
        // the elite screen is opened by the task, vitality and stronger screens' "go" buttons
        UIManager.instance.SetState(UIState.UI_ElitePlane);
        game.WaitUntil(() => game.Find(Elite + "EliterList/Table/0") != null, 10);
        Assert.Equal("Elite 1", game.Label(Elite + "EliterList/Table/0/ChapterTitle"));
        // The sweep button's red point must be on while stage challenges remain, and off once the
        // sweep has used them up.
        Assert.True(game.Find(Elite + "BtnPanel/SweepBtn/RedPoint").GetComponent<UISprite>().enabled);

        game.Click(Elite + "BtnPanel/SweepBtn");
        // The sweep must bring elite stage 111's challenge count to 0; the dictionary indexer
        // throws if 111 is not a key.
        game.WaitUntil(() => GameManager.instanceEliteDic[111].challengeTimes == 0, 10);
        Assert.EndsWith(": 0", game.Label(Elite + "EliterList/Table/0/ChallengeTimers"));
        // Checked right after the wait, without waiting again: the sweep's 200 gold must already
        // be counted once the challenges read 0.
        Assert.Equal(gold + 200, GameManager.uInfo.gold);
        game.ClosesReward(40020);
        Assert.False(game.Find(Elite + "BtnPanel/SweepBtn/RedPoint").GetComponent<UISprite>().enabled);
        // nothing left to sweep: the screen says so and sends nothing
        game.Click(Elite + "BtnPanel/SweepBtn");
        // The second press must only show content text 1283, and the unchanged gold on the next
        // line shows no further reward came.
        game.FlyText(XMLManager.GetContentDSTplt(1283));
        Assert.Equal(gold + 200, GameManager.uInfo.gold);
        game.BackToCity();
    }

    [Fact]
    public void AbyssFloorShowsAndHeartLevelsUpForAbyssFire()
    {
        game.LoginToHall();
        // fire is the bag count of item 284, which the heart screen's firePoint label must show as
        // it stands.
        int fire = GameSession.BagCount(284);
        game.Click(City + "Anchor_RightBottom/Table/EnterBattle");
        game.Click("HallUI/UI_CopyPanel/Panel/Right");
        // Cell 6 of the map table appearing is taken as the sign that the abyss map is built.
        game.WaitUntil(() => game.Find(Abyss + "Center/panel/table/6") != null, 10);
        // the player stands on the first cell; its neighbour is still in the fog
        Assert.Equal("chasm_floor_2", game.Sprite(Abyss + "Center/panel/table/0/floor"));
        Assert.Equal("chasm_floor_3", game.Sprite(Abyss + "Center/panel/table/1/floor"));
        // Cell 6's map info must have type 1.
        Assert.Equal(1, game.Find(Abyss + "Center/panel/table/6").GetComponent<RemaneMapItem>().mInfol.type);

        game.Click(Abyss + "Right/abyssHeart");
        game.WaitUntil(() => game.Find(Heart + "Center/1") != null, 10);
        Assert.Equal("Lv0", game.Label(Heart + "Center/1/0"));
        Assert.Equal(fire.ToString(), game.Label(Heart + "Right/firePoint"));
        game.Click(Heart + "Right/Button");
        game.WaitUntil(() => game.Label(Heart + "Center/1/0") == "Lv1", 10);
        // Levelling the heart from Lv0 to Lv1 costs 10 fire: 25 fire reads "15" afterwards.
        Assert.Equal((fire - 10).ToString(), game.Label(Heart + "Right/firePoint"));
        game.WaitUntil(() => game.Find("GuideManager/UI_UnionLevelUp/Mask/Mask") != null, 5);
        // The level-up popup sits under GuideManager and is closed through its mask before the
        // test leaves.
        game.Click("GuideManager/UI_UnionLevelUp/Mask/Mask");
        game.BackToCity();
    }

    [Fact]
    public void TeamDungeonRoomIsCreatedWithTheTeamMap()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/TeamIns/Bg");
        game.WaitUntil(() => game.Find(Types) != null, 10);
        // tier 1 is open, tier 2 locked
        Assert.Equal(Color.white, game.Find(Types + "instanceList/0").GetComponent<UITexture>().color);
        Assert.True(game.Find(Types + "instanceList/1/lock") != null);

        game.Click(Types + "instanceList/0");
        game.WaitUntil(() => game.Find(Info + "CreatePanel/LeftPanel/TeamMsg") != null, 10);
        // The first team map cell in the create panel's list must be map 40100, and its Num label
        // must read 2.
        TeamMapItem map = game.Find(Info + "CreatePanel/RightPanel/BagList/Table").GetComponentInChildren<TeamMapItem>();
        Assert.Equal(40100, map.id);
        Assert.Equal("2", game.Label(Info + "CreatePanel/RightPanel/BagList/Table/" + map.name + "/Icon/Num"));

        game.Click(Info + "CreatePanel/RightPanel/CreateRoomBtn");
        game.WaitUntil(() => game.Find(Room + "RightPanel/BagList/0") != null, 10);
        // The new room lists only the player, in slot 0 with no slot 1, and GameManager marks the
        // player as the team's creator.
        Assert.Equal(GameManager.uInfo.name, game.Label(Room + "RightPanel/BagList/0/Name"));
        Assert.Null(game.Find(Room + "RightPanel/BagList/1"));
        Assert.True(GameManager.isTeamCreator);
        game.BackToCity();
    }
}
