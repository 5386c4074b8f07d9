// Stand-in game server: replies of the union home (sign-in, donating, buildings, shop) and of the hero advance and skill screens.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterUnion()
    {
        // sign-in: t_base_gang_level signAward (10 contribution) and signCash (10 union cash); the member and the union come back first (4011, 4007)
        On(9012, null, (s, q, o) =>
        {
            Player p = s.player;
            p.gangSign = 1;
            p.gangContribute += 10;
            p.gangCash += 10;
            Add(o, 4011, "SyncGangMenberInfoMsg", "menberInfos", new[] { Member(p) });
            Add(o, 4007, "SyncGangInfoMsg", "gangInfo", Gang(p)[1]);
            Add(o, 4013, "ResGangSignMsg", "result", 1);
        });
        // donating (type 1 gold, 2 diamonds): t_base_config gangContributionCashCost / DiamondCost 1 (+1 per donation today),
        // gangcontribution2Cash: 1 contribution, 1 union cash
        On(9013, "ReqGangContributeMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (Msg.Int(q, "type") == 1)
                Gold(s, o, -(1 + p.gangMoneyNum++));
            else
                Pay(s, o, 1 + p.gangDiamondNum++);
            p.gangContribute += 1;
            p.gangCash += 1;
            Add(o, 4011, "SyncGangMenberInfoMsg", "menberInfos", new[] { Member(p) });
            Add(o, 4007, "SyncGangInfoMsg", "gangInfo", Gang(p)[1]);
            Add(o, 4014, "ResGangContributeMsg", "result", 1);
        });
        // building: the hall (type 1) rises a level for t_base_gang_level upCost (10) of the union's cash; the union comes back (4007)
        On(9008, "ReqGangUpMsg", (s, q, o) =>
        {
            Player p = s.player;
            if (Msg.Int(q, "type") != 1 || p.gangCash < 10 || p.gangLevel >= 2)
            {
                Add(o, 4008, "ResGangUpMsg", "result", 0);
                return;
            }
            p.gangCash -= 10;
            p.gangLevel++;
            Add(o, 4007, "SyncGangInfoMsg", "gangInfo", Gang(p)[1]);
            Add(o, 4008, "ResGangUpMsg", "result", 1, "level", p.gangLevel);
        });
        // union shop: item 1 for 100 gold, its stock goes down as it is bought
        On(9014, null, (s, q, o) => Add(o, 4015, "ResGangShopInfoMsg", "shopLevel", 1, "overTime", Player.Now() + 3600,
            "goodInfos", new[] { new object[] { "id", 1, "gangType", 0, "costType", 4, "costNum", 100, "num", s.player.gangShopNum } }));
        On(9015, "ReqGangByShopMsg", (s, q, o) =>
        {
            Player p = s.player;
            int num = Math.Max(1, Msg.Int(q, "num"));
            if (Msg.Int(q, "id") != 1 || p.gangShopNum < num)
            {
                Add(o, 4016, "ResGangByShopMsg", "reult", 0);
                return;
            }
            p.gangShopNum -= num;
            Gold(s, o, -100 * num);
            Give(s, o, 1, num);
            Add(o, 4016, "ResGangByShopMsg", "reult", 1, "id", 1, "num", num, "gangType", Msg.Int(q, "gangType"));
        });

        // hero advance: the next quality's attributes; advancing spends t_base_quality up_need_stone (1) of the hero's shards
        // (t_base_hero need_item 40000 + heroId - 10000)
        On(6109, null, (s, q, o) => Add(o, 1109, "ResHeroNextQualityMsg", "life", 1500, "dps", 150, "armor", 0.2f));
        On(6101, "ReqHeroUpQualityMsg", (s, q, o) =>
        {
            int[] h = FullHero(s.player, Msg.Long(q, "heroId"));
            if (h == null)
                return;
            foreach (KeyValuePair<int, int[]> kv in s.player.bag)
                if (kv.Value[0] == 40000 + h[1] - 10000)
                {
                    TakeItem(s, o, kv.Key, 1);
                    break;
                }
            h[5]++;
            Add(o, 1104, "HeroInfoMsg", Hero(h));
        });

        // hero skill: the skill goes one level up (id + 1, t_base_skilldetailed), spending its need_skill_point (1) and need_money (100);
        // the next skill point comes back in cdTime seconds
        On(6106, "ReqHeroSkillUpMsg", (s, q, o) =>
        {
            int[] h = FullHero(s.player, Msg.Long(q, "herouId"));
            int skill = Msg.Int(q, "skillId"), at = h == null ? -1 : Array.IndexOf(h, skill, 6, 2);
            if (at < 0 || s.player.skillPoint < 1)
            {
                Add(o, 1106, "ResHeroSkillUpMsg", "result", 0);
                return;
            }
            h[at]++;
            s.player.skillPoint--;
            Gold(s, o, -100);
            Add(o, 1106, "ResHeroSkillUpMsg", "result", 1, "herouId", h[0], "skillType", 0, "skillPoint", s.player.skillPoint, "costMoney", 100,
                "cdTime", 600,
                "skillList", new[] { new object[] { "skillId", h[6] }, new object[] { "skillId", h[7] } });
        });
    }

    // a union just made: level 1, nothing signed, given or bought yet, no notice; another stand-in player asks to join
    static void NewGang(Player p)
    {
        p.gangNotice = "";
        p.gangMembers.Clear();
        p.gangApplies = new List<int> { Strangers[0] };
        p.gangLevel = 1;
        p.gangSign = p.gangContribute = p.gangMoneyNum = p.gangDiamondNum = p.gangCash = 0;
        p.gangShopNum = 5;
        p.gangEnvelope = p.gangBoss = p.practiceHero = 0;
        p.gangTalk.Clear();
    }

    static object[] Member(Player p)
    {
        return new object[] { "playerId", p.userId, "nickName", p.name, "job", 1, "level", p.level, "sgin", p.gangSign, "contribute", p.gangContribute,
            "moneyNum", p.gangMoneyNum, "diamondNum", p.gangDiamondNum };
    }

    // the hero with its quality and skill ids (as Hero reads them), or null
    static int[] FullHero(Player p, long uId)
    {
        int i = p.heroes.FindIndex(x => x[0] == uId);
        if (i < 0)
            return null;
        int[] h = p.heroes[i];
        if (h.Length < 11)
        {
            int[] full = { 0, 0, 0, 1, 1, 1, 100101, 100201, 100301, 0, 0 };
            Array.Copy(h, full, h.Length);
            p.heroes[i] = h = full;
        }
        return h;
    }
}
