/*
 * Shows one explore event from its template: title, description with the given name filled in, and
 * a reward item. Confirming sends a thanks request, hides the panel, then runs the callback passed
 * to SetInfo.
 */
using UnityEngine;
using System;

public class AbyssEventView:MonoBehaviour
{
    UILabel title;
    UILabel contentLab;
    MailRewardItem mailItem;
    Action mAction;
    void Awake()
    {
        UIEventListener.Get(transform.FindChild("Button").gameObject).onClick = ClickSure;
        title = transform.FindChild("Title").GetComponent<UILabel>();
        contentLab = transform.FindChild("PayGold").GetComponent<UILabel>();
        mailItem = transform.FindChild("UI_MailRewardItem").GetComponent<MailRewardItem>();
    }

    public void SetInfo(int eventId, string tName, Action action)
    {
        T_base_exploreevent_Template tt = XMLManager.GetEExploreEvent(eventId);
        title.text = tt.name;
        contentLab.text = string.Format(tt.desc, tName);
        // Entry 1 of the award array is cast to RewardType and passed last; entries 0 and 2 are
        // passed first and second.
        mailItem.Init(tt.award[0], tt.award[2], (RewardType)tt.award[1]);
        // Stored for ClickSure; a later SetInfo replaces it.
        mAction = action;
    }

    void ClickCancel(GameObject obj)
    {
        gameObject.SetActive(false);
    }
    void ClickSure(GameObject obj)
    {
        TcpSend.ReqExploreThanks();
        gameObject.SetActive(false);
        // The callback runs only after the request is sent and the panel hidden, and is skipped
        // when it is null.
        if (mAction != null)
        {
            mAction();
        }
    }
    void ClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }
}
