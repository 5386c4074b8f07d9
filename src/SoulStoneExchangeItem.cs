/*
 * Shows one soul stone exchange row built from a task template, with a button that requests the
 * exchange. Awake gathers the grid's child slots, each with an Item and a progress Label. SetInfo
 * puts required items first, then gold and diamond costs, and the reward in the last slot. It
 * hides unused slots and sets m_isEnough and m_isFull from the player's stock and the exchange
 * counts in UIManager. DoExchange reads those two flags before sending the request, so SetInfo
 * must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoulStoneExchangeItem : MonoBehaviour {
	private UIGrid m_materialGrid;
	private List<GameObject> m_materialParentList=new List<GameObject>();
	private List<MailRewardItem> m_materialtemList=new List<MailRewardItem>();
	private List<UILabel> m_progressList=new List<UILabel>();
	private UISprite m_exchangeBtn;
	private UILabel m_exchangeTimes;
	/// <summary>
	/// Set by SetInfo: m_isEnough is false when any item, gold or diamond cost is short, and
	/// m_isFull is true when the repeat limit is reached.
	/// </summary>
	private bool m_isEnough;
	private bool m_isFull;
	private int m_baseNum;
	private UISprite m_bg;
	private UILabel m_finishTips;
	public int m_taskId;

	void Awake(){
		m_materialGrid=transform.FindChild("Grid").GetComponent<UIGrid>();
		// Slot order follows the child order under the grid transform.
		foreach(Transform child in m_materialGrid.transform){
			m_materialParentList.Add(child.gameObject);
			m_materialtemList.Add(child.transform.FindChild("Item").GetComponent<MailRewardItem>());
			m_progressList.Add(child.transform.FindChild("Label").GetComponent<UILabel>());
		}
		m_exchangeBtn=transform.FindChild("Button").GetComponent<UISprite>();
		m_exchangeTimes=transform.FindChild("Tips").GetComponent<UILabel>();
		m_bg=transform.FindChild("Bg").GetComponent<UISprite>();
		m_finishTips=transform.FindChild("FinishTips").GetComponent<UILabel>();
		UIEventListener.Get(m_exchangeBtn.gameObject).onClick=DoExchange;
	}

	public void SetInfo(T_base_task_Template task_template){
		m_taskId=task_template.task_id;
		int totalNum=m_materialParentList.Count;
		m_isEnough=true;
		bool needGold=false;
		bool needDiamond=false;
		for(int i=0;i<totalNum;i++){
			// Slot i shows required item [i][0] against count [i][1]: the text is green when there
			// is enough and red otherwise. For example, having 3 of 5 shows a red "3/5" and clears
			// m_isEnough.
			if(i<task_template.remove_item_list.Count){
				if(!m_materialParentList[i].gameObject.activeSelf){
					m_materialParentList[i].gameObject.SetActive(true);
				}
				m_materialtemList[i].Init(task_template.remove_item_list[i][0],0,RewardType.Item);
				int haveItemNum=GameManager.instrance.GetItemNum(task_template.remove_item_list[i][0]);
				string tipColor = haveItemNum >= task_template.remove_item_list[i][1] ? "[25DD16]" : "[FF0000]";
				m_progressList[i].text=tipColor+haveItemNum+"[-]"+"/"+task_template.remove_item_list[i][1];
				if(haveItemNum<task_template.remove_item_list[i][1]){
					m_isEnough=false;
				}
			}else if(i==m_materialParentList.Count-1){
				if(!m_materialParentList[i].gameObject.activeSelf){
					m_materialParentList[i].gameObject.SetActive(true);
				}
				m_materialtemList[i].Init(task_template.award_item_list[0][0],0,RewardType.Item);
			}else if(task_template.remove_resource.Count>0 && task_template.remove_resource[0]>0 && !needGold){
				if(!m_materialParentList[i].gameObject.activeSelf){
					m_materialParentList[i].gameObject.SetActive(true);
				}
				m_materialtemList[i].Init(10000,0,RewardType.Gold);
				string tipColor = GameManager.uInfo.gold >= task_template.remove_resource[0] ? "[25DD16]" : "[FF0000]";
				m_progressList[i].text=tipColor+GameManager.uInfo.gold+"[-]"+"/"+task_template.remove_resource[0];
				if(GameManager.uInfo.gold<task_template.remove_resource[0]){
					m_isEnough=false;
				}
				needGold = true;
			}else if(task_template.remove_resource.Count>1 && task_template.remove_resource[1]>0 && !needDiamond){
				if(!m_materialParentList[i].gameObject.activeSelf){
					m_materialParentList[i].gameObject.SetActive(true);
				}
				m_materialtemList[i].Init(20000,0,RewardType.Diamond);
				string tipColor = GameManager.uInfo.diamond >= task_template.remove_resource[1] ? "[25DD16]" : "[FF0000]";
				m_progressList[i].text=tipColor+GameManager.uInfo.diamond+"[-]"+"/"+task_template.remove_resource[1];
				if(GameManager.uInfo.diamond<task_template.remove_resource[1]){
					m_isEnough=false;
				}
				needDiamond=true;
			}else{
				if(m_materialParentList[i].gameObject.activeSelf){
					m_materialParentList[i].gameObject.SetActive(false);
				}
			}
		}
		// Re-lays out the grid after slots were shown or hidden.
		m_materialGrid.repositionNow=true;

		int haveTime=0;
		// haveTime stays 0 when no message matches this task.
		for(int i=0;i<UIManager.instance.soulStoneExchangeMsgList.Count;i++){
			if(UIManager.instance.soulStoneExchangeMsgList[i].activityId==task_template.task_id){
				haveTime=UIManager.instance.soulStoneExchangeMsgList[i].getTimes;
				break;
			}
		}

		int maxTime=task_template.repeat_times;
		// With repeat_times 3 and getTimes 3 the row is full, so the button is hidden and the
		// finish tip shown.
		m_isFull=haveTime>=maxTime;
		if(m_isFull){
			m_finishTips.enabled=true;
			m_exchangeTimes.enabled=false;
			m_exchangeBtn.gameObject.SetActive(false);
		}else{
			m_finishTips.enabled=false;
			m_exchangeTimes.enabled=true;
			m_exchangeBtn.gameObject.SetActive(true);
			ComTool.SetReplaceLabel(m_exchangeTimes,1335,haveTime,maxTime);
			// A short row tints the button black but leaves it clickable; DoExchange then shows
			// content 833.
			m_exchangeBtn.color=m_isEnough?Color.white:Color.black;
		}
	}

	private void DoExchange(GameObject obj){
		if(m_isFull){
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1337));
			return;
		}
		if(!m_isEnough){
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(833));
			return;
		}
		TcpSend.ReqActiveSoulStone(m_taskId);
	}

	public void SetIndex(int index){
		// Even indices get one background and odd indices the other, so rows alternate.
		if(index%2==0){
			m_bg.spriteName="common_black_bg";
		}else{
			m_bg.spriteName="common_black_bg2";
		}
	}
}
