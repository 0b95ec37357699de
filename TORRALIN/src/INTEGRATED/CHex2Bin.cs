/*
 * Reads an Intel HEX file into an in-memory array of 256-byte pages and computes a 16-bit CRC over
 * it, for either the main firmware or a sensor image. Both create methods walk the lines in order
 * and decode each with GetLineDataFromString into the shared LineData. They collect the current
 * page's data bytes in PageData and copy that buffer into _codeImage whenever the target page
 * changes, and once more at the end-of-file record. Each call clears the image first, so only the
 * latest file is held. Afterwards totalPage gives the page count and getCodeByte reads bytes back
 * page by page.
 */
using System;
using System.IO;

namespace INTEGRATED
{
    class CHex2Bin
    {
        /// <summary>
        /// _codeImage rows, LineData.Data and the per-page buffers all use this 256-byte size.
        /// </summary>
        public const uint FLASH_PAGE_SIZE_BYTES = 256;
        public const uint FLASH_PAGE_SIZE_WORDS = 64;
        public const uint AT91C_IFLASH = 0x00100000;
        /// <summary>
        /// Sensor images cover pages 0 to 63, so valid sensor addresses run from 0 up to
        /// MAX_SENSOR_ADDRESS (16384).
        /// </summary>
        public const uint MAX_SENSOR_PAGE = 64;
        public const uint MAX_SENSOR_ADDRESS = 64 * FLASH_PAGE_SIZE_BYTES;

        public struct SLineData
        {
            public Byte DataLength;
            public uint Address;
            public Byte DataType;
            public byte[] Data;
        }

        #region Private

        private string[] Lines;
        private SLineData LineData;
        private UInt16 _imageCrc = 0;
        private ushort _totalPage;
        /// <summary>
        /// 0x3E0 (992) rows, enough for main-image pages 32 to 1022 once 32 is subtracted (indices
        /// 0 to 990).
        /// </summary>
        private Byte[][] _codeImage = new Byte[0x3E0][];

        #endregion

        public CHex2Bin()
        {           
            for (int i = 0; i < 0x3E0; i++)
            {
                _codeImage[i] = new byte[FLASH_PAGE_SIZE_BYTES];
            }
        }

        #region Public

        public UInt16 imageCrc
        {
            get
            {
                return _imageCrc;
            }
        }
        public UInt16 totalPage
        {
            get
            {
                return _totalPage;
            }
        }
        /// <summary>
        /// There is no range check: Page must be below 992 and dIndex below 256, or the array
        /// access throws.
        /// </summary>
        public byte getCodeByte(UInt16 Page, int dIndex)
        {
            return _codeImage[Page][dIndex];
        }

        public Boolean createCodeImage(string fileName)
        {
            LineData.Data = new byte[FLASH_PAGE_SIZE_BYTES];

            uint NewBaseAddress;
            uint BaseAddress;
            ushort PageNumber;
           
            Byte[] PageData = new Byte[FLASH_PAGE_SIZE_BYTES];

            Lines = System.IO.File.ReadAllLines(fileName);

            BaseAddress = NewBaseAddress = 0;
            // PageNumber starts at 32, the first page accepted into the image, so data beginning
            // at page 32 does not flush the empty buffer first. If the data begins at a later
            // page, page 32 is stored as zeros before that page is collected.
            PageNumber = 32;

            clearCodeImage();

            for (int i = 0; i < Lines.Length; i++)
            {
                // A line that does not start with ':' ends parsing with false, and so does running
                // out of lines before an EOF record.
                if (GetLineDataFromString((uint)i) == 0xff)
                {
                    switch (LineData.DataType)
                    {
                        case 0: // DATA

                            // The line's 16-bit offset is added to the upper address from the last
                            // type-4 record. For example, 0x00100000 + 0x2010 = 0x00102010, which
                            // is page 32 at byte 0x10.
                            BaseAddress = LineData.Address;
                            BaseAddress += NewBaseAddress;

                            for (int j = 0; j < LineData.DataLength; j++)
                            {
                                //if page is changed
                                if (getAt91Sam256PageNumber(BaseAddress) != PageNumber)
                                {
                                    // Only pages 32 to 1022 may be flushed. An address below
                                    // AT91C_IFLASH yields page 0xFFFF, which makes the next page
                                    // change or the EOF record return false.
                                    if ((PageNumber >= 32) && (PageNumber < 1023))
                                    {
                                        ushort realPage = (ushort)(PageNumber - 32);
                                        for (int k = 0; k < FLASH_PAGE_SIZE_BYTES; k++)
                                        {
                                          _codeImage[realPage][k] = PageData [k];
                                        }
                                        // _totalPage tracks the highest absolute page number
                                        // stored so far, not a count.
                                        if (PageNumber > _totalPage)
                                        {
                                            _totalPage = PageNumber;
                                        }
                                    }
                                    else return false;
                                    PageNumber = getAt91Sam256PageNumber(BaseAddress);
                                    Array.Clear(PageData, 0, PageData.Length);
                                }
                                // PageData is cleared when the page changes, so bytes not written in
                                // a new page stay zero.
                                PageData[BaseAddress & 0xFF] = LineData.Data[j];
                                BaseAddress++;

                            }
                            break;

                        case 1: // EOF
                            if ((PageNumber >= 32) && (PageNumber < 1023))
                            {
                                int realPage = PageNumber - 32;
                                for (int k = 0; k < FLASH_PAGE_SIZE_BYTES; k++)
                                {
                                    _codeImage[realPage][k] = PageData[k];
                                }
                                if (PageNumber > _totalPage)
                                {
                                    _totalPage = PageNumber;
                                }
                            }
                            else return false;
                            // Turns the highest page number into a count of pages from index 0: a
                            // highest page of 40 gives 40 - 32 + 1 = 9.
                            _totalPage = (UInt16)(_totalPage - 32 + 1);
                            // The CRC must run after _totalPage has become a count, because
                            // generateCodeImageChecksum uses it as its loop bound.
                            generateCodeImageChecksum();
                            return true;

                        // Extended segment address records are ignored, so no base from them is
                        // applied to later data.
                        case 2: // Skip
                            break;

                        case 4: // NEW BASE.
                            // The two data bytes form the upper 16 address bits: bytes 0x00, 0x10
                            // give 0x0010 << 16 = 0x00100000.
                            NewBaseAddress = (uint)(((LineData.Data[0] * 256) + LineData.Data[1]));
                            NewBaseAddress = (NewBaseAddress << 16);
                            break;

                    }
                }
                else { return false; }
            }

            // Shouldn't get here.
            return false;
        }

