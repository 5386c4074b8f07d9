/*
 * Keeps one TCP link to the game server. Connect starts a background thread that connects and then
 * reads whole messages with MessageParse.Read, queueing them under m_lock. ReceiveLoop, called
 * each frame on the main thread, drains the queued connect callback first and then the messages,
 * handing each to TcpReceive by command. Send writes from any thread under its own lock. Close
 * bumps m_link, so a worker from an earlier Connect finds its generation stale and quits without
 * touching the newer state.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// 网络管理(单例): 连接在工作线程上进行, 读线程把完整消息放入队列, ReceiveLoop 在主线程分发
/// </summary>
public class NetMgr
{
    private static NetMgr s_instance = null;

    public static NetMgr GetInstance()
    {
        if (s_instance == null)
            s_instance = new NetMgr();
        return s_instance;
    }

    /// <summary>
    /// Set by a failed connect or a lost link; the login screen clears it after showing the tip.
    /// </summary>
    public volatile bool isError = false;

    private string m_ip;
    private int m_port;
    private TcpClient m_client;
    private NetworkStream m_stream;
    private volatile bool m_connected = false;
    // Bumped by Close, so a worker of an older link drops what it still delivers.
    private int m_link = 0;
    /// <summary>
    /// m_lock guards m_link, the client, the stream and both queues. m_sendLock only serializes
    /// writes, so a slow Write doesn't hold up the reader or ReceiveLoop.
    /// </summary>
    private readonly object m_lock = new object();
    private readonly object m_sendLock = new object();
    private readonly Queue<MessageData> m_messages = new Queue<MessageData>();
    private readonly Queue<Action> m_actions = new Queue<Action>();

    public bool Connected
    {
        get { return m_connected; }
    }

    public void Config(string ip, int port)
    {
        m_ip = ip;
        m_port = port;
    }

    /// <summary>
    /// 连接服务器; onConnected runs on the main thread, from ReceiveLoop, once the link is up
    /// </summary>
    public void Connect(Action onConnected)
    {
        int link;
        lock (m_lock)
        {
            // The generation is captured before the thread starts. If Close runs while connecting,
            // the values differ and the new client is discarded.
            link = m_link;
        }
        // Copied now, so a later Config doesn't change this attempt; Config has to come before
        // Connect.
        string ip = m_ip;
        int port = m_port;
        Thread thread = new Thread(() => Run(link, ip, port, onConnected));
        thread.IsBackground = true;
        thread.Start();
    }

    private void Run(int link, string ip, int port, Action onConnected)
    {
        TcpClient client = new TcpClient();
        NetworkStream stream = null;
        try
        {
            client.NoDelay = true;
            client.Connect(ip, port);
            stream = client.GetStream();
            lock (m_lock)
            {
                // For example, Connect captured 3 and Close raised m_link to 4 during the connect,
                // so this worker closes its client and leaves.
                if (link != m_link)
                {
                    client.Close();
                    return;
                }
                m_client = client;
                m_stream = stream;
                m_connected = true;
                isError = false;
                if (onConnected != null)
                    m_actions.Enqueue(onConnected);
            }
            while (true)
            {
                // A null result ends the loop and falls through to the lost-link handling below.
                MessageData data = MessageParse.Read(stream);
                if (data == null)
                    break;
                lock (m_lock)
                {
                    // A stale worker just returns, because Close has already closed the client
                    // this worker published.
                    if (link != m_link)
                        return;
                    m_messages.Enqueue(data);
                }
            }
        }
        catch (Exception e)
        {
            Debugger.Log(string.Format("网络错误 {0}:{1} {2}", ip, port, e.Message), "#ff0000");
        }
        // Reached when the stream ends or on an exception; only the current link marks itself as
        // errored.
        lock (m_lock)
        {
            if (link != m_link)
                return;
            m_connected = false;
            isError = true;
            client.Close();
        }
    }

    /// <summary>
    /// 发送一条已打包的消息; any thread, dropped when there is no link
    /// </summary>
    public void Send(byte[] bytes)
    {
        NetworkStream stream;
        lock (m_lock)
        {
            if (!m_connected)
                return;
            // The stream is taken under m_lock but written outside it, so the reader can keep
            // queueing while a write blocks.
            stream = m_stream;
        }
        try
        {
            lock (m_sendLock)
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }
        catch (Exception e)
        {
            Debugger.Log(string.Format("发送失败 {0}", e.Message), "#ff0000");
            lock (m_lock)
            {
                // Tears down only if the failing stream is still the current one. A link replaced
                // by Close or a newer Connect is left alone.
                if (stream == m_stream && m_connected)
                {
                    m_connected = false;
                    isError = true;
                    m_client.Close();
                }
            }
        }
    }

    /// <summary>
    /// 断开连接(未连接时也可调用)
    /// </summary>
    public void Close()
    {
        lock (m_lock)
        {
            // Clearing both queues keeps messages and callbacks of the old link from ever reaching
            // ReceiveLoop.
            m_link++;
            m_connected = false;
            if (m_client != null)
                m_client.Close();
            m_client = null;
            m_stream = null;
            m_messages.Clear();
            m_actions.Clear();
        }
    }

    /// <summary>
    /// 主线程每帧调用: 先执行连接回调, 再分发收到的消息
    /// </summary>
    public void ReceiveLoop()
    {
        while (true)
        {
            Action action = null;
            MessageData data = null;
            lock (m_lock)
            {
                // One entry is taken per lock, and the handler runs after the lock is released.
                // Callbacks go first, so onConnected runs before any message of its link. The loop
                // ends once both queues are empty.
                if (m_actions.Count > 0)
                    action = m_actions.Dequeue();
                else if (m_messages.Count > 0)
                    data = m_messages.Dequeue();
            }
            if (action != null)
                action();
            else if (data != null)
                TcpReceive.instance.ReceiveMessage(data.head.Command, data);
            else
                break;
        }
    }
}
