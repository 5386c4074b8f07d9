// Stand-in game server: activity replies (money tree, 7-day login gifts, lucky wheel, vitality chests).
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class Replies
{
    // the activities the 5100 reply opens (mark 0): 7-day login gifts, lucky wheel, money tree…; the hub and welfare tabs of Replies.Hub.cs;
    // the carnival's and the casino's tabs (Replies.Carnival.cs, Replies.Casino.cs)
    static readonly string[] OpenMarks = { "sevenMark", "rouletteMark", "moneyTree", "fundMark", "recommendMark", "onlineMark",
        "dailyHalf", "dailyRechargeMark", "chargeMark", "soulStoneMark", "chargeRank", "consumeRank", "newConsume", "dailyDouble", "superTreasureMark", "dailyDraw",
        "sevenRecharge", "levelMark", "servenChallengeMark", "treasureMark", "treasureHouse", "openBox", "indiana" };

    // 5101 -> 132: the lucky wheel's base data (no rank rewards; its setting row)
    static object[] ActiveBase()
    {
        return new object[] { "turntableAward", new object[] { "config", new object[] { "name", "minimumpoints", "value", "10" } } }.Concat(HubBase()).ToArray();
    }

    // 5102 -> 133: the data of the open activities (times in seconds since 1970)
    static object[] ActiveData(Player p)
    {
        int now = Player.Now();
        string open = (now - 86400) + "#" + (now + 6 * 86400);
        return new object[]
        {
            "clearActivityDataMsg", new object[0], "ticket", "0#0#" + p.tickets,
            // the Welfare energy tab: 10 energy a free claim, its two time windows' texts
            "energyFlag", 1, "energyTime", "00:00-23:59#00:00-23:59", "energyPrize", 10,
            // the growth fund (bought or not; the levels whose reward is taken)
            "funData", new object[] { "openTime", open, "statu", p.fund ? 1 : 0, "lss", p.fundTaken.ToArray() },
            "online", Online(p),
            "sevenDays", Seven(p),
            // t_base_activity_money_tree has one tree (id 1)
            "moneyTree", new object[] { "sign", p.moneyTree, "time", (now + 86400).ToString(), "endTime", now + 6 * 86400, "treeName", "Tree 1" },
            // 1 free spin, 10 tickets a spin; the wheel's four slots
            "rouletteData", new object[] { "isFree", p.spins > 0 ? 1 : 0, "rouletteNum", p.spins, "parameter", "1#10#1", "openTime", open, "itemMsg", new[]
            {
                new object[] { "itemId", 40001, "itemNum", 1, "itemType", 1 }, new object[] { "itemId", 40002, "itemNum", 1, "itemType", 1 },
                new object[] { "itemId", 40003, "itemNum", 1, "itemType", 1 }, new object[] { "itemId", 40020, "itemNum", 2, "itemType", 1 },
            } },
        }.Concat(HubData(p)).ToArray();
    }

    // the 7-day login gifts: day 1 (the one row of t_base_activity_seven) can be taken (1) or is taken (2)
    static object[] Seven(Player p)
    {
        int now = Player.Now();
        return new object[] { "loginNum", 1, "openTime", (now - 86400) + "#" + (now + 6 * 86400), "sevenList", new[] { new object[] { "login_status", p.sevenTaken ? 2 : 1 } } };
    }

    // 7001 -> 2002: the daily vitality: 10 points and its daily task's (t_base_config DailyActiveTask 1001) t_base_task award_active (10)
    // once claimed; chests at 4..20 points, each one item 40002. 7003 -> 2004: the super tier (shown once that task and the five chests
    // are taken) counts the other daily tasks, of which t_base_task has none: no chest of it is reached
    static object[] Vitality(Player p, bool super = false)
    {
        int[] taken = super ? new int[5] : p.vitality;
        return new object[]
        {
            "activeValue", ActivePoints(p, super), "DailyActiveScore", "4#8#12#16#20", "getAward1", taken[0], "getAward2", taken[1], "getAward3", taken[2],
            "getAward4", taken[3], "getAward5", taken[4], "DailyActiveAward1", "40002#1#1", "DailyActiveAward2", "40002#1#1",
            "DailyActiveAward3", "40002#1#1", "DailyActiveAward4", "40002#1#1", "DailyActiveAward5", "40002#1#1",
        };
    }

    // the tier's points: the daily tasks claimed (10 each) and, below the super tier, the day's 10
    static int ActivePoints(Player p, bool super = false)
    {
        int points = super ? 0 : 10;
        foreach (int[] t in p.tasks)
            if (t[1] == 3 && t[2] == 1 && (t[0] == 1001) != super)
                points += 10;
        return points;
    }

    static void RegisterActive()
    {
        // money tree: buying tree 1 (type 1) costs its investment (t_base_activity_money_tree: 100 diamonds) and gives its reward (2 x 40001);
        // the tree then grows (sign 0) for a day
        On(5127, "reqMoneyTreeAwardMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (Msg.Int(q, "buyPosition") == 1 && Msg.Int(q, "receiveType") == 1 && p.moneyTree == "-1")
            {
                Pay(s, o, 100);
                Give(s, o, 40001, 2);
                p.moneyTree = "0";
            }
            Add(o, 134, "ResMoneyTreeAwardMsg", "sign", p.moneyTree, "time", (Player.Now() + 86400).ToString());
        });

        // 7-day login gifts: day 1 (t_base_activity_seven: 100 gold, 1 x 40001), once; then the list again
        On(5108, "ReqReceiveAwardMsg", (s, q, o) =>
        {
            Player p = s.player;
            bool ok = Msg.Int(q, "receiveType") == 0 && Msg.Int(q, "loginNum") == 1 && !p.sevenTaken;
            if (ok)
            {
                p.sevenTaken = true;
                Gold(s, o, 100);
                Give(s, o, 40001, 1);
            }
            Add(o, 108, "ResAwardResultMsg", "type", Msg.Int(q, "receiveType"), "result", ok ? 1 : 0);
        });
        On(5107, null, (s, q, o) => Add(o, 107, "ResSevenListMsg", Seven(s.player)));

        // lucky wheel: a spin (the free one, then 10 tickets) lands on 2 x 40020; with fewer tickets it is refused by an error
        // code (t_base_errorcode 2), as any 112 spins the wheel
        On(5111, null, (s, q, o) =>
        {
            Player p = s.player;
            if (p.spins >= 1 && p.tickets < 10)
            {
                Add(o, 5000, "ErrorCodeMsg", "errorCode", 2);
                return;
            }
            if (p.spins >= 1)
                p.tickets -= 10;
            p.spins++;
            Give(s, o, 40020, 2);
            Add(o, 112, "RouletteItemMsg", "itemId", 40020, "itemNum", 2, "itemType", 1, "ticket", "0#0#" + p.tickets);
        });
        // the wheel's points ranking: nobody ranked; other rankings go to the handler already there
        Handler rank;
        Table.TryGetValue(6508, out rank);
        On(6508, "ReqLadderRankMsg", (s, q, o) =>
        {
            if (Msg.Str(q, "type") == "pointRank")
                Add(o, 1508, "ResLadderRankMsg", "type", "pointRank", "myMsg", new object[] { "name", s.player.name, "lv", 0, "integral", 0 });
            else if (rank != null)
                rank.run(s, q, o);
        });

        // vitality: taking a reached chest (1..5) gives its item (40002) once; the client then asks 7001 again
        On(7002, "reqGetActiveAwardMsg", (s, q, o) =>
        {
            Player p = s.player;
            int i = Msg.Int(q, "awardIndex") - 1;
            bool ok = i >= 0 && i < 5 && p.vitality[i] == 0 && ActivePoints(p) >= 4 * (i + 1);
            if (ok)
            {
                p.vitality[i] = 1;
                Give(s, o, 40002, 1);
            }
            Add(o, 2003, "resGetActiveAwardMsg", "result", ok ? 1 : 0);
        });
        On(7003, null, (s, q, o) => Add(o, 2004, "resActiveInfoMsg", Vitality(s.player, true)));
    }
}
