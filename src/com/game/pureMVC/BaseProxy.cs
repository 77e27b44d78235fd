using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using com.game.core;
using com.game.net;
using com.game.utils;
using PureMVC.Patterns;
using UnityEngine;

namespace com.game.pureMVC
{
    /// <summary>
    /// Talks to the game server two ways. send writes a frame to the game socket at
    /// getSocketHost():getPort(); a frame is a 4-byte big-endian length followed by the packet's
    /// serialize() bytes. request POSTs serialize() to getHttpHost() and takes the response body as
    /// one packet. Every frame received on the socket and every HTTP body goes through CreatePacket
    /// on the main thread (queued through Loom); a packet is sent as the notification named by its
    /// pid(), with the packet as body. The client_* hooks run on the socket's or the HTTP reply's
    /// thread, not the main thread.
    /// </summary>
    public class BaseProxy : Proxy
    {
        private static readonly HttpClient httpClient = new HttpClient();

        protected string m_AppId;

        private readonly object m_Lock = new object();
        private TcpClient m_Client;
        private NetworkStream m_Stream;

        public BaseProxy(string proxyName) : base(proxyName)
        {
        }

        public override void InitializeNotifier(string key)
        {
            base.InitializeNotifier(key);
            m_AppId = key;
        }

        protected virtual IPacket CreatePacket(byte[] data)
        {
            return null;
        }

        protected virtual void client_Connected(object sender, NetSocketConnectedEventArgs e)
        {
        }

        protected virtual void client_Disconnected(object sender, NetSocketDisconnectedEventArgs e)
        {
        }

        protected virtual void client_ErrorReceived(object sender, NetSockErrorReceivedEventArgs e)
        {
        }

        public virtual string getSocketHost()
        {
            return null;
        }

        public virtual int getPort()
        {
            return 0;
        }

        public virtual string getHttpHost()
        {
            return null;
        }

        public bool isConnected()
        {
            lock (m_Lock)
            {
                return m_Stream != null;
            }
        }

        /// <summary>
        /// Connects on a thread of its own and returns at once. A connection already open (or still
        /// opening) is closed first, without a notice. On success client_Connected runs, then frames
        /// are read until the server closes the socket or reading fails (client_ErrorReceived); either
        /// way client_Disconnected follows. A failed connect raises only client_ErrorReceived.
        /// </summary>
        public void connectGameServer()
        {
            Close();
            TcpClient client = new TcpClient();
            lock (m_Lock)
            {
                m_Client = client;
            }
            string host = getSocketHost();
            int port = getPort();
            Thread thread = new Thread(() =>
            {
                try
                {
                    Run(client, host, port);
                }
                catch (Exception ex)
                {
                    // An exception out of a hook ends this thread only, logged as Unity logs it.
                    Debug.LogError(ex);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void ReconnectGameServer()
        {
            connectGameServer();
        }

        protected void send(IPacket packet)
        {
            byte[] body = packet.serialize();
            byte[] frame = new byte[4 + body.Length];
            frame[0] = (byte)(body.Length >> 24);
            frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8);
            frame[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            try
            {
                lock (m_Lock)
                {
                    if (m_Stream == null)
                    {
                        throw new SocketException((int)SocketError.NotConnected);
                    }
                    m_Stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception ex)
            {
                client_ErrorReceived(this, new NetSockErrorReceivedEventArgs("Send", ex));
            }
        }

        /// <summary>
        /// Returns at once; the reply arrives as a notification like a socket packet. A failed
        /// request raises client_ErrorReceived.
        /// </summary>
        protected void request(IPacket packet)
        {
            httpClient.PostAsync(getHttpHost(), new ByteArrayContent(packet.serialize())).ContinueWith(post =>
            {
                try
                {
                    HttpResponseMessage response = post.Result;
                    response.EnsureSuccessStatusCode();
                    Receive(response.Content.ReadAsByteArrayAsync().Result);
                }
                catch (Exception ex)
                {
                    client_ErrorReceived(this, new NetSockErrorReceivedEventArgs("Request", ex is AggregateException ? ex.InnerException : ex));
                }
            }, TaskScheduler.Default);
        }

        private void Receive(byte[] data)
        {
            Loom.getInstance().QueueOnMainThread((param) =>
            {
                IPacket packet = CreatePacket((byte[])param);
                if (packet != null)
                {
                    SendNotification(packet.pid(), packet);
                }
            }, data);
        }

        private void Run(TcpClient client, string host, int port)
        {
            NetworkStream stream;
            try
            {
                client.Connect(host, port);
                stream = client.GetStream();
                lock (m_Lock)
                {
                    if (m_Client != client)
                    {
                        client.Close();
                        return;
                    }
                    m_Stream = stream;
                }
            }
            catch (Exception ex)
            {
                client.Close();
                if (Forget(client))
                {
                    client_ErrorReceived(this, new NetSockErrorReceivedEventArgs("Connect", ex));
                }
                return;
            }
            client_Connected(this, new NetSocketConnectedEventArgs());
            Exception error = null;
            try
            {
                byte[] head = new byte[4];
                while (ReadFully(stream, head))
                {
                    int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                    byte[] body = new byte[length];
                    if (!ReadFully(stream, body))
                    {
                        break;
                    }
                    Receive(body);
                }
            }
            catch (Exception ex)
            {
                error = ex is IOException && ex.InnerException != null ? ex.InnerException : ex;
            }
            client.Close();
            // A connection that connectGameServer closed on purpose ends without a notice.
            if (Forget(client))
            {
                if (error != null)
                {
                    client_ErrorReceived(this, new NetSockErrorReceivedEventArgs("Receive", error));
                }
                client_Disconnected(this, new NetSocketDisconnectedEventArgs());
            }
        }

        /// <summary>
        /// Drops the connection if it is still the current one; false if it was replaced or closed.
        /// </summary>
        private bool Forget(TcpClient client)
        {
            lock (m_Lock)
            {
                if (m_Client != client)
                {
                    return false;
                }
                m_Client = null;
                m_Stream = null;
                return true;
            }
        }

        /// <summary>
        /// Fills the buffer; false if the server closed the socket first.
        /// </summary>
        private static bool ReadFully(NetworkStream stream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read == 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }

        private void Close()
        {
            TcpClient client;
            lock (m_Lock)
            {
                client = m_Client;
                m_Client = null;
                m_Stream = null;
            }
            if (client != null)
            {
                client.Close();
            }
        }
    }
}
