using UnityEngine;
using Xunit;

// PvP: the ladder's battle, logs, enemies and points; the goblin of the gold mine; attacking a relic; the camp war; the arena's tournament.
[Collection("game")]
public class PvpTests
{
    readonly GameSession game;

    public PvpTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/", Ladder = "HallUI/UI_LadderPanel/Panel/", Mine = "HallUI/UI_MinePanel/Panel/";
    const string Relic = "HallUI/UI_RelicWarPanel/", Relic1 = Relic + "Panel/MsgList/UI_RelicMsgItem/";

    [Fact]
    public void LadderBattleSpendsAPointThatCanBeBought()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterLadder");
        game.WaitUntil(() => game.Label(Ladder + "Title/ChallegePoint") == "5/5", 10);
        game.Click(Ladder + "Players/UI_LadderPlayer/ChallegeBtn");
        game.Click("HallUI/UI_LadderPanel/UI_AdjustmentPanel/AttackBtn");
        // battle data (6510) -> the Arena scene, won by the line-up and its troops; its end settles (6511) and shows the result over the battle
        game.WaitUntil(() => BattleControl.instrance != null && GameManager.instrance.TypeNewLadder(), 30);
        game.WaitUntil(() => game.Find("BattleUI/UI_BattleNewLadderResult") != null, 300);
        game.Click("BattleUI/UI_BattleNewLadderResult/win/BtnPanel/win/Sprite");
        // back in the city (the Arena scene returns there), the ladder shows the point spent
        game.WaitUntil(() => game.CityOpen, 60);
        game.Click(City + "Anchor_RightBottom/Table/EnterLadder");
        game.WaitUntil(() => game.Label(Ladder + "Title/ChallegePoint") == "4/5", 10);

