/*
 * Drives the arena and the rank lists through the live UI: each test reaches the Hall, clicks
 * scene paths built from the City and Arena prefixes, and waits on game state with timeouts in
 * seconds. The main test fights five challenges in a row, each through Challenge, and checks the
 * remaining count and reputation after every return to the city, then checks that a sixth is
 * refused. LeaveBattle runs in a finally, so a failed check mid-battle still returns the shared
 * session to the Hall for the next test.
 */
using UnityEngine;
using Xunit;

// The arena (from the challenge hub: rank, rival, challenge, battle, result), the rank lists and another player's info.
[Collection("game")]
public class ArenaTests
{
    /// <summary>
    /// xUnit injects one session for the whole "game" collection, so every test must end back in
    /// the city.
    /// </summary>
    readonly GameSession game;

    public ArenaTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/", Arena = "HallUI/UI_Arena/";

    [Fact]
    public void ArenaChallengesEndWithResultUntilNoneLeft()
    {
        OpenArena();
        Assert.Equal("100", game.Find(Arena).GetComponent<ArenaView>().ranking.text);
        Assert.Equal("Player 2", game.Find(Arena + "Rivals/0/name").GetComponent<UILabel>().text);
        // Taken once before the loop and raised only by wins, so the check after each fight
        // compares against the running total.
        int reputation = GameManager.uInfo.reputation;

        // the day's five challenges, each against new rivals (a beaten rival takes no tap)
        for (int left = 4; left >= 0; left--)
        {
            Challenge();
            try
            {
                // The fight must really have started as a PVP battle before the long wait for its
                // result panel.
                game.WaitUntil(() => BattleControl.instrance != null && GameManager.instrance.TypePVP(), 30);
                ArenaAccountView result = null;
                // The lambda stores the panel as a side effect, so it can be used once the wait
                // ends; 300 s allows a whole fight.
                game.WaitUntil(() => (result = game.Find("BattleUI/UI_PVPResultPanel")?.GetComponent<ArenaAccountView>()) != null, 300);
                // Any state other than Lose counts as a win and picks the victory button.
                bool win = BattleManager.instrance.state != BattleState.Lose;
                game.Click(win ? result.vectoryBtn : result.failBtn);
                game.WaitUntil(() => game.CityOpen, 60);
                OpenArena();
                // The count falls with the loop: after the first fight left is 4, so the label
                // reads " : 4[-]/5".
                Assert.Equal(" : " + left + "[-]/5", game.Find(Arena).GetComponent<ArenaView>().challengeLeftNum.text);
                // a win's reputation (10) is kept and synced (22): the arena shows it
                reputation += win ? 10 : 0;
                Assert.Equal(reputation.ToString(), game.Label(Arena + "RightTitleDesc/Reputation"));
            }
            finally
            {
                LeaveBattle();
            }
        }

        // none left: the challenge is refused (5000, its error's text) and no fight starts
        Challenge();
        game.FlyText("desc 4");
        game.Settle();
        // No battle controller must exist, and the arena panel must still be open.
        Assert.True(BattleControl.instrance == null && game.Find(Arena) != null);
        game.BackToCity();
    }

    [Fact]
    public void NewRivalsCostADiamond()
    {
        OpenArena();
        int diamond = GameManager.uInfo.diamond;
        game.Click(Arena + "refleshBtn");
        game.Click(Arena + "sureBtn");
        game.WaitUntil(() => GameManager.uInfo.diamond == diamond - 1, 10);
        Assert.NotNull(game.Find(Arena + "Rivals/0/Pos/Model_10002"));
        game.BackToCity();
    }

    [Fact]
    public void ArenaRankingShowsTopAndOwnRank()
    {
        OpenArena();
        game.Click(Arena + "rankBtn");
        game.WaitUntil(() => game.Find(Arena + "rankView/UIgrid/0") != null, 10);
        Assert.Equal("Player 2", game.Find(Arena + "rankView/UIgrid/0/Name").GetComponent<UILabel>().text);
        Assert.Equal(GameManager.instrance.mArenaInfo.myRank.ToString(), game.Find(Arena + "rankView/PlayerAreanInfo/Rank").GetComponent<UILabel>().text);
        game.BackToCity();
    }

    [Fact]
    public void RankListShowsPlayersAndOnesInfo()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftTop/Table/EnterRank");
        const string List = "HallUI/UI_RankPanel/RightPanel/Panel/Rank_LvPanel/ItemList/Grid";
        game.WaitUntil(() => game.Find(List)?.GetComponentsInChildren<RankPanelItem>().Length > 0, 10);
        RankPanelItem first = game.Find(List).GetComponentsInChildren<RankPanelItem>()[0];
        Assert.Equal("Player 2", first.transform.Find("Name").GetComponent<UILabel>().text);

        game.Click(first.transform.Find("Icon").gameObject);
        const string Info = "HallUI/Hallpanel/UIHall/UI_PlayerMsgPanel/Panel/";
        game.WaitUntil(() => game.Find(Info) != null, 10);
        Assert.Equal("Player 2", game.Find(Info + "Top/PlayerName").GetComponent<UILabel>().text);
        Assert.Equal("Hero 2", game.Find(Info + "HeroModel/HeroName").GetComponent<UILabel>().text);
        game.Click(Info + "CloseBtn");
        game.BackToCity();
    }

    // from the Hall through the challenge hub to the arena, with its rival shown
    void OpenArena()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Arena/Bg");
        // A rival's model is placed under Pos only once the rivals have loaded, so a child there
        // means the arena is ready.
        game.WaitUntil(() => game.Find(Arena + "Rivals/0/Pos")?.transform.childCount > 0, 10);
    }

    // new rivals (6602, a diamond), then a challenge of the first
    void Challenge()
    {
        // The current rival is held so the wait below can tell when the refresh has replaced it.
        Transform pos = game.Find(Arena + "Rivals/0/Pos").transform;
        GameObject rival = pos.GetChild(0).gameObject;
        game.Click(Arena + "refleshBtn");
        game.Click(Arena + "sureBtn");
        // A destroyed Unity object compares equal to null, so !rival turns true once the old model
        // is gone.
        game.WaitUntil(() => !rival && pos.childCount > 0, 10);
        game.Click(pos.GetChild(0).gameObject);
        game.Click(Arena + "TipView/ChallengeBtn");
    }

    // a battle left unfinished goes back to the Hall as its result panel's button does
    void LeaveBattle()
    {
        // Nothing to undo when no battle is running, for example after a fight that already
        // returned to the city.
        if (BattleControl.instrance == null)
            return;
        GameManager.instrance.switchId = SwitchView.Back;
        GameManager.instrance.JumpScene(GameState.Loading);
        game.WaitUntil(() => game.CityOpen, 60);
    }
}
