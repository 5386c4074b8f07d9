/*
 * Shows one level reward row. InitData binds a level template, alternates the background, tints
 * the claim button by whether the player's level reaches the template's start_level, and fills a
 * pooled list of reward icons. Clicking the button either sends a claim request for that template
 * id or shows a fly text naming the needed level.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActiveLevelUpItem : MonoBehaviour 
{
	private UISprite m_bg;
	private UILabel m_levelLab;
	private UIGrid m_grid;
	private UISprite m_button;

	public T_base_activity_level_Template m_levelTemplate;

	private List<MailRewardItem> m_rewardList = new List<MailRewardItem>();

	private void Awake()
	{
		m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
		m_levelLab = transform.FindChild("Level").GetComponent<UILabel>();
		m_grid = transform.FindChild("Grid").GetComponent<UIGrid>();
		m_button = transform.FindChild("Button").GetComponent<UISprite>();
		UIEventListener.Get(m_button.gameObject).onClick = DoClickBtn;
	}

	public void InitData(T_base_activity_level_Template template,int index)
	{
		m_levelTemplate = template;
		// Even indexes use one background and odd indexes the other, which gives striped rows.
		m_bg.spriteName = index%2 == 0 ? "common_black_bg" : "common_black_bg2";
		ComTool.SetReplaceLabel(m_levelLab,980,new object[]{template.start_level});
		m_button.color = GameManager.uInfo.level >= template.start_level ? Color.white : Color.black;
		int rewardIndex = 0;
		// Gold fills the first slot and diamonds the next. For example, money 0 and diamond 50
		// puts diamonds in slot 0 and hides any existing slot 1.
		if(template.money_reward > 0)
		{
			if(rewardIndex >= m_rewardList.Count)
			{
				GameObject itemObj = PoolManager.instrance.GetResource("UI_MailRewardItem",m_grid.transform);
				m_rewardList.Add(itemObj.GetComponent<MailRewardItem>());
			}
			else if(!m_rewardList[rewardIndex].gameObject.activeSelf)
			{
				m_rewardList[rewardIndex].gameObject.SetActive(true);
			}
			m_rewardList[rewardIndex].Init(10000,template.money_reward,RewardType.Gold);
			rewardIndex++;
		}
		if(template.diamond_reward > 0)
		{
			if(rewardIndex >= m_rewardList.Count)
			{
				GameObject itemObj = PoolManager.instrance.GetResource("UI_MailRewardItem",m_grid.transform);
				m_rewardList.Add(itemObj.GetComponent<MailRewardItem>());
			}
			else if(!m_rewardList[rewardIndex].gameObject.activeSelf)
			{
				m_rewardList[rewardIndex].gameObject.SetActive(true);
			}
			m_rewardList[rewardIndex].Init(20000,template.diamond_reward,RewardType.Diamond);
			rewardIndex++;
		}
		// Hides pooled reward slots beyond those used, so a row reused for a template with fewer
		// rewards shows no stale icons.
		if(rewardIndex < m_rewardList.Count)
		{
			for(int i = rewardIndex; i < m_rewardList.Count;i++)
			{
				m_rewardList[i].gameObject.SetActive(false);
			}
		}
		m_grid.repositionNow = true;
	}

	private void DoClickBtn(GameObject obj)
	{
		if(GameManager.uInfo.level >= m_levelTemplate.start_level)
		{
			// The claimed id is kept on UIManager before the request is sent.
			UIManager.instance.activeLevelAwardId = m_levelTemplate.id;
			TcpSend.ReqActiveLevelUpGift(m_levelTemplate.id);
		}
		else
		{
			UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380),m_levelTemplate.start_level));
		}
	}
}
