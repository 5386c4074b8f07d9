using System.Linq;
using UnityEngine;
using Xunit;

// The union home's rank list, red packets, practice and boss, each opened from the Hall as a player does.
[Collection("game")]
public class Union3Tests
{
    readonly GameSession game;

    public Union3Tests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/Anchor_LeftBottom/Table/";
    const string Home = "HallUI/UI_UnionPanel/", Left = Home + "LeftPanel/LeftBg/";

    [Fact]
    public void UnionRankShowsRankedUnionsAndOwnRow()
    {
        JoinUnion();
        // the rank button (9023 -> 4023) lists the unions in order, the player's own one also in its own row
        game.Click(Home + "ButtomPanel/RankBtn");
        string rank = Home + "UI_UnionRankPlane/";
        game.WaitUntil(() => game.Find(rank + "RankScrollView/Table")?.GetComponentsInChildren<UnionRankAwardItem>().Length == 2, 10);
        string[] names = game.Find(rank + "RankScrollView/Table").GetComponentsInChildren<UnionRankAwardItem>()
            .Select(i => i.transform.Find("UnionName").GetComponent<UILabel>().text).ToArray();
        Assert.Equal(new[] { "Union 1", "Eagles" }, names);
        Assert.Equal("Eagles", game.Label(rank + "UI_SelfRankAwardItem/UnionName"));
        game.Click(rank + "CloseBtn");
        game.WaitUntil(() => game.Find(rank) == null || !game.Find(rank).activeInHierarchy, 10);
        LeaveUnion();
    }

    [Fact]
    public void UnionRedPacketTakenGivesGoldAndShowsShare()
    {
        JoinUnion();
        // the red packet button (9016 -> 4017) lists the union's packets
        game.Click(Home + "ButtomPanel/RedpacketBtn");
        string packets = Home + "UI_RedPacket/Center/";
        UnionRedPacketItem item = null;
        game.WaitUntil(() => (item = game.Find(packets + "ItemList/Grid")?.GetComponentsInChildren<UnionRedPacketItem>().FirstOrDefault()) != null, 10);
        Assert.Equal("0/5", item.transform.Find("Num").GetComponent<UILabel>().text);

        // taking it (9018 -> 9, 4019) adds the gold and shows the share, and the packet one more taken
        int gold = GameManager.uInfo.gold;
        game.Click(item.transform.Find("Button").gameObject);
        game.WaitUntil(() => GameManager.uInfo.gold == gold + 100 && game.Label(packets + "PacketContent/MyReward/Num") == "100", 10);
        Assert.Equal("1/5", item.transform.Find("Num").GetComponent<UILabel>().text);
        game.Click(packets + "PacketContent/CloseBtn");
        game.Click(packets + "CloseBtn");
        game.WaitUntil(() => game.Find(Home + "UI_RedPacket") == null || !game.Find(Home + "UI_RedPacket").activeInHierarchy, 10);
        LeaveUnion();
    }

    [Fact]
    public void UnionBossCalledShowsBossAndSpendsContribution()
    {
        JoinUnion();
        game.Click(Left + "SignInBtn");
        game.WaitUntil(() => game.Label(Left + "data/Contribute") == "10", 10);
        // the boss button (9019 -> 4020) shows no boss yet, only the call button
        game.Click(Home + "ButtomPanel/BossBtn");
        string boss = Home + "UI_GangBoss/Center/";
        game.WaitUntil(() => game.Find(boss + "CallBtn")?.activeInHierarchy == true, 10);
        GameObject kill = game.Find(boss + "CallBtn").transform.parent.Find("KillBtn").gameObject;
        Assert.False(kill.activeSelf);

        // calling it (9022 -> 4022) spends the contribution and shows the boss with its life
        game.Click(boss + "CallBtn");
        game.WaitUntil(() => game.Label(boss + "BossName") == "name 1" && kill.activeSelf, 10);
        Assert.Equal("1/1", game.Label(boss + "RightBg/Slider/Num"));
        Assert.Equal("9", game.Label(Left + "data/Contribute"));
        game.Click(boss + "CloseBtn");
        game.WaitUntil(() => game.Find(Home + "UI_GangBoss") == null || !game.Find(Home + "UI_GangBoss").activeInHierarchy, 10);
        LeaveUnion();
    }

    [Fact]
    public void UnionPracticeAwardGivesHeroExp()
    {
        JoinUnion();
        // the practice button (9024 -> 2105) opens the practice hall with its slots free
        game.Click(Home + "ButtomPanel/exerciseBtn");
        string practice = "HallUI/UI_GangExperise/", slot = practice + "HeroInfo/1/";
        game.WaitUntil(() => game.Find(slot + "idle")?.activeSelf == true, 10);

        // hero 3 dropped on slot 1 (as the drag ends) and the normal practice chosen (9025 -> 9, 2105): gold spent, done at once
        int gold = GameManager.uInfo.gold;
        UnionExperiseView view = game.Find(practice).GetComponent<UnionExperiseView>();
        view.upHeroId = 10003;
        view.upHeroPostion = 1;
        view.ShowTypeView();
        game.Click(practice + "ExperiseType/BG/ExpersiType/normal/Btn");
        game.WaitUntil(() => GameManager.uInfo.gold == gold - 1 && game.Find(slot + "Award")?.activeSelf == true, 10);
        Assert.Equal("Hero 3", game.Label(slot + "name/nameText"));

        // taking the award (9026 -> 2106) shows the hero's exp
        game.Click(slot + "Award");
        game.WaitUntil(() => game.Label("HallUI/UI_UnionpratiseAward/Reward/ExpAdd") == "EXP+1", 10);
        game.Click("HallUI/UI_UnionpratiseAward/Mask/Mask");
        LeaveUnion();
    }

    // the union list from the Hall, a new union made: its home shows
    void JoinUnion()
    {
        game.LoginToHall();
        game.Click(City + "EnterUnion");
        game.WaitUntil(() => game.Find("HallUI/UI_GangListPanel") != null || game.Find(Home) != null, 10);
        if (game.Find(Home) != null)
            return;
        string gangs = "HallUI/UI_GangListPanel/Anchor_Top/Top/Gang/";
        game.Click("HallUI/UI_GangListPanel/Anchor_Botton/Botton/Create");
        game.Type(gangs + "CreatePanel/Account/AccountInput", "Eagles");
        game.Click(gangs + "CreatePanel/Create");
        game.WaitUntil(() => game.Label(Left + "data/UnionName") == "Eagles", 10);
    }

    // out of the union again and back to the city
    void LeaveUnion()
    {
        game.BackToCity();
        game.Click(City + "EnterUnion");
        game.WaitUntil(() => game.Find(Home) != null, 10);
        game.Click(Home + "RightPanel/RightBg/MenberListPanel/UI_UnioPlayerInfo/Exit");
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => GameManager.uInfo.gangId == 0 && game.Find("HallUI/UI_GangListPanel") != null, 10);
        game.BackToCity();
    }
}
