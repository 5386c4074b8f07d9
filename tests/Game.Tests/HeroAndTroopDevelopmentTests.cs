/*
 * Each test drives the shared booted game through GameSession as a player would. OpenHero or
 * OpenTroop first logs in (or just goes back to the city), opens the hero or troop bag, waits for
 * the game to settle and selects one entry. The test then taps buttons and waits for a label, a
 * bag count or a uInfo field to reach an expected number, and ends with Back() so the next test
 * starts from the city. All tests share one account, so a test can see changes made by the tests
 * run before it.
 */
using System.Linq;
using Xunit;

// Summon, talents, halos and rebirth of heroes; troop break-through, training and attribute training; outfield skills.
[Collection("game")]
public class HeroAndTroopDevelopmentTests
{
    readonly GameSession game;

    public HeroAndTroopDevelopmentTests(GameSession game)
    {
        this.game = game;
    }

    /// <summary>
    /// Path prefixes; Right and Detail are built on Hero and Troops, so a change to those roots
    /// carries over to them.
    /// </summary>
    const string City = "HallUI/UI_Citypanel/Panel/UIHall/Anchor_LeftBottom/Table/";
    const string Hero = "HallUI/UI_HeroDetailPanel/HeroMessagePanel/", Right = Hero + "RightPanel/";
    const string Troops = "HallUI/UI_ArmyDetailPanel/", Detail = Troops + "Panel/ArmyDetail/";
    const string Otc = "HallUI/UI_SquadPanel/UI_OtcSkillPanel/Panel/", BackBtn = "HallUI/Hallpanel/UIHall/Anchor_Top/BackBtn";

    [Fact]
    public void SummonSpendsTheShardAndAddsTheHero()
    {
        OpenHero(10003);
        // Before the summon, the shard label reads 1/1.
        Assert.Equal("1/1", game.Label(Right + "HeroMsg/SoulStoneNum"));
        game.Click(Right + "HeroMsg/SoulStoneNum/Advance");
        // BagCount sums every bag entry with id 40003, so 0 means the shard is fully spent, not
        // just that one stack is gone.
        game.WaitUntil(() => GameManager.instrance.IsContain(10003, GameManager.heroDic) != null && GameSession.BagCount(40003) == 0, 10);
        game.Back();
    }

    [Fact]
    public void TalentForgetGivesTheStonesBackAndActivatingSpendsThem()
    {
        OpenHero(10002);
        game.Click(Right + "HeroMsg/TalentSkill/TalentSkillMessage");
        string row = Right + "TalentSkill/List/0/";
        game.WaitUntil(() => game.Find(row + "ForgetButton") != null, 10);

        // the forget button's event sends the forget (6112 -> 28, 1114): the row locks and its stones come back
        game.Click(row + "ForgetButton");
        // Waits up to 5 game seconds for the tip to read exactly this text; any other text times
        // out.
        game.FlyText("text 1249 10");
        game.WaitUntil(() => game.Find(row + "ForgetButton") == null, 10);

        // activating (6111 -> 28, 1113) opens it again for the stones
        int stones = GameManager.uInfo.magicStone;
        game.Click(row + "LvUpButton");
        // The activation costs 10 stones: with 30 before, the wait holds once magicStone reads 20
        // and the row is named Talent Lv1.
        game.WaitUntil(() => game.Label(row + "Msg/Name") == "Talent Lv1" && GameManager.uInfo.magicStone == stones - 10, 10);
        game.Back();
    }

    [Fact]
    public void HaloButtonGivesTheHeroAHalo()
    {
        OpenHero(10001);
        game.Click(Right + "HeroMsg/Halos/HalosBtn");
        game.WaitUntil(() => game.Find(Right + "Halos/Button") != null, 10);
        int gold = GameManager.uInfo.gold;
        game.Click(Right + "Halos/Button");
        // The halo costs 1 gold, checked together with the halo's name so both the reply and the
        // view have come in.
        game.WaitUntil(() => game.Label(Right + "Halos/Icon/Name") == "halos_name 1" && GameManager.uInfo.gold == gold - 1, 10);
        game.Back();
    }

    [Fact]
    public void RebirthBringsTheHeroBackToLevel1WithItsPotions()
    {
        OpenHero(10007);
        // The hero starts at LV2, so the drop to LV1 below shows the rebirth took effect.
        Assert.Equal("LV2", game.Label(Right + "HeroMsg/HeroTitle/Lv"));
        game.Click(Hero + "HeroReviveBtn");
        string panel = "HallUI/UI_HeroRevivePanel/ParentPanel/";
        // Waits for the free award's first cell to read 1, so the panel is filled before its free
        // button is tapped.
        game.WaitUntil(() => game.Label(panel + "FreeAward/0/Num") == "1", 10);
        int potions = GameSession.BagCount(1);
        game.Click(panel + "FreeRevBtn");
        game.WaitUntil(() => game.Label(Right + "HeroMsg/HeroTitle/Lv") == "LV1" && GameSession.BagCount(1) == potions + 1, 10);
        game.ClosesReward();
        game.Back();
    }

