/*
 * Keeps alarm history records fetched one at a time from the monitor, in a preallocated array of
 * 1012 historyAlarmRecord objects, and exposes each record's fields as display strings.
 * loadMonitor sends command 15 for one record ID and writes the reply into that slot; the string
 * getters then pass through to the record. totalRecord is the last loaded recordID + 1, so loading
 * IDs in ascending order makes it the number of records loaded.
 */
using System;

namespace UXCT60
{
    internal class CHistoryAlarm
    {
        bool _dataReady;
        /// <summary>
        /// Number of valid slots counted from 0; set by loadMonitor and zeroed by Clear.
        /// </summary>
        uint _totalRecord;

        historyAlarmRecord[] ha = new historyAlarmRecord[1012];

        public CHistoryAlarm()
        {
            _dataReady = false;
            _totalRecord = 0;
            for (int i = 0; i < 1012; i++)
            {
                ha[i] = new historyAlarmRecord();
            }


        }
        /// <summary>
        /// Resets only the count; the record objects keep their old contents until later loads
        /// overwrite them.
        /// </summary>
        public void Clear()
        {
            _totalRecord = 0;
        }
        public bool dataReady { get { return _dataReady; } }

        public uint totalRecord { get { return _totalRecord; } }

        /// <summary>
        /// An index at or beyond totalRecord returns slot 0 instead of failing.
        /// </summary>
        public historyAlarmRecord getRecord(uint i)
        {
            if (i < _totalRecord)
            {
               return ha[i];
            }
            return ha[0];
        }

        /// <summary>
        /// The per-field getters index the array directly, without comparing against totalRecord.
        /// </summary>
        public string getParameterString(int Record)
        {
            return ha[Record].getParameterString();
        }

        public string getStringIDString(int Record)
        {
            return ha[Record].getStringIDString();
        }

        public int getCellNumber(int Record)
        {
            return ha[Record].getCellNumber();
        }

        public string getTypeString(int Record)
        {
            return ha[Record].getTypeString();
        }

        public string getResultString(int Record)
        {
            return ha[Record].getResultString();
        }

        public string getStartTimeString(int Record)
        {
            return ha[Record].getStartTimeString();
        }

        public string getEndTimeString(int Record)
        {
            return ha[Record].getEndTimeString();
        }

        public string getResetString(int Record)
        {
            return ha[Record].getResetTimeString();
        }

        public string getPeakValueString(int Record, bool bTemperatureUnitF)
        {
            return ha[Record].getPeakValueString(bTemperatureUnitF);
        }

        /// <summary>
        /// recordID must be below 1012. totalRecord is updated before the request, so it grows even
        /// when every attempt fails. The request is tried up to three times, and the first good
        /// reply is parsed and gives true.
        /// </summary>
        public bool loadMonitor(CPort port, UInt16 recordID)
        {
            bool loadStatus = false;
            byte i;
            _totalRecord = (uint)(recordID + 1);
            for (i = 0; i < 3; i++)
            {
                port.setTxHeader(15);
                port.setTxUInt16(recordID);
                loadStatus = port.sendCommand(1);
                if (loadStatus)
                {
                    // Three leading reply bytes are skipped; the rest is read in the reply's fixed
                    // order: five one-byte codes, three 32-bit times and a 16-bit peak value.
                    port.getCmdUInt8();
                    port.getCmdUInt8();
                    port.getCmdUInt8();
                    ha[recordID].Parameter = port.getCmdUInt8();
                    ha[recordID].stringID = port.getCmdUInt8();
                    ha[recordID].cellNumber = port.getCmdUInt8();
                    ha[recordID].Type = port.getCmdUInt8();
                    ha[recordID].Result = port.getCmdUInt8();
                    ha[recordID].startTimeSeconds = port.getCmdUInt32();
                    ha[recordID].endTimeSeconds = port.getCmdUInt32();
                    ha[recordID].resetTimeSeconds = port.getCmdUInt32();
                    ha[recordID].peakValue = port.getCmdUInt16();
                    return true;
                }
            }

            return loadStatus;
        }


    }

}
