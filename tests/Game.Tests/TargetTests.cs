using System.Linq;
using UnityEngine;
using Xunit;

// The growth targets (chapter goals), opened from the Hall.
[Collection("game")]
public class TargetTests
{
    readonly GameSession game;

    public TargetTests(GameSession game)
    {
        this.game = game;
    }

    [Fact]
    public void ChapterTargetThenItsBoxClaimed()
    {
        game.LoginToHall();
        game.Click("HallUI/UI_Citypanel/Panel/UIHall/Anchor_RightTop/TopTable/EnterTarget");
        const string panel = "HallUI/UI_TargetPanel/Panel/";
        VitalityItem target = null;
        game.WaitUntil(() => (target = game.First<VitalityItem>(panel + "ItemList/Table")) != null, 10);
        Assert.Equal("Reach level 1", target.transform.Find("TaskDesc").GetComponent<UILabel>().text);
        Assert.Equal("[i]1/1[/i]", game.Label(panel + "MainTitle/2"));

        // chapter 1's box (t_base_task 2002) waits for its target (2001): refused with a tip
        game.Click(panel + "LeftPanel/GetButton");
        game.FlyText(XMLManager.GetContentDSTplt(2598));

        // the target (reached: level 1) is claimed (1 x 40020); it shows finished and the box opens (1 x 40020 more)
        int count = GameSession.BagCount(40020);
        game.Click(target.transform.Find("Button").gameObject);
        game.WaitUntil(() => target.m_finshTag && GameSession.BagCount(40020) == count + 1, 10);
        game.Click(panel + "LeftPanel/GetButton");
        game.WaitUntil(() => game.Find(panel + "LeftPanel/finish") != null, 10);
        Assert.Equal(count + 2, GameSession.BagCount(40020));
        Assert.Null(game.Find(panel + "LeftPanel/GetButton"));
        game.BackToCity();
    }
}