    [Fact]
    public void TroopBreakThroughSpendsTheTokenThenAsksForMore()
    {
        OpenTroop(20001);
        game.Click(Detail + "CurDetail/BreakupBtn");
        game.WaitUntil(() => game.Find(Detail + "NextDetail/BreakupBtn") != null, 10);
        game.Click(Detail + "NextDetail/BreakupBtn");
        game.WaitUntil(() => game.Find("GuideManager/UI_ArmyBreakPanel") != null, 10);
        // After one break, breakNum is 1 and the token 40010 is used up, which sends the next
        // break to the diamond path.
        Assert.Equal(1, Troop(20001).breakNum);
        Assert.Equal(0, GameSession.BagCount(40010));
        game.Click("GuideManager/UI_ArmyBreakPanel/Panel/SureBtn");

        // without a token the next level's break asks for a higher VIP level to pay diamonds instead
        game.Click(Detail + "CurDetail/BreakupBtn");
        game.WaitUntil(() => game.Find(Detail + "NextDetail/BreakupBtn2") != null, 10);
        game.Click(Detail + "NextDetail/BreakupBtn2");
        Assert.Equal("text 1224 1", game.Label("HallUI/UI_TipTwoBtn/TweenScale/Desc"));
        // Close the tip first, then the next-level detail, before Back() leaves the screen.
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/CloseBtn");
        game.Click(Detail + "NextDetail/CloseBtn");
        game.Back();
    }

    [Fact]
    public void TroopShowsItsLifeAttackAndDpsFromTheTroopTables()
    {
        OpenTroop(20001);
        ArmyInfo troop = Troop(20001);
        T_base_army_Template row = XMLManager.GetArmyTplt(20001);
        // The break row is looked up only when the troop has broken through at least once.
        T_base_armybreak_Template up = troop.breakNum == 0 ? default : XMLManager.GetBaseArmyBreakDSTplt(troop.breakNum);
        // Life is the base plus one grow per level above 1, scaled by the break's percent in
        // ten-thousandths and cut to an int. For example, init 100, grow 10, level 3 and 500 per
        // ten-thousand give (100 + 20) * 10500 / 10000 = 126.
        int life = (int)((row.init_life + row.life_grow * (troop.armyLv - 1)) * (10000 + up.init_life_per) / 10000);
        // Attack scales in thousandths: init 50, grow 5, level 3 and 100 per thousand give 60 *
        // 1100 / 1000 = 66.
        int attack = (int)((row.init_attack + row.attak_grow * (troop.armyLv - 1)) * (1000 + up.init_attack_per) / 1000);
        // life and attack (before any attribute training's share), seconds an attack (attack_time 1 ms: 3 a second at most), dps
        game.WaitUntil(() => game.Label(Detail + "CurDetail/BaseAttribute/Life").Split(' ')[0] == life.ToString(), 10);
        Assert.Equal(attack.ToString(), game.Label(Detail + "CurDetail/BaseAttribute/mainAtt").Split(' ')[0]);
        Assert.Equal("0.33 S", game.Label(Detail + "CurDetail/BaseAttribute/Attack"));
        // With 3 attacks a second, dps is three times the attack (66 gives 198).
        Assert.Equal((3 * attack).ToString(), game.Label(Detail + "CurDetail/HurtPerSec"));
        // Battle power grows linearly with level, with no break scaling.
        Assert.Equal((row.init_power + row.grow_power * (troop.armyLv - 1)).ToString(), game.Label(Detail + "BattlePower"));
        game.Back();
    }

    [Fact]
    public void TroopTrainingCountsDownAndASpeedUpFinishesIt()
    {
        OpenTroop(20001);
        int level = Troop(20001).armyLv, diamonds = GameManager.uInfo.diamond;
        game.Click(Detail + "CurDetail/levelUpBtn");
        string left = Troops + "Panel/TrainUpTime/leftTime";
        // A one-minute training reads 00:00:59 once its first second has gone.
        game.WaitUntil(() => game.Label(left) == "00:00:59", 10);

        // the second press offers the speed-up: a diamond for the minute left, and the level rises
        game.Click(Detail + "CurDetail/levelUpBtn");
        game.Click("GuideManager/UI_ArmySpeedPanel/Button");
        // The speed-up costs one diamond for the minute left and raises the level by exactly one.
        game.WaitUntil(() => Troop(20001).armyLv == level + 1 && GameManager.uInfo.diamond == diamonds - 1, 10);
        game.FlyText("text 1247");
        game.Click("GuideManager/UI_ArmyLevelUpPanel/Panel/SureBtn");
        game.Back();
    }

