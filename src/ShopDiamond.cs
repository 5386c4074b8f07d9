/*
 * Lists the diamond store goods. Awake creates one pooled ShopDiamondItem per entry of the store's
 * diamond list, and InitPage only resets the scroll bar. While enabled, the view listens for the
 * shop-item notification and opens the display panel with the two integers it carries.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopDiamond : View
{
	private UITable		m_parent;
	private GameObject	m_Mask;
	private UILabel		m_itemName;
	private GameObject	m_IconItem;
	private UIScrollBar scrollBar;

	private List<ShopDiamondItem> m_diamondGoodsList = new List<ShopDiamondItem> ();

	void Awake ()
	{
		m_parent = transform.FindChild ("Anchro_bottom/ShopDiamond/Table").GetComponent<UITable> ();

		scrollBar = transform.FindChild("scrollBar").GetComponent<UIScrollBar>();

		int len = GameManager.storeInfo.diamondStoreInfoList.Count;
		for (int i=0; i<len; i++) {

			GameObject itemObj = PoolManager.instrance.GetResource ("UI_ShopDiamondItem",
			                        m_parent.transform,
			                        UnityEngine.LayerMask.NameToLayer ("UI"));
			ShopDiamondItem item = itemObj.GetComponent<ShopDiamondItem> ();
			item.Init (GameManager.storeInfo.diamondStoreInfoList [i]);
			m_diamondGoodsList.Add (item);

		}

		m_parent.repositionNow = true;

		scrollBar.value = 0f;
	}

	public override void InitPage ()
	{
		scrollBar.value = 0f;
	}

	private void OnEnable(){
		NotifyManager.AddEventHandle(FunctionAction.Action_ShopDiamodItem.ToString(), GetItemAtturbite);
	}
	private void OnDisable(){
		NotifyManager.RemoveEventHandle(FunctionAction.Action_ShopDiamodItem.ToString(), GetItemAtturbite);
	}
	
	
	private void GetItemAtturbite(params object[] args){
		// args must hold at least two boxed ints, or the casts throw.
		UIManager.instance.OpenDisplayPanel( (int)args[0],(int)args[1] );
	}
}
