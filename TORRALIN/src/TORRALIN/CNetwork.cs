/*
 * Frames commands for a monitor reached over TCP and parses its replies. Callers call ResetTx,
 * append the command byte and big-endian fields with the SetTx methods, then call SendCommand,
 * which wraps the bytes between a 0xDB start marker and a 0xDE end marker, adds a length and a
 * checksum, and writes them to the stream. When a reply is expected, the reader collects bytes
 * until the line goes quiet and checks the frame. It then points RxOut at the first byte after the
 * echoed command, so the GetRx methods read the payload in order. TxBuf, TxIn, RxBuf, RxOut and
 * currentCommand are shared across these steps, so one command must be fully sent and read before
 * the next ResetTx.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TORRALIN
{
    /// <summary>
    /// CPort creates an instance when it opens any port whose name is not "USB".
    /// </summary>
    class CNetwork
    {
        /// <summary>
        /// Set by OpenLANDevice; every drain, write and read goes through it, so sending before a
        /// successful open throws a NullReferenceException.
        /// </summary>
        private NetworkStream _NcStream;

        //------------------------------------------------------------------
        //  Constructor 
        //------------------------------------------------------------------
        public CNetwork()
        {
            RxOut = 0;
            // TxIn starts at 0, so ResetTx must run before the first SetTx call, or the start
            // marker at index 0 would be overwritten.
            TxIn = 0;

            // The start marker is written once here; later code only writes from index 1 on, so it
            // stays in place for every frame.
            TxBuf[0] = (byte)(0xDB);
        }


        //------------------------------------------------------------------
        //  Application I/F functions 
        //------------------------------------------------------------------
        public void SetRxOut2Data()
        {
            // Moves the read cursor past the 0xDB, the two length bytes, the 0xFF byte and the
            // command byte, which is where checkResponse leaves it when the reply's start marker
            // is at index 0.
            RxOut = 5;
        }

        public byte GetRxByte()
        {
            return nextRxByte();
        }

        public UInt16 GetRxUInt16()
        {
            // Big-endian: bytes 0x12 then 0x34 give 0x1234.
            UInt16 Data = nextRxByte();
            Data <<= 8;
            Data |= nextRxByte();
            return Data;
        }

        public UInt32 GetRxInt32()
        {
            // Big-endian like GetRxUInt16, so bytes 01 02 03 04 give 0x01020304; the result is
            // unsigned despite the name.
            UInt32 Data = nextRxByte();
            Data <<= 8;
            Data |= nextRxByte();
            Data <<= 8;
            Data |= nextRxByte();
            Data <<= 8;
            Data |= nextRxByte();
            return Data;
        }

        private byte nextRxByte()
        {
            // Reading past the end of the 20480-byte buffer yields 0 rather than an exception.
            if (RxOut < 0 || RxOut >= RxBuf.Length)
            {
                return 0;
            }
            return RxBuf[RxOut++];
        }

        public void ResetTx()
        {
            // Index 0 holds 0xDB, indexes 1 and 2 the length filled in at send time, and index 3 a
            // 0xFF byte, so the command byte lands at index 4, where sendCommand2Port reads it as
            // the current command.
            TxIn = 4;
        }

        public void SetTxByte(byte Data)
        {
            // There is no bounds check: writing past index 1023 throws IndexOutOfRangeException,
            // and sendCommand2Port still needs up to three bytes after the payload.
            TxBuf[TxIn++] = Data;
        }

        public void SetTxUInt16(UInt16 Data)
        {
            // Written most significant byte first, so 0x1234 becomes 12 34.
            TxBuf[TxIn++] = (byte)(Data >> 8);
            TxBuf[TxIn++] = (byte)(Data);
        }

        public void SetTxInt32(UInt32 Data)
        {
            // Most significant byte first, so 0x01020304 becomes 01 02 03 04.
            TxBuf[TxIn++] = (byte)(Data >> 24);
            TxBuf[TxIn++] = (byte)(Data >> 16);
            TxBuf[TxIn++] = (byte)(Data >> 8);
            TxBuf[TxIn++] = (byte)(Data);
        }

        /// <summary>
        /// RxLength is only compared with zero: zero sends without waiting, and any other value
        /// waits for and checks a reply through checkResponse.
        /// </summary>
        public bool SendCommand(UInt32 RxLength)
        {
            if (clientDisconnected() == false)
            {
                sendCommand2Port();

                if (RxLength > 0)
                {
                    return checkResponse();
                }
                else
                    return true;
            }
            else
            {
                // Program will no longer send commands to a closed socket.
                MessageBox.Show("Network Connection is lost!\r\n\r\nPress OK to restart the program", "Network Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit asks the message loops to close and then returns, so the caller
                // still receives false and must not use the receive buffer.
                Application.Exit();
                return false;
            }
        }
        //------------------------------------------------------------------
        //  Interface to the device driver 
        //------------------------------------------------------------------

        private void sendCommand2Port()
        {
            uint Length;
            int i;
            bool isMessageCounter = false;
            byte[] noise = new byte[2000];
            // Remembered so checkResponse can pick its timeout and match the command echoed in the
            // reply.
            currentCommand = TxBuf[4];

            // Delete any trailing data in the stream
            while (_NcStream.DataAvailable)
            {
                // Bytes left over from an earlier exchange are discarded in chunks of up to 2000,
                // so they cannot be parsed as the reply to this command.
                _NcStream.Read(noise, 0, noise.Length);
            }

            // Build up serial command
            if ((TxBuf[4] == (byte)(0x13)) && (CMonitor.Name == "UXTM"))
            {
                // For command 0x13 when the monitor name is "UXTM", the four bytes after the
                // command are read big-endian; a nonzero value makes the length one larger and
                // appends a 0xFF after the end marker.
                UInt32 inputValue = TxBuf[5];
                inputValue <<= 8;
                inputValue |= TxBuf[6];
                inputValue <<= 8;
                inputValue |= TxBuf[7];
                inputValue <<= 8;
                inputValue |= TxBuf[8];
                if (inputValue != 0)
                {
                    Length = (uint)(TxIn - 2);
                    isMessageCounter = true;
                }
                else
                {
                    Length = (uint)(TxIn - 3);
                }
            }
            else
            {
                // Length counts from index 3 through the last payload byte: after ResetTx, command
                // 0x06 and three data bytes, TxIn is 8, giving 5.
                Length = (uint)(TxIn - 3);
            }
            
            TxBuf[1] = (byte)((Length >> 8) & 0xFF);	// MSB
            TxBuf[2] = (byte)(Length & 0xFF);			// LSB
            TxBuf[3] = 0xFF;

            // Calculate checksum
            int CheckSum = 0;
            // The sum covers indexes 1 up to the payload end but not the 0xDB; appending its
            // negation makes the total, checksum byte included, 0 modulo 256. For example, a sum
            // of 0x1A3 gives checksum 0x5D.
            for (i = 1; i < TxIn; i++)
            {
                CheckSum += TxBuf[i];
            }
            TxBuf[TxIn++] = (byte)((-CheckSum) & 0xFF);
            TxBuf[TxIn++] = 0xDE;   // End of Packet
            if (isMessageCounter)
            {
                TxBuf[TxIn++] = (byte)(0xFF);
            }

            // RxOut is cleared here, and checkResponse moves it to the payload only when it
            // accepts a reply.
            RxOut = 0;

            // TxIn now includes the checksum and end marker, and stays past the frame until the
            // next ResetTx.
            _NcStream.Write(TxBuf, 0, TxIn);
        }
        /// <summary>
        /// Both values are seconds, counted from the last bytes received rather than from the
        /// request.
        /// </summary>
        const int RESPONSE_TIMEOUT = 10;
        const int RESPONSE_LONG_TIMEOUT = 50;
        /// <summary>
        /// Reset to 0 at the start of each awaited reply, and filled only for an accepted reply to
        /// command 0x09.
        /// </summary>
        public uint monitorRunningModuleInformation{get{return _monitorRunningModuleInformation;}}
        private uint _monitorRunningModuleInformation = 0;


        
        /// <summary>
        /// Reads up to 64 bytes at a time into RxBuf and tries to parse only after 50 ms pass with
        /// no new data. Returns false on a full buffer, on the idle timeout, on a bad checksum or
        /// on a command mismatch. Keeps waiting while the data does not end in 0xDE.
        /// </summary>
        private bool checkResponse()
        {
            DateTime dtRequest = DateTime.Now;
            int timeoutValue = RESPONSE_TIMEOUT;
            int readPosition = 0;

            // Commands 0x06 and 0x1B are allowed 50 seconds of silence instead of 10.
            if ((currentCommand == (byte)(0x06)) || (currentCommand == (byte)(0x1B)))
            {
                timeoutValue = RESPONSE_LONG_TIMEOUT;
            }
            else
            {
                timeoutValue = RESPONSE_TIMEOUT;
            }

            _monitorRunningModuleInformation = 0;
            while (true)
            {
                if (_NcStream.DataAvailable)
                {
                    // If the 20480-byte buffer is full and more data is still waiting, the reply
                    // is rejected.
                    if (readPosition >= RxBuf.Length)
                    {
                        return false;
                    }
                    int numberOfBytesRead = _NcStream.Read(RxBuf, readPosition, Math.Min(64, RxBuf.Length - readPosition));
                    readPosition = readPosition + numberOfBytesRead;
                    // Each arrival restarts the timeout clock.
                    dtRequest = DateTime.Now;
                }
                else
                {
                    if ((DateTime.Now - dtRequest).TotalSeconds > timeoutValue)
                    {
                        return false;
                    }
                    // The pause gives the rest of a reply time to arrive before the end-of-frame
                    // check below.
                    Thread.Sleep(50);

                    // Convert to Input USB style responses
                    if (_NcStream.DataAvailable == false)
                    {

                        // Parsing needs more than 7 bytes with 0xDE as the last one; otherwise the
                        // loop keeps reading.
                        if (readPosition > 7)
                        {
                            if (RxBuf[readPosition - 1] == (byte)(0xDE))
                            {
                                UInt32 RxStart = 0;
                                // Scanning stops one past the first 0xDB, at the high length byte;
                                // if no 0xDB is found, RxStart equals readPosition, nothing is
                                // summed, and the position test below rejects the frame.
                                do
                                {
                                    // Start Header = 0xDB
                                    if (RxBuf[RxStart++] == (byte)(0xDB))
                                    {
                                        break;
                                    }
                                } while (RxStart < readPosition);
                                int chks = 0;
                                // Dropping the 0xDE makes the sum run from the length bytes
                                // through the checksum byte, and that sum must be 0 modulo 256,
                                // the same rule sendCommand2Port uses.
                                readPosition--;
                                for (UInt32 i = RxStart; i < readPosition; i++)
                                {
                                    chks += RxBuf[(int)i];
                                }
                                chks &= 0xFF;
                                if (chks == 0)
                                {
                                    // Counting from RxStart, the reply holds two length bytes and
                                    // one more byte, then the command echo at offset 3, and RxOut
                                    // goes to the byte after it. With 0xDB at index 0 this gives
                                    // 5, as in SetRxOut2Data.
                                    if ((RxStart + 4 <= readPosition) && (currentCommand == RxBuf[RxStart + 3]))
                                    {
                                        RxOut = (int)(RxStart + 4);

                                        // Get running module information so UXTO/A and UXIO/B Monitors do not exceed their capacity.
                                        if (currentCommand == (byte)(0x09))
                                        {
                                            // Packs the bytes at RxStart+1 through RxStart+4 into
                                            // one value, most significant first.
                                            _monitorRunningModuleInformation = RxBuf[RxStart + 1];
                                            _monitorRunningModuleInformation <<= 8;
                                            _monitorRunningModuleInformation |= RxBuf[RxStart + 2];
                                            _monitorRunningModuleInformation <<= 8;
                                            _monitorRunningModuleInformation |= RxBuf[RxStart + 3];
                                            _monitorRunningModuleInformation <<= 8;
                                            _monitorRunningModuleInformation |= RxBuf[RxStart + 4];
                                        }
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    // A reply to command 0x0F is accepted even with a bad
                                    // checksum, and reading then starts at index 5 wherever the
                                    // start marker was.
                                    if (currentCommand == (byte)(0x0F))
                                    {
                                        RxOut = 5;
                                        return true;
                                    }
                                    else
                                        return false;
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool checkResponseffffff()
        {
            DateTime dtRequest = DateTime.Now;
            int timeoutValue = RESPONSE_TIMEOUT;

            int readPosition = 0;
            int previousPosition = 0;

            Byte RxData;
            uint ChecksumRx = 0; //checksum of received data
            uint rxData_length = 0;
            ERxState RxState = ERxState.RX_BEGIN;

            if ((currentCommand == (byte)(0x06)) || (currentCommand == (byte)(0x37)) || (currentCommand == (byte)(0x38)) || (currentCommand == (byte)(0x1B)))
            {
                timeoutValue = RESPONSE_LONG_TIMEOUT;
            }
            else
            {
                timeoutValue = 15;
            }

            _monitorRunningModuleInformation = 0;

            while (true)
            {
                if (_NcStream.DataAvailable)
                {
                    if (readPosition >= RxBuf.Length)
                    {
                        return false;
                    }
                    int numberOfBytesRead = _NcStream.Read(RxBuf, readPosition, Math.Min(64, RxBuf.Length - readPosition));
                    readPosition = readPosition + numberOfBytesRead;
                    dtRequest = DateTime.Now;
                }
                else
                {
                    while (RxOut < readPosition)
                    {
                        RxData = RxBuf[RxOut++];

                        switch (RxState)
                        {
                            case ERxState.RX_BEGIN:
                                if (RxData == (Byte)(0xDB)) RxState = ERxState.RX_LENGTH_H;
                                break;
                            case ERxState.RX_LENGTH_H:
                                rxData_length = RxData;
                                ChecksumRx = rxData_length;
                                rxData_length <<= 8;
                                RxState = ERxState.RX_LENGTH_L;
                                break;
                            case ERxState.RX_LENGTH_L:
                                rxData_length |= RxData;
                                ChecksumRx += RxData;
                                previousPosition = RxOut;
                                RxState = ERxState.RX_DATA;
                                break;
                            case ERxState.RX_DATA:
                                if (rxData_length > 0)
                                {
                                    ChecksumRx += RxData;
                                    rxData_length--;
                                    if (rxData_length == 0) RxState = ERxState.RX_CHECKSUM;
                                }
                                else
                                {
                                    RxState = ERxState.RX_CHECKSUM;
                                }
                                break;
                            case ERxState.RX_CHECKSUM:
                                ChecksumRx += RxData;
                                ChecksumRx &= 0xFF;
                                if (ChecksumRx == 0) RxState = ERxState.RX_END;
                                else RxState = ERxState.RX_BEGIN;
                                break;
                            case ERxState.RX_END:
                                if (RxData == (Byte)(0xDE))
                                {
                                    RxOut = previousPosition + (int)(1);
                                    if ((RxOut + 1 < readPosition) && (currentCommand == RxBuf[RxOut]))
                                    {
                                        if (RxOut > 3)	// 4 = minimum response (3 + command)
                                        {
                                            // Get running module information so UXTO/A and UXIO/B Monitors do not exceed their capacity.
                                            if (currentCommand == (Byte)(0x09))
                                            {
                                                _monitorRunningModuleInformation = RxBuf[RxOut - 2];
                                                _monitorRunningModuleInformation <<= 8;
                                                _monitorRunningModuleInformation |= RxBuf[RxOut - 1];
                                                _monitorRunningModuleInformation <<= 8;
                                                _monitorRunningModuleInformation |= RxBuf[RxOut];
                                                _monitorRunningModuleInformation <<= 8;
                                                _monitorRunningModuleInformation |= RxBuf[RxOut + 1];
                                            }

                                            RxOut++;
                                            return true;
                                        }
                                        else return false;
                                    }
                                    else return false;
                                }
                                RxState = ERxState.RX_BEGIN;
                                break;
                            default:
                                RxState = ERxState.RX_BEGIN;
                                break;
                        }
                    }
                    if ((DateTime.Now - dtRequest).TotalSeconds > timeoutValue)
                    {
                        return false;
                    }
                    else
                    {
                        Thread.Sleep(50);
                    }
                }
            }
        }
        //  Open/Close 
        public bool OpenLANDevice(String IPAddress, String portNumber)
        {
            bLANReady = false;
            // Any failure, including a port number that Int32.Parse cannot read, is caught, shown
            // in a message box and returned as false.
            try
            {
                // A new TcpClient is made on every call, so reopening after CloseLANDevice works
                // on the same instance.
                client = new TcpClient();
                client.Connect(IPAddress, Int32.Parse(portNumber));

                _NcStream = client.GetStream();
                // Blocking reads give up after 10000 ms.
                _NcStream.ReadTimeout = 10000;
                bLANReady = true;
            }
            catch (Exception)
            {
                MessageBox.Show("Cannot make connection to monitor.\r\n\r\n - Other user might be connecting to the monitor at this time\r\n\r\n - Monitor might be offline", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bLANReady;
        }

        bool bLANReady = false;


        //------------------------------------------------------------------
        //  Adjusting transmit / receive buffer ; Application I/F functions 
        //------------------------------------------------------------------
        int RxOut;			    //  Receive buffer section: "Out" 
        /// <summary>
        /// Write cursor into TxBuf, which ends one past the frame after a send; RxOut above is the
        /// read cursor into RxBuf used by the GetRx methods.
        /// </summary>
        int TxIn;				//  Transmit buffer section: "In" 

        /// <summary>
        /// Both buffers are reused for every command, so a reply's data is valid only until the
        /// next send.
        /// </summary>
        byte[]
        RxBuf = new byte[20480],
            TxBuf = new byte[1024];
        byte currentCommand = 0;

        TcpClient client = null;
        private bool clientDisconnected()
        {
            bool disconnected = false;
            // A zero-wait poll reports the socket readable when data is waiting or the peer has
            // closed. A peeked receive of 0 bytes, or an exception, then marks the link closed,
            // while waiting data stays in place for the drain in sendCommand2Port.
            if (client.Client.Poll(0, SelectMode.SelectRead)) //This will test whether the connection is disconnected
            {
                byte[] buff = new byte[1];
                try
                {
                    if (client.Client.Receive(buff, SocketFlags.Peek) == 0)
                    {
                        disconnected = true;
                    }
                }
                catch
                {
                    disconnected = true;
                }
            }
            return disconnected;
        }

        public void CloseLANDevice()
        {
            
			bLANReady = false;
			_NcStream.Close();
            
            
        }
    }
}
