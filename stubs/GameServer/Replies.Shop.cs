// Stand-in game server: shop lottery, recharge packs (never paid), tasks and daily check-in replies.
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class Replies
{
    // the one charge pack of the recharge screen (login reply chargeList)
    static readonly List<object[]> Charges = new List<object[]>
    {
        new object[] { "id", 1, "name", "Pack 1", "productId", "pack1", "price", 6, "diamond", 60, "productPic", "", "productDes", "" },
    };

    // the player's open tasks (login reply taskList): t_base_task ids with their type; a daily task's count (data) is the stages won
    static List<object[]> Tasks(Player p)
    {
        List<object[]> list = new List<object[]>();
        foreach (int[] t in p.tasks)
            list.Add(new object[] { "playerId", p.userId, "taskId", t[0], "taskType", t[1], "data", t[1] == 3 ? p.stars.Count.ToString() : "0",
                "repeatFinish", t.Length > 2 ? t[2] : 0 });
        return list;
    }

    // num draws of item 40001 for price times one draw's price (the store reply's 1000 gold or 100 diamonds);
    // types 1 and 3 (ten) pay gold, 2 and 4 diamonds
    static void Draw(Session s, List<Reply> o, int reply, int type, int price, int num)
    {
        if (price > 0 && type % 2 == 0)
            Pay(s, o, 100 * price);
        else if (price > 0)
            Gold(s, o, -1000 * price);
        Give(s, o, 40001, num);
        List<object[]> rewards = new List<object[]>();
        for (int i = 0; i < num; i++)
            rewards.Add(new object[] { "itemId", 40001, "num", 1, "itemType", 1, "lotteryType", type });
        Add(o, reply, "ResRewardListMsg", "lotteryType", type, "rewardMsg", rewards);
        // a diamond draw is announced (2110, a public system notice) and offers the surprise gift
        if (type % 2 == 0)
        {
            Add(o, 2110, "SysNoticeInfoMsg", "type", 1, "content", s.player.name + " drew item 40001");
            OfferSurprise(s, o);
        }
    }

    static void RegisterShop()
    {
        // lottery: one draw (8002) or ten (8003) of item 40001, unless free
        On(8002, "ReqNormalLotteryMsg", (s, q, o) => Draw(s, o, 3002, Msg.Int(q, "lotteryType"), (bool)Msg.Get(q, "isFree") ? 0 : 1, 1));
        On(8003, "ReqTenLotteryMsg", (s, q, o) => Draw(s, o, 3003, Msg.Int(q, "lotteryType"), 9, 10));

        // tasks: the daily activeness (asked at login; the claim reply updates it)
        On(7001, null, (s, q, o) => Add(o, 2002, "resActiveInfoMsg", Vitality(s.player)));
        // tasks: claiming a task's reward (its t_base_task award_item and award_exp) takes it off the list; a daily task (type 3) and a
        // growth target (type 5) stay, claimed (2001); the day's vitality comes with the reply
        On(7000, "ReqTaskAwardMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "taskId");
            int[] task = s.player.tasks.Find(t => t[0] == id && (t.Length < 3 || t[2] == 0));
            bool stays = task != null && (task[1] == 3 || task[1] == 5);
            if (task != null)
            {
                if (stays)
                    task[2] = 1;
                else
                    s.player.tasks.Remove(task);
                Give(s, o, 40020, 1);
                Exp(s, o, 10);
            }
            Add(o, 2000, "ResTaskAwardMsg", "result", task != null ? 1 : 0, "taskId", id, "curDailyActive", ActivePoints(s.player));
            if (stays)
                Add(o, 2001, "synPlayerTaskListMsg", "taskList", Tasks(s.player).FindAll(t => (int)t[3] == id));
        });

        // activities (welfare, active…): every activity closed (mark 1) but OpenMarks; their data in Replies.Active.cs
        On(5100, null, (s, q, o) =>
        {
            List<object> kv = new List<object>();
            foreach (string m in ("fundMark sevenMark rouletteMark treasureMark onlineMark chargeMark consumeMark recommendMark exchangeMark"
                + " dailyRechargeMark soulStoneMark totalChargeMark servenChallengeMark levelMark moneyTree treasureHouse sevenRecharge dailyHalf"
                + " dailyDouble vipDailyWelfare superTreasureMark chargeRank openBox indiana consumeRank newConsume dailyDraw").Split(' '))
            {
                kv.Add(m);
                kv.Add(Array.IndexOf(OpenMarks, m) >= 0 ? 0 : 1);
            }
            Add(o, 131, "MarkMsg", kv.ToArray());
        });
        On(5101, null, (s, q, o) => Add(o, 132, "ActivityBaseDataMsg", ActiveBase().Concat(CasinoBase()).ToArray()));
        On(5102, null, (s, q, o) => Add(o, 133, "ActivityDataMsg", ActiveData(s.player).Concat(CarnivalData(s.player)).Concat(CasinoData(s.player)).ToArray()));

        // daily check-in: one day (t_base_sign id 1, item 1); signing it puts the item in the bag
        On(5011, null, (s, q, o) => Add(o, 15, "ResSignListMsg", "signMsg", new[]
        {
            new object[] { "id", 1, "itemId", 1, "itemType", 1, "itemQuality", 1, "needVIP", 0, "itemNum", 1, "isSign", s.player.signed ? 1 : 0 },
        }));
        On(5012, "ReqSignMsg", (s, q, o) =>
        {
            bool ok = !s.player.signed && Msg.Int(q, "signPosition") == 1;
            if (ok)
            {
                s.player.signed = true;
                Give(s, o, 1, 1);
            }
            Add(o, 16, "ResSignMsg", "signType", Msg.Int(q, "signType"), "signId", Msg.Int(q, "signPosition"), "itemNum", 1, "result", ok ? 1 : 0);
        });
    }
}
