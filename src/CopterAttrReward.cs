/*
 * Shows a popup with the current rank and six attribute values. Awake caches the labels and wires
 * the confirm button to close the popup. Each activation plays the scale tween forward. SetInfo
 * writes the rank text and copies each listed attribute into its matching label. ClosePanel
 * rewinds the tween before hiding, so the next activation plays it from the start.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 购买天赋点成功提示
/// </summary>

public class CopterAttrReward : MonoBehaviour 
{
    UILabel m_Rank;
    UILabel m_Life;
    UILabel m_Attack;
    UILabel m_Armor;
    UILabel m_Critical;
    UILabel m_Dodge;
    UILabel m_Parry;

    GameObject m_btn;

    TweenScale m_TweenScale;
   
	void Awake () 
    {
        m_Rank = transform.FindChild("Parent/Rank").GetComponent<UILabel>();
        m_Life = transform.FindChild("Parent/Table/Life").GetComponent<UILabel>();
        m_Attack = transform.FindChild("Parent/Table/Attack").GetComponent<UILabel>();
        m_Armor = transform.FindChild("Parent/Table/Armor").GetComponent<UILabel>();
        m_Critical = transform.FindChild("Parent/Table/Critical").GetComponent<UILabel>();
        m_Dodge = transform.FindChild("Parent/Table/Dodge").GetComponent<UILabel>();
        m_Parry = transform.FindChild("Parent/Table/Parry").GetComponent<UILabel>();

        m_btn = transform.FindChild("Parent/SureBtn").gameObject;
        m_TweenScale = transform.FindChild("Parent").GetComponent<TweenScale>();

        UIEventListener.Get(m_btn).onClick = ClosePanel;
	}

    void OnEnable()
    {
        m_TweenScale.PlayForward();
    }

    /// <summary>
    /// 设置显示界面消息
    /// </summary>
    /// <param name="list"></param>
    public void SetInfo(int guan,int rank,List<AttributionInfo> list)
    {
        // The rank text is built from the CopterCurrentRank content with guan and rank filled in.
        ComTool.SetReplaceLabel(m_Rank, (int)E_ContentDS.CopterCurrentRank, guan, rank);

        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            // Each natureName key maps to one label, and unknown names are skipped. A label with
            // no matching entry keeps its old text, and if a key appears twice the later value
            // wins.
            switch (list[i].natureName)
            {
                case "apHp":
                    m_Life.text = list[i].natureValue.ToString();
                    break;

                case "apAttact":
                    m_Attack.text = list[i].natureValue.ToString();
                    break;

                case "apDef":
                    m_Armor.text = list[i].natureValue.ToString();
                    break;

                case "apDodge":
                    m_Dodge.text = list[i].natureValue.ToString();
                    break;

                case "apCritical":
                    m_Critical.text = list[i].natureValue.ToString();
                    break;

                case "apParry":
                    m_Parry.text = list[i].natureValue.ToString();
                    break;
            }
        }
    }

    void ClosePanel(GameObject go)
    {
        // Rewinding before deactivating lets OnEnable replay the scale-in from the start.
        m_TweenScale.ResetToBeginning();
        gameObject.SetActive(false);
    }
}
