/*
 * Holds one alarm entry as plain fields behind get/set properties that store values as given, with
 * no checks. The constructor leaves a record that reads as empty until a caller, such as the
 * current-alarm loader, fills it field by field. The peak value is kept here but is not read from
 * the port by the loader.
 */
using System;

namespace UXCT60
{
    class CAlarmRecord
    {
        private UInt16 _alarmID;         // 0xff means no alarm record.         00 High temperature, 01 low temperature, 02 low level, 03 conductance, 04 impedance
        private byte _stringID;
        private UInt16 _cellID;          // if stringID is 255, cell id is discarded
        private byte _alarmType;
        /// <summary>
        /// Start and end times are raw 32-bit counts kept exactly as read from the port, with no
        /// conversion to a date.
        /// </summary>
        private UInt32 _startTime;
        private UInt32 _endTime;
        private float _peakValue;



        /// <summary>
        /// Defaults: alarm id 0xff, and every other field zero.
        /// </summary>
        public CAlarmRecord()
        {
            _alarmID = 0xff;
            _stringID = 0;
            _cellID = 0;
            alarmType = 0;
            _startTime = 0;
            _endTime = 0;
            _peakValue = 0;
        }



        /// <summary>
        /// The property is 16-bit, but the loader reads the id as one byte and stores it only when
        /// it is 0 to 5.
        /// </summary>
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
