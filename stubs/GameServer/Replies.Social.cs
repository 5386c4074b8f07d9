// Stand-in game server: replies for the social jobs (union quit, friends, chat).
using System;
using System.Collections.Generic;

public static partial class Replies
{
    // players the friend screens show besides the player: id -> name is "Player <id>"
    static readonly int[] Strangers = { 20002, 20003 };

    static void RegisterSocial()
    {
        // union: leaving sets the gang id back to 0 (the client then asks for the list again)
        On(9010, null, (s, q, o) =>
        {
            s.player.gangId = 0;
            Add(o, 4012, "SyncGangIdMsg", "gangId", 0);
        });

        // friends: the friend screen, suggestions, applying, accepting or refusing requests
        On(7160, null, (s, q, o) =>
        {
            List<object[]> list = new List<object[]>();
            foreach (int[] f in s.player.friends)
                if (f[2] == 1)
                    list.Add(new object[] { "id", f[0], "friendLv", 10, "friendName", "Player " + f[1], "lastOnlineTime", 0 });
            Add(o, 2161, "ShowFriendListMsg", "sysCurTime", Player.Now(), "friendList", list);
        });
        On(7159, null, (s, q, o) =>
        {
            List<object[]> list = new List<object[]>();
            foreach (int id in Strangers)
                if (!s.player.friends.Exists(f => f[1] == id))
                    list.Add(new object[] { "id", 0, "playerIdA", s.player.userId, "playerIdB", id, "friendLv", 10, "friendName", "Player " + id });
            Add(o, 2160, "resFriendListMsg", "friendList", list);
        });
        // the other player (no client here) accepts at once: the friend is added (2156)
        On(7150, "reqApplyFriendMsg", (s, q, o) =>
        {
            int[] f = new[] { NextFriendId(s.player), Msg.Int(q, "targetId"), 3 };
            s.player.friends.Add(f);
            Add(o, 2150, "FriendInfoMsg", Friend(s.player, f));
            f[2] = 1;
            Add(o, 2156, "FriendInfoMsg", Friend(s.player, f));
        });
        On(7151, "reqAgreeApplyMsg", (s, q, o) =>
        {
            bool agree = Msg.Int(q, "isAgree") == 1;
            List<object[]> list = new List<object[]>();
            foreach (int id in (List<int>)Msg.Get(q, "ids"))
            {
                int[] f = s.player.friends.Find(x => x[0] == id && x[2] == 2);
                if (f == null)
                    continue;
                if (agree)
                    f[2] = 1;
                else
                    s.player.friends.Remove(f);
                object[] m = Friend(s.player, f);
                m[Array.IndexOf(m, "state") + 1] = agree ? 1 : 0;
                list.Add(m);
            }
            Add(o, 2151, "resFriendListMsg", "friendList", list);
        });

        // chat: the server passes the message on to everyone, the sender included
        // (a private message, type 4, is held for the chat with that player: 7103; a union one, type 6, for the union's: 7105);
        // a horn (type 2) costs t_base_config Speaker's 1 diamond: one the player cannot pay is not passed on
        On(7101, "reqChatMsg", (s, q, o) =>
        {
            if (Msg.Int(q, "type") == 2)
            {
                if (s.player.diamond < 1)
                    return;
                Pay(s, o, 1);
            }
            object[] chat = { "playerId", s.player.userId, "playerName", s.player.name,
                "vip", s.player.vipLv, "type", Msg.Int(q, "type"), "msg", Msg.Str(q, "msg"), "chatTime", Player.Now() };
            if (Msg.Int(q, "type") == 4)
                Chats(s.player.chats, Msg.Int(q, "toPlayerId")).Add(chat);
            if (Msg.Int(q, "type") == 6 && s.player.gangId != 0)
                s.player.gangTalk.Add(chat);
            Add(o, 2101, "ChatInfoMsg", chat);
        });
        On(7105, null, (s, q, o) => Add(o, 2104, "resChatInfosMsg", "chatInfos", s.player.gangId != 0 ? s.player.gangTalk : new List<object[]>()));
    }

    static int NextFriendId(Player p)
    {
        int id = 1;
        foreach (int[] f in p.friends)
            id = Math.Max(id, f[0] + 1);
        return id;
    }

    // a friend record as the client reads it: A applied to B (state 2), or friends (state 1); presentA/B: energy waiting for A/B (2 taken)
    static object[] Friend(Player p, int[] f)
    {
        bool mine = f[2] == 3;
        int ours = p.gifts.GetValueOrDefault(f[0]), theirs = ours > 0 ? 1 : 0;
        return new object[]
        {
            "id", f[0], "playerIdA", mine ? p.userId : f[1], "playerIdB", mine ? f[1] : p.userId, "state", f[2] == 1 ? 1 : 2,
            "friendLv", 10, "friendName", "Player " + f[1], "presentA", mine ? ours : theirs, "presentB", mine ? theirs : ours,
        };
    }

    static List<object[]> Friends(Player p)
    {
        List<object[]> list = new List<object[]>();
        foreach (int[] f in p.friends)
            list.Add(Friend(p, f));
        return list;
    }
}
