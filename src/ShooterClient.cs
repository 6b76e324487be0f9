/*
 * The client pool's transport: one TCP connection to the game server, over which each request and
 * each reply travel as a length-delimited protobuf message (a varint size, then the message).
 * Send and Recv run on the thread pool and hand back their IAsyncResult; EndSend and EndRecv wait
 * for them and rethrow what went wrong.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using com.veltevia.gameserver.shooter;
using yX.Net;

public class ShooterClient : IClient<ShooterRequest>
{
    private readonly string host;
    private readonly int port;
    private TcpClient tcpClient;
    private NetworkStream stream;

    public ShooterClient(string host, int port)
    {
        this.host = host;
        this.port = port;
    }

    /// <summary>
    /// Connects before returning, then calls the callback; a refused connection throws.
    /// </summary>
    public void Connect(Action callback)
    {
        tcpClient = new TcpClient();
        tcpClient.Connect(host, port);
        stream = tcpClient.GetStream();
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Closing the socket also ends a Recv that is still waiting.
    /// </summary>
    public void Disconnect()
    {
        if (tcpClient != null)
        {
            tcpClient.Close();
            tcpClient = null;
            stream = null;
        }
    }

    public void Dispose()
    {
        Disconnect();
    }

    public IAsyncResult Send(ShooterRequest request)
    {
        NetworkStream output = stream;
        return Task.Factory.StartNew(() => request.WriteDelimitedTo(output));
    }

    public void EndSend(IAsyncResult result)
    {
        ((Task)result).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Reads the next reply; a connection closed before a whole reply arrives fails it.
    /// </summary>
    public IAsyncResult Recv()
    {
        NetworkStream input = stream;
        return Task.Factory.StartNew(() => ShooterResponse.ParseDelimitedFrom(input));
    }

    public ShooterResponse EndRecv(IAsyncResult result)
    {
        return ((Task<ShooterResponse>)result).GetAwaiter().GetResult();
    }
}
