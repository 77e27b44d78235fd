using System;

namespace com.game.net
{
    /// <summary>
    /// Function names the operation that failed ("Connect", "Receive", "Send" or "Request").
    /// </summary>
    public class NetSockErrorReceivedEventArgs : EventArgs
    {
        public NetSockErrorReceivedEventArgs(string function, Exception exception)
        {
            Function = function;
            Exception = exception;
        }

        public string Function { get; private set; }

        public Exception Exception { get; private set; }
    }
}
