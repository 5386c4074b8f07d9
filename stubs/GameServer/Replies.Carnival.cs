// Stand-in game server: the new-player carnival's tabs (7-day recharge, level-up gifts, 7-day challenge and its shop, cornucopia).
using System.Collections.Generic;

public static partial class Replies
{
    // the 133 reply's carnival data, from the one row of each of their tables
    static object[] CarnivalData(Player p)
    {
        return new object[]
        {
            // 7-day recharge: nothing is recharged (charges never pay), so no day's gift is reached (sign 1); a day needs the one pack (60)
            "sevenRechargeMsg", new object[] { "sign", "1#1#1#1#1#1#1", "dayRecharge", 0, "need", 60 },
            // level-up gifts: the t_base_activity_level ids taken
            "levelData", new object[] { "lss", p.levelTaken },
            // 7-day challenge, day 1: challenge 1 (a hero of 1 star) is done; claimed (getTimes 1) or not, its sale bought (data "1") or not
            "sevenChallengeDay", 1, "challengeActivityList", new[] { new object[] { "type", 1, "activityId", 1, "getTimes", p.challengeTaken ? 1 : 0, "data", p.challengeBought ? "1" : "" } },
            // cornucopia: 6 days left, the put-ins made
            "rebate", new object[] { "dayNum", 6, "putNum", p.cornucopia },
        };
    }

    static void RegisterCarnival()
    {
        // level-up gifts: gift 1 (t_base_activity_level: from level 1, 100 gold and 10 diamonds), once
        On(5126, "ReqFundRewardMsg", (s, q, o) =>
        {
            bool ok = Msg.Int(q, "lv") == 1 && !s.player.levelTaken.Contains(1);
            if (ok)
            {
                s.player.levelTaken.Add(1);
                Gold(s, o, 100);
                Diamond(s, o, 10);
            }
            Add(o, 125, "ResFuncResultMsg", "result", ok ? 1 : 0);
        });

        // 7-day challenge 1 (t_base_activity_challenge: 100 gold, 10 diamonds, 1 x 40001), once
        On(5121, "ReqReceiveAwardMsg", (s, q, o) =>
        {
            Player p = s.player;
            bool ok = Msg.Int(q, "loginNum") == 1 && !p.challengeTaken;
            if (ok)
            {
                p.challengeTaken = true;
                Gold(s, o, 100);
                Diamond(s, o, 10);
                Give(s, o, 40001, 1);
            }
            Add(o, 123, "ResSaveResultMsg", "result", ok ? 1 : 0);
        });
        // its sale (t_base_activity_challenge_sale 1, for challenge 1: 1 x 40002 for 10 diamonds), once
        On(5125, "ReqBuySaveMsg", (s, q, o) =>
        {
            Player p = s.player;
            bool ok = Msg.Int(q, "id") == 1 && !p.challengeBought;
            if (ok)
            {
                p.challengeBought = true;
                Pay(s, o, 10);
                Give(s, o, 40002, 1);
            }
            Add(o, 124, "ResSaveResultMsg", "result", ok ? 1 : 0);
        });

        // cornucopia: the one put-in (t_base_activity_rebate 1, type 0: 100 diamonds in, 200 back), then the player's own line (119)
        On(5117, "ReqRebateMsg", (s, q, o) =>
        {
            Player p = s.player;
            bool ok = p.cornucopia == 0 && p.diamond >= 100;
            if (ok)
            {
                p.cornucopia++;
                Pay(s, o, 100);
                Diamond(s, o, 200);
            }
            Add(o, 117, "ResRebateMsg", "dayNum", 6, "putNum", p.cornucopia, "result", ok ? 1 : 0, "gainDiamond", ok ? 200 : 0);
            if (ok)
                Add(o, 119, "TreasureBowlMessage", "name", p.name, "diamond", 200, "putIn", 100);
        });
    }
}
