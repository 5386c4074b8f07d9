/*
 * Shows a reward popup whose cells appear one at a time and which can only close after the last
 * cell has played. ShowRewardUI fills the grid with pooled RewardItemScript cells, each inactive
 * and named by its index. When the grid finishes repositioning, SetTableFinish plays the popup
 * animation. A cell's ShowNext raises Action_ShowRewardAnim with its index, and DoShowNextReward
 * either activates the next cell or, after the last, sets canClose. CloseRewardUI then recycles
 * the cells, runs the stored callback once and returns the popup to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;


public class RewardShowUI : MonoBehaviour {
    UIGrid m_RewardTable;
    UILabel m_TitleName;
    UILabel m_Content;
    /// <summary>
    /// Callback run once on close. ShowRewardUI only replaces it when a non-null one is passed, so
    /// a null argument keeps any earlier callback.
    /// </summary>
    System.Action m_action;
    List<GameObject> m_RewardItemObjList = new List<GameObject>();
    /// <summary>
    /// Cleared in OnEnable and set when DoShowNextReward reaches the last index. CloseRewardUI
    /// returns early while it is false.
    /// </summary>
    bool canClose;

    UILabel m_GoldMineFighTip;

	GameObject m_CloseLabel;
    void Awake () {
        m_RewardTable = transform.FindChild("Reward/Plane/Table").GetComponent<UIGrid>();
        m_TitleName = transform.FindChild("Reward/Title").GetComponent<UILabel>();

         m_GoldMineFighTip = transform.FindChild ("Reward/Title/goldTip").GetComponent<UILabel>();

        m_Content = transform.FindChild("Reward/Content").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Mask/Mask").gameObject).onClick = 
                (UIEventListener.VoidDelegate)CloseRewardUI;
        UIEventListener.Get(transform.FindChild("Mask/Bg1").gameObject).onClick = 
                    (UIEventListener.VoidDelegate)CloseRewardUI;
        UIEventListener.Get(transform.FindChild("Reward/Label").gameObject).onClick = 
                    (UIEventListener.VoidDelegate)CloseRewardUI;
        m_RewardTable.onReposition = SetTableFinish;//display the rewardItem one by one 

    }

    

    void OnEnable()
    {
		GameManager.instrance.PlaySound ("Huodewupin");
		// The handler is added on enable and removed on disable, so cell events only advance this
		// popup while it is active.
		NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowRewardAnim), DoShowNextReward);
        canClose = false;
    }
    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowRewardAnim), DoShowNextReward);
        

        // Any cells still listed go back to the pool when the popup is disabled without going
        // through CloseRewardUI.
        for (int i = 0, max = m_RewardItemObjList.Count; i < max; i++)
        {
            PoolManager.instrance.RecycleResource(m_RewardItemObjList[i].gameObject);
        }
        m_RewardItemObjList.Clear();
    }
        
    /// <summary>
    /// show the reward  list
    /// </summary>


			public void ShowRewardUI(List<ArenRewardItem> list, System.Action do_action = null, string titleName = "", string content="")
    {
        if (string.IsNullOrEmpty(titleName))
            m_TitleName.text = XMLManager.GetContentDSTplt(1068);// "获得物品";
        else
            m_TitleName.text = titleName;
		// An empty content string hides the content label. A null content compares unequal to
		// string.Empty, so the label is shown with null text.
		if (content != string.Empty) {
			m_Content.text = content;
		}
		m_Content.gameObject.SetActive(content != string.Empty);
        m_RewardItemObjList.Clear();
        if (do_action != null)
            m_action = do_action;

        for (int j = 0; j < list.Count; j++)
        {
            if (XMLManager.baseItemDS.HasTemplate (list [j].id)) {
                T_base_item_Template rewardTemplate = XMLManager.GetBaseItemSDTplt (list [j].id);
                if (rewardTemplate.use_fun == 8 && rewardTemplate.use_type == 6 && list [j].id == 1001) {
                    int itemNum = GameManager.instrance.GetItemNum (list [j].id);
                    if (itemNum >= 2) {
                    }
                }
            }

            // Each cell comes from the pool under the grid. It is named by its index so ShowNext
            // can report its position, and it stays inactive until its turn.
            GameObject obj = PoolManager.instrance.GetResource("UI_ShowRewardItem", m_RewardTable.transform, LayerMask.NameToLayer("BlurTip"));
            obj.name = j.ToString();
            obj.SetActive(false);
            m_RewardItemObjList.Add(obj);

            m_RewardItemObjList[j].GetComponent<RewardItemScript>().Init(list[j]);

            obj = null;
        }

        if (list.Count < m_RewardItemObjList.Count)
        {
            for (int j = m_RewardItemObjList.Count, k = list.Count; k < j; k++)
            {
                m_RewardItemObjList[k].SetActive(false);
            }
        }

        
        // Long lists are anchored at the top of the clipped panel. Fewer than 20 rewards are
        // recentred on the grid instead.
        m_RewardTable.transform.localPosition =new Vector3(-21.2f,140f,0f);
        m_RewardTable.pivot  = UIWidget.Pivot.Top;
        m_RewardTable.transform.parent.GetComponent<UIPanel>().clipOffset = new Vector2(0,  -8);
        m_RewardTable.transform.parent.localPosition = new Vector3(0,  8,0);


        if (list.Count<20){
            m_RewardTable.transform.localPosition =new Vector3(-21.2f,0f,0f);
            m_RewardTable.pivot  = UIWidget.Pivot.Center;
        }
        
        // The grid lays out on its next update and then fires onReposition, which starts
        // SetTableFinish.
        m_RewardTable.repositionNow = true;

        Invoke("Play", 0.2f);

        m_GoldMineFighTip.gameObject.SetActive(false);

		// The gold-mine tip appears only on the mine-fight panel, and only when the title is the
		// default one from content 1068.
		if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_MineFightPanel && m_TitleName.text == XMLManager.GetContentDSTplt(1068)) {
			m_GoldMineFighTip.gameObject.SetActive (true);


		}

		if (GuideManager.instance.pathIndex == 18 &&GuideManager.instance.stepIndex == 3) {
			GuideManager.instance.CloseTipObj (null);
		}


    }





    void Play()
    {
    }


    /// <summary>
    /// Closes the reward user interface.
    /// </summary>
    /// <param name="obj">Object.</param>
    void CloseRewardUI(GameObject obj)
    {
        // During guide path 18 the guide tip closes on any click, even when the close is refused
        // below. In the special guide, clicks on Mask or Bg1 are ignored, so only Reward/Label can
        // close.
        if(GuideManager.instance.pathIndex == 18)
        {
            GuideManager.instance.CloseTipObj(null);
        }


        if (GuideManager.instance.m_OpebSpecialGuide)
        {

            if (obj.name == "Mask" || obj.name == "Bg1")
            {
                return;
            }
        }
        if (!canClose) {
            return;
        }

        // Cells are recycled before the callback runs. The callback is cleared afterwards so it
        // cannot run twice.
        GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);
        for (int i = 0; i < m_RewardItemObjList.Count; i++)
        {

            PoolManager.instrance.RecycleResource(m_RewardItemObjList[i], true);
        }
        if (m_action != null)
        {
            m_action();
            m_action = null;
        }
        m_RewardItemObjList.Clear();

        PoolManager.instrance.RecycleResource(gameObject);

    }

    void SetTableFinish()
    {
        GetComponent<Animation>().Play();
    }

    /// <summary>
    /// Starts the chain by showing and animating the first cell. Later cells follow through
    /// DoShowNextReward.
    /// </summary>
    void DoShowReward()
    {
        if (m_RewardItemObjList.Count > 0)
        {
            m_RewardItemObjList[0].gameObject.SetActive(true);
            m_RewardItemObjList[0].GetComponent<Animation>().Play();
        }
    }
    void DoShowNextReward(params object[] args)
    {
        // args[0] is the index of the cell that just finished. With 3 cells, index 2 equals Count
        // - 1 and sets canClose, while index 1 starts cell 2. With no cells, any index of -1 or
        // more sets canClose.
        int index = (int)args[0];
        if (index >= m_RewardItemObjList.Count - 1)
        {
            canClose = true;
            return;
        }
        m_RewardItemObjList[index + 1].gameObject.SetActive(true);
        m_RewardItemObjList[index + 1].GetComponent<Animation>().Play();
    }
}
