using UnityEngine;
using Xunit;

// Buying sweeps and challenges, the tower battle, abyss exploration and the team dungeon battle, each from the Hall as a player does.
[Collection("game")]
public class PveChallengeTests
{
    readonly GameSession game;

    public PveChallengeTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/";
    const string Tower = "HallUI/UI_CopterPanel/Panel/", Abyss = "HallUI/UI_RemanaWar/";
    const string Team = "HallUI/UI_TeamInfoPanel/", Room = "HallUI/UI_TeamRoomPanel/", TeamMap = "HallUI/UI_TeamMapPanel/", End = "GuideManager/UI_TeamBatteleEnd/";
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
        // at VIP 2 (its row grants no purchase) the popup points to the top level, VIP 5, that grants one
        Vip(2);
        game.Click(Popup + "ChallegeBtn");
        Assert.Equal("text 650 5", game.Label(Buy + "ChallengeOutTip"));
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
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Copter/Bg");
        game.WaitUntil(() => game.Find(Tower) != null, 10);
        int floor = int.Parse(game.Label(Tower + "LeftPanel/RecommendLv"));

        // the challenge (6653) fights the floor in the battle scene; its settlement (6654) climbs a floor
        game.Click(Tower + "RightPanel/Buttons/ChallegeBtn");
        game.WaitUntil(() => game.Find("GuideManager/UI_CopterResultPanel/Panel/BtnPanel/SubmitBtn") != null, 240);
        Assert.Null(game.Find("GuideManager/UI_CopterResultPanel/FailView"));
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

    [Fact]
    public void TypedWaitEndsWhileTheBattleIsPaused()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Copter/Bg");
        game.WaitUntil(() => game.Find(Tower) != null, 10);
        game.Click(Tower + "RightPanel/Buttons/ChallegeBtn");
        game.WaitUntil(() => game.Find("BattleUI/UI_BattlePanel/BackButton") != null, 60);
        game.Wait(1); // the battle panel sets the speed in its Start

