/*
 * Shows one guild row in the search list and turns its button into an apply request.
 * GangSearchPanel calls Init with a server entry, the row index and itself. A click sends
 * TcpSend.ReqGangApply and writes the gang id to the panel's cancelApplyId, so the panel's
 * RefreshPage can later set this row's button. A row scrolling into view near the end of the
 * loaded entries makes the panel request the next page.
 */
using UnityEngine;
using selvavel.proto.message;

public class GangItem : MonoBehaviour
{
    UILabel  presidentName;
    UILabel  gangName;
    UILabel  level;
    UILabel  menberNum;
    UILabel  btnLabel;
    UISprite enterBtn;
    UISprite bg;
    bool     hasApply;
    bool     hasFull;
    public int  gangId;
    int      myIndex;
	GangSearchPanel mSearchView;

    void Awake()
    {
        presidentName = transform.FindChild("huizhang").GetComponent<UILabel>();
        gangName = transform.FindChild("gangName").GetComponent<UILabel>();
        level = transform.FindChild("lv").GetComponent<UILabel>();
        menberNum = transform.FindChild("count").GetComponent<UILabel>();
        enterBtn = transform.FindChild("EnterBtn").GetComponent<UISprite>();
        btnLabel = transform.FindChild("EnterBtn/Label").GetComponent<UILabel>();
        bg       = transform.FindChild("Bg").GetComponent<UISprite>();
        UIEventListener.Get(enterBtn.gameObject).onClick = ClickBtn;
    }

    public void Init(GangSimpleInfoMsg info, int tIndex, GangSearchPanel tView)
    {
	    mSearchView = tView;
        presidentName.text = info.presidentName;
        gangName.text = info.gangName;
        level.text = info.level.ToString();
        int totalNum = XMLManager.GetGangLevel(info.level).menberNum;
        menberNum.text = info.menberNum + "/" + totalNum;
        // A gang is full when its member count equals its level's capacity; RefreshApplyBtn then
        // shows the full text and ClickBtn ignores clicks.
        hasFull = info.menberNum == totalNum ? true : false;
        RefreshApplyBtn(info.apply != 0);
        bg.spriteName = tIndex % 2 == 1 ? "union_black_bg" : "union_black_bg2";
        gangId = info.id;
        name = tIndex.ToString();
        gameObject.SetActive(true);
        myIndex = tIndex;
    }

    public void RefreshApplyBtn(bool applyState)
    {
        hasApply = applyState;
        if (!hasFull)
        {
            btnLabel.text = hasApply ? XMLManager.GetContentDSTplt(1507) : XMLManager.GetContentDSTplt(1508);
            enterBtn.spriteName = hasApply ? "common_green_btn" : "common_blue_btn2";
        }
        else
        {
            btnLabel.text = XMLManager.GetContentDSTplt(1509);
            enterBtn.spriteName = "common_green_btn";
        }
    }

    void ClickBtn(GameObject obj)
    {
        if (hasFull)
        {
            return;
        }
        if (hasApply)
        {
            // Sends 2 when an application is recorded for this row and 1 otherwise; the button is
            // not changed here but waits for the panel's RefreshPage.
            TcpSend.ReqGangApply(gangId, 2);
        }
        else
        {
            TcpSend.ReqGangApply(gangId, 1);
        }
		mSearchView.cancelApplyId = gangId;
    }

    private void OnBecameVisible()
    {
        // Fires when the row six places before the loaded count becomes visible: with
        // currentGangCount 20, row index 14 triggers GetNextGang.
        if (myIndex == mSearchView.currentGangCount-6)
        {
            mSearchView.GetNextGang();
        }
    }
}
