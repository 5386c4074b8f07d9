/*
 * A skill-book recast panel that adds up the points of the selected books against a target. Awake
 * reads the SkillBookRecastData config: the first three values are the points for quality 1–3
 * (shown in the description), and the fourth is the required total. SetInfo(true) starts
 * selectPoint from the player's stored skillBookPoint; AddAction adds points per quality as
 * BagView adds books, and the buttons turn white once the total differs from the stored value.
 * ClickRecoin builds a ReqSkillBookRecastMsg from BagView.selectBookInfo, and cancel asks BagView
 * to reset the panel.
 */
using UnityEngine;
using selvavel.proto.message;
using System.Collections.Generic;

public class BagRecoinPanel : MonoBehaviour {
    UILabel desLab;
    UILabel currNumLab;
    UISprite recoinBtn;
    UISprite cancelSeletBtn;
    UISlider expSlider;

    /// <summary>
    /// Indices 0–2 are the points for quality 1–3 and index 3 is the target, so the config needs at
    /// least four values.
    /// </summary>
    List<int> recyclePoint;
    public int needRecoinValue;
    int leftPoint;
    public int selectPoint;
    BagView mBagView;
    void Awake()
    {
        desLab = transform.FindChild("content").GetComponent<UILabel>();
        recoinBtn = transform.FindChild("recoin").GetComponent<UISprite>();
        cancelSeletBtn = transform.FindChild("cancelSelect").GetComponent<UISprite>();
        expSlider = transform.FindChild("Slider").GetComponent<UISlider>();
        currNumLab = transform.FindChild("Slider/Process").GetComponent<UILabel>();
        recyclePoint = XMLManager.GetBaseConfigDSTplt("SkillBookRecastData").config_value;
        // The content text stores line breaks as the two characters backslash and n; they are
        // turned into real newlines.
        string str = XMLManager.GetContentDSTplt(1728).Replace("\\n", "\n");
        desLab.text = string.Format(str, recyclePoint[0], recyclePoint[1], recyclePoint[2]);
        needRecoinValue = recyclePoint[3];
        UIEventListener.Get(recoinBtn.gameObject).onClick = ClickRecoin;
        UIEventListener.Get(cancelSeletBtn.gameObject).onClick = ClickCancelSelect;
        UIEventListener.Get(transform.FindChild("Icon").gameObject).onPress = PressIcon;
    }

    /// <summary>
    /// With isReset, the total is set back to the player's stored points; without it, the current
    /// total is kept and only the widgets are refreshed.
    /// </summary>
    public void SetInfo(bool isReset)
    {
        if (isReset)
        {
            selectPoint = GameManager.uInfo.skillBookPoint;
            currNumLab.text = selectPoint + "/" + needRecoinValue.ToString();
            // Black buttons mean nothing has been added beyond the stored points.
            recoinBtn.color = Color.black;
            cancelSeletBtn.color = Color.black;
            expSlider.value = (float)selectPoint / needRecoinValue;
        }
        else
        {
            currNumLab.text = selectPoint + "/" + needRecoinValue.ToString();
            if (selectPoint == GameManager.uInfo.skillBookPoint)
            {
                recoinBtn.color = Color.black;
                cancelSeletBtn.color = Color.black;
            }
            else
            {
                recoinBtn.color = Color.white;
                cancelSeletBtn.color = Color.white;
            }
            // The slider is the fraction of the target; for example, 50 of 100 gives 0.5.
            expSlider.value = (float)selectPoint / needRecoinValue;
        }
    }

    public void AddAction(int quality, BagView tBagView)
    {
        if (mBagView == null)
        {
            // The view is captured on the first add; until then, recast and cancel treat the
            // selection as empty.
            mBagView = tBagView;
        }
        // Quality is a 1-based index, so quality 2 adds recyclePoint[1]; for example, with values
        // {10,20,40,100}, a total of 30 becomes 50.
        selectPoint += recyclePoint[quality - 1];
        expSlider.value = (float)selectPoint / needRecoinValue;
        recoinBtn.color = Color.white;
        currNumLab.text = selectPoint + "/" + needRecoinValue.ToString();
        cancelSeletBtn.color = Color.white;
    }

    void ClickRecoin(GameObject obj)
    {
        // Recast and cancel share this guard: no points, no view, or no selected books shows
        // content 1729.
        if (selectPoint == 0 || mBagView == null || mBagView.selectBookInfo.Count == 0)
        {
            //请至少放置一件技能，再尝试重铸
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1729));
        }
        else
        {
            //请求
            if (GameManager.uInfo.level < 4)
            {
                // Recasting needs level 4; content 439 is shown with 4 filled in.
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(439), 4));
                return;
            }
            ReqSkillBookRecastMsg msg = new ReqSkillBookRecastMsg();
            // The selection map is keyed by uId, which is turned into the book's item id through
            // GameManager.bagItemDic, and its value is the count sent.
            foreach (KeyValuePair<int, int> keyValue in mBagView.selectBookInfo)
            {
                msg.skillBookList.Add(new SkillBookInfoMsg()
                {
                    skillBookId = GameManager.bagItemDic[keyValue.Key].id,
                    num = keyValue.Value
                });
            }
            TcpSend.ReqSkillBookRecast(msg);
        }
    }
    void ClickCancelSelect(GameObject obj)
    {
        if (selectPoint == 0 || mBagView == null || mBagView.selectBookInfo.Count == 0)
        {
            //请至少放置一件技能，再尝试重铸
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1729));
        }
        else
        { 
           mBagView.ResetRecoinPanel();
        }

       
    }

    private void PressIcon(GameObject obj, bool ispress)
    {
        if (ispress)
        { 
            // Holding the icon shows tip 289, and releasing it hides the tip.
            UIManager.instance.ShowMsgTips(289, false);
        }
        else
        { 
           GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }
    public bool isMax()
    {
        // This is true once the total reaches or passes the target; for example, 100 of 100 is
        // true.
        return selectPoint >= needRecoinValue;
    }
}