        // the back button's confirm pauses the game (timeScale 0); the host's typed wait still returns
        game.Click("BattleUI/UI_BattlePanel/BackButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(System.Threading.Tasks.Task.Run(() => Shell.Execute("wait 1", _ => { })).Wait(30000), "typed wait hung under the pause");
        game.Click("GuideManager/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => game.Find(Tower) != null, 60);
        game.BackToCity();
    }

    [Fact]
    public void AbyssCellsAreExploredWithActionPointsUpToTheBossFight()
    {
        game.LoginToHall();
        int fire = GameSession.BagCount(284), diamond = GameManager.uInfo.diamond;
        game.Click(City + "Anchor_RightBottom/Table/EnterBattle");
        game.Click("HallUI/UI_CopyPanel/Panel/Right");
        game.WaitUntil(() => game.Find(Abyss + "Center/panel/table/8") != null, 10);
        game.Step(); // the cells wire their taps in Start, a frame after they show
        Assert.Equal("100/100", game.Label(Abyss + "Right/actionLeft"));

        // the cell below the start shows a box (9201), which opens (9202) for abyss fire; then the player steps onto it
        game.Click(Abyss + "Center/panel/table/7/floor");
        game.WaitUntil(() => game.Find(Abyss + "Center/panel/table/7/Item") != null, 10);
        Assert.Equal("99/100", game.Label(Abyss + "Right/actionLeft"));
        game.Click(Abyss + "Center/panel/table/7/floor");
        game.WaitUntil(() => GameSession.BagCount(284) == fire + 1, 10);
        game.ClosesReward();
        game.Click(Abyss + "Center/panel/table/7/floor");
        game.WaitUntil(() => game.Sprite(Abyss + "Center/panel/table/7/floor") == "chasm_floor_2", 10);

        // bought action points (9206) cost diamonds; the boss next to it is shown and challenged (9203): its battle scene loads
        game.Click(Abyss + "Right/addAction");
        game.Click(Abyss + "UI_BuyAction/Button");
        game.WaitUntil(() => game.Label(Abyss + "Right/actionLeft") == "99/100", 10);
        Assert.Equal(diamond - 1, GameManager.uInfo.diamond);
        game.Click(Abyss + "Center/panel/table/8/floor");
        game.WaitUntil(() => game.Find(Abyss + "Center/panel/table/8/Item") != null, 10);
        game.Click(Abyss + "Center/panel/table/8/floor");
        game.Click(Abyss + "UI_AbyssBoss/Panel/ChallegeBtn");
        game.WaitUntil(() => game.Find("Boss_AbyssExplore") != null, 60);

        // the camera's clip brings the boss on, the boss's entrance clip starts the fight; the boss falls, back to the abyss,
        // and the player walks back to the start
        game.WaitUntil(() => game.Find("GuideManager/UI_AbyssSettlementView/Panel/Win/SureBtn") != null, 90);
        game.Click("GuideManager/UI_AbyssSettlementView/Panel/Win/SureBtn");
        game.WaitUntil(() => game.Find(Abyss + "Center/panel/table/0/floor") != null, 60);
        game.Step();
        game.Click(Abyss + "Center/panel/table/0/floor");
        game.WaitUntil(() => game.Sprite(Abyss + "Center/panel/table/0/floor") == "chasm_floor_2", 10);
        game.BackToCity();
    }

    [Fact]
    public void TeamRoomIsJoinedAndQuitThenTheOwnRoomsMapMonsterIsFought()
    {
        game.LoginToHall();
        OpenTeamInfo();

        // the room list (9302) shows Player 2's room; joining it (9304) makes the player a member
        game.Click(Team + "AttendBtn");
        game.WaitUntil(() => game.First<TeamRoomItem>(Team + "AttendPanel/LeftPanel/BagList") != null, 10);
        TeamRoomItem room = game.First<TeamRoomItem>(Team + "AttendPanel/LeftPanel/BagList");
        Assert.Equal("Player 2", room.transform.Find("RoomName").GetComponent<UILabel>().text);
        game.Click(room.transform.Find("JoinBtn").gameObject);
        game.WaitUntil(() => game.Label(Room + "RightPanel/BagList/1/Name") == GameManager.uInfo.name, 10);
        Assert.False(GameManager.isTeamCreator);
        // the player's own row quits the room (9306): out of it, back at the entry (4300)
        game.Click(Room + "RightPanel/BagList/1/TeamInfoBtn");
        game.WaitUntil(() => game.Find(Room) == null && game.Find(Team + "CreatePanel/RightPanel/CreateRoomBtn") != null, 10);

        // the player's own room starts (9310) on its map; its monster is fought (9312) and the fight settled (9313)
        game.Click(Team + "CreatePanel/RightPanel/CreateRoomBtn");
        game.WaitUntil(() => GameManager.isTeamCreator && game.Find(Room + "RightPanel/BeginTeamInsBtn") != null, 10);
        game.Click(Room + "RightPanel/BeginTeamInsBtn");
        game.WaitUntil(() => game.Find(TeamMap + "ScrollPanel/UI_TeamMonsterItem/Texture") != null, 10);
        game.Click(TeamMap + "ScrollPanel/UI_TeamMonsterItem/Texture");
        game.WaitUntil(() => game.Find("BattleUI/UI_BattlePanel") != null, 60);
        // the fight runs out of time with the monster still standing; the settlement reports the damage done (2100: hurt dealt)
        game.WaitUntil(() => game.Find(End + "Win") != null, 240);
        Assert.Matches(@"^text 2100 \d+$", game.Label(End + "Win/WineDesc"));
        game.Click(End + "Bg");
        game.WaitUntil(() => game.Find("HallUI/UI_TeamTypePanel") != null, 60);
        game.BackToCity();
    }

    void OpenTeamInfo()
    {
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/TeamIns/Bg");
        game.WaitUntil(() => game.Find("HallUI/UI_TeamTypePanel/instanceList/0") != null, 10);
        game.Click("HallUI/UI_TeamTypePanel/instanceList/0");
        game.WaitUntil(() => game.Find(Team + "CreatePanel/RightPanel/CreateRoomBtn") != null, 10);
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
        GameHost.Push(MessageParse.Parse(Msg.Make("synPlayerVipLvMsg", "oldLv", GameManager.uInfo.vipLv, "newLv", level), Cmd.CMD_BACK_SYN_PLAYER_VIP_LV, 0, 0, 0));
        game.WaitUntil(() => GameManager.uInfo.vipLv == level, 5);
    }
}
