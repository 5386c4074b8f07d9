/*
 * Lets the player choose a new nickname, typed or random, validates it, and sends the rename
 * request. A diamond cost confirmation is asked for unless isFirstChangeName is 0. OnEnable and
 * ClickSure both branch on that flag, so the label shown matches the charge path taken. Cancel,
 * close and a name that passes validation all return the panel to PoolManager.
 */
using System.Text;
using UnityEngine;

//自动更名面板
public class ChangeNamePanel : MonoBehaviour
{
    public UILabel newName;
    public GameObject rollDice;
    public GameObject cancelBtn;
    public GameObject sureBtn;
    UILabel m_needDiamond;
    /// <summary>
    /// 免费更改昵称文本
    /// </summary>
    UILabel m_TipsChangeName;
    void Awake()
    {
        m_needDiamond = transform.FindChild("Diamond").GetComponent<UILabel>();
        // The cost is read once for display here, and ClickSure reads the same UpdateNameCost
        // entry again for its prompt.
        m_needDiamond.text = XMLManager.GetBaseConfigDSTplt("UpdateNameCost").config_value[0].ToString();
        m_TipsChangeName = transform.FindChild("TipsChangeName").GetComponent<UILabel>();
        UIEventListener.Get(rollDice).onClick = ClickDice;
        UIEventListener.Get(sureBtn).onClick = ClickSure;
        UIEventListener.Get(cancelBtn).onClick = ClickCancel;
        UIEventListener.Get(transform.FindChild("Close").gameObject).onClick = ClickCancel;
    }

    void OnEnable()
    {
        // Resetting before playing makes the scale-in tween replay on each activation instead of
        // starting from its finished state.
        GetComponent<TweenScale>().ResetToBeginning();
        GetComponent<TweenScale>().PlayForward();
        if (GameManager.uInfo.isFirstChangeName == 0)
        {
            m_needDiamond.gameObject.SetActive(false);
            m_TipsChangeName.gameObject.SetActive(true);
        }
        else
        {
            m_needDiamond.gameObject.SetActive(true);
            m_TipsChangeName.gameObject.SetActive(false);
        }
    }
    //确认更名
    void ClickSure(GameObject obj)
    {
        // Checks run in order: empty, space, dollar sign, the filtered words from baseError, then
        // length. The first failure shows its message and leaves the panel open.
        if (string.IsNullOrEmpty(newName.text))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1074));
            return;
        }
        if (newName.text.Contains(" "))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(995));
            return;
        }

        if (newName.text.Contains("$"))
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(977), "\"$\""));
            return;
        }

        foreach (var item in XMLManager.baseError.DataSet)
        {
            if (newName.text.IndexOf(item.Value.word) > -1)
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(977), "\"" + item.Value.word + "\""));
                return;
            }
        }
        // Length is the count of non-zero bytes in the UTF-16 encoding: "ab" gives 61 00 62 00,
        // length 2, while the single character U+4E2D gives 2D 4E, also length 2.
        byte[] bytes = Encoding.Unicode.GetBytes(newName.text);
        int length = 0;
        for (int i = 0; i < bytes.Length; i++)
        {
            if (bytes[i] != 0)
            {
                length++;
            }
        }
        if (length > GlobelManager.NAME_LENGTH_MAX)
        {
            // The message receives the limit and half of it truncated, so a limit of 15 passes 15
            // and 7.
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(978), GlobelManager.NAME_LENGTH_MAX, (int)(GlobelManager.NAME_LENGTH_MAX * 0.5f)));
            return;
        }


        int needDia = XMLManager.GetBaseConfigDSTplt("UpdateNameCost").config_value[0];
        if (GameManager.uInfo.isFirstChangeName == 0)
        {
            TcpSend.RequestUpdateNickName(newName.text);
        }
        else
        {
            string tips = string.Format(XMLManager.GetContentDSTplt(843), needDia);
            // The diamond balance is checked only when the player confirms. If it is short,
            // ShowButtonTips runs 0.1 s later through Invoke by name, so that method must keep its
            // name.
            UIManager.instance.ShowButtonTips(tips, () =>
            {
                if (GameManager.uInfo.diamond >= needDia)
                {
                    TcpSend.RequestUpdateNickName(newName.text);
                }
                else
                {
                    Invoke("ShowButtonTips", 0.1f);
                }
            }, string.Empty, string.Empty, string.Empty, true);
        }
        // The panel is recycled right after the free request is sent, or right after the cost
        // prompt is shown, without waiting for the player's answer.
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    void ShowButtonTips()
    {
        UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () =>
        {
            UIManager.instance.SetState(UIState.UI_RechargePanel);
            if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
            {
                //直接切换到充值钻石选项卡
                UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
            }

            UIManager.instance.hallView.m_detail.SetActive(false);
            UIManager.instance.hallView.CloseMask();
            PoolManager.instrance.RecycleResource(gameObject, false);
        }, string.Empty, string.Empty, string.Empty, true);
    }


    //退出更名面板
    void ClickCancel(GameObject obj)
    {
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    
    //点击随机名字的方法
    void ClickDice(GameObject obj)
    {
        LabelBrighten();
        ComTool.RandomName(newName);
        // Copies the random name into the UIInput so the input's value matches the label text that
        // ClickSure reads.
        newName.GetComponent<UIInput>().value = newName.text;
    }
    public void LabelBrighten()
    {
        newName.alpha = 1;
    }

}
