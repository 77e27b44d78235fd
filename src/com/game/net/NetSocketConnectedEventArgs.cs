/*
 * Carries no data; BaseProxy passes one to client_Connected after connecting.
 */
using System;

namespace com.game.net
{
    public class NetSocketConnectedEventArgs : EventArgs
    {
    }
}
