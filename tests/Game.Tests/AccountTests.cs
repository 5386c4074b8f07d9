using System;
using UnityEngine;
using Xunit;

// The account's jobs: the tutorial's role name, the login and maintenance notices, the head picture, share, the anti-addiction notice, the level-up popup.
[Collection("game")]
public class AccountTests
{
    readonly GameSession game;

    public AccountTests(GameSession game)
    {
        this.game = game;
    }

    const string Hall = "HallUI/Hallpanel/UIHall/", Detail = Hall + "Detail/", City = "HallUI/UI_Citypanel/";
    const string Login = "UIRoot/Loginmanager/", Enter = Login + "EnterPanel/", Notice = Login + "SystemNotice/";

    [Fact]
    public void UnnamedAccountIsNamedInTheFirstBattle()
    {
        game.LoginToHall();
        game.Logout();
        game.LoginAgain();
        // the tutorial on (GAME_GUIDE=1): the unnamed account enters the first battle, whose intro opens the naming panel
        GuideManager.instance.GMCloseGuide = false;
        GuideManager.instance.CloseGuide = false;
        const string Naming = "BattleUI/GuideMovic/UI_NewCreateNamePanel/";
        string name = "r" + (Environment.TickCount & 0xffff);
        try
        {
            game.Click(Enter + "EnterBtn");
            game.WaitUntil(() => game.Find(Naming + "BgTitle/Button") != null, 60);
            game.Type(Naming + "BgTitle/InputName", name);
            game.Click(Naming + "BgTitle/Button");
            game.WaitUntil(() => GameManager.uInfo.name == name && game.Find(Naming + "BgTitle") == null, 10);
            Assert.Equal("text 1803 " + name, game.Label(Naming + "talk/Label"));
            // the naming's fade hands on to the intro, which shows the guide's skip button; it leads on to the city
            game.WaitUntil(() => game.Find("GuideManager/pass") != null, 20);
        }
        finally
        {
            GuideManager.instance.GMCloseGuide = true;
            GuideManager.instance.CloseGuide = true;
        }
        game.Click("GuideManager/pass");
        game.WaitUntil(() => game.CityOpen, 60);
        game.WaitUntil(() => UIManager.instance.shopRefreshTime != 0, 10);
        Assert.Equal(name, game.Label(Hall + "Anchor_Top/PlayerInfo/Name"));
        game.BackToCity();
    }

    [Fact]
    public void EnterPanelShowsTheNoticeAndAServerInMaintenanceItsNotice()
    {
        game.LoginToHall();
        game.Logout();
        game.LoginAgain();
        game.WaitUntil(() => game.Label(Notice + "DespPanel/Desp") == "Server notice", 10);
        game.Click(Notice + "CloseBtn");

        // the server listed in maintenance (type 3) answers the enter button with its notice (user/getCloseNotice)
        game.Click(Enter + "changeBtn");
        game.Click(Login + "SelectServicePanel/serviceParent/1/Bg");
        game.Step();
        game.Click(Enter + "EnterBtn");
        game.WaitUntil(() => game.Label(Notice + "GameUpdateDesp") == "S1 is closed for maintenance", 10);
        Assert.Equal("Maintenance", game.Label(Notice + "GameUpdateDesp/Title"));
        game.Click(Notice + "CloseBtn");
        Assert.Null(game.Find("HallUI"));

        // the open server enters (the enter button ignores clicks within 6 real seconds of the last one)
        game.Click(Enter + "changeBtn");
        game.Click(Login + "SelectServicePanel/serviceParent/0/Bg");
        float ready = Time.realtimeSinceStartup + 6.1f;
        while (Time.realtimeSinceStartup < ready) game.Step();
        game.LoginToHall();
    }

    [Fact]
    public void HeadPictureChosenShowsInTheHall()
    {
        game.LoginToHall();
        game.Click(Hall + "Anchor_Top/PlayerInfo");
        game.Click(Detail + "Icon");
        // the panel lists t_base_head_img, free pictures and a VIP one
        const string Heads = Detail + "UI_changeHeacIcon/";
        game.WaitUntil(() => game.Sprite(Heads + "FreeHead/1") == "head_2", 5);
        Assert.Equal("VIP1", game.Label(Heads + "VipHead/0/Label"));

        // choosing one (5105 -> 26) closes the panel and shows it in the details and the Hall
        game.Click(Heads + "FreeHead/1");
        game.WaitUntil(() => game.Sprite(Hall + "Anchor_Top/PlayerInfo/Icon") == "head_2", 10);
        Assert.Null(game.Find(Heads));
        Assert.Equal("head_2", game.Sprite(Detail + "Icon"));
        game.Click(Detail + "CloseBtn");
        game.BackToCity();
    }

