using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The session under the jobs: a lost link and the reconnect dialog, being logged in elsewhere (then a guest login), and frames the link reads.
[Collection("game")]
public class SessionTests
{
    readonly GameSession game;

    public SessionTests(GameSession game)
    {
        this.game = game;
    }

    const string Tip = "GuideManager/UI_TipOneBtn";

    [Fact]
    public void LostLinkShowsReconnectDialogAndReconnects()
    {
        game.LoginToHall();
        UserInfo before = GameManager.uInfo;
        GameHost.DropAll();
        game.WaitUntil(() => NetMgr.GetInstance().isError, 10);

        // the missed heartbeats bring up the dialog; its button reconnects and logs in again (15003 loginType 2 -> 5)
        game.WaitUntil(() => game.Find(Tip) != null, 60);
        game.Click(Tip + "/Panel/Btn");
        game.WaitUntil(() => GameManager.uInfo != before && game.Find(Tip) == null && game.Find("GuideManager/UI_Wait") == null, 20);
        Assert.Equal(2, GameManager.instrance.loginType);
        Assert.Equal(before.playerId, GameManager.uInfo.playerId);
        Assert.True(game.CityOpen);

        // the heartbeats get their replies again: two heartbeat periods pass without the dialog
        game.Wait(35);
        Assert.Null(game.Find(Tip));
        Assert.True(GameManager.HeartBeatNum < GameManager.instrance.maxHeartLost);
        game.BackToCity();
    }

    [Fact]
    public void KickedToLoginThenGuestLoginReachesEnterPanel()
    {
        game.LoginToHall();
        int id = GameManager.uInfo.playerId;
        GameHost.Push(MessageParse.Parse(Msg.Make("ResLoginOtherMsg", "notifyMsg", "logged in elsewhere"), Cmd.CMD_BACK_LOGIN_OTHER, 0, 0, 0));
        game.WaitUntil(() => game.Find(Login) != null, 30);
        Assert.False(NetMgr.GetInstance().Connected);
        Assert.Equal(0, GameManager.uInfo.playerId);
        game.FlyText("logged in elsewhere");

        // the guest button: the web server's tourist account (user/getTourist), logged in, at the enter panel
        game.Click(Login + "/traverllerBtn");
        game.WaitUntil(() => game.Find(Enter) != null, 20);
        Assert.StartsWith("guest", PlayerPrefs.GetString("touristID"));
        Assert.Equal(PlayerPrefs.GetString("touristID"), Loginmanager.Instance.GetCurrentUser().userName);

        // back to the shared account (the host's Login scene has no switch-account button); the login button ignores clicks within 1.5 real seconds of the last login
        Loginmanager.Instance.SwitchUI(LoginUI.Login);
        float ready = Time.realtimeSinceStartup + 1.6f;
        while (Time.realtimeSinceStartup < ready) game.Step();
        game.LoginAgain();
        game.LoginToHall();
        Assert.Equal(id, GameManager.uInfo.playerId);
    }

    [Fact]
    public void UnknownFrameIsDroppedAndSplitReplyIsRead()
    {
        game.LoginToHall();
        byte[] unknown = MessageParse.Parse(Msg.Make("resLoginErrorMsg", "msg", "not for anyone"), 12345, 0, 0, 0);
        byte[] tip = MessageParse.Parse(Msg.Make("resLoginErrorMsg", "msg", "split reply"), Cmd.C_LOGIN_BEFORE_ERROR, 0, 0, 0);
        // one stream: the unknown frame whole, then the reply cut inside its head and inside its body
        GameHost.Push(unknown.Concat(tip).ToArray(), unknown.Length + 5, unknown.Length + 24);
        game.FlyText("split reply");
        Assert.True(NetMgr.GetInstance().Connected);
    }

    const string Login = "UIRoot/Loginmanager/LoginPanel", Enter = "UIRoot/Loginmanager/EnterPanel";
}
