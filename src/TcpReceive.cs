/*
 * Dispatches incoming TCP messages and turns battle protobuf messages into game-side objects. A
 * lazily created singleton owns one instance of each per-feature server. EnterHall, EnterBattle
 * and EnterLogin replace or drop those instances as the scene changes, and the tcpState field
 * makes a repeated switch do nothing. ReceiveMessage looks up the command id in the static
 * TcpServer.cmdDic and hands the matching handler a fresh protobuf type model and a stream over
 * the message body. The Get* methods copy fields from received messages into new objects, scaling
 * or inverting a few values on the way.
 */
using System.Collections.Generic;
using System.IO;
using selvavel.proto.message;

/// <summary>
/// 接受TCP socket 数据类(单例,主要将信息解压出来传给sceneServer)
/// </summary>
public class TcpReceive : Cmd
{
    /// <summary>
    /// Scene the client is in; each Enter* method compares against it to skip a redundant switch.
    /// </summary>
    enum tcpState
    {
        Login,
        Hall,
        Battle
    }

    private tcpState TCPState;

    public TcpReceive()
    {
        loginServer = new LoginServer();
        systemServer = new SystemServer();
        // Starts in Login, so the first EnterLogin call returns without creating anything.
        TCPState = tcpState.Login;
    }

    #region 实例化
    private static TcpReceive s_instance = null;

