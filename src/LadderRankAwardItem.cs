/*
 * Renders one reward tier of the ladder rank award list. Tiers starting at rank 1 to 3 show a rank
 * icon, and other tiers show a rank label. Pooled reward items are laid out in a table, reused
 * across calls, and hidden when unused.
 */
using UnityEngine;
using System.Collections.Generic;

public class LadderRankAwardItem : MonoBehaviour 
{
	private UISprite m_rankIcon;
	private UISprite mbg;
	private UILabel m_rankLab;
	private UITable m_awardTable;
	
	private List<LadderRewardItem> m_awardItemList = new List<LadderRewardItem>();
	
	void Awake()
	{
		m_rankIcon = transform.FindChild("RankIcon").GetComponent<UISprite>();
		mbg = transform.FindChild ("Bg").GetComponent<UISprite>();
		m_rankLab = transform.FindChild("RankLab").GetComponent<UILabel>();
		m_awardTable = transform.FindChild("Parent/Table").GetComponent<UITable>();
	}
	
	public void Init(T_base_rankaward_Template template,int tIndex)
	{
		// Rows alternate backgrounds by index parity: even rows use common_black_bg and odd rows
		// use common_black_bg2.
		mbg.spriteName = "common_black_bg" + (tIndex % 2 == 0 ? "" : "2");
		
		if(template.start_rank>3)
		{
			m_rankLab.enabled = true;
			m_rankIcon.enabled = false;

			// An end rank above 99 uses text template 1080 formatted with only the start rank.
			// Otherwise the label is a range, e.g. 4 and 10 give "4-10".
			if(template.end_rank>99)
			{
				m_rankLab.text = string.Format(XMLManager.GetContentDSTplt(1080),template.start_rank);
			}
			else
			{
				m_rankLab.text = template.start_rank+"-"+template.end_rank;
			}
		}
		else
		{
			m_rankLab.enabled = false;
			m_rankIcon.enabled = true;
			
			if(template.start_rank==1)
			{
				m_rankIcon.spriteName = "copter_rank_1";
			}
			else if(template.start_rank==2)
			{
				m_rankIcon.spriteName = "copter_rank_2";
			}
			else if(template.start_rank==3)
			{
				m_rankIcon.spriteName = "copter_rank_3";
			}
			
			m_rankIcon.MakePixelPerfect();
		}
		
		int count = 0;
		List<ArenRewardItem> list = UIManager.instance.GetRewardItems(template);
		int arenCount = list.Count;
		
		for(int i=0;i<arenCount;i++)
		{
			if(i>=m_awardItemList.Count)
			{
				GameObject go = PoolManager.instrance.GetResource("UI_CopterRewardItem",m_awardTable.transform,LayerMask.NameToLayer("UI"));
				m_awardItemList.Add(go.GetComponent<LadderRewardItem>());
			}
			else
			{
				m_awardItemList[i].gameObject.SetActive(true);
			}
			
			m_awardItemList[i].InitData(list[i]);
		}
		
		// Cached reward items beyond this tier's count are hidden rather than destroyed, so later
		// calls can reuse them.
		if(arenCount<m_awardItemList.Count)
		{
			count = arenCount;
			arenCount = m_awardItemList.Count;
			
			for(int i=count;i<arenCount;i++)
			{
				m_awardItemList[i].gameObject.SetActive(false);
			}
		}
		
		m_awardTable.repositionNow = true;
	}
}
