// Stand-in game server: activity hub and welfare tabs (half price, discount store, recharge days and rebate, rankings,
// new consume, soul-stone exchange, daily double, super cornucopia, daily lottery). No recharge is ever paid here.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    // 5101 -> 132: the tabs' base rows
    static object[] HubBase()
    {
        List<object[]> half = new List<object[]>();
        for (int i = 1; i <= 5; i++)
            half.Add(new object[] { "id", i, "award", "40001#1#1" });
        return new object[]
        {
            // half-price chests 1..5 (t_base_config DailyHalfScore 10..50 points): 1 x 40001 each
            "dailyHalf", half,
            // the rebate tier: 100 diamonds recharged give 10 diamonds and 1 x 40001
            "chargeAward", new[] { new object[] { "id", 1, "diamond", "10", "money", "100", "item", "40001#1", "equip", "0#0" } },
            // soul-stone exchange: t_base_task 1003, 1 x 40001 for 1 x 40002
            "exchangeAward", new[] { new object[] { "id", 1003, "demand", "1#1", "dailyDemand", "1#1", "removeResource", "0#0", "removeItem", "40001#1",
                "awardResource", "0", "awardItem", "40002#1" } },
            // new consume: 10 diamonds spent give 1 x 40001 (an item); a draw at 100 and 200 spent, of 10..50 and 20..90 diamonds
            "newConsume", new[] { new object[] { "id", 1, "needDiamond", 10, "awards", "40001#1", "lotteryDiamond", "100#200", "stageMin", "10#20", "stageMax", "50#90" } },
            // daily lottery: the equipment group (id 1x) holds 40001 and 40002, one each
            "dialyDraw", new[] { new object[] { "id", 11, "quality", 1, "awards", "40001#40002", "awardNum", "1#1", "awardType", "1#1", "needValue", 1 } },
        };
    }

    // 5102 -> 133: the tabs' player data (times in seconds since 1970)
    static object[] HubData(Player p)
    {
        int now = Player.Now(), week = ((int)DateTime.UtcNow.DayOfWeek + 6) % 7 + 1;
        string open = (now - 86400) + "#" + (now + 6 * 86400);
        return new object[]
        {
            "dailyHalfMsg", Half(p),
            // recharge days from today (day 1 of t_base_activity_daily_recharge): not recharged, so nothing to take
            "dailyRecharge", new object[] { "chargeGift", 0, "openTime", (now - 60) + "#" + (now + 6 * 86400), "sevenList", new[] { new object[] { "login_status", 0 } } },
            "chargeTime", open,
            "soulStoneMark", now + 6 * 86400, "soulStoneActList", new[] { new object[] { "type", 17, "activityId", 1003, "getTimes", p.soulStoneTimes } },
            "rebate", new object[] { "dayNum", 6, "putNum", p.superPuts },
            // t_base_activity_double: rows 1..4 are Monday..Thursday, row 5 the rest of the week
            "todayWeek", week, "todayActivity", Math.Min(week, 5).ToString(),
            "dailyDrawMsg", Draw(p, 0),
            "newConsumeMsg", Consume(p, 0),
        };
    }

    // 10 half-price points: chest 1 reached
    static object[] Half(Player p)
    {
        return new object[] { "score", 10, "awardSign1", p.halfTaken[0], "awardSign2", p.halfTaken[1], "awardSign3", p.halfTaken[2],
            "awardSign4", p.halfTaken[3], "awardSign5", p.halfTaken[4] };
    }

    // the new-consume draws reached (100 and 200 diamonds spent) and not yet drawn
    static int ConsumeDraws(Player p)
    {
        return (p.consumed >= 100 ? 1 : 0) + (p.consumed >= 200 ? 1 : 0) - p.consumeDraws;
    }

    static object[] Consume(Player p, int diamond)
    {
        int now = Player.Now();
        return new object[] { "consume", p.consumed, "sign", p.consumeTaken, "stage", p.consumeDraws, "count", ConsumeDraws(p),
            "time", (now - 86400) + "#" + (now + 6 * 86400), "diamond", diamond };
    }

    // the daily lottery: 10 diamonds a draw or a reset; each draw wins the next of the 7 reels (the bits after a leading 1),
    // one won reel fills the bar (valueMax 1)
    static object[] Draw(Player p, int type)
    {
        int id = 1 << 7 | ((1 << p.drawReels) - 1) << (7 - p.drawReels);
        return new object[] { "buy", 10, "reset", 10, "values", p.drawReels, "valueMax", 1, "item", p.drawItem, "state", 0,
            "status", p.drawStatus, "gold", 0, "id", id, "type", type };
    }

    static void RegisterHub()
    {
        // half price: chest 1 (the one the player's 10 points reach) once, its 1 x 40001; -1 only asks the points
        On(5131, "ReqDailyHalfMsg", (s, q, o) =>
        {
            Player p = s.player;
            int i = Msg.Int(q, "index");
            if (i == 1 && p.halfTaken[0] == 0)
            {
                p.halfTaken[0] = 1;
                Give(s, o, 40001, 1);
            }
            Add(o, 139, "ResDailyHalfMsg", Half(p));
        });

        // discount store: 40001 for 10 diamonds, 40002 for 20; a refresh (type 1, t_base_config RefreshConsumption: 1 diamond) puts them back on sale
        On(5112, "ReqSaveMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (Msg.Int(q, "type") == 1)
            {
                Pay(s, o, 1);
                p.saveBought.Clear();
            }
            Add(o, 113, "ResSaveDataMsg", "freshTime", 3600, "goods", new[]
            {
                new object[] { "id", 1, "itemId", 40001, "save", 50, "statu", p.saveBought.Contains(1) ? 1 : 0, "price", 10, "type", 1 },
                new object[] { "id", 2, "itemId", 40002, "save", 30, "statu", p.saveBought.Contains(2) ? 1 : 0, "price", 20, "type", 1 },
            });
            if (Msg.Int(q, "type") == 1)
                Add(o, 114, "ResSaveResultMsg", "type", 0, "result", 1);
        });
        On(5113, "ReqBuySaveMsg", (s, q, o) =>
        {
            Player p = s.player;
            int id = Msg.Int(q, "id");
            bool ok = (id == 1 || id == 2) && !p.saveBought.Contains(id);
            if (ok)
            {
                p.saveBought.Add(id);
                Pay(s, o, id == 1 ? 10 : 20);
                Give(s, o, id == 1 ? 40001 : 40002, 1);
            }
            Add(o, 114, "ResSaveResultMsg", "type", 1, "result", ok ? 1 : 0);
        });

        // the recharge (type 1) and consumption (type 2) rankings: open for 6 more days; nothing is recharged here, and the
        // diamonds spent rank the player (the one player with a client) first once they reach 10 (ChargeConsumeRankNeedDiamond)
        On(5150, "reqChargeConsumeRankMsg", (s, q, o) =>
        {
            Player p = s.player;
            int score = Msg.Int(q, "type") == 2 ? p.consumed : 0, rank = Msg.Int(q, "type") == 2 && score >= 10 ? 1 : 0;
            Add(o, 150, "resChargeConsumeRankMsg", "endTime", (long)Player.Now() + 6 * 86400, "myScore", score, "myRank", rank,
                "rankList", rank == 1 ? new[] { new object[] { "name", p.name, "score", score, "rank", 1 } } : new object[0][]);
        });

        // new consume: type 1 takes the reward (10 diamonds spent: 1 x 40001) once; type 2 a draw reached (the stage's least diamonds)
        On(5151, "ReqNewConsumeMsg", (s, q, o) =>
        {
            Player p = s.player;
            int diamond = 0;
            if (Msg.Int(q, "type") == 1 && p.consumed >= 10 && p.consumeTaken == 0)
            {
                p.consumeTaken = 1;
                Give(s, o, 40001, 1);
            }
            else if (Msg.Int(q, "type") == 2 && ConsumeDraws(p) > 0)
            {
                diamond = p.consumeDraws++ == 0 ? 10 : 20;
                Diamond(s, o, diamond);
            }
            Add(o, 156, "NewConsumeDataMsg", Consume(p, diamond));
        });

        // soul-stone exchange (t_base_task 1003, once): 1 x 40001 for 1 x 40002
        On(5124, "reqGetActivityAwardMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (Msg.Int(q, "activityId") == 1003 && p.soulStoneTimes == 0)
            {
                p.soulStoneTimes = 1;
                p.AddItem(40001, -1);
                Give(s, o, 40002, 1);
            }
            Add(o, 130, "PlayerActivityMsg", "type", 17, "activityId", 1003, "getTimes", p.soulStoneTimes);
        });

        // super cornucopia: its one tier (t_base_activity_rebate type 1) takes 10 diamonds and gives 12
        On(5134, "ReqRebateMsg", (s, q, o) =>
        {
            Player p = s.player;
            bool ok = p.superPuts == 0 && p.diamond >= 10;
            if (ok)
            {
                p.superPuts = 1;
                Pay(s, o, 10);
                Diamond(s, o, 12);
                Add(o, 119, "TreasureBowlMessage", "name", p.name, "diamond", 12, "putIn", 10);
            }
            Add(o, 117, "ResRebateMsg", "dayNum", 6, "putNum", p.superPuts, "result", ok ? 1 : 0, "gainDiamond", ok ? 12 : 0);
        });

        // daily lottery: a draw (type 1) or a reset (type 2), 10 diamonds each; refused (the state back, nothing charged) with no reward chosen
        On(5152, "ReqDailyDrawMsg", (s, q, o) =>
        {
            Player p = s.player;
            int type = Msg.Int(q, "type");
            if (p.drawItem == "")
            {
                Add(o, 157, "ResDailyDrawMsg", Draw(p, type));
                return;
            }
            Pay(s, o, 10);
            p.drawStatus = type == 1 ? p.drawStatus + 1 : 0;
            p.drawReels = type == 1 ? Math.Min(7, p.drawReels + 1) : 0;
            Add(o, 157, "ResDailyDrawMsg", Draw(p, type));
        });
        // the chosen reward (from the group's items) is taken once the bar is full; a new round starts
        On(5153, "ReqDailyDrawAwardMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (p.drawReels >= 1 && p.drawItem != "")
            {
                Give(s, o, int.Parse(p.drawItem.Split('#')[0]), 1);
                p.drawItem = "";
                p.drawReels = p.drawStatus = 0;
            }
            Add(o, 158, "ResDailyDrawMsg", Draw(p, 0));
        });
        On(5154, "ReqDailyDrawOperateMsg", (s, q, o) =>
        {
            Player p = s.player;
            int item = Msg.Int(q, "itemId");
            if (Msg.Int(q, "id") == 11 && (item == 40001 || item == 40002))
                p.drawItem = item + "#1#1";
            Add(o, 159, "ResDailyDrawOperateMsg", "values", p.drawReels, "valueMax", 1, "typeId", Msg.Int(q, "id"), "itemId", item);
        });
    }
}
