using System.Linq;
using UnityEngine;
using Xunit;

// Mail, union, friends and chat, each opened from the Hall as a player does.
[Collection("game")]
public class SocialTests
{
    readonly GameSession game;

    public SocialTests(GameSession game)
    {
        this.game = game;
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/";
    const string Mail = "HallUI/Hallpanel/UIHall/UI_MailPanel/Panel/";

    [Fact]
    public void MailReadTakeAttachmentAndDelete()
    {
        game.LoginToHall();
        MailPanelAsInScene();
        System.IO.File.WriteAllText("/tmp/jsh/w0.txt", "wait at start: " + (game.Find("GuideManager/UI_Wait") != null));
        game.Click(City + "Anchor_LeftTop/Table/EnterEmial");
        game.WaitUntil(() => MailRow("Mail 2") != null, 5);
        System.IO.File.WriteAllText("/tmp/jsh/m1.txt", Shell.Show("HallUI/Hallpanel/UIHall/UI_MailPanel"));

        // a mail without attachment is read through the server (8200 -> 3101), which opens it
        ClickOn(MailRow("Mail 2").Find("Bg").gameObject);
        game.WaitUntil(() => game.Find(Mail + "Content") != null, 5);
        System.IO.File.WriteAllText("/tmp/jsh/m2.txt", Shell.Show("HallUI/Hallpanel/UIHall/UI_MailPanel") + game.LogTail(3000));
        Assert.Equal("Mail 2", Label(Mail + "Content/Title"));
        game.Click(Mail + "Content/BackBtn");
        game.WaitUntil(() => game.Find(Mail + "Content") == null, 5);
        Assert.Equal("email_read", MailRow("Mail 2").Find("Icon").GetComponent<UISprite>().spriteName);

        // the attachment (8201 -> 1301, 3102): one more item 1 in the bag, the mail shows it taken
        int before = ItemCount(1);
        ClickOn(MailRow("Mail 1").Find("Bg").gameObject);
        game.WaitUntil(() => game.Find(Mail + "Content") != null, 5);
        game.Click(Mail + "Content/GetRewardBtn");
        game.WaitUntil(() => ItemCount(1) == before + 1, 5);
        game.WaitUntil(() => game.Find(Mail + "Content") == null, 5);
        System.IO.File.WriteAllText("/tmp/jsh/m3.txt", Shell.Show("GuideManager") + game.LogTail(3000));
        game.Click("GuideManager/UI_ShowReward/Mask/Mask");
        ClickOn(MailRow("Mail 1").Find("Bg").gameObject);
        game.WaitUntil(() => game.Find(Mail + "Content") != null, 5);
        Assert.Equal(XMLManager.GetContentDSTplt(772), Label(Mail + "Content/GetRewardBtn/Label"));
        game.Click(Mail + "Content/BackBtn");

        // delete (8202 -> 3103): the row goes
        ClickOn(MailRow("Mail 2").Find("DeleteBtn").gameObject);
        game.WaitUntil(() => MailRow("Mail 2") == null, 5);
        Assert.NotNull(MailRow("Mail 1"));
        game.Click(Mail + "CloseBtn");
        System.IO.File.AppendAllText("/tmp/jsh/w0.txt", " wait at end: " + (game.Find("GuideManager/UI_Wait") != null));
    }

    [Fact]
    public void UnionListApplyCreateShowsUnionHome()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/Table/EnterUnion");
        game.WaitUntil(() => game.Find(Gangs + "Anchor_Top/Top/Gang/GangList/Table/0") != null, 5);
        Assert.Equal("Union 1", Label(Gangs + "Anchor_Top/Top/Gang/GangList/Table/0/gangName"));

        game.Click(Gangs + "Anchor_Top/Top/Gang/GangList/Table/0/EnterBtn");
        game.WaitUntil(() => Label(Gangs + "Anchor_Top/Top/Gang/GangList/Table/0/EnterBtn/Label") == XMLManager.GetContentDSTplt(1507), 5);

        game.Click(Gangs + "Anchor_Botton/Botton/Create");
        game.Type(Gangs + "Anchor_Top/Top/Gang/CreatePanel/Account/AccountInput", "Lions");
        game.Click(Gangs + "Anchor_Top/Top/Gang/CreatePanel/Create");
        game.WaitUntil(() => game.Find("HallUI/UI_UnionPanel") != null, 5);
        System.IO.File.WriteAllText("/tmp/jsh/u2.txt", Shell.Show("HallUI") + game.LogTail(5000));
        Assert.Equal("Lions", Label("HallUI/UI_UnionPanel/LeftPanel/LeftBg/data/UnionName"));
        game.BackToCity();

        // a member's union button opens the union home (9002 -> 4002)
        game.Click(City + "Anchor_LeftBottom/Table/EnterUnion");
        game.WaitUntil(() => game.Find("HallUI/UI_UnionPanel") != null, 5);
        Assert.Equal("Lions", Label("HallUI/UI_UnionPanel/LeftPanel/LeftBg/data/UnionName"));
        game.BackToCity();
    }

