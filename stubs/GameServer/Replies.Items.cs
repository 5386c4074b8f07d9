// Stand-in game server: skill-book recast, god equipment, gems (single and one-key synthesis, swap), the benefit shop, the surprise gift.
using System.Collections.Generic;

public static partial class Replies
{
    // gems (t_base_stone rows): the next level, made from 3 (t_base_stone_synthesis num) for 100 gold each;
    // a swap gives the other level-1 gem for 10 gold each (swapStoneCost)
    static readonly Dictionary<int, int> GemNext = new Dictionary<int, int> { { 40201, 40202 } };
    static readonly Dictionary<int, int> GemSwap = new Dictionary<int, int> { { 40201, 40301 }, { 40301, 40201 } };
    // god equipment (t_base_godequip rows): the next form, by a star-up and then a stage-up
    static readonly Dictionary<int, int> GodNext = new Dictionary<int, int> { { 50003, 50004 }, { 50004, 50005 } };
    // the benefit shop's offers (10 diamonds each, 30 s each); its two slots take turns through them
    static readonly int[] Offers = { 40001, 40002, 40003, 40004 };

    static void RegisterItems()
    {
        // skill-book recast: each book spent adds 1 point (SkillBookRecastData), 1 point makes the next hero's book (40101..40106);
        // books the bag does not hold are refused
        On(6304, "ReqSkillBookRecastMsg", (s, q, o) =>
        {
            Player p = s.player;
            int first = 0;
            System.Collections.IList books = (System.Collections.IList)Msg.Get(q, "skillBookList");
            foreach (object b in books)
                if (Held(p, Msg.Int(b, "skillBookId")) < Msg.Int(b, "num"))
                {
                    Add(o, 1305, "ResSkillBookRecastMsg", "skillBookPoint", p.skillBookPoint, "result", 0);
                    return;
                }
            foreach (object b in books)
            {
                first = first == 0 ? Msg.Int(b, "skillBookId") : first;
                for (int i = 0; i < Msg.Int(b, "num"); i++)
                    TakeOne(p, Msg.Int(b, "skillBookId"));
                p.skillBookPoint += Msg.Int(b, "num");
            }
            int book = first == 0 ? 0 : 40101 + (first - 40100) % 6;
            if (book > 0 && p.skillBookPoint >= 1)
            {
                p.skillBookPoint -= 1;
                AddItem(p, book, 1, 7);
            }
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(p));
            Add(o, 1305, "ResSkillBookRecastMsg", "skillBookPoint", p.skillBookPoint, "result", book > 0 ? 1 : 0, "skillBookId", book);
        });

