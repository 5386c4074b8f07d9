// Stand-in game server: the screens around the PvE battle: stage sweep, tower, world tree, gem hang-up.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterPve()
    {
        // sweep of a cleared stage (type 1 once, 2 as often as the free sweeps allow): energy, a challenge and a free sweep each; gold and an item
        On(6006, "ReqInstanceSweepMsg", (s, q, o) =>
        {
            Player p = s.player;
            int id = Msg.Int(q, "instanceId"), times = Msg.Int(q, "type") == 2 ? p.sweepTimes : 1;
            p.sweepTimes -= times;
            p.challenges[id] = p.challenges.GetValueOrDefault(id, 5) - times;
            p.energy -= 6 * times;
            Add(o, 10, "ResSyncEnargy", "curNum", p.energy);
            Gold(s, o, 100 * times);
            Give(s, o, 40001, times);
            Add(o, 1006, "ResBattleEndMsg", "type", 0, "result", 1, "challegeTimes", p.challenges[id], "sweepTimes", p.sweepTimes,
                "exp", 10 * times, "gold", 100 * times, "rewardMsg", new[] { new object[] { "itemId", 40001, "num", times, "type", 1 } });
            Exp(s, o, 10 * times);
        });

        // sweep of a whole chapter: a free sweep; each of its ten stages with three stars and a challenge left is swept once,
        // as 6006 sweeps one; the challenges of all ten are sent back
        On(6013, "ReqSweepChapter", (s, q, o) =>
        {
            Player p = s.player;
            int first = Msg.Int(q, "instanceId") * 100 + 1, swept = 0;
            List<int> left = new List<int>();
            for (int id = first; id < first + 10; id++)
            {
                int times = p.challenges.GetValueOrDefault(id, 5);
                if (p.stars.GetValueOrDefault(id) == 7 && times > 0)
                {
                    p.challenges[id] = --times;
                    swept++;
                }
                left.Add(times);
            }
            p.sweepTimes--;
            p.energy -= 6 * swept;
            Add(o, 10, "ResSyncEnargy", "curNum", p.energy);
            Gold(s, o, 100 * swept);
            Give(s, o, 40001, swept);
            Exp(s, o, 10 * swept);
            Add(o, 1010, "ResSweepChapterMsg", "sweepTimes", p.sweepTimes, "challegeTimes", left,
                "rewardMsg", new[] { new object[] { "itemId", 10000, "num", 100 * swept, "type", 1 }, new object[] { "itemId", 40001, "num", swept, "type", 1 } });
        });

        // tower: the floors; a sweep (10 diamonds, no ticket) clears up to the allowed floor and pays gold, an item and experience
        On(6650, null, (s, q, o) => Add(o, 1650, "ResCopterMsg", "condition", 1, "currentLevel", s.player.copterLevel,
            "allowLevel", s.player.copterAllow, "myRank", 1, "myCopterCount", s.player.copterLevel - 1, "resetIsFirst", 1 - s.player.copterReset, "resetNeedDiamond", 10,
            "attribute", new object[] { "param", new[] { new object[] { "name", s.player.copterAttr, "value", 100 } } }));
        On(6652, null, (s, q, o) =>
        {
            Player p = s.player;
            if (p.copterAllow == 0)
            {
                Add(o, 1652, "CopterAwardMsg", "sweepLevel", p.copterLevel, "sweepCanNot", 1);
                return;
            }
            Pay(s, o, 10);
            Gold(s, o, 100);
            Give(s, o, 40001, 1);
            p.copterLevel = p.copterAllow + 1;
            p.copterAllow = 0;
            Add(o, 1652, "CopterAwardMsg", "gold", 100, "sweepLevel", p.copterLevel,
                "item", new[] { new object[] { "itemId", 40001, "num", 1, "type", 1 } });
            Exp(s, o, 10);
        });

        // world tree: its state; a blessing ripens the fruit at once (the first is free); the harvest pays 100 magic stones
        On(8300, "ReqWorldTreeShow", (s, q, o) => Add(o, 3200, "ResWorldTreeShow", TreeInfo(s.player, Msg.Int(q, "friendId"))));
        On(8302, null, (s, q, o) =>
        {
            Player p = s.player;
            if (p.treeBless > 0)
                Pay(s, o, 1 + p.treeBless);
            p.treeBless++;
            p.treeRipe = Player.Now();
            Add(o, 3201, "ResUpWorldTreeLevel", "type", 2, "gainMagicStore", 100, "worldTreeLv", 1, "overplusTime", 0);
        });
        On(8303, null, (s, q, o) =>
        {
            Player p = s.player;
            if (p.treeRipe > Player.Now())
            {
                Add(o, 3202, "ResWorldTreeGain", "result", 0, "gainTime", (int)(p.treeRipe - Player.Now()));
                return;
            }
            p.treeRipe = Player.Now() + 3600;
            p.magicStone += 100;
            Add(o, 28, "resChangeMagicStone", "num", 100, "curNum", p.magicStone);
            Add(o, 3202, "ResWorldTreeGain", "result", 1, "gainTime", 3600, "gainMagicStore", 100, "magic_store", 100, "gainNum", 1);
        });

        // gem hang-up: the gems gathered so far; taking them puts them in the bag (item 40080)
        On(8651, null, (s, q, o) => Add(o, 3500, "ResHangUpShowMsg", "hangUpCount", s.player.hangUp, "sysCurTime", Player.Now(),
            "buyOrdinaryStone", 10, "buyRareStone", 20, "buyLegendStone", 30));
        On(8652, null, (s, q, o) =>
        {
            Player p = s.player;
            int n = p.hangUp;
            p.hangUp = 0;
            Give(s, o, 40080, n);
            Add(o, 3501, "ResHangUpGainMsg", "itemList", new[] { new object[] { "itemId", 40080, "num", n, "type", 1 } });
        });
    }

    // a friend's tree (friendId > 0) is shown as the player's own
    static object[] TreeInfo(Player p, int friendId)
    {
        return new object[]
        {
            "gainTime", (int)Math.Max(0, p.treeRipe - Player.Now()), "blessCount", p.treeBless, "isFreeBless", p.treeBless > 0 ? 1 : 0,
            "worldTreeLv", 1, "transmigrate", 1, "gainMagicStore", 100, "friendId", friendId,
        };
    }
}
