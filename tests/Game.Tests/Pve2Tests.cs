using System.Linq;
using UnityEngine;
using Xunit;

// Elite stages, abyss exploration, team dungeon.
[Collection("game")]
public class Pve2Tests
{
    readonly GameSession game;

    public Pve2Tests(GameSession game)
    {
        this.game = game;
    }

    const string Elite = "HallUI/UI_ElitePlane/";

    [Fact]
    public void EliteSweepUsesChallengesAndShowsReward()
    {
        game.LoginToHall();
        int gold = GameManager.uInfo.gold;
        // the elite screen is opened by the task, vitality and stronger screens' "go" buttons
        UIManager.instance.SetState(UIState.UI_ElitePlane);
        game.WaitUntil(() => game.Find(Elite + "EliterList/Table/0") != null, 10);
        Assert.Equal("Elite 1", Label(Elite + "EliterList/Table/0/ChapterTitle"));
        Assert.True(game.Find(Elite + "BtnPanel/SweepBtn/RedPoint").GetComponent<UISprite>().enabled);

        game.Click(Elite + "BtnPanel/SweepBtn");
        game.WaitUntil(() => GameManager.instanceEliteDic[111].challengeTimes == 0, 10);
        Assert.EndsWith(": 0", Label(Elite + "EliterList/Table/0/ChallengeTimers"));
        Assert.Equal(gold + 200, GameManager.uInfo.gold);
        ClosesReward(40020);
        Assert.False(game.Find(Elite + "BtnPanel/SweepBtn/RedPoint").GetComponent<UISprite>().enabled);
        game.BackToCity();
    }

    // the reward panel shows item id; then it is closed
    void ClosesReward(int id)
    {
        game.WaitUntil(() => game.Find("GuideManager/UI_ShowReward/Reward/Plane/Table")?.GetComponentsInChildren<RewardItemScript>(true).Any(r => r.m_showId == id) == true, 5);
        game.Click("GuideManager/UI_ShowReward/Mask/Mask");
    }

    string Label(string path) => game.Find(path).GetComponent<UILabel>().text;
}
