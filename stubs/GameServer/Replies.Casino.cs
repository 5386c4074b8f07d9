// Stand-in game server: the casino's tabs (treasure box, open-box, snatch), its tickets and its points shop.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    // the 132 reply's casino data: the open-box's box 1 (1 ticket; 8 prizes, enough for its reel; 40030 the special one), the snatch's prize 1 (40001, 10 shares)
    static object[] CasinoBase()
    {
        return new object[]
        {
            "box", new[] { new object[] { "id", 1, "name", "Box 1", "openPrice", 1, "award", 1, "specialAward", "1#2" } },
            "boxAward", new[] { new object[] { "id", 1, "awardId", "40001#40002#40003#40004#40010#40011#40020#40030", "awardType", "1#1#1#1#1#1#1#1",
                "awardNum", "1#1#1#1#1#1#1#1", "awardSpecialType", "1#1#1#1#1#1#1#2" } },
            "indiana", new[] { new object[] { "id", 1, "awardId", 40001, "awardType", 1, "needCount", 10 } },
        };
    }

    // the 133 reply's casino data (the tickets are in ActiveData)
    static object[] CasinoData(Player p)
    {
        return new object[]
        {
            "treasureHouse", TreasureHouse(p, ""),
            "openBoxMsg", new object[] { "endTime", Player.Now() + 6 * 86400 }, "backpackMsg", BoxPack(p),
            "indianaMsg", Indiana(p),
        };
    }

    // the treasure box: free draws left, then 1 ticket a draw (10 for ten); its bonus (1 x 40002) after 10 draws; no draw is logged
    static object[] TreasureHouse(Player p, string got)
    {
        return new object[]
        {
            "free", p.treasureFree, "reward", "40002#1#1", "count", p.treasureCount, "needCount", 10, "endTime", Player.Now() + 6 * 86400,
            "one", 1, "ten", 10, "getReward", got, "ticket", "0#0#" + p.tickets,
        };
    }

    // the open-box backpack (type 1): prize i is 1 x 40001, waiting (state 0) or taken (1)
    static object[] Box(Player p, int i)
    {
        return new object[] { "id", i + 1, "type", 1, "playerId", p.userId, "awardId", 40001, "awardNum", 1, "awardType", 1, "state", p.boxPack[i] };
    }

    static List<object[]> BoxPack(Player p)
    {
        List<object[]> list = new List<object[]>();
        for (int i = 0; i < p.boxPack.Count; i++)
            list.Add(Box(p, i));
        return list;
    }

    // taking (type 1) the waiting prize id, or all (id 0), puts them in the bag
    static void Take(Session s, object q, List<Reply> o, int id)
    {
        Player p = s.player;
        List<object[]> taken = new List<object[]>();
        for (int i = 0; i < p.boxPack.Count; i++)
            if (Msg.Int(q, "type") == 1 && p.boxPack[i] == 0 && (id == 0 || id == i + 1))
            {
                p.boxPack[i] = 1;
                taken.Add(Box(p, i));
            }
        if (taken.Count == 0)
            return;
        Give(s, o, 40001, taken.Count);
        Add(o, 143, "ResBackpackMsg", "backpack", taken, "getAward", new[] { new object[] { "itemId", 40001, "type", 1, "num", taken.Count } });
    }

    // the snatch: prize 1 with the shares the player bought (no entry before the first); nobody else joins, no draw is made
    static object[] Indiana(Player p)
    {
        List<object[]> award = new List<object[]>();
        if (p.snatch > 0)
            award.Add(new object[] { "indianaId", 1, "InNum", p.snatch, "InAllNum", p.snatch });
        return new object[] { "indianaAward", award, "ticket", "0#0#" + p.tickets, "endTime", Player.Now() + 6 * 86400 };
    }

    static void RegisterCasino()
    {
        // tickets: 10 diamonds each (CasinoTicketPrice), 10 points each (CasinoScorePrice)
        On(5139, "ReqBuyTicketMsg", (s, q, o) =>
        {
            Player p = s.player;
            int num = Math.Max(1, Msg.Int(q, "num"));
            Pay(s, o, 10 * num);
            p.tickets += num;
            p.score += 10 * num;
            Add(o, 151, "ResBuyTicketMsg", "score", p.score, "ticket", "0#0#" + p.tickets);
        });

        // the points shop: 1 x 40001 for 10 points
        On(5141, null, (s, q, o) => Add(o, 153, "ReqCasionBaseDataMsg", "casinoAwardMsg", new[] { new object[] { "id", 1, "goods", "40001#1#1", "price", 10 } }));
        On(5140, "ReqCasionChangeMsg", (s, q, o) =>
        {
            Player p = s.player;
            bool ok = Msg.Int(q, "id") == 1 && p.score >= 10;
            if (ok)
            {
                p.score -= 10;
                Give(s, o, 40001, 1);
            }
            Add(o, 152, "ResCasionChangetMsg", "score", p.score, "goods", "40001#1#" + (ok ? 1 : 0));
        });

        // treasure box: a draw (1 free or 1 ticket; 2: ten for 10 tickets) gives the one prize (t_base_activity_treasure_house 1: 1 x 40001) a draw;
        // 3 takes the bonus
        On(5128, "ReqTreasureHouseMsg", (s, q, o) =>
        {
            Player p = s.player;
            int type = Msg.Int(q, "receiveType"), draws = type == 2 ? 10 : 1;
            string got = "";
            if (type == 3 && p.treasureCount >= 10)
            {
                p.treasureCount -= 10;
                p.AddItem(40002, 1);
                got = "40002#1#1";
            }
            else if (type == 1 && p.treasureFree > 0 || type != 3 && p.tickets >= draws)
            {
                if (type == 1 && p.treasureFree > 0)
                    p.treasureFree--;
                else
                    p.tickets -= draws;
                p.treasureCount += draws;
                p.AddItem(40001, draws);
                got = "40001#" + draws + "#1";
            }
            if (got != "")
                Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(p));
            Add(o, 135, "ResTreasureHouseMsg", TreasureHouse(p, got));
        });
        On(5129, null, (s, q, o) => Add(o, 135, "ResTreasureHouseMsg"));

        // open-box: box 1 costs its ticket; its prize (40001) waits in the backpack; the log stays empty
        On(5135, "ReqOpenBoxMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (Msg.Int(q, "id") != 1 || p.tickets < 1)
            {
                Add(o, 142, "ResOpenBoxMsg", "ticket", "0#0#" + p.tickets);
                return;
            }
            p.tickets--;
            p.boxPack.Add(0);
            Add(o, 142, "ResOpenBoxMsg", "backpack", Box(p, p.boxPack.Count - 1), "ticket", "0#0#" + p.tickets);
        });
        On(5142, null, (s, q, o) => Add(o, 142, "ResOpenBoxMsg"));
        On(5136, "ReqBackpackOneMsg", (s, q, o) => Take(s, q, o, Msg.Int(q, "id")));
        On(5137, "ReqBackpackAllMsg", (s, q, o) => Take(s, q, o, 0));

        // snatch: asked (id 0) or joined with num shares of prize 1 at 1 ticket each (IndianaNeedTicket); 5143: the same every 20 s
        On(5138, "ReqIndianaMsg", (s, q, o) =>
        {
            Player p = s.player;
            int num = Msg.Int(q, "num");
            if (Msg.Int(q, "id") == 1 && num > 0 && p.tickets >= num && p.snatch + num <= 10)
            {
                p.tickets -= num;
                p.snatch += num;
            }
            Add(o, 144, "ResIndianaMsg", Indiana(p));
        });
        On(5143, null, (s, q, o) => Add(o, 155, "ResIndianaMsg", Indiana(s.player)));
    }
}