        public Boolean createSensorCodeImage(string fileName)
        {
            LineData.Data = new byte[FLASH_PAGE_SIZE_BYTES];

            uint NewBaseAddress;
            uint BaseAddress;
            ushort PageNumber;

            Byte[] PageData = new Byte[FLASH_PAGE_SIZE_BYTES];

            Lines = System.IO.File.ReadAllLines(fileName);

            BaseAddress = NewBaseAddress = 0;
            // Sensor pages are numbered from 0 straight from the address, with no flash base
            // subtracted.
            PageNumber = 0;

            clearCodeImage();

            for (int i = 0; i < Lines.Length; i++)
            {
                if (GetLineDataFromString((uint)i) == 0xff)
                {
                    switch (LineData.DataType)
                    {
                        case 0: // DATA

                            BaseAddress = LineData.Address;
                            BaseAddress += NewBaseAddress;

                            for (int j = 0; j < LineData.DataLength; j++)
                            {
                                //if page is changed
                                if (getSensorPageNumber(BaseAddress) != PageNumber)
                                {
                                    // Pages 0 to 63 are accepted. An address at or above
                                    // MAX_SENSOR_ADDRESS yields 0xFFFF, which fails at the next
                                    // page change or at EOF.
                                    if ((PageNumber < MAX_SENSOR_PAGE))
                                    {
                                        ushort realPage = (ushort)(PageNumber);
                                        for (int k = 0; k < FLASH_PAGE_SIZE_BYTES; k++)
                                        {
                                            _codeImage[realPage][k] = PageData[k];
                                        }
                                        if (PageNumber > _totalPage)
                                        {
                                            _totalPage = PageNumber;
                                        }
                                    }
                                    else return false;

                                    PageNumber = getSensorPageNumber(BaseAddress);
                                }
                                PageData[BaseAddress & 0xFF] = LineData.Data[j];
                                BaseAddress++;

                            }
                            break;

                        case 1: // EOF
                            if ((PageNumber < MAX_SENSOR_PAGE))
                            {
                                int realPage = PageNumber;
                                for (int k = 0; k < FLASH_PAGE_SIZE_BYTES; k++)
                                {
                                    _codeImage[realPage][k] = PageData[k];
                                }
                                if (PageNumber > _totalPage)
                                {
                                    _totalPage = PageNumber;
                                }
                            }
                            else return false;
                            // Turns the highest page index into a count: a last page of 63 gives
                            // 64.
                            _totalPage ++;
                            generateSensorCodeImageChecksum();
                            return true;

                        case 2: // Skip
                            break;

                        // Type-4 records are accepted but not applied, so sensor addresses come
                        // from the 16-bit line offsets alone.
                        case 4: // NEW BASE.
                            break;

                    }
                }
                else { return false; }
            }

            // Shouldn't get here.
            return false;
        }

        #endregion

        #region Private
        /// <summary>
        /// Also resets _totalPage, which both parsers rely on to start from 0.
        /// </summary>
        private void clearCodeImage()
        {
            _totalPage = 0;
            for (int i = 0; i < 0x3E0; i++)
            {
                for (int j = 0; j < FLASH_PAGE_SIZE_BYTES; j++)
                {
                    _codeImage[i][j] = 0;
                }
            }
        }

