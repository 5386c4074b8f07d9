/*
 * Shows one monster of a team instance moving toward a fixed end point, with a frame animation, an
 * HP bar, a countdown and the flags of the players who joined it. init loads the direction's frame
 * textures, aims the TweenPosition at an endPos slot, starts the StartCountTime coroutine and
 * draws the flags; refresh updates only the data, the HP bar and the flags. Update steps both
 * frame arrays while mActive is true. When the countdown ends, the item hides itself and sends
 * ReqTeamRoomEnter once, guarded by GameManager.canSendMsg. Clicking the monster picture sends a
 * battle request for its ids.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeamMonsterItem : MonoBehaviour 
{
    private UILabel m_time;
    private UISlider mSlider;
    private long leftTime;
    private UITexture monsterPic;
    private UITexture effectPic;

    private List<UISprite> flagList = new List<UISprite>();
    private List<GameObject> circleList = new List<GameObject>();
    private UITable m_FlagObj;

    [HideInInspector]
    public int mUid;
    [HideInInspector]
    public int mid;
    //FPS的计算 
    float m_Delta = 0;
    float m_runDelta = 0;
    //图片数组帧的当前位置 
    int m_Index = 0;
    int m_runIndex = 0;

    [HideInInspector]
    public List<int> playerList = new List<int>();

    private bool mActive = true;
    //动画帧数 
    int TextureCount = 6;
    int runCount = 12;
    //每秒帧数控制 
    public int FPS = 5;
    public int runFPS = 5;

    private List<Texture> Textures = new List<Texture>();
    private List<Texture> runTextures = new List<Texture>();

    private TweenPosition m_tPos;

    private T_base_team_monster_Template teamMonster;
    private T_base_instance_monster_Template insMonster;
    private T_base_monster_Template monster;

    /// <summary>
    /// Indexed by the direct argument 0 to 3; the frame number k is appended, so the paths end in
    /// e.g. "/n_00000" through "/n_00005".
    /// </summary>
    private string[] directList = {
                                      "/n_0000",//向北<br />
                                      "/w_0000",//向西<br />
                                      "/s_0000",//向南<br />
                                      "/e_0000",//向东<br />
                                      };
    private string[] flagName = { "hammer", "doubleSswords", "staff", "axe", "broadsword" };

    /// <summary>
    /// Rows are the four directions, as in directList, and columns are three slots; init reads
    /// endPos[direct, index], so index must be 0 to 2.
    /// </summary>
    private Vector3[,] endPos = new Vector3[4, 3]
    {
            {new Vector3(482,-329,0), new Vector3(573,-297,0), new Vector3(635,-249,0)},
            {new Vector3(381,-637,0), new Vector3(491,-693,0), new Vector3(583,-754,0)},
            {new Vector3(1160,-791,0), new Vector3(1295,-712,0), new Vector3(1409,-598,0)},
            {new Vector3(1109,-184,0), new Vector3(1256,-258,0), new Vector3(1363,-334,0)}
    };

    private void Awake()
    {
        m_time = transform.FindChild("Time").GetComponent<UILabel>();
        mSlider = transform.FindChild("HPSlider").GetComponent<UISlider>();
        monsterPic = transform.FindChild("Texture").GetComponent<UITexture>();
        effectPic = transform.FindChild("RunEffect").GetComponent<UITexture>();
        m_tPos = transform.GetComponent<TweenPosition>();
        m_FlagObj = transform.FindChild("FlagObj").GetComponent<UITable>();
        // Finds Circle1 to Circle4, so at most four joined players can be shown; flagList[i] is
        // the Flag sprite inside circleList[i].
        for (int i = 1; i < 5; i++)
        {
            GameObject cir = m_FlagObj.transform.FindChild("Circle" + i).gameObject;
            circleList.Add(cir);
            flagList.Add(cir.transform.FindChild("Flag").GetComponent<UISprite>());
        }
        UIEventListener.Get(monsterPic.gameObject).onClick = fight;
    }

    private void OnEnable()
    {
        // leftTime is reset on each enable; init or refresh sets the real value.
        leftTime = -1;
    }

    /// <summary>
    /// Each loaded frame is unloaded when the item is disabled, including the self-disable when the
    /// countdown ends or setEnd runs.
    /// </summary>
    private void OnDisable()
    {
        foreach (Texture t in Textures)
        {
            Resources.UnloadAsset(t);
        }
        foreach (Texture t in runTextures)
        {
            Resources.UnloadAsset(t);
        }

        Textures.Clear();
        runTextures.Clear();
    }

    public void init(TeamMonsterInfo info, Vector3 pos, int direct, int index)
    {
        // State 0 is the only case that loads and starts the monster; any other state goes to
        // setEnd.
        if (info.state == 0)
        {
            Textures.Clear();
            runTextures.Clear();
            mActive = false;
            // The coroutine is started with a string name, so it must be stopped by the same name;
            // this ends a countdown left from an earlier init.
            StopCoroutine("StartCountTime");
            this.playerList = info.joinPlayers;
            teamMonster = XMLManager.GetTeamMonster(info.mId);
            insMonster = XMLManager.GetInstanceMonster(teamMonster.monster_id);
            monster = XMLManager.GetMonsterTplt(insMonster.monster_info[0][0]);
            for (int k = 0; k < TextureCount; k++)
            {
                Textures.Add(Resources.Load("NewUI/TeamIns/anim/" + teamMonster.pic + directList[direct] + k) as Texture2D);
             }
            for (int k = 0; k < runCount; k++)
            {
                runTextures.Add(Resources.Load("NewUI/TeamIns/anim/RunEffect" + directList[direct] + k) as Texture2D);
              }
            gameObject.SetActive(true);
            // The tween is rewound before from, to and duration are replaced and it is played
            // again.
            m_tPos.ResetToBeginning();
            //实际结束位置距离
            float differ = Vector3.Distance(pos, endPos[direct, index]);
            //根据600pixel/s算出理论上需要的时间
            float timeDiffer = differ / 600;
            //算出实际时间在理论时间所占的比值
            float real = timeDiffer * info.runTime;
            //判断下实际时间是否小于理论时间
            if (real < differ)//实际时间小的化重新确定起始位置
            {
                //求同轴的Y值差
                float yDiffer = Mathf.Abs(pos.y - endPos[direct, index].y);
                //根据同轴的比值算出对应X值差
                float xDiffer = yDiffer * real / differ;
                //根据勾股定理算出理论的X值差
                float tmpX = Mathf.Sqrt(real * real - xDiffer * xDiffer);
                //起始Y值在终点的上边还是下边
                float tmpY;
                // For directions 0 and 3 the recomputed start is placed above the end point, for 1
                // and 2 below it.
                if (direct == 0 || direct == 3)
                    tmpY = xDiffer + endPos[direct, index].y;
                else
                    tmpY = endPos[direct, index].y - xDiffer;
                //起始X值在终点的右边还是左边
                float tmpX2;
                // For directions 0 and 1 the start lies to the left of the end point, for 2 and 3
                // to the right.
                if (direct == 0 || direct == 1)
                    tmpX2 = endPos[direct, index].x - tmpX;
                else
                    tmpX2 = tmpX + endPos[direct, index].x;
                //确定起点
                m_tPos.from = new Vector3(tmpX2, tmpY, 0);
            }
            else//实际时间大于理论时间则使用原有坐标
            {
                // Example: a distance of 600 and a runTime of 10 give timeDiffer 1 and real 10,
                // which is less than 600, so that case takes the recomputed start instead of this
                // one.
                m_tPos.from = pos;
            }
            m_tPos.to = endPos[direct, index];
            m_tPos.duration = info.runTime;
            m_tPos.Play();
            this.mUid = info.mUid;
            this.mid = info.mId;
            this.leftTime = info.runTime;
            this.mSlider.value = info.life / monster.init_life;

            mActive = true;
            // The coroutine copies leftTime when it starts, so leftTime must be set before this
            // call.
            StartCoroutine("StartCountTime");
            setPlayerFlag();
        }
        else//怪物已死亡
        {
            setEnd();
        }
    }

    /// <summary>
    /// The countdown keeps its own copy, so setting leftTime here does not change the time shown;
    /// the tween and the textures are not touched either.
    /// </summary>
    public void refresh(TeamMonsterInfo info)
    {
        this.playerList = info.joinPlayers;
        this.mUid = info.mUid;
        this.mid = info.mId;
        this.leftTime = info.runTime;
        this.mSlider.value = info.life / monster.init_life;
        setPlayerFlag();
    }

    private void setPlayerFlag()
    {
        // Each playerList value indexes flagName, so it must be 0 to 4, and the list may hold at
        // most four entries, one per circle; circles past the count are hidden.
        int njoin = playerList.Count;
        for (int i = 0; i < njoin; i++)
        {
            flagList[i].spriteName = flagName[playerList[i]];
            circleList[i].SetActive(true);
        }
        for (int i = njoin; i < circleList.Count; i++)
        {
            circleList[i].SetActive(false);
        }
        // Asks the UITable to lay out its children again, because circles may have been shown or
        // hidden.
        m_FlagObj.repositionNow = true;
    }

    private void fight(GameObject obj)
    {
        // The ids are stored in GameManager before ReqTeamBattle, which takes no arguments.
        GameManager.attactMonsterId = mid;
        GameManager.attactMonsterUId = mUid;
        TcpSend.ReqTeamBattle();
    }

    private void Update()
    {
        if (mActive && TextureCount > 1 && Application.isPlaying && FPS > 0)
        {
            //计算间隔调用的数值差，当时间間隔足够使FPS小于1的时候才切换图片，保证时间的间隔问题 
            m_Delta += RealTime.deltaTime;
            float rate = 1 / (float)FPS;
            // Example: with FPS 5 the rate is 0.2 s; once the accumulated time passes that, one
            // frame advances and 0.2 is subtracted, so the leftover time carries into the next
            // frame.
            if (rate < m_Delta)
            {
                m_Delta = (rate > 0) ? m_Delta - rate : 0;
                // Wraps the index, so with TextureCount 6 the frames run 0 to 5 and then restart
                // at 0.
                if (++m_Index >= TextureCount)
                    m_Index = 0;
                if (mActive)
                {
                    monsterPic.mainTexture = Textures[m_Index];
                }
            }
        }

        if (mActive && runCount > 1 && Application.isPlaying && runFPS > 0)
        {
            //计算间隔调用的数值差，当时间間隔足够使FPS小于1的时候才切换图片，保证时间的间隔问题 
            m_runDelta += RealTime.deltaTime;
            float rate = 1 / (float)runFPS;
            if (rate < m_runDelta)
            {
                m_runDelta = (rate > 0) ? m_runDelta - rate : 0;
                if (++m_runIndex >= runCount)
                    m_runIndex = 0;
                if (mActive)
                {
                    effectPic.mainTexture = runTextures[m_runIndex];
                }
            }
        }
    }

    public void setEnd() 
    {
        // Acts only while active, so repeated calls are ignored; StopAllCoroutines also stops the
        // countdown, so no settlement request is sent from this item.
        if (this.gameObject.activeSelf)
        {
            this.StopAllCoroutines();
            this.gameObject.SetActive(false);
            mActive = false;
        }
    }

    IEnumerator StartCountTime()
    {
        // Counts down a local copy once per second until it reaches zero; a leftTime of 0 or less
        // skips the loop at once.
        long a = leftTime;
        while (a > 0)
        {
            string temp = MyTool.GetSystemTime(a, 3);
            // Drops the first four characters and the last one of the formatted time string.
            m_time.text = temp.Substring(4, temp.Length - 5);
            yield return new WaitForSeconds(1);
            a--;
        }
        gameObject.SetActive(false);
        // The flag is cleared before sending, so of all items whose countdown ends, only the first
        // sends ReqTeamRoomEnter until the flag is set again.
        if (GameManager.canSendMsg)
        {
            GameManager.canSendMsg = false;
            Debug.Log("时间到了，发送结算");
            TcpSend.ReqTeamRoomEnter();
        }
    }

}
