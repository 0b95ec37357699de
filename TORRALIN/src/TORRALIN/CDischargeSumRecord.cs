/*
 * Plain holder for one summary record: a String byte, start and end times, and three 16-bit
 * readings. Each has get/set access, and no value is checked.
 */
using System;

namespace TORRALIN
{
    class CDischargeSumRecord
    {
        private byte  _String;
        private uint  _StartTime;
        private uint  _EndTime;
        private UInt16  _LowOv;
        private UInt16  _HighStringCurrent; 
        private UInt16  _EndAmbient;    

        public CDischargeSumRecord()
        {
            _String = 0; 
            _StartTime = 0;
            _EndTime = 0;
            // LowOv starts at 65535, the largest UInt16, while every other field starts at 0.
            _LowOv = 0xFFFF;
            _HighStringCurrent = 0;
            _EndAmbient = 0;
        }
        public byte String
        {
            get { return _String; }
            set { _String = value; }
        }

        public uint StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        public uint EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }		
        public UInt16 LowOv
        {
            get { return _LowOv; }
            set { _LowOv = value; }
        }	
        public UInt16 HighStringCurrent
        {
            get { return _HighStringCurrent; }
            set { _HighStringCurrent = value; }
        }	 
        public UInt16 EndAmbient
        {
            get { return _EndAmbient; }
            set { _EndAmbient = value; }
        }
    }
}
