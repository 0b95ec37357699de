/*
 * Reads and writes the monitor's identification block through a CPort. loadMonitor takes
 * fixed-width byte strings from the reply, one char per byte. setMonitor writes the serial and
 * model numbers back, padded to 25 bytes, followed by the PCB sub-version byte; the versions and
 * the raw revision are only read.
 */
using System;

namespace TORRALIN
{
    /// <summary>
    /// Serial and model numbers (25 chars each), application and boot loader versions ("AB.CD.EF")
    /// and the PCB revision byte, whose low nibble is the PCB sub-version 0 to 15.
    /// </summary>
    class CSystemNumber
    {
        public string SerialNumber = "";
        public string ModelNumber = "";
        public string ApplicationVersion = "";
        public string BootloaderVersion = "";
        public string PCBSubVersion = "0";
        public byte rawRevision;

        private string getString(CPort port, int length)
        {
            string s = "";
            for (int i = 0; i < length; i++)
                s += ((char)port.GetRxByte()).ToString();
            return s;
        }

        private void setString(CPort port, string s, int length)
        {
            for (int i = 0; i < length; i++)
                port.SetTxByte(i < s.Length ? (byte)s[i] : (byte)' ');
        }

        public bool loadMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.GET_SYSTEM_NUMBER);
            bool b = port.SendCommand(74);
            if (b)
            {
                // Trailing spaces and NUL bytes from the fixed-width field are removed, while the
                // version strings keep all 8 chars.
                SerialNumber = getString(port, 25).TrimEnd(' ', '\0');
                ModelNumber = getString(port, 25).TrimEnd(' ', '\0');
                ApplicationVersion = getString(port, 8);
                BootloaderVersion = getString(port, 8);
                rawRevision = port.GetRxByte();
                // Example: a raw revision of 0x23 gives a PCBSubVersion of "3".
                PCBSubVersion = (rawRevision & 0x0F).ToString();
            }
            return b;
        }

        public bool setMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.SET_TORRALIN_SYSTEM_NUMBER);
            setString(port, SerialNumber, 25);
            setString(port, ModelNumber, 25);
            port.SetTxByte(Convert.ToByte(PCBSubVersion));
            return port.SendCommand(0);
        }
    }
}
