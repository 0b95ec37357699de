/*
 * Parses an Intel HEX firmware file into an in-memory image of 256-byte flash pages and computes a
 * CRC-16 over it. createCodeImage takes a main image whose addresses lie at or above AT91C_IFLASH
 * and stores absolute page N in slot N - 32. createSensorCodeImage takes a 16 KB image and stores
 * it from slot 0. Both walk the lines through GetLineDataFromString, which fills the shared
 * LineData record. Bytes collect in a one-page buffer that is flushed into _codeImage whenever the
 * address moves to another page. On the end-of-file record they flush the last page, set totalPage
 * and compute imageCrc, which callers then read together with getCodeByte.
 */
using System;
using System.Linq;
using System.IO;
using ZedGraph;

namespace UXCT60
{
    class CHex2Bin
    {
        /// <summary>
        /// One decoded HEX record: byte count, 16-bit load offset, record type and data bytes; Data
        /// is reused for every line and sized 256 because the count field is a single byte.
        /// </summary>
        public struct SLineData
        {
            public byte DataLength;
            public UInt32 Address;
            public byte DataType;
            public byte[] Data;
        }

        /// <summary>
        /// While parsing, this is the highest page number flushed; after the end-of-file record it
        /// becomes the number of pages in the image.
        /// </summary>
        UInt16 _totalPage = 0;
        public const uint FLASH_PAGE_SIZE_BYTES = 256;
        public const uint FLASH_PAGE_SIZE_WORDS = 64;
        /// <summary>
        /// Start of on-chip flash for the main image; page numbers count from here, so page 32
        /// starts at 0x00102000.
        /// </summary>
        public const uint AT91C_IFLASH = 0x00100000;
        /// <summary>
        /// The whole file as lines, shared with GetLineDataFromString, which indexes into it.
        /// </summary>
        string[] Lines;
        SLineData LineData;

        /// <summary>
        /// Running CRC register; reset to 0 before each checksum pass and advanced one byte at a
        /// time by calculateCrc.
        /// </summary>
        UInt16 _imageCrc = 0;

        public UInt16 imageCrc { get { return _imageCrc; } }
        public UInt16 totalPage { get { return _totalPage; } }

        /// poly = 0x1021;    // crc-16-ccitt

        readonly UInt16[] crcTable = new UInt16[]{
            //0      1    2    3     4     5     6     7      8     9    A    B     C     D     E     F
                0x0000,0x1021,0x2042,0x3063,0x4084,0x50a5,0x60c6,0x70e7,0x8108,0x9129,0xa14a,0xb16b,
                0xc18c,0xd1ad,0xe1ce,0xf1ef };

        /// <summary>
        /// Flushes are allowed for absolute pages 32 to 1022, which map to slots 0 to 990 of the
        /// 992-slot image.
        /// </summary>
        const uint MAX_PAGE = 1023;

        /// <summary>
        /// 992 pages of 256 bytes; slot i holds absolute page i + 32 for the main image or page i
        /// for the sensor image.
        /// </summary>
        byte [][] _codeImage = new byte[992][];

        public CHex2Bin()
        {
            for (int i = 0; i < 992; i++)
            {
                _codeImage[i] = new byte[256];
            }
        }

        /// <summary>
        /// Page is a slot index relative to the image base and dIndex a byte offset 0 to 255;
        /// callers should keep Page below totalPage.
        /// </summary>
        public byte getCodeByte(UInt16 Page, int dIndex)
        {
            return _codeImage[Page][dIndex];
        }

