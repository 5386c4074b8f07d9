// Stand-in game server: elite stages (sweep), abyss exploration, team dungeon.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterPve2()
    {
        // elite sweep: each stage asked for uses up its challenges and pays gold and an item
        On(6012, "ReqEliteInstanceSweepMsg", (s, q, o) =>
        {
            Player p = s.player;
            List<int> ids = (List<int>)Msg.Get(q, "instanceId");
            Gold(s, o, 200 * ids.Count);
            p.AddItem(40020, ids.Count);
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(p));
            Add(o, 1009, "ResSweepEliteMsg", "instanceId", ids,
                "rewardMsg", new[] { new object[] { "itemId", 10000, "num", 200 * ids.Count, "type", 1 }, new object[] { "itemId", 40020, "num", ids.Count, "type", 1 } });
        });
    }
}
