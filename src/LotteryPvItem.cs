/*
 * Shows one item icon: SetData looks up the item template by id and shows its sprite, quality
 * frame and a level or badge label, and a long press on the icon shows the item's name and
 * description as a tip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LotteryPvItem :ItemBase{

	public int m_id;

	public int m_uid;

	[HideInInspector]
	public int m_PageType;

	[HideInInspector]
	public int m_Qua;
	private int m_selectNum;

	private UISprite m_Icon;

	private UISprite m_Quality;



	public BagItemInfo info;
	private bool m_isSelect;

	//等级tips
	private UILabel m_gemLevel;
	private string m_Name;

	private string m_description;
	private int m_textid=0;

	
	/// <summary>
	/// 初始化相关组件
	/// </summary>
	void Awake()
	{
		m_Icon = transform.FindChild("Icon").GetComponent<UISprite>();
		m_Quality = m_Icon.transform.FindChild("Quality")
			.GetComponent<UISprite>();
		m_gemLevel = m_Icon.transform.FindChild("Level").GetComponent<UILabel>();

		UIEventListener.Get(m_Icon.gameObject).onPress=ShowMsgTips2;


	}
	

	/// <summary>
	/// For gems the label shows id % 100, so id 30512 shows "lv 12". For ids inside the warrior or
	/// mage ranges it shows the offset from the range start plus one, so ZHANSHI_INIT_ID + 4 shows
	/// "lv 5".
	/// </summary>
	public void SetData(int id)
	{
		T_base_item_Template itemBase=XMLManager.GetBaseItemSDTplt(id);
		m_id = id;
		m_textid = id;
		m_Icon.spriteName = itemBase.pic_id;
		m_Name = itemBase.name;
		m_description = itemBase.description;
		// Quality 3 picks the sprite "quality3".
		m_Quality.spriteName = "quality"+itemBase.quality.ToString();
		m_Qua=itemBase.quality;

		if(itemBase.page_type==BAG_TYPE.BAG_TYPE_GEM)//宝石
		{
			m_gemLevel.enabled = true;

			m_gemLevel.text = "lv "+ id%100;
			m_gemLevel.color=new Color(224/255f,224/255f,2/255f);
		}
		else
		{
			m_gemLevel.enabled = false;
			int zhanshi = GlobelManager.ZHANSHI_INIT_ID;
			int fashi = GlobelManager.FASHI_INIT_ID;
			int maxIdNum = GlobelManager.MAX_ID_NUM;//最大id数量

			if(zhanshi<=m_id && m_id<(zhanshi+maxIdNum))//战士Icon
			{
				m_gemLevel.enabled = true;
				m_gemLevel.text = "lv "+ (m_id-zhanshi+1);
				m_gemLevel.color=new Color(224/255f,224/255f,2/255f);
			}
			else if(fashi<=m_id && m_id<(fashi+maxIdNum))//法师icon
			{
				m_gemLevel.enabled = true;
				m_gemLevel.text = "lv "+ (m_id-fashi+1);
				m_gemLevel.color=new Color(224/255f,224/255f,2/255f);
			}
			//阵法
			if(GlobelManager.TEAM_MAP_INIT_ID<=m_id && m_id<=GlobelManager.TEAM_MAP_END_ID )
			{
				m_gemLevel.enabled = true;
				m_gemLevel.color=Color.white;
				m_gemLevel.SetReplaceLabel(5405,m_Qua);
			}
			
			
		}
	}

	public void ShowMsgTips2(GameObject go,bool ispress)
	{
		// Pressing starts the delayed tip; releasing stops it and hides any tip already shown.
		if(ispress)
		{
			m_isLongPress=false;
			StartCoroutine("CheckLongPress1");
		}
		else
		{
			StopCoroutine("CheckLongPress1");
			GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
		}
		
	}
	
	IEnumerator CheckLongPress1()
	{
		// The tip appears only if the press lasts 0.15 s, and m_isLongPress is set just before it
		// is shown.
		yield return new WaitForSeconds(0.15f);
		int id = m_showId;
		m_isLongPress = true;
		UIManager.instance.ShowItemTips(m_Name,m_description);
	}

}
