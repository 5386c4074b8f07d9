// Stand-in game server: replies for the account's own jobs (the tutorial's role name, head picture) and experience.
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterAccount()
    {
        // the tutorial's role name (5024 -> 24): a name another player holds is refused (result 0)
        On(5024, "reqInputNickNameMsg", (s, q, o) =>
        {
            string name = Msg.Str(q, "nickName");
            Player other = Accounts.FindPlayer(p => p.name == name);
            bool ok = other == null || other == s.player;
            if (ok)
            {
                s.player.name = name;
                s.player.named = 1;
            }
            Add(o, 24, "resInputNickNameMsg", "result", ok ? 1 : 0, "nickName", s.player.name, "roleCTime", s.player.createTime,
                "roleId", s.player.userId, "roleLevel", s.player.level);
        });
        // the tutorial's progress (5019, no reply): reaching path 2 passes the first battle
        On(5019, "reqRecordNoviceProcessMsg", (s, q, o) =>
        {
            if (Msg.Int(q, "pathIndex") >= 2)
                s.player.passed = 1;
        });
        // head picture (5105 -> 26)
        On(5105, "reqUpdateHeadImg", (s, q, o) =>
        {
            s.player.headIcon = Msg.Str(q, "headImg");
            Add(o, 26, "ResResultMsg", "result", 1);
        });
    }

    // experience (battle end, sweeps, tasks): t_base_exp's level n needs 100 * n; 12 carries the level and the exp within it
    static void Exp(Session s, List<Reply> o, int add)
    {
        Player p = s.player;
        for (p.exp += add; p.exp >= 100 * p.level; p.level++)
            p.exp -= 100 * p.level;
        Add(o, 12, "ResAddExp", "level", p.level, "exp", p.exp);
    }
}
