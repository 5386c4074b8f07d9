// Stand-in game server: the replies of the heroes, troops and line-up screens.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterHeroes()
    {
        // the hero screen asks for the collection as it opens: the one tier, with the entries activated (10 life each)
        On(6114, null, (s, q, o) => Add(o, 1121, "ResHeroCollectionMsg", "list", new[] { new object[] { "heroNum", 1, "baseActivity", s.player.colBase,
            "level", s.player.colLevel, "star", s.player.colStar } }, "life", 10 * ((s.player.colBase > 0 ? 1 : 0) + (s.player.colLevel > 0 ? 1 : 0) + (s.player.colStar > 0 ? 1 : 0))));

        // star-up: the next star's attributes; rising spends the hero's shards (t_base_hero need_item 40000 + heroId - 10000,
        // t_base_upstar need_num 10) and the extra item (need_extra 1, extra_number 1), and comes back as the hero with type 2
        On(6108, null, (s, q, o) => Add(o, 1108, "ResHeroNextAttributeMsg", "life", 1100, "attack", 110, "armor", 11));
        On(6102, "ReqHeroUpStarMsg", (s, q, o) =>
        {
            int[] h = s.player.heroes.Find(x => x[0] == Msg.Long(q, "heroId"));
            if (h == null)
                return;
            foreach (int[] cost in new[] { new[] { 40000 + h[1] - 10000, 10 }, new[] { 1, 1 } })
                foreach (KeyValuePair<int, int[]> kv in s.player.bag)
                    if (kv.Value[0] == cost[0])
                    {
                        TakeItem(s, o, kv.Key, cost[1]);
                        break;
                    }
            h[4]++;
            object[] hero = Hero(h);
            Array.Resize(ref hero, hero.Length + 2);
            hero[hero.Length - 2] = "type";
            hero[hero.Length - 1] = 2;
            Add(o, 1104, "HeroInfoMsg", hero);
        });

        On(6002, "ReqHeroEmbattleMsg", HeroEmbattle);

        // troops: activating one spends its token (t_base_army need_item: 20001 -> 40010, 20002 -> 40011…) and adds it (type 3)
        On(6201, "ReqArmyActivateMsg", (s, q, o) =>
        {
            int armyId = Msg.Int(q, "armyId"), token = 40010 + armyId - 20001;
            if (s.player.armies.Exists(a => a[1] == armyId))
                return;
            foreach (KeyValuePair<int, int[]> kv in s.player.bag)
                if (kv.Value[0] == token)
                {
                    TakeItem(s, o, kv.Key, 1);
                    break;
                }
            int uId = 1;
            foreach (int[] a in s.player.armies)
                uId = Math.Max(uId, a[0] + 1);
            int[] army = { uId, armyId, 0, 0, 1 };
            s.player.armies.Add(army);
            Add(o, 1203, "ResArmysListMsg", "armyType", 3, "armyList", new[] { Army(army) });
        });
    }

    // line-up: the hero goes to the site (taking the place of the one there), the heroes that changed come back (type 0)
    static void HeroEmbattle(Session s, object q, List<Reply> o)
    {
        int site = Msg.Int(q, "site");
        int[] up = s.player.heroes.Find(h => h[0] == Msg.Long(q, "UpUId"));
        if (up == null)
            return;
        List<object[]> changed = new List<object[]>();
        foreach (int[] h in s.player.heroes)
            if (h != up && (h[0] == Msg.Long(q, "DoUId") || h[2] == site + 1))
            {
                h[2] = 0;
                changed.Add(Hero(h));
            }
        up[2] = site + 1;
        changed.Add(Hero(up));
        Add(o, 1105, "ResHerosListMsg", "type", 0, "heroList", changed);
    }

    // a troop with its attributes at its level and break (ArmyStats); 3 attacks a second
    static object[] Army(int[] a)
    {
        int[] x = ArmyStats(a[4], a[3]);
        return new object[] { "uId", a[0], "armyId", a[1], "inLine", a[2], "breakNum", a[3], "armyLv", a[4],
            "life", x[0], "attack", x[1], "attackFreq", 3f, "dps", 3 * x[1], "battlePower", x[2] };
    }

    // a troop's life, attack and power from the troop tables: t_base_army (20001 and 20002 alike) init_life 500 + life_grow 50 and
    // init_attack 50 + attak_grow 5 a level, init_power 10 + grow_power 1 a level; from break 1 on, t_base_armybreak's init_life_per
    // (1 per ten thousand) and init_attack_per (1 per mille). Its attack_time (1 ms) makes 3 attacks a second, the most AttributeValue allows.
    static int[] ArmyStats(int level, int breaks)
    {
        int per = breaks > 0 ? 1 : 0;
        return new[] { (500 + 50 * (level - 1)) * (10000 + per) / 10000, (50 + 5 * (level - 1)) * (1000 + per) / 1000, 10 + (level - 1) };
    }
}
