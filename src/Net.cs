/*
 * Unity component that sets up the shared NetMgr connection, pumps its receive loop every frame,
 * and closes it when destroyed. The second SetIP closes any current connection first, then runs
 * the caller's callback after its success log.
 */
using UnityEngine;

public class Net : MonoBehaviour {
	public static Net instrance;
	string m_ip;
		// Use this for initialization
	void Awake () {	
		// Set in Awake, so the static field is null before any Awake has run, and a later instance
		// replaces it.
		instrance = this;
	}
	public void SetIP(string ip,int duan)
	{
		m_ip=ip;
		NetMgr.GetInstance().Config(ip,duan);
		System.Action action=delegate() {
			Debugger.Log(string.Format("连接 {0} 成功",ip),"#00f0ff");
		};
		NetMgr.GetInstance().Connect(action);
	}
	
	public void SetIP(string ip,int duan,System.Action action)
	{
		NetMgr.GetInstance().Close();
		m_ip=ip;
		NetMgr.GetInstance().Config(ip,duan);
		System.Action defaultAction=delegate() {
			Debugger.Log(string.Format("重新连接 {0} 成功",ip),"#00f0ff");
			action();
		};
		NetMgr.GetInstance().Connect(defaultAction);
	}
	// Update is called once per frame
	void Update () 
	{
	 	// Receiving happens only from this per-frame call, so it stops while the component is
	 	// disabled.
	 	NetMgr.GetInstance().ReceiveLoop();
	}
	void OnDestroy()
	{
		// The disconnect log only appears when a connection was open.
		if(NetMgr.GetInstance().Connected)
		{
			NetMgr.GetInstance().Close();
			Debugger.Log(string.Format("断开 {0} 连接",m_ip),"#00f0ff");	
		}
	}
}
