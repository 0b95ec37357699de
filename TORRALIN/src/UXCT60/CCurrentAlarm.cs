/*
 * Keeps a pool of 1024 alarm records, all created once in the constructor. Each load overwrites
 * the pool from the start with the variable-length list read from the port, and totalAlarm reports
 * how many entries that load filled. Entries past that count keep values from an earlier load or
 * the constructor defaults. The reads must follow the byte order of the reply exactly.
 */
using System;

namespace UXCT60
{
    class CCurrentAlarm
    {
        private CAlarmRecord[] _Record = new CAlarmRecord[1024];
        /// <summary>
        /// Count of records filled by the last load, from 0 to 1024.
        /// </summary>
        private UInt16 _currentAlarmIndex = 0;

        public CCurrentAlarm()
        {
            for (int i = 0; i < 1024; i++)
            {
                _Record[i] = new CAlarmRecord();
            }
                
        }

        public ushort totalAlarm
        {
            get
            {
                return _currentAlarmIndex;
            }
        }

        /// <summary>
        /// Both branches return the same element. An index that is negative or 1024 or more throws
        /// IndexOutOfRangeException, and only indexes below totalAlarm hold current data.
        /// </summary>
        public CAlarmRecord GetAlarmRecord(int Index)
        {

            if (Index < 1024)
                return _Record[Index];
            else
                return _Record[Index];
        }


        /// <summary>
        /// Shifts 1 left by bitIndex and tests that bit. With Value 0x0A, bitIndex 1 gives true and
        /// bitIndex 2 gives false.
        /// </summary>
        private bool getBitSet(uint Value, ushort bitIndex)
        {
            uint Temp = 1;

            Temp <<= bitIndex;
            if ((Value & Temp) == Temp)
                return true;
            else
                return false;
        }


        public bool loadMonitor(CPort port)
        {
            bool bStatus = false, bAlarmsStatus = true;


            // The count is reset before sending, so a failed command leaves totalAlarm at 0.
            _currentAlarmIndex = 0;
            port.setTxHeader(12);         // get current alarm records
            bStatus = port.sendCommand(0x03);


            if (bStatus)
            {
                port.getCmdUInt8();         // int8 r9 = 1 indicate acknowledged. 0 indicate incorrect command or not supported
                port.getCmdUInt8();         // group size is 1
                port.getCmdUInt8();         // total length is 
                byte tempAlarmID;
                // Each pass reads one id byte. An id of 0 to 5 is followed by 12 more bytes that
                // make up a record; any other id uses up just that one byte and is skipped. 0xff
                // ends the loop, and the 1024 limit keeps the index inside the array. For example,
                // ids 2, 7, 0xff store one record.
                do
                {
                    tempAlarmID = port.getCmdUInt8();
                    if (tempAlarmID <= 5)
                    {

                        _Record[_currentAlarmIndex].alarmID = tempAlarmID;
                        _Record[_currentAlarmIndex].stringID = port.getCmdUInt8();
                        _Record[_currentAlarmIndex].cellID = port.getCmdUInt16();
                        _Record[_currentAlarmIndex].alarmType = port.getCmdUInt8();
                        _Record[_currentAlarmIndex].startTime = port.getCmdUInt32();
                        _Record[_currentAlarmIndex].endTime = port.getCmdUInt32();

                        _currentAlarmIndex++;
                    }
                } while ((tempAlarmID != 0xff) && (_currentAlarmIndex < 1024));
            }
            else
            {
                // do whatever if communication error happened
            }


            // bAlarmsStatus starts true, so the result always equals bStatus.
            bAlarmsStatus &= bStatus;
            return bAlarmsStatus;
        }



    }
}
