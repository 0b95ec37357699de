/*
 * Reads and writes the monitor's network settings through a CPort. loadMonitor parses the reply in
 * a fixed order: IP bytes, gateway bytes, host bits, then port. setMonitor writes the same fields
 * in the same order after its command byte, so the two methods must change together.
 */
using System;

namespace TORRALIN
{
    /// <summary>
    /// The monitor's network card settings: IP, gateway, host bits (net mask) and TCP port.
    /// </summary>
    class CNetworkSetup
    {
        public byte[] IP = new byte[4];
        public byte[] Gateway = new byte[4];
        public byte HostBits;
        public UInt16 PortNumber;

        public bool loadMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.GET_NETWORK_SETUP);
            bool b = port.SendCommand(18);
            // On failure the fields keep their earlier values, so a later setMonitor would send
            // those.
            if (b)
            {
                for (int i = 0; i < 4; i++)
                    IP[i] = port.GetRxByte();
                for (int i = 0; i < 4; i++)
                    Gateway[i] = port.GetRxByte();
                HostBits = port.GetRxByte();
                PortNumber = port.GetRxUInt16();
            }
            return b;
        }

        public bool setMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.SET_NETWORK_SETUP);
            for (int i = 0; i < 4; i++)
                port.SetTxByte(IP[i]);
            for (int i = 0; i < 4; i++)
                port.SetTxByte(Gateway[i]);
            port.SetTxByte(HostBits);
            port.SetTxUInt16(PortNumber);
            return port.SendCommand(0);
        }
    }
}
