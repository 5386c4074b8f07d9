/*
 * Pops up a 3D reward model with a scale tween and runs a callback when the player dismisses it.
 * ShowShopRewardUI must come first: it loads the model under ModelParent and stores the callback.
 * Clicking the mask or the tips object recycles the panel and runs the callback. While a guide is
 * active, only the tips object can close it.
 */
using UnityEngine;
using System;

public class ShopModelReward : MonoBehaviour {

    TweenScale	m_RewardTwSclae;
    GameObject m_CloseBtn;

    GameObject m_modelObj;
    GameObject m_modelParentObj;

    System.Action m_action;
    GameObject m_tipsClose;

    private void Awake() {

        m_CloseBtn = transform.FindChild("mask").gameObject;

        m_modelParentObj = transform.FindChild("Reward/ModelParent").gameObject;
        m_RewardTwSclae = transform.FindChild("Reward").GetComponent<TweenScale>();
		m_tipsClose = transform.FindChild("tips").gameObject;
		UIEventListener.Get(m_tipsClose).onClick = OpenLotteryRewardPanel;       
        UIEventListener.Get(m_CloseBtn).onClick = OpenLotteryRewardPanel;
    }

    public void ShowShopRewardUI(string modelname, System.Action action) {
        if(null != GuideManager.instance) {
            if(GuideManager.instance.m_OpenGuide) {
                GuideManager.instance.CloseTipObj(null);
            }
            // At special guide path 4, step 2, the pending guide click is closed as well.
            if(GuideManager.instance.SpecialpathIndex == 4 && GuideManager.instance.SpecialstepIndex == 2) {
                GuideManager.instance.CloseLastClick(null);
            }
        }
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
        // The model is placed on the BlurTip layer under ModelParent and its local rotation is
        // reset to zero.
        m_modelObj = PoolManager.instrance.GetResource(modelname, m_modelParentObj.transform, LayerMask.NameToLayer("BlurTip"));

        if(null != m_modelObj) {
            m_modelObj.transform.localEulerAngles = Vector3.zero;
        }

        m_RewardTwSclae.PlayForward();
        m_action = action;
    }

    private void OpenLotteryRewardPanel(GameObject go) {
        if(GuideManager.instance.m_OpebSpecialGuide || GuideManager.instance.m_OpenGuide) {
            // During a guide, mask clicks are ignored, so only the tips object closes the panel.
            if(go.name == "mask") {
                return;
            }
        }
        PoolManager.instrance.RecycleResource(gameObject, false);
        // This relies on ShowShopRewardUI having stored the callback first.
        m_action();      
    }

	private void OnDisable() {
        // Rewinds the tween so the next show plays from the start, then returns the model to the
        // pool and clears the reference.
        m_RewardTwSclae.ResetToBeginning();
        PoolManager.instrance.RecycleResource(m_modelObj, true);
        m_modelObj = null;
    }
}
