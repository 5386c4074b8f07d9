/*
 * Drives the running game through its UI to check hero level-up, hero star-up, troop activation
 * and the squad line-up, each starting from the Hall. Every step clicks a scene object by its
 * hierarchy path, then polls with WaitUntil until the screen shows the result. Each test ends by
 * going back, so the next test in the shared "game" collection starts from a known screen.
 * OpenHero1 is the common entry for the two hero tests and must run before they read the hero
 * labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Heroes, troops and the line-up, each opened from the Hall as a player does.
[Collection("game")]
public class HeroesTests
{
    /// <summary>
    /// The one GameSession shared by every class in the "game" collection, whose tests xUnit runs
    /// one at a time; screens, currencies and items left by one test are what the next one sees.
    /// </summary>
    readonly GameSession game;

    public HeroesTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/Anchor_LeftBottom/Table/";
    /// <summary>
    /// Msg nests under Heroes, so both must change together if the hero panel's hierarchy moves.
    /// </summary>
    const string Heroes = "HallUI/UI_HeroDetailPanel/HeroMessagePanel/RightPanel/", Msg = Heroes + "HeroMsg/HeroTitle/";
    const string Hall = "HallUI/Hallpanel/UIHall/";

    [Fact]
    public void HeroLevelUpShowsNewLevel()
    {
        OpenHero1();
        // The level label reads like "LV5"; Substring(2) drops the two-letter prefix to give 5,
        // and a label without that prefix would make int.Parse throw.
        int lv = int.Parse(game.Label(Msg + "Lv").Substring(2));
        game.Click(Msg + "LevelUp");
        string potions = Heroes + "LevelUp/ItemList/Table/0/Icon/Num";
        // Count of the first item in the level-up list before use; the wait below expects it to
        // drop by exactly one.
        int count = int.Parse(game.Label(potions));
        game.Click(Heroes + "LevelUp/Use");
        // Both must hold in the same poll: from LV5 with 3 items, the title must read LV6 and the
        // count 2.
        game.WaitUntil(() => game.Label(Heroes + "LevelUp/Title/Lv") == "LV" + (lv + 1) && game.Label(potions) == (count - 1).ToString(), 10);
        game.Back();
    }

    [Fact]
    public void HeroStarUpShowsNewStar()
    {
        OpenHero1();
        game.Click(Heroes + "HeroMsg/Stars/StarUp");
        string now = Heroes + "StarUp/Now/";
        // Star icons are children named 1 to 5 under Now; waiting for "1" makes sure the panel is
        // built before they are counted.
        game.WaitUntil(() => game.Find(now + "1") != null, 10);
        // Counts which of the icons 1 to 5 exist; with three shown, the wait after the confirm
        // looks for icon 4.
        int stars = Enumerable.Range(1, 5).Count(i => game.Find(now + i) != null);
        game.Click(Heroes + "StarUp/Confirm");
        game.WaitUntil(() => game.Find(now + (stars + 1)) != null, 10);
        game.Back();
    }

    [Fact]
    public void TroopActivationLightsItsIconAndOpensItsBreakPreview()
    {
        game.LoginToHall();
        game.Click(City + "EnterArmyBag");
        string troops = "HallUI/UI_ArmyDetailPanel/Panel/", icon = troops + "HeroIcon/Table/20002";
        game.WaitUntil(() => game.Find(icon) != null, 10);
        // The inactive troop's icon is tinted black; activation is detected below by the tint
        // turning white.
        Assert.Equal(Color.black, game.Find(icon).GetComponent<UISprite>().color);

        game.Settle();
        game.Click(icon);
        // This first press of BreakupBtn activates the troop; the same button pressed again
        // afterwards opens the break preview.
        game.Click(troops + "ArmyDetail/CurDetail/BreakupBtn");
        game.WaitUntil(() => game.Find(icon).GetComponent<UISprite>().color == Color.white, 10);

        // its break preview (6209 -> 1208) prices the token just spent in diamonds (t_base_diamond_add_train 40011)
        game.Settle();
        game.Click(troops + "ArmyDetail/CurDetail/BreakupBtn");
        // BreakupBtn2 appearing under NextDetail is the sign that the preview opened.
        game.WaitUntil(() => game.Find(troops + "ArmyDetail/NextDetail/BreakupBtn2") != null, 10);
        game.Click(troops + "ArmyDetail/NextDetail/CloseBtn");
        game.Back();
    }

    [Fact]
    public void LineUpPutsHeroOnSeat()
    {
        game.LoginToHall();
        game.Click(City + "EnterLineUp");
        string squad = "HallUI/UI_SquadPanel/HeroPanel/", hero = squad + "move/ScrollVIew/IconList/10007";
        game.WaitUntil(() => game.Find(hero) != null, 10);
        // Seat 0 must not already hold Hero 7, or the final wait would pass without any move
        // having happened.
        Assert.NotEqual("Hero 7", game.Label(squad + "HeroInfo/0/mName"));

        game.Settle();
        // holding the hero's icon shows the seat arrows; the first seat's arrow takes it there
        game.Find(hero).SendMessage("OnPress", true);
        game.Click("HallUI/UI_SquadPanel/HeroFlag/Arrow/0");
        game.WaitUntil(() => game.Label(squad + "HeroInfo/0/mName") == "Hero 7", 10);
        game.Back();
    }

    // the hero screen from the Hall, with the first hero chosen in its list
    void OpenHero1()
    {
        game.LoginToHall();
        game.Click(City + "EnterHeroBag");
        game.WaitUntil(() => game.Find("HallUI/UI_HeroDetailPanel/HeroMessagePanel/HeroIcon/Table/10001") != null, 10);
        game.Settle();
        game.Click("HallUI/UI_HeroDetailPanel/HeroMessagePanel/HeroIcon/Table/10001");
        game.WaitUntil(() => game.Label(Msg + "Name") == "Hero 1", 10);
    }
}