    /// <summary>
    /// Creates the singleton on first read; later reads return the same object.
    /// </summary>
    public static TcpReceive instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new TcpReceive();
            return s_instance;
        }
    }

    #endregion

    #region 普通场景指令

    /// <summary>
    /// One server object per feature; WorldTreeServer's constructor, for example, registers its
    /// handlers through AddCommandHandler. systemServer, unionServer and relicServer are never
    /// replaced or cleared by the scene switches below.
    /// </summary>
    private LadderServer ladderServer = new LadderServer();
    private ActiveServer activerServer = new ActiveServer();
    private BattleServer battleServer = new BattleServer();
    private ChatServer chatServer = new ChatServer();
    private FriendServer friendServer = new FriendServer();
    private LoginServer loginServer = new LoginServer();
    private PlayerModelServer playerModelServer = new PlayerModelServer();
    private PlayerServer playerServer = new PlayerServer();
    private StoreServer storeServer = new StoreServer();
    private SystemServer systemServer = new SystemServer();
    private TaskServer taskServer = new TaskServer();
    private WorldTreeServer worldTreeServer = new WorldTreeServer();
    private TradeUnionServer unionServer = new TradeUnionServer();
    private RelicWarServer relicServer = new RelicWarServer();
	private GoblinServer goblinServer = new GoblinServer();
    private TeamServer teamServer = new TeamServer();
    #endregion

    /// <summary>
    /// 同步场景
    /// </summary>
    public void EnterHall()
    {
        // Returns early when already in the hall, so the hall servers are not rebuilt on a
        // repeated call.
        if (TCPState == tcpState.Hall)
            return;
        TCPState = tcpState.Hall;

        // Gives every hall-side server a fresh instance and drops the ladder, battle and login
        // ones.
        chatServer = new ChatServer();
        friendServer = new FriendServer();
        playerModelServer = new PlayerModelServer();
        playerServer = new PlayerServer();
        activerServer = new ActiveServer();
        taskServer = new TaskServer();
        worldTreeServer = new WorldTreeServer();
        storeServer = new StoreServer();
		goblinServer = new GoblinServer();
        teamServer = new TeamServer();

        ladderServer = null;
        battleServer = null;
        loginServer = null;
    }

    /// <summary>
    /// 切换到战斗场景
    /// </summary>
    public void EnterBattle()
    {
        if (TCPState == tcpState.Battle)
            return;
        TCPState = tcpState.Battle;

        // Clears all hall-side servers and the login server, then creates fresh ladder and battle
        // servers.
        chatServer = null;
        friendServer = null;
        playerModelServer = null;
        playerServer = null;
        activerServer = null;
        taskServer = null;
        worldTreeServer = null;
        storeServer = null;
        loginServer = null;
		goblinServer = null;
        teamServer = null;

        ladderServer = new LadderServer();
        battleServer = new BattleServer();
    }

    /// <summary>
    /// 切换到登录场景
    /// </summary>
    public void EnterLogin()
    {
        if (TCPState == tcpState.Login)
            return;
        TCPState = tcpState.Login;

        // Only the login server is recreated; hall or battle servers left by the previous scene
        // are not touched here.
        loginServer = new LoginServer();
    }

    /// <summary>
    /// 驱动为数额数组中对应的值添加执行器
    /// </summary>
    /// <param name="cmdId">相应的指令</param>
    /// <param name="data">消息内容</param>
    public void ReceiveMessage(int cmdId, MessageData data)
    {
        // A command with no entry in the static table is dropped silently.
        if (TcpServer.cmdDic.ContainsKey(cmdId))
        {
            // The stream wraps the body and is disposed as soon as the handler returns, so
            // handlers must read it synchronously; a null body makes the MemoryStream constructor
            // throw.
            using (var m = new MemoryStream(data.body))
            {
                // A new protobuf type model is built for every message and passed to the handler,
                // which deserializes with it.
                var ser = ProtoBuf.Meta.TypeModel.Create();
                TcpServer.cmdDic[cmdId](ser, m);
                ser = null;
            }
        }
    }

    #region 消息转换

    public FightInfo GetSingleFightInfo(FightInfoMsg fightMsg)
    {
        // Copies each stat from the message into a new FightInfo; only attackFreq is transformed.
        var fightinfo = new FightInfo();

        fightinfo.Id = fightMsg.Id;
        fightinfo.Lv = fightMsg.Lv;
        fightinfo.moveSpeed = fightMsg.moveSpeed;
        fightinfo.life = fightMsg.life;
        fightinfo.attact = fightMsg.attact;
        fightinfo.defCutHurtPer = fightMsg.defCutHurtPer;
        fightinfo.arp = fightMsg.arp;
        fightinfo.hit = fightMsg.hit;
        fightinfo.dodge = fightMsg.dodge;
        fightinfo.critical = fightMsg.critical;
        fightinfo.criticalHurt = fightMsg.criticalHurt;
        fightinfo.parry = fightMsg.parry;
        // Stored as the reciprocal, e.g. AttackFreq 2 gives 0.5 and 4 gives 0.25; the float
        // literal makes this floating-point division, so an AttackFreq of 0 yields infinity rather
        // than an exception.
        fightinfo.attackFreq = 1f / fightMsg.AttackFreq;
        fightinfo.tenacity = fightMsg.tenacity;
        fightinfo.restore = fightMsg.restore;
        fightinfo.reduceHurt = fightMsg.reduceHurt;
        fightinfo.hitHestore = fightMsg.hitHestore;
        fightinfo.resistControl = fightMsg.resistControl;
        fightinfo.filchLife = fightMsg.filchLife;
        fightinfo.reflectHurt = fightMsg.reflectHurt;
        fightinfo.assimilateHurt = fightMsg.assimilateHurt;
        fightinfo.attactDis = fightMsg.attactDis;
        fightinfo.uId = fightMsg.uId;
        fightinfo.type = fightMsg.type;

        // Only skillId is copied into each new SkillInfo, and other SkillInfo fields keep their
        // defaults; an empty message list still yields an empty, non-null list.
        fightinfo.skillInfo = new List<SkillInfo>();
        var count = fightMsg.skillInfo.Count;
        for (var j = 0; j < count; ++j)
        {
            SkillInfo skillInfo = new SkillInfo();
            skillInfo.skillId = fightMsg.skillInfo[j].skillId;
            fightinfo.skillInfo.Add(skillInfo);
        }

        fightinfo.inbornSkillInfo = new List<SkillInfo>();
        count = fightMsg.inbornSkillInfo.Count;
        for (var j = 0; j < count; ++j)
        {
            SkillInfo inbornSkillInfo = new SkillInfo();
            inbornSkillInfo.skillId = fightMsg.inbornSkillInfo[j].skillId;
            fightinfo.inbornSkillInfo.Add(inbornSkillInfo);
        }

        fightinfo.playerId = fightMsg.playerId;

        return fightinfo;
    }

    /// <summary>
    /// Builds a SyncAttack from a ladder attack message, with one DefPlayerInfo per defList entry.
    /// </summary>
    public SyncAttack GetLadderAttackInfo(ResLadderAttackMsg msg)
    {
        var attack = new SyncAttack();
        attack.atcId = msg.atcId;
        attack.atcX = msg.atcX;
        attack.atcY = msg.atcY;
        attack.type = msg.type;
        attack.atcHp = msg.atcNowHP;
        attack.skillId = msg.skillId;
        attack.nedDefId = msg.nedDefId;

        var arrayList = new List<DefPlayerInfo>();
        var count = msg.defList.Count;
        int statuCount = 0;
        for (var i = 0; i < count; i++)
        {
            var defPlayerInfo = new DefPlayerInfo();
            defPlayerInfo.defId = msg.defList[i].defId;
            defPlayerInfo.defX = msg.defList[i].defX;
            defPlayerInfo.defY = msg.defList[i].defY;
            defPlayerInfo.endX = msg.defList[i].endX;
            defPlayerInfo.endY = msg.defList[i].endY;
            defPlayerInfo.hurt = msg.defList[i].hurt;
            statuCount = msg.defList[i].status.Count;
            for (int j = 0; j < statuCount; ++j)
            {
                // Every status code is copied; code 7 also calls SetConUseRebirth for that
                // defender, but only when arena data exists and the fight is not a playback.
                if (msg.defList[i].status[j] == 7 && GameManager.arenaData != null && !GameManager.arenaData.isPlayBack)
                {
                    BattleManager.instrance.SetConUseRebirth(msg.defList[i].defId);
                }
                defPlayerInfo.status.Add(msg.defList[i].status[j]);
            }
            defPlayerInfo.duration = msg.defList[i].duration;
            defPlayerInfo.hp = msg.defList[i].nowHp;
            defPlayerInfo.reflectHurt = msg.defList[i].reflectHurt;
            defPlayerInfo.filchLife = msg.defList[i].filchLife;
            // playerId and siteId come from the message-level defPlayerId and defSiteId, so every
            // defender in the list gets the same two values.
            defPlayerInfo.playerId = msg.defPlayerId;
            defPlayerInfo.siteId = msg.defSiteId;
            arrayList.Add(defPlayerInfo);
        }
        attack.defList = arrayList;
        attack.increase = msg.increase;
        attack.playerId = msg.myPlayerId;
        attack.siteId = msg.mySiteId;
        attack.defPlayerId = msg.defPlayerId;
        attack.defSiteId = msg.defSiteId;

        return attack;
    }

    public SyncMove GetSyncMove(MoveMsg moveMsg)
    {
        var syncMove = new SyncMove();
        syncMove.uid = moveMsg.uId;
        syncMove.aimid = moveMsg.aimId;
        // Server coordinates are scaled by 0.001, e.g. X 1500 becomes x 1.5; the message's Y feeds
        // the z axis.
        syncMove.x = moveMsg.X * 0.001f;
        syncMove.z = moveMsg.Y * 0.001f;
        syncMove.increase = moveMsg.increase;
        syncMove.aimPlayerId = moveMsg.aimPlayerId;
        syncMove.aimSiteId = moveMsg.aimSiteId;
        syncMove.siteId = moveMsg.mySiteId;
        
        if (uiui == 0)
            uiui = syncMove.uid;
        return syncMove;
    }

    /// <summary>
    /// 获取单个召唤信息。
    /// </summary>
    /// <param name="_fightMsg"></param>
    /// <returns></returns>
    public LadderArmy GetHelperArmy(ResSummonHelperFightMsg _fightMsg)
    {
        // Copies helper id, position and each helper's uid and coordinates; unlike GetSyncMove, x
        // and y are not scaled.
        var arrayList = new LadderArmy();

        arrayList.helperId = _fightMsg.helperId;
        arrayList.helperPosition = _fightMsg.helperPosition;

        int helperCount = _fightMsg.helperInfo.Count;
        for (int i = 0; i < helperCount; i++)
        {
            var helperInfo = new HelperInfo();
            helperInfo.helperUId = _fightMsg.helperInfo[i].helperUId;
            helperInfo.x = _fightMsg.helperInfo[i].x;
            helperInfo.y = _fightMsg.helperInfo[i].y;
            arrayList.helperInfo.Add(helperInfo);
        }
        arrayList.playerId = _fightMsg.playerId;
        arrayList.siteId = _fightMsg.siteId;
        return arrayList;
    }
    #endregion
    private long uiui = 0;
}
