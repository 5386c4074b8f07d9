/*
 * Draws one relic war node on a draggable map and reports taps on it. SetInfo hands the map camera
 * and bounds to the MapSectionOnDrag on the node's collider, then calls SetInfoMsg. SetInfoMsg
 * fills in the name, health or timer, occupier tips and markers according to the node type. It
 * also stores the remaining occupy and protect seconds in public fields that SetTime redraws from.
 * PressRelic and ClickRelic share m_dragFlag so that dragging the map across a node does not count
 * as a tap.
 */
using UnityEngine;
using selvavel.proto.message;

public class RelicMsgItem: MonoBehaviour
{
    private UISlider m_slider;
    private UISprite m_sliderForeBg;
    private UILabel m_relicNameLab;
    private UILabel m_playerTips;
    private UISprite m_defenceIcon;
    private UILabel m_timeLab;
    private UISprite m_selfFlag;
    private UILabel m_gangNameLab;

    /// <summary>
    /// The last node message shown; ClickRelic sends it with the event.
    /// </summary>
    public RelicwarNodeSimpleInfoMsg m_relicInfo;
    /// <summary>
    /// Seconds left, computed in SetInfoMsg against the player's current system time; SetTime only
    /// redraws these values and never recomputes them.
    /// </summary>
    public int m_occupyTime;
    public int m_protectTime;

    private BoxCollider m_boxCollider;
    private float m_lastPosY;
    private bool m_dragFlag;

    private GameObject m_ownEffect;

    private void Awake()
    {
        m_slider=transform.FindChild("Slider").GetComponent<UISlider>();
        m_sliderForeBg=m_slider.transform.FindChild("ForeBg").GetComponent<UISprite>();
        m_relicNameLab=transform.FindChild("RelicName").GetComponent<UILabel>();
        m_playerTips=transform.FindChild("Tips").GetComponent<UILabel>();
        m_defenceIcon=transform.FindChild("DefenceIcon").GetComponent<UISprite>();
        m_timeLab=transform.FindChild("Time").GetComponent<UILabel>();
        m_selfFlag = transform.FindChild("SelfFlag").GetComponent<UISprite>();
        m_boxCollider = transform.FindChild("BoxCollider").GetComponent<BoxCollider>();
        m_gangNameLab = transform.FindChild("GangName").GetComponent<UILabel>();

        UIEventListener.Get(m_boxCollider.gameObject).onClick = ClickRelic;
        UIEventListener.Get(m_boxCollider.gameObject).onPress = PressRelic;
    }

    public void SetInfo(RelicwarNodeSimpleInfoMsg info,GameObject camera_obj,Vector3 min_vt,Vector3 max_vt,Transform effect_parent)
    {
        m_boxCollider.GetComponent<MapSectionOnDrag>().mapObj = camera_obj;
        m_boxCollider.GetComponent<MapSectionOnDrag>().SetInfo(min_vt, max_vt);
        SetInfoMsg(info, effect_parent);
    }

    public void SetTime()
    {
        m_timeLab.text = MyTool.TimeFormat(m_occupyTime,3);
        // The shield icon is shown only while protection time remains.
        m_defenceIcon.enabled = m_protectTime>0;
    }

    private void ClickRelic(GameObject obj)
    {
        // m_dragFlag comes from the latest press and release, so a tap is ignored only when that
        // release moved more than 30 from the press.
        if (m_dragFlag)
        {
            return;
        }
        // The event name is the enum member's name as a string, and the node message is passed as
        // the only argument.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), (FunctionAction.Action_RelicShowEmptyRelic)), new object[] { m_relicInfo });
    }

    private void PressRelic(GameObject obj,bool press)
    {
        if (press)
        {
            // Every new press clears the flag and records the starting height.
            m_dragFlag=false;
            m_lastPosY = UICamera.lastTouchPosition.y;
        }
        else
        {
            // Only vertical movement is measured, judged by the touch position's y
            // between press and release.
            if (Mathf.Abs(UICamera.lastTouchPosition.y - m_lastPosY) > 30)
            {
                // For example, pressing at y 200 and releasing at y 240 moves 40, so the gesture
                // counts as a drag.
                m_dragFlag = true;
            }
        }
    }

