/*
 * Fills one row of the lucky list from an OpenIndianaDataInfo. It looks up the matching draw in
 * UIManager.instance.baseIndianaDataInfoList for the reward and the required count. It shows the
 * winner's name with their share as a percentage, the open time, and, when num is nonzero, a join
 * count on a green background. The detail button passes the stored info on through the
 * Action_CheckLuckyDetail notification.
 */
using UnityEngine;

//幸运榜 奖票列表项目

public class LuckyDeatialItem : MonoBehaviour
{
    UILabel m_ItemInfo;                                                   //获奖物品名
    UILabel m_RewardTips;                                                 //获奖幸运信息
    UILabel m_NeenInfoTime;                                               //需要次数
    UILabel m_OpenTime;                                                   //开奖时间
    GameObject m_DetailBtn;                                               //查看详情
    RewardItemScript m_ItemData;                                          //物品信息
    UISprite m_Bg;                                                        //背景按钮
    UILabel m_JoinTimer;                                                  //参拍次数

    ArenRewardItem m_RewardItem = new ArenRewardItem();
    /// <summary>
    /// Starts as an empty instance so CheckDetail has an object to pass before SetDetailData runs.
    /// After that it holds the last info shown.
    /// </summary>
    OpenIndianaDataInfo m_Info = new OpenIndianaDataInfo();

    private void Awake()
    {
        m_ItemInfo = transform.FindChild("PlayInfo").GetComponent<UILabel>();
        m_RewardTips = transform.FindChild("RewardTips").GetComponent<UILabel>();
        m_NeenInfoTime = transform.FindChild("NendInfoTime").GetComponent<UILabel>();
        m_OpenTime = transform.FindChild("OpenTime").GetComponent<UILabel>();
        m_DetailBtn = transform.FindChild("DetailBtn").gameObject;
        m_Bg = transform.FindChild("bg").GetComponent<UISprite>();
        m_JoinTimer = transform.FindChild("JoinTimer").GetComponent<UILabel>();

        UIEventListener.Get(m_DetailBtn).onClick = CheckDetail;

        m_ItemData = transform.FindChild("UI_ParReItem").GetComponent<RewardItemScript>();
    }

    /// <summary>
    /// 设置展示详情的数据信息
    /// </summary>
    /// <param name="nInfo">N info.</param>
    public void SetDetailData(OpenIndianaDataInfo nInfo)
    {
        m_Info = nInfo;
        int aNeedNumber = 0;
        // Linear search: the first draw whose id equals indianaId supplies the reward id, type and
        // required count, and the loop stops. With no match, the reward object keeps its previous
        // values and the required-count label is left unchanged.
        for (int i = 0; i < UIManager.instance.baseIndianaDataInfoList.Count; i++)
        {
            if (UIManager.instance.baseIndianaDataInfoList[i].id == nInfo.indianaId)
            {
                m_RewardItem.id = UIManager.instance.baseIndianaDataInfoList[i].awardId;
                m_RewardItem.type = (RewardType)UIManager.instance.baseIndianaDataInfoList[i].awardType;
                aNeedNumber = UIManager.instance.baseIndianaDataInfoList[i].needCount;

                m_NeenInfoTime.text = string.Format(XMLManager.GetContentDSTplt(5437), aNeedNumber);
                break;
            }
        }
        m_ItemData.Init(m_RewardItem, false);
        m_ItemInfo.text = m_ItemData.GetItemName();

        string a = "[03FB27]" + nInfo.nickName + "[-]";
        // Share is probability divided by the required count, times 100, so 3 of 200 gives 1.5%.
        // No format string is given, so the digits are whatever float ToString produces.
        string b = "[FEE762]" + (nInfo.probability * 1.0f / aNeedNumber * 1.0f * 100.0f).ToString() + "%" + "[-]";
        m_RewardTips.text = string.Format(XMLManager.GetContentDSTplt(5435), a, b);
        m_OpenTime.text = string.Format(XMLManager.GetContentDSTplt(5436), nInfo.openTime);

        // Rows come from a pool and are reused. Each branch therefore sets both the background
        // sprite and the label's visibility, so a reused row never keeps the look of its previous
        // entry.
        if (nInfo.num != 0)
        {
            m_Bg.spriteName = "greenBotton";
            m_JoinTimer.enabled = true;
            m_JoinTimer.text = string.Format(XMLManager.GetContentDSTplt(5465), nInfo.num);
        }
        else
        {
            m_Bg.spriteName = "orangBotton";
            m_JoinTimer.enabled = false;
        }

    }

    /// <summary>
    /// 查看详情
    /// </summary>
    private void CheckDetail(GameObject obj)
    {
        // Raised with true followed by the info from the last SetDetailData call.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckLuckyDetail), true, m_Info);
        Debug.Log("显示详情信息");
    }
}