        private ushort getAt91Sam256PageNumber(uint Address)
        {
            if (Address < AT91C_IFLASH)
            {
                // 0xFFFF marks an address below the flash base. No accepted page has that number,
                // so the parser's range checks reject it.
                return 0xFFFF;
            }

            // For example, 0x00102100 - 0x00100000 = 0x2100, and 0x2100 / 256 = 33.
            return (ushort)((Address - AT91C_IFLASH) / FLASH_PAGE_SIZE_BYTES);
        }
        private ushort getSensorPageNumber(uint Address)
        {
            if (Address >= MAX_SENSOR_ADDRESS)
            {
                return 0xFFFF;
            }

            return (ushort)((Address) / FLASH_PAGE_SIZE_BYTES);
        }

        private byte GetLineDataFromString(uint Line)
        {
            string Temp = Lines[Line];

            // 0x3a is ':', the start-of-record marker. The hex pairs that follow are the length,
            // two address bytes, the record type and then the data.
            if (Temp[0] != 0x3a)
            {
                return 0x00;
            }

            LineData.DataLength = ConvertChars2Byte(Temp[1], Temp[2]);
            uint address_1 = ConvertChars2Byte(Temp[3], Temp[4]);
            uint address_2 = ConvertChars2Byte(Temp[5], Temp[6]);
            // Address is high byte * 256 + low byte, so pairs '20','10' give 0x2010.
            // FLASH_PAGE_SIZE_BYTES serves here only as the number 256.
            LineData.Address = ( address_1 * FLASH_PAGE_SIZE_BYTES) + address_2;
            LineData.DataType = ConvertChars2Byte(Temp[7], Temp[8]);

            for (int i = 0; i < LineData.DataLength; i++)
            {
                // Data pairs start at character 9. The line's checksum pair after the data is not
                // read.
                LineData.Data[i] = ConvertChars2Byte(Temp[9 + (i * 2)], Temp[9 + (i * 2) + 1]);
            }

            return 0xff;
        }

        /// <summary>
        /// Turns two hex digit characters into one byte, high digit first. '0'-'9' map to 0-9, and
        /// letters above '@' have bit 0x20 cleared before subtracting 55, so both 'F' and 'f' give
        /// 15. For example, "3F" gives 3 * 16 + 15 = 63.
        /// </summary>
        byte ConvertChars2Byte(char Char1, char Char2)
        {
            byte Result;
            Byte Temp;

            Result = (byte)Char1;
            if ((Result >= 48) && (Result < 58)) Result = (byte)(Result - 48);
            else if (Result > 64) Result = (byte)((Result & 0xdf) - 55);
            else if (Result < 32) Result = 255;

            Temp = (byte)Char2;
            if ((Temp >= 48) && (Temp < 58)) Temp = (byte)(Temp - 48);
            else if (Temp > 64) Temp = (byte)((Temp & 0xdf) - 55);
            else if (Temp < 32) Temp = 255;

            Result = (byte)((Result * 16) + Temp);

            return Result;
        }

        // CRC

        private readonly UInt16[] crcTable = {
        0x0000, 0x1021, 0x2042, 0x3063,
        0x4084, 0x50A5, 0x60C6, 0x70E7,
        0x8108, 0x9129, 0xA14A, 0xB16B,
        0xC18C, 0xD1AD, 0xE1CE, 0xF1EF };

        /// <summary>
        /// Feeds one byte into the running _imageCrc four bits at a time, high nibble first. Each
        /// step XORs the top 4 CRC bits with the nibble to index crcTable, then XORs that entry
        /// with the CRC shifted left by 4.
        /// </summary>
        private void calculateCrc(byte Data)
        {
            uint crcLookupIndex;
            crcLookupIndex = (uint)(((_imageCrc >> 12) ^ (Data >> 4)) & 0x0F); // upper nibble of our data.
            _imageCrc = (UInt16)(crcTable[crcLookupIndex] ^ (_imageCrc << 4));
            crcLookupIndex = (UInt16)(((_imageCrc >> 12) ^ (Data >> 0)) & 0x0F); // lower nibble of our data.
            _imageCrc = (UInt16)(crcTable[crcLookupIndex] ^ (_imageCrc << 4));
        }

        /// <summary>
        /// Starts from 0 and covers pages 0 to _totalPage - 1 in order, all 256 bytes each, so
        /// unwritten bytes count as zeros.
        /// </summary>
        private void generateCodeImageChecksum()
        {
            _imageCrc = 0;
            for (int i = 0; i < _totalPage; i++)
            {
                for (int j = 0; j < FLASH_PAGE_SIZE_BYTES; j++)
                {
                    calculateCrc(_codeImage[i][j]);
                }
            }
        }
        /// <summary>
        /// Always covers all 64 sensor pages whatever _totalPage is, so the CRC includes the
        /// zero-filled pages past the end of the data.
        /// </summary>
        private void generateSensorCodeImageChecksum()
        {
            _imageCrc = 0;
            for (int i = 0; i < MAX_SENSOR_PAGE; i++)
            {
                for (int j = 0; j < FLASH_PAGE_SIZE_BYTES; j++)
                {
                    calculateCrc(_codeImage[i][j]);
                }
            }
        }
        #endregion
       
    }
}
