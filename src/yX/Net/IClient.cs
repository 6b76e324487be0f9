/*
 * Disposable client contract that sends TData and returns IAsyncResult from Send and Recv;
 * NetworkState lists the connection phases and failure outcomes.
 */
using System;

namespace yX.Net
{
    public interface IClient<TData> : IDisposable
    {
        void Connect(Action callback);

        void Disconnect();

        IAsyncResult Recv();

        IAsyncResult Send(TData tdata);
    }

    public enum NetworkState
    {
        CLOSED,
        CONNECTING,
        CONNECTED,
        DISCONNECTED,
        TIMEOUT,
        ERROR,
    }
}
