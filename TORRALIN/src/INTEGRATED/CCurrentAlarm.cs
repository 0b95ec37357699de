/*
 * Fills a fixed table of up to 1024 alarm records from the device, either over UART or through
 * Modbus. totalAlarm reports how many leading entries the last load filled. Both loads reset that
 * count first, so entries past it may hold older data. The Modbus path converts each alarm's
 * timestamp to a date with Seconds2Date and keeps only alarms dated this year or last year by the
 * PC clock.
 */
using System;

using System.Windows.Forms;

using System.Data.Odbc;
using System.Data.OleDb;

using ExcelLibrary.SpreadSheet;






namespace INTEGRATED
{
    internal class CCurrentAlarm
    {
        /// <summary>
        /// All 1024 records are created up front and reused by every load, so GetAlarmRecord never
        /// returns null for indexes 0 to 1023.
        /// </summary>
        CAlarmRecord [] _Record = new CAlarmRecord[1024];

        public CCurrentAlarm()
        {
            for (int i = 0; i < 1024; i++)
            {
                _Record[i] = new CAlarmRecord();
            }
        }

        /// <summary>
        /// Both the write position during a load and the count reported by totalAlarm.
        /// </summary>
        UInt16  _currentAlarmIndex=0;

        //Declare variables
        public UInt16 totalAlarm
        {
            get
            {
                return _currentAlarmIndex;
            }
        }

        public CAlarmRecord GetAlarmRecord(int Index)
        {
            if (Index < 1024)
            {
                return _Record[Index];
            }
            return _Record[Index];
        }

        /// <summary>
        /// Tests one bit by building the mask 1 &lt;&lt; bitIndex, so bitIndex 3 tests 0x08. C#
        /// takes a 32-bit shift count modulo 32, so bitIndex 33 tests bit 1.
        /// </summary>
        bool getBitSet(UInt32 Value, UInt16 bitIndex)
        {
            UInt32 tVal = 0x01;
            tVal <<= bitIndex;
            if ((Value & tVal) == tVal)
                return true;
            else
                return false;
        }




        //UART
        //CUART Functions
        public bool loadMonitor(CPort port)
        {
            bool res = false;
            bool ret = true;

            // The count is reset before the request, so a failed send leaves totalAlarm at 0.
            _currentAlarmIndex = 0;
            
            port.setTxHeader((byte)UARTAddressMap.ADDRESS_VELLEDEX_GET_ALARM_PAYLOAD);
            res=port.sendCommand(3);

            if (res == true)
            {
                byte i;

                //must read the variablecheck and skip it
                i=port.getCmdUInt8();
                i = port.getCmdUInt8();
                //RS485 protocol
                i = port.getCmdUInt8();


                //initial working variables
                bool bValue;

                // Reads records until an ID of 255 or until 1024 are stored. A stored record is 13
                // bytes: ID, string, cell (16-bit), type, start (32-bit) and end (32-bit).
                do
                {

                    byte type=port.getCmdUInt8();  //alarm ID
                    // An ID from 6 to 254 stores nothing and reads no further bytes, so the next
                    // byte is taken as the next record's ID.
                    if (type <= 5)  // 0-5 valid
                    {

                        _Record[_currentAlarmIndex].alarmID =type;

                        _Record[_currentAlarmIndex].stringID =port.getCmdUInt8();      
                        _Record[_currentAlarmIndex].cellID =port.getCmdUInt16();        
                        _Record[_currentAlarmIndex].alarmType =port.getCmdUInt8();       
                        _Record[_currentAlarmIndex].startTime =port.getCmdUInt32();      
                        _Record[_currentAlarmIndex].endTime =port.getCmdUInt32();        

                        _currentAlarmIndex++;
                    }

                    if ((type == 255) || _currentAlarmIndex >= 1024)
                        bValue = false;
                    else
                    {
                        bValue = true;
                    }


                } while (bValue == true);
            }

            else
            {}

            // ret starts true, so the result is simply that of sendCommand.
            ret &= res;
            return ret;
        }

