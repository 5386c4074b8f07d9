// Stand-in game server: summon, talents, halos and rebirth of heroes; troop break-through, training and attribute training; outfield skills.
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class Replies
{
    static void RegisterGrowth()
    {
        // summon: spends the hero's shard (40000 + heroId - 10000, t_base_quality get_need_stone 1) and adds the hero (type 1)
        On(6103, "ReqCallHeroMsg", (s, q, o) =>
        {
            int heroId = Msg.Int(q, "heroId");
            if (s.player.heroes.Exists(h => h[1] == heroId))
                return;
            TakeItemId(s, o, 40000 + heroId - 10000, 1);
            int uId = 1;
            foreach (int[] h in s.player.heroes)
                uId = Math.Max(uId, h[0] + 1);
            int[] hero = { uId, heroId, 0, 1, 1 };
            s.player.heroes.Add(hero);
            Add(o, 1104, "HeroInfoMsg", Hero(hero).Concat(new object[] { "type", 1 }).ToArray());
        });

        // talent skills: activating spends the magic stones of t_base_exp lv 1 (otc_skill_magic_stone 10) and adds the talent to the
        // outfield skills (1111); forgetting gives them back
        On(6111, "ReqInbornSkillMsg", (s, q, o) =>
        {
            int[] h = FullHero(s.player, Msg.Long(q, "heroUid"));
            int skill = Msg.Int(q, "skillId"), slot = Array.IndexOf(TalentLines, skill / 100);
            if (h != null && slot >= 0)
                h[8 + slot] = skill;
            MagicStone(s, o, -10);
            Add(o, 1113, "ReqInbornSkillMsg", "heroUid", Msg.Long(q, "heroUid"), "skillId", skill);
            if (h != null && slot >= 0)
                Add(o, 1111, "OtcSkillListMsg", "skillList", new[] { OtcSkill(s.player, h[1], skill) });
        });
        On(6112, "ReqInbornSkillMsg", (s, q, o) =>
        {
            int[] h = FullHero(s.player, Msg.Long(q, "heroUid"));
            int slot = Array.IndexOf(TalentLines, Msg.Int(q, "skillId") / 100);
            if (h != null && slot >= 0)
                h[8 + slot] = 0;
            MagicStone(s, o, 10);
            Add(o, 1114, "ReqInbornSkillMsg", "heroUid", Msg.Long(q, "heroUid"), "skillId", Msg.Int(q, "skillId"), "magicStone", 10);
        });

        // halos: activating (type 1) or replacing (type 2) costs t_base_halos_random's 1 gold and gives halo 1 (t_base_halos' one row)
        On(6113, "ReqHeroHalosMsg", (s, q, o) =>
        {
            Gold(s, o, -1);
            Add(o, 1115, "ResHeroHalosMsg", "halosId", 1, "type", Msg.Int(q, "type"));
        });

        // rebirth: the hero goes back to level 1 and returns the potions (item 1) its levels took, all of them (scale 1000), in the
        // free (use 0) and the diamond row (use 1); type 0 shows them, type 1 does it (free 0 or 1 picks the row)
        On(6116, "ReqHeroRebirthMsg", (s, q, o) =>
        {
            int[] h = s.player.heroes.Find(x => x[1] == Msg.Int(q, "heroId"));
            if (h == null)
                return;
            List<object[]> items = new List<object[]>();
            for (int use = 0; use < 2; use++)
                if (h[3] > 1 && (Msg.Int(q, "type") == 0 || Msg.Int(q, "free") == use))
                    items.Add(new object[] { "type", 1, "itemId", 1, "num", h[3] - 1, "use", use });
            if (Msg.Int(q, "type") == 1)
            {
                s.player.AddItem(1, h[3] - 1);
                h[3] = 1;
                Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
                Add(o, 1104, "HeroInfoMsg", Hero(h));
            }
            Add(o, 1123, "ResHeroRebirthMsg", "type", Msg.Int(q, "type"), "returnItem", items, "scale", 1000);
        });

        // troop break-through: the next level's preview (ArmyStats; attack is the attacks a second); breaking spends the troop's token
        // (t_base_army need_item, t_base_armybreak need_item_num 1) and comes back as the troop with type 2
        On(6209, "ReqArmyBreakMsg", (s, q, o) =>
        {
            int[] a = s.player.armies.Find(x => x[1] == Msg.Int(q, "armyId"));
            if (a == null)
                return;
            int[] next = ArmyStats(a[4], a[3] + 1);
            Add(o, 1208, "NextArmyBreakInfo", "power", next[2], "dps", 3 * next[1], "attack", 3f, "life", next[0]);
        });
        On(6202, "ReqArmyBreakMsg", (s, q, o) =>
        {
            int[] a = s.player.armies.Find(x => x[1] == Msg.Int(q, "armyId"));
            if (a == null)
                return;
            TakeItemId(s, o, 40010 + a[1] - 20001, 1);
            a[3]++;
            Add(o, 1203, "ResArmysListMsg", "armyType", 2, "armyList", new[] { Army(a) });
        });

        // troop training (t_base_exp army_need_time 60 s a level): starting (type 0) takes the place of the troop training before
        // (the cancel dialog's interrupt); a speed-up pays a diamond a minute (armyPracticeQuicken 1); both send the troop (type 1)
        On(6203, "ReqArmyPracticeMsg", (s, q, o) =>
        {
            int[] a = s.player.armies.Find(x => x[1] == Msg.Int(q, "armyId"));
            if (a == null)
                return;
            s.player.trainArmy = a[0];
            s.player.trainDone = Player.Now() + 60;
            Add(o, 1203, "ResArmysListMsg", "armyType", 1, "armyList", new[] { TrainingArmy(s.player) });
        });
        On(6204, "ReqArmyPracticeMsg", (s, q, o) =>
        {
            if (s.player.trainArmy == 0)
                return;
            Pay(s, o, Msg.Int(q, "armyQuicken"));
            s.player.trainDone -= 60 * Msg.Int(q, "armyQuicken");
            Add(o, 1203, "ResArmysListMsg", "armyType", 1, "armyList", new[] { TrainingArmy(s.player) });
            Add(o, 1204, "ResArmyPracticeMsg", "result", 1);
        });

        // troop attribute training: an open training rises a level for its gold (t_base_exp army_train_need_money 100, success rate 100%)
        On(6207, "ArmyTrainInfoMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "trainId");
            if (!s.player.armyTrains.ContainsKey(id))
                return;
            Gold(s, o, -100);
            Add(o, 1207, "ArmyTrainInfoMsg", "trainId", id, "lv", ++s.player.armyTrains[id]);
        });

        // outfield skills: the line-up's picks (hero, talent, site) replace the last ones; all the talents come back with their sites
        On(6008, "ReqEmbattleOtcSkillMsg", (s, q, o) =>
        {
            s.player.otc = ((IEnumerable<object>)Msg.Get(q, "otcSkillList")).Select(m => new[] { Msg.Int(m, "heroId"), Msg.Int(m, "id"), Msg.Int(m, "site") }).ToList();
            Add(o, 1110, "OtcSkillListMsg", "skillList", OtcSkills(s.player));
        });
    }

    static void MagicStone(Session s, List<Reply> o, int add)
    {
        s.player.magicStone += add;
        Add(o, 28, "resChangeMagicStone", "num", add, "curNum", s.player.magicStone);
    }

    // takes num of the bag's first stack of an item
    static void TakeItemId(Session s, List<Reply> o, int id, int num)
    {
        foreach (KeyValuePair<int, int[]> kv in s.player.bag)
            if (kv.Value[0] == id)
            {
                TakeItem(s, o, kv.Key, num);
                break;
            }
    }

    // the open troop attribute trainings, for the login reply
    static List<object[]> ArmyTrains(Player p)
    {
        return p.armyTrains.Select(t => new object[] { "trainId", t.Key, "lv", t.Value }).ToList();
    }

    // the talent lines of t_base_hero talent_skills (100301#100401#100501 for every hero), by slot
    static readonly int[] TalentLines = { 1003, 1004, 1005 };

    // a hero's active talents (a row not made full has the first)
    static List<int> Talents(int[] h)
    {
        return h.Length > 8 ? h.Skip(8).Where(t => t > 0).ToList() : new List<int> { 100301 };
    }

    // every hero's talents, each on the line-up's site for it (0: not picked), for the login reply and 1110
    static List<object[]> OtcSkills(Player p)
    {
        return p.heroes.SelectMany(h => Talents(h).Select(t => OtcSkill(p, h[1], t))).ToList();
    }

    static object[] OtcSkill(Player p, int heroId, int skill)
    {
        int[] pick = p.otc.Find(x => x[0] == heroId && x[1] / 100 == skill / 100);
        return new object[] { "heroId", heroId, "skillId", skill, "initSkillId", skill / 100 * 100 + 1, "site", pick == null ? 0 : pick[2] };
    }

    // the training state (6206, asked as the Hall opens and when the client's timer ends)
    static void ArmyPracticeInfo(Session s, object q, List<Reply> o)
    {
        object[] a = TrainingArmy(s.player);
        Add(o, 1205, "ResArmyPracticeInfoMsg", "armyInfoList", a == null ? new object[0][] : new[] { a });
    }

    // the training troop with its time left (status 1), or levelled up once its time is up; null when none trains
    static object[] TrainingArmy(Player p)
    {
        int[] a = p.armies.Find(x => x[0] == p.trainArmy);
        if (a == null)
            return null;
        if (p.trainDone > Player.Now())
            return Army(a).Concat(new object[] { "armylvtime", (int)(p.trainDone - Player.Now()), "armyStatus", 1 }).ToArray();
        a[4]++;
        p.trainArmy = 0;
        return Army(a);
    }
}
