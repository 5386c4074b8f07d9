using UnityEngine;
using Xunit;

// Heroes, troops and the line-up, each opened from the Hall as a player does.
[Collection("game")]
public class HeroesTests
{
    readonly GameSession game;

    public HeroesTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/Anchor_LeftBottom/Table/";
    const string Heroes = "HallUI/UI_HeroDetailPanel/HeroMessagePanel/RightPanel/", Msg = Heroes + "HeroMsg/HeroTitle/";
    const string Hall = "HallUI/Hallpanel/UIHall/";

    [Fact]
    public void HeroLevelUpShowsNewLevel()
    {
        game.LoginToHall();
        game.Click(City + "EnterHeroBag");
        game.WaitUntil(() => Label(Msg + "Name") == "Hero 1", 10);
        int lv = int.Parse(Label(Msg + "Lv").Substring(2));

        game.Click(Msg + "LevelUp");
        string potions = Heroes + "LevelUp/ItemList/Table/0/Icon/Num";
        int count = int.Parse(Label(potions));
        game.Click(Heroes + "LevelUp/Use");
        game.WaitUntil(() => Label(Heroes + "LevelUp/Title/Lv") == "LV" + (lv + 1) && Label(potions) == (count - 1).ToString(), 10);
        Back();
    }

    // back to the city with the top bar's back button
    void Back()
    {
        game.Click(Hall + "Anchor_Top/BackBtn");
        game.WaitUntil(() => game.CityOpen, 10);
    }

    string Label(string path) => game.Find(path)?.GetComponent<UILabel>()?.text;
}
