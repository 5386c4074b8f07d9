// Stand-in game server: the small in-memory player the replies are built from.
using System;
using System.Collections.Generic;

public class Mail
{
    public int id;
    public string itemId, itemNum, itemType;
    public int state, received;
}

public class Player
{
    public int userId;
    public string name;
    public long createTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    // level 20: the hall shows its gain panel (world tree, gem hang-up); 23: its ladder button
    public int gold = 100000, diamond = 1000, energy = 100, level = 23, skillPoint = 10, vipLv, gangId;
    public string gangName;
    // (hero 2 is level 2: above its skills' level 1, so they can rise)
    // (hero 10003 is not owned: its shard 40003 summons it; hero 10007 is level 2: a rebirth gives its level's potion back)
    // hero: uId, heroId, inLine (line-up site + 1: 1..3 in the line-up, 0 = out), level, star [, quality, skill ids 1 and 2,
    // the talents in t_base_hero talent_skills' 3 slots (0: not active; a shorter row has the first, 100301)]
    public List<int[]> heroes = new List<int[]> { new[] { 1, 10001, 1, 1, 1 }, new[] { 2, 10002, 2, 2, 1 }, new[] { 3, 10007, 0, 2, 1 } };
    // army: uId, armyId, inLine, break-through level, level
    public List<int[]> armies = new List<int[]> { new[] { 1, 20001, 1, 0, 1 } };
    // bag: uId -> { item id, count [, item type (page type, 1 by default)] }
    public SortedDictionary<int, int[]> bag = new SortedDictionary<int, int[]> { { 1, new[] { 1, 5 } }, { 2, new[] { 40001, 10 } }, { 3, new[] { 40050, 5, 4 } }, { 4, new[] { 40060, 5, 4 } }, { 5, new[] { 40051, 3, 2 } }, { 6, new[] { 40011, 1 } }, { 7, new[] { 40201, 8, 6 } }, { 8, new[] { 40002, 5 } }, { 20, new[] { 40031, 10 } }, { 30, new[] { 284, 20 } }, { 31, new[] { 40100, 2 } }, { 32, new[] { 288, 50 } }, { 33, new[] { 40003, 1 } }, { 34, new[] { 40010, 1 } }, { 35, new[] { 40101, 2, 7 } }, { 36, new[] { 283, 5 } } };
    // equipment: uId, equip id, worn position (hero site, -1 = in the bag), strengthen level [, gem item ids in holes 0..2 (0 = empty)]
    // (uId 4: god equipment, a t_base_godequip id with strengthen level -1)
    public List<int[]> equips = new List<int[]> { new[] { 1, 50001, -1, 0 }, new[] { 2, 1, -1, 0 }, new[] { 3, 2, -1, 0 }, new[] { 4, 50003, -1, -1 } };
    // purchases left today: gold exchanges, energy refills, the gold shop's stock (item 40001)
    public int exchangeGoldTimes = 10, buyEnergyTimes = 5, goldShopNum = 5;
    // the growth fund: bought; the levels whose reward is taken
    public bool fund;
    public List<int> fundTaken = new List<int>();
    // the online reward stage (t_base_activity_online id; 2: all taken)
    public int onlineStatus = 1;
    // the free energy gift's two windows of the day (before 18, from 18): the day each was last claimed (Replies.Day)
    public int[] energyClaimed = new int[2];
    public List<Mail> mails = new List<Mail> { new Mail { id = 1, itemId = "1", itemNum = "1", itemType = "1" },
        new Mail { id = 2, itemId = "", itemNum = "", itemType = "" }, new Mail { id = 3, itemId = "1", itemNum = "2", itemType = "1" } };
    // friend records: record id, the other player's id, kind (1 friend, 2 asks me, 3 I asked)
    public List<int[]> friends = new List<int[]> { new[] { 1, 20001, 2 } };
    // stage 105 cleared: the hall shows its lottery button from then on; 106-109 open; 110: chapter 1's scout stage;
    // 111: its elite stage (cleared: it can be swept)
    public int[] instances = { 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111 };
    // tasks: t_base_task id, task type [, claimed (1)] (1002: a main task, done at level 1; 2001, 2002: chapter 1's growth targets;
    // 1001: the daily task (type 3) of the vitality screen, win a stage: done by the stages won; t_base_config HalfPriceTask)
    public List<int[]> tasks = new List<int[]> { new[] { 1002, 2 }, new[] { 2001, 5, 0 }, new[] { 2002, 5, 0 }, new[] { 1001, 3, 0 } };
    public bool signed;
    // activities: 7-day login gift day 1 taken; lucky-wheel spins; money tree 1 sign (-1 not bought, 0 growing); vitality chests taken (1..5)
    public bool sevenTaken;
    public int spins;
    public string moneyTree = "-1";
    public int[] vitality = new int[5];
    // arena: rank, score, reputation, challenges left today, the rival beaten
    public int arenaRank = 100, arenaScore, reputation, arenaTimes = 5;
    public bool arenaBeaten;
    // relic essence, spent on the relic shop's draws
    public int essence = 10;
    // camp war teams signed up: group (1..3) -> hero uIds
    public Dictionary<int, List<int>> campTeams = new Dictionary<int, List<int>>();
    // renamed once (later renames cost diamonds); the redeem code used
    public int alertName;
    public bool redeemed;
    // gold mine: seconds added to the capture time of the mine held
    public int mineAddTime;
    // hero collection (t_base_hero_collection, one tier of 1 hero): the active top, level and star entries (0 = none)
    public int colBase, colLevel, colStar;
    // war soul: soul points
    public int soulPoint;
    // recruit: the player recruited (0: none)
    public int recruitId;
    // cleared stages: instance id -> star bits (the stage shows state 2; 102 has all three stars: it can be swept)
    public Dictionary<int, int> stars = new Dictionary<int, int> { { 105, 1 }, { 102, 7 }, { 111, 7 }, { 110, 1 } };
    // free sweeps left today (a sweep takes one of the stage's challenges)
    public int sweepTimes = 5;
    // tower: the floor to fight next, the highest floor a sweep may reach (0: none)
    public int copterLevel = 1, copterAllow = 3;
    // world tree: when its fruit is ripe (unix seconds), blessings today, magic stones (10: a talent's activation); gems waiting in the hang-up
    public long treeRipe = Now() + 600;
    public int treeBless, magicStone = 10, hangUp = 30;
    // abyss: the heart's level (item 284, the abyss fire, pays for each level)
    public int heart;
    // own union membership: its level; signed in today, contribution, gold and diamond donations today; union cash; union shop stock (item 1)
    public int gangLevel = 1, gangSign, gangContribute, gangMoneyNum, gangDiamondNum, gangCash, gangShopNum = 5;
    // the union's red packet: taken by the player (1); the union's boss: called (1)
    public int gangEnvelope, gangBoss;
    // union practice: the hero (heroId, 0 = none), its type and slot
    public int practiceHero, practiceType, practiceSlot;
    // phone bound (1); anti-addiction on (1: the server's setting, Program.AntiAddiction) and the age an identity bound gives (0: none)
    public int bindPhone, bindIc = Program.AntiAddiction ? 1 : 0, age;
    // shares rewarded (5029)
    public int shares;
    // an account made by the guest login (getTourist) until it is bound
    public bool tourist;
    // friends' energy by friend record id: 1 sent (the stand-in friend sends one back), 2 theirs taken
    public Dictionary<int, int> gifts = new Dictionary<int, int>();
    // private messages by the other player's id: with friends (ChatInfoMsg fields) and with union members (GangChatInfoMsg fields)
    public Dictionary<int, List<object[]>> chats = new Dictionary<int, List<object[]>>(), gangChats = new Dictionary<int, List<object[]>>();
    // the own union's chat (ChatInfoMsg fields), sent again at login (7105)
    public List<object[]> gangTalk = new List<object[]>();
    // own union: its notice, the players asking to join, the other members (player id -> job)
    public string gangNotice = "";
    public List<int> gangApplies = new List<int>();
    public Dictionary<int, int> gangMembers = new Dictionary<int, int>();
    // named in the tutorial (5024); past its first battle (guide path 2 recorded, 5019)
    public int named, passed;
    // the head picture chosen (t_base_head_img pic, 5105)
    public string headIcon = "";
    // experience within the level: 10 short of level 24 (t_base_exp: level n needs 100 * n)
    public int exp = 2290;
    // half-price chests taken (1..5)
    public int[] halfTaken = new int[5];
    // discount store goods bought (ids)
    public List<int> saveBought = new List<int>();
    // diamonds spent; the new-consume reward taken (1) and its draws done
    public int consumed, consumeTaken, consumeDraws;
    // soul-stone exchanges done; super cornucopia put-ins
    public int soulStoneTimes, superPuts;
    // daily lottery: the chosen reward ("id#num#type", "" none)
    public string drawItem = "";
    // daily lottery: reels won, draws this round
    public int drawReels, drawStatus;
    // troop training: the troop levelling up (uId, 0 = none) and when it is done (unix seconds)
    public int trainArmy;
    public long trainDone;
    // troop attribute training: train id (t_base_army_train) -> level; 1 opens at level 1 (t_base_exp open_army_train_skill)
    public Dictionary<int, int> armyTrains = new Dictionary<int, int> { { 1, 0 } };
    // outfield skills picked in the line-up: heroId, talent skill id, site (1..3)
    public List<int[]> otc = new List<int[]>();
    // ladder: challenge points, rank, score; its challenge logs (ChallengeLogMsg fields), newest first
    public int ladderPoint = 5, ladderRank = 3, ladderScore = 50;
    public List<object[]> ladderLogs = new List<object[]>();
    // goblin of the gold mine: its state (1 to search, 2 found, 3 beaten: its shop open), its life, its shop's stock
    public int goblin = 1, goblinLife, goblinShop = 1;
    // relic war: the relic won from its holder (0: none), the hours added to its holding
    public int relicHeld, relicAddTimes;
    // skill-book recast points
    public int skillBookPoint;
    // the benefit shop's two offers (positions in Replies.Offers)
    public int[] benefit = { 0, 1 };
    // the surprise gift's offered item (0: none, or bought)
    public int surprise;
    // carnival: the level-up gifts taken (t_base_activity_level ids)
    public List<int> levelTaken = new List<int>();
    // carnival: 7-day challenge 1 claimed, its sale bought
    public bool challengeTaken, challengeBought;
    // carnival: cornucopia put-ins made
    public int cornucopia;
    // casino: tickets, points; treasure box free draws left, draws toward its bonus; snatch shares bought
    public int tickets, score, treasureFree = 1, treasureCount, snatch;
    // casino: the open-box prizes, each waiting (0) or taken (1)
    public List<int> boxPack = new List<int>();
    // tower: the attribute its floors' bonus goes to; resets used today (one a day)
    public string copterAttr = "apHp";
    public int copterReset;
    // abyss: action points, the cell the player stands on, each cell's state (0 hidden, 1 shown, 2 opened or beaten)
    public int action = 100, abyssSite;
    public int[] abyss = { 1, 0, 0, 0, 0, 0, 0, 0, 0 };
    // challenges left per stage (5 when not listed; 110, a scout stage, has none) and challenges bought per stage
    public Dictionary<int, int> challenges = new Dictionary<int, int> { { 110, 0 } }, bought = new Dictionary<int, int>();
    // the arena's tournament: its final's start (unix seconds, 0: not shown yet); the player in its ready room
    public int tourStart;
    public bool tourReady;

    public Player(int id, string name)
    {
        userId = id;
        this.name = name;
    }

    public static int Now()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public void AddItem(int id, int num)
    {
        foreach (KeyValuePair<int, int[]> kv in bag)
            if (kv.Value[0] == id)
            {
                kv.Value[1] += num;
                return;
            }
        int uId = 1;
        foreach (int k in bag.Keys)
            uId = Math.Max(uId, k + 1);
        bag[uId] = new[] { id, num };
    }
}
