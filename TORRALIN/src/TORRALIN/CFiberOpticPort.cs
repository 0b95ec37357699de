/*
 * Runs a framed request/reply exchange over a SerialPort. The caller calls resetTx, appends
 * payload with setTxUInt8/16/32, then calls sendCommand. sendCommand adds the length and checksum,
 * writes the frame with Space parity, sends the ending delimiter alone with Mark parity, and waits
 * for enough reply bytes. On success checkRxFrame has found the reply and set _cmdOut at its first
 * data byte, so getCmdUInt8/16/32 read fields in order. Multi-byte values go most significant byte
 * first both ways. The buffers and cursors are shared, so one exchange must finish before the next
 * is built.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TORRALIN
{
    class CFiberOpticPort
    {
        public const byte ID_BROADCAST = 0xFF;
        public const byte ID_BAM_MULTICAST = 0xFB;

        public const byte BEGINNING_DELIMITER = 0xDB;
        public const byte ACCESS_CONTROL = 0x00;
        public const byte SYN_FLAG = 0xAB;
        public const byte ENDING_DELIMITER = 0xDE;

        public const byte FRAME_OVERHEAD = 9;

        private SerialPort com;

        private bool _bPortReady;
        private bool _dataReady = false;

        private byte errorCount = 0;

        /// <summary>
        /// Rxbuffer matches the ReadBufferSize of 0x2000 set in openPort. TxBuffer holds 512 bytes,
        /// and writing past that throws IndexOutOfRangeException.
        /// </summary>
        private byte[] Rxbuffer = new byte[0x2000];
        private byte[] TxBuffer = new byte[0x200];

        /// <summary>
        /// _rxIn is the count of reply bytes passed to checkRxFrame, _cmdOut is the read cursor
        /// into Rxbuffer, and _txIn is the next free index in TxBuffer, which is also the frame
        /// length so far.
        /// </summary>
        private int _rxIn;
        private int _cmdOut;
        private int _txIn;

        private void clearErrorStatus()
        {
            _dataReady = false;
            errorCount = 0;
        }
        public bool bPortReady
        {
            get
            {
                return _bPortReady;
            }
        }
        /// <summary>
        /// Opens at 57600 baud with 8 data bits, one stop bit and Space parity. Exceptions from
        /// Open are not caught here and reach the caller.
        /// </summary>
        public bool openPort(string portName)
        {
            com = new SerialPort(portName, 57600, Parity.Space, 8, StopBits.One);
            com.ReadBufferSize = 0x2000;
            com.Open();

            _bPortReady = com.IsOpen;

            return _bPortReady;
        }
        public void closePort()
        {
            if (com.IsOpen == true)
            {
                com.Close();
            }

            _bPortReady = false;
        }

        public byte getCmdUInt8()
        {
            return Rxbuffer[_cmdOut++];
        }
        public UInt16 getCmdUInt16()
        {
            UInt16 value;

            // Big-endian: bytes 0x12 then 0x34 give 0x1234.
            value = (UInt16)getCmdUInt8();
            value <<= 8;
            value |= (UInt16)getCmdUInt8();

            return value;
        }
        public UInt32 getCmdUInt32()
        {
            UInt32 value;

            // High word first: words 0x0001 then 0x0002 give 0x00010002.
            value = (UInt32)getCmdUInt16();
            value <<= 16;
            value |= (UInt32)getCmdUInt16();

            return value;
        }

        public void setTxUInt8(byte Data)
        {
            TxBuffer[_txIn++] = Data;
        }
        public void setTxUInt16(UInt16 Data)
        {
            // Most significant byte first, the same order getCmdUInt16 reads.
            setTxUInt8((byte)(Data >> 8));
            setTxUInt8((byte)(Data));
        }
        public void setTxUInt32(UInt32 Data)
        {
            setTxUInt16((UInt16)(Data >> 16));
            setTxUInt16((UInt16)(Data));
        }

        /// <summary>
        /// Must start every frame. It rewinds both cursors and rewrites the six header bytes,
        /// including byte 0, which sendCommand overwrites with the ending delimiter.
        /// </summary>
        public void resetTx()
        {
            _cmdOut = 0;
            _txIn = 0;
            clearErrorStatus();

            setTxStart();
        }

        /// <summary>
        /// Bytes 1 and 2 are placeholders that setTxEnd replaces with the length. Byte 5 is the ID,
        /// here ID_BROADCAST, and is the first byte the checksum covers.
        /// </summary>
        private void setTxStart()
        {
            setTxUInt8(BEGINNING_DELIMITER);
            setTxUInt8(ACCESS_CONTROL);
            setTxUInt8(0x00);
            setTxUInt8(0x00);
            setTxUInt8(SYN_FLAG);
            setTxUInt8(ID_BROADCAST);
        }
        private void setTxEnd()
        {
            int i;
            UInt32 data = 0;

            // The length field is the bytes written so far minus 2, high byte first. For a
            // one-byte command, _txIn is 7, giving 0x00 0x05.
            TxBuffer[1] = (byte)((_txIn - 2) >> 8);
            TxBuffer[2] = (byte)((_txIn - 2) & 0xFF);

            // The checksum is the two's complement of the sum of bytes from index 5 on, so those
            // bytes plus the checksum add to 0 modulo 256. Example: 0xFF and 0x56 sum to 0x155,
            // the checksum byte is 0xAB, and 0x155 + 0xAB = 0x200.
            for (i = 5; i < _txIn; i++)
            {
                data += (UInt32)TxBuffer[i];
            }

            data = ~data;
            data++;

            setTxUInt8((byte)data);
        }
        public bool sendCommand(int rxLength)
        {
            bool bReturn;
            long timenow;
            bool timeout;

            // One start time serves both time-outs, so the 8-second reply wait also counts the
            // time spent sending.
            timenow = DateTime.Now.Ticks;

            setTxEnd();

            try
            {
                com.DiscardInBuffer();
                com.DiscardOutBuffer();
                com.ParityReplace = 0;
                com.Read(Rxbuffer, 0, com.BytesToRead);
                com.Parity = Parity.Space;
                // The body goes out with Space parity. The loop then waits up to 0.3 s (3,000,000
                // ticks of 100 ns) for the output buffer to drain before the parity is changed for
                // the last byte.
                com.Write(TxBuffer, 0, _txIn);

                //
                // Wait until after last byte is fully transmitter
                //
                do
                {
                timeout = ((DateTime.Now.Ticks - timenow) > 3000000) ? true : false;  // after 0.3 seconds generate a time out error
                } while ((com.BytesToWrite != 0) & (timeout==false));

                // The ending delimiter is written alone with Mark parity by reusing TxBuffer[0].
                // This replaces the beginning delimiter, so resetTx must run before another frame
                // is sent.
                com.Parity = Parity.Mark;
                TxBuffer[0] = ENDING_DELIMITER;
                com.Write(TxBuffer, 0, 1); // send last byte

                _dataReady = false;

                com.Parity = Parity.Space;// we have ready to receive

                // With rxLength 0, no reply is awaited and the call reports success once the frame
                // is written.
                if (rxLength > 0)
                {

                    do
                    {
                        timeout = ((DateTime.Now.Ticks - timenow) > 80000000) ? true : false;// after 8.0 seconds general an time out error
                        // Waits for more than _txIn + rxLength + 8 bytes. For getOperationState,
                        // _txIn is 8 after the checksum, so at least 19 bytes must arrive.
                        if (com.BytesToRead > _txIn + rxLength + 8)
                        {
                            _dataReady = true;
                        }

                    } while (_dataReady == false && timeout == false);

                    if (_dataReady == true)
                    {
                        // The first _txIn bytes are read, then overwritten by the next read at
                        // offset 0. Only the bytes after them reach checkRxFrame, and _rxIn counts
                        // those.
                        com.Read(Rxbuffer, 0, _txIn);
                        _rxIn = com.BytesToRead;
                        com.Read(Rxbuffer, 0, _rxIn);
                        if (checkRxFrame() == true)
                        {
                            bReturn = true;
                        }
                        else
                        {
                            bReturn = false;
                        }
                    }
                    else
                    {
                        bReturn = false;
                    }
                }
                else
                {
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                // Any serial error during the exchange is written to the console and reported as
                // false.
                Console.WriteLine("{0} Exception caught.", ex);
                bReturn = false;

            }

            return bReturn;
        }

        /// <summary>
        /// Finds the first BEGINNING_DELIMITER and sets _cmdOut 7 bytes past it. It then checks
        /// that the bytes from 5 past it up to, but not including, the last received byte sum to 0
        /// modulo 256. An empty read or a missing delimiter gives false.
        /// </summary>
        private bool checkRxFrame()
        {
            int i;
            int ptrFront = 0;
            int ptrTail;
            UInt32 chkSum = 0;

            if (_rxIn > 0)
            {
                ptrTail = _rxIn - 1;
                do
	            {
                    if (Rxbuffer[ptrFront] == BEGINNING_DELIMITER)
	                {
                        break;
                    }
                    ptrFront++;
                } while (ptrFront < _rxIn);
                if (ptrFront >= _rxIn)
                {
                    return false;
                }
                // data is after control header
                _cmdOut = ptrFront + 7;
                // With the delimiter at index 0, data starts at index 7 and the sum covers index 5
                // through _rxIn - 2.
                ptrFront += 5;

                for (i = ptrFront; i < ptrTail; i++)
                {
                    chkSum += (UInt32)Rxbuffer[i];
                }
                chkSum &= 0xFF;

                if (chkSum == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Sends command byte 0x56 and waits for a 2-byte reply. The result says only whether the
        /// exchange and its checksum succeeded.
        /// </summary>
        public bool getOperationState()
        {
            bool bReturn = false;
            byte temp;

            resetTx();
            setTxUInt8((byte)0x56);

            bReturn = sendCommand(2);
            if (bReturn == true)
            {
                temp = getCmdUInt8();
            }

            return bReturn;
        }
    }
}