    [Fact]
    public void TroopAttributeTrainingRaisesTheOpenRowOnly()
    {
        game.LoginToHall();
        game.Click(City + "EnterArmyBag");
        game.WaitUntil(() => game.Find(Troops + "trainBtn") != null, 10);
        // Settle first, since the game ignores a new request while it waits for an answer.
        game.Settle();
        game.Click(Troops + "trainBtn");
        string train = Troops + "trainAttributView/Train/";
        Assert.Equal("text 1152", game.Label(train + "5/Title")); // rows 1 to 5 take titles 1148 to 1152 in order
        game.Click(train + "2/Up");
        // Row 2's Up gives tip 6069 instead of raising that row.
        game.FlyText("text 6069");

        int level = int.Parse(game.Label(train + "1/Lv")), gold = GameManager.uInfo.gold;
        game.Click(train + "1/Up");
        // One raise of row 1 costs 100 gold and adds one to its level label.
        game.WaitUntil(() => game.Label(train + "1/Lv") == (level + 1).ToString() && GameManager.uInfo.gold == gold - 100, 10);
        game.Click("GuideManager/UI_ArmyTrainResultPanel/sureBtn");
        game.Click(BackBtn); // closes the attribute view first
        game.Back();
    }

    [Fact]
    public void OutfieldSkillsOfTwoHeroesAreKeptOnLeaving()
    {
        // hero 2's second talent, activated (6111 -> 1113, and 1111 adds it to the outfield skills)
        OpenHero(10002);
        game.Click(Right + "HeroMsg/TalentSkill/TalentSkillMessage");
        string row = Right + "TalentSkill/List/1/";
        game.WaitUntil(() => game.Find(row + "LvUpButton") != null, 10);
        game.Click(row + "LvUpButton");
        game.WaitUntil(() => game.Label(row + "Msg/Name") == "Talent 2 Lv1", 10);
        game.Back();

        game.Click(City + "EnterLineUp");
        game.WaitUntil(() => game.Find("HallUI/UI_SquadPanel/Common/2") != null, 10);
        game.Settle();
        game.Click("HallUI/UI_SquadPanel/Common/2");
        // the first hero's talent, then hero 2's (the second row) new one
        game.Click(Otc + "Hero/0/Table/0/Icon");
        // The skill view takes no new pick until canClick is true again, so the second tap waits
        // for it.
        game.WaitUntil(() => SquadView.Instance.squadOtcskillView.canClick, 10);
        game.Click(Otc + "Hero/1/Table/1/Icon");
        game.WaitUntil(() => game.Sprite(Otc + "Active/1/Icon") == "skill_1004" && SquadView.Instance.squadOtcskillView.canClick, 10);

        // leaving sends the picks (6008 -> 1110) and goes back once they are kept: both
        game.Click(BackBtn);
        game.WaitUntil(() => game.CityOpen, 10);
        // Sites are sorted, so the order of otcSkillList does not matter, only that sites 1 and 2
        // are both kept.
        Assert.Equal(new[] { 1, 2 }, GameManager.otcSkillList.Select(x => x.site).OrderBy(x => x));
        Assert.Contains(GameManager.otcSkillList, x => x.heroId == 10002 && x.skillId == 100401);
    }

    void OpenHero(int id)
    {
        game.LoginToHall();
        game.Click(City + "EnterHeroBag");
        // The entry is tapped only after its icon exists and pending answers are in. The name
        // check then confirms the right panel shows this hero and not the one shown before.
        game.WaitUntil(() => game.Find(Hero + "HeroIcon/Table/" + id) != null, 10);
        game.Settle();
        game.Click(Hero + "HeroIcon/Table/" + id);
        game.WaitUntil(() => game.Label(Right + "HeroMsg/HeroTitle/Name") == XMLManager.GetHeroTplt(id).name, 10);
    }

    /// <summary>
    /// Unlike OpenHero, this returns without waiting for the detail; each caller waits for the
    /// element it needs.
    /// </summary>
    void OpenTroop(int id)
    {
        game.LoginToHall();
        game.Click(City + "EnterArmyBag");
        game.WaitUntil(() => game.Find(Troops + "Panel/HeroIcon/Table/" + id) != null, 10);
        game.Settle();
        game.Click(Troops + "Panel/HeroIcon/Table/" + id);
    }

    /// <summary>
    /// Gives the troop's ArmyInfo from armyDic, read fresh on each call so a wait sees the latest
    /// value.
    /// </summary>
    static ArmyInfo Troop(int id) => GameManager.instrance.IsContain(id, GameManager.armyDic);
}
