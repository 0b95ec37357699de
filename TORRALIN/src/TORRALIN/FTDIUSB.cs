/*
 * Exchanges framed commands and replies with the battery monitor over an FTDI serial device.
 * OpenUSBDevice finds the device by its description string and sets 115200 baud, 8 data bits, 1
 * stop bit, no parity, no flow control and a 20 ms read timeout. A caller calls ResetTx, writes
 * the command byte and big-endian payload with the SetTx methods, and then calls SendCommand.
 * SendCommand adds the header, checksum and end byte, writes the frame and, when a reply is
 * wanted, has checkResponse collect it into RxBuf. After a true result the GetRx methods read the
 * reply payload from RxOut onward.
 */
using System;
using System.Windows.Forms;
using FTD2XX_NET;

namespace TORRALIN
{
    /// <summary>
    /// The monitor's USB link: the same DB..DE frames and checks as CNetwork, carried over an FTDI
    /// device.
    /// </summary>
    class FTDIUSB
    {
        FTDI device = new FTDI();
        byte[] RxBuf = new byte[20480], TxBuf = new byte[1024];
        int RxOut, TxIn;
        /// <summary>
        /// Holds the value packed from the last 0x09 reply; checkResponse resets it to 0 on every
        /// call, so any other reply or a failed one leaves it 0.
        /// </summary>
        uint _monitorRunningModuleInformation = 0;
        /// <summary>
        /// Set when an FTDI Write or Read returns a status other than FT_OK; only OpenUSBDevice
        /// clears it.
        /// </summary>
        bool _usbConnectionError = false;

        public uint monitorRunningModuleInformation { get { return _monitorRunningModuleInformation; } }
        public bool usbConnectionError { get { return _usbConnectionError; } }

