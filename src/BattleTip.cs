using UnityEngine;

/// <summary>
/// Battle guide tip: places a text bubble and uses a mask or the camera control to wait for the
/// step's input.
/// </summary>
public class BattleTip : MonoBehaviour
{
    UILabel m_TipDesp;
    GameObject mask;
    int mGuideIndex;

    public CameraInteraction ci;

    private void Awake()
    {
        m_TipDesp = transform.FindChild("Middle/Content").GetComponent<UILabel>();
    }
    public void SetTipsData(string strTip, Vector2 pp)
    {
        m_TipDesp.text = strTip;
        transform.localPosition = pp;
    }

    void OnDisable()
    {
        if (mask)
        {
            mask.SetActive(false);
        }
    }
    /// <summary>
    /// The default of eventType is 0. The guide that show a camera guide is set eventType to 1.
    /// </summary>
    /// <param name="guideIndex"></param>
    /// <param name="eventType"></param>
    public void OpenMask(int guideIndex, int eventType = 0)
    {
        mGuideIndex = guideIndex;
        // The mask is found only on the first call; later calls reuse it and show it again.
        if (mask == null)
        {
            mask = transform.FindChild("Mask").gameObject;
        }
        mask.SetActive(true);
        // Camera control is turned off unless the event type below turns it back on.
        if (null != ci)
            ci.enabled = false;

        if (eventType == 0)
        {
            UIEventListener.Get(mask).onClick = ResponseClick;
            UIEventListener.Get(mask).onDragEnd = ResponseClick;
        }
        else if (eventType == 1)
        {
            if (null != ci)
            {
                ci.enabled = true;
                ci.battleGuide = true;
                ci.roateEvent = ResponseClick;
            }
        }
        else
        {
            if (null != ci)
            {
                ci.enabled = true;
                ci.battleGuide = true;
                ci.scaleEvent = ResponseClick;
            }
            UIEventListener.Get(mask).onClick = ResponseClick2;
        }
    }

/// <summary>
    /// Add a camera interaction for the guide to the mask
    /// </summary>
    /// <param name="addEvent"></param>
    public void SetCameraInteraction(bool addEvent)
    {
        CameraInteraction ci = mask.AddComponent<CameraInteraction>();
        ci.battleGuide = true;
        if (addEvent)
            ci.scaleEvent = ResponseClick;
    }
        
    void ResponseClick(GameObject obj)
    {
        // Only guide index 1 moves the story guide forward; other indexes just close the tip.
        if (mGuideIndex == 1)
        {
            StoryManager.instanrce.m_guideChapIndex++;
            StoryManager.instanrce.BattleGuide();
        }
        gameObject.SetActive(false);
    }
    void ResponseClick2(GameObject obj)
    {
        // Closes only after callScaleEvent is set, and clears that flag only on guide index 1.
        if (null!=ci && CameraInteraction.callScaleEvent)
        {
            if (mGuideIndex == 1)
            {
                StoryManager.instanrce.m_guideChapIndex++;
                StoryManager.instanrce.BattleGuide();
                CameraInteraction.callScaleEvent = false;
            }
            gameObject.SetActive(false);
        }
    }
}
