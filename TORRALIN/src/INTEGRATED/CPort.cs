/*
 * Talks to the monitor over an FTDI USB serial device using byte-stuffed frames with an 8-bit
 * checksum. A caller builds a request with setTxHeader, appends fields with the setTx methods and
 * calls sendCommand. sendCommand adds the checksum and closing boundary, writes the frame, waits
 * for a reply frame, verifies its checksum and unescapes it in place. The caller then reads the
 * reply fields in order with the getCmd methods, which advance a shared read position. Every
 * request must start with setTxHeader, because it resets the transmit index and the checksum.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using FTD2XX_NET;

namespace INTEGRATED
{
    public class CPort
    {
        private FTDI myFtdiDevice = new FTDI();

        public enum ERxState { RX_BOUNDARY, RX_DATA, RX_CHECK_SUM };

        /// <summary>
        /// 0x7E opens and closes each frame. Inside a frame, 0x7E and 0x7D are sent as 0x7D
        /// followed by 0x81 or 0x82 respectively.
        /// </summary>
        public const Byte BOUNDARY_BYTE = 0x7E;
        public const Byte C_BOUNDARY_BYTE = 0x81;
        public const Byte ESCAPE_BYTE = 0x7d;
        public const Byte C_ESCAPE_BYTE = 0x82;
        public const Byte ADD_ON_BYTE = 0x07;        

        private Byte _checkSum;
        // Local variables about the port status
        private Boolean _bPortReady;
        private Boolean _dataReady = false;
        
        // The error count is used if the data received is corrupted
        private Byte errorCount = 0;

        // Local variable associated with the receive buffer
        private Byte[] Rxbuffer = new Byte[0x2000];
        /// <summary>
        /// _rxIn is the index of the closing boundary of the last reply. _cmdOut is the next byte
        /// getCmdUInt8 returns and starts at 1, after the opening boundary.
        /// </summary>
        private Int32 _rxIn;
        private Int32 _cmdOut;

        // Local variable associated with the transmit buffer
        private Byte[] TxBuffer = new Byte[800];
        /// <summary>
        /// Next free index in TxBuffer. Its 800 bytes hold the largest frame built in these files:
        /// a page command whose 4-byte page number and 256 data bytes are all escaped, at most
        /// about 530 bytes.
        /// </summary>
        private Int32 _txIn;

        private Boolean _bSensorDiscovery = false;


        private void clearErrorStatus()
        {
            _dataReady = false;
            errorCount = 0;
        }

        #region Public
        #region Public Properties

        /// <summary>
        /// Public properties
        /// </summary>
        /// 
        public Boolean bPortReady
        {
            get
            {
                return _bPortReady;
            }
        }
        #endregion

        #region Public Methods

       
        
        // Open the comm port.
        public Boolean openPort(string portName)
        {
            _bPortReady = false;
            FTDI.FT_STATUS status;

            // Opens the first device matching a fixed USB description string. It then applies 9600
            // baud, 8 data bits, 1 stop bit, no parity, no flow control and a 20 ms read timeout.
            // The setup stops at the first failed step and shows a message box.
            status = myFtdiDevice.OpenByDescription("ELSir");
            if (status != FTDI.FT_STATUS.FT_OK)
            {
                MessageBox.Show("Please connect ELS", "ELS is not detected",MessageBoxButtons.OK,MessageBoxIcon.Error);
                _bPortReady = false;
            }
            else
            {
                status = myFtdiDevice.SetBaudRate(9600);
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    status = myFtdiDevice.SetDataCharacteristics(FTDI.FT_DATA_BITS.FT_BITS_8,FTDI.FT_STOP_BITS.FT_STOP_BITS_1,FTDI.FT_PARITY.FT_PARITY_NONE);  
                    if (status == FTDI.FT_STATUS.FT_OK)
                    {
                        status = myFtdiDevice.SetFlowControl(FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0x11, 0x13);
                        if (status == FTDI.FT_STATUS.FT_OK)
                        {
                            status = myFtdiDevice.SetTimeouts(20, 0);
                            if (status == FTDI.FT_STATUS.FT_OK)
                            {
                                _bPortReady = true;
                            }
                            else
                            {
                                MessageBox.Show("Failed to set FTDI timeouts!", "Open USB device", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Failed to set FTDI flow control!", "Open USB device", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Failed to set FTDI data format!", "Open USB device", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Failed to set FTDI baudrate!", "Open USB device", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // The 2 ms latency timer is applied after the other settings. The return value is
            // _bPortReady alone, not this call's status.
            myFtdiDevice.SetLatency(2);
            return _bPortReady;
        }

        public void closePort()
        {
            myFtdiDevice.Close();
            _bPortReady = false;
        }

        // unsigned  8-bit  get from RX Buffer
        public byte getCmdUInt8()
        {
            // There is no bounds check. Each read advances _cmdOut, so fields must be read in the
            // order the reply carries them.
            return Rxbuffer[_cmdOut++];
        }

        // unsigned 16-bit get from Rx Buffer
        public UInt16 getCmdUInt16()
        {
            // Big-endian: the first byte is the high byte, so 0x01, 0x2C gives 300.
            UInt16 Temp = getCmdUInt8();
            Temp <<= 8;
            Temp |= getCmdUInt8();
            return Temp;
        }

        // unsigned 32-bit get from Rx Buffer
        public UInt32 getCmdUInt32()
        {
            UInt32 Temp = getCmdUInt16();
            Temp <<= 16;
            Temp |= getCmdUInt16();
            return Temp;
        }
        
        // unsigned 8-bit put into Tx Buffer
        public void setTxUInt8(byte Data)
        {
            // Boundary  Check
            if (Data == BOUNDARY_BYTE)
            {
                // An escaped byte adds both sent bytes to the checksum. The checksum covers bytes
                // as sent, matching checkRxFrame, which sums the reply before unescaping it.
                TxBuffer[_txIn++] = ESCAPE_BYTE;
                _checkSum += ESCAPE_BYTE;
                TxBuffer[_txIn++] = C_BOUNDARY_BYTE;
                _checkSum += C_BOUNDARY_BYTE;
            }
            // Escape Byte
            else if (Data == ESCAPE_BYTE)
            {
                TxBuffer[_txIn++] = ESCAPE_BYTE;
                _checkSum += ESCAPE_BYTE;
                TxBuffer[_txIn++] = C_ESCAPE_BYTE;
                _checkSum += C_ESCAPE_BYTE;
            }
            else
            {
                TxBuffer[_txIn++] = Data;
                _checkSum += Data;
            }
        }
       
        public void setTxUInt16(UInt16 Data)
        {
            setTxUInt8((Byte)(Data >> 8));
            setTxUInt8((Byte)Data);
        }

        public void setTxUInt32(UInt32 Data)
        {
            setTxUInt8((Byte)(Data >> 24));
            setTxUInt8((Byte)(Data >> 16));
            setTxUInt8((Byte)(Data >> 8));
            setTxUInt8((Byte)Data);
        }

        public void setTxHeader(byte Command)
        {
            // The boundary byte is written directly, so it is neither escaped nor counted. The
            // checksum restarts at 0 for the header bytes 0x01, 0x00 and the command.
            _txIn = 0;
            TxBuffer[_txIn++] = BOUNDARY_BYTE;
            _checkSum = 0;
            setTxUInt8(0x01);
            setTxUInt8(0x00);
            setTxUInt8(Command);
        }

        public void setTxEnd()
        {
            // Two's complement negation makes all counted bytes plus the checksum sum to 0 mod
            // 256; for example, a running sum of 0x34 gives 0xCC.
            _checkSum = (byte)(~_checkSum);
            _checkSum++;
            switch (_checkSum)
            {
                // A checksum equal to a marker byte is sent as four bytes that add up to it: 0x7E
                // becomes 7D 81 07 79, and 0x7D becomes 7D 82 07 77.
                case BOUNDARY_BYTE:
                    TxBuffer[_txIn++] = ESCAPE_BYTE;
                    TxBuffer[_txIn++] = C_BOUNDARY_BYTE;
                    TxBuffer[_txIn++] = ADD_ON_BYTE;
                    TxBuffer[_txIn++] = (byte)(_checkSum - ESCAPE_BYTE - C_BOUNDARY_BYTE - ADD_ON_BYTE);
                    break;
                case ESCAPE_BYTE:
                    TxBuffer[_txIn++] = ESCAPE_BYTE;
                    TxBuffer[_txIn++] = C_ESCAPE_BYTE;
                    TxBuffer[_txIn++] = ADD_ON_BYTE;
                    TxBuffer[_txIn++] = (byte)(_checkSum - ESCAPE_BYTE - C_ESCAPE_BYTE - ADD_ON_BYTE);
                    break;
                default:
                    TxBuffer[_txIn++] = _checkSum;
                    break;
            }
            TxBuffer[_txIn++] = BOUNDARY_BYTE;
        }
        public Boolean bSensorDiscovery
        {
            set
            {
                // Assigning arms a 30-second reply timeout for the next sendCommand only;
                // sendCommand clears it again.
                _bSensorDiscovery = true;
            }

        }
        public Boolean sendCommand(int rxLength)
        {
            DateTime Start = System.DateTime.Now;
            int bufferCounter = 0;
            Byte[] temp = new Byte[64];
            uint numBytesRead = 0;
            uint numBytesWritten = 0;
            int maxelaspedtime = 3;

            if (_bSensorDiscovery == true)
            {
                _bSensorDiscovery = false;
                maxelaspedtime = 30;
            }

            // The frame is closed here, so the header and fields must already be in TxBuffer. A
            // separate setTxEnd call beforehand would append a second checksum.
            setTxEnd();

            try
            {
                //Empty the buffer then fill the buffer with whatever the tx_buffer is supposed to send out
                myFtdiDevice.Purge(FTDI.FT_PURGE.FT_PURGE_RX);
                myFtdiDevice.Write(TxBuffer, _txIn, ref numBytesWritten);

                _dataReady = false;
                _rxIn = 0;

                // With rxLength 0 the call returns true right after writing, without reading any
                // reply.
                if (rxLength > 0)
                {
                    // The program waits until the response is received.
                    while (true)
                    {
                        FTDI.FT_STATUS ftStatus = myFtdiDevice.Read(temp, (uint)temp.Length, ref numBytesRead);
                        if (numBytesRead != 0)
                        {
                            for (uint i = 0; i < numBytesRead; i++)
                            {
                                Rxbuffer[bufferCounter++] = temp[i];
                            }
                            // The timeout restarts on every received chunk, so it measures 3
                            // seconds (or 30) of silence rather than total reply time.
                            Start = DateTime.Now;
                        }
                        else
                        {
                            // A reply counts as complete when a read returns nothing and more than
                            // 3 bytes are buffered, ending with 0x7E. _rxIn then points at that
                            // closing boundary.
                            if ((bufferCounter > 3) && (Rxbuffer[bufferCounter - 1] == BOUNDARY_BYTE))
                            {
                                _rxIn = bufferCounter - 1;
                                _dataReady = true;
                                return checkRxFrame();
                            }
                            if ((DateTime.Now - Start).TotalSeconds > maxelaspedtime)
                            {
                                return false;
                            }
                            Thread.Sleep(10);
                        }
                    }
                }                
                return true;
            }
            catch (Exception e)
            {
                // An exception from the device calls is written to the console, and the call
                // returns false.
                Console.WriteLine("{0} Exception caught.", e);
            }
            return false;
        }
        #endregion
        #endregion

        #region Private

        
        private Boolean checkRxFrame()
        {
            int i;
            // Sums from index 1 up to the byte before the closing boundary, checksum included,
            // treating index 0 as the opening boundary. A valid frame totals 0 mod 256.
            uint ckSum = 0;

            // checksum
            for (i = 1; i < _rxIn; i++)
            {
                ckSum += Rxbuffer[i];
            }
            ckSum &= 0xff;
            
            // Checksum error?
            if (ckSum == 0)
            {
                return preProcessRxPacket();
            }
            return false;
        }

        // Escape byte 
        private Boolean preProcessRxPacket()
        {
            Byte ii;
            Int32 j = 1;
            // Unescapes in place in the same buffer; j never passes i, so no unread byte is
            // overwritten. A 0x7D followed by anything other than 0x81 or 0x82 rejects the frame.
            for (int i = 1; i < _rxIn; i++)
            {
                ii = Rxbuffer[i];
                if (ii == ESCAPE_BYTE)
                {
                    i++;
                    ii = Rxbuffer[i];
                    if (ii == C_BOUNDARY_BYTE)
                    {
                        ii = BOUNDARY_BYTE;
                    }
                    else if (ii == C_ESCAPE_BYTE)
                    {
                        ii = ESCAPE_BYTE;
                    }
                    else
                    {
                        return false;
                    }
                }
                Rxbuffer[j++] = ii;
            }
            // Field reads start at index 1, just after the opening boundary.
            _cmdOut = 1;

            return true;
        }

        #endregion

    }
}
