// Stand-in game server: replies for the Hall's own pop-ups (binding, red points).
using System;
using System.Collections.Generic;

public static partial class Replies
{
    // the red points pushed after login (136): mail waiting to be read
    static List<object[]> RedPoints(Player p)
    {
        bool unread = p.mails.Exists(m => m.state == 0);
        return new List<object[]> { new object[] { "type", 0, "state", unread ? 1 : 0 } };
    }

    static void RegisterHall()
    {
        // binding (5026 -> 137): an identity (icid) gives the age of its birth year (digits 7-10); a guest (type 0) takes
        // the account name and password it asks for; the phone binds the account
        On(5026, "ReqBingHopneMsg", (s, q, o) =>
        {
            Player p = s.player;
            string icid = Msg.Str(q, "icid");
            int year = 0;
            bool ok;
            if (icid != "")
            {
                ok = icid.Length == 18 && int.TryParse(icid.Substring(6, 4), out year);
                if (ok)
                {
                    p.bindIc = 1;
                    p.age = DateTime.Now.Year - year;
                }
            }
            else
            {
                ok = Msg.Int(q, "type") != 0 || Accounts.Rename(Accounts.ByPlayer(p), Msg.Str(q, "userName"), Msg.Str(q, "password"));
                if (ok)
                {
                    p.bindPhone = 1;
                    p.tourist = false;
                }
            }
            // the reward the panel shows for a bind (t_base_config bingPhoneAward: 1 diamond, 1 gold)
            if (ok)
            {
                Diamond(s, o, 1);
                Gold(s, o, 1);
            }
            Add(o, 137, "ResBingHopneMsg", "ret", ok ? 1 : 0, "age", p.age);
        });
        // a share's reward (5029, after the share app): the config's ShareTheReward (item 1 x10) into the bag, ShareOfTimes (3)
        // times a player; the login's codeAwardNum counts them
        On(5029, "ReqCodeAwerdMsg", (s, q, o) =>
        {
            if (s.player.shares < 3)
            {
                s.player.shares++;
                s.player.AddItem(1, 10);
            }
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
        });
    }
}
