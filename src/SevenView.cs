/*
 * Drives the seven-day login activity panel. Awake caches the widgets and builds one
 * ActiveSevenItem row per seven-day template. InitPage refreshes the dates, login count, rows and
 * gift button from UIManager.instance.sevenListInfo. It builds the seven-day gift popup's reward
 * icons only on its first call and starts a coroutine that counts the gift purchase timer down
 * once per second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SevenView : View {
	
	private UILabel m_loginDayLab;
	
	private UILabel m_countTimeLab;
	
	private GameObject m_buyDespObj;
	
	private UILabel m_activeTimeLab;
	
	private UIScrollView m_scrollView;
	
	private UITable m_table;
	
	private GameObject m_sevenDaysGiftShowObj;
	
	private UIScrollView m_sevenGiftScrollView;
	
	private UITable m_sevenGiftTable;
	
	private UILabel m_sevenGiftDiamond;
	
	private UISprite m_buySevenGiftBtn;
	
	private int m_countTime;
	private UITexture m_titleBg;
	/// <summary>
	/// X position of the countdown label while a countdown runs. With no countdown running, the
	/// label moves to the gift icon's x instead.
	/// </summary>
	private float LastPos = 726f;
	private List<ActiveSevenItem> m_itemList = new List<ActiveSevenItem>();
	
	private bool m_firstInit = true;
	private bool m_isFirstActive = true;
	
	private void Awake() {
		m_loginDayLab = transform.FindChild("MakeDay").GetComponent<UILabel>();
		m_countTimeLab = transform.FindChild("Gif/GifBuyTime").GetComponent<UILabel>();
		m_buyDespObj = m_countTimeLab.transform.FindChild("GifBuyDes").gameObject;
		m_activeTimeLab = m_loginDayLab.transform.FindChild("ActiveTime").GetComponent<UILabel>();
		m_scrollView = transform.FindChild("Panel").GetComponent<UIScrollView>();
		m_table = m_scrollView.transform.FindChild("Table").GetComponent<UITable>();
		// Every re-layout of the table resets its scroll view, so the list starts from its
		// beginning once rows are positioned.
		m_table.onReposition = delegate() {
			m_scrollView.ResetPosition();
		};
		m_sevenDaysGiftShowObj = transform.FindChild("7DayGift").gameObject;
		m_sevenGiftScrollView = m_sevenDaysGiftShowObj.transform.FindChild("Panel").GetComponent<UIScrollView>();
		m_sevenGiftTable = m_sevenGiftScrollView.transform.FindChild("Table").GetComponent<UITable>();
		m_sevenGiftDiamond = m_sevenDaysGiftShowObj.transform.FindChild("Diamond").GetComponent<UILabel>();
		m_buySevenGiftBtn = m_sevenDaysGiftShowObj.transform.FindChild("Btn").GetComponent<UISprite>();
		m_sevenGiftDiamond.text = XMLManager.GetBaseConfigDSTplt("sevenGiftPrice").config_value[0].ToString();
		m_titleBg = transform.FindChild("Title").GetComponent<UITexture>();
		UIEventListener.Get(transform.FindChild("Gif/GifIcon").gameObject).onClick = ShowSevenGift;
		UIEventListener.Get(m_sevenDaysGiftShowObj.transform.FindChild("CloseBtn").gameObject).onClick = CloseSevenGift;
		UIEventListener.Get(m_buySevenGiftBtn.gameObject).onClick = DoGetSevenGift;
		if(null == m_titleBg.mainTexture) {
			m_titleBg.mainTexture = Resources.Load("NewUI/Active/Seven_title") as Texture;
		}
		
		// i is the row index, so backgrounds alternate in the order the DataSet enumerates its
		// entries.
		int i = 0;
		foreach(KeyValuePair<int, T_base_activity_seven_Template> item in XMLManager.baseActivitySeven.DataSet) {
			GameObject obj = PoolManager.instrance.GetResource("UI_ActiveSevenItem", m_table.transform, UnityEngine.LayerMask.NameToLayer("UI"));
			ActiveSevenItem seven_item = obj.GetComponent<ActiveSevenItem>();
			seven_item.SetInfo(item.Value, m_scrollView,i);
			m_itemList.Add(seven_item);
			i++;
		}
		m_table.repositionNow = true;
	}
	
	private void OnDisable() {
		// Disabling the page makes the next InitPage reset the list position once.
		m_isFirstActive = true;
	}
	
	public override void InitPage() {
		// Stopping the coroutine by name first keeps repeated InitPage calls from running two
		// countdowns at once.
		StopCoroutine("CountTime");
		if(m_isFirstActive) {
			m_scrollView.ResetPosition();
			m_isFirstActive = false;
		}
		// openTime gives at least two second offsets from GameManager.startTime: the first is the
		// start and the second is the end. Only month and day are shown.
		List<int> temp = MyTool.GetXmlChild(UIManager.instance.sevenListInfo.openTime);
		System.DateTime start = GameManager.startTime.AddSeconds(temp[0]);
		System.DateTime end = GameManager.startTime.AddSeconds(temp[1]);
		ComTool.SetReplaceLabel(m_activeTimeLab, 936, start.Month, start.Day, end.Month, end.Day);
		m_sevenGiftScrollView.ResetPosition();
		ComTool.SetReplaceLabel(m_loginDayLab, 944, UIManager.instance.sevenListInfo.loginNum);
		if(UIManager.instance.sevenListInfo.buyGiftCountDown > 0) {			
			m_countTimeLab.transform.localPosition = new Vector3(LastPos, m_countTimeLab.transform.localPosition.y, m_countTimeLab.transform.localPosition.z);
			m_countTimeLab.enabled = true;
			m_countTime = UIManager.instance.sevenListInfo.buyGiftCountDown;
			m_buyDespObj.SetActive(true);
			StartCoroutine("CountTime");	
			m_buySevenGiftBtn.color = Color.black;
		} else {
			m_countTimeLab.transform.localPosition = new Vector3(transform.FindChild("Gif/GifIcon").localPosition.x, m_countTimeLab.transform.localPosition.y, m_countTimeLab.transform.localPosition.z);
			m_buyDespObj.SetActive(false);
			if(UIManager.instance.sevenListInfo.loginGiftStatus == 1) {
				m_countTimeLab.enabled = true;
				m_buySevenGiftBtn.color = Color.white;
				ComTool.SetReplaceLabel(m_countTimeLab, 945);
			} else {
				m_countTimeLab.enabled = false;
				m_buySevenGiftBtn.color = Color.black;
			}
		}
		// Rows are matched to server entries by position. sevenList may hold no more entries than
		// m_itemList, which has one row per template.
		int len = UIManager.instance.sevenListInfo.sevenList.Count;
		for(int i = 0; i < len; i++) {
			m_itemList[i].Init(UIManager.instance.sevenListInfo.sevenList[i]);
		}
		// m_firstInit keeps gift rewards from being added again on later calls. Each gift entry is
		// (id, count, reward type).
		if(m_firstInit && UIManager.instance.sevenListInfo != null) {
			List<List<int>> gift = MyTool.GetXmlSecondaryChild(UIManager.instance.sevenListInfo.sevenGift);
			len = gift.Count;
			for(int i = 0; i < len; i++) {
				GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_sevenGiftTable.transform, UnityEngine.LayerMask.NameToLayer("UI"));
				obj.GetComponent<MailRewardItem>().Init(gift[i][0], gift[i][1], (RewardType)gift[i][2]);				
			}
			m_sevenGiftTable.repositionNow = true;
			m_firstInit = false;
		}
	}
	
	private void ShowSevenGift(GameObject obj) {
		m_sevenDaysGiftShowObj.SetActive(true);
		m_buySevenGiftBtn.color = m_buySevenGiftBtn.color;
	}
	
	private void CloseSevenGift(GameObject obj) {
		m_sevenDaysGiftShowObj.SetActive(false);
	}
	
	private void DoGetSevenGift(GameObject obj) {
		// The gift can be requested only with status 1 and no countdown left. That is the same
		// state in which InitPage draws the button white.
		if(UIManager.instance.sevenListInfo.loginGiftStatus == 1 && UIManager.instance.sevenListInfo.buyGiftCountDown <= 0) {
			TcpSend.RequestSevenActivityGift(1, 7);
		}
	}
	
	private IEnumerator CountTime() {
		// Each pass shows the remaining seconds and then decrements them. With 3, the label shows
		// 3, 2 and 1 a second apart, and the loop ends without showing 0.
		for(int i = m_countTime; i > 0; i--) {
			m_countTimeLab.text = MyTool.TimeFormat(m_countTime, 3);
			m_countTime--;
			yield return new WaitForSeconds(1);
		}
	}
}
