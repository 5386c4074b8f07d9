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
    const string Gangs = "HallUI/UI_GangListPanel/Anchor_Top/Top/Gang/";
    const string Union = "HallUI/UI_UnionPanel/LeftPanel/LeftBg/data/UnionName";
    const string Friends = "HallUI/UI_FriendPanel/";
    const string Chat = "HallUI/UI_Citypanel/Panel/UI_ChatPlanel/Panel/ChatList/";

    [Fact]
    public void MailReadTakeAttachmentAndDelete()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftTop/Table/EnterEmial");
        game.WaitUntil(() => MailRow("Mail 2") != null, 5);

        // a mail without attachment opens once the server has marked it read (8200 -> 3101)
        game.Click(MailRow("Mail 2").Find("Bg").gameObject);
        game.WaitUntil(() => game.Label(Mail + "Content/Title") == "Mail 2", 5);
        game.Click(Mail + "Content/BackBtn");
        Assert.Equal("email_read", MailRow("Mail 2").Find("Icon").GetComponent<UISprite>().spriteName);

        // taking the attachment (8201 -> 1301, 3102) puts the item in the bag and marks the mail taken
        int before = GameSession.BagCount(1);
        game.Click(MailRow("Mail 1").Find("Bg").gameObject);
        game.Click(Mail + "Content/GetRewardBtn");
        game.WaitUntil(() => GameSession.BagCount(1) == before + 1 && game.Find(Mail + "Content") == null, 5);
        game.ClosesReward();
        game.Click(MailRow("Mail 1").Find("Bg").gameObject);
        Assert.Equal("text 772", game.Label(Mail + "Content/GetRewardBtn/Label"));
        game.Click(Mail + "Content/BackBtn");

        // deleting (8202 -> 3103) takes the row away
        game.Click(MailRow("Mail 2").Find("DeleteBtn").gameObject);
        game.WaitUntil(() => MailRow("Mail 2") == null, 5);
        Assert.NotNull(MailRow("Mail 1"));
        game.Click(Mail + "CloseBtn");
    }

    [Fact]
    public void MailWithUntakenAttachmentIsDeletedOnlyAfterConfirming()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftTop/Table/EnterEmial");
        game.WaitUntil(() => MailRow("Mail 3") != null, 5);
        game.Click(MailRow("Mail 3").Find("DeleteBtn").gameObject);
        game.Wait(1);
        Assert.NotNull(MailRow("Mail 3"));
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => MailRow("Mail 3") == null, 5);
        game.Click(Mail + "CloseBtn");
    }

    [Fact]
    public void UnionListApplyCreateAndHome()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/Table/EnterUnion");
        game.WaitUntil(() => game.Label(Gangs + "GangList/Table/0/gangName") == "Union 1", 5);

        game.Click(Gangs + "GangList/Table/0/EnterBtn");
        game.WaitUntil(() => game.Label(Gangs + "GangList/Table/0/EnterBtn/Label") == "text 1507", 5);

        // the next page (9000 -> 4000), asked for as a row near the end comes into view, keeps the list unfiltered
        GangSearchPanel list = game.Find("HallUI/UI_GangListPanel").GetComponent<GangSearchPanel>();
        list.GetNextGang();
        game.Settle();
        Assert.False(list.isFilter || game.Find(Gangs + "FilterBtn").GetComponent<UISprite>().enabled);

        // a name with a character outside the basic plane (two chars) is checked and sent
        game.Click("HallUI/UI_GangListPanel/Anchor_Botton/Botton/Create");
        game.Type(Gangs + "CreatePanel/Account/AccountInput", "Lions\U0001F981");
        game.Click(Gangs + "CreatePanel/Create");
        game.WaitUntil(() => game.Label(Union) == "Lions\U0001F981", 5);
        game.BackToCity();

        // a member's union button opens the union home (9002 -> 4002); leaving it (9010 -> 4012) brings the list back
        game.Click(City + "Anchor_LeftBottom/Table/EnterUnion");
        game.WaitUntil(() => game.Label(Union) == "Lions\U0001F981", 5);
        game.Click("HallUI/UI_UnionPanel/RightPanel/RightBg/MenberListPanel/UI_UnioPlayerInfo/Exit");
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
        game.WaitUntil(() => game.Find(Gangs) != null && GameManager.uInfo.gangId == 0, 5);
        game.BackToCity();
    }

    [Fact]
    public void FriendsAcceptRequestAndApply()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightTop/TopTable/EnterFriend");
        game.WaitUntil(() => game.Label(Friends + "Buttom/Num") == "0/50", 5);

        // the request from Player 20001, accepted: the friend count goes up
        game.Click(Friends + "Top/TagButtons/1");
        Assert.Equal(new[] { "Player 20001" }, FriendRows());
        game.Click(Friends + "Buttom/Buttons/2");
        game.WaitUntil(() => game.Label(Friends + "Buttom/Num") == "1/50", 5);

        // the suggested players, all applied to: they leave the list
        game.Click(Friends + "Top/TagButtons/2");
        game.WaitUntil(() => FriendRows().Length == 2, 5);
        game.Click(Friends + "Buttom/Buttons/2");
        game.WaitUntil(() => FriendRows().Length == 0, 5);
        game.BackToCity();
    }

    [Fact]
    public void ChatWorldMessageShowsInList()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/EnterChat");
        game.Type(Chat + "ChatString", "hello all");
        game.Click(Chat + "SendBtn");
        game.WaitUntil(() => game.Find(Chat + "Global_ChatView/UI_Table")?.GetComponentsInChildren<UILabel>().Any(l => l.text == "hello all") == true, 5);
        CityView.instance.SetChatPlayActive();
    }

    [Fact]
    public void HornsScrollInTheHallBannerForADiamondEach()
    {
        game.LoginToHall();
        int diamond = GameManager.uInfo.diamond;
        game.Click(City + "Anchor_LeftBottom/EnterChat");
        // the Trumpet tab's label (text 1415) is the popup's horn entry (6092): the horn channel is picked
        game.Click(Chat + "BtnList/Trumpet");
        foreach (string horn in new[] { "hear ye", "hear ye again" })
        {
            game.WaitUntil(() => !GameManager.instrance.isForbitChat, 15); // a message waits 10 s after the last one
            game.Type(Chat + "ChatString", horn);
            game.Click(Chat + "SendBtn");
            Assert.Equal("1", game.Label(Chat + "TrumpetTip/Diamond"));
            game.Click(Chat + "TrumpetTip/Sure");
            // the horn message (7101 -> 2101, type 2) goes to everyone and scrolls in the Hall's banner
            game.WaitUntil(() => game.Label("HallUI/Hallpanel/UIHall/Anchor_Top/UI_Notice/trumperInfo")?.EndsWith(horn) == true, 5);
        }
        // each took the diamond its prompt showed (t_base_config Speaker), the balance synced (11)
        game.WaitUntil(() => GameManager.uInfo.diamond == diamond - 2, 5);
        game.WaitUntil(() => !GameManager.instrance.isForbitChat, 15); // (so another test's can go at once)
        CityView.instance.SetChatPlayActive();
    }

    [Fact]
    public void CurrentTabAfterAnotherTabSendsNormalChat()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/EnterChat");
        game.WaitUntil(() => !GameManager.instrance.isForbitChat, 15); // a message waits 10 s after the last one
        // the Current tab's label (text 1414) is the popup's normal entry (6093): the normal channel is picked again
        game.Click(Chat + "BtnList/Trumpet");
        game.Click(Chat + "BtnList/Current");
        game.Type(Chat + "ChatString", "here and now");
        game.Click(Chat + "SendBtn");
        game.WaitUntil(() => game.Find(Chat + "Global_ChatView/UI_Table")?.GetComponentsInChildren<UILabel>().Any(l => l.text == "here and now") == true, 5);
        Assert.Equal((int)ChatType.NormalSay, GameManager.instrance.ChatCurrentList.Last(c => c.msg == "here and now").type);
        game.WaitUntil(() => !GameManager.instrance.isForbitChat, 15); // (so another test's can go at once)
        CityView.instance.SetChatPlayActive();
    }

    Transform MailRow(string title)
    {
        GameObject table = game.Find(Mail + "MailItemList/Table");
        return table?.transform.Cast<Transform>().FirstOrDefault(r => r.gameObject.activeSelf && r.Find("Title").GetComponent<UILabel>().text == title);
    }


    string[] FriendRows() => game.Find(Friends + "Top/ItemList/Table").transform.Cast<Transform>()
        .Where(r => r.gameObject.activeSelf).Select(r => r.Find("Name").GetComponent<UILabel>().text).ToArray();
}
