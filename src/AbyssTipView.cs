/*
 * Popup for buying action points in abyss exploration. Awake reads two values from the ActionBuy
 * config and wires the cancel and buy buttons. SetData fills the labels and starts a countdown
 * that updates once a second. Either buy button sends a purchase request for 1 or 5 and then hides
 * the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AbyssTipView : MonoBehaviour {
    private UILabel currentActionLab;
    private UILabel needTimeLab;
    private UILabel costLab;
    private string costStr;
    private string getStr;

    void Awake() {
        UIEventListener.Get(transform.FindChild("Cancel1").gameObject).onClick = ClickCancel;
        UIEventListener.Get(transform.FindChild("Cancel").gameObject).onClick = ClickCancel;
        UIEventListener.Get(transform.FindChild("Button").gameObject).onClick = ClickSure;
        UIEventListener.Get(transform.FindChild("Button5").gameObject).onClick = ClickSure5;
        currentActionLab = transform.FindChild("currentAction").GetComponent<UILabel>();
        needTimeLab = transform.FindChild("needTime").GetComponent<UILabel>();
        costLab = transform.FindChild("PayGold").GetComponent<UILabel>();
        // Both config values are read once here and later formatted into text 6235 in SetData,
        // with the first value as the cost.
        costStr = (XMLManager.GetBaseConfigDSTplt("ActionBuy").config_value[0]).ToString();
        getStr = (XMLManager.GetBaseConfigDSTplt("ActionBuy").config_value[1]).ToString();
    }

    void ClickCancel(GameObject obj) {
        gameObject.SetActive(false);
    }

    void ClickSure(GameObject obj) {
        TcpSend.ReqExploreBuy(1);
        gameObject.SetActive(false);
    }

    void ClickSure5(GameObject obj)
    {
        TcpSend.ReqExploreBuy(5);
        gameObject.SetActive(false);
    }

    public void SetData(string currAc, float leftTime) {
        // Stopping earlier coroutines first keeps two countdowns from writing to needTimeLab when
        // SetData is called again while the popup is open.
        StopAllCoroutines();
        currentActionLab.text = currAc.ToString();
        costLab.text = string.Format(XMLManager.GetContentDSTplt(6235), costStr, getStr);
        StartCoroutine(TimeCount(leftTime));
    }

    IEnumerator TimeCount(float leftTime) {
        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - startTime < leftTime) {
            // Remaining seconds are truncated: with leftTime 90.7, a read 0.4 s after start shows
            // 90. WaitForSeconds waits in scaled time, so the label updates only while game time
            // runs.
            needTimeLab.text = MyTool.TimeFormat((int)(leftTime + startTime - Time.realtimeSinceStartup), 3);
            yield return new WaitForSeconds(1f);
        }
        needTimeLab.text = "00:00:00";
        yield return null;
    }
}
