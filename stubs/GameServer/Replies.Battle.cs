// Stand-in game server: the campaign map, the stage popup and the PvE battle (enter, end).
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterBattle()
    {
        // chapter map: entering a chapter (the hero its scout stage favours); a stage's free sweeps (opens the stage popup)
        On(6014, null, (s, q, o) => Add(o, 1011, "ResEnterChapterMsg", "heroId", s.player.heroes[0][1]));
        On(5008, null, (s, q, o) => Add(o, 8, "ResInstanceSweepMsg", "sweepTimes", s.player.sweepTimes, "cdTime", 0));

        // the stage's fighters: the line-up heroes and troops (-> Loading -> battle scene)
        On(6000, "ReqParamMsg", (s, q, o) => Add(o, 1000, "ResSingInstanceInfoMsg", Fighters(s.player)));

        // end of the battle: stars mean a win; the stage is cleared with its stars, takes one of its challenges and its energy
        // (t_base_instance deduct_py: 6, an elite stage 12), the next one opens
        On(6001, "ReqBattleEndMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "instanceId"), star = Msg.Int(q, "instanceStar");
            Player p = s.player;
            if (star == 0)
            {
                Add(o, 1001, "ResBattleEndMsg", "result", 0);
                return;
            }
            p.stars[id] = p.stars.GetValueOrDefault(id) | star;
            p.challenges[id] = p.challenges.GetValueOrDefault(id, 5) - 1;
            p.energy -= id % 100 == 11 ? 12 : 6;
            Add(o, 10, "ResSyncEnargy", "curNum", p.energy);
            object[] open = null;
            if (Array.IndexOf(p.instances, id) >= 0 && Array.IndexOf(p.instances, id + 1) < 0)
            {
                p.instances = new List<int>(p.instances) { id + 1 }.ToArray();
                open = new object[] { "uId", id + 1, "id", id + 1, "state", 1, "challengeTimes", 5 };
            }
            Gold(s, o, 100);
            Exp(s, o, 10);
            List<object[]> heroes = new List<object[]>();
            foreach (int[] h in p.heroes)
                if (h[2] > 0)
                    heroes.Add(new object[] { "uId", h[0], "addexp", 10, "beforeLv", h[3], "nowLv", h[3] });
            Add(o, 1001, "ResBattleEndMsg", "result", 1, "challegeTimes", p.challenges[id], "exp", 10, "gold", 100, "openInstance", open,
                "heroRewardMsg", heroes);
        });
    }

    // a battle's fighters (ResSingInstanceInfoMsg): the line-up heroes and troops
    static object[] Fighters(Player p)
    {
        List<object[]> heroes = new List<object[]>();
        foreach (int[] h in p.heroes)
            if (h[2] > 0)
                heroes.Add(new object[] { "fightInfo", Fight(h[1], h[0]) });
        List<object[]> armies = new List<object[]>();
        foreach (int[] a in p.armies)
            if (a[2] > 0)
                armies.Add(new object[] { "fightInfo", Fight(a[1], a[0]) });
        return new object[] { "type", 1, "heroList", heroes, "armyList", armies,
            "posList", new[] { new object[] { "x", 0, "y", 0 }, new object[] { "x", 0, "y", 2000 }, new object[] { "x", 0, "y", -2000 } } };
    }
}