        /// <summary>
        /// Returns true only when an end-of-file record is reached and every flushed page is in
        /// range. A line not starting with a colon, an out-of-range page, or a file with no
        /// end-of-file record gives false, and the image may then be partly filled.
        /// </summary>
        public bool createCodeImage(string fileName)
        {
            LineData.Data = new byte[256];
            Lines = File.ReadAllLines(fileName);
            int i, j, k;
            UInt32 curAddress, exAddress;
            UInt16 curPage;
            byte[] curPageArray = new byte[256];
            int result;

            exAddress = curAddress = 0;
            // If the first data lies beyond page 32, the first page change flushes this still-zero
            // buffer into slot 0.
            curPage = 32;   // code base address started at 32.
            clearCodeImage();
            for (i = 0; i < Lines.Length; i++)
            {
                // GetLineDataFromString fills LineData for line i and returns 0xFF when the record
                // was parsed.
                result = GetLineDataFromString((UInt32)i);
                if (result == 0xff)
                {
                    switch (LineData.DataType)
                    {
                        case 0:
                            // Full address = 16-bit record offset ORed with the upper bits from
                            // the last type 4 record; offset 0x2010 with 0x00100000 gives
                            // 0x00102010, which is page 32, byte 0x10.
                            curAddress = LineData.Address;
                            curAddress |= exAddress;
                            for (j = 0; j < LineData.DataLength; j++)
                            {
                                // On a page change the finished buffer is written to its slot
                                // before the new page starts, so a record that spans two pages is
                                // split correctly.
                                if (getAt91Sam256PageNumber(curAddress) != curPage)
                                {
                                    if ((curPage >= 32) && (curPage < MAX_PAGE))
                                    {
                                        UInt16 index = (UInt16)(curPage - 32);
                                        for (k = 0; k < 256; k++)
                                        {
                                            _codeImage[index][k] = curPageArray[k];
                                        }
                                        if (curPage > _totalPage)
                                            _totalPage = curPage;
                                    }
                                    else
                                    {
                                        // outside boundary
                                        return false;
                                    }
                                    // An address below AT91C_IFLASH gives page 0xFFFF, so the next
                                    // flush or the end-of-file check rejects the image.
                                    curPage = getAt91Sam256PageNumber(curAddress);
                                    Array.Clear(curPageArray, 0, curPageArray.Length);
                                }
                                // curPageArray is cleared between pages, so bytes a page does
                                // not write stay zero.
                                curPageArray[curAddress & 0xFF] = LineData.Data[j];
                                // The low address byte is the offset inside the 256-byte page, so
                                // stepping the address walks through the page and then across to
                                // the next one.
                                curAddress++;
                            }
                            break;
                        // End-of-file record: the last page is still only in the buffer and must
                        // be flushed before the pages are counted.
                        case 1:
                            if ((curPage >= 32) && (curPage <= MAX_PAGE-1))
                            {
                                int index = curPage - 32;
                                for (k = 0; k < 256; k++)
                                {
                                    _codeImage[index][k] = curPageArray[k];
                                }
                                if (curPage > _totalPage)
                                    _totalPage = curPage;
                            }
                            else
                            {
                                // outside boundary
                                return false;
                            }
                            // If the highest page is 40, this gives 40 - 32 + 1 = 9 pages (slots 0
                            // to 8), which is the range the checksum covers.
                            _totalPage = (UInt16)(_totalPage - 32 + 1); // relocate the code base starting from address 0
                            generateCodeImageChecksum();
                            return true;
                        case 4:
                            // Extended linear address record: its two data bytes become address
                            // bits 31 to 16 for later data records; data 00 10 gives 0x00100000.
                            exAddress = LineData.Data[0];
                            exAddress <<= 8;
                            exAddress += LineData.Data[1];
                            exAddress <<= 16;
                            break;
                    }

                }
                else
                {
                    return false;
                }
            }

            return false;
        }


        /// <summary>
        /// Same flow as createCodeImage, for an image addressed from 0 and limited to
        /// MAX_SENSOR_PAGE pages; type 4 records are accepted but ignored, so only the 16-bit
        /// offsets count.
        /// </summary>
        public bool createSensorCodeImage(string fileName)
        {
            LineData.Data = new byte[256];
            Lines = File.ReadAllLines(fileName);
            int i, j, k;
            uint curAddress, exAddress;
            uint curPage;
            byte[] curPageArray = new byte[256];
            uint result;

            exAddress = curAddress = 0;
            curPage = 0;
            clearCodeImage();
            for (i = 0; i < Lines.Length; i++)
            {
                result = GetLineDataFromString((uint)i);
                if (result == 0xff)
                {
                    switch (LineData.DataType)
                    {
                        case 0:
                            curAddress = LineData.Address;
                            curAddress |= exAddress;
                            for (j = 0; j < LineData.DataLength; j++)
                            {
                                if (getSensorPageNumber(curAddress) != curPage)
                                {
                                    // Pages 0 to 63 map straight to slots 0 to 63; an address at
                                    // or above MAX_SENSOR_ADDRESS gives 0xFFFF and fails the next
                                    // check.
                                    if (curPage < MAX_SENSOR_PAGE)
                                    {
                                        uint index = curPage;
                                        for (k = 0; k < 256; k++)
                                        {
                                            _codeImage[index][k] = curPageArray[k];
                                        }
                                        if (curPage > _totalPage)
                                            _totalPage = (ushort)curPage;
                                    }
                                    else
                                    {
                                        // outside boundary
                                        return false;
                                    }
                                    curPage = getSensorPageNumber(curAddress);
                                }
                                curPageArray[curAddress & 0xFF] = LineData.Data[j];
                                curAddress++;
                            }
                            break;
                        case 1:
                            if (curPage < MAX_SENSOR_PAGE)
                            {
                                uint index = curPage;
                                for (k = 0; k < 256; k++)
                                {
                                    _codeImage[index][k] = curPageArray[k];
                                }
                                if (curPage > _totalPage)
                                    _totalPage = (ushort)curPage;
                            }
                            else
                            {
                                // outside boundary
                                return false;
                            }
                            // Turns the highest page number into a count; a highest page of 63
                            // gives 64 pages.
                            _totalPage++;
                            // The sensor checksum covers all 64 pages, including any zero pages
                            // beyond totalPage.
                            generateSensorCodeImageChecksum();
                            return true;
                        case 4:
                            break;
                    }

                }
                else
                {
                    return false;
                }
            }

            return false;
        }


        /// <summary>
        /// Zeroes every page and the page count, so any byte that no record writes is 0 in the
        /// image.
        /// </summary>
        private void clearCodeImage()
        {
            int i, j;
            _totalPage = 0;
            for (i = 0; i < 992; i++)
            {
                for (j = 0; j < 256; j++)
                {
                    _codeImage[i][j] = 0;
                }
            }
        }

