using System.Linq;
using UnityEngine;
using Xunit;

// The Hall's own pop-ups and the stage popup of the chapter map, reached with the host's typed clicks.
[Collection("game")]
public class HallTests
{
    readonly GameSession game;

    public HallTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/";
    const string Hall = "HallUI/Hallpanel/UIHall/";
    const string Popup = "HallUI/UI_MapPanel/UI_FBDetail/Panel/";

    [Fact]
    public void GuideButtonsAreHiddenWithTheGuideOff()
    {
        // the guide's tap-through mask and skip button show only when the guide calls for them
        game.LoginToHall();
        Assert.Null(game.Find("GuideManager/Mask"));
        Assert.Null(game.Find("GuideManager/pass"));
    }

    [Fact]
    public void TapOnStageNodeOpensItsPopup()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightBottom/Table/EnterBattle");
        game.Click("HallUI/UI_CopyPanel/Panel/Left");
        game.WaitUntil(() => game.Find("HallUI/UI_MapPanel_new") != null, 5);
        game.Click("HallUI/UI_MapPanel_new/Panel/Map/List/MapNode_1/Collider");
        string node = "HallUI/UI_MapPanel/MapSectionPanel/1_1/tubiao/2/UI_MapNodeBossItem";
        game.WaitUntil(() => game.Find(node) != null, 5);

        // the 3D node reads the mouse (OnMouseDown/OnMouseUp), which a typed click sends
        game.Click(node);
        game.WaitUntil(() => game.Find(Popup + "ChallegeBtn") != null, 10);
        // its buy-sweeps pop-up waits for its button
        Assert.Null(game.Find(Popup + "SupplementSweepTimes"));
        game.Click(Popup + "CloseBtn");
        game.BackToCity();
    }

    [Fact]
    public void NotificationListsLitRedPointsAndJumps()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightTop/TopTable/EnterInform");
        game.WaitUntil(() => Rows().Length > 0, 5);

        // a row per red point lit on the city (the mail one comes from the server's push at login, 136)
        Assert.Equal(CityView.instance.GetRedPoint().Select(p => "notice_" + (int)p), Rows().Select(r => r.Find("Icon").GetComponent<UISprite>().spriteName));
        // a row's button closes the panel and goes to its screen
        game.Click(Rows()[0].Find("btn").gameObject);
        Assert.Null(game.Find(Hall + "NotificationPanel"));
        game.WaitUntil(() => UIManager.instance.uiState != UIState.UI_Citypanel || HallView.instance.IsOpenMialUI(), 10);
        if (HallView.instance.IsOpenMialUI()) game.Click(Hall + "UI_MailPanel/Panel/CloseBtn");
        game.BackToCity();
    }

    [Fact]
    public void BindPanelComesByItselfAndBindsThePhone()
    {
        // a new account (the prompt comes once a login): closing the login's first-recharge offer brings an unbound player the bind panel (its phone form: the account is registered)
        game.LoginToHall();
        game.Logout();
        game.LoginToHall();
        game.WaitUntil(() => game.Find(Hall + "BindLoginPanel/PhoneBindPanel") != null, 5);

        // binding (5026 -> 11, 9, 137) marks the phone bound and shows its reward, paid: 1 diamond, 1 gold (t_base_config bingPhoneAward)
        int gold = GameManager.uInfo.gold, diamond = GameManager.uInfo.diamond;
        game.Type(Hall + "BindLoginPanel/PhoneBindPanel/phone/AccountInput", "13800000000");
        game.Click(Hall + "BindLoginPanel/PhoneBindPanel/bind");
        Assert.Null(game.Find(Hall + "BindLoginPanel"));
        game.WaitUntil(() => GameManager.uInfo.bingPhone == 1, 10);
        game.ClosesReward();
        Assert.Equal(gold + 1, GameManager.uInfo.gold);
        Assert.Equal(diamond + 1, GameManager.uInfo.diamond);
        game.BackToCity();
    }

    Transform[] Rows() => game.Find(Hall + "NotificationPanel/Panel/Table")?.GetComponentsInChildren<NotificationItem>().Select(i => i.transform).ToArray() ?? new Transform[0];
}
