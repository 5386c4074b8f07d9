// Stand-in game server: the ladder's battles, enemies, logs and points; the goblin of the gold mine; attacking a relic;
// the camp war's detail and ranks.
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
            object[] target = System.Array.Find(Others, y => (int)y[0] == Msg.Int(q, "targetId")) ?? Others[0];
            List<object[]> heroes = new List<object[]>(), armies = new List<object[]>();
            foreach (int[] h in s.player.heroes)
                if (h[2] > 0)
                    heroes.Add(new object[] { "fightInfo", Fight(h[1], h[0]), "x", 0, "y", 2000 * heroes.Count });
            foreach (int[] a in s.player.armies)
                if (a[2] > 0)
                    armies.Add(new object[] { "fightInfo", Fight(a[1], a[0]) });
            Add(o, 1516, "resBattleDataMsg", "lPlayer", new object[] { "heroList", heroes, "armyList", armies, "playerId", s.player.userId, "playerName", s.player.name },
                "rPlayer", new object[] { "heroList", new[] { new object[] { "fightInfo", Fight((int)target[3], 1001), "x", 0, "y", 0 } },
                    "playerId", target[0], "playerName", target[1], "fightPower", 100 });
        });
        // the settlement (a sweep too): a challenge point spent; a win gains 10 score and a place, a loss costs 5 score; logged
        On(6511, "reqSettleBattleMsg", (s, q, o) =>
        {
            Player p = s.player;
            object[] target = System.Array.Find(Others, y => (int)y[0] == Msg.Int(q, "targetId")) ?? Others[0];
            bool win = EncryptionManager.DataDecrypy(Msg.Str(q, "result"), Msg.Long(q, "sysTime")) == "1";
            p.ladderPoint = System.Math.Max(0, p.ladderPoint - 1);
            p.ladderScore += win ? 10 : -5;
            if (win)
                p.ladderRank = System.Math.Max(1, p.ladderRank - 1);
            p.ladderLogs.Insert(0, new object[] { "targetId", target[0], "targetName", target[1], "win", win ? 1 : 0, "score", win ? 10 : 5, "type", 1 });
            Add(o, 1517, "resSettleBattleMsg", "rank", p.ladderRank, "score", win ? 10 : -5);
        });
        RegisterGoblin();
        RegisterRelicAttack();
        RegisterCampWar();
    }

    // the camp war fought (all three groups signed, Replies.Relic.cs): a team's detail (its uid "team<group>") and each
    // battlefield's ranks (the player's team first)
    static void RegisterCampWar()
    {
        On(9152, "reqBattleDetailMsg", (s, q, o) =>
        {
            int group = int.Parse(Msg.Str(q, "teamUid").Substring(4));
            Add(o, 4102, "resBattleDetailMsg", "isPromotion", 1, "battlefieldType", group, "winNum", 1, "rank", 1, "factionType", 1,
                "teamName", s.player.name, "totalPower", 100, "heroInfos", CampHeroes(s.player, group), "myTeamSize", 1, "targetTeamSize", 1);
        });
        On(9153, "reqRankListMsg", (s, q, o) =>
        {
            int group = Msg.Int(q, "battlefieldType");
            List<object[]> ranks = new List<object[]>();
            if (s.player.campTeams.Count == 3)
                ranks.Add(new object[] { "rank", 1, "factionType", 1, "teamName", s.player.name, "totalPower", 100, "winNum", 1, "heroInfos", CampHeroes(s.player, group) });
            Add(o, 4103, "resRankListMsg", "rankInfos", ranks, "battlefieldType", group, "myFactionType", 1);
        });
    }

    static List<object[]> CampHeroes(Player p, int group)
    {
        List<object[]> heroes = new List<object[]>();
        foreach (int u in p.campTeams.GetValueOrDefault(group, new List<int>()))
        {
            int[] h = p.heroes.Find(x => x[0] == u);
            heroes.Add(new object[] { "playerId", p.userId, "playerName", p.name, "heroId", h[1], "level", h[3], "star", h[4], "quality", 1, "power", 100 });
        }
        return heroes;
    }

    // the goblin (gold mine): a search finds it (item 40001 found too); each valid tap (9218) takes 1 of its 3 life and pays 10 gold;
    // beaten, it opens its shop (item 40001 for 10 diamonds, once)
    static void RegisterGoblin()
    {
        On(9217, null, (s, q, o) =>
        {
            s.player.goblin = 2;
            s.player.goblinLife = 3;
            Give(s, o, 40001, 1);
            Add(o, 4217, "ResGoblinSearchMsg", "type", 1, "rewardMsg", new[] { new object[] { "itemId", 40001, "num", 1, "type", 1 } });
        });
        On(9220, null, (s, q, o) => Add(o, 4221, "SyncGoblinInfo", "type", 4, "bosInfo", new object[] { "life", s.player.goblinLife }));
        On(9218, "ReqGoblinBattleMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (p.goblin != 2)
                return;
            p.goblinLife = System.Math.Max(0, p.goblinLife - Msg.Int(q, "hurt"));
            Gold(s, o, 10);
            if (p.goblinLife > 0)
            {
                Add(o, 4221, "SyncGoblinInfo", "type", 4, "bosInfo", new object[] { "life", p.goblinLife }, "attackPlayerId", p.userId, "kitNum", 3 - p.goblinLife, "gold", 10 * (3 - p.goblinLife));
                return;
            }
            p.goblin = 3;
            Add(o, 4221, "SyncGoblinInfo", "type", 2, "shopInfo", GoblinShop(p), "rewardMsg", new[] { new object[] { "itemId", 10000, "num", 30, "type", 4 } },
                "attackPlayerId", p.userId, "kitNum", 3, "gold", 30);
        });
        On(9219, "ReqGoblinShopBuyMsg", (s, q, o) =>
        {
            Player p = s.player;
            int id = Msg.Int(q, "id");
            if (p.goblinShop <= 0)
            {
                Add(o, 4219, "ResGoblinShopBuyMsg", "type", 0); // the row is sold out: refused
                return;
            }
            p.goblinShop = 0;
            Pay(s, o, 10);
            Give(s, o, id, 1);
            Add(o, 4219, "ResGoblinShopBuyMsg", "type", 1, "goodsInfo", GoblinGoods(p),
                "rewardMsg", new object[] { "itemId", id, "num", 1, "type", 1 });
        });
    }

    static object[] GoblinShop(Player p)
    {
        return new object[] { "closeTime", 3600, "goods", new[] { GoblinGoods(p) } };
    }

    static object[] GoblinGoods(Player p)
    {
        return new object[] { "sellType", 1, "sellPrice", 10, "contactId", 40001, "buyLimit", p.goblinShop, "maxBuyLimit", 1 };
    }

    // a relic held by another player (9101: 1001 held by Others[0]) or, once won, by the player
    static void RegisterRelicAttack()
    {
        // the relic's node: its holder's line-up against the player's (hero and army ids in 3 slots, no skills)
        On(9102, "ReqRelicwarNodeInfoMsg", (s, q, o) =>
            Add(o, 4052, "ResRelicwarNodeInfoMsg", "battleTime", (long)Player.Now(), "isEmbattle", 1, "node", RelicNode(s.player, Msg.Int(q, "relicwarId"))));
        // the attack (type 2, the holder): both line-ups (-> Loading -> the relic's PvP battle)
        On(9103, "ReqRelicwarBattleMsg", (s, q, o) =>
        {
            object[] holder = Others[0];
            List<object[]> heroes = new List<object[]>(), armies = new List<object[]>(), pos = new List<object[]>();
            foreach (int[] h in s.player.heroes)
                if (h[2] > 0)
                {
                    heroes.Add(new object[] { "fightInfo", Fight(h[1], h[0]) });
                    pos.Add(new object[] { "x", 0, "y", 2000 * pos.Count });
                }
            foreach (int[] a in s.player.armies)
                if (a[2] > 0)
                    armies.Add(new object[] { "fightInfo", Fight(a[1], a[0]) });
            Add(o, 4053, "ResRelicwarBattleMsg", "type", 2, "armyName", holder[1], "armyPower", 100, "selfPower", 100,
                "relicwarNodeInfo", new object[] { "relicwarId", Msg.Int(q, "relicwarId") },
                "battleInfo", new object[] { "heroList", heroes, "armyList", armies, "posList", pos },
                "armybattleInfo", new object[] { "heroList", new[] { new object[] { "fightInfo", Fight((int)holder[3], 1001) } }, "posList", new[] { new object[] { "x", 0, "y", 0 } } });
        });
        // the battle's end (hurt 1: won): a won relic is held by the player
        On(9104, "ReqRelicwarBattleEndMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "relicwarId");
            bool win = EncryptionManager.DataDecrypy(Msg.Str(q, "hurt"), Msg.Long(q, "sysTime")) == "1";
            if (win)
                s.player.relicHeld = id;
            Add(o, 4054, "ResRelicwarBattleEndMsg", "type", 1, "result", win ? 1 : 0, "relicwarNodeInfo", RelicNode(s.player, id));
        });
        // giving the relic up (result 0): its holder before is back; more time on it (result 0): relicwarAddOccupy's diamonds, an hour more
        On(9106, "ReqRelicwarCannelOccupyMsg", (s, q, o) =>
        {
            s.player.relicHeld = 0;
            Add(o, 4056, "ResRelicwarCannelOccupyMsg", "result", 0);
        });
        On(9107, "ReqRelicwarAddOccupyTimeMsg", (s, q, o) =>
        {
            Pay(s, o, 1);
            s.player.relicAddTimes++;
            Add(o, 4057, "ResRelicwarAddOccupyTimeMsg", "result", 0);
        });
    }

    static object[] RelicNode(Player p, int id)
    {
        bool mine = p.relicHeld == id;
        List<int> heroes = new List<int> { 0, 0, 0 }, armies = new List<int> { 0, 0, 0 };
        foreach (int[] h in p.heroes)
            if (h[2] > 0 && h[2] <= 3)
                heroes[h[2] - 1] = h[1];
        foreach (int[] a in p.armies)
            if (a[2] > 0 && a[2] <= 3)
                armies[a[2] - 1] = a[1];
        List<string> skills = new List<string> { "0#0", "0#0", "0#0" };
        return new object[]
        {
            "relicwarId", id, "type", 2, "playerId", mine ? p.userId : Others[0][0], "playerName", mine ? p.name : Others[0][1],
            "occupyOverTime", (long)Player.Now() + 3600 * (1 + p.relicAddTimes), "protectOverTime", (long)Player.Now(), "addTimes", p.relicAddTimes,
            "occupyHeroids", mine ? heroes : new List<int> { (int)Others[0][3], 0, 0 }, "occupyArmyids", mine ? armies : new List<int> { 0, 0, 0 }, "occupySkills", skills,
            "selfHeroids", heroes, "selfArmyids", armies, "selfSkills", skills, "power", 100,
        };
    }
}