    [Fact]
    public void ShareShowsTheCodeImageAndIsRewarded()
    {
        game.LoginToHall();
        // the login reply names the code image (codUrl), so the city shows the share button; the image comes from the web server
        game.Click(City + "Panel/UIHall/Anchor_LeftTop/Table/Share");
        game.WaitUntil(() => game.Find(City + "UI_SharePanel/Hide/QQShare") != null, 10);
        Assert.NotNull(game.Find(City + "UI_SharePanel/BackGround").GetComponent<UITexture>().mainTexture);
        Assert.Equal("3/3", game.Label(City + "UI_SharePanel/Hide/LeftTimeText"));
        // a share leaves for the share app and comes back (the app's focus): the game asks the share's reward (5029 -> 1301)
        int count = GameSession.BagCount(1);
        game.Click(City + "UI_SharePanel/Hide/QQShare");
        game.WaitUntil(() => GameSession.BagCount(1) == count + 10, 10);
        Assert.Equal("2/3", game.Label(City + "UI_SharePanel/Hide/LeftTimeText"));
        game.Click(City + "UI_SharePanel/Close");
        Assert.Null(game.Find(City + "UI_SharePanel"));
        game.BackToCity();
    }

    [Fact]
    public void AntiAddictionNoticeOpensFromTheHall()
    {
        // a new player of a server with anti-addiction on, no adult identity bound (bindIc 1, age 0)
        game.LoginToHall();
        game.Logout();
        Program.AntiAddiction = true;
        try { game.LoginToHall(); } finally { Program.AntiAddiction = false; }
        game.Wait(1); // the online clock picks the notice each second
        // the notice's button shows from the first hour online (AccumulatedOnlineTime 0)
        game.Click(Hall + "Anchor_Top/PlayerInfo/Prevent");
        game.WaitUntil(() => game.Find(City + "UI_PreventPanel") != null, 5);
        Assert.Equal("      desc 1", game.Label(City + "UI_PreventPanel/Label/contentLabel"));
        // its bind button opens the identity form; bound with its fields empty (their placeholders), it is refused with its tip
        const string Form = Hall + "BindLoginPanel/IdcardBindPanel/";
        game.Click(City + "UI_PreventPanel/bindBtn");
        game.WaitUntil(() => game.Find(Form + "bind") != null, 5);
        game.Click(Form + "bind");
        Assert.Equal("text 6521", game.Label(Form + "Tip0"));
        game.Click(Form + "ColoseNotice");
        game.WaitUntil(() => game.Find(Form) == null, 5);
        game.Logout();
        game.LoginToHall();
    }

    [Fact]
    public void TowerSweepLevelsUpANewPlayer()
    {
        game.LoginToHall();
        game.Logout();
        // a new account: 10 exp short of its next level
        game.LoginToHall();
        int level = GameManager.uInfo.level;
        game.Click(City + "Panel/UIHall/Anchor_RightBottom/Table/EnterChallege");
        game.WaitUntil(() => game.Find("HallUI/UI_ChallegePanel") != null, 10);
        game.Click("HallUI/UI_ChallegePanel/Panel/Copter/Bg");
        game.WaitUntil(() => game.Find("HallUI/UI_CopterPanel/Panel/RightPanel/Buttons/SweepBtn") != null, 10);
        game.Click("HallUI/UI_CopterPanel/Panel/RightPanel/Buttons/SweepBtn");
        game.Click("HallUI/UI_CopterPanel/Panel/RightPanel/mopupTip/Button");

        // the sweep's experience (6652 -> 12) raises the level: the level-up popup shows it
        const string LevelUp = "HallUI/UI_LevelUpPanel/Panel/";
        game.WaitUntil(() => game.Find(LevelUp) != null, 10);
        Assert.Equal(level.ToString(), game.Label(LevelUp + "PreLevel"));
        Assert.Equal((level + 1).ToString(), game.Label(LevelUp + "UpLevel"));
        Assert.Equal(level + 1, GameManager.uInfo.level);
        game.Click(LevelUp + "Button/Mask");
        Assert.Null(game.Find(LevelUp));
        game.ClosesReward();
        game.BackToCity();
        Assert.Equal((level + 1).ToString(), game.Label(Hall + "Anchor_Top/PlayerInfo/Lv"));
    }
}