    public void SetInfoMsg(RelicwarNodeSimpleInfoMsg info,Transform effect_parent)
    {
        // The gang label starts hidden and is shown again only for a player node held by someone
        // else.
        m_gangNameLab.enabled = false;
        m_relicInfo = info;
        T_base_relicwar_Template relicInfo = XMLManager.GetBaseRelic(info.relicwarId);
        m_relicNameLab.text = relicInfo.name + " LV" + relicInfo.level;
        // The pooled effect from a previous call is returned first, so redrawing the same node
        // does not stack effects.
        if (null != m_ownEffect)
        {
            PoolManager.instrance.RecycleResource(m_ownEffect, false);
            m_ownEffect = null;
        }
        switch (info.type)
        {
            case 0://NPC
                m_defenceIcon.enabled = false;
                m_playerTips.text = string.Empty;
                m_selfFlag.enabled = false;
                m_sliderForeBg.enabled = true;
                m_sliderForeBg.spriteName = "remanetWar_slider_red";
                T_base_instance_monster_Template monster = XMLManager.GetInstanceMonster(relicInfo.monster_id);
                int num = monster.monster_info.Count;
                // Health is measured against the initial life of the last monster in the last
                // group of the relic's monster list.
                float ratio = info.life / XMLManager.GetMonsterTplt(monster.monster_info[num - 1][monster.monster_info[num - 1].Count - 1]).init_life;
                
                m_slider.value = ratio;
                // The bar is kept at a minimum of 0.01, so a nearly dead NPC still shows 1% rather
                // than 0%; a value of 0.234 is rounded up and shown as 24%.
                if (m_slider.value < 0.01f)
                {
                    m_slider.value = 0.01f;
                }
                m_timeLab.text = Mathf.CeilToInt(m_slider.value * 100) + "%";
                break;
            case 1://MILITIA
                m_defenceIcon.enabled = false;
                m_playerTips.text = string.Empty;
                m_selfFlag.enabled = false;
                m_sliderForeBg.enabled = false;
                m_slider.value = 0;
                ComTool.SetLabel(m_timeLab, 1443);
                break;
            case 2://PLAYER
                // Both values are seconds left until the server-side end times, and they become
                // zero or negative once those times pass.
                m_occupyTime= (int)(info.occupyOverTime - GameManager.uInfo.sysCurrentTime);
                m_protectTime= (int)(info.protectOverTime - GameManager.uInfo.sysCurrentTime);
                m_defenceIcon.enabled = m_protectTime > 0;
                m_sliderForeBg.enabled = true;
                if (info.occupyPlayerId == GameManager.uInfo.playerId)
                {
                    ComTool.SetLabel(m_playerTips, 1444);
                    m_playerTips.color = Color.green;
                    m_selfFlag.enabled=true;
                    m_sliderForeBg.spriteName = "remanetWar_slider_green";
                    // Only the local player's own node gets the Fx_YJZZ effect, placed under
                    // effect_parent on the Plane layer and kept in m_ownEffect so it can be
                    // recycled later.
                    m_ownEffect = PoolManager.instrance.GetResource("Fx_YJZZ", effect_parent, LayerMask.NameToLayer("Plane"));
                }
                else
                {
                    ComTool.SetReplaceLabel(m_playerTips, 1445, info.occupyName);
                    m_playerTips.color = Color.white;
                    m_selfFlag.enabled=false;
                    m_sliderForeBg.spriteName = "remanetWar_slider_yellow";
                }

                if (m_occupyTime > 0)
                {
                    m_timeLab.text = MyTool.TimeFormat(m_occupyTime,3);
                    m_slider.value = 1;
                }
                else
                {
                    m_slider.value = 1;
                }

                // The gang name is left hidden on the player's own nodes even when it is set.
                if (!string.IsNullOrEmpty(info.gangName)&&info.occupyPlayerId!=GameManager.uInfo.playerId)
                {
                    m_gangNameLab.enabled = true;
                    m_gangNameLab.text = XMLManager.GetContentDSTplt(1416) + " : " + info.gangName;
                }

                break;
        }
    }
    
}
