// Stand-in for the game server: TCP frames of the client's own MessageParse, replies from Replies.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ProtoBuf.Meta;

/// <summary>A reply to send: command id and message.</summary>
public class Reply
{
    public int cmd;
    public object msg;
}

/// <summary>One client link, with the player once logged in.</summary>
public class Session
{
    public Player player;
    public Stream stream;
}

public static class GameHost
{
    public static void Start(int port)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Thread thread = new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread t = new Thread(() => Serve(client));
                t.IsBackground = true;
                t.Start();
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }

    static void Serve(TcpClient client)
    {
        Session s = new Session();
        s.stream = client.GetStream();
        lock (live)
            live.Add(s);
        try
        {
            MessageData data;
            while ((data = MessageParse.Read(s.stream)) != null)
            {
                // the client encrypts the body of its frames; the same XOR turns it back
                byte[] frame = new byte[HeaderLength + data.body.Length];
                data.body.CopyTo(frame, HeaderLength);
                MessageParse.Encrypt(frame);
                Array.Copy(frame, HeaderLength, data.body, 0, data.body.Length);
                Handle(s, data.head.Command, data.body);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("game link: " + e.Message);
        }
        lock (live)
            live.Remove(s);
        client.Close();
    }

    // the open links, for the tests' hooks below
    static readonly List<Session> live = new List<Session>();

    /// <summary>Test hook: closes every open link, as a lost connection does.</summary>
    public static void DropAll()
    {
        lock (live)
            foreach (Session s in live)
                s.stream.Close();
    }

    /// <summary>Test hook: writes bytes (whole frames) to every open link, in separate writes cut at the given offsets.</summary>
    public static void Push(byte[] bytes, params int[] cuts)
    {
        lock (live)
            foreach (Session s in live)
                lock (s)
                {
                    int from = 0;
                    foreach (int cut in cuts)
                    {
                        s.stream.Write(bytes, from, cut - from);
                        s.stream.Flush();
                        Thread.Sleep(50);
                        from = cut;
                    }
                    s.stream.Write(bytes, from, bytes.Length - from);
                }
    }

    // the 20 bytes of Message_Head (MessageConst is internal to the game)
    const int HeaderLength = 20;

    static void Handle(Session s, int cmd, byte[] body)
    {
        Replies.Handler h;
        if (!Replies.Table.TryGetValue(cmd, out h))
        {
            Console.WriteLine("game {0}: no reply", cmd);
            return;
        }
        if (s.player == null && cmd != 15001 && cmd != 15003 && cmd != 16001)
        {
            Console.WriteLine("game {0}: not logged in", cmd);
            return;
        }
        List<Reply> replies = new List<Reply>();
        try
        {
            object req = h.request == null ? null
                : RuntimeTypeModel.Default.Deserialize(new MemoryStream(body), null, Msg.TypeOf(h.request));
            lock (Replies.Table)
                h.run(s, req, replies);
        }
        catch (Exception e)
        {
            Console.WriteLine("game {0}: {1}", cmd, e);
            return;
        }
        Console.WriteLine("game {0} -> {1}", cmd, string.Join(",", replies.ConvertAll(r => r.cmd.ToString())));
        foreach (Reply r in replies)
        {
            // each bag list says whether a one-key gem synthesis can run
            if (r.cmd == 21 || r.cmd == 1301)
                Msg.Set(r.msg, "canOneKey", Replies.CanOneKey(s.player));
            Send(s, r.cmd, r.msg);
        }
    }

    public static void Send(Session s, int cmd, object msg)
    {
        byte[] bytes = MessageParse.Parse(msg, cmd, 0, 0, 0);
        lock (s)
            s.stream.Write(bytes, 0, bytes.Length);
    }
}

/// <summary>Builds and reads the game's message classes by member name.</summary>
public static class Msg
{
    public static Type TypeOf(string name)
    {
        Type t = typeof(Cmd).Assembly.GetType("selvavel.proto.message." + name);
        if (t == null)
            throw new ArgumentException("no message class " + name);
        return t;
    }

    /// <summary>New message of the named class, members set from name/value pairs.</summary>
    public static object Make(string name, params object[] kv)
    {
        return Build(TypeOf(name), kv);
    }

    static object Build(Type t, object[] kv)
    {
        object o = Activator.CreateInstance(t);
        for (int i = 0; i < kv.Length; i += 2)
            Set(o, (string)kv[i], kv[i + 1]);
        return o;
    }

    /// <summary>Sets a member: object[] pairs make a nested message, a sequence fills a list.</summary>
    public static void Set(object o, string name, object v)
    {
        PropertyInfo p = o.GetType().GetProperty(name);
        FieldInfo f = p == null ? o.GetType().GetField(name) : null;
        if (p == null && f == null)
            throw new ArgumentException(o.GetType().Name + " has no member " + name);
        Type mt = p != null ? p.PropertyType : f.FieldType;
        object value;
        if (mt.IsGenericType && mt.GetGenericTypeDefinition() == typeof(List<>))
        {
            IList list = (IList)(p != null ? p.GetValue(o) : f.GetValue(o)) ?? (IList)Activator.CreateInstance(mt);
            list.Clear();
            foreach (object item in (IEnumerable)v)
                list.Add(Value(mt.GetGenericArguments()[0], item));
            value = list;
        }
        else
            value = Value(mt, v);
        if (p != null && p.CanWrite)
            p.SetValue(o, value);
        else if (f != null)
            f.SetValue(o, value);
    }

    static object Value(Type t, object v)
    {
        if (v == null || t.IsInstanceOfType(v))
            return v;
        if (v is object[])
            return Build(t, (object[])v);
        if (t.IsEnum)
            return Enum.ToObject(t, v);
        return Convert.ChangeType(v, t);
    }

    public static object Get(object o, string name)
    {
        PropertyInfo p = o.GetType().GetProperty(name);
        return p != null ? p.GetValue(o) : o.GetType().GetField(name).GetValue(o);
    }

    public static int Int(object o, string name)
    {
        return Convert.ToInt32(Get(o, name));
    }

    public static long Long(object o, string name)
    {
        return Convert.ToInt64(Get(o, name));
    }

    public static string Str(object o, string name)
    {
        object v = Get(o, name);
        return v == null ? "" : v.ToString();
    }
}
