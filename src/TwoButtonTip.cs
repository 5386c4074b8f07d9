/*
 * Runs a shared confirmation popup with a message, an optional title, and confirm and cancel
 * buttons whose callbacks each run once and are then cleared. Each show method fills the text and
 * callbacks and re-enables the scale and alpha tweens. When the scale tween finishes, the game may
 * pause with timeScale 0. CloseTip restores timeScale 1, raises an event and hides the popup.
 * ShowUpdateVersion sets confirm to a coroutine that loads update entries, matches the Android
 * package name against their channels, opens the found URL and quits; cancel quits directly.
 */
using System.Collections;
using System.IO;
using UnityEngine;

//*************************************************
//描述    :通用二次提示框（一个提示，俩按钮）
//*************************************************
public class TwoButtonTip : MonoBehaviour
{
    public delegate void m_delegate();

    private UILabel m_Desc;

    private System.Action m_action;
    private System.Action m_cancelAction;

    private TweenScale m_twSclae;

    private TweenAlpha m_twAlpha;

    private GameObject m_rightBtn;
    private UILabel m_rigthBtnLab;

    private UILabel m_leftBtnLab;
    private GameObject m_leftBtn;

    private GameObject m_CloseBtn;

    private UILabel m_title;

    void Awake()
    {
        m_Desc = transform.FindChild("TweenScale/Desc").GetComponent<UILabel>();
        m_twSclae = transform.FindChild("TweenScale").GetComponent<TweenScale>();
        m_twAlpha = transform.FindChild("Mask").GetComponent<TweenAlpha>();
        m_title = transform.FindChild("TweenScale/Title").GetComponent<UILabel>();

        m_rightBtn = transform.FindChild("TweenScale/Btn").gameObject;
        m_rigthBtnLab = m_rightBtn.transform.FindChild("label").GetComponent<UILabel>();

        m_leftBtn = transform.FindChild("TweenScale/Btn2").gameObject; 
        m_leftBtnLab = m_leftBtn.transform.FindChild("label").GetComponent<UILabel>();


        m_CloseBtn = transform.FindChild("TweenScale/CloseBtn").gameObject;

        // The close button shares the cancel handler, so closing also runs the cancel callback.
        UIEventListener.Get(m_rightBtn).onClick = DoSureAction;
        UIEventListener.Get(m_leftBtn).onClick = DoCancleAction;
        UIEventListener.Get(m_CloseBtn).onClick = DoCancleAction;
        // Pauses only after the opening animation finishes and only when BothPveCopter returns
        // true; CloseTip always sets timeScale back to 1.
        EventDelegate.Add(m_twSclae.onFinished, () =>
        {
            if (GameManager.instrance.BothPveCopter())
            {//如果没有混屏
                Time.timeScale = 0;
            }
        });
    }
    private static EventDelegate.Callback act;
    private static System.Action acu;
    /// <summary>
    /// 设置弹出框提示信息
    /// </summary>
    /// <param name="strDesc"></param>描述信息
    ///<param name="mDelefuntion"></param>点击右边按钮的回调
    /// <param name="right_btn_name"></param>右按钮的名字
    ///<param name="strTitle"></param>提示框的标题
    /// <param name="left_btn_name"></param>左按钮的名字
    public void SetShowData(string strDesc, System.Action mDelefuntion, string right_btn_name = "", string strTitle = "", string left_btn_name = "", bool show_cancel = true, System.Action mCancelFuntion = null)
    {
        // This overload draws at depth 23 and shows the title, while the three-argument overload
        // uses depth 20 and hides it.
        GetComponent<UIPanel>().depth = 23;
        if (!m_twSclae.enabled)
        {
            m_twSclae.enabled = true;
        }
        if (!m_twAlpha.enabled)
        {
            m_twAlpha.enabled = true;
        }

        m_Desc.text = strDesc;
        // A null callback leaves the current m_action in place; it is cleared when either button
        // closes the popup.
        if (mDelefuntion != null)
        {
            m_action = mDelefuntion;
        }
        if (mCancelFuntion != null)
        {
            m_cancelAction = mCancelFuntion;
        }
        if (!string.IsNullOrEmpty(right_btn_name))
        {
            m_rigthBtnLab.text = right_btn_name;
        }
        else
        {
            ComTool.SetLabel(m_rigthBtnLab, 206);
        }
        if (!string.IsNullOrEmpty(left_btn_name))
        {
            m_leftBtnLab.text = left_btn_name;
        }
        else
        {
            ComTool.SetLabel(m_leftBtnLab, 207);
        }
        // With cancel shown, the confirm button sits at x 141 beside the left button. Without it,
        // confirm is centred at x 0. Its y is kept either way.
        if (show_cancel)
        {
            m_rightBtn.transform.localPosition = new Vector3(141, m_rightBtn.transform.localPosition.y, 0);
            m_leftBtn.SetActive(true);
            m_CloseBtn.SetActive(true);
        }
        else
        {
            m_rightBtn.transform.localPosition = new Vector3(0, m_rightBtn.transform.localPosition.y, 0);
            m_leftBtn.SetActive(false);
            m_CloseBtn.SetActive(false);
        }
        m_title.enabled = true;
        m_title.text = strTitle;

    }



