// Stand-in game server: the arena's tournament (Program.Tournament): its final, the player against Player 2, who has no client
// and never comes to the ready room: the player wins it by being in the ready room at its start, else loses it.
using System.Collections.Generic;
using System.Threading.Tasks;

public static partial class Replies
{
    // seconds from the tournament first shown to its final's start
    const int TourDelay = 15;

    static void RegisterTour()
    {
        // the arena: a player whose final is still to come is shown the tournament (1700) after the arena's own reply
        Handler arena = Table[6600];
        On(6600, null, (s, q, o) =>
        {
            arena.run(s, q, o);
            if (Program.Tournament && (s.player.tourStart == 0 || Player.Now() < s.player.tourStart))
                Add(o, 1700, "ResShowScheduleMsg", Schedule(s.player));
        });
        // the ready room before the start (type 0: in, 1: out): in, its two places (the player alone); out, or after the start,
        // the tournament again; at the start, the player still in it wins (1705)
        On(8501, "reqArenaTourReadyMsg", (s, q, o) =>
        {
            Player p = s.player;
            bool open = Player.Now() < p.tourStart;
            if (open)
                p.tourReady = Msg.Int(q, "type") == 0;
            if (!open || !p.tourReady)
            {
                Add(o, 1700, "ResShowScheduleMsg", Schedule(p));
                return;
            }
            Add(o, 1701, "ResTwoMatchPlayerMsg", "startTime", (long)p.tourStart, "sysCurTime", (long)Player.Now(), "playerList", new[] { new object[]
                { "playerId", p.userId, "name", p.name, "lv", p.level, "vip", p.vipLv, "icon", p.headIcon, "heroIdList", LineUp(p.heroes), "armyIdList", LineUp(p.armies) } });
            Task.Delay(1000 * System.Math.Max(0, p.tourStart - Player.Now())).ContinueWith(t =>
            {
                if (p.tourReady)
                    GameHost.Send(s, 1705, Msg.Make("FightResultMsg", "winPlayerId", p.userId, "failPlayerId", Others[0][0]));
            });
        });
    }

    // the final (round 4), set to start TourDelay seconds after it is first shown; over at its start
    static object[] Schedule(Player p)
    {
        if (p.tourStart == 0)
            p.tourStart = Player.Now() + TourDelay;
        bool over = Player.Now() >= p.tourStart, won = over && p.tourReady;
        object[] other = Others[0];
        return new object[]
        {
            "startTime", (long)p.tourStart, "sysCurTime", (long)Player.Now(), "currentType", 4, "compititor", p.userId, "battleOver", over ? 1 : 0,
            "matchPlayerInfos", new[]
            {
                new object[] { "group", 1, "playerId", p.userId, "name", p.name, "lv", p.level, "vipLv", p.vipLv, "icon", p.headIcon,
                    "state", won ? 1 : 0, "isWaiver", over && !won ? 1 : 0, "heroIdList", LineUp(p.heroes), "armyIdList", LineUp(p.armies) },
                new object[] { "group", 1, "playerId", other[0], "name", other[1], "lv", 20, "icon", "",
                    "state", over && !won ? 1 : 0, "isWaiver", won ? 1 : 0, "heroIdList", new[] { other[3] } },
            },
        };
    }

    // ids of the heroes or armies in the line-up
    static List<int> LineUp(List<int[]> units)
    {
        List<int> ids = new List<int>();
        foreach (int[] u in units)
            if (u[2] > 0)
                ids.Add(u[1]);
        return ids;
    }
}
