// Stand-in game server: elite stages (sweep), abyss exploration, team dungeon.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    // the abyss floor's cells: 0 empty, 1 boss, 2 monster, 3 box (its monsters and boxes are t_base_exploremonster / explorebox 1)
    static readonly int[] AbyssCells = { 0, 2, 2, 2, 2, 2, 1, 3, 1 };

    static void RegisterDungeons()
    {
        // elite sweep: each stage asked for uses up its challenges and pays gold and an item
        On(6012, "ReqEliteInstanceSweepMsg", (s, q, o) =>
        {
            List<int> ids = (List<int>)Msg.Get(q, "instanceId");
            Gold(s, o, 200 * ids.Count);
            Give(s, o, 40020, ids.Count);
            Add(o, 1009, "ResSweepEliteMsg", "instanceId", ids,
                "rewardMsg", new[] { new object[] { "itemId", 10000, "num", 200 * ids.Count, "type", 1 }, new object[] { "itemId", 40020, "num", ids.Count, "type", 1 } });
        });

        // abyss: one floor of a row of 7 cells (the player on the first, monsters, a boss at the end) and 2 cells below (a box, a boss),
        // shown as the player left them; the heart and its level-up (10 abyss fire)
        On(9200, null, (s, q, o) =>
        {
            List<object[]> nodes = new List<object[]>();
            for (int i = 0; i < AbyssCells.Length; i++)
                nodes.Add(new object[] { "id", i, "type", AbyssCells[i], "state", s.player.abyss[i], "configid", 1, "source1", AbyssCells[i] == 3 ? 0 : 1,
                    "source2", s.player.heroes[0][1].ToString() });
            Add(o, 4200, "ResExploreInfoMsg", "personSiteId", s.player.abyssSite, "currMapId", 1, "nodes", nodes, "outSite", -1);
        });
        On(9207, null, (s, q, o) => Add(o, 4207, "ResExploreHeartInfoMsg", "heartId", s.player.heart, "mapMaxId", 101));
        On(9208, null, (s, q, o) =>
        {
            Player p = s.player;
            p.AddItem(284, -10);
            p.heart++;
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(p));
            Add(o, 4208, "ResExploreHeartUpLevelMsg", "result", 1, "heartId", p.heart);
        });

        // team dungeon: the entry (3 entries left today, tier 1 open); a room made by the player alone; its chat (empty)
        On(9300, null, (s, q, o) => Add(o, 4300, "ResTeamRoomEnterMsg", "type", 0, "num", new object[] { "num", 3, "buyNum", 0 }, "mapDiff", new List<int> { 1 }));
        On(9301, "ReqTeamRoomCreateMsg", (s, q, o) =>
        {
            Player p = s.player;
            Add(o, 4301, "ResTeamRoomCreateMsg", "result", 0, "teamRoomInfo", new object[]
            {
                "roomInfo", new object[] { "roomId", 1, "name", p.name, "mapTypeId", Msg.Int(q, "mapTypeId"), "mapLevel", 1, "mapDiffId", Msg.Int(q, "mapDiffId"), "menberNum", 1, "fight", 100 },
                "menbers", new[] { new object[] { "playerId", p.userId, "name", p.name, "job", 1, "level", p.level, "vip", p.vipLv, "fight", 100, "online", 1 } },
            });
        });
        On(7107, null, (s, q, o) => Add(o, 2108, "resChatInfosMsg"));
    }
}
