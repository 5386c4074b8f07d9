/*
 * Shows one head icon for either a hero or an army unit. SetData clears the choose highlight, sets
 * the sprite from the matching template and shows the line flag when inLine is 1. Clicking the
 * icon raises a SoulMarkSelect event carrying m_heroId and this GameObject.
 */
using UnityEngine;
using System;

public class SoulHeadIcon : MonoBehaviour {

	private UISprite m_Icon;
	[HideInInspector]
	public UISprite m_choose;
	[HideInInspector]
	public int m_heroId;
	public HeroInfo m_heroInfo;
	public ArmyInfo m_armyInfo;

	private GameObject m_lineFlag;
	public GameObject m_redPoint;

	void Awake(){
		m_Icon = transform.FindChild ("Icon").GetComponent<UISprite>();
		m_choose = transform.FindChild ("Choose").GetComponent<UISprite> ();
		m_lineFlag = transform.FindChild ("LineFlag").gameObject;
		m_redPoint = transform.FindChild ("RedPoint").gameObject;

		UIEventListener.Get (m_Icon.gameObject).onClick = DoShow;
	}

	public void SetData(HeroInfo nInfo){
		m_choose.enabled = false; 
		m_heroId = nInfo.heroId;
		m_heroInfo = nInfo;
		T_base_hero_Template temp = XMLManager.GetHeroTplt(nInfo.heroId);
		m_Icon.spriteName = temp.head_pic;
		m_lineFlag.SetActive (nInfo.inLine == 1);
	}

	public void SetData(ArmyInfo nInfo){
		m_choose.enabled=false;
		// The army id goes into the same m_heroId field, and m_heroInfo from an earlier hero call
		// is kept.
		m_heroId = nInfo.armyId;
		m_armyInfo = nInfo;
		T_base_army_Template temp = XMLManager.GetArmyTplt (m_heroId);
		m_Icon.spriteName = temp.head_pic;
		m_lineFlag.SetActive (nInfo.inLine == 1);
	}

	/// <summary>
	/// The parameter defaults to null, so code can call this directly to simulate a click.
	/// </summary>
	public void DoShow(GameObject go = null){
		NotifyManager.RaiseEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_SoulMarkSelect),m_heroId,gameObject);
		Debug.Log(" pos1 = " + transform.position.y);
	}

	public void SetRedPointActive(bool isShow){
		m_redPoint.SetActive (isShow);
	}

}
