/*
 * Runs the loading screen between scenes. Start finds the progress bar, label and background under
 * this object, resets elite-dungeon and heartbeat settings on GameManager, and then starts the
 * DoLoading coroutine. DoLoading waits for the delayed config tables and picks a path from
 * GameManager.lastState: toward the hall through LoadHallResource, or toward a battle through the
 * chain LoadBattleResource, LoadMyOtc, AdvanceResource and WaitToEnterFight. Each step preloads
 * models, effects and UI prefabs into PoolManager, from Resources or through LoadResourceFromWWW
 * downloads, and moves the Slider property along 0 to 100. Download results come back through
 * callbacks, and counters in the OTC steps hold back the next step until each skill has been
 * counted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using cn.sharesdk.unity3d;


/// <summary>
/// MonoBehaviour for the loading scene. Its methods share state mostly through GameManager's static
/// and instance fields rather than through parameters.
/// </summary>
public class Preload : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so after several Preload objects have woken it points at the last one.
    /// </summary>
    public static Preload instance;

    /// <summary>
    /// Progress caption under the slider; each loading stage writes a content-template string into
    /// it.
    /// </summary>
    UILabel m_label;
    UISlider uislider;

    /// <summary>
    /// Progress on a 0 to 100 scale; only the Slider property writes it, which keeps the UISlider
    /// in step.
    /// </summary>
    float slider;

    /// <summary>
    /// Writing this property also moves the NGUI slider, so uislider must already be found before
    /// any assignment.
    /// </summary>
    public float Slider
    {

        get
        {
            return slider;
        }
        set
        {
            slider = value;
            // Maps the 0 to 100 scale onto the slider's 0 to 1 range, e.g. Slider = 40 gives a bar
            // value of 0.4.
            uislider.value = slider * 0.01f;
        }
    }



    UITexture m_background;

    /// <summary>
    /// Candidate background textures; Start picks one by random index. The field is public, so
    /// Unity serializes it.
    /// </summary>
    public List<Texture2D> texs;

    /// <summary>
    /// Passed by ref to GameManager.ChoosePlatformLogo in Start, which picks the logo for the
    /// current channel.
    /// </summary>
    UITexture m_LogoText; //登录界面Logo

    void Awake()
    {

        // Set in Awake rather than Start so other objects can reach Preload.instance during their
        // own Start.
        instance = this;

    }


    void Start()
    {
        // Resets time scale to 1 so that WaitForFixedUpdate in DoLoading keeps ticking even if the
        // previous scene left time paused or scaled.
        Time.timeScale = 1;

        // Child lookups by fixed hierarchy path; renaming or moving any of these nodes makes
        // FindChild return null and the GetComponent call throw.
        m_background = transform.FindChild("PerLoadUI/Panel/BackGround").GetComponent<UITexture>();
        m_LogoText = transform.FindChild("PerLoadUI/Panel/BackGround/Logo").GetComponent<UITexture>();
        // Must run before StartCoroutine below, because DoLoading runs up to its first yield at
        // once and sets Slider, which writes uislider.value.
        uislider = transform.FindChild("PerLoadUI/Panel/AnchorBottom/ProgressBar").GetComponent<UISlider>();
        m_label = uislider.transform.FindChild("Label").GetComponent<UILabel>();
        // The chosen index is stored on GameManager.loadingIndex so that it is shared beyond this
        // component, and then used to pick the background.
        GameManager.loadingIndex = Random.Range(0, texs.Count - 1);
        m_background.mainTexture = texs[GameManager.loadingIndex];
        // Passes the logo texture by ref so GameManager can set the logo for the current
        // channelNumber.
        GameManager.instrance.ChoosePlatformLogo(GameManager.instrance.channelNumber, ref m_LogoText);

        // Heartbeat-loss limit during loading; WaitToEnterFight raises it to 8 for ladder matches.
        GameManager.instrance.maxHeartLost = 2;

        uislider.gameObject.SetActive(true);

        // Refills the pool of elite-ground indices 0 to 6 on each load. WaitToEnterFight removes
        // one index each time it picks a random elite map, so a ground is not picked twice until
        // the next refill.
        GameManager.instrance.EliteGrounds.Clear();
        for (int i = 0; i < 7; i++)//存入七个精英副本的索引
        {
            GameManager.instrance.EliteGrounds.Add(i);
        }

		// Clears the names of elite maps already picked; WaitToEnterFight appends a name for each
		// elite jump.
		GameManager.instrance.EliteRandomName.Clear ();

        // EliteNum indexes instance_monster_id and map_resource of elite instances later, so it
        // starts again at the first entry.
        GameManager.instrance.EliteNum = 0;

        GameManager.instrance.EliteArmyNum = 200;

        // Hides the floating tip text object owned by GameManager before loading starts.
        GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);

        // DoLoading runs synchronously up to its first yield, so everything found above must
        // already be in place.
        StartCoroutine(DoLoading());
    }

    /// <summary>
    /// Drops the UI references when the object is disabled and clears the caption text first, while
    /// m_label is still set.
    /// </summary>
    void OnDisable()
    {
        m_label.text = string.Empty;
        m_label = null;
        uislider = null;
        m_background = null;

    }

    /// <summary>
    /// Coroutine that drives loading. It waits for the config tables, remaps lastState from
    /// quitType and againLogin, empties the pool, then branches on lastState. WaitToEnterFight also
    /// restarts it with lastState set to Login as a fallback.
    /// </summary>
    IEnumerator DoLoading()
    {
        // Only for the sy39_android channel: tells the SDK manager that loading has begun.
        if (GameManager.instrance.channelNumber == ChannelType.sy39_android)
            NewSDKManager.Instance.SendMsg("Loading");

        //加载预加载配置表
        Slider = 0;

        //等待配置表加载完毕
        while (!XMLManager.IsDelayLoadCfgOver())
        {
            // Advances the bar by one point for each fixed step while the config tables are still
            // loading; the later stages then set it to fixed values.
            Slider++;
            yield return new WaitForFixedUpdate();
        }

        // quitType 1 and 2 redirect lastState to Ladder or Arena, which sends the switch below to
        // the battle-return case. Their switchId and instanceType are set with it.
        if (GameManager.instrance.quitType == 1)
        {
            GameManager.instrance.switchId = SwitchView.Ladder;
            GameManager.instrance.lastState = GameState.Ladder;
            GameManager.instrance.instanceType = InstanceType.instance_ladder;
        }
        else if (GameManager.instrance.quitType == 2)
        {
            GameManager.instrance.switchId = SwitchView.ArenaTour;
            GameManager.instrance.lastState = GameState.Arena;
            GameManager.instrance.instanceType = InstanceType.instance_tour;
        }

        // Checked after quitType, so a pending relogin overrides any quitType mapping and sends
        // the switch to the Hall case.
        if (GameManager.instrance.againLogin)
        {
            GameManager.instrance.lastState = GameState.Hall;
        }

        // Empties the pool before any branch preloads, so only resources for the next scene stay
        // pooled.
        PoolManager.instrance.ClearPool();

        switch (GameManager.instrance.lastState)
        {
            case GameState.Login:
                // Leaving the login screen: unless guide path 1 is active and not closed, hall
                // resources are preloaded. On the guide path the hall is entered without
                // preloading.
                if (GuideManager.instance.pathIndex != 1 || GuideManager.instance.CloseGuide)
                {
                    LoadHallResource();
                }
                else
                {
                    EnterHall();
                }
                break;
            case GameState.Hall:
                // From the hall without a relogin means a battle is starting, so the
                // battle-loading chain begins.
                if (!GameManager.instrance.againLogin)
                {
                    LoadBattleResource();
                }
                else
                {
                    // For a relogin, saves the chat-ban time under a key built from ServerId,
                    // playerId and the suffix. This is done before playerId is reset to 0, because
                    // the key needs the old id.
                    PlayerPrefs.SetFloat(GameManager.ServerId + GameManager.uInfo.playerId + "forbitChatTime", GameManager.instrance.forbitChatTime);
                    GameManager.uInfo.playerId = 0;
                    GameManager.HeartBeatNum = 0;
                    GameManager.instrance.m_connectCount = 0;
                    // Resets the session counters, then jumps to Login and closes the network
                    // connection.
                    GameManager.instrance.JumpScene(GameState.Login);
                    NetMgr.GetInstance().Close();
                }
                break;
            // Every battle or dungeon scene falls through to one handler for returning from a
            // fight.
            case GameState.Ladder:
            case GameState.Arena:
            case GameState.Mine:
            case GameState.FuBen_ShaMo:
            case GameState.FuBen_HuoShan:
            case GameState.FuBen_ZhaoZe:
            case GameState.FuBen_SenLin:
            case GameState.FuBen_PingYuan:
            case GameState.FuBen_BingXue:
            case GameState.FuBen_HaiDao:
            case GameState.JingYing_DiLao:
            case GameState.JingYing_KuangDong:
            case GameState.JingYing_HuanJing:
            case GameState.JingYing_YiJi:
            case GameState.JingYing_YouLin:
            case GameState.JingYing_ShenDian:
            case GameState.JingYing_BuLuo:
            case GameState.FuBen_HuoShan_QuXian:
            case GameState.FuBen_BingXue_QuXian:
            case GameState.FuBen_HaiDao_QuXian:
            case GameState.FuBen_PingYuan_QuXian:
            case GameState.FuBen_SenLin_QuXian:
            case GameState.FuBen_ShaMo_QuXian:
            case GameState.FuBen_ZhaoZe_QuXian:
            case GameState.FuBen_HuoShan_FangXing:
            case GameState.FuBen_BingXue_FangXing:
            case GameState.FuBen_HaiDao_FangXing:
            case GameState.FuBen_PingYuan_FangXing:
            case GameState.FuBen_SenLin_FangXing:
            case GameState.FuBen_ShaMo_FangXing:
            case GameState.FuBen_ZhaoZe_FangXing:
            case GameState.FuBen_KuangDong_QuXian:
            case GameState.Boss_AbyssExplore:
                // Coming back from a battle, so the hall resources are reloaded.
                Debugger.Log("加载大厅资源", "#fffff");
                //判断是否为被挤
                if (GameManager.arenaData.OriPlayerId != GameManager.uInfo.playerId
                    && GameManager.arenaData.OriPlayerId != 0)
                {
                    // If arena data holds a nonzero original player id that differs from the
                    // current one, the current id is set back to it.
                    GameManager.uInfo.playerId = GameManager.arenaData.OriPlayerId;
                }

                //判断是否互动公告导致的重连
                if (GameManager.instrance.againLogin)
                {
                    // A relogin from a battle closes the connection, clears the flag so the next
                    // load does not repeat this, and jumps to Login instead of loading the hall.
                    NetMgr.GetInstance().Close();
                    GameManager.instrance.againLogin = false;
                    GameManager.instrance.JumpScene(GameState.Login);
                }
                else
                {
                    LoadHallResource();
                }

                // LiveTime is set to 60 whichever of the two branches ran.
                GlobelManager.LiveTime = 60f;
                break;
        }

    }

    //完成加载大厅的模型
    void LoadHallResource()
    {

        // Stops this component's coroutines, including the running DoLoading and any downloads
        // still pending from an earlier pass, before the caches are torn down.
        StopAllCoroutines();
        GlobelManager.timeMonitorDic.Clear();

        // Destroys only active cached OTC objects (allowing asset destruction), then clears the
        // whole dictionary, so inactive entries are dropped without being destroyed.
        foreach (var item in GameManager.Otcs)
        {
            if (null != item.Value && item.Value.activeSelf)
                DestroyImmediate(item.Value, true); ;
        }
        GameManager.Otcs.Clear();


        // Same teardown for cached models.
        foreach (var item in GameManager.Model)
        {
            if (null != item.Value && item.Value.activeSelf)
                DestroyImmediate(item.Value, true);

        }
        GameManager.Model.Clear();

        // Hall loading moves the bar by fixed steps: +10 here, +20 after the map panel, then 100
        // at the end.
        Slider += 10;


        Debugger.Log("加载大厅资源", "#ffffff");
        // Content text 6140 is the caption for this stage; the later stages use 6141, 6142 and so
        // on in the same way.
        m_label.text = XMLManager.GetContentDSTplt(6140);
        if (GameManager.instrance.lastState == GameState.Login)
        {
            // The map panel UI is preloaded only when coming from Login, not when returning from a
            // battle.
            PoolManager.instrance.PreloadResource(Resources.Load(UIState.UI_MapPanel.ToString()));
        }

        Debugger.Log("完成加载大厅资源", "#ffffff");

        Slider += 20;
        //预加载英雄模型
        m_label.text = XMLManager.GetContentDSTplt(6141);
        // Reused for both hero ids and army ids in the two loops below.
        int heroId = 10000;
        int pismCount = GameManager.lineUpHeroList.Count;
        for (int i = 0; i < pismCount; i++)
        {
            heroId = GameManager.lineUpHeroList[i].heroId;
            // isOpenWWWDownload picks the source: downloads through a coroutine that hands the
            // loaded object to the pool, or a synchronous Resources.Load preloaded at once.
            if (GameManager.instrance.isOpenWWWDownload)
            {
                StartCoroutine(LoadResourceFromWWW.DownModel(XMLManager.GetHeroTplt(heroId).model_pic,

                    (p) =>
                    {
                        PoolManager.instrance.PreloadResource(p);
                    }));
            }
            else
            {
                PoolManager.instrance.PreloadResource(Resources.Load(XMLManager.GetHeroTplt(heroId).model_pic));
            }
        }

        // Same preload for each army in the lineup, using army templates.
        pismCount = GameManager.lineUpArmyList.Count;
        for (int i = 0; i < pismCount; i++)
        {
            heroId = GameManager.lineUpArmyList[i].armyId;
            if (GameManager.instrance.isOpenWWWDownload)
            {
                StartCoroutine(LoadResourceFromWWW.DownModel(XMLManager.GetArmyTplt(heroId).model_pic,
                    (p) =>
                    {
                        PoolManager.instrance.PreloadResource(p);
                    }));
            }
            else
            {
                PoolManager.instrance.PreloadResource(Resources.Load(XMLManager.GetArmyTplt(heroId).model_pic));
            }
        }

        // With downloads on and a current chapter map set, downInt is the map id divided by 3,
        // rounded up. E.g. 6 gives 2 and 7 gives 7/3+1 = 3.
        if (GameManager.instrance.curChapterMapId != 0 && GameManager.instrance.isOpenWWWDownload)
        {
            int downInt = GameManager.instrance.curChapterMapId;
            if (downInt % 3 == 0)
            {
                downInt /= 3;
            }
            else if (downInt % 3 != 0)
            {
                downInt = downInt / 3 + 1;
            }
            // Preloads three consecutive groups, using instance ids (downInt + j) * 100 + 10. E.g.
            // downInt 3 gives 310, 410 and 510.
            for (int j = 0; j < 3; j++)
            {
                StartCoroutine(LoadResourceFromWWW.DownModel(XMLManager.GetbaseInstanceDSTplt((downInt + j) * 100 + 10).display_model,
                    (p) =>
                    {
                        PoolManager.instrance.PreloadResource(p);
                    }));
            }
        }
        // The bar is set to full even while the started downloads may still be running.
        Slider = 100;

        m_label.text = XMLManager.GetContentDSTplt(6142);

        // Empties the ladder OTC skill list before leaving for the hall.
        GameManager.ladderOtcSkillList.Clear();

        // Compares GameState enum values, so this depends on the order in which GameState is
        // declared. States from FuBen_ShaMo onward go through WaitToEnterHall, which resets the
        // abyss and team-battle state first.
        if (GameManager.instrance.lastState >= GameState.FuBen_ShaMo)
        {

            WaitToEnterHall();
        }
        else
        {

            EnterHall();
        }
    }

    /// <summary>
    /// Enters the hall. If a UIManager already exists, only its UI camera is switched back on
    /// instead of loading a scene.
    /// </summary>
    void EnterHall()
    {
        GlobelManager.LiveTime = 60f;

        if (null != UIManager.instance)
        {
            UIManager.instance.UICam.SetActive(true);
        }
        else
        {
            // Without a UIManager, the hall scene is loaded unless guide path 1 is active and
            // open; in that case nothing happens here.
            if (GuideManager.instance.pathIndex != 1 || GuideManager.instance.CloseGuide)
            {
                GameManager.instrance.JumpScene(GameState.Hall);
            }
            else
            {

            }
        }


    }

    /// <summary>
    /// Returns from a dungeon-style battle. The abyss and team-monster fields are reset so a later
    /// LoadBattleResource or AdvanceResource does not take the abyss or team branches with stale
    /// ids.
    /// </summary>
    void WaitToEnterHall()
    {
        GlobelManager.LiveTime = 60f;

        GameManager.instrance.abyssMonsterHp = 0;
        GameManager.instrance.abyssChallengeId = 0;
        GameManager.instrance.abyssMonsterId = 0;
        GameManager.instrance.abyssModel = null;

        GameManager.instrance.TeamMonsterHp = 0;
        GameManager.instrance.TeamMonsterId = 0;
        GameManager.instrance.teamMonsterModel = null;


        GameManager.instrance.JumpScene(GameState.Hall);
        // Assigned after the JumpScene call, so this is the value lastState holds when the call
        // returns.
        GameManager.instrance.lastState = GameState.FuBen_ShaMo;
    }

    /// <summary>
    /// Download callback for 3D maps. When GameManager.Map3dModel holds exactly three entries, it
    /// is rebuilt without the entry that is enumerated first, leaving two.
    /// </summary>
    void LimitLenght()
    {
        if (GameManager.Map3dModel.Count == 3)
        {
            Dictionary<string, GameObject> map3dDic = new Dictionary<string, GameObject>();
            string nameIndex = null;
            foreach (var item in GameManager.Map3dModel)
            {
                // The first key seen is remembered and not copied; each later entry goes into the
                // new dictionary.
                if (string.IsNullOrEmpty(nameIndex))
                {
                    nameIndex = item.Key;
                }
                else
                {

                    map3dDic.Add(item.Key, item.Value);
                }

            }

            GameManager.Map3dModel.Clear();
            // Replaces the shared dictionary with the trimmed copy, so code holding the old
            // reference keeps the old, now emptied, one.
            GameManager.Map3dModel = map3dDic;
            nameIndex = null;
        }

    }

    /// <summary>
    /// First step of battle loading. It may divert to a story cutscene, then picks the battle
    /// background, starts a 3D map download when needed, and makes sure every ladder OTC skill
    /// effect is cached before calling LoadMyOtc.
    /// </summary>
    public void LoadBattleResource()
    {

        int instanceId = GameManager.instrance.instanceId;
        // Remembers whether a cutscene had already been played before this call, so the flag can
        // be cleared below once loading continues after it.
        bool IsFitInToPlay = GameManager.instrance.isPlayJuQing;
        if (GameManager.instrance.isPlayJuQing == false &&
            GameManager.instrance.TypePVE())
        {
            // For PVE instances 101, 103, 105, 110, 201, 205 and 210, the first pass sets storyId
            // 1 to 7, marks the cutscene as playing and jumps to the juqing01 scene, returning
            // before any battle loading.
            if (instanceId == 101)
            {
                GameManager.instrance.storyId = 1;
                // Stores this GameObject's name as nextBattleName.
                GameManager.instrance.nextBattleName = name;
                GameManager.instrance.isPlayJuQing = true;
                GameManager.instrance.JumpScene(GameState.juqing01);
                return;
            }
            else if (instanceId == 103)
            {
                GameManager.instrance.storyId = 2;
                GameManager.instrance.nextBattleName = name;
                GameManager.instrance.isPlayJuQing = true;
                GameManager.instrance.JumpScene(GameState.juqing01);
                return;
            }
            else if (instanceId == 105)
            {
                GameManager.instrance.storyId = 3;
                GameManager.instrance.nextBattleName = name;
                GameManager.instrance.isPlayJuQing = true;
                GameManager.instrance.JumpScene(GameState.juqing01);
                return;
            }
            else if (instanceId == 110)
            {
                GameManager.instrance.storyId = 4;
                GameManager.instrance.nextBattleName = name;
                GameManager.instrance.isPlayJuQing = true;
                GameManager.instrance.JumpScene(GameState.juqing01);
                return;
            }
            else if (instanceId == 201)
            {
                GameManager.instrance.storyId = 5;
                GameManager.instrance.nextBattleName = name;
                GameManager.instrance.isPlayJuQing = true;
                GameManager.instrance.JumpScene(GameState.juqing01);
                return;
            }
            else if (instanceId == 205)
            {
                GameManager.instrance.storyId = 6;
                GameManager.instrance.nextBattleName = name;
                GameManager.instrance.isPlayJuQing = true;
                GameManager.instrance.JumpScene(GameState.juqing01);
                return;
            }
            else if (instanceId == 210)
            {
                GameManager.instrance.storyId = 7;
                GameManager.instrance.nextBattleName = name;
                GameManager.instrance.isPlayJuQing = true;
                GameManager.instrance.JumpScene(GameState.juqing01);
                return;
            }
        }
        // On the pass after the cutscene the flag was already true on entry, so it is cleared and
        // battle loading goes on. The next time this instance is loaded, the cutscene plays again.
        if (IsFitInToPlay && GameManager.instrance.isPlayJuQing)
        {
            GameManager.instrance.isPlayJuQing = false;
        }



        string bgResource = string.Empty;
        // Background choice, first match wins: relic war uses its relic bg, relic PVP and abyss
        // use fixed names, team battle uses its map type's scene, a non-guild instance uses its
        // first map_resource, and a guild boss uses its bg.
        if (GameManager.instrance.TypeRelicWar())
        {
            bgResource = XMLManager.GetBaseRelic(GameManager.instrance.instanceId).bg;
        }
        else if (GameManager.instrance.TypeRelicWarPVP())
        {
            bgResource = "Mine_KuangDong";
        }

        else if (GameManager.instrance.abyssMonsterId != 0)
        {
            bgResource = "Boss_AbyssExplore";
        }
        //组队战
        else if (GameManager.instrance.TeamMonsterId != 0)
        {
            T_base_team_map_type_Template tmp = XMLManager.GetTeamInstance(GameManager.teamMapInfo.mapTypeId);
            bgResource = tmp.scene;
        }
        else if (GameManager.instrance.unionBossLv == 0)
        {
            bgResource = (XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).map_resource)[0];
        }
        else
        {
            bgResource = XMLManager.GetGangBoss(GameManager.instrance.instanceId).bg;
        }



        string skillCommonDSTplt = string.Empty;
        m_label.text = XMLManager.GetContentDSTplt(6143);

        if (!GameManager.Map3dModel.ContainsKey(bgResource))
        {
            // The 3D map is downloaded only when not already cached, and only when the instance is
            // not an elite one (instanceId % 100 == 11, e.g. 311) unless it is a guild boss or
            // relic war.
            if (GameManager.instrance.instanceId % 100 != 11 || GameManager.instrance.unionBossLv > 0 || GameManager.instrance.TypeRelicWar())
            {
                //矿场pvp地图优先加载--无需联网
                if (!GameManager.instrance.TypeRelicWarPVP() && GameManager.instrance.instanceId != 999999 && bgResource.Contains("FuBen"))
                    StartCoroutine(LoadResourceFromWWW.DownLoad3DMapAsset(bgResource,
                        (p) =>
                        {
                            LimitLenght();
                        }));
            }
        }

        // index counts skills as they are resolved, whether already cached or after a download
        // callback. LoadMyOtc runs only when index reaches count, so each skill must be counted
        // exactly once.
        int index = 0;
        int count = GameManager.ladderOtcSkillList.Count;

        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                // Drops the last two digits of the skill id to find the common skill template,
                // e.g. 12345 / 100 = 123, and prefixes the release effect name with "Otc_".
                skillCommonDSTplt = "Otc_" + XMLManager.GetSkillCommonDSTplt(GameManager.ladderOtcSkillList[i].skillId / 100).release_effect;

                if (!GameManager.Otcs.ContainsKey(skillCommonDSTplt))
                {
                    StartCoroutine(LoadResourceFromWWW.DownLoadOtcAsset(skillCommonDSTplt,
                        (q) =>
                        {
                            index++;
                            // Cached under the downloaded object's name; a null result still
                            // counts toward the total but is not stored.
                            if (null != q) GameManager.Otcs[q.name] = q;
                            if (index == count)
                            {
                                LoadMyOtc();
                            }

                        }));
                }
                else
                {
                    index++;
                    if (index == count)
                    {
                        LoadMyOtc();
                    }
                }

            }
        }
        else
        {
            // With no ladder OTC skills, the chain moves straight to the player's own OTC skills.
            LoadMyOtc();
        }


    }


    /// <summary>
    /// Second battle step: the same counted download pattern as above, for the player's own
    /// otcSkillList, then AdvanceResource.
    /// </summary>
    void LoadMyOtc()
    {
        Slider = 30;

        int index = 0;
        int count = GameManager.otcSkillList.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                // Multiplying by 0.01 and truncating strips the last two digits like the integer
                // division above, e.g. 12345 gives 123.
                int skillId = (int)(GameManager.otcSkillList[i].skillId * 0.01f);
                string key = "Otc_" + XMLManager.GetSkillCommonDSTplt(skillId).release_effect;
                if (!GameManager.Otcs.ContainsKey(key))
                {
                    StartCoroutine(LoadResourceFromWWW.DownLoadOtcAsset(key,
                        (q) =>
                        {
                            index++;
                            if (null != q) GameManager.Otcs[q.name] = q;
                            if (index == count)
                            {
                                // Called from whichever callback or cached entry brings index up
                                // to count.
                                AdvanceResource();
                            }

                        }));
                }
                else
                {
                    index++;
                    if (index == count)
                    {
                        AdvanceResource();
                    }
                }
            }
        }
        else
        {
            AdvanceResource();
        }

    }

    /// <summary>
    /// Final battle preload. It clears cached models, preloads the player's heroes and armies, HUD
    /// numbers, OTC effects and the enemy models for the battle type, then schedules
    /// WaitToEnterFight.
    /// </summary>
    void AdvanceResource()
    {


        Debugger.Log("加载战斗资源", "#fffff");
        m_label.text = XMLManager.GetContentDSTplt(6144);
        // As in LoadHallResource, only active models are destroyed, but the dictionary is cleared
        // in full.
        foreach (var item in GameManager.Model)
        {
            if (null != item.Value && item.Value.activeSelf)
                DestroyImmediate(item.Value, true);
        }
        GameManager.Model.Clear();

        Slider = 40;

        string fightModelResource;

        #region 预加载我方英雄
        foreach (var item in GameManager.fightHeroDic)
        {
            // Battle prefabs are named after the template model with the suffix "_fight".
            fightModelResource = XMLManager.GetHeroTplt(item.Value.heroId).model_pic + "_fight"; //战斗资源ID
            if (GameManager.instrance.isOpenWWWDownload)
            {
                // In download mode, GetBattleEffect is given the downloaded object's name rather
                // than fightModelResource, so the pool is keyed by the asset's own name.
                StartCoroutine(LoadResourceFromWWW.DownModel(fightModelResource,
                    (p) =>
                    {
                        GetBattleEffect(p.name);
                    }));
            }
            else
            {
                GetBattleEffect(fightModelResource);
            }

            //预加载UI显示数字
            PoolManager.instrance.PreloadResource(Resources.Load("UI_HP_Bar"));

        }

        #endregion

        Slider = 60;
        //预加载兵团
        foreach (var item in GameManager.fightArmyDic)
        {
			fightModelResource = XMLManager.GetArmyTplt(item.Value.heroId).model_pic + "_fight"; //战斗资源ID
			// The army template's consume value sets how many times the army's model and HP bar
			// are preloaded.
			int amryNum = XMLManager.GetArmyTplt(item.Value.heroId).consume;   //预加载出兵数量（业务逻辑是 出兵时 会对英雄模型预缓存 而兵数与英雄配置相关 这里修改即可）
			if (GameManager.instrance.isOpenWWWDownload)
			{

				// Starts one download per consume unit, e.g. consume 5 starts five downloads of
				// the same model, and each callback also preloads one HP bar.
				for (int i = 0; i < amryNum; i++)
				{
                    
					StartCoroutine(LoadResourceFromWWW.DownModel(fightModelResource,
						(p) =>
						{
                            GetBattleEffect(p.name);
							PoolManager.instrance.PreloadResource(Resources.Load("UI_HP_Bar"));   //预加载UI显示数字
						}));
				}
			}
			else
			{

				for (int i = 0; i < amryNum; i++)
				{
					GetBattleEffect(fightModelResource);
					//预加载UI显示数字
					PoolManager.instrance.PreloadResource(Resources.Load("UI_HP_Bar"));
				}
			}

        }

        //预加载UI HUD上的伤害数字
        for (int i = 0; i < 10; i++)
        {
            // Preloads ten damage-number HUD objects.
            PoolManager.instrance.PreloadResource(Resources.Load("UI_HUDNum"));
        }
        Slider = 70;
        //预加载OTC
        int count1 = GameManager.otcSkillList.Count;
        for (int i = 0; i < count1; i++)
        {
            // Looks up by the same "Otc_" key as LoadMyOtc. The indexer throws
            // KeyNotFoundException if the key is absent, so this relies on LoadMyOtc having stored
            // each key under a matching asset name.
            int skillId = (int)(GameManager.otcSkillList[i].skillId * 0.01f);
            string key = "Otc_" + XMLManager.GetSkillCommonDSTplt(skillId).release_effect;
            PoolManager.instrance.PreloadResource(GameManager.Otcs[key]);
        }

        Slider = 90;

        // Enemy preloading depends on battle type: PVE or copter battles load monsters from an
        // instance monster table, real-time, PVP mine and relic PVP battles load the opponent's
        // heroes and armies, and relic war PVE loads monsters from its relic table.
        if (GameManager.instrance.BothPveCopter())
        {
            if (GameManager.instrance.TypePVE())
            {
                if (GameManager.instrance.unionBossLv == 0)//当前不是公会副本
                {

                    //特殊事件副本 怪物专属计算
                    if (GameManager.instrance.abyssMonsterId != 0)//探寻深渊
                    {
                        // Abyss and team battles take their monster group id directly and set
                        // m_CamViewFlag.
                        GameManager.instrance.instance_Monster_id = GameManager.instrance.abyssMonsterId;
                        GameManager.instrance.m_CamViewFlag = true;
                    }
                    else if (GameManager.instrance.TeamMonsterId != 0)
                    {
                        GameManager.instrance.instance_Monster_id = GameManager.instrance.TeamMonsterId;
                        GameManager.instrance.m_CamViewFlag = true;
                    }

                    //精英副本判断抽取哪个地图的怪物
                    else if (GameManager.instrance.instanceId % 100 == 11)
                    {
                        // Elite instances (id % 100 == 11) take the monster group at position
                        // EliteNum, which Start resets to 0.
                        GameManager.instrance.instance_Monster_id = (XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).instance_monster_id)[GameManager.instrance.EliteNum];
                    }
                    else
                    {
                        GameManager.instrance.instance_Monster_id = (XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).instance_monster_id)[0];
                    }
                }
                else
                {
                    // Guild boss battles take their monster group from the guild boss instance for
                    // unionBossLv.
                    GameManager.instrance.instance_Monster_id = XMLManager.GetGangBassInstance(GameManager.instrance.unionBossLv).instanceId;
                }
            }
            else
            {
                GameManager.instrance.instance_Monster_id = GameManager.instrance.copterMonsterId;
            }

            // Collects unique positive monster ids from the group rows and the wave rows. A row
            // whose first entry is 0 is skipped whole, e.g. [0,5,6] adds nothing while [3,3,-1,4]
            // adds 3 and 4.
            List<int> monsterList = new List<int>();
            // m_BossIndex is cleared here and not refilled in this method.
            GameManager.instrance.m_BossIndex.Clear();
            //按怪物组队列
            for (int j = 0; j < XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id).monster_info.Count; j++)
            {
                List<int> listInt = XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id).monster_info[j];
                if (listInt[0] != 0)
                {
                    for (int k = 0; k < listInt.Count; k++)
                    {
                        if (!monsterList.Contains(listInt[k]) && listInt[k] > 0)
                            monsterList.Add(listInt[k]);
                    }
                }
            }

            //按怪物波次队列
            for (int j = 0; j < XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id).loop_monster_id.Count; j++)
            {
                List<int> listInt = XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id).loop_monster_id[j];
                if (listInt[0] != 0)
                {
                    for (int k = 0; k < listInt.Count; k++)
                    {
                        if (!monsterList.Contains(listInt[k]) && listInt[k] > 0)
                            monsterList.Add(listInt[k]);
                    }
                }
            }


            //预加载
            for (int i = 0; i < monsterList.Count; i++)
            {
                if (GameManager.instrance.unionBossLv == 0)//当前不是公会副本
                {
                    fightModelResource = XMLManager.GetMonsterTplt(monsterList[i]).model_pic + "_fight";
                }

                else
                {
                    // For guild bosses, a first bossmodel_pic entry of "0" means the ordinary
                    // model is used; otherwise one entry is picked at random.
                    if (XMLManager.GetMonsterTplt(monsterList[i]).bossmodel_pic[0] == "0")
                    {
                        fightModelResource = XMLManager.GetMonsterTplt(monsterList[i]).model_pic + "_fight";
                    }
                    else
                    {
                        int j = XMLManager.GetMonsterTplt(monsterList[i]).bossmodel_pic.Count;
                        int downLoadBoss = UnityEngine.Random.Range(0, j - 1);
                        fightModelResource = XMLManager.GetMonsterTplt(monsterList[i]).bossmodel_pic[downLoadBoss] + "_fight";

                    }

                }

                //模型资源
                if (GameManager.instrance.isOpenWWWDownload)
                {
                    StartCoroutine(LoadResourceFromWWW.DownModel(fightModelResource,
                        (p) =>
                        {
                            GetBattleEffect(p.name);
                        }));
                }
                else
                {
                    GetBattleEffect(fightModelResource);
                }

                //判断是否是副本

                if (GameManager.instrance.copterMonsterId == 0 && GameManager.instrance.abyssMonsterId == 0 && GameManager.instrance.TeamMonsterId == 0)
                {
                    PoolManager.instrance.PreloadResource(Resources.Load("FX_spawner_effect"));
                }
                PoolManager.instrance.PreloadResource(Resources.Load("UI_HP_Bar"));   //预加载UI显示数字
            }

        }
        else if (GameManager.instrance.TypeRealTimeBattle() || GameManager.instrance.BothPvpMine() || GameManager.instrance.TypeRelicWarPVP())
        {

            // For PVP-style battles, the opponent's heroes and armies in the ladder dictionaries
            // are preloaded, with one HP bar each.
            foreach (var item in GameManager.ladderFightHeroDic)
            {
                fightModelResource = XMLManager.GetHeroTplt(item.Value.heroId).model_pic + "_fight"; //战斗资源ID
                if (GameManager.instrance.isOpenWWWDownload)
                {
                    StartCoroutine(LoadResourceFromWWW.DownModel(fightModelResource,
                        (p) =>
                        {
                            GetBattleEffect(p.name);
                        }));
                }
                else
                {
                    GetBattleEffect(fightModelResource);
                }

                PoolManager.instrance.PreloadResource(Resources.Load("UI_HP_Bar"));   //预加载UI显示数字

            }

            foreach (var item in GameManager.ladderFightArmyDic)
            {
                fightModelResource = XMLManager.GetArmyTplt(item.Value.heroId).model_pic + "_fight"; //战斗资源ID

                if (GameManager.instrance.isOpenWWWDownload)
                {
                    StartCoroutine(LoadResourceFromWWW.DownModel(fightModelResource,
                        (p) =>
                        {
                            GetBattleEffect(p.name);
                        }));
                }
                else
                {
                    GetBattleEffect(fightModelResource);
                }

                PoolManager.instrance.PreloadResource(Resources.Load("UI_HP_Bar"));   //预加载UI显示数字

            }  //预加载兵团  

        }
        else if (GameManager.instrance.TypeRelicWar())
        {
            //抢夺遗迹PVE暂用以下代码
            GameManager.instrance.instance_Monster_id = XMLManager.GetBaseRelic(GameManager.instrance.instanceId).monster_id;


            List<int> monsterList = new List<int>();
            GameManager.instrance.m_BossIndex.Clear();
            //按怪物组队列
            for (int j = 0; j < XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id).monster_info.Count; j++)
            {
                List<int> listInt = XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id).monster_info[j];
                if (listInt[0] != 0)
                {
                    for (int k = 0; k < listInt.Count; k++)
                    {
                        if (!monsterList.Contains(listInt[k]) && listInt[k] > 0)
                            monsterList.Add(listInt[k]);
                    }
                }
            }

            //按怪物波次队列
            for (int j = 0; j < XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id).loop_monster_id.Count; j++)
            {
                List<int> listInt = XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id).loop_monster_id[j];
                if (listInt[0] != 0)
                {
                    for (int k = 0; k < listInt.Count; k++)
                    {
                        if (!monsterList.Contains(listInt[k]) && listInt[k] > 0)
                            monsterList.Add(listInt[k]);
                    }
                }
            }


            //预加载
            for (int i = 0; i < monsterList.Count; i++)
            {
                fightModelResource = XMLManager.GetMonsterTplt(monsterList[i]).model_pic + "_fight";


                //模型资源
                if (GameManager.instrance.isOpenWWWDownload)
                {
                    StartCoroutine(LoadResourceFromWWW.DownModel(fightModelResource,
                        (p) =>
                        {
                            GetBattleEffect(p.name);
                        }));
                }
                else
                {
                    GetBattleEffect(fightModelResource);
                }


                // In relic war PVE the spawner effect is always preloaded, one per monster.
                PoolManager.instrance.PreloadResource(Resources.Load("FX_spawner_effect"));
                PoolManager.instrance.PreloadResource(Resources.Load("UI_HP_Bar"));   //预加载UI显示数字
            }

        }

        Slider = 100;

        // Content text 6239 is the caption shown once all stages are done.
        m_label.text = XMLManager.GetContentDSTplt(6239);

        // Delays the scene change through Invoke by 0.01 s, so it runs in a later frame rather
        // than inside this call.
        Invoke("WaitToEnterFight", 0.01f);


    }

    /// <summary>
    /// Leaves loading for the battle scene chosen by battle type. The checks run in order and the
    /// first match wins; anything unmatched falls back to DoLoading with lastState set to Login.
    /// </summary>
    public void WaitToEnterFight()
    {


        if (GameManager.instrance.instanceType == InstanceType.instance_ladder)
        {
            // Ladder matches raise the heartbeat-loss limit from 2 to 8 and send a ready request
            // instead of jumping scenes here.
            GameManager.instrance.maxHeartLost = 8;
            TcpSend.RequestLadderReady();
        }
        else if (GameManager.instrance.BothPveCopter())
        {
            if (GameManager.instrance.abyssMonsterId != 0)
            {
                //探寻深渊
                JumpBattleMap("Boss_AbyssExplore");
            }
            else
            if (GameManager.instrance.TeamMonsterId != 0)
            {
                T_base_team_map_type_Template tmp = XMLManager.GetTeamInstance(GameManager.teamMapInfo.mapTypeId);
                JumpBattleMap(tmp.scene);
            }
            else if (GameManager.instrance.unionBossLv == 0)
            {
                int instanceId = GameManager.instrance.instanceId;
                T_base_instance_Template baseInstance_tmp = XMLManager.GetbaseInstanceDSTplt(instanceId);
                // A first map_resource of "0" marks a random elite ground. One of the remaining
                // indices 0 to 6 is drawn and removed from EliteGrounds, so a ground is not
                // repeated until Start refills the list.
                if (baseInstance_tmp.map_resource[0].Equals("0"))
                {
                    int eliteIndex = GameManager.instrance.EliteGrounds[UnityEngine.Random.Range(0, GameManager.instrance.EliteGrounds.Count)];
                    GameManager.instrance.EliteGrounds.Remove(eliteIndex);

                    Debugger.Log("进入精英副本" + eliteIndex, "#00FF00");
                    // Each index maps to one elite scene; its name is recorded in EliteRandomName
                    // before the jump.
                    switch (eliteIndex)
                    {
                        case 0:
							GameManager.instrance.EliteRandomName.Add("JingYing_DiLao");
                            GameManager.instrance.JumpScene(GameState.JingYing_DiLao);
                            break;
                        case 1:
							GameManager.instrance.EliteRandomName.Add("JingYing_KuangDong");
                            GameManager.instrance.JumpScene(GameState.JingYing_KuangDong);
                            break;
                        case 2:
							GameManager.instrance.EliteRandomName.Add("JingYing_HuanJing");
                            GameManager.instrance.JumpScene(GameState.JingYing_HuanJing);
                            break;
                        case 3:
							GameManager.instrance.EliteRandomName.Add("JingYing_YiJi");
                            GameManager.instrance.JumpScene(GameState.JingYing_YiJi);
                            break;
                        case 4:
							GameManager.instrance.EliteRandomName.Add("JingYing_YouLin");
                            GameManager.instrance.JumpScene(GameState.JingYing_YouLin);
                            break;
                        case 5:
							GameManager.instrance.EliteRandomName.Add("JingYing_ShenDian");
                            GameManager.instrance.JumpScene(GameState.JingYing_ShenDian);
                            break;
                        case 6:
							GameManager.instrance.EliteRandomName.Add("JingYing_BuLuo");
                            GameManager.instrance.JumpScene(GameState.JingYing_BuLuo);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Otherwise the map is chosen by EliteNum, and a map_type above 3 is treated
                    // as Camp.
                    string mapName = baseInstance_tmp.map_resource[GameManager.instrance.EliteNum];
                    if (XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).map_type > 3)
                        GameManager.instrance.BattleMapType = MapType.Camp;
                    else
                        GameManager.instrance.BattleMapType = (MapType)XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).map_type;

                    // Quartet maps add "_FangXing" and Maze maps add "_QuXian", e.g. a Maze
                    // "FuBen_ShaMo" becomes "FuBen_ShaMo_QuXian", which JumpBattleMap maps to its
                    // GameState.
                    if (GameManager.instrance.BattleMapType == MapType.Quartet)
                    {
                        mapName += "_FangXing";
                    }
                    else if (GameManager.instrance.BattleMapType == MapType.Maze)
                    {
                        mapName += "_QuXian";
                    }
                    JumpBattleMap(mapName);
                }
            }
            else
            {
                // Guild boss battles jump to the guild boss bg scene.
                JumpBattleMap(XMLManager.GetGangBoss(GameManager.instrance.instanceId).bg);
            }
        }
        else if (GameManager.instrance.TypePVP())
        {
            GameManager.instrance.JumpScene(GameState.Arena);
        }
        else if (GameManager.instrance.TypeMineCapture() || GameManager.instrance.TypeMineCapturePVE())
        {

            // Both mine capture variants go to the Mine scene, as does relic PVP below.
            GameManager.instrance.JumpScene(GameState.Mine);
        }
        else if (GameManager.instrance.TypeRelicWarPVP())
        {
            GameManager.instrance.JumpScene(GameState.Mine);
        }


        else if (GameManager.instrance.instanceType == InstanceType.instance_tour)
        {
            GameManager.instrance.JumpScene(GameState.Ladder);
        }
        else if (GameManager.instrance.TypeRelicWar())
        {
            //遗迹争霸副本
            JumpBattleMap(XMLManager.GetBaseRelic(GameManager.instrance.instanceId).bg);
        }
        else if (GameManager.instrance.TypeNewLadder())
        {
            GameManager.instrance.JumpScene(GameState.Arena);
        }
        else
        {
            GameManager.instrance.lastState = GameState.Login;
            // Restarting DoLoading with lastState as Login makes it take the login branch toward
            // the hall.
            StartCoroutine(DoLoading()); //做为保险 如果 lastState赋值不合理 回到登录界面
        }
    }

    /// <summary>
    /// Takes one instance of the model from the pool, preloads every non-null effect object bound
    /// to its HAnimation clips, then returns the instance to the pool. Models without HAnimation
    /// are only taken and recycled.
    /// </summary>
    void GetBattleEffect(string modelName)
    {

        GameObject model = PoolManager.instrance.GetResource(modelName);   //从资源池抽取1个模型
        HAnimation hAnimation = model.GetComponent<HAnimation>();
        // With no HAnimation component the clip count is 0 and the loop below is skipped.
        int animationCount = null != hAnimation ? hAnimation.animInfoList.Count : 0;
        if (null != hAnimation)
        {
            for (int j = 0; j < animationCount; j++)
            {
                int effectlistcount = hAnimation.animInfoList[j].effectObj.Length; //每个动画绑定的特效数量
                for (int i = 0; i < effectlistcount; i++)
                {
                    GameObject effectObj = hAnimation.animInfoList[j].effectObj[i];
                    if (null != effectObj)
                    {
                        PoolManager.instrance.PreloadResource(effectObj);
                        effectObj = null;
                    }
                }
            }
        }

        // Returned to the pool so the instance taken above stays available for the battle.
        PoolManager.instrance.RecycleResource(model);
        hAnimation = null;
        model = null;
    }

    /// <summary>
    /// Maps a map or scene name to its GameState and jumps there; any name not listed hits the
    /// default and leaves the scene unchanged.
    /// </summary>
    void JumpBattleMap(string strMapName)
    {
        switch (strMapName)
        {
            case "FuBen_ShaMo":
                GameManager.instrance.JumpScene(GameState.FuBen_ShaMo);
                break;
            case "FuBen_HuoShan":
                GameManager.instrance.JumpScene(GameState.FuBen_HuoShan);
                break;
            case "FuBen_ZhaoZe":
                GameManager.instrance.JumpScene(GameState.FuBen_ZhaoZe);
                break;
            case "FuBen_SenLin":
                GameManager.instrance.JumpScene(GameState.FuBen_SenLin);
                break;
            case "FuBen_PingYuan":
                GameManager.instrance.JumpScene(GameState.FuBen_PingYuan);
                break;
            case "FuBen_BingXue":
                GameManager.instrance.JumpScene(GameState.FuBen_BingXue);
                break;
            case "FuBen_HaiDao":
                GameManager.instrance.JumpScene(GameState.FuBen_HaiDao);
                break;
            case "FuBen_HuoShan_FangXing":
                GameManager.instrance.JumpScene(GameState.FuBen_HuoShan_FangXing);
                break;
            case "FuBen_BingXue_FangXing":
                GameManager.instrance.JumpScene(GameState.FuBen_BingXue_FangXing);
                break;
            case "FuBen_HaiDao_FangXing":
                GameManager.instrance.JumpScene(GameState.FuBen_HaiDao_FangXing);
                break;
            case "FuBen_PingYuan_FangXing":
                GameManager.instrance.JumpScene(GameState.FuBen_PingYuan_FangXing);
                break;
            case "FuBen_SenLin_FangXing":
                GameManager.instrance.JumpScene(GameState.FuBen_SenLin_FangXing);
                break;
            case "FuBen_ShaMo_FangXing":
                GameManager.instrance.JumpScene(GameState.FuBen_ShaMo_FangXing);
                break;
            case "FuBen_ZhaoZe_FangXing":
                GameManager.instrance.JumpScene(GameState.FuBen_ZhaoZe_FangXing);
                break;
            case "FuBen_HuoShan_QuXian":
                GameManager.instrance.JumpScene(GameState.FuBen_HuoShan_QuXian);
                break;
            case "FuBen_BingXue_QuXian":
                GameManager.instrance.JumpScene(GameState.FuBen_BingXue_QuXian);
                break;
            case "FuBen_HaiDao_QuXian":
                GameManager.instrance.JumpScene(GameState.FuBen_HaiDao_QuXian);
                break;
            case "FuBen_PingYuan_QuXian":
                GameManager.instrance.JumpScene(GameState.FuBen_PingYuan_QuXian);
                break;
            case "FuBen_SenLin_QuXian":
                GameManager.instrance.JumpScene(GameState.FuBen_SenLin_QuXian);
                break;
            case "FuBen_ShaMo_QuXian":
                GameManager.instrance.JumpScene(GameState.FuBen_ShaMo_QuXian);
                break;
            case "FuBen_ZhaoZe_QuXian":
                GameManager.instrance.JumpScene(GameState.FuBen_ZhaoZe_QuXian);
                break;
            case "FuBen_KuangDong_QuXian":
                GameManager.instrance.JumpScene(GameState.FuBen_KuangDong_QuXian);
                break;
            case "JingYing_DiLao":
                GameManager.instrance.JumpScene(GameState.JingYing_DiLao);
                break;
            case "JingYing_KuangDong":
                GameManager.instrance.JumpScene(GameState.JingYing_KuangDong);
                break;
            case "JingYing_HuanJing":
                GameManager.instrance.JumpScene(GameState.JingYing_HuanJing);
                break;
            case "JingYing_YiJi":
                GameManager.instrance.JumpScene(GameState.JingYing_YiJi);
                break;
            case "JingYing_YouLin":
                GameManager.instrance.JumpScene(GameState.JingYing_YouLin);
                break;
            case "JingYing_ShenDian":
                GameManager.instrance.JumpScene(GameState.JingYing_ShenDian);
                break;
            case "JingYing_BuLuo":
                GameManager.instrance.JumpScene(GameState.JingYing_BuLuo);
                break;
            case "Boss_AbyssExplore":
                GameManager.instrance.JumpScene(GameState.Boss_AbyssExplore);
                break;
            case "juqing01":
                GameManager.instrance.JumpScene(GameState.juqing01);
                break;
            default:
                break;
        }


    }
}
