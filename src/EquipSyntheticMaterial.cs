/*
 * One material slot of the synthetic panel. Awake or initData must cache the children before init
 * is called. init(type, id, num) shows the icon and the owned/required count in green or red, and
 * sets isEnough and needDiamond, which EquipSynthetic reads right afterwards. For items it also
 * shows a compose marker (m_canHe) when the material has its own recipe that can be met, or a goto
 * marker (m_goto) when an open instance with challenges left is listed as a drop source. A click
 * drills into that recipe on the parent EquipSynthetic or opens the drop source info.
 */
using UnityEngine;

public class EquipSyntheticMaterial : ItemBase {

    private UISprite                    m_Icon;

    private UISprite m_quality;

    private UILabel                     m_numLabel;

    /// <summary>
    /// m_goto is child "state/1" and m_canHe is child "state/2".
    /// </summary>
    public GameObject m_goto, m_canHe;

    public bool isEnough;

    /// <summary>
    /// 1 means an item; any other value is treated as equipment.
    /// </summary>
    private int m_Type;

    public float needDiamond;
    public GameObject m_redPoint;

    private void Awake()
	{
        DoAwake();

        m_Icon                  = transform.FindChild("Icon").GetComponent<UISprite>();

        m_quality = transform.FindChild("Quality").GetComponent<UISprite>();

        m_numLabel              = transform.FindChild("num").GetComponent<UILabel>();
		m_goto = transform.FindChild("state/1").gameObject;
		m_canHe = transform.FindChild("state/2").gameObject;
        m_redPoint = transform.FindChild("Icon/red").gameObject;
		UIEventListener.Get (m_Icon.gameObject).onClick = ClickIcon;
	}
    /// <summary>
    /// Repeats Awake's lookups but does not bind the click handler.
    /// </summary>
    public void initData()
    {
        DoAwake();

        m_Icon = transform.FindChild("Icon").GetComponent<UISprite>();

        m_quality = transform.FindChild("Quality").GetComponent<UISprite>();

        m_numLabel = transform.FindChild("num").GetComponent<UILabel>();
        m_goto = transform.FindChild("state/1").gameObject;
        m_canHe = transform.FindChild("state/2").gameObject;
        m_redPoint = transform.FindChild("Icon/red").gameObject;
    }

    public void init(int type,int id,int num)
    {
		// Both markers are cleared first because the slot is reused for every material row.
		m_canHe.SetActive (false);
		m_goto.SetActive (false);
        m_showId = id;
        m_Type = type;
        SetShowNum(num);
        m_redPoint.SetActive(false);

        // CheckRedPoint runs while m_canHe is still hidden. The later check before the item branch
        // ends hides the dot again if either marker has been shown.
        CheckRedPoint(m_showId);
        
		if (type == 1) {
			T_base_item_Template itemInfo = XMLManager.GetBaseItemSDTplt (id);
            m_quality.spriteName = "quality" + itemInfo.quality;
			m_Icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
			m_Icon.spriteName = itemInfo.pic_id;

            // For example, owning 3 with 5 needed shows "[FF0000]3[-]/5" in NGUI colour markup,
            // and needDiamond becomes 2 times the per-unit diamond from GetDiamondAddTrain(id).
            if (GameManager.instrance.GetItemNum(id) >= num)
            {
                m_numLabel.text = "[00FF00]" + GameManager.instrance.GetItemNum(id) + "[-]/" + num;
                isEnough = true;
                needDiamond = 0;
                m_redPoint.SetActive(false);
            }
            else
            {
                m_numLabel.text = "[FF0000]" + GameManager.instrance.GetItemNum(id) + "[-]/" + num;
                isEnough = false;
                needDiamond = (num - GameManager.instrance.GetItemNum(id)) * XMLManager.GetDiamondAddTrain(id).diamond;
            }
            // A material with its own recipe shows m_canHe only when the stock meets every counted
            // recipe row and this material itself is still short.
            if (XMLManager.baseSyntheticSystem.HasTemplateByTargetId(m_showId))
            {
                T_base_synthetic_systemo_Template template = XMLManager.baseSyntheticSystem.GetTemplateByTargetId(m_showId);
                int canDo = 0;
                for (int i = 0; i < 4; i++)
                {
                    if (i + 1 <= template.need_material.Count)
                    {
                        if (GameManager.instrance.GetItemNum(template.need_material[i][1]) >= template.need_material[i][2])
                        {
                            canDo++;
                        }
                    }
                }
                if(canDo == template.need_material.Count)
                {
                    if(GameManager.instrance.GetItemNum(id) < num)
                    {
                        m_canHe.SetActive(true);
                    }
                }
                else
                {
                    m_canHe.SetActive(false);
                }
            }
            else
            {
                // Below level 7 this returns early, so no goto marker is shown.
                if (GameManager.uInfo.level < 7)
                {
                    return;
                }
                T_base_item_Template template = XMLManager.GetBaseItemSDTplt(m_showId);
                int num_drop_tip = template.drop_tip.Count;
                // A single drop_tip entry of "0" or non-numeric text means no instance to visit.
                // Other entries must be numeric for the int.Parse calls below.
                if (num_drop_tip == 1)
                {
                    int temp = 0;
                    int.TryParse(template.drop_tip[0], out temp);
                    if (template.drop_tip[0] == "0")
                    {
                        return;
                    }
                    if (temp == 0)
                    {
                        return;
                    }
                }
                // The first listed instance that exists, has a nonzero state and has challenges
                // left shows goto when the material is short, and the method returns there.
                for (int i = 0; i < num_drop_tip; i++)
                {
                    if (GameManager.instrance.GetInstanceInfo(int.Parse(template.drop_tip[i])) != null
                        && GameManager.instrance.GetInstanceInfo(int.Parse(template.drop_tip[i])).state != 0
                        && GameManager.instrance.GetInstanceInfo(int.Parse(template.drop_tip[i])).challengeTimes > 0)
                    {
                        if(GameManager.instrance.GetItemNum(id) < num)
                        {
                            m_goto.SetActive(true);
                        }
                        return;
                    }
                }
            }
            if (m_canHe.activeSelf || m_goto.activeSelf)
            {
                m_redPoint.SetActive(false);
            }
		}
		else{
            // Equipment is counted with GetEquipNum(id, false) and never shows either marker.
            T_base_equip_Template equipInfo = XMLManager.GetBaseEquipDSTplt(id);
            m_quality.spriteName = "quality" + equipInfo.quality;
			m_Icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
			m_Icon.spriteName = equipInfo.pic;
            if (GameManager.instrance.GetEquipNum(id,false) >= num)
            {
                m_numLabel.text = "[00FF00]" + GameManager.instrance.GetEquipNum(id, false) + "[-]/" + num;
                isEnough = true;
                needDiamond = 0;
                m_redPoint.SetActive(false);
            }
            else
            {
                m_numLabel.text = "[FF0000]" + GameManager.instrance.GetEquipNum(id, false) + "[-]/" + num;
                // For equipment needDiamond is reset to 0, the same as a freshly created slot.
                isEnough = false;
                needDiamond = 0;
            }
		}
    }

