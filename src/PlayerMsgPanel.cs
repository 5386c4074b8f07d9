/*
 * Shows another player's profile from a resShowInfoMsg: a player header, three hero tabs, army and
 * talent-skill slots, and an attribute page or an equipment page for the selected hero. Awake
 * binds fixed child paths and wires the handlers. SetInfo stores the message in m_info, fills
 * slots by their position fields, then selects the lowest-positioned hero through DoChangeHeroTag,
 * which redraws the hero details. Press handlers read ids kept in GameObject names, or look back
 * into m_info, to open tooltips; release or drag-out hides them. OnDisable clears slots, selection
 * and page so the panel can be filled again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using selvavel.proto.message;

public class PlayerMsgPanel : MonoBehaviour
{
    private UILabel m_playerName;
    private UILabel m_playerLevel;
    private UILabel m_playerVIP;
    private UILabel m_playerPower;

    private UILabel m_heroName;
    private UILabel m_heroLv;
    private UISprite m_changeBtn;
    private UILabel m_heroPower;
    /// <summary>
    /// Five star sprites, filled by UIManager.SetStar from the selected hero's star value.
    /// </summary>
    private UISprite[] m_heroStars = new UISprite[5];
    private Transform m_heroModelParent;
    private GameObject m_heroModel;
    private GameObject m_heroAttrGo;
    private UISprite m_heroHaloIcon;
    private UISprite m_heroHaloQuality;
    private List<UILabel> m_heroAttrList = new List<UILabel>();
    private List<UISprite> m_heroSkillList = new List<UISprite>();
    private GameObject m_heroEquipGo;
    private UISprite m_godEquipIcon;
    private UISprite m_godEquipQuality;
    private List<UISprite> m_equipIconList = new List<UISprite>();
    private List<UISprite> m_equipQualityList = new List<UISprite>();
    private List<UILabel> m_equipStrLvList = new List<UILabel>();
    /// <summary>
    /// Per equipment slot, the three stone sprites of that slot, in the same order as
    /// m_equipIconList.
    /// </summary>
    private List<List<UISprite>> m_equipStoneList = new List<List<UISprite>>();

    private List<PlayerMsgArmyItem> m_armyMsgItemList = new List<PlayerMsgArmyItem>();

    private List<PlayerMsgTalentSkillItem> m_skillMsgItemList = new List<PlayerMsgTalentSkillItem>();//天赋技能

    private List<PlayerMsgHeroItem> m_heroMsgItemList = new List<PlayerMsgHeroItem>();
    /// <summary>
    /// Currently highlighted hero tab; DoChangeHeroTag compares against it, and the equipment
    /// handlers use its position.
    /// </summary>
    private PlayerMsgHeroItem m_selectHeroItem;

    /// <summary>
    /// Last message passed to SetInfo; the equipment, god-equipment and army handlers search it, so
    /// SetInfo must run before those slots are pressed.
    /// </summary>
    private resShowInfoMsg m_info;

    void Awake()
    {
        // Every lookup uses a fixed child path, so the prefab hierarchy must keep these names.
        m_playerName = transform.FindChild("Panel/Top/PlayerName").GetComponent<UILabel>();
        m_playerLevel = transform.FindChild("Panel/Top/Level").GetComponent<UILabel>();
        m_playerVIP = transform.FindChild("Panel/Top/Vip").GetComponent<UILabel>();
        m_playerPower = transform.FindChild("Panel/Top/Power").GetComponent<UILabel>();
        // Hero tabs are named 0 to 2, the same values as a hero's position in SetInfo; clicking a
        // tab's Icon reaches DoChangeHeroTag, which takes the tab from the Icon's parent.
        for (int i = 0; i < 3; ++i)
        {
            m_heroMsgItemList.Add(transform.FindChild("Panel/HeroTag/Grid/" + i).GetComponent<PlayerMsgHeroItem>());
            UIEventListener.Get(m_heroMsgItemList[i].transform.FindChild("Icon").gameObject).onClick = DoChangeHeroTag;
        }

        m_heroName = transform.FindChild("Panel/HeroModel/HeroName").GetComponent<UILabel>();
        m_heroLv = transform.FindChild("Panel/HeroModel/HeroLv").GetComponent<UILabel>();
        m_changeBtn = transform.FindChild("Panel/HeroModel/ChangeBtn").GetComponent<UISprite>();
        m_heroPower = transform.FindChild("Panel/HeroModel/Power").GetComponent<UILabel>();
        m_heroModelParent = transform.FindChild("Panel/HeroModel/Model");
        for (int i = 0; i < 5; ++i)
        {
            m_heroStars[i] = transform.FindChild("Panel/HeroModel/Stars/" + i).GetComponent<UISprite>();
        }

        m_heroAttrGo = transform.FindChild("Panel/HeroAttr").gameObject;
        m_heroHaloIcon = m_heroAttrGo.transform.FindChild("Halo/Icon").GetComponent<UISprite>();
        m_heroHaloQuality = m_heroAttrGo.transform.FindChild("Halo/Quality").GetComponent<UISprite>();
        // Tooltip pattern used throughout: press shows, release hides, and onDragOut also hides so
        // sliding off a held icon does not leave the tip up.
        UIEventListener.Get(m_heroHaloIcon.gameObject).onPress = DoShowHaloMsg;
        UIEventListener.Get(m_heroHaloIcon.gameObject).onDragOut = DoHideMsg;
        for (int i = 0; i < 4; ++i)
        {
            m_heroAttrList.Add(m_heroAttrGo.transform.FindChild("BaseAttr/Grid/" + i).GetComponent<UILabel>());
        }
        // Two hero skill icons; DoChangeHeroTag writes the skill id into each GameObject's name,
        // which DoShowMsg parses on press.
        for (int i = 0; i < 2; ++i)
        {
            GameObject go = m_heroAttrGo.transform.FindChild("Skill/Grid/" + i).gameObject;
            m_heroSkillList.Add(go.GetComponent<UISprite>());
            UIEventListener.Get(go).onPress = DoShowMsg;
            UIEventListener.Get(go).onDragOut = DoHideMsg;
        }

        m_heroEquipGo = transform.FindChild("Panel/HeroEquip").gameObject;
        m_godEquipIcon = m_heroEquipGo.transform.FindChild("GodEquip").GetComponent<UISprite>();
        m_godEquipQuality = m_godEquipIcon.transform.FindChild("Quality").GetComponent<UISprite>();
        UIEventListener.Get(m_godEquipIcon.gameObject).onPress = DoShowGodEquipMsg;
        UIEventListener.Get(m_godEquipIcon.gameObject).onDragOut = DoHideMsg;
        // Slots are named "Equip/1" to "Equip/6", so list index i holds equipment type i+1 and
        // DoShowEquipMsg parses the slot name as that type. Each slot also caches its quality
        // frame, strengthen label and three stone sprites.
        for (int i = 0; i < 6; ++i)
        {
            GameObject go = m_heroEquipGo.transform.FindChild("Equip/" + (i + 1)).gameObject;
            m_equipIconList.Add(go.GetComponent<UISprite>());
            m_equipQualityList.Add(m_equipIconList[i].transform.FindChild("Quality").GetComponent<UISprite>());
            m_equipStrLvList.Add(m_equipIconList[i].transform.FindChild("StrengthenLv").GetComponent<UILabel>());
            List<UISprite> tmpList = new List<UISprite>();
            for (int j = 0; j < 3; ++j)
            {
                tmpList.Add(m_equipIconList[i].transform.FindChild("Stone/Stone" + j).GetComponent<UISprite>());
            }
            m_equipStoneList.Add(tmpList);
            tmpList = null;
            UIEventListener.Get(go).onPress = DoShowEquipMsg;
            UIEventListener.Get(go).onDragOut = DoHideMsg;
        }

        // Army Icons lead to DoShowArmyMsg, which parses the Icon's parent name (0 to 2) as the
        // army position.
        for (int i = 0; i < 3; ++i)
        {
            GameObject go = transform.FindChild("Panel/Army/Grid/" + i).gameObject;
            m_armyMsgItemList.Add(go.GetComponent<PlayerMsgArmyItem>());
            UIEventListener.Get(go.transform.FindChild("Icon").gameObject).onPress = DoShowArmyMsg;
            UIEventListener.Get(go.transform.FindChild("Icon").gameObject).onDragOut = DoHideMsg;
        }

        // Talent icons share DoShowMsg with hero skills because PlayerMsgTalentSkillItem also
        // stores the skill id in its icon's name.
        for (int i = 0; i < 3; ++i)
        {
            GameObject go = transform.FindChild("Panel/TalentSkill/Grid/" + i).gameObject;
            m_skillMsgItemList.Add(go.GetComponent<PlayerMsgTalentSkillItem>());
            UIEventListener.Get(go.transform.FindChild("Icon").gameObject).onPress = DoShowMsg;
            UIEventListener.Get(go.transform.FindChild("Icon").gameObject).onDragOut = DoHideMsg;
        }

        UIEventListener.Get(transform.FindChild("Panel/CloseBtn").gameObject).onClick = ClosePanel;
        UIEventListener.Get(m_changeBtn.gameObject).onClick = DoChangeEquipAndAttr;
    }

    void OnDisable()
    {
        // Clearing the selection matters: DoChangeHeroTag returns early for the already-selected
        // tab, so a stale selection would skip the redraw when SetInfo selects that tab again.
        ResetAllMsg();
        // Next opening starts on the attribute page.
        ChangePanel(0);
        if (null != m_selectHeroItem)
        {
            m_selectHeroItem.SELECT = false;
            m_selectHeroItem = null;
        }
    }

    public void SetInfo(resShowInfoMsg info)
    {
        m_info = info;
        m_playerName.text = info.playerName;
        m_playerLevel.text = "Lv " + info.playerLv;
        m_playerVIP.text = info.playerVip.ToString();
        m_playerPower.text = info.playerPower.ToString();

        // Starts at 3, one past the last tab index, so the smallest hero position seen is the tab
        // selected at the end: heroes at positions 2 and 1 give 1.
        int firstPosition = 3;

        int len = info.heros.Count;
        for (int i = 0; i < len; ++i)
        {
            int pos = info.heros[i].position;
            // Hero positions index the tab list directly, 0-based.
            m_heroMsgItemList[pos].SetInfo(info.heros[i]);
            if (pos < firstPosition)
            {
                firstPosition = pos;
            }
        }

        len = info.armys.Count;
        for (int i = 0; i < len; ++i)
        {
            m_armyMsgItemList[info.armys[i].position].SetInfo(info.armys[i]);
        }

        len = info.otcSkills.Count;
        for (int i = 0; i < len; ++i)
        {
            // Talent positions are 1-based: position 1 fills slot 0.
            m_skillMsgItemList[info.otcSkills[i].position - 1].SetInfo(info.otcSkills[i]);
        }

        // Selects through the tab's Icon object just as a click would, which fills the hero detail
        // areas.
        DoChangeHeroTag(m_heroMsgItemList[firstPosition].transform.FindChild("Icon").gameObject);

    }

    private void ClosePanel(GameObject go)
    {
        PoolManager.instrance.RecycleResource(gameObject);
    }

    private void DoChangeHeroTag(GameObject go)
    {
        PlayerMsgHeroItem item = go.transform.parent.GetComponent<PlayerMsgHeroItem>();
        // Re-selecting the current tab redraws nothing.
        if (m_selectHeroItem == item)
        {
            return;
        }
        if (null != m_selectHeroItem)
        {
            m_selectHeroItem.SELECT = false;
            m_selectHeroItem = null;
        }
        m_selectHeroItem = item;
        m_selectHeroItem.SELECT = true;
        if (null != item)
        {
            // The previous model is returned to the pool before a new one is taken from the hero
            // template's model_pic, parented under the model holder on the UI layer.
            if (null != m_heroModel)
            {
                PoolManager.instrance.RecycleResource(m_heroModel);
                m_heroModel = null;
            }
            T_base_hero_Template heroTplt = XMLManager.GetHeroTplt(item.m_heroInfo.heroId);
            m_heroModel = PoolManager.instrance.GetResource(heroTplt.model_pic, m_heroModelParent, LayerMask.NameToLayer("UI"));
            // SetOwnSwitch is called first with false and then with true, each time with the
            // holder's x scale truncated to int.
            m_heroModel.GetComponent<SpinWithMouse1>().SetOwnSwitch((int)m_heroModelParent.transform.localScale.x, false);
            m_heroModel.GetComponent<SpinWithMouse1>().SetOwnSwitch((int)m_heroModelParent.transform.localScale.x, true);

            m_heroName.text = heroTplt.name;
            m_heroName.color = UIManager.instance.getHeroColor(item.m_heroInfo.quality);
            m_heroLv.text = "Lv " + item.m_heroInfo.level;
            m_heroPower.text = item.m_heroInfo.combatPower.ToString();
            UIManager.instance.SetStar(m_heroStars, item.m_heroInfo.star);

            m_heroAttrList[0].text = item.m_heroInfo.life.ToString();//生命
            // defAbility is a fraction shown as a percent with one decimal: 0.253 becomes "25.3%".
            m_heroAttrList[1].text = (item.m_heroInfo.defAbility * 100f).ToString("f1") + "%";//防御
            m_heroAttrList[2].text = item.m_heroInfo.dps.ToString();//攻击
            // Shown as seconds per attack: attackFrequency 2 becomes "0.5 S".
            m_heroAttrList[3].text = (1 / item.m_heroInfo.attackFrequency).ToString("f1") + " S";//攻击频率

            // heroSkillInfo is read by icon index, so it needs at least as many entries as there
            // are skill icons (two).
            int len = m_heroSkillList.Count;
            for (int i = 0; i < len; ++i)
            {
                // skillId / 100 selects the common skill template: 12305 gives template 123.
                T_base_skillcommon_Template skillTplt = XMLManager.GetSkillCommonDSTplt((int)item.m_heroInfo.heroSkillInfo[i].skillId / 100);
                m_heroSkillList[i].spriteName = skillTplt.pic;
                // The full skill id goes into the name for DoShowMsg.
                m_heroSkillList[i].name = item.m_heroInfo.heroSkillInfo[i].skillId.ToString();
            }

            // A halosId of 0 or less means no halo: the icon is hidden, its name becomes "0" so
            // DoShowHaloMsg shows nothing, and the frame switches to "Talent_back" at a different
            // width.
            if (item.m_heroInfo.halosId > 0)
            {
                T_base_halos_Template halosTplt = XMLManager.GetHalos((int)item.m_heroInfo.halosId);
                m_heroHaloIcon.enabled = true;
                m_heroHaloIcon.name = halosTplt.id.ToString();
                m_heroHaloIcon.spriteName = halosTplt.halos_pic;
                T_base_halos_random_Template halosRandomTplt = XMLManager.GetHalosRandom(heroTplt.hero_halos);
                // The quality sprite is the last digit of the halo random template's id, found
                // through the hero template's hero_halos, not halosId: id 1034 gives sprite "4".
                int quality = halosRandomTplt.id % 10;
                m_heroHaloQuality.spriteName = quality.ToString();
                m_heroHaloQuality.width = 143;
            }
            else
            {
                m_heroHaloIcon.enabled = false;
                m_heroHaloIcon.name = "0";
                m_heroHaloQuality.spriteName = "Talent_back";
                m_heroHaloQuality.width = 186;
            }

            // Every slot is first reset to an "addEquip_" placeholder (god slot "addEquip_6",
            // normal slots "addEquip_0" to "addEquip_5") with quality and level hidden; the
            // equipment handlers treat that sprite name as an empty slot.
            m_godEquipIcon.spriteName = "addEquip_6";
            m_godEquipQuality.enabled = false;

            len = m_equipIconList.Count;
            for (int i = 0; i < len; ++i)
            {
                m_equipIconList[i].spriteName = "addEquip_" + i;
                m_equipStrLvList[i].enabled = false;
                m_equipQualityList[i].enabled = false;
            }

            // Equipment belongs to a hero when positions match; template type 1 to 6 picks slot
            // type-1, and the level label appears only when strengthenLv is above 0.
            int pos = item.m_heroInfo.position;
            len = m_info.equips.Count;
            for (int i = 0; i < len; ++i)
            {
                if (m_info.equips[i].position == pos)
                {
                    T_base_equip_Template baseTplt = XMLManager.GetBaseEquipDSTplt(m_info.equips[i].id);
                    int index = baseTplt.type - 1;
                    m_equipIconList[index].spriteName = baseTplt.pic;
                    m_equipQualityList[index].enabled = true;
                    m_equipQualityList[index].spriteName = "quality" + baseTplt.quality;
                    if (m_info.equips[i].strengthenLv > 0)
                    {
                        m_equipStrLvList[index].enabled = true;
                        m_equipStrLvList[index].text = "Lv " + m_info.equips[i].strengthenLv;
                    }
                }
            }
            // God equipment is drawn with the base equip template named by its equip_type and uses
            // the "s_quality" frame prefix; if several match, the last one drawn wins.
            len = m_info.godEquips.Count;
            for (int i = 0; i < len; ++i)
            {
                if (m_info.godEquips[i].position == pos)
                {
                    int godId = m_info.godEquips[i].id;
                    T_base_godequip_Template godTplt = XMLManager.GetGodequip(godId);
                    T_base_equip_Template baseTplt = XMLManager.GetBaseEquipDSTplt(godTplt.equip_type);
                    m_godEquipIcon.spriteName = baseTplt.pic;
                    m_godEquipQuality.enabled = true;
                    m_godEquipQuality.spriteName = "s_quality" + baseTplt.quality;
                }
            }
        }
    }

    private void DoChangeEquipAndAttr(GameObject go)
    {
        // Toggles according to which page is active now.
        if (m_heroAttrGo.gameObject.activeSelf)
        {
            ChangePanel(1);
        }
        else
        {
            ChangePanel(0);
        }
    }

    /// <summary>
    /// 0 is the attribute page and 1 the equipment page; any other value changes nothing. The
    /// button sprite names the page it switches to.
    /// </summary>
    private void ChangePanel(int type)
    {
        if (type == 0)
        {
            m_heroAttrGo.SetActive(true);
            m_heroEquipGo.SetActive(false);
            m_changeBtn.spriteName = "ladder_equip";
        }
        else if (type == 1)
        {
            m_heroAttrGo.SetActive(false);
            m_heroEquipGo.SetActive(true);
            m_changeBtn.spriteName = "ladder_attr";
        }
    }

    /// <summary>
    /// Empties every slot before reuse, since SetInfo writes only the slots that have data.
    /// </summary>
    private void ResetAllMsg()
    {
        int len = m_heroMsgItemList.Count;
        for (int i = 0; i < len; ++i)
        {
            m_heroMsgItemList[i].ResetMsg();
        }
        len = m_armyMsgItemList.Count;
        for (int i = 0; i < len; ++i)
        {
            m_armyMsgItemList[i].ResetMsg();
        }
        len = m_skillMsgItemList.Count;
        for (int i = 0; i < len; ++i)
        {
            m_skillMsgItemList[i].ResetMsg();
        }
    }

    private void DoShowMsg(GameObject obj, bool press)
    {
        if (press)
        {

            // obj.name holds a skill id written by DoChangeHeroTag or PlayerMsgTalentSkillItem.
            int skillId = int.Parse(obj.name);
            UIManager.instance.ShowMsgTips(skillId, false, 0, false, 0, string.Empty);
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    private void DoHideMsg(GameObject obj)
    {
        GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
    }

    private void DoShowHaloMsg(GameObject obj, bool press)
    {
        if (press)
        {
            // Halo id comes from the name; the "0" set for a hero without a halo means a press
            // shows nothing.
            int haloId = int.Parse(obj.name);
            if (haloId > 0)
            {
                UIManager.instance.ShowMsgTips(haloId, true, 0, false, 0, string.Empty);
            }
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    private void DoShowEquipMsg(GameObject obj, bool press)
    {
        // With no selected hero, or a slot still showing its placeholder, both press and release
        // do nothing.
        if (null == m_selectHeroItem || obj.GetComponent<UISprite>().spriteName.Contains("addEquip_"))
        {
            return;
        }
        if (press)
        {
            int len = m_info.equips.Count;
            // The slot name gives the equipment type. The first equipment at the selected hero's
            // position with that type is shown with its strengthen level, combat power and stone
            // ids.
            int type = int.Parse(obj.name);
            for (int i = 0; i < len; ++i)
            {
                T_base_equip_Template baseTplt = XMLManager.GetBaseEquipDSTplt(m_info.equips[i].id);
                if (m_info.equips[i].position == m_selectHeroItem.m_heroInfo.position && baseTplt.type == type)
                {
                    List<int> stoneList = new List<int>();
                    int stoneLen = m_info.equips[i].equipStones.Count;
                    for (int j = 0; j < stoneLen; ++j)
                    {
                        stoneList.Add(m_info.equips[i].equipStones[j].id);
                    }
                    UIManager.instance.ShowEquipMsgTips(m_info.equips[i].id, m_info.equips[i].strengthenLv, m_info.equips[i].combatPower, stoneList);
                    stoneList = null;
                    break;
                }
            }
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    private void DoShowGodEquipMsg(GameObject obj, bool press)
    {
        if (null == m_selectHeroItem || obj.GetComponent<UISprite>().spriteName.Contains("addEquip_"))
        {
            return;
        }
        if (press)
        {
            // Shows the first god equipment whose position matches the selected hero.
            int len = m_info.godEquips.Count;
            for (int i = 0; i < len; ++i)
            {
                if (m_info.godEquips[i].position == m_selectHeroItem.m_heroInfo.position)
                {
                    UIManager.instance.ShowGodEquipMsgTips(m_info.godEquips[i].id);
                    break;
                }
            }
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    private void DoShowArmyMsg(GameObject obj, bool press)
    {
        if (press)
        {
            int pos = int.Parse(obj.transform.parent.name);
            int len = m_info.armys.Count;
            for (int i = 0; i < len; ++i)
            {
                if (m_info.armys[i].position == pos)
                {
                    // Converted to seconds per attack, as on the hero page: attackFreq 4 gives
                    // 0.25.
                    float attrTime = 1.0f / (float)m_info.armys[i].attackFreq;
                    UIManager.instance.ShowArmyMsgTips(m_info.armys[i].armyId, m_info.armys[i].armyLv, m_info.armys[i].breakNum, m_info.armys[i].dps, attrTime, m_info.armys[i].life);
                    break;
                }
            }
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }
}
