/*
 * Drives a two-button popup. Awake caches the labels and binds the left, right and close buttons.
 * Init sets the texts, plus the object and method names the two buttons call. Closing returns the
 * parent object to the pool.
 */
using UnityEngine;

public class FBTipsButton : MonoBehaviour
{
	UILabel m_tipsLab;
	UILabel m_buyTimesTipsLab;

	UILabel m_leftBtnName;
	UILabel m_rightBtnName;

	GameObject m_recieverObj;
	string m_leftBtnMethodName;
	string m_rightBtnMethodName;

	void Awake()
	{
		m_tipsLab = transform.FindChild("TipsLab").GetComponent<UILabel>();
		m_buyTimesTipsLab = transform.FindChild("BuyLab").GetComponent<UILabel>();
		m_leftBtnName = transform.FindChild("LeftBtn/Label").GetComponent<UILabel>();
		m_rightBtnName = transform.FindChild("RightBtn/Label").GetComponent<UILabel>();
		UIEventListener.Get(transform.FindChild("LeftBtn").gameObject).onClick = LeftButtonClick;
		UIEventListener.Get(transform.FindChild("RightBtn").gameObject).onClick = RightButtonClick;
		UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = CloseTips;
	}

	/// <summary>
	/// Call this after Awake. The method names are delivered with SendMessage, so they must match
	/// methods on receive_obj.
	/// </summary>
	public void Init(string tips, string need_diamond, GameObject receive_obj, string left_method_name, string right_method_name, string left_btn_name, string right_btn_name)
	{
		m_tipsLab.text = tips;
		m_buyTimesTipsLab.text = need_diamond;
		m_recieverObj = receive_obj;
		m_leftBtnMethodName = left_method_name;
		m_rightBtnMethodName = right_method_name;
		m_leftBtnName.text = left_btn_name;
		m_rightBtnName.text = right_btn_name;
	}

	void LeftButtonClick(GameObject obj)
	{
		// A click does nothing while no receiver or method name is set.
		if (m_recieverObj != null && !string.IsNullOrEmpty(m_leftBtnMethodName))
		{
			m_recieverObj.SendMessage(m_leftBtnMethodName);
		}
	}

	void RightButtonClick(GameObject obj)
	{
		if (m_recieverObj != null && !string.IsNullOrEmpty(m_rightBtnMethodName))
		{
			m_recieverObj.SendMessage(m_rightBtnMethodName);
		}
	}

	void CloseTips(GameObject obj)
	{
		// This recycles the parent rather than this object, so the whole popup goes back to the
		// pool.
		PoolManager.instrance.RecycleResource(transform.parent.gameObject, false);
	}
}
