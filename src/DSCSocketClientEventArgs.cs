/*
 * Carries data for three socket-client events: a connected Socket, a SocketException with an int
 * error code, and a received byte array paired with its Socket. Each constructor only stores its
 * arguments in public fields.
 */
using System;
using System.Net.Sockets;

/// <summary>
/// 连接成功事件
/// </summary>
public class DSCClientConnectedEventArgs : EventArgs
{
    public Socket socket;

    public DSCClientConnectedEventArgs(Socket soc)
    {
        this.socket = soc;
    }
}
/// <summary>
/// 连接错误事件
/// </summary>
public class DSCClientErrorEventArgs : EventArgs
{
    public SocketException exception;
    public int errorCode;

    public DSCClientErrorEventArgs(SocketException e, int code)
    {
        this.exception = e;
        this.errorCode = code;
    }
}
/// <summary>
/// 接收数据事件
/// </summary>
public class DSCClientDataInEventArgs : EventArgs
{
    public byte[] Data;
    public Socket socket;

    public DSCClientDataInEventArgs(Socket soc, byte[] datain)
    {
        this.socket = soc;
        this.Data = datain;
    }
}