    /// <summary>
    /// Leaves the button texts, layout and button visibility as the last call set them.
    /// </summary>
    public void SetShowData(string strTip, System.Action mDeleFuntion, System.Action mCancelFuntion)
    {
        GetComponent<UIPanel>().depth = 20;
        m_title.enabled = false;
        if (!m_twSclae.enabled)
        {
            m_twSclae.enabled = true;
        }
        if (!m_twAlpha.enabled)
        {
            m_twAlpha.enabled = true;
        }

        m_Desc.text = strTip;
        if (mDeleFuntion != null)
        {
            m_action = mDeleFuntion;
        }

        if (mCancelFuntion != null)
        {
            m_cancelAction = mCancelFuntion;
        }
    }

    public void ShowUpdateVersion()
    {
        m_title.enabled = false;
        if (!m_twSclae.enabled)
        {
            m_twSclae.enabled = true;
        }
        if (!m_twAlpha.enabled)
        {
            m_twAlpha.enabled = true;
        }

        m_Desc.text = XMLManager.GetContentDSTplt(6229);

        // Confirm starts the update download-and-open flow, while cancel quits the application at
        // once.
        m_action = delegate ()
        {
            DoExit();
        };

        m_cancelAction = delegate ()
        {
            Application.Quit();
        };

    }

    private void DoSureAction(GameObject go)
    {
        // Each handler first clears the other button's callback, so nothing carries over into the
        // next showing; its own callback is cleared after it runs.
        m_cancelAction = null;
        if (m_action != null)
        {
            m_action();
            m_action = null;
        }

        CloseTip();
    }

    private void DoCancleAction(GameObject go)
    {
        m_action = null;
        if (m_cancelAction != null)
        {
            m_cancelAction();
            m_cancelAction = null;
        }

        CloseTip();
    }

    private void CloseTip()
    {
        // Time is restored before the event is raised, and the tweens are reset so the next
        // showing animates from the start.
        Time.timeScale = 1;
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_InitTimeScaleAfterTips));
        m_twSclae.ResetToBeginning();
        m_twAlpha.ResetToBeginning();
        GameManager.instrance.HideTip(ref UIManager.showTip);
    }

    /// <summary>
    /// Loads update entries only when none are loaded yet. It reads the GetUrl mode 2 path if that
    /// file exists and falls back to GetUrl mode 1 otherwise, saving the bundle's main text asset
    /// through SaveSingleXML. Load errors are logged, and the flow goes on to open a URL and quit
    /// anyway.
    /// </summary>
    IEnumerator GetUrlXml()
    {
        string updateUrl= string.Empty;
        if (XMLManager.baseUpdate.DataSet.Count <= 0)
        {
            string xmlPath = "xml\\";
            string realPath = XMLManager.GetUrl(xmlPath + "t_game_update", 2);
            Debug.LogWarning("get  realPath == "  +realPath);
            if (File.Exists(realPath))
            {
                using (WWW www = new WWW(realPath))
                {
                    yield return www;
                    if (www.error != null)
                    {
                        Debugger.LogError("加载资源异常信息1：" + www.error);
                    }
                    else
                    {
                        XMLManager.SaveSingleXML("t_game_update", ((TextAsset)www.assetBundle.mainAsset).text);
                    }
                }
            }
            else
            {
                realPath = XMLManager.GetUrl("xml/t_game_update", 1);
                Debug.LogWarning("get  assetUrl == " + realPath);
                using (WWW www = new WWW(realPath))
                {
                    yield return www;
                    if (www.error != null)
                    {
                        Debugger.LogError("加载资源异常信息2：" + www.error);
                    }
                    else
                    {
                        XMLManager.SaveSingleXML("t_game_update", ((TextAsset)www.assetBundle.mainAsset).text);
                    }
                }
            }
        }
        else
        {
            Debug.LogWarning("xml count    1 ");
        }
       
        // Picks the first entry whose channel_id appears in the package name. With no match,
        // updateUrl stays empty and that value is still passed to OpenURL.
        AndroidJavaObject jc = new AndroidJavaObject("com.garbenix.msgl.AndroidState");
        string ss = jc.Call<string>("GetPackageName");
       
        Debug.LogWarning("get  packname == " + ss);
        foreach (System.Collections.Generic.KeyValuePair<string, T_game_update_Template> item in XMLManager.baseUpdate.DataSet)
        {
            if (ss.Contains(item.Value.channel_id))
            {
                updateUrl = item.Value.url;
                break;
            }
        }
        Debug.LogWarning("get  url == " + updateUrl);
        Application.OpenURL(updateUrl);

        // Waits one second after OpenURL before quitting.
        yield return new WaitForSeconds(1f);
        Application.Quit();                                  //退出游戏  
    }

    void DoExit()
    {
        StartCoroutine(GetUrlXml());
    }
}
