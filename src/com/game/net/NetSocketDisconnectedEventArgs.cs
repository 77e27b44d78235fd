/*
 * Carries no data; BaseProxy passes one to client_Disconnected when its connection ends.
 */
using System;

namespace com.game.net
{
    public class NetSocketDisconnectedEventArgs : EventArgs
    {
    }
}