        // the log of that challenge (6513); a point bought for 10 diamonds (6514) now that one is short
        game.Click(Ladder + "Title/RecordBtn");
        game.WaitUntil(() => game.Find(Ladder + "RecordPanel/ItemList/Grid/UI_LadderRecordItem") != null, 10);
        Assert.Equal("+10", game.Label(Ladder + "RecordPanel/ItemList/Grid/UI_LadderRecordItem/Score"));
        int diamond = GameManager.uInfo.diamond;
        game.Click(Ladder + "Title/AddBtn");
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => game.Label(Ladder + "Title/ChallegePoint") == "5/5", 10);
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        // the enemies (6512): the players who challenged the player
        game.Click(Ladder + "Title/EnemyBtn");
        game.WaitUntil(() => game.Label(Ladder + "EnemyPanel/ItemList/Grid/UI_LadderEnemyItem/PlayerMsg/Name") == "Player 2", 10);
        game.BackToCity();
    }

    [Fact]
    public void GoblinIsFoundBeatenAndSellsFromItsShop()
    {
        game.LoginToHall();
        OpenMine();
        Assert.Equal("ming_search_1", game.Sprite(Mine + "SearchBtn"));

        // the search runs over the mines, then asks (9217): the goblin is found, with an item
        int items = GameSession.BagCount(40001);
        game.Click(Mine + "SearchBtn");
        game.WaitUntil(() => game.Sprite(Mine + "SearchBtn") == "ming_search_2", 30);
        Assert.Equal(items + 1, GameSession.BagCount(40001));

        // its fight (through the clouds): three valid taps (9218) beat it and pay 10 gold each; back to the mines
        game.Click(Mine + "SearchBtn");
        GameObject goblin = null;
        game.WaitUntil(() => (goblin = game.Find("HallUI/UI_MineFightPanel/Model_JinBiDiJing@model")) != null, 10);
        int gold = GameManager.uInfo.gold;
        for (int i = 0; i < 3; i++)
        {
            game.Wait(2.5f);
            game.Click(goblin);
        }
        game.WaitUntil(() => GameManager.uInfo.gold == gold + 30 && UIManager.instance.m_goblinInfo.type == 3, 10);
        // its rewards closed, the clouds back from the fight (the pool's copy) take the player to the mines again
        game.ClosesReward();
        game.ClosesReward();
        game.ClosesReward();
        game.WaitUntil(() => UIManager.instance.uiState == UIState.UI_MinePanel && game.Find(Mine + "SearchBtn") != null, 10);
        // the mines again: its shop is open
        game.BackToCity();
        OpenMine();
        Assert.Equal("ming_search_3", game.Sprite(Mine + "SearchBtn"));

        // its shop: item 40001 for 10 diamonds (9219)
        game.Click(Mine + "SearchBtn");
        game.WaitUntil(() => game.Find("HallUI/UI_MineShopPanel/Anchro_bottom/ShopDiamond/Table/UI_MineShopItem") != null, 10);
        int diamond = GameManager.uInfo.diamond;
        game.Click("HallUI/UI_MineShopPanel/Anchro_bottom/ShopDiamond/Table/UI_MineShopItem/BuyBg");
        game.WaitUntil(() => GameSession.BagCount(40001) == items + 2, 10);
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        // the row is sold out (its one buy made): a second tap is refused
        game.Click("HallUI/UI_MineShopPanel/Anchro_bottom/ShopDiamond/Table/UI_MineShopItem/BuyBg");
        game.Settle();
        Assert.Equal(diamond - 10, GameManager.uInfo.diamond);
        Assert.Equal(items + 2, GameSession.BagCount(40001));
        game.BackToCity();
    }

    [Fact]
    public void RelicHeldByAnotherIsWonThenHeldLongerAndGivenUp()
    {
        OpenRelics();
        // relic 1 is held by another player: its node (9102) opens the attack panel; the attack (9103) the battle
        game.Click(Relic1 + "BoxCollider");
        game.WaitUntil(() => game.Find(Relic + "UI_RelicAttack/Panel/RightPanel/Attack") != null, 10);
        game.Click(Relic + "UI_RelicAttack/Panel/RightPanel/Attack");
        game.WaitUntil(() => BattleControl.instrance != null && GameManager.instrance.TypeRelicWarPVP(), 30);
        // the line-up and its troops beat the holder's hero; its end (9104) shows the win, and the relic is the player's
        const string Result = "GuideManager/UI_RelicWarPVPResultPanel/";
        game.WaitUntil(() => game.Find(Result + "Win") != null || game.Find(Result + "Lose") != null, 300);
        game.Click(Result + "Win/BackBtn/Sprite");
        game.WaitUntil(() => game.CityOpen || game.Find(Relic1) != null, 60);
        if (game.CityOpen)
            OpenRelics();
        game.WaitUntil(() => game.Find(Relic1 + "SelfFlag")?.GetComponent<UISprite>().enabled == true, 10);

        // the player's own relic: an hour more for a diamond (9107), then given up (9106) to its holder before
        int diamond = GameManager.uInfo.diamond;
        game.Click(Relic1 + "BoxCollider");
        game.WaitUntil(() => game.Find(Relic + "UI_RelicPlayerMsg/Panel/LeftPanel/Button") != null, 10);
        game.Click(Relic + "UI_RelicPlayerMsg/Panel/LeftPanel/Button");
        game.Click(Relic + "Panel/SelfRelicPanel/AddTimeBtn");
        game.WaitUntil(() => GameManager.uInfo.diamond == diamond - 1, 10);
        // the added time refreshes the zones (9101 type 0); the relic is given up from the zone's map again
        EnterRelicZone();
        game.Click(Relic1 + "BoxCollider");
        game.WaitUntil(() => game.Find(Relic + "UI_RelicPlayerMsg/Panel/RightPanel/AutoSetSquad") != null, 10);
        game.Click(Relic + "UI_RelicPlayerMsg/Panel/RightPanel/AutoSetSquad");
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        // back to the zones (9101 type 0); the zone's map shows the relic held by its holder before
        EnterRelicZone();
        game.WaitUntil(() => game.Label(Relic1 + "GangName")?.EndsWith("Union 2") == true, 10);
        game.BackToCity();
    }

    [Fact]
    public void CampWarOfAllGroupsShowsItsDetailAndRanks()
    {
        const string Camp = "HallUI/UI_CampBattle/", War = "HallUI/UI_CampWarPanel/Panel/";
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Camp/Bg");
        game.WaitUntil(() => game.Find(Camp + "ApplyGroup/0/HaseApply") != null, 10);
        Assert.Equal(CampState.CanApply, CampView.instance.mCampState);
        // the rules: the second battlefield is chosen, the rules closed and reopened (on the first), and the second chosen again
        game.Click(Camp + "RuleBtn");
        game.Click(Camp + "UI_Rule/BtnList/AlxBtn");
        game.Click(Camp + "UI_Rule/Close");
        game.Click(Camp + "RuleBtn");
        Assert.Equal("common_forget_back2", game.Sprite(Camp + "UI_Rule/BtnList/BttaleSBtn"));
        game.Click(Camp + "UI_Rule/BtnList/AlxBtn");
        Assert.Equal("common_forget_back2", game.Sprite(Camp + "UI_Rule/BtnList/AlxBtn"));
        game.Click(Camp + "UI_Rule/Close");
        // each group still open takes a team of one hero (9150); the last one closes sign-up and the war is fought
        for (int g = 0; g < 3; g++)
        {
            if (game.Find(Camp + "ApplyGroup/" + g + "/HaseApply").GetComponent<UISprite>().enabled)
                continue;
            game.Click(Camp + "ApplyGroup/" + g + "/ApplyBtn");
            game.Click(Camp + "UI_Apply/HeroIconList/Table/UI_CampApplyHeroInfo/Info/Hero");
            game.Click(Camp + "UI_Apply/ApplyBtn");
            game.WaitUntil(() => game.Find(Camp + "ApplyGroup/" + g + "/ApplyBtn") == null || CampView.instance.mCampState == CampState.BattleEnd, 10);
        }
        game.WaitUntil(() => CampView.instance.mCampState == CampState.BattleEnd, 10);
        // the first group's team, won and first: its detail (9152) opens the war panel on its battle
        Assert.Equal("campfirst", game.Sprite(Camp + "ApplyGroup/0/BattlInfo/BattleState"));
        game.Click(Camp + "ApplyGroup/0/ApplyBtn");
        game.WaitUntil(() => game.Label(War + "Battle/Team/TeamName") == GameManager.uInfo.name, 10);
        // the qualifiers' ranks of its battlefield (9153): the player's team first
        game.Click(War + "TagPanel/Tag/1/Bg");
        game.WaitUntil(() => game.Label(War + "QualifiersRank/ItemList/Grid/UI_CampWarQualifierItem/TeamName") == GameManager.uInfo.name, 10);
        Assert.Equal("1", game.Label(War + "QualifiersRank/ItemList/Grid/UI_CampWarQualifierItem/RankLab"));
        game.BackToCity();
    }

    [Fact]
    public void TournamentFinalIsWonInTheReadyRoom()
    {
        const string Tour = "HallUI/UI_ArenaTournament/";
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        // a server holding the tournament shows it on entering the arena (1700): its final, the player against Player 2
        Program.Tournament = true;
        try
        {
            game.Click("HallUI/UI_ChallegePanel/Panel/Arena/Bg");
            game.WaitUntil(() => game.Find(Tour + "PlayCheck/Reward/CompitorReward/startBtn") != null, 10);
        }
        finally { Program.Tournament = false; }
        Assert.Equal("Player 2", game.Label(Tour + "PlayCheck/totalItem/player1/player1"));
        // its start button: the ready room (8501 -> 1701), the player alone in it
        game.Click(Tour + "PlayCheck/Reward/CompitorReward/startBtn");
        game.WaitUntil(() => game.Label(Tour + "PlayReady/Player1/nameLab") == GameManager.uInfo.name, 10);
        Assert.Equal("???", game.Label(Tour + "PlayReady/Player2/nameLab"));
        // an emotion button shows one of its row's phrases (t_base_arena_chat 1) in the player's bubble
        game.Click(Tour + "PlayReady/emotion/1");
        Assert.StartsWith("chat 1 ", game.Label(Tour + "PlayReady/Player1/emotionLab"));
        // at the start Player 2 has not come: the player wins (1705); back in the bracket (8501 -> 1700) the final is the player's
        game.WaitUntil(() => GameManager.m_flyTextObj?.transform.Find("Text").GetComponent<UILabel>().text == "text 1513", 600);
        game.Click(Tour + "PlayReady/backBtn");
        game.WaitUntil(() => game.Find(Tour + "PlayCheck/Reward/championWatch") != null, 10);
        game.BackToCity();
    }

    // the relic war's first zone, from the challenge hub
    void OpenRelics()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Relic/Bg");
        EnterRelicZone();
    }

    // from the zones, zone 1's map of relics
    void EnterRelicZone()
    {
        game.WaitUntil(() => game.Find("HallUI/UI_RelicEnterPanel/Panel/1/Icon") != null, 10);
        game.Click("HallUI/UI_RelicEnterPanel/Panel/1/Icon");
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => game.Find(Relic1) != null, 10);
    }

    // the gold mine, from the challenge hub
    void OpenMine()
    {
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Ore/Bg");
        game.WaitUntil(() => game.Find(Mine + "SearchBtn") != null, 10);
    }
}