	/// <summary>
	/// Below level 7, a fly text is shown with 7 filled into content 1380. Otherwise a material
	/// with its own recipe opens that recipe on the EquipSynthetic two parents up, except for
	/// equipment, where the click does nothing.
	/// </summary>
	void ClickIcon(GameObject obj){
        if (GameManager.uInfo.level < 7)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), 7));
            return;
        }
		if (m_isLongPress) {
			return;
		}
		if (XMLManager.baseSyntheticSystem.HasTemplateByTargetId (m_showId)) {
			if(m_Type == 2){return;}
			T_base_synthetic_systemo_Template info = XMLManager.baseSyntheticSystem.GetTemplateByTargetId(m_showId);
			transform.parent.parent.GetComponent<EquipSynthetic>().InitInfo(info,0);
		}
		else{
			if(m_Type == 1){
                T_base_item_Template info = XMLManager.GetBaseItemSDTplt(m_showId);
                int num_drop_tip = info.drop_tip.Count;
                // A single drop_tip of "0" is ignored, and non-numeric text is shown as a fly
                // text. Any other entry opens the instance info for this id.
                if (num_drop_tip == 1)
                {
                    int temp = 0;
                    int.TryParse(info.drop_tip[0], out temp);
                    if (info.drop_tip[0] == "0")
                    {
                        return;
                    }
                    if (temp == 0)
                    {
                        UIManager.instance.CreateFlyText(info.drop_tip[0]);
                        return;
                    }
                }

                UIManager.instance.OpenInstanceInfo(m_showId, 0);
            }
            else{
                // Same drop_tip handling as items, read from the equipment template.
                T_base_equip_Template info = XMLManager.GetBaseEquipDSTplt(m_showId);
                int num_drop_tip = info.drop_tip.Count;
                if (num_drop_tip == 1)
                {
                    int temp = 0;
                    int.TryParse(info.drop_tip[0], out temp);
                    if (info.drop_tip[0] == "0")
                    {
                        return;
                    }
                    if (temp == 0)
                    {
                        UIManager.instance.CreateFlyText(info.drop_tip[0]);
                        return;
                    }
                }

                UIManager.instance.OpenInstanceInfo(m_showId, 0);
            }
		}

	}
    /// <summary>
    /// Shows the red dot when the player is level 7 or above and the material has an item recipe (a
    /// type other than 2) whose rows are all met by current stock, unless m_canHe is active. This
    /// check counts every row of the recipe. When there is no recipe, the dot is left as init set
    /// it.
    /// </summary>
    void CheckRedPoint(int id)
    {
        if (GameManager.uInfo.level < 7)
        {
            m_redPoint.SetActive(false);
            return;
        }
        // This placeholder is replaced whenever a recipe exists for the id.
        T_base_synthetic_systemo_Template template = new T_base_synthetic_systemo_Template();
        int targetID = id;
        if (XMLManager.baseSyntheticSystem.HasTemplateByTargetId(targetID))
        {
            template = XMLManager.baseSyntheticSystem.GetTemplateByTargetId(targetID);
            if (template.type == 2)
            {
                return;
            }
            int dosomthing = 0;
            for (int i = 0; i < template.need_material.Count; i++)
            {
                if (GameManager.instrance.GetItemNum(template.need_material[i][1]) >= template.need_material[i][2])
                {
                    dosomthing++;
                }
            }
            if (dosomthing == template.need_material.Count)
            {
                if (!m_canHe.activeSelf)
                    m_redPoint.SetActive(true);
                return;
            }
        }
    }
}
