/*
 * Runs developer console commands typed into an input field. Send reads the text and passes it to
 * ClientProcess, which matches lowercase keywords by substring. Matched commands are handled on
 * the client, such as time scale, frame rate, camera zoom, guide toggling or battle shortcuts.
 * Anything unmatched is sent to the server as a GM order. Some commands start repeating Invoke
 * timers that run until a matching command cancels them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Threading;
public class GM : MonoBehaviour
{
    UIInput m_input;
    UIButton m_button;
    Thread m_SelectThread;
    /// <summary>
    /// Sequence number placed in each test chat message.
    /// </summary>
    int count;
    void Awake()
    {
        m_input = transform.FindChild("Input").GetComponent<UIInput>();
        m_button = transform.FindChild("Button").GetComponent<UIButton>();
        UIEventListener.Get(m_button.gameObject).onClick = Send;
    }
    void Update()
    {
    }

    void Send(GameObject obj)
    {
        if (m_input.label.text == string.Empty)
        {
            return;
        }
        // The original casing is kept for the server; only ClientProcess's own copy is lowercased.
        string gmText = m_input.label.text;

        if (ClientProcess(gmText))
        {
            return;
        }
        TcpSend.RequestGMOrder(gmText);
    }

    bool ClientProcess(string gmText)
    {
        // Matching uses Contains on the lowercased text, so the checks run in order and the first
        // keyword found anywhere in the input wins.
        gmText = gmText.ToLower();
        // Arguments are read by position from this list, starting at index 1; a missing or
        // non-numeric argument makes the indexing or Parse calls throw.
        List<string> strSpilts = MyTool.GetXmlChildToString(gmText);
        //改变游戏速度
        if (gmText.Contains("ts"))
        {
            Time.timeScale = float.Parse(strSpilts[1]);
            return true;
        }
        //设置战斗通过
        if (gmText.Contains("pass"))
        {
            TcpSend.RequestBattleEnd(int.Parse(strSpilts[1]), GameManager.instrance.instanceId, int.Parse(strSpilts[2]));
            return true;
        }
        //设置目标帧率
        if (gmText.Contains("frame"))
        {
            Application.targetFrameRate = int.Parse(strSpilts[1]);
            return true;
        }
        //清除缓存
        if (gmText.Contains("deletecache") || gmText.Contains("dc"))
        {
            PlayerPrefs.DeleteAll();
            return true;
        }

        //关闭引导（再执行）
        if (gmText.Contains("guide"))
        {
            GuideManager.instance.CloseGuide = !GuideManager.instance.CloseGuide;
            return true;
        }

        //开启聊天测试
        if (gmText.Contains("invoke"))
        {
            // Sends a test chat message through chat every second until the cancel command runs.
            InvokeRepeating("chat", 1, 1);
            return true;
        }
        if (gmText.Contains("cancel"))
        {
            CancelInvoke("chat");
            return true;
        }

        //开关战斗的模糊
        if (gmText.Contains("vig"))
        {
            vignet(float.Parse(strSpilts[1]));
            return true;
        }

        if (gmText.Contains("relogin"))
        {
            TcpSend.RequestPlayerLogin(GameManager.uInfo.playerId);
            return true;
        }

        // Must stay before the showre check, because showreconnect also contains showre.
        if (gmText.Contains("showreconnect"))
        {
            GameManager.instrance.ShowReconnect(null);
            return true;
        }

        if (gmText.Contains("showre"))
        {
            // Unlike showreconnect, this resets the connect count and the login-return flag before
            // showing the reconnect dialog.
            GameManager.instrance.m_connectCount = 0;
            GameManager.needToBackLogin = false;
            GameManager.instrance.ShowReconnect(null);
            return true;
        }
        if (gmText.Contains("testnet"))
        {
            m_SelectThread = new Thread(new ThreadStart(_LoopRun));
            m_SelectThread.IsBackground = true;
            m_SelectThread.Start();
            return true;
        }

        if (gmText.Contains("jumps"))
        {
            GameManager.instrance.JumpScene(GameState.Loading);
            return true;
        }

        if (gmText.Contains("battleover"))
        {
            BattleControl.instrance.InitBattleOver();
            return true;
        }

        //直接打开页面
        if (gmText.Contains("openpage"))
        {
            UIManager.instance.SetState(UIState.UI_VitalityPanel);
            return true;
        }
        //镜头拉近
        if (gmText.Contains("camnear"))
        {
            // Each camnear command toggles a timer that calls SetCamViewNear about every 0.016
            // seconds.
            if (IsInvoking("SetCamViewNear"))
            {
                CancelInvoke("SetCamViewNear");
            }
            else
            {
                InvokeRepeating("SetCamViewNear", 0.016f, 0.016f);
            }
            return true;
        }
        //镜头推远
        if (gmText.Contains("camfar"))
        {
            if (IsInvoking("SetCamViewFar"))
            {
                CancelInvoke("SetCamViewFar");
            }
            else
            {
                InvokeRepeating("SetCamViewFar", 0.016f, 0.016f);
            }
            return true;
        }

        //清理敌人
        if (gmText.Contains("clearenemy"))
        {
            BattleManager.instrance.ClearEnemyAllCheckOver();
            return true;
        }

        if (gmText.Contains("battlecontrol"))
        {
            // Only the exact argument 1 enables control; anything else disables it.
            if ("1" == strSpilts[1])
            {
                BattleManager.instrance.SetControlle(true);
            }
            else
            {
                BattleManager.instrance.SetControlle(false);
            }
            return true;
        }
        if (gmText.Contains("stopbing"))
        {
            BattleControl.instrance.battleView.StopAddMorale();
            return true;
        }
        if (gmText.Contains("stopsendheart"))
        {
            GameManager.instrance.StopSendHeart();
            return true;
        }
        if (gmText.Contains("closereceive"))
        {
            return true;
        }
        if (gmText.Contains("shskill"))
        {
            VirtualManager.instrance.ShowHeroSkill(int.Parse(strSpilts[1]));
            return true;
        }

        // Placed after testnet, which also contains test, so testnet can still be reached.
        if (gmText.Contains("test"))
        {
            Debug.LogError(XMLManager.GetContentDSTplt(0));
            return true;
        }
        // Returning false lets Send forward the text to the server.
        return false;
    }
    void SetCamViewNear()
    {
        CameraInteraction.instrance.SetCamViewNear();
    }
    void SetCamViewFar()
    {
        CameraInteraction.instrance.SetCamViewFar();
    }

    private void _LoopRun()
    {
        while (true)
        {
        }
    }


    void vignet(float blur)
    {
        CameraControl.instrance.setVignettingTo(blur);
    }

    void chat()
    {
        count++;
        // Messages are numbered from 1 upward across invoke and cancel cycles, since count is
        // never reset.
        TcpSend.ReqChat(1, "第" + count + "条条条条条条条条条", 0);
    }
}
