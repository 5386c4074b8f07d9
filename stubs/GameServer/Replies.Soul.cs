// Stand-in game server: replies for the war soul panel.
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterSoul()
    {
        // soul points of the day (5300 -> 146 with the points added, then 145): the free claim (rate -1) gives 1, a paid one its rate
        On(5300, "reqGetSoulMsg", (s, q, o) =>
        {
            int num = Msg.Int(q, "rate") > 0 ? Msg.Int(q, "rate") : 1;
            s.player.soulPoint += num;
            Add(o, 146, "ResAddSoulPoint", "num", num, "curNum", s.player.soulPoint);
            Add(o, 145, "ResAddSoulPoint");
        });

        // recruit (welfare panel): a search for the player to recruit (7154, functionType 1 -> 2154) names "Player <id>";
        // sending the recruit (7157 -> 2159) marks the player as recruited by us (recruitA)
        On(7154, "reqSearchFriendMsg", (s, q, o) =>
        {
            int id;
            int.TryParse(Msg.Str(q, "uuId"), out id);
            Add(o, 2154, "resFriendListMsg", "friendList", new List<object[]> { new object[] { "id", 0, "playerIdA", s.player.userId,
                "playerIdB", id, "friendLv", 10, "friendName", "Player " + id } });
        });
        On(7157, "reqRecruitFriendMsg", (s, q, o) =>
        {
            s.player.recruitId = Msg.Int(q, "targetId");
            Add(o, 2159, "FriendInfoMsg", "id", NextFriendId(s.player), "playerIdA", s.player.userId, "playerIdB", s.player.recruitId,
                "recruitA", 1, "state", 0, "friendLv", 10, "friendName", "Player " + s.player.recruitId);
        });
    }
}
