using System.Linq;
using UnityEngine;
using Xunit;

// Private chat, union member chat, friends' energy, search and delete, and union management, each from the Hall as a player does.
[Collection("game")]
public class ChatFriendsAndUnionTests
{
    readonly GameSession game;
    readonly UnionTests union;

    public ChatFriendsAndUnionTests(GameSession game)
    {
        this.game = game;
        union = new UnionTests(game);
    }

    const string City = "HallUI/UI_Citypanel/Panel/UIHall/";
    const string Chat = "HallUI/UI_Citypanel/Panel/UI_ChatPlanel/Panel/ChatList/";
    const string Friends = "HallUI/UI_FriendPanel/", Mail = Friends + "Top/Mail/";
    const string Home = "HallUI/UI_UnionPanel/", Left = Home + "LeftPanel/LeftBg/", Right = Home + "RightPanel/RightBg/";

    [Fact]
    public void PrivateChatShowsSendersCardAndFriendsHeldMessages()
    {
        game.LoginToHall();
        // a sender's name (7102 -> 2102) shows the player's card: the player's own has no add button
        game.Click(City + "Anchor_LeftBottom/EnterChat");
        game.WaitUntil(() => !GameManager.instrance.isForbitChat, 15); // a message waits 10 s after the last one
        game.Type(Chat + "ChatString", "my card");
        game.Click(Chat + "SendBtn");
        game.WaitUntil(() => ChatRow(Chat + "Global_ChatView/UI_Table", "my card") != null, 5);
        game.Click(ChatRow(Chat + "Global_ChatView/UI_Table", "my card").Find("PlayerInfo/collider").gameObject);
        string card = "HallUI/Hallpanel/UIHall/AddFriend/Parent/";
        game.WaitUntil(() => game.Label(card + "heroInfo") == GameManager.uInfo.name, 5);
        Assert.Null(game.Find(card + "AddBtn"));
        game.Click(card + "ColoseAddFriend");
        game.WaitUntil(() => !GameManager.instrance.isForbitChat, 15); // (so another test's can go at once)
        CityView.instance.SetChatPlayActive();

        // a friend's chat (7103 -> 2103) holds the messages sent to them (7101, type 4)
        game.Click(City + "Anchor_RightTop/TopTable/EnterFriend");
        Befriend(20101);
        game.WaitUntil(() => FriendRow("Player 20101") != null, 5);
        game.Click(FriendRow("Player 20101").Find("MailBtn").gameObject);
        game.WaitUntil(() => game.Label(Mail + "Name") == "Player 20101", 5);
        game.Type(Mail + "Panel/Input", "see you");
        game.Click(Mail + "Button");
        game.WaitUntil(() => ChatRow(Mail + "ItemList/Table", "see you") != null, 5);
        game.Click(Mail + "CloseBtn");
        game.Click(FriendRow("Player 20101").Find("MailBtn").gameObject);
        game.WaitUntil(() => ChatRow(Mail + "ItemList/Table", "see you") != null, 5);
        game.Click(Mail + "CloseBtn");
        Delete("Player 20101");
        game.BackToCity();
    }

    [Fact]
    public void FriendsEnergyGiftAndTakeSearchAndDelete()
    {
        game.LoginToHall();
        game.Click(City + "Anchor_RightTop/TopTable/EnterFriend");
        // search: an empty one shows its tip; a player's id lists the player, applied to, a friend
        game.WaitUntil(() => game.Find(Friends + "Top/TagButtons/2") != null, 5);
        game.Click(Friends + "Top/TagButtons/2");
        game.Type(Friends + "Buttom/Search/Input", "");
        game.Click(Friends + "Buttom/Search");
        game.FlyText("text 930");
        Befriend(20102);
        game.WaitUntil(() => FriendRow("Player 20102") != null, 5);

        // a gift (7152 -> 2152) is answered by the friend's own; taking it (7153 -> 10, 2153) adds its energy, once
        int energy = GameManager.uInfo.enargy;
        game.Click(FriendRow("Player 20102").Find("Btn1").gameObject);
        game.FlyText("text 813");
        game.Click(FriendRow("Player 20102").Find("Btn2").gameObject);
        game.FlyText("text 814 1");
        Assert.Equal(energy + 1, GameManager.uInfo.enargy);
        game.Click(FriendRow("Player 20102").Find("Btn2").gameObject);
        game.FlyText("text 993");

        int count = GameManager.friendList.Count;
        Delete("Player 20102");
        Assert.Equal(count - 1 + "/50", game.Label(Friends + "Buttom/Num"));
        game.BackToCity();
    }

    [Fact]
    public void UnionMemberChatSendsAndHoldsMessages()
    {
        union.JoinUnion();
        Agree();
        // the chat button lists the members (9027 -> 4025); a row opens the chat with it (9028 -> 4026), a message sent (9029 -> 4027) shows
        string row = Home + "UI_UnionChatList/ChatListPanle/UITable/GangChatInfoItem/", chat = Home + "UI_UnionPrivateChat/";
        game.Click(Left + "ChatBtn");
        game.WaitUntil(() => game.Label(row + "name") == "Player 20002", 5);
        game.Click(row + "Button");
        game.WaitUntil(() => game.Label(chat + "Name") == "Player 20002", 5);
        game.Type(chat + "Panel/Input", "hello member");
        game.Click(chat + "Button");
        game.WaitUntil(() => ChatRow(chat + "ItemList/Table", "hello member") != null, 5);

        // opened again, the chat holds it
        game.Click(chat + "CloseBtn");
        game.Click(Left + "ChatBtn");
        game.WaitUntil(() => game.Find(row + "Button") != null, 5);
        game.Click(row + "Button");
        game.WaitUntil(() => ChatRow(chat + "ItemList/Table", "hello member") != null, 5);
        game.Click(chat + "CloseBtn");
        Remove();
        union.LeaveUnion();
    }

