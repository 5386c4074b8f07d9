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

    // the player's open tasks (login reply taskList): t_base_task ids with their type
    static List<object[]> Tasks(Player p)
    {
        List<object[]> list = new List<object[]>();
        foreach (int[] t in p.tasks)
            list.Add(new object[] { "playerId", p.userId, "taskId", t[0], "taskType", t[1], "data", "0", "repeatFinish", t.Length > 2 ? t[2] : 0 });
        return list;
    }

    static void RegisterShop()
    {
        // lottery: one draw of item 40001; gold (type 1) or diamonds (type 2) unless free
        On(8002, "ReqNormalLotteryMsg", (s, q, o) =>
        {
            int type = Msg.Int(q, "lotteryType");
            if (!(bool)Msg.Get(q, "isFree"))
            {
                if (type == 2)
                    Pay(s, o, 100);
                else
                    Gold(s, o, -1000);
            }
            s.player.AddItem(40001, 1);
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
            Add(o, 3002, "ResRewardListMsg", "lotteryType", type,
                "rewardMsg", new[] { new object[] { "itemId", 40001, "num", 1, "itemType", 1, "lotteryType", type } });
            // a diamond draw is announced (2110, a public system notice)
            if (type == 2)
                Add(o, 2110, "SysNoticeInfoMsg", "type", 1, "content", s.player.name + " drew item 40001");
        });

        // tasks: the daily activeness (asked at login; the claim reply updates it), no points yet
        On(7001, null, (s, q, o) => Add(o, 2002, "resActiveInfoMsg", Vitality(s.player)));
        // tasks: claiming a task's reward (its t_base_task award_item) takes it off the list; a growth target (type 5) stays, claimed (2001)
        On(7000, "ReqTaskAwardMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "taskId");
            int[] task = s.player.tasks.Find(t => t[0] == id && (t.Length < 3 || t[2] == 0));
            if (task != null)
            {
                if (task[1] == 5)
                    task[2] = 1;
                else
                    s.player.tasks.Remove(task);
                s.player.AddItem(40020, 1);
                Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
            }
            Add(o, 2000, "ResTaskAwardMsg", "result", task != null ? 1 : 0, "taskId", id);
            if (task != null && task[1] == 5)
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
                s.player.AddItem(1, 1);
                Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
            }
            Add(o, 16, "ResSignMsg", "signType", Msg.Int(q, "signType"), "signId", Msg.Int(q, "signPosition"), "itemNum", 1, "result", ok ? 1 : 0);
        });
    }
}