        //Modbus
        public bool loadMonitor(TORRALIN.MainSMBRCForm mParent)
        {

            // Reads the AlarmRecord block and scans 32 groups of six values in the returned error
            // array. Group i occupies entries i*6 to i*6+5: ID, type, string, cell, an entry this
            // code does not read, and a timestamp in seconds.
            bool ret = true;
            string[] name;
            ushort[] data;
            int[] error;
            byte i = 0;

            _currentAlarmIndex = 0;
            ret = mParent.loadModbusData(mParent.port, BeltarixV2Modbus.AlarmRecord, out name, out data, out error);
            if (ret == true)
            {
                for (i = 0; i < 32; i++)
                {
                    // A group counts only when its ID is 5 or less and its timestamp is above
                    // 10000 seconds. Other groups are skipped and do not advance the count.
                    if(error[i * 6] <= 5 && error[i * 6 + 5] > 10000)
                    {
                        
                        // Seconds2Date returns a year offset, so 2000 is added. The alarm is kept
                        // only if that year is this year or last year.
                        int year = Seconds2Date((uint)error[i * 6 + 5]).Year + 2000;
                        if (year == DateTime.Now.Year || year == (DateTime.Now.Year - 1))
                        {
                            
                            _Record[_currentAlarmIndex].alarmID = (UInt16)error[i * 6];
                            _Record[_currentAlarmIndex].stringID = (byte)error[i * 6 + 2];
                            _Record[_currentAlarmIndex].cellID = (UInt16)error[i * 6 + 3];
                            _Record[_currentAlarmIndex].alarmType = (byte)error[i * 6 + 1];
                            _Record[_currentAlarmIndex].startTime = (UInt32)error[i * 6 + 5];
                            // Only one timestamp exists per group, so the start and end times are
                            // the same value.
                            _Record[_currentAlarmIndex].endTime = (UInt32)error[i * 6 + 5];
  
                            _currentAlarmIndex++;
                        }
                    }
                }
            }
            return ret;
        }

        #region Date

        /// <summary>
        /// Splits a seconds count into seconds, minutes, hours and whole days, then turns the days
        /// into a year offset, a month and a day by using four-year cycles of 1461 days. Zero
        /// seconds gives Year 10, Month 1, Day 1 at 00:00:00.
        /// </summary>
        public CDateTime Seconds2Date(UInt32 Seconds)
        {
            CDateTime Date = new CDateTime();

            UInt32[] lenOfMonth = new UInt32[13] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };

            UInt32 tMinute = (UInt32)(Seconds / 60);
            Byte S = (byte)(Seconds - 60 * tMinute);

            UInt32 tHour = (UInt32)(tMinute / 60);
            Byte M = (byte)(tMinute - (60 * tHour));

            UInt32 tDay = (UInt32)(tHour / 24);
            Byte H = (byte)(tHour - (24 * tDay));

            UInt32 tTemp, tmpV;
            // Adding 365 + 366 days shifts the count before the cycle split. Count is the number
            // of cycles plus one once the remainder reaches 60. For day 0: tTemp = 731, Count = 0,
            // remainder 731 so Count = 1, Years = 730 / 365 = 2, DayOfYear = 0 and Year = 10.
            tTemp = tDay + 365 + 366;
            UInt32 Count = (UInt32)(tTemp / (UInt32)(365 * 4 + 1));
            UInt32 Remainder = tTemp % (UInt32)(365 * 4 + 1);
            if (Remainder >= 60) Count++;
            UInt32 Years = (UInt32)((tTemp - Count) / (UInt32)365);
            UInt32 DayOfYear = (UInt32)(tTemp - (Years * 365) - Count);
            if ((Remainder <= 365) && (Remainder >= 60))
                DayOfYear++;
            byte Year = (byte)(Years + 8);
            byte Month = 13;
            tmpV = 366;
            // Walks down from December until the cumulative day table is at or below DayOfYear,
            // adding one for months after February when Year is divisible by 4. Day 59 with Year
            // 10 stops at Month 3 with tmpV 59.
            while (DayOfYear < tmpV)
            {
                Month--;
                tmpV = lenOfMonth[Month - 1];
                if (Month > 2)
                    if ((Year % 4) == 0) tmpV++;
            }
            // The offset into the month becomes 1-based, so the day-59 example gives March 1.
            byte Day = (byte)(DayOfYear - tmpV + 1);


            Date.Year = Year;
            Date.Month = Month;
            Date.Day = Day;
            Date.Hour = H;
            Date.Minute = M;
            Date.Second = S;
            return Date;
        }

        #endregion



    }
}
