using System;
using System.Net;
using System.Net.Sockets;

namespace NorroBex.Functions.Connect
{
    public partial class CMAPUdpManager
    {
        /// <summary>
        /// 応答受信
        /// Keeps every datagram in the state's recvD and waits for the next one until the sender
        /// has finished its wait and closed the socket.
        /// </summary>
        private void receiveCallback(IAsyncResult ar)
        {
            UdpState state = (UdpState)ar.AsyncState;
            try
            {
                IPEndPoint remote = null;
                Byte[] receiveBytes = state.u.EndReceive(ar, ref remote);
                lock (state.recvD)
                {
                    state.recvD.Add(receiveBytes);
                }
                if (!state.IsFinish)
                {
                    state.u.BeginReceive(new AsyncCallback(receiveCallback), state);
                }
            }
            catch (ObjectDisposedException)
            {
                // 待ち時間の後にソケットは閉じられている
            }
            catch (SocketException)
            {
            }
        }
    }
}
