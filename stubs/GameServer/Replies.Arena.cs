// Stand-in game server: the challenge hub, the arena (challenge and result), the rank lists and another player's info.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    // the other players of the rank lists and the arena: id, name, rank, hero id
    static readonly object[][] Others = { new object[] { 20001, "Player 2", 1, 10002 }, new object[] { 20002, "Player 3", 2, 10003 } };

    static void RegisterArena()
    {
        // challenge hub: the arena is open and shows the player's rank
        On(5106, null, (s, q, o) => Add(o, 106, "ResActivityMsg", "arenaFlag", 1, "arenaFlagLevel", 1, "areanRank", s.player.arenaRank,
            "copterFlag", 1, "copterFlagLevel", 1, "relicwarOpenLevel", 1));

        // new rivals (type 2 bought with arenaRefresh, 3 the ranking reset with arenaReset: 1 diamond each in t_base_config;
        // 0 when the reset countdown ends): the same rival again, unbeaten
        On(6602, "ReqArenaEnemyMsg", (s, q, o) =>
        {
            if (Msg.Int(q, "type") > 1)
                Pay(s, o, 1);
            s.player.arenaBeaten = false;
            Add(o, 1601, "ResArenaEnemyMsg", ArenaEnemies(s.player));
        });

        // a challenge: the line-up against the rival's hero (-> Loading -> the Arena scene); with none left today, refused
        // (5000: t_base_errorcode 4) and no fight
        On(6603, "ReqChallengePlayer", (s, q, o) =>
        {
            if (s.player.arenaTimes <= 0)
            {
                Add(o, 5000, "ErrorCodeMsg", "errorCode", 4);
                return;
            }
            List<object[]> heroes = new List<object[]>();
            foreach (int[] h in s.player.heroes)
                if (h[2] > 0)
                    heroes.Add(new object[] { "fightInfo", Fight(h[1], h[0]), "x", 0, "y", 2000 * (heroes.Count - 1) });
            List<object[]> armies = new List<object[]>();
            foreach (int[] a in s.player.armies)
                if (a[2] > 0)
                    armies.Add(new object[] { "fightInfo", Fight(a[1], a[0]) });
            object[] rival = Others[0];
            Add(o, 1603, "ResChallegePlayer", "rName", rival[1], "rPower", 100, "instanceId", 102,
                "lPlayer", new object[] { "heroList", heroes, "armyList", armies },
                "rPlayer", new object[] { "heroList", new[] { new object[] { "fightInfo", Fight((int)rival[3], 1001), "x", 0, "y", 0 } } });
        });

        // the result: a win takes the rival's place in the ranking and pays score and reputation (kept, synced: 22)
        On(6604, "ReqArenaAccount", (s, q, o) =>
        {
            Player p = s.player;
            bool win = EncryptionManager.DataDecrypy(Msg.Str(q, "result"), Msg.Long(q, "sysTime")) == "1";
            p.arenaTimes = Math.Max(0, p.arenaTimes - 1);
            if (win)
            {
                p.arenaBeaten = true;
                p.arenaRank = Math.Max(1, p.arenaRank - 10);
                p.arenaScore += 10;
                p.reputation += 10;
                Add(o, 22, "ResSynReputation", "num", 10, "curNum", p.reputation);
            }
            Add(o, 1604, "ResArenaAccount", "playerId", p.userId, "score", win ? 10 : 0, "reputation", win ? 10 : 0, "currentRank", p.arenaRank);
        });

        // the arena's ranking (its rank button): the other players by arena rank; other rankings go to the handler already there
        Handler ladderRank;
        Table.TryGetValue(6508, out ladderRank);
        On(6508, "ReqLadderRankMsg", (s, q, o) =>
        {
            if (Msg.Str(q, "type") != "arenaRank")
            {
                if (ladderRank != null)
                    ladderRank.run(s, q, o);
                return;
            }
            List<object[]> ranks = new List<object[]>();
            foreach (object[] x in Others)
                ranks.Add(new object[] { "playerId", x[0], "name", x[1], "lv", 20, "integral", 100 });
            Add(o, 1508, "ResLadderRankMsg", "type", "arenaRank", "ranks", ranks,
                "myMsg", new object[] { "name", s.player.name, "lv", s.player.level, "integral", s.player.arenaScore });
        });

        // rank lists: the other players and the player, ranked; the player's own place
        On(6550, "ReqRankInfoMsg", (s, q, o) =>
        {
            Player p = s.player;
            List<object[]> ranks = new List<object[]>();
            foreach (object[] x in Others)
                ranks.Add(new object[] { "playerId", x[0], "rank", x[2], "name", x[1], "gangName", "", "level", p.level, "value", 100, "heroid", new[] { x[3] } });
            ranks.Add(new object[] { "playerId", p.userId, "rank", 3, "name", p.name, "gangName", "", "level", p.level, "value", 50, "heroid", new[] { p.heroes[0][1] } });
            Add(o, 1513, "ResRankInfoMsg", "type", Msg.Int(q, "type"), "ranks", ranks, "self", new object[] { "rank", 3, "value", 50 });
        });

        // another player's line-up (their first hero at position 0)
        On(6551, "reqShowInfoMsg", (s, q, o) =>
        {
            object[] other = Array.Find(Others, y => (int)y[0] == Msg.Int(q, "playerId")) ?? Others[0];
            Add(o, 1514, "resShowInfoMsg", "playerName", other[1], "playerLv", 20, "playerVip", 1, "playerPower", 100, "heros", new[]
            {
                new object[] { "heroId", other[3], "level", 20, "position", 0, "quality", 1, "combatPower", 100, "star", 1, "life", 1000, "dps", 100,
                    "attackFrequency", 1f, "heroSkillInfo", new[] { new object[] { "skillId", 100101 }, new object[] { "skillId", 100201 } } },
            });
        });
    }

    // the arena rivals: one, in slot (site) 0
    static object[] ArenaEnemies(Player p)
    {
        object[] rival = Others[0];
        return new object[]
        {
            "resetTime", 3600, "heroInfo", new[] { new object[] { "heroId", new[] { rival[3] }, "powers", new[] { 100 }, "site", 0, "heroFightPower", 100,
                "name", rival[1], "rewardInfo", new object[] { "reputation", 10, "score", 10 }, "result", p.arenaBeaten ? 1 : 0 } },
        };
    }
}
