/*
 * Carries the fields of one alarm entry between other code without behaviour of its own. Each
 * property reads or writes a single private field with no checks or conversions, so ranges and
 * units are whatever the code that fills the record puts in. The start and end times are unsigned
 * 32-bit second counts, the same type CDateTimeConvert.Seconds2Date takes.
 */
using System;

namespace INTEGRATED
{
    class CAlarmRecord
    {
        private UInt16 _alarmID;
        private byte _stringID;
        private UInt16 _cellID;
        private byte _alarmType;
        private UInt32 _startTime;
        private UInt32 _endTime;
        private float _peakValue;

        /// <summary>
        /// A fresh record has alarm ID 0xFF and every other value zero. alarmType is set through
        /// its setter, which writes _alarmType just like the direct assignments around it.
        /// </summary>
        public CAlarmRecord()
        {
            _alarmID = 0xFF;
            _stringID = 0x00;
            _cellID = 0x00;
            this.alarmType = 0;
            _startTime = 0;
            _endTime = 0;
            _peakValue = 0.0f;
        }

        public UInt16 alarmID
        {
            get
            {
                return _alarmID;
            }
            set
            {
                _alarmID = value;
            }
        }
        public byte stringID
        {
            get
            {
                return _stringID;
            }
            set
            {
                _stringID = value;
            }
        }
        public UInt16 cellID
        {
            get
            {
                return _cellID;
            }
            set
            {
                _cellID = value;
            }
        }
        public byte alarmType
        {
            get
            {
                return _alarmType;
            }
            set
            {
                _alarmType = value;
            }
        }
        public float peakValue
        {
            get
            {
                return _peakValue;
            }
            set
            {
                _peakValue = value;
            }
        }
        public UInt32 startTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                _startTime = value;
            }
        }
        public UInt32 endTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                _endTime = value;
            }
        }
    }
}
