// Stand-in game server: the ladder's battles, enemies, logs and points.
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterPvp()
    {
        // ladder enemies: the other players, who challenged the player
        On(6512, null, (s, q, o) =>
        {
            List<object[]> enemies = new List<object[]>();
            foreach (object[] x in Others)
                enemies.Add(new object[] { "playerId", x[0], "playerName", x[1], "icon", "", "power", 100, "lv", 20, "score", 100, "changeScore", 10 });
            Add(o, 1518, "resEnemyInfosMsg", "enemyInfos", enemies);
        });
        // the player's challenge logs (isNull 1: none yet)
        On(6513, null, (s, q, o) => Add(o, 1519, "resChallengeLogMsg", "challengeLogs", s.player.ladderLogs, "isNull", s.player.ladderLogs.Count == 0 ? 1 : 0));
        // buying challenge points: buyPointParam of 6509 (10 diamonds for 5 points), up to the most
        On(6514, null, (s, q, o) =>
        {
            Pay(s, o, 10);
            s.player.ladderPoint = System.Math.Min(5, s.player.ladderPoint + 5);
            Add(o, 1520, "resBuyChallengePointMsg", "curPoint", s.player.ladderPoint);
        });

        // a challenge: the line-up against the target's hero (-> Loading -> the Arena scene)
        On(6510, "reqBattleDataMsg", (s, q, o) =>
        {
            object[] x = System.Array.Find(Others, y => (int)y[0] == Msg.Int(q, "targetId")) ?? Others[0];
            List<object[]> heroes = new List<object[]>(), armies = new List<object[]>();
            foreach (int[] h in s.player.heroes)
                if (h[2] > 0)
                    heroes.Add(new object[] { "fightInfo", Fight(h[1], h[0]), "x", 0, "y", 2000 * heroes.Count });
            foreach (int[] a in s.player.armies)
                if (a[2] > 0)
                    armies.Add(new object[] { "fightInfo", Fight(a[1], a[0]) });
            Add(o, 1516, "resBattleDataMsg", "lPlayer", new object[] { "heroList", heroes, "armyList", armies, "playerId", s.player.userId, "playerName", s.player.name },
                "rPlayer", new object[] { "heroList", new[] { new object[] { "fightInfo", Fight((int)x[3], 1001), "x", 0, "y", 0 } },
                    "playerId", x[0], "playerName", x[1], "fightPower", 100 });
        });
        // the settlement (a sweep too): a challenge point spent; a win gains 10 score and a place, a loss costs 5 score; logged
        On(6511, "reqSettleBattleMsg", (s, q, o) =>
        {
            Player p = s.player;
            object[] x = System.Array.Find(Others, y => (int)y[0] == Msg.Int(q, "targetId")) ?? Others[0];
            bool win = EncryptionManager.DataDecrypy(Msg.Str(q, "result"), Msg.Long(q, "sysTime")) == "1";
            p.ladderPoint = System.Math.Max(0, p.ladderPoint - 1);
            p.ladderScore += win ? 10 : -5;
            if (win)
                p.ladderRank = System.Math.Max(1, p.ladderRank - 1);
            p.ladderLogs.Insert(0, new object[] { "targetId", x[0], "targetName", x[1], "win", win ? 1 : 0, "score", win ? 10 : 5, "type", 1 });
            Add(o, 1517, "resSettleBattleMsg", "rank", p.ladderRank, "score", win ? 10 : -5);
        });
    }
}
