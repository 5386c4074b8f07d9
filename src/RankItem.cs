/*
 * Fills one row of a ranking list from a LadderRankPlayerInfo. Init takes the zero-based row
 * index: rows 0 to 2 show a prize sprite "copter_rank_1" to "copter_rank_3" instead of a number,
 * later rows show index + 1, and even and odd rows use different backgrounds. It also stores the
 * player id and embattle type, which a click on the head icon passes to
 * UIManager.instance.ShowPlayerMsg.
 */
using UnityEngine;

public class RankItem : MonoBehaviour
{
    //玩家名字
    private UILabel mName;
    //玩家等级
    private UILabel mLv;
    //玩家积分
    private UILabel mScore;
    //玩家名次
    private UILabel mRankNum;

    //玩家头像
    private UISprite mHead;
    //玩家名次奖励图片
    private UISprite mPrize;
    //玩家积分 积分;段位;威望
    private UILabel mDesp;

    private UISprite m_bg;
	private int playerId;
	private int m_embattleType;
    void Awake()
    {
        mName = this.transform.FindChild("name").GetComponent<UILabel>();
        mHead = this.transform.FindChild("head").GetComponent<UISprite>();
        mLv = this.transform.FindChild("lv").GetComponent<UILabel>();
        mScore = this.transform.FindChild("score").GetComponent<UILabel>();
        mPrize = this.transform.FindChild("prize").GetComponent<UISprite>();
        m_bg = this.transform.FindChild("bg").GetComponent<UISprite>();
        mRankNum = this.transform.FindChild("ranknum").GetComponent<UILabel>();
        mDesp = mScore.transform.FindChild("label").GetComponent<UILabel>();
        UIEventListener.Get(mHead.gameObject).onClick = DoShowPlayerInfo;
    }

    /// <summary>
    /// Hides both the prize sprite and the rank number first, so a reused row shows only the one
    /// chosen for its new index.
    /// </summary>
    public void Init(int index,LadderRankPlayerInfo tInfo,string desp,int embattleType = 0)
    {
        playerId = tInfo.id;
        mName.text = tInfo.name;
        gameObject.SetActive(true);
        mHead.spriteName = tInfo.icon;
        mLv.text = tInfo.lv.ToString();
        mScore.text =tInfo.integral.ToString();
        mDesp.text = desp; 
		m_embattleType = embattleType;
        mPrize.gameObject.SetActive(false);
        mRankNum.gameObject.SetActive(false);
        if (index < 3)
        {
            mPrize.gameObject.SetActive(true);
            mPrize.spriteName = "copter_rank_"+(index+1);
        }
        else
        {
            mRankNum.gameObject.SetActive(true);
            mRankNum.text = (index+1).ToString();
        }
        // Row 4 (index 3) shows "4" on the "common_black_bg2" background, and row 1 shows
        // "copter_rank_1" on "common_black_bg".
        m_bg.spriteName = (index%2)== 0 ?"common_black_bg":"common_black_bg2";
        mPrize.MakePixelPerfect();
    }

    void DoShowPlayerInfo(GameObject go)
    {
		Debug.Log(playerId);
		UIManager.instance.ShowPlayerMsg(playerId,m_embattleType);
    }
}
