/*
 * Frames outgoing packets as ASCII hex over a 9600-baud 8N1 serial port and reads raw replies.
 * send resets the shared transmit buffer and writes the start byte 0x7E, three fixed bytes, CID2,
 * a length word carrying its own check nibble, the payload, a checksum and the end byte 0x0D. Each
 * byte goes out as two uppercase hex characters, and the checksum sums those characters. receive
 * polls until enough bytes arrive or five seconds pass.
 */
using System;
using System.IO.Ports;

namespace TORRALIN
{
    class YDN23
    {
        /// <summary>
        /// Each payload byte takes two characters and the framing takes 18, so 18 + 2 × length must
        /// fit in 2048, which allows at most 1015 payload bytes.
        /// </summary>
        private byte[] _txbuf = new byte[2048];
        private byte[] _rxbuf = new byte[2048];
        private int _txin = 0;
        private int _rxout = 0;
        /// <summary>
        /// Running sum of the hex characters written since the header reset; 0x7E and 0x0D are not
        /// counted.
        /// </summary>
        private ushort _checksum = 0;
        private byte _asciiHigh = 0;
        private byte _asciiLow = 0;

        private SerialPort com;
        public YDN23(string portName)
        {
            // The port opens in the constructor, so an unavailable port name throws here.
            com = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
            com.Open();
            com.ReadTimeout = 20000;
        }

        /// <summary>
        /// tx must hold at least length bytes.
        /// </summary>
        public void send(byte CID2,ushort length , byte[] tx)
        {
            setYDNHeader();
            setYDNInt8u(CID2);
            setYDNInt16u(getYDNLength(length));
            if (length != 0)
            {
                for (int i = 0; i < length; i++)
                {
                    setYDNInt8u(tx[i]);
                }
            }
            setYDNEnd();
            // The frame is built even when the port is closed; only the write is skipped.
            if (com.IsOpen)
            {
                com.Write(_txbuf, 0, _txin);
            }
        }

        /// <summary>
        /// Polls BytesToRead until i bytes are waiting or 50,000,000 ticks (5 seconds) pass. It
        /// then returns the first i bytes of _rxbuf, which after a timeout or exception still hold
        /// earlier contents.
        /// </summary>
        public byte[] receive(int i)
        {
            bool success = false;
            bool timeout = false;

            long start = DateTime.Now.Ticks;
            try
            {
                if (com.IsOpen)
                { 
                do
                {
                    if (com.BytesToRead >= i) success = true;

                    timeout = (DateTime.Now.Ticks - start) > 50000000;

                }
                while (!success && !timeout);

                if (success)
                {
                    // Reads everything waiting into _rxbuf from index 0, which can be more than i.
                    com.Read(_rxbuf, 0, com.BytesToRead);
                }
            }
            }
            catch
            {
            }
            byte[] data = new byte[i];
            for (int j = 0; j < i;j++ )
            {
                data[j] = _rxbuf[j];
            }
            return data;
        }

        public void closePort()
        {
            if (com.IsOpen)
            {
                com.Close();
            }
        }
        private void setTxByte(byte data)
        {
            _txbuf[_txin++] = data;
        }
        /// <summary>
        /// For example, 0x2A becomes '2' and 'A' (0x32 and 0x41), adding 0x73 to the checksum.
        /// </summary>
        private void setYDNInt8u(byte Data)
        {
            Hex2Ascii(Data);
            setTxByte(_asciiHigh);
            setTxByte(_asciiLow);
            _checksum += _asciiHigh;
            _checksum += _asciiLow;
        }

        /// <summary>
        /// Big-endian: high byte first.
        /// </summary>
        private void setYDNInt16u(ushort Data)
        {
            setYDNInt8u((byte)(Data >> 8));
            setYDNInt8u((byte)(Data));
        }
        private void setYDNInt32u(uint Data)
        {
            setYDNInt8u((byte)(Data >> 24));
            setYDNInt8u((byte)(Data >> 16));
            setYDNInt8u((byte)(Data >> 8));
            setYDNInt8u((byte)(Data));
        }
        private void setYDNHeader()
        {
            _txin = 0;
            setTxByte(0x7E);
            // Reset after 0x7E is stored, so the start byte is excluded from the sum.
            _checksum = 0;
            setYDNInt8u(0x20);
            setYDNInt8u(0x01);
            setYDNInt8u(0xD5);
        }

        private void setYDNEnd()
        {
            // Two's complement of the 16-bit sum; a sum of 0x0123 gives 0xFEDD.
            _checksum = (ushort)(~_checksum + 1);
            setYDNInt16u(_checksum);
            setTxByte(0x0D);
        }

        private ushort getYDNLength(ushort Length)
        {
            // The low 12 bits hold the length, and the top nibble makes the three nibbles plus
            // itself sum to 0 mod 16. For length 0x012, the nibbles add to 3 and -3 shifted and
            // cast gives 0xD000, so the result is 0xD012.
            Length |= (ushort)((~((Length & 0xf) + ((Length >> 4) & 0xf) + ((Length >> 8) & 0xf)) + 1) << 12);
            return Length;
        }

        private byte getYDNInt8u()
        {
            // Consumes two characters from _rxbuf at _rxout.
            _asciiHigh = _rxbuf[_rxout++];
            _asciiLow = _rxbuf[_rxout++];
            return Ascii2Hex(_asciiHigh, _asciiLow);
        }

        private ushort getYDNInt16u()
        {
            ushort Data;
            Data = getYDNInt8u();
            Data <<= 8;
            Data |= getYDNInt8u();
            return Data;
        }

        private byte Ascii2Hex(byte AsciiHigh, byte AsciiLow)
        {
            // Digit characters are below 64 and lose 48; 'A' to 'F' lose 55. For example, '3' and
            // 'F' give 0x3F.
            if (AsciiHigh < 64)
                AsciiHigh -= 48;
            else
                AsciiHigh -= 55;
            AsciiHigh <<= 4;
            if (AsciiLow < 64)
                AsciiLow -= 48;
            else
                AsciiLow -= 55;
            return (byte)(AsciiHigh | AsciiLow);
        }
        private void Hex2Ascii(byte Data)
        {
            byte LowData = Data;                              // 1234 1234
            Data >>= 4;                               // ---- 1234
            Data &= 0x0f;                             // ---- 1234
            // Nibbles 0 to 9 add 48 to give '0' to '9', and 10 to 15 add 55 to give 'A' to 'F'.
            // For example, 0xD5 gives 'D' then '5'.
            if (Data < 10)
                Data += 48;
            else
                Data += 55;
            _asciiHigh = Data;
            Data = (byte)(LowData & 0x0f);         // 1234 ----
            if (Data < 10)
                Data += 48;
            else
                Data += 55;
            _asciiLow = Data;
        }
    }
}
