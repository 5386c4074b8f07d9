// Stand-in game server: replies for the player's own jobs (nickname, redeem code, game notices).
using System;
using System.Collections.Generic;

public static partial class Replies
{
    // the one code the stand-in redeems (once per player): item 1 x1
    const string RedeemCode = "GIFT1";

    // energy: t_base_exp player_max_energy (100 at every level); one point comes back at the end of each countdown of
    // GlobelManager.MAX_PLAYER_ENARGY_TIME (360 s), which the client counts
    const int MaxEnergy = 100, EnergyTime = 360;

    static void RegisterPlayer()
    {
        // nickname: the first change is free, later ones cost 100 diamonds (t_base_config UpdateNameCost)
        On(5018, "reqUpdateNickNameMsg", (s, q, o) =>
        {
            string name = Msg.Str(q, "newNickName");
            if (s.player.alertName == 1)
                Pay(s, o, 100);
            s.player.name = name;
            s.player.alertName = 1;
            Add(o, 23, "resInputNickNameMsg", "result", 1, "nickName", name);
        });

        // redeem code: the known code once gives its item; any other code fails (result 0)
        On(5023, "reqRedeemCodeMsg", (s, q, o) =>
        {
            bool ok = Msg.Str(q, "redeemCode") == RedeemCode && !s.player.redeemed;
            if (ok)
            {
                s.player.redeemed = true;
                Give(s, o, 1, 1);
            }
            Add(o, 32, "resRedeemCodeMsg", "result", ok ? 1 : 0,
                "itemList", ok ? new[] { new object[] { "itemId", 1, "itemNum", 1, "itemType", 1 } } : new object[0][]);
        });

        // the countdowns ended (5022 -> 31 by type): the free gold and diamond draws (1, 2) wait for nothing (8002 takes them free),
        // the world tree's fruit (3) for its ripening; the energy's (4) gives a point back (reply 10) below the maximum and starts the next
        On(5022, "ReqTimeMsg", (s, q, o) =>
        {
            Player p = s.player;
            int type = Msg.Int(q, "type"), time = 0;
            if (type == 3)
                time = (int)Math.Max(0, p.treeRipe - Player.Now());
            else if (type == 4 && p.energy < MaxEnergy)
            {
                p.energy++;
                time = p.energy < MaxEnergy ? EnergyTime : 0;
                Add(o, 10, "ResSyncEnargy", "curNum", p.energy, "startTime", time);
            }
            Add(o, 31, "ResTimeMsg", "type", type, "time", time);
        });

        // game notices: the titles (asked once after login), then a notice's text
        On(8600, null, (s, q, o) => Add(o, 3402, "SyncGameNoticeTitleMsg", "titles", new[]
        {
            new object[] { "id", 1, "statu", 0, "title", "Notice 1", "type", 0 },
        }));
        On(8601, "ReqGameNoticeContentMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "id");
            Add(o, 3401, "ResGameNoticeContentMsg", "id", id, "content", "Notice " + id + " text", "type", 0,
                "startTime", "2026-01-01 00:00", "endTime", "2026-12-31 00:00");
        });
    }
}
