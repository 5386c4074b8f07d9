// Stand-in game server: the relic war (its zones and map of relics with their owners), the camp war.
using System.Collections.Generic;
public static partial class Replies
{
    static void RegisterRelic()
    {
        // relic list: type 0 the zone screen; a zone (1..3) its map: relic 1001 held by another player (or the player, once won), 1002 by militia
        On(9101, "ReqRelicwarListMsg", (s, q, o) =>
        {
            int type = Msg.Int(q, "relicwarType");
            if (type == 0)
                Add(o, 4050, "ResRelicwarListMsg", "relicwarType", 0, "resetTime", 3600L);
            else
                Add(o, 4050, "ResRelicwarListMsg", "relicwarType", type, "resetTime", 3600L, "infos", new[]
                {
                    s.player.relicHeld == 1001 ? new object[] { "relicwarId", 1001, "type", 2, "occupyPlayerId", s.player.userId, "occupyName", s.player.name }
                        : new object[] { "relicwarId", 1001, "type", 2, "occupyPlayerId", Others[0][0], "occupyName", Others[0][1], "gangName", "Union 2" },
                    new object[] { "relicwarId", 1002, "type", 1 },
                });
        });

        // relic shop draw (relicwarLottery: 1 essence): item 40001 drawn
        On(9108, "ReqRelicwarLotteryMsg", (s, q, o) =>
        {
            Player p = s.player;
            p.essence -= 1;
            p.AddItem(40001, 1);
            Add(o, 36, "ResAddEssence", "num", -1, "curNum", p.essence);
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(p));
            Add(o, 1304, "AddItemMsg", "itemId", 40001, "num", 1, "type", 1);
            Add(o, 4058, "ResRelicwarLotteryMsg", "type", Msg.Int(q, "type"));
        });

        // camp war: its sign-up open for the next hour, with the teams signed up (a war fought with all three groups: the next war's)
        On(9151, "ApplyInfosMsg", (s, q, o) =>
        {
            if (s.player.campTeams.Count == 3)
                s.player.campTeams.Clear();
            CampWar(s.player, o, Player.Now() + 3600);
        });

        // sign-up of a team (hero uIds a#b#c) in a group: the team as signed up
        On(9150, "reqApplyMsg", (s, q, o) =>
        {
            List<int> uIds = new List<int>();
            foreach (string u in Msg.Str(q, "heroUids").Split('#'))
                uIds.Add(int.Parse(u));
            int group = Msg.Int(q, "groupNum");
            s.player.campTeams[group] = uIds;
            Add(o, 4100, "ApplyInfoMsg", CampTeam(s.player, group, uIds));
            // the last group signed: sign-up closes and the war is fought at once (its phases, QualifyingTime, WarIntervals
            // and FinalTime, over an hour ago)
            if (s.player.campTeams.Count == 3)
                CampWar(s.player, o, Player.Now() - 3600);
        });
        RegisterCampShop();
    }

    // camp shop: item 1 for 10 glory (item 288)
    static void RegisterCampShop()
    {
        On(9154, "ShopItemMsg", (s, q, o) =>
            Add(o, 4104, "ShopItemsMsg", "shopItems", new[] { new object[] { "itemId", 1, "price", 10 } }));

        // a purchase: the glory paid, the item in the bag, the bought item and count
        On(9155, "reqBuyShopItemMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "itemId");
            s.player.AddItem(288, -10);
            Give(s, o, id, 1);
            Add(o, 4105, "reqBuyShopItemMsg", "itemId", id, "num", 1);
        });
    }

    // the war's sign-up (closing at applyEnd) and the teams signed up
    static void CampWar(Player p, List<Reply> o, long applyEnd)
    {
        List<object[]> teams = new List<object[]>();
        foreach (KeyValuePair<int, List<int>> t in p.campTeams)
            teams.Add(CampTeam(p, t.Key, t.Value));
        Add(o, 4101, "ApplyInfosMsg", "playerId", p.userId, "applyStartTime", applyEnd - 3660, "applyEndTime", applyEnd, "applyInfos", teams);
    }

    // a team signed up: its uid ends in the group number (the client reads uid % 100), faction 1; fought in its group's
    // battlefield, promoted, first of its battlefield
    static object[] CampTeam(Player p, int group, List<int> uIds)
    {
        List<object[]> heroes = new List<object[]>();
        foreach (int u in uIds)
        {
            int[] h = p.heroes.Find(x => x[0] == u);
            if (h != null)
                heroes.Add(new object[] { "heroId", h[1], "level", h[3], "power", 100, "quality", h.Length > 5 ? h[5] : 1, "star", h[4] });
        }
        return new object[] { "uid", 100L + group, "teamUid", "team" + group, "factionType", 1, "heroInfos", heroes,
            "battlefieldType", group, "isPromotion", 1, "finalsRank", 1 };
    }
}
