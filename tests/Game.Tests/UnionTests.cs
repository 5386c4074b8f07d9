using System.Linq;
using UnityEngine;
using Xunit;

// The union home's sign-in, donating, shop, rank list, red packets, practice and boss, and the hero advance and skill screens,
// each opened from the Hall as a player does.
[Collection("game")]
public class UnionTests
{
    readonly GameSession game;

    public UnionTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/Anchor_LeftBottom/Table/";
    const string Home = "HallUI/UI_UnionPanel/", Left = Home + "LeftPanel/LeftBg/";
    const string Heroes = "HallUI/UI_HeroDetailPanel/HeroMessagePanel/", Right = Heroes + "RightPanel/";

    [Fact]
    public void UnionSignInDonateAndHallUpgrade()
    {
        JoinUnion();
        int contribute = int.Parse(game.Label(Left + "data/Contribute"));

        // signing in (9012 -> 4011, 4007, 4013) greys the button and adds the contribution
        game.Click(Left + "SignInBtn");
        game.WaitUntil(() => game.Label(Left + "data/Contribute") == (contribute + 10).ToString()
            && game.Find(Left + "SignInBtn").GetComponent<UISprite>().color == Color.black, 10);

        // donating gold (9013 -> 9, 4011, 4007, 4014) spends it, adds contribution, and the day's donation shows used up
        int gold = GameManager.uInfo.gold;
        game.Click(Left + "donateBtn");
        string donate = Home + "UI_GangDonate/Center/";
        game.WaitUntil(() => game.Find(donate + "Gold/Button") != null, 10);
        game.Click(donate + "Gold/Button");
        game.WaitUntil(() => game.Label(Left + "data/Contribute") == (contribute + 11).ToString() && game.Label(donate + "Gold/needNum/Num") == "2", 10);
        Assert.Equal(gold - 1, GameManager.uInfo.gold);
        Assert.Equal(Color.black, game.Find(donate + "Gold/Button").GetComponent<UISprite>().color);
        game.Click(donate + "CloseBtn");

        // the union's cash (10 from the sign-in, 1 from the donation) raises the hall (9008 -> 4007, 4008) to level 2
        game.Click(Left + "LvUpBtn");
        game.Click(Home + "UI_UnionBuild/Bg/HallUpdateBtn");
        game.WaitUntil(() => game.Label(Left + "Level") == "LV 2" && game.Find("GuideManager/UI_UnionLevelUp/Mask/Mask") != null, 10);
        game.Click("GuideManager/UI_UnionLevelUp/Mask/Mask");
        game.Click(Home + "UI_UnionBuild/Bg/Close");
        LeaveUnion();
    }

    [Fact]
    public void UnionShopBuyPutsItemInBag()
    {
        JoinUnion();
        game.Click(Home + "ButtomPanel/ShopBtn");
        string table = "HallUI/UI_ShopPanel/RightPanel/Panel/ScrollView/Table";
        UnionShopItem item = null;
        game.WaitUntil(() => (item = game.Find(table)?.GetComponentsInChildren<UnionShopItem>().FirstOrDefault()) != null, 10);

        // buying (9015 -> 9, 1301, 4016) spends gold and puts the item in the bag; the shop asked again (9014 -> 4015) shows one less left
        int gold = GameManager.uInfo.gold, count = GameSession.BagCount(1);
        string left = item.transform.Find("ItemParent/TipNum").GetComponent<UILabel>().text;
        game.Click(item.transform.Find("ItemParent/ContributionBtn").gameObject);
        game.WaitUntil(() => GameSession.BagCount(1) == count + 1 && GameManager.uInfo.gold == gold - 100 && item.transform.Find("ItemParent/TipNum").GetComponent<UILabel>().text.EndsWith(" 4"), 10);
        Assert.EndsWith(" 5", left);
        game.ClosesReward();
        game.BackToCity();
        LeaveUnion();
    }

    [Fact]
    public void HeroAdvanceRaisesQualityAndSpendsShard()
    {
        OpenHero2();
        // the advance button asks for the next quality (6109 -> 1109), then the advance panel shows
        game.Click(Right + "HeroMsg/SoulStoneNum/Advance");
        string stones = Right + "Advance/StoneNum";
        game.WaitUntil(() => game.Label(stones)?.Contains("/") == true, 10);
        int own = int.Parse(game.Label(stones).Split('/')[0]), quality = Hero2.quality;

        // advancing (6101 -> 1301, 1104) spends a shard and raises the hero's quality
        game.Click(Right + "Advance/Btn");
        game.WaitUntil(() => Hero2.quality == quality + 1 && game.Label(stones) == (own - 1) + "/1", 10);
        game.Back();
    }

