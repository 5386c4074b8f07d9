// Stand-in game server: replies of the union home's rank list, red packets, boss and practice.
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterUnionActivities()
    {
        // union rank: another union first, the player's own second (t_base_rankaward type 8 rows give the rewards)
        On(9023, null, (s, q, o) =>
        {
            Player p = s.player;
            object[] self = { "rank", 2, "gangId", p.gangId, "name", p.gangName, "score", 10 };
            Add(o, 4023, "ResGangRankMsg", "randks", new[] { new object[] { "rank", 1, "gangId", 1, "name", "Union 1", "score", 50 }, self },
                "selfRandk", self);
        });

        // red packets: one of 500 gold for 5 members; the player's share is 100 gold, then the packet shows taken (state 2)
        On(9016, null, (s, q, o) => Add(o, 4017, "ResGangEnvelopeListMsg", "envelopes", new[] { Envelope(s.player) },
            "randks", new[] { new object[] { "name", "Player 1", "value", 500 } }));
        On(9017, null, (s, q, o) => Add(o, 4018, "ResGangEnvelopeInfoMsg", "envelope", Envelope(s.player), "awards", EnvelopeAwards(s.player)));
        On(9018, "ReqGangEnvelopeAwardMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (Msg.Int(q, "envelopeId") != 1 || p.gangEnvelope == 1)
            {
                Add(o, 4019, "ResGangEnvelopeAwardMsg", "type", 0, "envelope", Envelope(p), "awards", EnvelopeAwards(p));
                return;
            }
            p.gangEnvelope = 1;
            Gold(s, o, 100);
            Add(o, 4019, "ResGangEnvelopeAwardMsg", "type", 4, "num", 100, "envelope", Envelope(p), "awards", EnvelopeAwards(p));
        });

        // boss: none until called; calling it (t_base_gang_boss_level 1 has boss 1) spends t_base_config gangBossCost (1) contribution
        On(9019, null, (s, q, o) => Add(o, 4020, "SyncGangBossInfoMsg", Boss(s.player, 0)));
        On(9022, null, (s, q, o) =>
        {
            Player p = s.player;
            if (p.gangBoss == 1 || p.gangContribute < 1)
                return;
            p.gangBoss = 1;
            p.gangContribute -= 1;
            Add(o, 4022, "ResGangBossCallMsg", "bossInfo", Boss(p, 1));
        });

        // practice: a hero put in a slot costs t_base_practice cost (1 gold) and is done at once; its award is t_base_practice exp (1)
        // (the union comes back first (4007): its practiceLevel opens the slots)
        On(9024, null, (s, q, o) =>
        {
            Add(o, 4007, "SyncGangInfoMsg", "gangInfo", Gang(s.player)[1]);
            Add(o, 2105, "ResPracticeInfoMsg", "practiceHeroInfos", Practice(s.player));
        });
        On(9025, "ReqPracticeMsg", (s, q, o) =>
        {
            Player p = s.player;
            object h = Msg.Get(q, "practiceHeroInfos");
            if (p.practiceHero == 0 && p.heroes.Exists(x => x[1] == Msg.Int(h, "heroId")))
            {
                p.practiceHero = Msg.Int(h, "heroId");
                p.practiceType = Msg.Int(h, "type");
                p.practiceSlot = Msg.Int(h, "position");
                Gold(s, o, -1);
            }
            Add(o, 2105, "ResPracticeInfoMsg", "practiceHeroInfos", Practice(p));
        });
        On(9026, "ReqAwardPracticeMsg", (s, q, o) =>
        {
            Player p = s.player;
            int[] h = p.heroes.Find(x => x[1] == p.practiceHero);
            if (h == null || Msg.Int(q, "position") != p.practiceSlot)
                return;
            p.practiceHero = 0;
            Add(o, 2106, "ResAwardPracticeMsg", "heroRewardMsg", new[] { new object[] { "uId", h[0], "addexp", 1, "beforeLv", h[3], "beforeExp", 0,
                "nowLv", h[3], "nowExp", 1 } });
        });
    }

    static object[] Envelope(Player p)
    {
        return new object[] { "id", 1, "sender", "Player 1", "charge", 60, "num", p.gangEnvelope, "total", 5, "totoalMoney", 500, "type", 4,
            "state", p.gangEnvelope == 1 ? 2 : 1 };
    }

    static List<object[]> EnvelopeAwards(Player p)
    {
        List<object[]> awards = new List<object[]>();
        if (p.gangEnvelope == 1)
            awards.Add(new object[] { "name", p.name, "num", 100, "type", 4 });
        return awards;
    }

    // the boss (t_base_gang_boss 1) at level 1 (t_base_gang_bass_instance 1, its monster 30001 has 1 life)
    static object[] Boss(Player p, int type)
    {
        return new object[] { "id", p.gangBoss, "baseId", p.gangBoss, "life", 1, "avgLevel", 1, "createDate", 0, "type", type,
            "playerId", p.gangBoss == 1 ? p.userId : 0 };
    }

    static List<object[]> Practice(Player p)
    {
        List<object[]> list = new List<object[]>();
        if (p.practiceHero != 0)
            list.Add(new object[] { "heroId", p.practiceHero, "type", p.practiceType, "position", p.practiceSlot, "overTime", 0 });
        return list;
    }
}
