// Stand-in game server: replies of the bag, equipment and hall top-bar jobs.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterBag()
    {
        // equipment: wear on the selected hero site, take off, strengthen with other equipment as material
        On(8102, "ReqWearEquip", (s, q, o) =>
        {
            int[] e = FindEquip(s, Msg.Int(q, "uId"));
            if (e != null)
                e[2] = Msg.Int(q, "position");
            Add(o, 1400, "ResPlayerEquipListMsg", "info", e == null ? new object[0] : new[] { Equip(e) });
        });
        On(8103, "ReqUnloadEquip", (s, q, o) =>
        {
            int[] e = FindEquip(s, Msg.Int(q, "uId"));
            if (e != null)
                e[2] = -1;
            Add(o, 1400, "ResPlayerEquipListMsg", "info", e == null ? new object[0] : new[] { Equip(e) });
            Add(o, 1405, "ReqUnloadEquip", "uId", Msg.Int(q, "uId"), "position", Msg.Int(q, "position"), "type", Msg.Int(q, "type"));
        });
        On(8101, "ReqStrEquipMsg", (s, q, o) =>
        {
            int[] e = FindEquip(s, Msg.Int(q, "uId"));
            if (e == null)
            {
                Add(o, 1402, "ResStrEquipMsg", "result", new[] { 2 });
                return;
            }
            List<object[]> used = new List<object[]>();
            foreach (int uId in (List<int>)Msg.Get(q, "costUIds"))
            {
                int[] c = FindEquip(s, uId);
                if (c == null)
                    continue;
                s.player.equips.Remove(c);
                used.Add(new object[] { "uId", c[0], "id", c[1], "position", -1, "type", -1 });
            }
            if (used.Count > 0)
                Add(o, 1400, "ResPlayerEquipListMsg", "info", used);
            Gold(s, o, -100 * Math.Max(1, used.Count));
            e[3]++;
            Add(o, 1402, "ResStrEquipMsg", "uId", e[0], "strLv", e[3], "power", Power(e), "exp", 0, "result", new[] { 1 });
        });
    }

    static int[] FindEquip(Session s, int uId)
    {
        return s.player.equips.Find(x => x[0] == uId);
    }

    static int Power(int[] e)
    {
        return 100 + 10 * e[3];
    }

    static object[] Equip(int[] e)
    {
        return new object[] { "uId", e[0], "id", e[1], "position", e[2], "type", e[2] >= 0 ? 1 : 0, "strengthenLv", e[3], "combatPower", Power(e), "equipStones", Stones(e) };
    }

    static object[] Item(int uId, int[] item)
    {
        return new object[] { "uId", uId, "id", item[0], "num", item[1], "type", item.Length > 2 ? item[2] : 1 };
    }
}
