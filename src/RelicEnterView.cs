/*
 * Shows the entry screen for three relic rooms. Each room is gated by a hero star threshold taken
 * from the relicwarHeroStars base config. Awake draws each threshold as stars and wires the clicks
 * once. InitPage then takes the reset time, counts for each room how many owned heroes qualify,
 * darkens rooms that have none and restarts the per-second countdown. ShowRelic checks those
 * counts before asking the server for a room's list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using selvavel.proto.message;

public class RelicEnterView:View
{
    private UILabel m_timeLab;
    private GameObject m_ruleGo;
    private UIScrollView m_ruleScrollView;
    private int m_resetTime=0;
    /// <summary>
    /// Holds one count per room, with index 0 to 2 for rooms 1 to 3; InitPage zeroes and refills it
    /// on every call.
    /// </summary>
    private List<int> m_starHeroNumList = new List<int>() { 0, 0, 0 };
    private T_base_config_Template m_relicStarConfigTemp;
    private List<UITexture> m_relicRoomList = new List<UITexture>();

    private void Awake()
    {
        m_timeLab = transform.FindChild("Panel/Time").GetComponent<UILabel>();
        m_ruleGo = transform.FindChild("Panel/Rule").gameObject;
        m_ruleScrollView = m_ruleGo.transform.FindChild("Panel").GetComponent<UIScrollView>();
        m_relicStarConfigTemp = XMLManager.GetBaseConfigDSTplt("relicwarHeroStars");
        for (int i = 1; i < 4; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                UISprite star = transform.FindChild("Panel/" + i + "/Star/" + j).GetComponent<UISprite>();
                // A threshold v shows (v-1)%5+1 stars using tier sprite (v-1)/5+1; for v=7 that
                // lights stars 0 and 1 with common_star2, and for v=5 it lights all five with
                // common_star1.
                if (j <= (m_relicStarConfigTemp.config_value[i - 1] - 1) % 5)
                {
                    star.enabled = true;
                    star.spriteName = "common_star" + ((m_relicStarConfigTemp.config_value[i - 1] - 1) / 5 + 1);
                }
                else
                {
                    star.enabled = false;
                }
            }
        }

        for (int i = 1; i < 4; i++)
        {
            UITexture icon = transform.FindChild("Panel/" + i + "/Icon").GetComponent<UITexture>();
            m_relicRoomList.Add(icon);

            UIEventListener.Get(icon.gameObject).onClick = ShowRelic;
            UIEventListener.Get(transform.FindChild("Panel/" + i + "/Label").gameObject).onPress = ShowStarLimitTips;
            UIEventListener.Get(transform.FindChild("Panel/" + i + "/Label").gameObject).onDragOut = HideStarLimitTips;

            UIEventListener.Get(transform.FindChild("Panel/RuleBtn").gameObject).onClick = ShowRulePanel;
            UIEventListener.Get(m_ruleGo.transform.FindChild("Close").gameObject).onClick=CloseRulePanel;
        }
    }

    public override void InitPage(params object[] args)
    {
        // args[0] must be a boxed long; unboxing it straight to int would throw, so the cast is
        // done in two steps.
        long rt = (long)args[0];
        m_resetTime = (int)rt;
        m_timeLab.text = MyTool.TimeFormat(m_resetTime,3);

        int i;
        int count = m_starHeroNumList.Count;
        for (i = 0; i < count; i++)
        {
            m_starHeroNumList[i] = 0;
        }
        // A hero counts toward the first room whose threshold it does not exceed and every room
        // after it; with thresholds 5, 10 and 15, an 8-star hero adds to rooms 2 and 3, and a
        // 16-star hero adds to none.
        foreach (var item in GameManager.heroDic.Values)
        {
            if (item.star <= m_relicStarConfigTemp.config_value[0])
            {
                for (int j = 0; j < count; j++)
                {
                    m_starHeroNumList[j]++;
                }
            }
            else if (item.star <= m_relicStarConfigTemp.config_value[1])
            {
                for (int j = 1; j < count; j++)
                {
                    m_starHeroNumList[j]++;
                }
            }
            else if (item.star <= m_relicStarConfigTemp.config_value[2])
            {
                for (int j = 2; j < count; j++)
                {
                    m_starHeroNumList[j]++;
                }
            }
        }
        count = m_relicRoomList.Count;
        for (i = 0; i < count; i++)
        {
            m_relicRoomList[i].color = m_starHeroNumList[i] > 0 ? Color.white : Color.black;
        }

        // Stopping by name before starting keeps a single countdown, since a second running copy
        // would also decrement m_resetTime each second.
        StopCoroutine("StartCount");
        StartCoroutine("StartCount");
    }

    private void ShowRelic(GameObject obj)
    {
        // The parent object's name is the room number 1 to 3, the same names Awake built its paths
        // from.
        int index = int.Parse(obj.transform.parent.name);
        if (m_starHeroNumList[index - 1] <= 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1496));
            return;
        }
        int contentId = index == 1 ? 1474 : 1490;

        int relicId = index == 1 ? 1001 : (index == 2 ? 2001 : 3001);
        int level = 0;
        // Without a relic template, the level shown in the prompt stays 0.
        if (XMLManager.baseRelic.HasTemplate(relicId))
        {
            level = XMLManager.GetBaseRelic(relicId).level;
        }
        UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(contentId),level), () =>
        {
            TcpSend.ReqRelicwarList(index);
        }, string.Empty, string.Empty, string.Empty, true, null);
    }

    private void ShowStarLimitTips(GameObject obj, bool press)
    {
        if (press)
        {
            UIManager.instance.ShowMsgTips(string.Format(XMLManager.GetContentDSTplt(1491), XMLManager.GetBaseConfigDSTplt("relicwarHeroStars").config_value[int.Parse(obj.transform.parent.name) - 1]), "UI_SingMsgTipsPanel");
        }
        else
        {
            // Releasing hides the tip, and dragging off the label hides it too through onDragOut.
            HideStarLimitTips(null);
        }
    }

    private void HideStarLimitTips(GameObject obj)
    {
        if (null != UIManager.msgTipsObj)
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    private void ShowRulePanel(GameObject go)
    {
        m_ruleGo.SetActive(true);
        m_ruleScrollView.ResetPosition();
    }
    private void CloseRulePanel(GameObject go)
    {
        m_ruleGo.SetActive(false);
    }

    IEnumerator StartCount()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            // Once the time reaches zero or below, the label is pinned to zero and the loop ends,
            // so a negative time is never shown.
            m_resetTime--;
            if (m_resetTime > 0)
            {
                m_timeLab.text = MyTool.TimeFormat(m_resetTime, 3);
            }
            else
            {
                m_timeLab.text = MyTool.TimeFormat(0, 3);
                break;
            }
        }
    }
}