    [Fact]
    public void UnionChatMessageIsThereAfterLoggingInAgain()
    {
        union.JoinUnion();
        game.BackToCity();
        game.Click(City + "Anchor_LeftBottom/EnterChat");
        game.WaitUntil(() => !GameManager.instrance.isForbitChat, 15); // a message waits 10 s after the last one
        game.Click(Chat + "BtnList/Union");
        game.Type(Chat + "ChatString", "hello union");
        game.Click(Chat + "SendBtn");
        game.WaitUntil(() => ChatRow(Chat + "Global_ChatView/UI_Table", "hello union") != null, 5);

        // the union holds its messages (7101, type 6): the next login brings them back (7105 -> 2104)
        game.Logout();
        game.LoginAgain();
        game.LoginToHall();
        game.Click(City + "Anchor_LeftBottom/EnterChat");
        game.Click(Chat + "BtnList/Union");
        game.WaitUntil(() => ChatRow(Chat + "Global_ChatView/UI_Table", "hello union") != null, 5);
        game.WaitUntil(() => !GameManager.instrance.isForbitChat, 15); // (so another test's can go at once)
        CityView.instance.SetChatPlayActive();
        union.LeaveUnion();
    }

    [Fact]
    public void UnionNoticeApplicantJobAndRemoval()
    {
        union.JoinUnion();
        // the notice (9007 -> 4007) comes back from the union's info
        game.Type(Left + "notice", "Welcome");
        game.Click(Left + "SureBtn");
        game.WaitUntil(() => UnionPanel.instance.gangInfo.notice == "Welcome", 5);

        // the stand-in player who asked to join is agreed to; its row takes a job (9009 -> 4011, 4009), then is removed
        Agree();
        game.Click(Right + "MemberBtn");
        Job("0/0");
        game.WaitUntil(() => MemberRow("Player 20002").Find("Job").GetComponent<UILabel>().text == "text 1309", 5);
        Remove();
        union.LeaveUnion();
    }

    // the member's row opens its menu; an entry confirmed
    void Job(string entry)
    {
        Assert.Equal("Player 20002", game.Label(Right + "MenberListPanel/UI_UnioPlayerInfo#2/Name")); // the player's own row is first
        game.Click(Right + "MenberListPanel/UI_UnioPlayerInfo#2/Bg");
        game.WaitUntil(() => game.Find(Right + "JobChange/Panel/Grid/" + entry) != null, 5);
        game.Click(Right + "JobChange/Panel/Grid/" + entry);
        game.Click("HallUI/UI_TipTwoBtn/TweenScale/Btn");
    }

    // the member removed (9011 -> 4010, 4007): its row goes, the union counts one (its president may leave again)
    void Remove()
    {
        game.Click(Right + "MemberBtn");
        Job("5/5");
        game.WaitUntil(() => MemberRow("Player 20002") == null && game.Label(Left + "data/Count") == "1/20", 5);
    }

    // in the friend panel: its search (7154) finds the player, applying (7150) makes a friend (the other player accepts, 2156)
    void Befriend(int id)
    {
        game.WaitUntil(() => game.Find(Friends + "Top/TagButtons/2") != null, 5);
        game.Click(Friends + "Top/TagButtons/2");
        game.Type(Friends + "Buttom/Search/Input", id.ToString());
        game.Click(Friends + "Buttom/Search");
        game.WaitUntil(() => FriendRow("Player " + id) != null, 5);
        game.Click(Friends + "Buttom/Buttons/2");
        game.WaitUntil(() => GameManager.friendList.Exists(f => f.friendName == "Player " + id), 5);
        game.Wait(1); // the apply's reply opens the add tab again, and its suggestions (7159) redraw the list when they come
        game.Click(Friends + "Top/TagButtons/0");
    }

    // delete mode, the friend's delete button (7155 -> 2155): the row goes
    void Delete(string name)
    {
        game.Click(Friends + "Buttom/Buttons/0");
        game.Click(FriendRow(name).Find("DeleteBtn").gameObject);
        game.WaitUntil(() => FriendRow(name) == null, 5);
    }

    // the stand-in player asking to join (9004 -> 4004), agreed to (9006 -> 4011, 4007): the union counts two, the list asked again is empty
    void Agree()
    {
        string apply = Right + "ApplyListPanel/UI_UnionApplyInfo";
        game.Click(Right + "ApplyBtn");
        game.WaitUntil(() => game.Label(apply + "/Name") == "Player 20002", 5);
        game.Click(apply + "/Agree");
        game.WaitUntil(() => game.Label(Left + "data/Count") == "2/20" && game.Find(apply) == null, 5);
    }

    Transform FriendRow(string name) => game.Find(Friends + "Top/ItemList/Table")?.GetComponentsInChildren<FriendItem>().Select(i => i.transform)
        .FirstOrDefault(r => r.Find("Name").GetComponent<UILabel>().text == name);

    Transform MemberRow(string name) => game.Find(Right + "MenberListPanel").GetComponentsInChildren<UnioPlayerInfo>().Select(i => i.transform)
        .FirstOrDefault(r => r.Find("Name").GetComponent<UILabel>().text == name);

    Transform ChatRow(string table, string text) => game.Find(table)?.GetComponentsInChildren<ChatItem>().Select(i => i.transform)
        .FirstOrDefault(r => r.Find("ChatInfo").GetComponent<UILabel>().text == text);
}
