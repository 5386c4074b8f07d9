/*
 * Drives one mine tile on the mine map. Init takes a GoldMineMess and the income settings, picks
 * the icon from the mine's output template, shows owner, progress or collecting markers depending
 * on who holds the mine and its type, and restarts a once-per-second countdown coroutine. The
 * coroutine decrements the public m_getTime and m_proTime fields in place. It reports them through
 * NotifyManager while SetClick has marked the tile as selected, and asks the server for the mine
 * list again when capture time runs out.
 */
using UnityEngine;
using System.Collections;

public class GoldMineItem : MonoBehaviour {

    [HideInInspector]
    public UISprite m_icon;    //icon
    private UILabel m_time;    //time
    private GameObject m_isMineFlag;
    private GameObject m_protectFlag;
    private GameObject m_collectingFlag;
    private UILabel m_playerName;
    /// <summary>
    /// Remaining capture time in seconds; Init copies it from info and StartCountTime decrements it
    /// each second, so readers see the live value.
    /// </summary>
    public int m_getTime = 0; //rob time
    private bool m_isSelect = false;
    private Transform m_enemy;
    private UISprite monster;
    private UISlider m_expBar;
    private UILabel m_expNum;
    private GameObject addObj;
    private string m_defaultIcon;

    /// <summary>
    /// Remaining protection time in seconds; it counts down to 0 and is then set to -1, so the
    /// flag-hiding step runs only once.
    /// </summary>
    public int m_proTime;
    public GoldMineMess m_info;

    void Awake()
    {
        // Each lookup needs the named child in the tile prefab; the icon's starting sprite name is
        // kept as the fallback for output ids without their own icon.
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_defaultIcon = m_icon.spriteName;
        m_time = transform.FindChild("Time").GetComponent<UILabel>();
        m_isMineFlag = transform.FindChild("IsMine").gameObject;
        m_protectFlag = transform.FindChild("Protect").gameObject;
        m_collectingFlag = transform.FindChild("Collect").gameObject;
        m_enemy = transform.FindChild("enemy");
        m_playerName = transform.FindChild("OwnerName").GetComponent<UILabel>();

        addObj = transform.FindChild("add").gameObject;
        monster = addObj.transform.FindChild("monster").GetComponent<UISprite>();
        m_expBar = addObj.transform.FindChild("exp").GetComponent<UISlider>();
        m_expNum = m_expBar.transform.FindChild("expNum").GetComponent<UILabel>();
    }

    /// <summary>
    /// 加载自身相关的数据
    /// </summary>
    public void Init( GoldMineMess info,int minealIncome,float m_income_permillage)
    {
        m_info = info;
        m_playerName.gameObject.SetActive(false);

        // Output ids 2, 3 and 4 have their own icon; any other id uses the sprite the tile had
        // when it was created.
        T_base_mine_output_Tempate mem = XMLManager.GetMineOutput(info.mineId);
        switch (mem.id)
        {
            case 2:
                m_icon.spriteName = "ming_silver";
                break;
            case 3:
                m_icon.spriteName = "ming_gold";
                break;
            case 4:
                m_icon.spriteName = "ming_diamond";
                break;
            default:
                m_icon.spriteName = m_defaultIcon;
                break;
        }
        m_icon.MakePixelPerfect();
        m_getTime = info.overplusCaptureTime;
        m_proTime = info.overplusGuardTime;
      

        // Stopping by name before any restart keeps one countdown per tile; without it, calling
        // Init again would run two coroutines and drop the counters by two each second.
        StopCoroutine( "StartCountTime");
        m_enemy.gameObject.SetActive(false);

        // The enemy marker appears only when the local player's id equals a positive
        // info.beforeWrestId.
        if (info.beforeWrestId > 0 && GameManager.uInfo.playerId == info.beforeWrestId)
        {
            m_enemy.gameObject.SetActive(true);
        }
        //ming is coled by self
        if (GameManager.uInfo.playerId == info.playerId)
        {
            m_isMineFlag.SetActive(true);
            m_collectingFlag.SetActive(false);
            monster.gameObject.SetActive(false);

            m_playerName.gameObject.SetActive(true);
            m_playerName.text = GameManager.uInfo.name;
            addObj.SetActive(false);
        }
        else//ming is collecting by others
        {
            if (info.mineType == 1)
            {
                addObj.SetActive(true);

                T_base_mine_output_Tempate minec = XMLManager.GetMineOutput(info.mineId);
                int base_time = minec.capture_time;
                // Output cap for the progress bar: capture_time 7200, minealIncome 3600,
                // output_money 500 and permillage 0.5 give 7200/3600=2, then 2*500*0.5=500, so 120
                // collected shows "120/500" and a bar at 0.24.
                int base_output_money = Mathf.CeilToInt(base_time / minealIncome * minec.output_money * m_income_permillage);
                m_expBar.value = (float)info.totalOutput / (float)base_output_money;
                m_expNum.text = info.totalOutput + "/" + base_output_money;
                monster.gameObject.SetActive(true);
                m_collectingFlag.SetActive(false);
            }
            else
            {
                addObj.SetActive(false);
                monster.gameObject.SetActive(false);
                m_collectingFlag.SetActive(true);
            }

            m_isMineFlag.SetActive(false);
        }

        // With no capture time left, the label is hidden and reset to zero and no countdown
        // starts.
        if (m_getTime > 0)
        {
            m_time.gameObject.SetActive(true);
            m_protectFlag.SetActive(m_proTime > 0);
            StartCoroutine("StartCountTime");
        }
        else
        {
            m_time.gameObject.SetActive(false);
            m_protectFlag.SetActive(false);
            m_time.text = MyTool.TimeFormat(0, 3);
            
        }
    }

    /// <summary>
    /// 时间倒计时，倒计时结束，发送请求
    /// </summary>
    IEnumerator StartCountTime()
    {
        // count bounds the loop, and m_getTime is decremented alongside it so other code reading
        // the field sees the seconds left.
        int count = m_getTime;
        while (count > 0)
        {
            m_time.text = MyTool.TimeFormat(count, 3);

            // Only a selected tile broadcasts its timers, once per tick and before the wait.
            if (m_isSelect)
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MineUpdatePlayerTime), m_proTime, m_getTime);
            }

            yield return new WaitForSeconds(1);

            m_protectFlag.SetActive(m_proTime > 0);
            m_getTime--;
            if (m_proTime > 0)
            {
                m_proTime--;
            }
            else if (m_proTime == 0)
            {
                m_proTime = -1;
                m_protectFlag.SetActive(false);
            }
            count--;
        }
        // On expiry, zero is broadcast for both timers and the mine list is requested again
        // through TcpSend.
        m_time.gameObject.SetActive(false);
        m_time.text = MyTool.TimeFormat(0,3);
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MineUpdatePlayerTime), 0, 0);
        TcpSend.ReqGodeMineShow();
    }

    //设置是否点击
    public void SetClick(bool flag)
    {
        // m_isSelect gates the per-second timer event in StartCountTime.
        m_isSelect = flag;
    }
}
