using UnityEngine;
using Xunit;

// PvP: the ladder's battle, logs, enemies and points.
[Collection("game")]
public class PvpTests
{
    readonly GameSession game;

    public PvpTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/", Ladder = "HallUI/UI_LadderPanel/Panel/";

    [Fact]
    public void LadderBattleSpendsAPointThatCanBeBought()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterLadder");
        game.WaitUntil(() => game.Label(Ladder + "Title/ChallegePoint") == "5/5", 10);
        game.Click(Ladder + "Players/UI_LadderPlayer/ChallegeBtn");
        game.Click("HallUI/UI_LadderPanel/UI_AdjustmentPanel/AttackBtn");
        // battle data (6510) -> the Arena scene; its end settles (6511) and shows the result over the battle
        game.WaitUntil(() => BattleControl.instrance != null && GameManager.instrance.TypeNewLadder(), 30);
        game.WaitUntil(() => game.Find("BattleUI/UI_BattleNewLadderResult") != null, 300);
        bool won = game.Find("BattleUI/UI_BattleNewLadderResult/win") != null;
        game.Click(won ? "BattleUI/UI_BattleNewLadderResult/win/BtnPanel/win/Sprite" : "BattleUI/UI_BattleNewLadderResult/lose/loseBtn/Sprite");
        // back in the city (the Arena scene returns there), the ladder shows the point spent
        game.WaitUntil(() => game.CityOpen, 60);
        game.Click(City + "Anchor_RightBottom/Table/EnterLadder");
        game.WaitUntil(() => game.Label(Ladder + "Title/ChallegePoint") == "4/5", 10);

        // the log of that challenge (6513); a point bought for 10 diamonds (6514) now that one is short
        game.Click(Ladder + "Title/RecordBtn");
        game.WaitUntil(() => game.Find(Ladder + "RecordPanel/ItemList/Grid/UI_LadderRecordItem") != null, 10);
        Assert.Equal(won ? "+10" : "-5", game.Label(Ladder + "RecordPanel/ItemList/Grid/UI_LadderRecordItem/Score"));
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
}
