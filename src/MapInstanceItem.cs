// 地图副本选择节点

using UnityEngine;
public class MapInstanceItem : MonoBehaviour
{
    const string ICON_OTHER_ICON = "mapPoint1";
    const string ICON_CUR_ICON = "mapPoint2";
    const string FLAG_OTHER_ICON = "Pass";
    const string FLAG_CUR_ICON = "unPass";

    UISprite m_icon;
    UISprite m_flag;

    GameObject m_modelObj;

    bool m_isCanInInstance;
    public int mInstanceId;

    GameObject m_ModelParent;

    /// <summary>
    /// Must run before Init and before any click. The object's name must parse as the instance id.
    /// </summary>
    public void DoAwake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_flag = transform.FindChild("Flag").GetComponent<UISprite>();
        UIEventListener.Get(m_icon.gameObject).onClick = GotoInstance;
        mInstanceId = int.Parse(name);
    }

    /// <summary>
    /// Sets the node's look from the player's instance state. State 1 shows the current marker with
    /// its flag at y 43. State 0 or a missing entry is locked and shows no flag. Any other state
    /// shows the passed flag at y 50. GotoInstance refuses entry to locked nodes.
    /// </summary>
    public void Init()
    {
        InstacneInfo info = GameManager.instrance.GetInstanceInfo(mInstanceId);
        if (info != null)
        {
            if (info.state == 1)
            {
                m_icon.spriteName = ICON_CUR_ICON;
                m_flag.gameObject.SetActive(true);
                m_flag.spriteName = FLAG_CUR_ICON;
                m_isCanInInstance = true;
                m_flag.transform.localPosition = new Vector3(m_flag.transform.localPosition.x, 43, m_flag.transform.localPosition.z);
            }
            else
            {
                m_icon.spriteName = ICON_OTHER_ICON;
                if (info.state == 0)
                {
                    m_flag.gameObject.SetActive(false);
                    m_isCanInInstance = false;
                }
                else
                {
                    m_flag.gameObject.SetActive(true);
                    m_flag.spriteName = FLAG_OTHER_ICON;
                    m_isCanInInstance = true;
                }
                m_flag.transform.localPosition = new Vector3(m_flag.transform.localPosition.x, 50, m_flag.transform.localPosition.z);
            }
        }
        else
        {
            m_flag.gameObject.SetActive(false);
            m_icon.spriteName = ICON_OTHER_ICON;
            m_isCanInInstance = false;
        }
        m_icon.MakePixelPerfect();

        string display_model = XMLManager.GetbaseInstanceDSTplt(mInstanceId).display_model;

        // A model from an earlier Init is returned to the pool first, so calling Init again
        // doesn't stack models.
        if (null != m_modelObj)
        {
            PoolManager.instrance.RecycleResource(m_modelObj, false);
        }
        // A display_model of "0" means the node shows only its icon. Otherwise a pooled model is
        // placed under modelParent on the UI layer and replaces the flag.
        if (display_model.CompareTo("0") == 0)
        {
            m_icon.MakePixelPerfect();
        }
        else
        {
            // With a model, the icon gets this fixed size instead of its sprite's size.
            m_icon.width = 150;
            m_icon.height = 100;
            if (m_ModelParent == null)
            {
                m_ModelParent = transform.FindChild("modelParent").gameObject;
            }
            m_modelObj = PoolManager.instrance.GetResource(display_model, m_ModelParent.transform, LayerMask.NameToLayer("UI"));
            m_modelObj.transform.localScale = new Vector3(50f, 50f, 50f);
            m_modelObj.transform.localEulerAngles = new Vector3(0, 180, 0);
            m_modelObj.transform.localPosition = new Vector3(0, 16, -100);
            m_flag.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 进入副本
    /// </summary>
    /// <param name="obj"></param>
    void GotoInstance(GameObject obj)
    {

        // A locked node only plays the refusal sound.
        if (!m_isCanInInstance)
        {
            GameManager.instrance.PlaySound("UnClick");
            return;
        }
        Debugger.Log(string.Format("副本id:{0}", mInstanceId), "#00ff00");
        GameManager.instrance.PlaySound("Anniu");
        // The chosen id is stored before the level check, so it stays set even when entry is
        // refused.
        GameManager.instrance.instanceId = mInstanceId;

        int instanceLevelLimit = XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).level;
        // A player below the template's level gets a floating message with the required level, and
        // no request is sent.
        if (instanceLevelLimit > GameManager.uInfo.level)
        {
            UIManager.instance.CreateFlyText("[10A4E9]Lv." + instanceLevelLimit + " " + XMLManager.GetContentDSTplt(1024));
            return;
        }

        TcpSend.RequestInstanceSweepMsg();
    }
}
