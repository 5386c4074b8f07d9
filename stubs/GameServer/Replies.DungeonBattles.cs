// Stand-in game server: tower battle, buying sweeps and challenges, abyss exploration, team dungeon battle.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterDungeonBattles()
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

        // abyss: a step (shows a cell, type 1, or moves onto it, type 2) and a fight each take an action point; a box gives abyss fire;
        // a won fight leaves the cell beaten and gives abyss fire; bought action points cost a diamond each
        On(9201, "ReqExploreNodeOpenMsg", (s, q, o) =>
        {
            Player p = s.player;
            int site = Msg.Int(q, "siteId"), type = Msg.Int(q, "type");
            if (type == 1)
                p.abyss[site] = 1;
            else
                p.abyssSite = site;
            ActionPoints(s, o, -1);
            Add(o, 4201, "ResExploreNodeOpenMsg", "result", 1, "personSiteId", p.abyssSite, "type", type, "nodeId", site);
        });
        On(9202, "ReqExploreOpenBoxMsg", (s, q, o) =>
        {
            s.player.abyss[Msg.Int(q, "siteId")] = 2;
            Add(o, 4202, "ResExploreOpenBoxMsg", "nodeId", Msg.Int(q, "siteId"), "rewardMsg", AbyssFire(s, o));
        });
        On(9203, "ReqExploreBattleMsg", (s, q, o) =>
        {
            ActionPoints(s, o, -1);
            Add(o, 4203, "ResExploreBattleMsg", "life", 1, "monsterId", 1, "battleInfo", Fighters(s.player));
        });
        On(9204, "ReqExploreBattleEndMsg", (s, q, o) =>
        {
            s.player.abyss[Msg.Int(q, "siteId")] = 2;
            Add(o, 4204, "ResExploreBattleEndMsg", "result", 1, "outId", -1, "rewardMsg", AbyssFire(s, o));
        });
        On(9206, "ReqExploreBuyActionMsg", (s, q, o) =>
        {
            Pay(s, o, Msg.Int(q, "num"));
            ActionPoints(s, o, Msg.Int(q, "num"));
            Add(o, 4206, "ResExploreBuyActionMsg", "result", 1);
        });

        // team dungeon: the rooms (one, by Player 2); joining it or matching puts the player in it; starting the player's room
        // opens its map with one monster; a fight gives the line-up against it; its settlement gives back the damage done (result 1)
        On(9302, "ReqTeamRoomListMsg", (s, q, o) => Add(o, 4302, "ResTeamRoomListMsg", "room", new[] { OtherRoom }));
        On(9304, "ReqTeamRoomJoinMsg", (s, q, o) => Add(o, 4304, "ResTeamRoomJoinMsg", "result", 0, "room", new object[]
        {
            "roomInfo", OtherRoom, "menbers", new[] { new object[] { "playerId", 20001, "name", "Player 2", "level", 20, "fight", 100, "online", 1 },
                new object[] { "playerId", s.player.userId, "name", s.player.name, "level", s.player.level, "fight", 100, "online", 1 } },
        }));
        On(9314, "ReqTeamRoomMatchMsg", Table[9304].run);
        // quitting a room: the player is out of it, back at the entry (4300 type 0, as 9300 answers)
        On(9306, "ReqTeamRoomQuitMsg", Table[9300].run);
        On(9310, null, (s, q, o) => Add(o, 4334, "TeamMapInfoMsg", "roomId", 1, "mapTypeId", 1, "mapLevel", 1, "mapDiffId", 1, "menberNum", 1, "round", 1,
            "monster", new[] { new object[] { "mUid", 1, "mId", 1, "state", 0, "life", TeamBossLife, "runTime", 600, "pos", 0 } }));
        On(9312, "ReqTeamBattleMsg", (s, q, o) => Add(o, 4306, "ResTeamBattleMsg", "battleInfo", Fighters(s.player), "monsterInfo", new object[] { "mUid", Msg.Int(q, "mUid"), "mId", 1, "life", TeamBossLife }));
        On(9313, "ReqTeamSettleMsg", (s, q, o) => Add(o, 4307, "ResTeamSettleMsg", "result", 1,
            "hurt", int.Parse(EncryptionManager.DataDecrypy(Msg.Str(q, "hurt"), Msg.Long(q, "sysTime")))));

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

    // the team map's monster (t_base_team_monster 1): more life than a fight's time lets the line-up take
    const int TeamBossLife = 1000000;

    // Player 2's team room (t_base_team_map_type and team_map_diff 1)
    static readonly object[] OtherRoom = { "roomId", 2, "name", "Player 2", "mapTypeId", 1, "mapLevel", 1, "mapDiffId", 1, "menberNum", 1, "fight", 100 };

    static void ActionPoints(Session s, List<Reply> o, int add)
    {
        s.player.action += add;
        Add(o, 39, "ResSyncAction", "curNum", s.player.action);
    }

    // one abyss fire (item 284) into the bag, as a reward list
    static object[] AbyssFire(Session s, List<Reply> o)
    {
        Give(s, o, 284, 1);
        return new[] { new object[] { "itemId", 284, "num", 1, "type", 1 } };
    }
}