        public bool OpenUSBDevice()
        {
            bool ready = false;
            _usbConnectionError = false;
            if (device.OpenByDescription("UXTM USB") != FTDI.FT_STATUS.FT_OK)
            {
                MessageBox.Show("Please connect USB cable to the battery monitor", "USB device is not detected",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (device.SetBaudRate(115200) == FTDI.FT_STATUS.FT_OK
                && device.SetDataCharacteristics(FTDI.FT_DATA_BITS.FT_BITS_8, FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTDI.FT_PARITY.FT_PARITY_NONE) == FTDI.FT_STATUS.FT_OK
                && device.SetFlowControl(FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0x11, 0x13) == FTDI.FT_STATUS.FT_OK
                && device.SetTimeouts(20, 0) == FTDI.FT_STATUS.FT_OK)
            {
                ready = true;
            }
            else
            {
                MessageBox.Show("Failed to set up the USB device!", "Open USB device", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            device.SetLatency(2);
            return ready;
        }

        public void CloseUSBDevice()
        {
            device.Close();
        }

        /// <summary>
        /// Index 5 is the first payload byte when the reply's 0xDB sits at RxBuf[0] and the reply
        /// is laid out like TxBuf, with the command at index 4.
        /// </summary>
        public void SetRxOut2Data() { RxOut = 5; }

        /// <summary>
        /// Past the end of RxBuf it returns 0 and leaves RxOut unchanged.
        /// </summary>
        public byte GetRxByte() { return (RxOut < RxBuf.Length) ? RxBuf[RxOut++] : (byte)0; }

        /// <summary>
        /// C# evaluates operands left to right, so the first byte read becomes the high byte; 0x12
        /// then 0x34 give 0x1234.
        /// </summary>
        public UInt16 GetRxUInt16() { return (UInt16)((GetRxByte() << 8) | GetRxByte()); }

        public UInt32 GetRxInt32() { return ((UInt32)GetRxUInt16() << 16) | GetRxUInt16(); }

        /// <summary>
        /// Leaves indexes 0 to 3 for the header that SendCommand fills in, so the first SetTxByte
        /// puts the command at TxBuf[4].
        /// </summary>
        public void ResetTx() { TxIn = 4; }

        public void SetTxByte(byte Data) { TxBuf[TxIn++] = Data; }

        public void SetTxUInt16(UInt16 Data) { SetTxByte((byte)(Data >> 8)); SetTxByte((byte)Data); }

        public void SetTxInt32(UInt32 Data) { SetTxUInt16((UInt16)(Data >> 16)); SetTxUInt16((UInt16)Data); }

        /// <summary>
        /// Frames and sends as CNetwork.sendCommand2Port; RxLength 0 sends only, else waits for and
        /// checks the reply as CNetwork.checkResponse.
        /// </summary>
        public bool SendCommand(UInt32 RxLength)
        {
            byte command = TxBuf[4];
            uint written = 0;
            // Same 0x13 quirk as the network link: length one larger and a trailing 0xFF.
            bool extra = command == 0x13 && CMonitor.Name == "UXTM" && (TxBuf[5] | TxBuf[6] | TxBuf[7] | TxBuf[8]) != 0;
            // Counts the bytes from the 0xFF at index 3 through the last payload byte; a bare
            // command has TxIn 5, so Length is 2.
            int Length = TxIn - 3 + (extra ? 1 : 0);
            TxBuf[0] = 0xDB;
            TxBuf[1] = (byte)(Length >> 8);
            TxBuf[2] = (byte)Length;
            TxBuf[3] = 0xFF;
            // The checksum covers indexes 1 to TxIn-1 and is the low byte of the negated sum, so
            // those bytes plus it sum to 0 mod 256; for a bare 0x09 the bytes 00 02 FF 09 sum to
            // 0x10A and the checksum is 0xF6.
            int CheckSum = 0;
            for (int i = 1; i < TxIn; i++)
                CheckSum += TxBuf[i];
            TxBuf[TxIn++] = (byte)(-CheckSum);
            TxBuf[TxIn++] = 0xDE;
            if (extra)
                TxBuf[TxIn++] = 0xFF;
            RxOut = 0;
            // Dropping stale input before the write keeps an earlier reply from being parsed as
            // this one.
            device.Purge(FTDI.FT_PURGE.FT_PURGE_RX);
            if (device.Write(TxBuf, TxIn, ref written) != FTDI.FT_STATUS.FT_OK)
            {
                _usbConnectionError = true;
                return false;
            }
            // With RxLength 0, success means only that the write went out; any other value only
            // selects waiting, and its size is not checked.
            return (RxLength == 0) || checkResponse(command);
        }

        private bool checkResponse(byte command)
        {
            byte[] chunk = new byte[64];
            uint count = 0;
            int readPosition = 0;
            // These are seconds of silence, since dtLast is reset on each chunk received; a reply
            // that keeps arriving can take longer in total.
            int timeoutValue = (command == 0x06 || command == 0x1B) ? 50 : 10;
            DateTime dtLast = DateTime.Now;
            _monitorRunningModuleInformation = 0;
            while ((DateTime.Now - dtLast).TotalSeconds <= timeoutValue)
            {
                if (device.Read(chunk, (uint)chunk.Length, ref count) != FTDI.FT_STATUS.FT_OK)
                {
                    _usbConnectionError = true;
                    return false;
                }
                // The reply counts as complete only on a read that brings no bytes, after more
                // than 7 bytes have arrived and the last one is 0xDE.
                if (count > 0)
                {
                    if (readPosition + count > RxBuf.Length)
                        return false;
                    Array.Copy(chunk, 0, RxBuf, readPosition, count);
                    readPosition += (int)count;
                    dtLast = DateTime.Now;
                }
                else if (readPosition > 7 && RxBuf[readPosition - 1] == 0xDE)
                {
                    // RxStart is one past the first 0xDB; the bytes from there through the checksum
                    // sum to 0 mod 256.
                    int RxStart = Array.IndexOf(RxBuf, (byte)0xDB, 0, readPosition) + 1;
                    // IndexOf gives -1 when no 0xDB is present, which makes RxStart 0.
                    if (RxStart == 0)
                        return false;
                    int chks = 0;
                    for (int i = RxStart; i < readPosition - 1; i++)
                        chks += RxBuf[i];
                    if ((chks & 0xFF) != 0)
                    {
                        // On a bad checksum RxOut points at index 5, and only command 0x0F is
                        // reported as success.
                        RxOut = 5;
                        return command == 0x0F;
                    }
                    // The command must sit three bytes past RxStart, and at least one byte must
                    // lie between it and the trailing 0xDE.
                    if (RxStart + 4 > readPosition - 1 || RxBuf[RxStart + 3] != command)
                        return false;
                    RxOut = RxStart + 4;
                    // Packs RxBuf[RxStart+1] through RxBuf[RxStart+4] big-endian; the last of
                    // these is the first payload byte.
                    if (command == 0x09)
                        _monitorRunningModuleInformation = (uint)((RxBuf[RxStart + 1] << 24) | (RxBuf[RxStart + 2] << 16) | (RxBuf[RxStart + 3] << 8) | RxBuf[RxStart + 4]);
                    return true;
                }
            }
            return false;
        }
    }
}
