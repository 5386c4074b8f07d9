// Stand-in game server: replies for private chat, union member chat, friends' energy and deleting, and union management.
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterContacts()
    {
        // private chat: a player's card (7102 -> 2102: the line-up's heroes and power), the messages held with a friend (7103 -> 2103)
        On(7102, "reqChatPlayerInfoMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "chatPlayerId"), power = 0;
            Player p = Accounts.PlayerById(id) ?? new Player(id, "Player " + id);
            int[] line = new int[3];
            foreach (int[] h in p.heroes)
                if (h[2] > 0)
                {
                    line[h[2] - 1] = h[1];
                    power += 100 * h[3];
                }
            Add(o, 2102, "ChatPlayerInfoMsg", "heroId1", line[0], "heroId2", line[1], "heroId3", line[2], "fightCapacity", power,
                "playerId", id, "playerName", p.name, "vip", p.vipLv);
        });
        On(7103, "reqChatPlayerInfoMsg", (s, q, o) => Add(o, 2103, "resChatInfosMsg", "chatInfos", Chats(s.player.chats, Msg.Int(q, "chatPlayerId"))));

        // friends' energy: a gift (7152 -> 2152) is answered by the stand-in friend with one of its own; taking it (7153 -> 10, 2153) gives 1 energy
        On(7152, "reqPresentMsg", (s, q, o) =>
        {
            List<int> ids = (List<int>)Msg.Get(q, "ids");
            foreach (int id in ids)
                s.player.gifts.TryAdd(id, 1);
            Add(o, 2152, "resFriendListMsg", "friendList", FriendsOf(s.player, ids));
        });
        On(7153, "reqGetPresentMsg", (s, q, o) =>
        {
            List<int> ids = ((List<int>)Msg.Get(q, "ids")).FindAll(id => s.player.gifts.GetValueOrDefault(id) == 1);
            foreach (int id in ids)
                s.player.gifts[id] = 2;
            s.player.energy += ids.Count;
            Add(o, 10, "ResSyncEnargy", "curNum", s.player.energy);
            Add(o, 2153, "resFriendListMsg", "friendList", FriendsOf(s.player, ids), "totalNum", ids.Count);
        });
        // deleting a friend (7155 -> 2155) drops the record
        On(7155, "reqDeleteFriendMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "id");
            s.player.friends.RemoveAll(f => f[0] == id);
            s.player.gifts.Remove(id);
            Add(o, 2155, "FriendInfoMsg", "id", id);
        });

        // union management: the players asking to join (9004 -> 4004); agreeing (9006) makes one a member (4011, 4007), refusing drops it;
        // the notice (9007 -> 4007); a member's job (9009 -> 4011, 4009); removing a member (9011 -> 4010, 4007)
        On(9004, null, (s, q, o) => Add(o, 4004, "ResGangApplyListMsg", "applys",
            s.player.gangApplies.ConvertAll(id => new object[] { "nickName", "Player " + id, "playerId", id, "level", 10 })));
        On(9006, "ReqGangArgeeMsg", (s, q, o) =>
        {
            Player p = s.player;
            int id = Msg.Int(q, "playerId");
            if (!p.gangApplies.Remove(id) || Msg.Int(q, "type") != 0)
                return;
            p.gangMembers[id] = 5;
            Add(o, 4011, "SyncGangMenberInfoMsg", "menberInfos", new[] { Member(id, 5) });
            Add(o, 4007, "SyncGangInfoMsg", "gangInfo", Gang(p)[1]);
        });
        On(9007, "ReqGangAlertNogiceMsg", (s, q, o) =>
        {
            s.player.gangNotice = Msg.Str(q, "notice");
            Add(o, 4007, "SyncGangInfoMsg", "gangInfo", Gang(s.player)[1]);
        });
        On(9009, "ReqGangSetJobMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "playerId"), job = Msg.Int(q, "job");
            if (!s.player.gangMembers.ContainsKey(id))
                return;
            s.player.gangMembers[id] = job;
            Add(o, 4011, "SyncGangMenberInfoMsg", "menberInfos", new[] { Member(id, job) });
            Add(o, 4009, "ReqGangSetJobMsg", "playerId", id, "job", job);
        });
        On(9011, "ReqGangRemoveMenberMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "playerId");
            s.player.gangMembers.Remove(id);
            Add(o, 4010, "SyncGangRemoveMenberMsg", "playerId", id);
            Add(o, 4007, "SyncGangInfoMsg", "gangInfo", Gang(s.player)[1]);
        });

        // union member chat: a row per member (9027 -> 4025), the messages with one (9028 -> 4026), a message sent (9029 -> 4027 the
        // message, 4028 its row), read (9030 -> 4029: the client hands the result to the union home's sign-in case, 0 leaves that alone)
        On(9027, null, (s, q, o) =>
        {
            List<object[]> rows = new List<object[]>();
            foreach (int id in s.player.gangMembers.Keys)
                rows.Add(GangChat(id));
            Add(o, 4025, "ResGangChatMsg", "gangChats", rows);
        });
        On(9028, "ReqGangChatListMsg", (s, q, o) => Add(o, 4026, "ResGangChatListMsg", "chatList", Chats(s.player.gangChats, Msg.Int(q, "targetPlayerId"))));
        On(9029, "ReqSendGangChatMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "targetPlayerId");
            object[] chat = { "sender", s.player.userId, "chatTime", Player.Now(), "content", Msg.Str(q, "content"), "name", s.player.name, "receive", id };
            Chats(s.player.gangChats, id).Add(chat);
            Add(o, 4027, "SyncSendGangChatInfoMsg", "chatInfo", chat);
            Add(o, 4028, "SyncSendGangChatMsg", "chat", GangChat(id));
        });
        On(9030, null, (s, q, o) => Add(o, 4029, "ResGangSignMsg", "result", 0));
    }

    // the messages held with another player (a new list at first)
    static List<object[]> Chats(Dictionary<int, List<object[]>> all, int id)
    {
        List<object[]> list;
        if (!all.TryGetValue(id, out list))
            all[id] = list = new List<object[]>();
        return list;
    }

    static List<object[]> FriendsOf(Player p, List<int> ids)
    {
        return p.friends.FindAll(f => ids.Contains(f[0])).ConvertAll(f => Friend(p, f));
    }

    // another member of the own union, a stand-in player
    static object[] Member(int id, int job)
    {
        return new object[] { "playerId", id, "nickName", "Player " + id, "job", job, "level", 10 };
    }

    static List<object[]> Members(Player p)
    {
        List<object[]> list = new List<object[]> { Member(p) };
        foreach (KeyValuePair<int, int> m in p.gangMembers)
            list.Add(Member(m.Key, m.Value));
        return list;
    }

    // a member's chat row (the stand-in members write nothing, so nothing is unread)
    static object[] GangChat(int id)
    {
        return new object[] { "targetPlayerName", "Player " + id, "level", 10, "targetPlayerId", id };
    }
}
