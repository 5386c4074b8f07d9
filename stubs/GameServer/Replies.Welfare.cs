// Stand-in game server: welfare replies (free energy gift, growth fund, online reward).
public static partial class Replies
{
    static void RegisterWelfare()
    {
        // the free energy gift (the 133 reply's energyPrize): energy up, once a window of the day (the login sends those claimed);
        // a window claimed already is refused by an error code (t_base_errorcode 3); the reply names the prize (10 energy, no diamonds)
        On(5104, null, (s, q, o) =>
        {
            int w = EnergyWindow();
            if (s.player.energyClaimed[w] == Day())
            {
                Add(o, 5000, "ErrorCodeMsg", "errorCode", 3);
                return;
            }
            s.player.energyClaimed[w] = Day();
            s.player.energy += 10;
            Add(o, 10, "ResSyncEnargy", "curNum", s.player.energy);
            Add(o, 104, "ResEnergyRestoreMsg", "eneygy", 10, "diamond", 0);
        });
        // the growth fund: bought with diamonds (t_base_config FundPrices), then each level's reward (t_base_activity_fund award_diamond) once
        On(5115, null, (s, q, o) =>
        {
            bool ok = !s.player.fund;
            if (ok)
            {
                Pay(s, o, 1);
                s.player.fund = true;
            }
            Add(o, 116, "ResFuncResultMsg", "type", 0, "result", ok ? 1 : 0);
        });
        On(5116, "ReqFundRewardMsg", (s, q, o) =>
        {
            int lv = Msg.Int(q, "lv");
            bool ok = s.player.fund && lv == 1 && !s.player.fundTaken.Contains(lv);
            if (ok)
            {
                s.player.fundTaken.Add(lv);
                Diamond(s, o, 1);
            }
            Add(o, 116, "ResFuncResultMsg", "type", 1, "result", ok ? 1 : 0);
        });
    
        // the online reward: stage 1 (t_base_activity_online: after 1 minute, 100 gold and 40001) is ready; taking it ends the stages
        On(5109, "ReqRebateMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (Msg.Int(q, "type") == 0)
            {
                Add(o, 109, "ResOnlineMsg", Online(p));
                return;
            }
            bool ok = p.onlineStatus == 1;
            if (ok)
            {
                p.onlineStatus = 2;
                Gold(s, o, 100);
                Give(s, o, 40001, 1);
            }
            Add(o, 110, "ResAwardResultMsg", "type", 1, "result", ok ? 1 : 0);
        });
    }

    // the client's clock (the server's time + GlobelManager.CHAT_TIMER, 8 hours): its day, and the free energy window of its hour
    // (EnergyView: before 18 the first, from 18 the second)
    static int Day()
    {
        return (Player.Now() + 28800) / 86400;
    }

    static int EnergyWindow()
    {
        return (Player.Now() + 28800) / 3600 % 24 < 18 ? 0 : 1;
    }

    static object[] Online(Player p)
    {
        int now = Player.Now();
        return new object[] { "onlineTime", 60, "onlineStatus", p.onlineStatus, "openTime", (now - 86400) + "#" + (now + 6 * 86400) };
    }
}