    [Fact]
    public void HeroSkillUpRaisesLevelAndSpendsSkillPoint()
    {
        OpenHero2();
        game.Click(Right + "HeroMsg/Skill/SkillMessage");
        string skill = Right + "SkillMessage/SkillTable/0/";
        game.WaitUntil(() => game.Label(skill + "Lv") == "1" && game.Label(Right + "SkillMessage/SkillPoint")?.Contains("/") == true, 10);
        int points = GameManager.uInfo.skillPoint, gold = GameManager.uInfo.gold;

        // a skill's level-up (6106 -> 9, 1106) shows its new level, one skill point and its gold spent
        game.Click(skill + "Open/Button");
        game.WaitUntil(() => game.Label(skill + "Lv") == "2" && GameManager.uInfo.skillPoint == points - 1, 10);
        Assert.StartsWith((points - 1) + "/", game.Label(Right + "SkillMessage/SkillPoint"));
        Assert.Equal(gold - 100, GameManager.uInfo.gold);
        game.Back();
    }

    static HeroInfo Hero2 => GameManager.heroDic.Values.First(h => h.heroId == 10002);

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
        // the row's tier rewards: the first in its own slot, every other one in the row's table
        T_base_rankaward_Template tier = XMLManager.baseRankAwardDS.DataSet.Values.First(t => t.type == 8 && t.start_rank == 1);
        Assert.Equal(UIManager.instance.GetRewardItems(tier).Count - 1,
            game.Find(rank + "UI_SelfRankAwardItem/Parent/Table").GetComponentsInChildren<LadderRewardItem>().Length);

        game.Click(rank + "CloseBtn");
        game.WaitUntil(() => game.Find(rank) == null || !game.Find(rank).activeInHierarchy, 10);

        // left by the Hall's Back with the rank open, the union home opens another screen (donating) when entered again
        game.Click(Home + "ButtomPanel/RankBtn");
        game.WaitUntil(() => game.Find(rank)?.activeInHierarchy == true, 10);
        game.Back();
        game.Click(City + "EnterUnion");
        game.WaitUntil(() => game.Find(Home) != null, 10);
        Assert.Null(game.Find(rank));
        game.Click(Left + "donateBtn");
        game.WaitUntil(() => game.Find(Home + "UI_GangDonate/Center/Gold/Button") != null, 10);
        game.Click(Home + "UI_GangDonate/Center/CloseBtn");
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

        // hero 7 dropped on slot 1 (as the drag ends) and the normal practice chosen (9025 -> 9, 2105): gold spent, done at once
        int gold = GameManager.uInfo.gold;
        UnionExperiseView view = game.Find(practice).GetComponent<UnionExperiseView>();
        view.upHeroId = 10007;
        view.upHeroPostion = 1;
        view.ShowTypeView();
        game.Click(practice + "ExperiseType/BG/ExpersiType/normal/Btn");
        game.WaitUntil(() => GameManager.uInfo.gold == gold - 1 && game.Find(slot + "Award")?.activeSelf == true, 10);
        Assert.Equal("Hero 7", game.Label(slot + "name/nameText"));

        // taking the award (9026 -> 2106) shows the hero's exp
        game.Click(slot + "Award");
        game.WaitUntil(() => game.Label("HallUI/UI_UnionpratiseAward/Reward/ExpAdd") == "EXP+1", 10);
        game.Click("HallUI/UI_UnionpratiseAward/Mask/Mask");
        LeaveUnion();
    }

    // the hero screen from the Hall, with hero 2 (level 2, 5 shards) chosen in its list
    void OpenHero2()
    {
        game.LoginToHall();
        game.Click(City + "EnterHeroBag");
        string icon = Heroes + "HeroIcon/Table/10002";
        game.WaitUntil(() => game.Find(icon) != null, 10);
        game.WaitUntil(() => GameManager.instrance.m_waitObj == null, 10);
        game.Click(icon);
        game.WaitUntil(() => game.Label(Right + "HeroMsg/HeroTitle/Name") == "Hero 2", 10);
    }


    // the union list from the Hall, a new union made: its home shows
    internal void JoinUnion()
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

    // out of the union again (as SocialTests expects the player) and back to the city
    internal void LeaveUnion()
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
