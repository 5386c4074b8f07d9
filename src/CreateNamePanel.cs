/*
 * Runs a name-entry panel. Awake caches the labels, fills in a random name and wires the dice and
 * submit buttons. Submitting checks the label text locally, and only if every check passes does it
 * send the name to the server and show a wait indicator. The server's answer arrives through
 * ChangeName, which is registered in OnEnable and removed in OnDisable, so replies are handled
 * only while the panel is enabled. On success the input area is hidden and the talk label shows
 * the accepted name.
 */
using UnityEngine;

public class CreateNamePanel : MonoBehaviour {

    private UILabel m_nameLab;

    private GameObject m_inputLabel;

    private UILabel m_talkLabel;

    public TweenAlpha test;

    private void Awake()
    {
        m_nameLab = transform.FindChild("BgTitle/InputName").GetComponent<UILabel>();
        m_inputLabel = transform.FindChild("BgTitle").gameObject;
        m_talkLabel = transform.FindChild("talk/Label").GetComponent<UILabel>();

        // Passing null is fine because the handler ignores its argument; this fills the label
        // before the player touches anything.
        DoRandomName(null);

        UIEventListener.Get(m_nameLab.transform.FindChild("Dice").gameObject).onClick = DoRandomName;
        UIEventListener.Get(transform.FindChild("BgTitle/Button").gameObject).onClick = DoEnterGame;
        ComTool.SetReplaceLabel(m_talkLabel, 1800);
    }

    private void OnEnable()
    {
        NotifyManager.AddEventHandle(FunctionAction.Action_LoginUserName.ToString(), ChangeName);
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_LoginUserName.ToString(), ChangeName);
    }
    /// <summary>
    /// DoRandomName
    /// </summary>
    /// <param name="obj"></param>
    private void DoRandomName(GameObject obj)
    {
        ComTool.RandomName(m_nameLab);
        // Copies the generated text into the UIInput so that the input field and the label show
        // the same name.
        m_nameLab.GetComponent<UIInput>().value = m_nameLab.text;
    }
    /// <summary>
    /// 提交名字
    /// </summary>
    /// <param name="obj"></param>
    private void DoEnterGame(GameObject obj)
    {
        // The checks run in order and stop at the first failure; an empty name returns without
        // showing any message.
        if (string.IsNullOrEmpty(m_nameLab.text))
            return;
        if (m_nameLab.text.Contains(" "))
        {
            GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(995));
            return;
        }
        if (m_nameLab.text.Contains("$"))
        {
            GuideManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(977), "\"$\""));
            return;
        }
        // ShowTip returns true when it has already shown a message, so the request goes out only
        // when no listed word is found and the length is within the maximum.
        if (!ShowTip(m_nameLab.text))
        {
            TcpSend.RequestInputNickName(m_nameLab.text);
            // The wait indicator is shown over this panel's transform until the server replies.
            GameManager.instrance.WaitServier(true, gameObject.transform);
        }
    }


    private bool ShowTip(string tip)
    {
        // Returns on the first listed word found anywhere in the name and inserts that word into
        // the message.
        foreach (var item in XMLManager.baseError.DataSet)
        {
            if (tip.IndexOf(item.Value.word) > -1)
            {
                GuideManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(977), item.Value.word));
                return true;
            }
        }
        // Length is the number of nonzero bytes in the UTF-16 form, so an ASCII letter counts 1
        // and a typical CJK character counts 2; "ab中" gives 4.
        byte[] bytes = System.Text.Encoding.Unicode.GetBytes(tip);
        int length = 0;
        for (int i = 0; i < bytes.Length; i++)
        {
            if (bytes[i] != 0)
            {
                length = length + 1;
            }
        }
        if (length > GlobelManager.NAME_LENGTH_MAX)
        {
            // Half the maximum, truncated: a maximum of 12 gives 6, and 13 also gives 6; both
            // numbers go into the message.
            int len = (int)(GlobelManager.NAME_LENGTH_MAX * 0.5f);
            GuideManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(978), GlobelManager.NAME_LENGTH_MAX, len));
            return true;
        }
        return false;
    }
    /// <summary>
    /// 设置名称消息接收
    /// </summary>
    /// <param name="args"></param>
    private void ChangeName(params object[] args)
    {
        //0:已存在 1：设置成功  2:非法
        int b = (int)args[0];
        // args[0] is unboxed to int, so it must be a boxed int; values other than 0, 1 and 2 fall
        // through and do nothing.
        switch (b)
        {
            case 0:
                GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(977));
                break;
            case 1:
                // The hall page is refreshed only when a UIManager exists; the rest of the success
                // steps run either way.
                if (null != UIManager.instance)
                {
                    UIManager.instance.hallView.InitPage();
                }
                m_inputLabel.SetActive(false);
                GuideMovic.instance.fire.SetActive(true);
                // The talk text is rebuilt from GameManager.uInfo.name, so it shows the name as
                // stored there rather than the label text.
                ComTool.SetReplaceLabel(m_talkLabel, 1803, GameManager.uInfo.name);
                test.enabled = true;
                break;
            case 2:
                GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(979));
                break;
        }
    }

    /// <summary>
    /// Returns this panel to the pool, then plays the guide movie's next label if a guide movie
    /// exists.
    /// </summary>
    public void CloseAll(GameObject obj)
    {
        PoolManager.instrance.RecycleResource(this.gameObject,false);
        if (null!=GuideMovic.instance)
        {
            GuideMovic.instance.PlayLabel();
        }
    }
}
