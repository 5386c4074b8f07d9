// Stand-in game server: tower battle, buying sweeps and challenges, abyss exploration, team dungeon battle.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterPve3()
    {
        // buying sweeps refills the free sweeps to 10 for a diamond; buying a stage's challenges gives it its 5 again, each buy a diamond dearer
        On(5015, null, (s, q, o) =>
        {
            s.player.sweepTimes = 10;
            Pay(s, o, 1);
            Add(o, 18, "ResBuySweepTimesMsg", "playerId", s.player.userId, "sweepTimes", s.player.sweepTimes);
        });
        On(6007, "ReqChallengeTimesMsg", (s, q, o) =>
        {
            Player p = s.player;
            int id = Msg.Int(q, "instanceID"), bought = p.bought.GetValueOrDefault(id) + 1;
            p.bought[id] = bought;
            p.challenges[id] = 5;
            Pay(s, o, bought);
            Add(o, 1007, "ResChallengeTimesMsg", "instanceID", id, "challengeTimes", 5, "buyChallengeTimes", bought);
        });

        // tower: redistributing moves the floors' bonus to another attribute; the challenge gives the line-up (-> battle scene);
        // its settlement: a win climbs a floor and pays gold; the one reset of the day starts again at floor 1, the floors
        // cleared left to sweep
        On(6651, null, (s, q, o) =>
        {
            s.player.copterAttr = s.player.copterAttr == "apHp" ? "apAttact" : "apHp";
            Add(o, 1651, "CopterAttriMsg", "param", new[] { new object[] { "name", s.player.copterAttr, "value", 100 } });
        });
        On(6653, null, (s, q, o) => Add(o, 1653, "ResSingInstanceInfoMsg", Fighters(s.player)));
        On(6654, "ReqSettleCopterMsg", (s, q, o) =>
        {
            bool win = EncryptionManager.DataDecrypy(Msg.Str(q, "result"), Msg.Long(q, "sysTime")) == "1";
            if (win)
            {
                s.player.copterLevel++;
                Gold(s, o, 100);
            }
            Add(o, 1654, "CopterAwardMsg", "gold", win ? 100 : 0);
        });
        On(6656, null, (s, q, o) =>
        {
            Player p = s.player;
            p.copterAllow = Math.Max(p.copterAllow, p.copterLevel - 1);
            p.copterLevel = 1;
            p.copterReset = 1;
            Add(o, 1656, "ResResetCopterMsg", "resetIsFirst", 1);
        });
        // the tower's ranking (its rank button): the player alone, by floors cleared; other rankings go to the handler already there
        Handler rank;
        Table.TryGetValue(6508, out rank);
        On(6508, "ReqLadderRankMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (Msg.Str(q, "type") == "coperRank")
                Add(o, 1508, "ResLadderRankMsg", "type", "coperRank", "ranks", new[] { new object[] { "playerId", p.userId, "name", p.name, "lv", p.level, "integral", p.copterLevel - 1 } },
                    "myMsg", new object[] { "name", p.name, "lv", 1, "integral", p.copterLevel - 1 });
            else if (rank != null)
                rank.run(s, q, o);
        });
    }
}
