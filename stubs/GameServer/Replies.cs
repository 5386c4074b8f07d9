// Stand-in game server: for each request id, the replies the client's handlers read.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    public delegate void Run(Session s, object req, List<Reply> o);

    public class Handler
    {
        public string request;
        public Run run;
    }

    public static readonly Dictionary<int, Handler> Table = new Dictionary<int, Handler>();

    static void On(int cmd, string request, Run run)
    {
        Table[cmd] = new Handler { request = request, run = run };
    }

    static void Add(List<Reply> o, int cmd, string type, params object[] kv)
    {
        o.Add(new Reply { cmd = cmd, msg = Msg.Make(type, kv) });
    }

    static Replies()
    {
        // login: 15001 -> 1; 15003 -> 4, 37, 33, 21 (isOver 1), or 5 on a reconnect (loginType 2)
        On(15001, "ReqCreateLoginMsg", (s, q, o) =>
        {
            Account a = Accounts.Find(Msg.Str(q, "userName"));
            bool ok = a != null && a.sign == Msg.Str(q, "sign");
            if (ok)
                s.player = a.player;
            Add(o, 1, "ResCreateLoginMsg", "userId", ok ? a.player.userId : 0, "createTime", ok ? a.player.createTime : 0,
                "updateNicdName", ok ? a.player.named : 0, "isPass", ok ? a.player.passed : 0, "result", ok ? 1 : 2);
        });
        On(15003, "ReqLoginMsg", (s, q, o) =>
        {
            Player p = s.player = s.player ?? Accounts.PlayerById(Msg.Int(q, "userId"));
            if (p == null)
            {
                Add(o, 35, "resLoginErrorMsg");
                return;
            }
            if (Msg.Int(q, "loginType") == 2)
            {
                Add(o, 5, "ResLoginMsg", LoginInfo(p));
                return;
            }
            Add(o, 4, "ResLoginMsg", LoginInfo(p));
            Add(o, 37, "MailLoginMsg", "mailInfo", Mails(p));
            Add(o, 38, "FriendLoginMsg", "friendList", Friends(p));
            Add(o, 33, "EquipLoginMsg", "equipList", Equips(p), "isOver", 1);
            Add(o, 21, "BagLoginMsg", "bagItemList", Bag(p), "isOver", 1);
            Add(o, 136, "SyncRedPointMsg", "RedPointMsg", RedPoints(p));
        });
        On(16001, null, (s, q, o) => Add(o, 101, "ResHeartBeatMsg", "systemTime", Player.Now()));
        // server settings the screens read from GameManager.ReceivedConfig (numbers only, no texts)
        On(5027, null, (s, q, o) =>
        {
            List<object[]> configs = new List<object[]>();
            foreach (string c in Configs.Split(' '))
                configs.Add(new object[] { "name", c.Split('=')[0], "value", c.Split('=')[1] });
            Add(o, 40, "ResBaseConfigMsg", "configs", configs);
        });
        Jobs();
        RegisterShop();
        RegisterHeroes();
        RegisterBag();
        RegisterBattle();
        RegisterSocial();
        RegisterArena();
        RegisterPlayer();
        RegisterActive();
        RegisterPve();
        RegisterMine();
        RegisterUnion();
        RegisterDungeons();
        RegisterCompound();
        RegisterRelic();
        RegisterUnionActivities();
        RegisterWelfare();
        RegisterSoul();
        RegisterHall();
        RegisterContacts();
        RegisterAccount();
        RegisterHub();
        RegisterGrowth();
        RegisterPvp();
        RegisterItems();
        RegisterCarnival();
        RegisterCasino();
        RegisterDungeonBattles();
        RegisterTour();
    }

    // anti-addiction: from the first hour online, its notice (t_base_errorcode 1) every 60 minutes
    const string Configs = "AccumulatedOnlineTime=0 ObsessedWithTipsTimes=60 ObsessedWithTips=1 StrengthenNeedMoney=100"
        + " LotteryOfGoldAwardDailyTime=5 ShareOfTimes=3 ShareTheReward=1#10#1 vipPracticeisClient=3 SoulMarkCultivateVip=3#10 GetMultipleCostDiamond=2#10,3#20"
        + " TeamNum=3 TeamPerson=3 TeamOptionTime=10:00#22:00 relicwarResetTime=1#7 CasinoTicketPrice=10 CasinoScorePrice=10"
        + " IndianaNeedTicket=1 LadderArenaSweepNeedVip=3 LadderArenaSweepNeedCapacity=1000"
        + " MineNpcRestTime=12#20 TeamMapBuyTime=50"
        + " ChargeConsumeRankNeedDiamond=100#10";

    static object[] LoginInfo(Player p)
    {
        List<object[]> heroes = new List<object[]>();
        foreach (int[] h in p.heroes)
            heroes.Add(Hero(h));
        List<object[]> armies = new List<object[]>();
        foreach (int[] a in p.armies)
            armies.Add(Army(a));
        List<object[]> instances = new List<object[]>();
        foreach (int id in p.instances)
            instances.Add(new object[] { "uId", id, "id", id, "state", p.stars.ContainsKey(id) ? 2 : 1, "challengeTimes", p.challenges.GetValueOrDefault(id, 5),
                "buyChallengeTimes", p.bought.GetValueOrDefault(id), "scoreStar", p.stars.GetValueOrDefault(id) });
        return new object[]
        {
            "playerInfo", PlayerInfo(p), "heroInfoList", heroes, "armyInfoList", armies, "instanceInfoList", instances,
            "gangId", p.gangId, "alertName", p.alertName, "diamonNeed", new object[] { "lifeTimeVip", "1#1#10,2#2#20,3#3#30" }, "isOpenCharge", 1, "chargeList", Charges, "taskList", Tasks(p),
            "bingPhone", p.bindPhone, "isTourist", p.tourist ? 0 : 1, "bindIc", p.bindIc, "age", p.age, "codeAwardNum", p.shares,
            "codUrl", string.Format("http://127.0.0.1:{0}/share/{1}.png", Program.WebPort, p.userId),
            "armyTrains", ArmyTrains(p), "otcSkills", OtcSkills(p),
            "freeEneygy1", p.energyClaimed[0] == Day() ? 1 : 0, "freeEneygy2", p.energyClaimed[1] == Day() ? 1 : 0,
        };
    }

    static object[] PlayerInfo(Player p)
    {
        return new object[]
        {
            "userId", p.userId, "name", p.name, "gold", p.gold, "diamond", p.diamond, "enargy", p.energy, "level", p.level,
            "skillPoint", p.skillPoint, "vipLv", p.vipLv, "siteId", 1, "uuID", p.userId, "sysCurrentTime", Player.Now(),
            "exchangeGoldTimes", p.exchangeGoldTimes, "buyEnargyTimes", p.buyEnergyTimes, "vipLottery", "0#0#100", "essence", p.essence, "action", p.action,
            "reputation", p.reputation,
            // the month card's gift: its last entry is days#diamonds a day
            "firstGift", "30#100", "noviceProcess", "1" + string.Concat(System.Linq.Enumerable.Repeat("#1", 35)),
            "exp", p.exp, "headIcon", p.headIcon, "magicStone", p.magicStone, "enargyTime", p.energy < MaxEnergy ? EnergyTime : 0,
        };
    }

    static object[] Hero(int[] h)
    {
        return new object[]
        {
            "uId", h[0], "heroId", h[1], "inLine", h[2] > 0 ? 1 : 0, "position", Math.Max(0, h[2] - 1), "level", h[3], "star", h.Length > 4 ? h[4] : 1, "quality", h.Length > 5 ? h[5] : 1,
            "nextStar", new object[] { "life", 1100, "attack", 110, "armor", 11 }, "life", 1000 + 100 * h[3], "attack", 100 + 10 * h[3], "armor", 10,
            "combatPower", 100 * h[3],
            // the skills of the hero rows in t_base_hero (skill 100101#100201) and the talents active (Talents)
            "heroSkillInfo", new[] { new object[] { "skillId", h.Length > 6 ? h[6] : 100101 }, new object[] { "skillId", h.Length > 7 ? h[7] : 100201 } },
            "heroInbornSkillInfo", Talents(h).ConvertAll(t => new object[] { "skillId", t }),
        };
    }

    static List<object[]> Bag(Player p)
    {
        List<object[]> items = new List<object[]>();
        foreach (KeyValuePair<int, int[]> kv in p.bag)
            items.Add(Item(kv.Key, kv.Value));
        // a stack used up since the last list goes once with count 0 (the client drops it), then leaves the bag
        foreach (int uId in new List<int>(p.bag.Keys))
            if (p.bag[uId][1] <= 0)
                p.bag.Remove(uId);
        return items;
    }

    static List<object[]> Equips(Player p)
    {
        List<object[]> list = new List<object[]>();
        foreach (int[] e in p.equips)
            list.Add(Equip(e));
        return list;
    }

    static List<object[]> Mails(Player p)
    {
        List<object[]> list = new List<object[]>();
        foreach (Mail m in p.mails)
            list.Add(new object[]
            {
                "mailId", m.id, "theme", "Mail " + m.id, "content", "", "haveAttachment", m.itemId == "" ? 0 : 1,
                "have_receive_attachment", m.received, "itemId", m.itemId, "itemNum", m.itemNum, "itemType", m.itemType,
                "state", m.state, "receiveDate", DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
            });
        return list;
    }

    static void Jobs()
    {
        // hall: buy gold and energy for diamonds; the continuous gold exchange (5013) makes ExGlodTimers' 1 exchange
        On(5009, null, (s, q, o) => ExchangeGold(s, o));
        On(5013, null, (s, q, o) => ExchangeGold(s, o));
        On(5010, null, (s, q, o) => { Pay(s, o, 20); s.player.energy += 60; Add(o, 10, "ResSyncEnargy", "curNum", s.player.energy); });
        // charge: never paid here
        On(5020, null, (s, q, o) => Add(o, 29, "resChargeMsg", "result", 0));
        On(5021, null, (s, q, o) => Add(o, 29, "resChargeMsg", "result", 0));

        // heroes: the roster opens on the skill-point reply
        On(5007, "ReqPlayerSkillPointMsg", (s, q, o) =>
            Add(o, 7, "ResPlayerSkillPointMsg", "skillPoint", s.player.skillPoint, "type", Msg.Int(q, "type")));

        On(6107, "ReqHeroLevelUp", (s, q, o) =>
        {
            int[] h = s.player.heroes.Find(x => x[0] == Msg.Long(q, "herouId"));
            if (h == null)
                return;
            TakeItem(s, o, Msg.Int(q, "uId"), Msg.Int(q, "num"));
            h[3]++;
            Add(o, 1107, "HeroRewardMsg", "uId", h[0], "addexp", 100, "beforeLv", h[3] - 1, "nowLv", h[3]);
            Add(o, 1104, "HeroInfoMsg", Hero(h));
        });

        // troops: the training state
        On(6206, null, ArmyPracticeInfo);

        // bag: use and sell update the item count; selling pays gold
        On(6300, "ReqUseItemMsg", (s, q, o) => TakeItem(s, o, Msg.Int(q, "uId"), Msg.Int(q, "num")));
        On(6302, "ReqSellItemMsg", (s, q, o) =>
        {
            TakeItem(s, o, Msg.Int(q, "uId"), Msg.Int(q, "num"));
            Gold(s, o, 10 * Msg.Int(q, "num"));
        });

        // shop: the store list, its free-draw timer and buying (the gold shop's item 40001: its stock goes down as it is bought)
        On(8004, null, (s, q, o) => Add(o, 3004, "ResStoreMsg",
            "goldStoreInfo", new[] { new object[] { "sellType", 1, "sellPrice", 100, "contactId", 40001, "buyLimit", s.player.goldShopNum, "maxBuyLimit", 5 } },
            "diamondStoreInfo", new[] { new object[] { "sellType", 1, "sellPrice", 10, "contactId", 1 } },
            "buyVipShop", "0#0#0", "countDownTime", 3600, "freshenTime", 3600,
            "normalLotteryInfo", new object[] { "goldPrice", 1000, "diamondPrice", 100 },
            "tenLotteryInfo", new object[] { "goldPrice", 9000, "diamondPrice", 900 }, "discountStoreMsg", Benefits(s.player)));
        On(8001, "ReqFreeTimeMsg", (s, q, o) => Add(o, 3001, "ResFreeTimeMsg", "type", Msg.Int(q, "type"), "count", 1));
        On(8000, "ReqBuyMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "id"), num = Math.Max(1, Msg.Int(q, "num"));
            s.player.AddItem(id, num);
            if (Msg.Int(q, "storeType") == 2)
                Pay(s, o, 10 * num);
            else
                Gold(s, o, -100 * num);
            if (Msg.Int(q, "storeType") == 1)
                s.player.goldShopNum -= num;
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
            Add(o, 3000, "ResBuyMsg", "result", 1, "itemId", id, "num", num, "cost", 1, "buyType", 1);
        });

        // mail: read, take the attachment, delete, read all
        On(8200, "ReqReadMailMsg", (s, q, o) =>
        {
            Mail m = FindMail(s, Msg.Int(q, "mailId"));
            if (m != null)
                m.state = 1;
            Add(o, 3101, "ResReadMailMsg", "result", m != null ? 1 : 0, "mailId", Msg.Int(q, "mailId"), "type", Msg.Int(q, "type"));
        });
        On(8201, "ReqReceiveAttachmentMsg", (s, q, o) =>
        {
            Mail m = FindMail(s, Msg.Int(q, "mailId"));
            if (m != null)
                Receive(s, m);
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
            Add(o, 3102, "ResReceiveAttachmentMsg", "result", m != null ? 1 : 0, "mailId", Msg.Int(q, "mailId"), "type", Msg.Int(q, "type"));
        });
        On(8202, "ReqDeleteMailMsg", (s, q, o) =>
        {
            List<int> ids = new List<int>((List<int>)Msg.Get(q, "mailIds"));
            ids.AddRange((List<int>)Msg.Get(q, "sysMailIds"));
            s.player.mails.RemoveAll(m => ids.Contains(m.id));
            Add(o, 3103, "ReqDeleteMailMsg", "mailIds", Msg.Get(q, "mailIds"), "sysMailIds", Msg.Get(q, "sysMailIds"));
        });
        On(8203, null, (s, q, o) =>
        {
            foreach (Mail m in s.player.mails)
            {
                m.state = 1;
                Receive(s, m);
            }
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
            o.Add(new Reply { cmd = 3104 });
        });

        // union: the list of unions to join
        On(9000, null, (s, q, o) => Add(o, 4000, "ResGangListMsg", "gangInfos", new[]
        {
            new object[] { "id", 1, "gangName", "Union 1", "presidentName", "Player 1", "level", 1, "menberNum", 1, "bossLevel", 1, "shopLevel", 1 },
        }));

        On(9001, "ReqGangCreateMsg", (s, q, o) =>
        {
            s.player.gangId = 2;
            s.player.gangName = Msg.Str(q, "gangName");
            NewGang(s.player);
            Add(o, 4001, "ResGangInfoMsg", Gang(s.player));
        });
        On(9002, null, (s, q, o) =>
        {
            if (s.player.gangId != 0)
                Add(o, 4002, "ResGangInfoMsg", Gang(s.player));
        });
        On(9005, "ReqGangApplyMsg", (s, q, o) => Add(o, 4005, "ResGangApplyMsg", "result", Msg.Int(q, "type")));

        // arena: own standing, then the rivals (the client asks for them when it has none)
        On(6600, null, (s, q, o) =>
        {
            List<int> heroes = new List<int>();
            foreach (int[] h in s.player.heroes)
                heroes.Add(h[2] > 0 ? h[1] : 0);
            Add(o, 1600, "ResPlayerArenaMsg", "myRank", s.player.arenaRank, "myScore", s.player.arenaScore, "challengeLeftTime", s.player.arenaTimes,
                "totalChallengeTimes", 5, "heroids", heroes, "resetTime", 3600);
        });
        On(6601, null, (s, q, o) => Add(o, 1601, "ResArenaEnemyMsg", ArenaEnemies(s.player)));

    }

    static object[] Gang(Player p)
    {
        return new object[]
        {
            "gangInfo", new object[] { "id", p.gangId, "gangName", p.gangName, "presidentName", p.name, "level", p.gangLevel, "bossLevel", 1, "shopLevel", 1,
                "practiceLevel", 1, "menberNum", 1 + p.gangMembers.Count, "cash", p.gangCash, "notice", p.gangNotice },
            "menbers", Members(p),
        };
    }

    static object[] Fight(int id, int uId)
    {
        return new object[]
        {
            "Id", id, "uId", uId, "Lv", 1, "life", 1000, "attact", 100, "moveSpeed", 3, "attactDis", 3, "hit", 1, "AttackFreq", 1, "soulMark", new object[0],
        };
    }

    static void Gold(Session s, List<Reply> o, int add)
    {
        s.player.gold += add;
        Add(o, 9, "ResAddMoney", "num", add, "curNum", s.player.gold);
    }

    // items into the bag, and the bag back (1301)
    static void Give(Session s, List<Reply> o, int id, int num)
    {
        s.player.AddItem(id, num);
        Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
    }

    // a gold exchange at t_base_exchange's row for the day's n-th (need_diamond 10 n, get_gold 1000; exchangeTimes 10 a day,
    // and VIP 0 adds none)
    static void ExchangeGold(Session s, List<Reply> o)
    {
        int n = 11 - s.player.exchangeGoldTimes--;
        Pay(s, o, 10 * n);
        Gold(s, o, 1000);
    }

    static void Diamond(Session s, List<Reply> o, int add)
    {
        s.player.diamond += add;
        Add(o, 11, "ResAddDiamond", "num", add, "curNum", s.player.diamond);
    }

    static void Pay(Session s, List<Reply> o, int diamonds)
    {
        s.player.diamond -= diamonds;
        s.player.consumed += diamonds;
        Add(o, 11, "ResAddDiamond", "num", -diamonds, "curNum", s.player.diamond, "consume", diamonds);
    }

    static void TakeItem(Session s, List<Reply> o, int uId, int num)
    {
        int[] item;
        if (!s.player.bag.TryGetValue(uId, out item))
        {
            Add(o, 1301, "ResUdpateBagItemMsg");
            return;
        }
        item[1] = Math.Max(0, item[1] - Math.Max(1, num));
        Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", new[] { Item(uId, item) });
        if (item[1] == 0)
            s.player.bag.Remove(uId);
    }

    static Mail FindMail(Session s, int id)
    {
        return s.player.mails.Find(m => m.id == id);
    }

    static void Receive(Session s, Mail m)
    {
        if (m.received == 1 || m.itemId == "")
            return;
        m.received = 1;
        string[] ids = m.itemId.Split('#'), nums = m.itemNum.Split('#');
        for (int i = 0; i < ids.Length; i++)
            s.player.AddItem(int.Parse(ids[i]), int.Parse(nums[i]));
    }
}
