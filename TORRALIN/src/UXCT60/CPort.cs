/*
 * Talks to the monitor over an FTDI USB serial link using framed, escaped and checksummed
 * messages. A request is built in TxBuffer by setTxHeader and any setTxUInt8/16/32 calls;
 * sendCommand then appends the checksum and closing boundary, writes the frame and gathers the
 * reply into Rxbuffer. The reply is verified by checkRxFrame and unescaped in place, then read
 * field by field through getCmdUInt8/16/32, which advance a shared read position. Each request
 * must begin with setTxHeader, because it resets the buffer index and checksum. Reply fields must
 * be read before the next sendCommand overwrites Rxbuffer.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using FTD2XX_NET;

namespace UXCT60
{
    public class CPort
    {
        /// <summary>
        /// Frame delimiter; inside a frame, a 0x7E or 0x7D data byte is sent as 0x7D followed by
        /// 0x81 or 0x82 respectively.
        /// </summary>
        public const byte BOUNDARY_BYTE = 0x7E;
        public const byte C_BOUNDARY_BYTE = 0x81;
        public const byte ESCAPE_BYTE = 0x7D;
        public const byte C_ESCAPE_BYTE = 0x82;
        /// <summary>
        /// Extra byte used by setTxEnd when the checksum itself has to be escaped.
        /// </summary>
        public const byte ADD_ON_BYTE = 0x07;

        public enum ERxState { RX_BOUNDARY, RX_DATA, RX_CHECK_SUM }

        private byte _checkSum;

        FTDI myFtdiDevice = new FTDI();
        bool _dataReady = false;

        bool _bPortReady;
        byte errorCount = 0;

        /// <summary>
        /// Holds a raw reply of up to 8 KB; after decoding, index 0 is the opening boundary and the
        /// fields start at index 1.
        /// </summary>
        byte[] Rxbuffer = new byte[1024 * 8];
        int _rxIn;
        int _cmdOut;

        /// <summary>
        /// 800 bytes leaves room for every message byte to double through escaping.
        /// </summary>
        byte[] TxBuffer = new byte[400 * 2];
        int _txIn;

        private void clearErrorStatus()
        {
            _dataReady = false;
            errorCount = 0;
        }



        public bool bPortReady { get { return _bPortReady; } }

        /// <summary>
        /// Opens the FTDI device matched by its description string and sets 9600 baud, 8 data bits,
        /// one stop bit, no parity, no flow control and a 20 ms read timeout; each failed step
        /// shows a message box and leaves bPortReady false.
        /// </summary>
        public bool openPort(string portName)
        {
            _bPortReady = false;
            FTDI.FT_STATUS status = myFtdiDevice.OpenByDescription("ELSir");
            if (status != FTDI.FT_STATUS.FT_OK)
            {
                MessageBox.Show("Please connect USB cable to the battery monitor", "USB device is not detected",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                _bPortReady = false;
            }
            else
            {
                status = myFtdiDevice.SetBaudRate(9600);
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    status = myFtdiDevice.SetDataCharacteristics(8, 0, 0);
                    if (status == FTDI.FT_STATUS.FT_OK)
                    {
                        status = myFtdiDevice.SetFlowControl(FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0x11, 0x13);
                        if (status == FTDI.FT_STATUS.FT_OK)
                        {
                            // The 20 ms read timeout lets the read loop in sendCommand get empty
                            // reads, which is how it detects the end of a reply.
                            status = myFtdiDevice.SetTimeouts(20, 0);
                            if (status == FTDI.FT_STATUS.FT_OK)
                            {
                                _bPortReady = true;
                            }
                            else
                            {
                                MessageBox.Show("Failed to set FTDI timeouts!", "Open USB device",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Failed to set FTDI flow control!", "Open USB device",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Failed to set FTDI data format!", "Open USB device",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Failed to set FTDI baudrate!", "Open USB device",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            myFtdiDevice.SetLatency(2); // very useful to reduce the lateny

            return _bPortReady;
        }


        public void closePort()
        {
            myFtdiDevice.Close();
            _bPortReady = false;
        }

        /*-----------------------------------------*/

        public byte getCmdUInt8()
        {
            // Returns the next decoded byte and advances _cmdOut; callers must read only the
            // fields the reply holds, in order.
            return Rxbuffer[_cmdOut++];
        }

        public UInt16 getCmdUInt16()
        {
            UInt16 Result;
            // Big-endian: the first byte is the high half, so 0x01 followed by 0x2C gives 300.
            Result = getCmdUInt8();
            Result <<= 8;
            Result |= getCmdUInt8();

            return Result;
        }

        public UInt32 getCmdUInt32()
        {
            UInt32 Result;
            Result = getCmdUInt16();
            Result <<= 16;
            Result |= getCmdUInt16();

            return Result;
        }

        /*-----------------------------------------*/

        public void setTxUInt8(byte Data)
        {
            // The checksum adds the bytes as sent, escape pairs included, because the receiver
            // sums the raw frame before unescaping.
            if (Data == 0x7E)
            {
                TxBuffer[_txIn++] = 0x7D;
                _checkSum += 0x7D;
                TxBuffer[_txIn++] = 0x81;
                _checkSum += 0x81;
            }
            else if (Data == 0x7D)
            {
                TxBuffer[_txIn++] = 0x7D;
                _checkSum += 0x7D;
                TxBuffer[_txIn++] = 0x82;
                _checkSum += 0x82;
            }
            else
            {
                TxBuffer[_txIn++] = Data;
                _checkSum += Data;
            }
        }

        public void setTxUInt16(UInt16 Data)
        {
            setTxUInt8((byte)(Data >> 8));
            setTxUInt8((byte)Data);
        }

        public void setTxUInt32(UInt32 Data)
        {
            setTxUInt8((byte)(Data >> 24));
            setTxUInt8((byte)(Data >> 16));
            setTxUInt8((byte)(Data >> 8));
            setTxUInt8((byte)Data);
        }
        /*-----------------------------------------*/

        public void setTxHeader(byte Command)
        {
            // Starts a new frame with the boundary byte, which is left out of the checksum, then
            // message type 1, a zero byte and the command, each escaped and summed.
            _txIn = 0;
            TxBuffer[_txIn++] = BOUNDARY_BYTE;

            _checkSum = 0;
            setTxUInt8(1); // message type
            setTxUInt8(0);
            setTxUInt8(Command);
        }

        /// <summary>
        /// Appends the two's-complement checksum, which makes the byte sum of everything between
        /// the boundaries 0 mod 256, then appends the closing boundary.
        /// </summary>
        public void setTxEnd()
        {
            _checkSum = (byte)~_checkSum;
            _checkSum++;
            switch (_checkSum)
            {
                // A checksum of 0x7E cannot be sent as is, so it becomes 7D 81 07 79, which sum to
                // 0x17E and so to 0x7E mod 256, keeping the frame sum at zero; 0x7D becomes 7D 82
                // 07 77 in the same way, summing to 0x17D.
                case 0x7E:
                    TxBuffer[_txIn++] = 0x7D;
                    TxBuffer[_txIn++] = 0x81;
                    TxBuffer[_txIn++] = 0x07;
                    TxBuffer[_txIn++] = 0x79;
                    break;
                case 0x7D:
                    TxBuffer[_txIn++] = 0x7D;
                    TxBuffer[_txIn++] = 0x82;
                    TxBuffer[_txIn++] = 0x07;
                    TxBuffer[_txIn++] = 0x77;
                    break;
                default:
                    TxBuffer[_txIn++] = _checkSum;
                    break;
            }
            TxBuffer[_txIn++] = 0x7E;
        }



        bool _bSensorDiscovery = false;
        /// <summary>
        /// Assigning true or false both set the flag; it stretches only the next sendCommand's
        /// timeout, and that call clears it.
        /// </summary>
        public bool bSensorDiscovery { set { _bSensorDiscovery = true; } }
        /// <summary>
        /// Finishes and sends the frame built since setTxHeader. With rxLength above 0, it waits
        /// for a reply and returns whether a frame arrived with a valid checksum and valid escapes.
        /// With rxLength 0 or below, it returns true once the frame is written. Exceptions are
        /// caught and give false.
        /// </summary>
        public bool sendCommand(int rxLength)
        {
            DateTime sensorDiscoveryStart = DateTime.Now;
            byte[] tempByte = new byte[64];
            uint bytesRead = 0, bytesWritten = 0;
            // Seconds of silence allowed before giving up: 3 normally, 30 when sensor discovery is
            // flagged.
            int stopWatchTimeOutLimit = 3;
            if (_bSensorDiscovery)
            {
                _bSensorDiscovery = false;
                stopWatchTimeOutLimit = 30;
            }
            setTxEnd();

            try
            {
                // Flag 1 purges the FTDI receive buffer so that stale bytes are not taken as part
                // of this reply.
                myFtdiDevice.Purge(1);
                myFtdiDevice.Write(TxBuffer, _txIn, ref bytesWritten);

                _dataReady = false;
                _rxIn = 0;
                if (rxLength > 0)
                {
                    while (true)
                    {
                        myFtdiDevice.Read(tempByte, (uint)tempByte.Length, ref bytesRead);
                        if (bytesRead != 0)
                        {
                            for (uint i = 0; i < bytesRead; i++)
                            {
                                Rxbuffer[_rxIn++] = tempByte[i];
                            }
                            // The timer restarts on every chunk received, so the limit measures
                            // idle time rather than total time.
                            sensorDiscoveryStart = DateTime.Now;
                        }
                        else
                        {
                            // An empty read after more than three bytes that end with the boundary
                            // byte marks a complete frame; the closing boundary is dropped from
                            // the count before checking.
                            if ((_rxIn > 3) && (Rxbuffer[_rxIn - 1] == BOUNDARY_BYTE))
                            {
                                _rxIn--;
                                _dataReady = true;
                                return checkRxFrame();

                            }
                            if ((DateTime.Now - sensorDiscoveryStart).TotalSeconds > stopWatchTimeOutLimit)
                            {
                                return false;
                            }

                            Thread.Sleep(10);
                        }
                    }
                }
                else
                {
                    // no controlback required.
                    return true;
                }


            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
            return false;
        }

        /// <summary>
        /// Adds every raw byte after the opening boundary, checksum included; a valid frame sums to
        /// 0 mod 256 before unescaping.
        /// </summary>
        private bool checkRxFrame()
        {
            int i;
            uint checkSum = 0;

            for (i = 1; i < _rxIn; i++)
            {
                checkSum = (uint)(checkSum + Rxbuffer[i]);
            }

            checkSum &= 0xFF;

            if (checkSum == 0) return preProcessRxPacket();

            return false;
        }

        /// <summary>
        /// Unescapes in place from index 1, writing at or behind the read position because output
        /// never outruns input. An escape byte followed by anything other than 0x81 or 0x82 fails
        /// the frame. _cmdOut is then set to 1 so the getCmd readers start at the first field.
        /// </summary>
        private bool preProcessRxPacket()
        {
            byte value;
            int i, j;

            j = 1;
            for (i = 1; i < _rxIn; i++)
            {
                value = Rxbuffer[i];
                if (value == 0x7D)
                {
                    i++;
                    value = Rxbuffer[i];
                    if (value == 0x81)
                    {
                        value = 0x7e;
                    }
                    else if (value == 0x82)
                    {
                        value = 0x7d;
                    }
                    else
                    {
                        return false;
                    }
                }
                Rxbuffer[j++] = value;
            }

            _cmdOut = 1;

            return true;
        }


    }
}
