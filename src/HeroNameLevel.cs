/*
 * Shows a hero's name and level label pair plus a clickable tip bubble, and pins the whole object
 * to a stored world position every frame. The four-argument SetInfo colours both labels by quality
 * and stores the position that Update keeps applying. The tip appears through SetTipInfo and hides
 * on click or through CloseTip.
 */
using UnityEngine;
using LitJson;

public class HeroNameLevel : MonoBehaviour
{
    private UILabel mName;
    private UILabel mLevel;
    public Vector3 mCurrentVect3 = new Vector3();
    private UILabel m_tip;

    void Awake()
    {
        mName = transform.FindChild("nameText").GetComponent<UILabel>();
        mLevel = transform.FindChild("level").GetComponent<UILabel>();
        m_tip = transform.FindChild("Tip").GetComponent<UILabel>();
        UIEventListener.Get(m_tip.gameObject).onClick = Close;
        // The name label starts hidden, and neither SetInfo overload turns it back on; they only
        // change its text and colour.
        mName.enabled=false;
    }

    void Update()
    {
        transform.position = mCurrentVect3;
    }

    public void SetInfo(string strName, string strLevel)
    {
        mName.text = strName;
        mLevel.text = "Lv." + strLevel;
    }

    public void SetInfo(string strName,string strLevel,Vector3 ppVect3,int quality)
    {
        mName.text = strName;
        mName.color = UIManager.instance.getHeroColor(quality);
        mLevel.text = "Lv." + strLevel;
        mLevel.color = UIManager.instance.getHeroColor(quality);
        mCurrentVect3 = ppVect3;
    }

    public void SetTipInfo(string text, int index)
    {
        if (GuideManager.instance.canGuide || GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)//新手引导过程中，不添加Tip
        {
            m_tip.gameObject.SetActive(false);
            return;
        }
        UIManager.instance.GetChatWidth(ref m_tip, text, 360);
       
        // Only index 2 changes the pivot. Any other index keeps whatever pivot the label already
        // had, including BottomLeft left over from an earlier call.
        if (index == 2)
        {
            m_tip.pivot = UIWidget.Pivot.BottomLeft;
        }
        m_tip.gameObject.SetActive(true);
    }

    private void Close(GameObject go)
    {
        m_tip.gameObject.SetActive(false);
    }
    public void CloseTip()
    {
        if (null != m_tip)
        {
            m_tip.gameObject.SetActive(false);
        }
    }
}