        /// <summary>
        /// Converts an absolute address to a page counted from AT91C_IFLASH; 0x00102010 gives
        /// 0x2010 / 256 = 32. Addresses below the flash start return 0xFFFF, which the range checks
        /// treat as invalid.
        /// </summary>
        private UInt16 getAt91Sam256PageNumber(UInt32 Address)
        {
            if (Address >= AT91C_IFLASH)
            {
                return (ushort)((Address - AT91C_IFLASH) / FLASH_PAGE_SIZE_BYTES);
            }
            return 0xFFFF; // illegal boundary
 
        }

        public const UInt32 MAX_SENSOR_PAGE = 64;
        public const UInt32 MAX_SENSOR_ADDRESS = 0x4000;    // 16 KB total space 0x0000-3FFF
        /// <summary>
        /// For addresses below 0x4000 the page is address / 256, so 0x1234 gives 18; any other
        /// address gives 0xFFFF.
        /// </summary>
        private UInt16 getSensorPageNumber(UInt32 Address)
        {
            if (Address < MAX_SENSOR_ADDRESS)
            {
                return (UInt16)(Address / FLASH_PAGE_SIZE_BYTES);
            }
            return 0xFFFF; // illegal boundary

        }


        /// <summary>
        /// Decodes one Intel HEX line into LineData by fixed character positions: count at 1-2,
        /// offset at 3-6, type at 7-8 and data from 9 on. The trailing checksum field is not read.
        /// Returns 0 when the line does not start with a colon, otherwise 0xFF.
        /// </summary>
        private byte GetLineDataFromString(UInt32 Line)
        {
            String lineStr = Lines[Line];
            UInt32 addHigh, addLow;

            if (lineStr[0] != ':')
                return 0;

            LineData.DataLength = ConvertChars2Byte(lineStr[1], lineStr[2]);
            addHigh = ConvertChars2Byte(lineStr[3], lineStr[4]);
            addLow = ConvertChars2Byte(lineStr[5], lineStr[6]);
            // Combines the two offset bytes as high * 256 + low; 20 10 gives 0x2010.
            LineData.Address = addHigh * FLASH_PAGE_SIZE_BYTES + addLow;
            LineData.DataType = ConvertChars2Byte(lineStr[7], lineStr[8]);
            for (int i = 0; i < LineData.DataLength; i++)
            {
                LineData.Data[i] = ConvertChars2Byte(lineStr[9 + 2 * i], lineStr[9 + 2 * i + 1]);
            }
            return 0xff;
        }

        /// <summary>
        /// Turns two hex characters into one byte. Digits subtract 0x30; letters are upper-cased
        /// with &amp; 0xDF and reduced by 0x37, so A or a gives 10. For example, '3' and 'f' give 3
        /// * 16 + 15 = 63.
        /// </summary>
        private byte ConvertChars2Byte(char Char1, char Char2)
        {
            byte value;
            value = (byte)Char1;
            if ((value >= 0x30) && (value < 0x3A))
                value -= 0x30;
            else if (value > 0x40)
                value = (byte)((value & 0xdf) - 0x37);
            else if (value < 0x20)
                value = 0xFF;

            byte lowBits = (byte)Char2;

            if ((lowBits >= 0x30) && (lowBits < 0x3A))
                lowBits -= 0x30;
            else if (lowBits > 0x40)
                lowBits = (byte)((lowBits & 0xdf) - 0x37);
            else if (lowBits < 0x20)
                lowBits = 0xFF;
            return (byte)(value * 0x10 + lowBits);

        }

        /// <summary>
        /// Table CRC taken four bits at a time, high nibble first. For each nibble, the register's
        /// top four bits XOR the nibble select a table entry, which is XORed with the register
        /// shifted left four bits and cut to 16 bits.
        /// </summary>
        private void calculateCrc(byte Data)
        {
            uint tmp;
            tmp = ((uint)(_imageCrc >> 12)) ^ (uint)((uint)Data >> 4);
            _imageCrc = (UInt16)(crcTable[tmp & 0x0F] ^ (_imageCrc << 4));

            tmp = ((uint)(_imageCrc >> 12)) ^ (uint)Data;
            _imageCrc = (UInt16)(crcTable[tmp & 0x0F] ^ (_imageCrc << 4));
        }


        /// <summary>
        /// Starts from 0 and covers slots 0 to totalPage - 1, all 256 bytes of each; this relies on
        /// totalPage already being a page count.
        /// </summary>
        private void generateCodeImageChecksum()
        {
            int page;
            int i;
            _imageCrc = 0;

            for (page = 0; page < _totalPage; page++)
            {
                for (i = 0; i < 256; i++)
                {
                    calculateCrc(_codeImage[page][i]);
                }
            }
        }

        private void generateSensorCodeImageChecksum()
        {
            int page;
            int i;
            _imageCrc = 0;

            for (page = 0; page < 64; page++)
            {
                for (i = 0; i < 256; i++)
                {
                    calculateCrc(_codeImage[page][i]);
                }
            }
        }



    }
}