        // god equipment: star-up (type 1, one chaos stone 283: fosterCostChaosNum) and stage-up (2) make the next form;
        // resolve (3) takes it for 1 essence (resolve_cream) and 1 chaos stone ((exp + resolve_exp) * resolveRatio)
        On(8106, "ReqGodEquipMsg", (s, q, o) =>
        {
            Player p = s.player;
            int[] e = FindEquip(s, Msg.Int(q, "uId"));
            int type = Msg.Int(q, "type");
            if (e == null || (type != 3 && !GodNext.ContainsKey(e[1])))
                return;
            if (type == 3)
            {
                p.equips.Remove(e);
                p.essence += 1;
                p.AddItem(283, 1);
                Add(o, 1400, "ResPlayerEquipListMsg", "info", new[] { new object[] { "uId", e[0], "id", e[1], "position", -1, "type", -1, "strengthenLv", -1 } });
                Add(o, 36, "ResAddEssence", "num", 1, "curNum", p.essence);
                Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(p));
                Add(o, 1408, "ResResolveGodEquip", "result", 1, "addItems", new[]
                {
                    new object[] { "itemId", 0, "num", 1, "type", 13 }, new object[] { "itemId", 283, "num", 1, "type", 1 },
                });
                return;
            }
            if (type == 1)
            {
                TakeOne(p, 283);
                Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(p));
            }
            e[1] = GodNext[e[1]];
            Add(o, 1400, "ResPlayerEquipListMsg", "info", new[] { Equip(e) });
            // the reply's strengthenLv is the exp multiplier of a star-up
            Add(o, type == 1 ? 1406 : 1407, "EquipMsg", "uId", e[0], "id", e[1], "strengthenLv", 1, "combatPower", Power(e));
        });

        // one-key gem synthesis: type 1 asks its gold cost (the client confirms it), type 2 makes the gems
        On(8704, "ReqOneKeySynthesisStoneMsg", (s, q, o) =>
        {
            Player p = s.player;
            List<int[]> stacks = new List<int[]>();
            foreach (int[] item in p.bag.Values)
                if (GemNext.ContainsKey(item[0]) && item[1] >= 3)
                    stacks.Add(item);
            int gold = 0;
            foreach (int[] item in stacks)
                gold += 100 * (item[1] / 3);
            if (Msg.Int(q, "type") == 1)
            {
                Add(o, 3604, "ResOneKeySynthesisStoneMsg", "gold", gold);
                return;
            }
            List<string> made = new List<string>();
            foreach (int[] item in stacks)
                made.Add(Combine(p, item[0], item[1] / 3));
            Gold(s, o, -gold);
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(p));
            Add(o, 3604, "ResOneKeySynthesisStoneMsg", "getStone", string.Join(",", made));
        });

        // a single gem synthesis: num combines of the named gem, as the one-key synthesis makes them;
        // too few of the gem or too little gold is refused (result 0)
        On(8702, "ReqSynthesisStoneMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "stoneId"), n = Msg.Int(q, "num");
            if (!GemNext.ContainsKey(id) || n < 1 || Held(s.player, id) < 3 * n || s.player.gold < 100 * n)
            {
                Add(o, 3602, "ResSynthesisStoneMsg", "result", 0);
                return;
            }
            Combine(s.player, id, n);
            Gold(s, o, -100 * n);
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
            Add(o, 3602, "ResSynthesisStoneMsg", "result", 1, "targetId", GemNext[id], "num", n);
        });

        // gem swap: num gems of the id for as many of the other level-1 gem; gems the bag does not hold swap for none
        On(8703, "ReqSwapStoneMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "id"), num = Msg.Int(q, "num"), to;
            if (!GemSwap.TryGetValue(id, out to) || Held(s.player, id) < num)
            {
                Add(o, 3603, "ResSwapStoneMsg");
                return;
            }
            for (int i = 0; i < num; i++)
                TakeOne(s.player, id);
            AddItem(s.player, to, num, 6);
            Gold(s, o, -10 * num);
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
            Add(o, 3603, "ResSwapStoneMsg", "swapStones", new[] { new object[] { "id", to, "num", num } });
        });

        // benefit shop: a purchase (8007) or a refresh when an offer's time is up (8008; the client sends the offer's item id)
        // puts the slot's next offer up
        On(8007, "ReqDiscountMsg", (s, q, o) =>
        {
            int slot = Msg.Int(q, "buyIndex") - 1;
            if (slot < 0 || slot >= s.player.benefit.Length || Offers[s.player.benefit[slot]] != Msg.Int(q, "itemId"))
                return;
            Pay(s, o, 10);
            Give(s, o, Msg.Int(q, "itemId"), 1);
            NextOffer(s.player, slot, o);
        });
        On(8008, "ReqDiscountRefreshMsg", (s, q, o) =>
        {
            int slot = System.Array.FindIndex(s.player.benefit, b => Offers[b] == Msg.Int(q, "index"));
            if (slot >= 0)
                NextOffer(s.player, slot, o);
        });

        // surprise gift: buying its offer (10 diamonds); the panel asks for its refresh time when it opens
        On(8009, "ReqDiscountMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (p.surprise == 0 || p.surprise != Msg.Int(q, "itemId") || Msg.Int(q, "buyIndex") != 1)
                return;
            p.surprise = 0;
            Pay(s, o, 10);
            Give(s, o, Msg.Int(q, "itemId"), 1);
            Add(o, 3007, "DiscountStoreMsg", Offer(Msg.Int(q, "itemId"), 1, 3600));
        });
        On(8010, null, (s, q, o) => o.Add(new Reply { cmd = 3009 }));
    }

    // the surprise gift: one offer of item 40002, pushed to the client (3008)
    static void OfferSurprise(Session s, List<Reply> o)
    {
        s.player.surprise = 40002;
        Add(o, 3008, "DiscountInstantStoreMsg", "discount", new[] { Offer(40002, 1, 3600) });
    }

    // the benefit shop's offers, in the store reply
    static List<object[]> Benefits(Player p)
    {
        List<object[]> list = new List<object[]>();
        for (int i = 0; i < p.benefit.Length; i++)
            list.Add(Offer(Offers[p.benefit[i]], i + 1, 30));
        return list;
    }

    static void NextOffer(Player p, int slot, List<Reply> o)
    {
        p.benefit[slot] = (p.benefit[slot] + p.benefit.Length) % Offers.Length;
        Add(o, 3006, "DiscountStoreMsg", Offer(Offers[p.benefit[slot]], slot + 1, 30));
    }

    // an item offer at 10 diamonds, ending in the given seconds (endTime in milliseconds)
    static object[] Offer(int item, int index, int seconds)
    {
        return new object[] { "sellType", 1, "sellPrice", 10, "contactId", item, "index", index, "endTime", seconds * 1000L };
    }

    // n combines of a gem: 3 each into 1 of its next level (the gold is paid by the caller); "next#n"
    static string Combine(Player p, int id, int n)
    {
        for (int i = 0; i < 3 * n; i++)
            TakeOne(p, id);
        AddItem(p, GemNext[id], n, 6);
        return GemNext[id] + "#" + n;
    }

    // whether the bag holds 3 of a gem that has a next level (each bag list carries it as canOneKey)
    public static int CanOneKey(Player p)
    {
        foreach (int[] item in p.bag.Values)
            if (GemNext.ContainsKey(item[0]) && item[1] >= 3)
                return 1;
        return 0;
    }

    // the count of an item in the bag
    static int Held(Player p, int id)
    {
        int n = 0;
        foreach (int[] item in p.bag.Values)
            if (item[0] == id)
                n += item[1];
        return n;
    }

    // adds an item with its bag type (the page type: gems 6, skill books 7)
    static void AddItem(Player p, int id, int num, int type)
    {
        p.AddItem(id, num);
        foreach (KeyValuePair<int, int[]> kv in p.bag)
            if (kv.Value[0] == id)
            {
                p.bag[kv.Key] = new[] { id, kv.Value[1], type };
                break;
            }
    }
}
