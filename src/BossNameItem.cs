/*
 * Shows one boss entry as a name label and a drop icon sprite taken from a boss template. It keeps
 * the boss id so that pressing the icon opens a tip for that boss, and releasing the press or
 * dragging off the icon hides the shared tip object again.
 */
using UnityEngine;

public class BossNameItem : MonoBehaviour {

    private UILabel m_bossName;
    private UISprite m_icon;
    private int m_bossId;

	private void Awake () {
        m_bossName = transform.FindChild("Name").GetComponent<UILabel>();
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();

        // Press and drag-out both lead to hiding, so the tip cannot stay up after the finger
        // leaves the icon.
        UIEventListener.Get(m_icon.gameObject).onPress = ShowMsgTips;
        UIEventListener.Get(m_icon.gameObject).onDragOut = DoHideSkillMsg;
	}

    public void Init(T_base_gang_boss_Template bossTempl)
    {
        m_bossName.text = bossTempl.name;
        m_icon.spriteName = bossTempl.dropIcon;
        m_bossId = bossTempl.id;
    }

    public void ShowMsgTips(GameObject go, bool ispress)
    {
        if (ispress)
        {
            UIManager.instance.ShowMsgTips(m_bossId, false, 0, true, 0, string.Empty, 1, 0, false);
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    /// <summary>
    /// 隐藏详细提示
    /// </summary>
    /// <param name="obj"></param>
    private void DoHideSkillMsg(GameObject obj)
    {
        GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
    }
}
