// Stand-in game server: replies of the compound, equipment sell, VIP lottery and first-recharge jobs.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    // compound (t_base_synthetic_system rows): fragment item id -> { equipment id made, fragments spent }
    static readonly Dictionary<int, int[]> Compounds = new Dictionary<int, int[]> { { 40031, new[] { 2, 5 } } };

    static void RegisterCompound()
    {
        // bag compound: the fragments leave the bag, the equipment joins the list and is shown as a reward
        On(6303, "ReqCompoundItemMsg", (s, q, o) =>
        {
            int uId = Msg.Int(q, "itemUid");
            int[] item, made;
            if (!s.player.bag.TryGetValue(uId, out item) || !Compounds.TryGetValue(item[0], out made) || item[1] < made[1])
            {
                Add(o, 1301, "ResUdpateBagItemMsg");
                return;
            }
            TakeItem(s, o, uId, made[1]);
            int next = 1;
            foreach (int[] e in s.player.equips)
                next = Math.Max(next, e[0] + 1);
            int[] equip = { next, made[0], -1, 0 };
            s.player.equips.Add(equip);
            Add(o, 1400, "ResPlayerEquipListMsg", "info", new[] { Equip(equip) });
            Add(o, 1304, "AddItemMsg", "itemId", made[0], "num", 1, "type", 2);
        });

        // equipment sell: each sold piece leaves the list (type -1); 10 gold each (t_base_equip sale_price)
        On(8100, "ReqSellEquipMsg", (s, q, o) =>
        {
            List<object[]> sold = new List<object[]>();
            foreach (int uId in (List<int>)Msg.Get(q, "uId"))
            {
                int[] e = FindEquip(s, uId);
                if (e == null)
                    continue;
                s.player.equips.Remove(e);
                sold.Add(new object[] { "uId", e[0], "id", e[1], "position", -1, "type", -1 });
            }
            Add(o, 1400, "ResPlayerEquipListMsg", "info", sold);
            if (sold.Count > 0)
                Gold(s, o, 10 * sold.Count);
        });

        // VIP lottery (login vipLottery 0#0#100: shown and drawn from VIP 0, 100 diamonds): one of six hero souls
        On(8006, null, (s, q, o) =>
        {
            Pay(s, o, 100);
            Give(s, o, 40101, 1);
            Add(o, 3005, "resVipLotteryMsg", "itemStr", "40101#40102#40103#40104#40105#40106", "itemId", 40101, "itemNum", 1);
        });

        // first-recharge gift claim: never paid here, nothing granted
        On(5132, null, (s, q, o) => Add(o, 140, "ResFalseFirstChargeMsg", "sign", 0));
    }
}
