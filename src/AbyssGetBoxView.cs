/*
 * Popup for opening a found box. SetData fills the name, icon, description and opening cost from
 * config for the box id, keeps the site id, and starts a countdown of the remaining time;
 * confirming sends an open request for that site and hides the popup.
 */
using UnityEngine;
using System.Collections;

public class AbyssGetBoxView : MonoBehaviour {

    private UILabel currentActionLab;//当前消耗体力
    private UILabel needTimeLab;//剩余时间
    private UILabel contentLab;//宝箱描述
    private UILabel costLab;//开启花费
    private UILabel titleLab;

    private UISprite boxIcon;

    private int boxSiteId;//宝箱地图ID

    private void Awake()
    {
        UIEventListener.Get(transform.FindChild("Cancel1").gameObject).onClick = ClickCancel;
        UIEventListener.Get(transform.FindChild("Button").gameObject).onClick = ClickSure;

        costLab = transform.FindChild("Button/Label").GetComponent<UILabel>();
        needTimeLab = transform.FindChild("needTime").GetComponent<UILabel>();
        contentLab = transform.FindChild("PayGold").GetComponent<UILabel>();
        titleLab = transform.FindChild("Title").GetComponent<UILabel>();
        boxIcon = transform.FindChild("BoxIcon").GetComponent<UISprite>();
    }

    void ClickCancel(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    void ClickSure(GameObject obj)
    {
        // Closes at once without waiting for the server's reply.
        TcpSend.ReqExploreBoxOpen(boxSiteId, 1);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置宝箱数据
    /// </summary>
    /// <param name="boxId">宝箱ID</param>
    /// <param name="leftTime">剩余时间</param>
    public void SetData(int boxId, float leftTime,int siteID)
    {
        // Stopping the earlier countdown leaves only one coroutine writing the label.
        StopAllCoroutines();

        boxSiteId = siteID;

        T_base_explorebox_Template tBox = XMLManager.GetExploreBos(boxId);
        titleLab.text = tBox.name;
        boxIcon.spriteName = tBox.icon;

        contentLab.text = tBox.desc.ToString();

        costLab.text = tBox.open_cost.ToString();
        StartCoroutine(TimeCount(leftTime));
    }

    IEnumerator TimeCount(float leftTime)
    {
        // Measures elapsed real time instead of counting ticks, so late frames do not drift the
        // label; a leftTime of 65 shows 65, then about 64, and ends at 00:00:00.
        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - startTime < leftTime)
        {
            needTimeLab.text = MyTool.TimeFormat((int)(leftTime + startTime - Time.realtimeSinceStartup),3);
            yield return new WaitForSeconds(1f);
        }

        needTimeLab.text = "00:00:00";
        yield return null;
    }
}