    [Fact]
    public void FriendExplore()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightTop/TopTable/EnterFriend");
        game.Wait(2);
        System.IO.File.WriteAllText("/tmp/jsh/f1.txt", Shell.Show("HallUI") + game.LogTail(5000));
        game.Click("HallUI/UI_FriendPanel/Top/TagButtons/1");
        game.Wait(1);
        System.IO.File.WriteAllText("/tmp/jsh/f2.txt", Shell.Show("HallUI/UI_FriendPanel") + game.LogTail(5000));
        game.Click("HallUI/UI_FriendPanel/Buttom/Buttons/2");
        game.Wait(1);
        System.IO.File.WriteAllText("/tmp/jsh/f3.txt", Shell.Show("HallUI/UI_FriendPanel") + game.LogTail(5000));
        game.Click("HallUI/UI_FriendPanel/Top/TagButtons/2");
        game.Wait(1);
        System.IO.File.WriteAllText("/tmp/jsh/f4.txt", Shell.Show("HallUI/UI_FriendPanel") + game.LogTail(5000));
        game.Click("HallUI/UI_FriendPanel/Buttom/Buttons/2");
        game.Wait(1);
        System.IO.File.WriteAllText("/tmp/jsh/f5.txt", Shell.Show("HallUI/UI_FriendPanel") + game.LogTail(5000));
        game.BackToCity();
    }

    [Fact]
    public void ChatExplore()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/EnterChat");
        game.Wait(2);
        System.IO.File.WriteAllText("/tmp/jsh/c1.txt", Shell.Show("HallUI/UI_Citypanel/Panel/UI_ChatPlanel") + game.LogTail(5000));
        game.Type("HallUI/UI_Citypanel/Panel/UI_ChatPlanel/Panel/ChatList/ChatString", "hello all");
        game.Click("HallUI/UI_Citypanel/Panel/UI_ChatPlanel/Panel/ChatList/SendBtn");
        game.Wait(2);
        System.IO.File.WriteAllText("/tmp/jsh/c2.txt", Shell.Show("HallUI/UI_Citypanel/Panel/UI_ChatPlanel") + game.LogTail(5000));
    }

    const string Gangs = "HallUI/UI_GangListPanel/";

    Transform MailRow(string title)
    {
        GameObject table = game.Find(Mail + "MailItemList/Table");
        if (table == null) return null;
        foreach (Transform row in table.transform)
            if (row.gameObject.activeInHierarchy && row.Find("Title").GetComponent<UILabel>().text == title) return row;
        return null;
    }

    static int ItemCount(int id) => GameManager.bagItemDic.Values.Where(i => i.id == id).Sum(i => i.num);

    string Label(string path) => game.Find(path)?.GetComponent<UILabel>()?.text;

    void ClickOn(GameObject g)
    {
        g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        game.Step();
    }

    // the Hall scene's mail panel carries MailView and starts closed, its detail part too (until the host builds it so)
    static void MailPanelAsInScene()
    {
        GameObject mail = HallView.instance.m_MailUIObj;
        if (mail.GetComponents<Component>().OfType<MailView>().Any()) return;
        mail.SetActive(false);
        mail.transform.Find("Panel/Content").gameObject.SetActive(false);
        mail.AddComponent<MailView>();
    }
}
