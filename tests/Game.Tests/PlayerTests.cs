/*
 * Checks the player detail screen and nearby Hall features: sound and music toggles saved in
 * PlayerPrefs, free then paid renaming, and redeem codes. It also covers logout and re-login, game
 * notices and the VIP list. OpenDetail and CloseDetail bracket most tests, so each starts from the
 * Hall and returns there, as the session is shared. Rename serves both rename tests and builds a
 * name unlikely to repeat, so the top-bar wait can only be met by that rename.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The player's own screens from the Hall top bar: details and settings, nickname, redeem code, logout; game notices; VIP privileges.
[Collection("game")]
public class PlayerTests
{
    /// <summary>
    /// Shared across the "game" collection; the account's name, diamonds and items carry over
    /// between tests.
    /// </summary>
    readonly GameSession game;

    public PlayerTests(GameSession game)
    {
        this.game = game;
    }

    const string Hall = "HallUI/Hallpanel/UIHall/";
    const string Detail = Hall + "Detail/";

    [Fact]
    public void DetailSwitchesSoundAndMusicAndRenames()
    {
        OpenDetail();
        Assert.Equal(GameManager.uInfo.name, game.Label(Detail + "Name"));

        // One click on each Bg turns that setting off: the prefs then hold 0 and the music source
        // stops; a second click on each turns them back on and stores 1.
        game.Click(Detail + "SoundBtn/Bg");
        game.Click(Detail + "MusicBtn/Bg");
        Assert.Equal(0, PlayerPrefs.GetInt("SoundIsOpen"));
        Assert.Equal(0, PlayerPrefs.GetInt("MusicIsOpen"));
        // Each button's own sprite is expected enabled while its setting is off and disabled once
        // it is on.
        Assert.True(game.Find(Detail + "SoundBtn").GetComponent<UISprite>().enabled);
        Assert.False(GameManager.instrance.audioSource.isPlaying);
        game.Click(Detail + "SoundBtn/Bg");
        game.Click(Detail + "MusicBtn/Bg");
        Assert.True(GameManager.instrance.audioSource.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundIsOpen"));
        Assert.Equal(1, PlayerPrefs.GetInt("MusicIsOpen"));
        Assert.False(game.Find(Detail + "MusicBtn").GetComponent<UISprite>().enabled);

        string name = Rename();
        Assert.Equal(name, game.Label(Detail + "Name"));
        CloseDetail();
    }

    [Fact]
    public void RenameAgainAsksAndSpendsDiamonds()
    {
        OpenDetail();
        // When isFirstChangeName is 0, one rename is done first without a confirm, so the rename
        // below is the one that goes through the cost dialog.
        if (GameManager.uInfo.isFirstChangeName == 0) Rename();
        int diamond = GameManager.uInfo.diamond;
        // Passes the two-button tip's button so the cost is confirmed; the wait expects 100
        // diamonds taken, for example 500 becoming 400.
        Rename("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => GameManager.uInfo.diamond == diamond - 100, 10);
        CloseDetail();
    }

    // a new name through the rename panel (confirming the cost dialog when given), shown in the top bar
    string Rename(string confirm = null)
    {
        // Built from the low 16 bits of TickCount and the current diamonds: tick 0x1234 (4660)
        // with 200 diamonds gives "n4660200". Diamonds fall after a paid rename, so a second name
        // differs from the first.
        string name = "n" + (Environment.TickCount & 0xffff) + GameManager.uInfo.diamond;
        game.Click(Detail + "Name/Bg");
        game.WaitUntil(() => game.Find(Detail + "UI_ChangeNamePanel") != null, 5);
        game.Type(Detail + "UI_ChangeNamePanel/newName", name);
        game.Click(Detail + "UI_ChangeNamePanel/sureBtn");
        // Clicked only when given, for the paid rename's cost dialog.
        if (confirm != null) game.Click(confirm);
        // The top bar is the check, so a rename that is not applied runs into the wait's limit.
        game.WaitUntil(() => game.Label(Hall + "Anchor_Top/PlayerInfo/Name") == name, 10);
        return name;
    }

    [Fact]
    public void RedeemCodeWrongKeepsBoxThenRightGivesItem()
    {
        OpenDetail();
        // Count of item 1 before redeeming; the wrong code must leave it unchanged and the right
        // one must add one.
        int count = GameSession.BagCount(1);
        game.Click(Detail + "EnterCodeBtn");
        game.Type(Detail + "Gift/InputNum", "WRONG");
        game.Click(Detail + "Gift/SureBtn");
        // Waits for UI_Wait to go, then half a second more, so a delayed close of the Gift box or
        // a late item would still be caught below.
        game.WaitUntil(() => game.Find("GuideManager/UI_Wait") == null, 10);
        game.Wait(0.5f);
        Assert.NotNull(game.Find(Detail + "Gift"));
        Assert.Equal(count, GameSession.BagCount(1));

        game.Type(Detail + "Gift/InputNum", "GIFT1");
        game.Click(Detail + "Gift/SureBtn");
        // The right code closes the Gift box and adds one item 1.
        game.WaitUntil(() => game.Find(Detail + "Gift") == null, 10);
        Assert.Equal(count + 1, GameSession.BagCount(1));
        CloseDetail();
    }

    [Fact]
    public void LogoutReturnsToLoginAndLoginComesBack()
    {
        OpenDetail();
        string name = GameManager.uInfo.name;
        game.Click(Detail + "SettingBtn");
        // The longer limit of 30 covers the move back to the login panel; HallUI must be gone
        // afterwards.
        game.WaitUntil(() => game.Find("UIRoot/Loginmanager/LoginPanel") != null, 30);
        Assert.Null(game.Find("HallUI"));

        // the same account again, then the fixture enters the server (its enter button listens from the panel's Start, a frame later)
        game.LoginAgain();
        game.LoginToHall();
        // The same name after logging in again shows the same account came back.
        Assert.Equal(name, GameManager.uInfo.name);
    }

    [Fact]
    public void GameNoticeShowsNoticeText()
    {
        game.LoginToHall();
        game.WaitUntil(() => GameManager.gameNoticeTitlelList.Count > 0, 10);
        game.Click("HallUI/UI_Citypanel/Panel/UIHall/Anchor_LeftTop/Table/EnterSystemNotice");
        game.WaitUntil(() => game.Label(Hall + "GameNotice/NoticeParent/NoticeContentDesp/content") == "Notice 1 text", 10);
        Assert.Equal("Notice 1", game.Label(Hall + "GameNotice/NoticeParent/TitleTip"));
        game.Click(Hall + "GameNotice/ColoseNotice");
        // Closing must remove the notice at once, without waiting.
        Assert.Null(game.Find(Hall + "GameNotice"));
    }

    [Fact]
    public void VipBadgeShowsVipLevels()
    {
        game.LoginToHall();
        game.Click(Hall + "Anchor_Top/PlayerInfo/Vip/Bg");
        const string Vip = "HallUI/UI_RechargePanel/Panel/VipPrivilgePanel/";
        game.WaitUntil(() => game.Find(Vip + "VipList/Table") != null, 10);
        // Collects each VipItem's Lv label in list order.
        string[] rows = game.Find(Vip + "VipList/Table").GetComponentsInChildren<VipItem>()
            .Select(v => v.transform.Find("Lv").GetComponent<UILabel>().text).ToArray();
        // The labels must match "VIP " plus each key of the VIP data, in the same order; keys 0,
        // 1, 2 would need "VIP 0", "VIP 1", "VIP 2".
        Assert.Equal(XMLManager.baseVipDS.DataSet.Keys.Select(lv => "VIP " + lv), rows);
        game.BackToCity();
    }

    void OpenDetail()
    {
        game.LoginToHall();
        game.Click(Hall + "Anchor_Top/PlayerInfo");
        game.WaitUntil(() => game.Find(Detail) != null, 5);
    }

    void CloseDetail()
    {
        game.Click(Detail + "CloseBtn");
        // Closing must remove the detail panel at once, before going back to the city.
        Assert.Null(game.Find(Detail));
        game.BackToCity();
    }
}
