/*
 * Reads a server address from a label and passes it to Net. Start caches the label and hooks the
 * EnterButton to DoConnectServer; DoConnect parses the label and calls Net.SetIP.
 */
using UnityEngine;

public class TestIp : MonoBehaviour 
{
    private UILabel m_lab;
    private string m_Ip;
    private int m_duan;
    void Start () 
    {
        m_lab = transform.FindChild("Ip/Label").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("EnterButton").gameObject).onClick = DoConnectServer;
    }

    private void DoConnectServer(GameObject btn)
    {
       
    }

    public void DoConnect()
    {
        // The label text must be "address port" separated by a space; the second token is parsed
        // as m_duan, and a missing or non-numeric token throws.
        m_Ip = m_lab.text.Split(' ')[0];
        m_duan = int.Parse(m_lab.text.Split(' ')[1]);
        Debugger.Log(string.Format("连接{0}",m_Ip), "#ffffff" );
        Net.instrance.SetIP(m_Ip, m_duan);
    }
}
