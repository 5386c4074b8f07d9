/*
 * Drives one star reward box. Init compares the chapter's star total with the box threshold, looks
 * up the claim record for the current chapter, and from the result sets the box sprite, text,
 * color and a pooled glow effect. Clicking raises the show-award event with the box index and its
 * state, and disabling returns the effect to the pool.
 */
using UnityEngine;

public class StarAward : MonoBehaviour
{
    private UISprite m_boxIcon;
    private UILabel m_getFlagLab;
    private UILabel m_needStarLab;
    //index表示 1,2,3封印是第几个
    private int m_index;
    /*getFlag:
     *         1已激活,可以领取
     *         0没有激活,未达到条件
     *         2已经领取了
     * */
    private int m_getFlag;
    private GameObject m_effect;

    void Awake()
    {
        m_boxIcon = transform.FindChild("Box").GetComponent<UISprite>();
        m_getFlagLab = transform.FindChild("GetFlag").GetComponent<UILabel>();
        m_needStarLab = transform.FindChild("Num").GetComponent<UILabel>();
        UIEventListener.Get(m_boxIcon.gameObject).onClick = ShowAward;
    }

    void OnDisable()
    {
        RemoveEffect();
    }

    public void Init(int star, int index)
    {
        // The threshold is index times 10. Example: star 25 with index 2 reaches 20, so the record
        // for curChapterMapId is split on '#' and entry 1 is read. A 1 there sets flag 2; any
        // other value leaves flag 1 with the glow.
        m_index = index;
        m_getFlag = 1;

        m_needStarLab.text = (m_index * 10).ToString();

        if (star >= index * 10)
        {
            int count = GameManager.instrance.chapterStartRewardList.Count;

            for (int i = 0; i < count; i++)
            {
                if (GameManager.instrance.chapterStartRewardList[i].chapterId == GameManager.instrance.curChapterMapId)
                {
                    string[] starlist = (GameManager.instrance.chapterStartRewardList[i].starIsReceive).Split('#');
                    if (int.Parse(starlist[index - 1]) == 1)
                    {
                        m_getFlag = 2;

                        m_getFlagLab.enabled = true;
                        ComTool.SetLabel(m_getFlagLab, 772);

                        m_boxIcon.spriteName = "copy_box_2";

                        m_needStarLab.color = Color.yellow;
                        RemoveEffect();
                    }
                    break;
                }
            }

            if (m_getFlag == 1)
            {
                m_getFlagLab.enabled = true;
                ComTool.SetLabel(m_getFlagLab, 1010);

                m_boxIcon.spriteName = "copy_box_1";

                // The null check adds the effect only once across repeated Init calls.
                if (null == m_effect)
                {
                    m_effect = PoolManager.instrance.GetResource("FX_Ui_BaoXiang", m_boxIcon.transform, LayerMask.NameToLayer("UI"));
                }
            }
            m_needStarLab.color = Color.yellow;
        }
        else
        {
            // Below the threshold the label is hidden and any glow is removed.
            m_getFlag = 0;
            m_getFlagLab.enabled = false;

            m_boxIcon.spriteName = "copy_box_1";
            m_needStarLab.color = Color.white;
            RemoveEffect();
        }

        m_boxIcon.MakePixelPerfect();
    }

    private void ShowAward(GameObject obj)
    {
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowStarAward), m_index, m_getFlag);
    }

    private void RemoveEffect()
    {
        if (null != m_effect)
        {
            PoolManager.instrance.RecycleResource(m_effect);
            // Clearing the reference lets Init create a new effect later.
            m_effect = null;
        }
    }
}
