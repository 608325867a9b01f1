/*
 * Broadcasts a fixed discovery request from each valid network adapter and turns the replies into
 * CMAP_FindInfo entries. For each adapter a new UdpState is built around a UdpClient bound to that
 * adapter's address. An asynchronous receive is started, the request is sent to the broadcast
 * address on port 9998, and the method then waits twenty Module1.Sleep(100) steps. After the
 * socket is closed, whatever byte arrays recvD holds are decoded, so a reply counts only if it is
 * there by then. Results from all adapters go into one output list, and the return value says
 * whether any device was found.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Functions.Connect
{
    /// <summary>
    /// Per-adapter state handed to BeginReceive as its state object; SendBroadCast sets IsFinish
    /// after the wait and reads recvD once the socket is closed.
    /// </summary>
    public class UdpState
    {
        public bool IsFinish;
        public UdpClient u;
        public IPEndPoint e;
        public List<Byte[]> recvD;

        public UdpState()
        {
            this.IsFinish = false;
            List<Byte[]> receive = new List<Byte[]>();
            this.recvD = receive;
            receive.Clear();
        }

    }

    public partial class CMAPUdpManager : IDisposable
    {
        private UdpState m_udpState;

        public CMAPUdpManager()
        {
        }

        public int SendBroadCast(List<CMAP_NetworkAdapterInfo> in_AdapterInfo, List<CMAP_FindInfo> out_FindInfo)
        {
            Int32 nRet = 0;

            Byte[] sendBytes = new Byte[] { 0x00,0x03,0x00,0x00,0x00,0x10,0x00,0x00};
            out_FindInfo.Clear();

            foreach (CMAP_NetworkAdapterInfo adapterInfo in in_AdapterInfo)
            {
                if (!adapterInfo.IPInfo.IsValid)
                {
                    continue;
                }

                // A fresh state object per adapter keeps one adapter's replies out of the next
                // adapter's results; port 0 lets the system pick a free local port.
                m_udpState = new UdpState();
                m_udpState.e = new IPEndPoint(IPAddress.Parse(adapterInfo.IPInfo.IPAddress), 0);
                m_udpState.u = new UdpClient(m_udpState.e);


                UInt32 dwWaitTime = 20;
                // Receiving is started before the send so that an early reply is not missed.
                m_udpState.u.BeginReceive(new AsyncCallback(receiveCallback), m_udpState);
                IPEndPoint targetAddress = new IPEndPoint(IPAddress.Broadcast, 9998);
                m_udpState.u.Send(sendBytes, sendBytes.Length, targetAddress);
                do
                {
                    Module1.Sleep(100);
                    dwWaitTime--;
                } while (dwWaitTime > 0);
                // The state is marked finished and the socket closed before parsing, so recvD is
                // read only after this adapter's socket is shut.
                m_udpState.IsFinish = true;

                m_udpState.u.Close();

                foreach (Byte[] rcvB in m_udpState.recvD)
                {
                    // Replies shorter than 41 bytes are skipped because the highest index read
                    // below is 40.
                    if (rcvB.Length < 41)
                    {
                        continue;
                    }

                    CMAP_FindInfo findInfo = new CMAP_FindInfo();
                    out_FindInfo.Add(findInfo);

                    // The name occupies bytes 25 to 40 with the two bytes of each pair swapped, so
                    // byte 26 comes first, then 25, then 28, then 27, and so on.
                    Byte[] NameB = new Byte[16];
                    NameB[0] = rcvB[26];
                    NameB[1] = rcvB[25];
                    NameB[2] = rcvB[28];
                    NameB[3] = rcvB[27];
                    NameB[4] = rcvB[30];
                    NameB[5] = rcvB[29];
                    NameB[6] = rcvB[32];
                    NameB[7] = rcvB[31];
                    NameB[8] = rcvB[34];
                    NameB[9] = rcvB[33];
                    NameB[10] = rcvB[36];
                    NameB[11] = rcvB[35];
                    NameB[12] = rcvB[38];
                    NameB[13] = rcvB[37];
                    NameB[14] = rcvB[40];
                    NameB[15] = rcvB[39];
                    // Scanning back from the end, trailing spaces become zero bytes until the
                    // first non-space byte; the resulting string still has 16 characters.
                    for (Int32 nIndex = 15; nIndex >= 0; nIndex--)
                    {
                        if (NameB[nIndex] == 0x20)
                        {
                            NameB[nIndex] = 0;
                        }
                        else
                        {
                            break;
                        }
                    }
                    findInfo.Name = Encoding.ASCII.GetString(NameB);

                    Byte[] PortB = new Byte[2];
                    PortB[0] = rcvB[20];
                    PortB[1] = rcvB[19];
                    // Byte 19 is the high byte and byte 20 the low byte: 0x12 and 0x34 there give
                    // 0x1234, port 4660.
                    UInt16 Port = (UInt16)(((UInt32)PortB[1]) << 8);
                    findInfo.PortNo = Port;
                    findInfo.PortNo = (UInt16)(PortB[0] + Port);

                    // The address is read backwards from byte 24 down to byte 21: values 192, 168,
                    // 0 and 10 there give 192.168.0.10.
                    Byte[] IPAdress = new Byte[4];
                    IPAdress[0] = rcvB[24];
                    IPAdress[1] = rcvB[23];
                    IPAdress[2] = rcvB[22];
                    IPAdress[3] = rcvB[21];
                    findInfo.IPAddress = string.Format("{0}.{1}.{2}.{3}",
                        IPAdress[0], IPAdress[1], IPAdress[2], IPAdress[3]);
                }

                // The socket is disposed after its replies are parsed; the endpoint and the state
                // are disposed only if they implement IDisposable.
                IDisposable client = m_udpState.u;
                if (client != null)
                {
                    client.Dispose();
                }
                IDisposable endPoint = m_udpState.e as IDisposable;
                if (endPoint != null)
                {
                    endPoint.Dispose();
                }
                IDisposable state = m_udpState as IDisposable;
                if (state != null)
                {
                    state.Dispose();
                }
            }

            // Returns -1 when nothing was found, including when the adapter list is empty or every
            // adapter is invalid; otherwise returns 0.
            if (out_FindInfo.Count == 0)
            {
                nRet = -1;
            }

            return nRet;
        }

        #region IDisposable メンバ

        /// <summary>
        /// Holds no resources, so both disposal paths do nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // nothing.
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
