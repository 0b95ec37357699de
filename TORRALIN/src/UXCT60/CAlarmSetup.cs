using System;

namespace UXCT60
{
    /// <summary>
    /// Holds the five alarm thresholds plus the level counts and LED current that travel together
    /// in one alarm setup command.
    /// </summary>
    class CAlarmSetup
    {
        private CAlarmThreshold _Temperature = new CAlarmThreshold();
        private CAlarmThreshold _Level = new CAlarmThreshold();
        private CAlarmThreshold _HardwareFailureAlarm = new CAlarmThreshold();
        private CAlarmThreshold _SensorFallingOff = new CAlarmThreshold();
        private CAlarmThreshold _SensorCritical = new CAlarmThreshold();

        private UInt16 _topLevelCounts;
        private UInt16 _bottomLevelCounts;
        private byte _ledCurrent;



        public CAlarmSetup()
        {

        }


        public UInt16 topLevelCounts
        {
            get { return _topLevelCounts; }
            set { _topLevelCounts = value; }
        }

        public UInt16 bottomLevelCounts
        {
            get { return _bottomLevelCounts; }
            set { _bottomLevelCounts = value; }
        }

        public byte ledCurrent
        {
            get { return _ledCurrent; }
            set { _ledCurrent = value; }
        }




        /// <summary>
        /// Copies field by field into the existing destination, so references handed out by the
        /// getters stay valid after a set. The flag setters rewrite bits of the same byte the
        /// combined property sets, so d ends up with s's bytes either way.
        /// </summary>
        private void setThreshold(CAlarmThreshold d, CAlarmThreshold s)
        {
            d.High = s.High;
            d.highAlarmEnable = s.highAlarmEnable;
            d.highAlarmLatch = s.highAlarmLatch;
            d.highEnableAndLatch = s.highEnableAndLatch;
            d.Low = s.Low;
            d.lowAlarmEnable = s.lowAlarmEnable;
            d.lowAlarmLatch = s.lowAlarmLatch;
            d.lowEnableAndLatch = s.lowEnableAndLatch;

        }
        public CAlarmThreshold getTemperature()
        {
            return _Temperature;
        }
        public void setTemperature(CAlarmThreshold t)
        {
            setThreshold(_Temperature, t);
        }

        public CAlarmThreshold getLevel()
        {
            return _Level;
        }
        public void setLevel(CAlarmThreshold t)
        {
            setThreshold(_Level, t);
        }
        public CAlarmThreshold getHardwareFailureAlarm()
        {
            return _HardwareFailureAlarm;
        }
        public void setHardwareFailureAlarm(CAlarmThreshold t)
        {
            setThreshold(_HardwareFailureAlarm, t);
        }
        public CAlarmThreshold getSensorFallingOffAlarm()
        {
            return _SensorFallingOff;
        }
        public void setSensorFallingOffAlarm(CAlarmThreshold t)
        {
            setThreshold(_SensorFallingOff, t);
        }
        public CAlarmThreshold getSensorCriticalAlarm()
        {
            return _SensorCritical;
        }
        public void setSensorCriticalAlarm(CAlarmThreshold t)
        {
            setThreshold(_SensorCritical, t);
        }

        /// <summary>
        /// Fields are read in the exact order the device sends them. Adding, removing or reordering
        /// a read shifts every later field.
        /// </summary>
        public bool loadMonitor(CPort port)
        {
            bool bStatus = false;


            port.setTxHeader(0x0A);         // get alarm setup command
            bStatus = port.sendCommand(0x01);
            if (bStatus)
            {
                // The acknowledge, group size and length bytes are read only to advance past them;
                // their values are not checked.
                port.getCmdUInt8();         // int8 r9 = 1 indicate acknowledged. 0 indicate incorrect command or not supported
                port.getCmdUInt8();         // group size is 1
                port.getCmdUInt8();         // total length is 28 bytes
                //temperature threshold and latch
                _Temperature.highEnableAndLatch = port.getCmdUInt8();       // bit0 - high temperate value enable, bit 1 - high temperature latch enable, bit2
                _Temperature.High = port.getCmdUInt16();                    // high temperature threshold value in 0.1C
                _Temperature.lowEnableAndLatch = port.getCmdUInt8();        // high temperature enable / disable
                _Temperature.Low = port.getCmdUInt16();                     // low temperate value
                //level threshold and latch
                port.getCmdUInt8();                     // not using.
                port.getCmdUInt16();                    // not using
                // Level only uses its low flag byte; its High, Low and high flags are never filled
                // from the device.
                _Level.lowEnableAndLatch = port.getCmdUInt8();                      // bit0 - low level enable, bit 1 - low level latch enable  
                _topLevelCounts = port.getCmdUInt16();                  // top level counts
                _bottomLevelCounts = port.getCmdUInt16();               // bottom level counts
                
                _ledCurrent = port.getCmdUInt8();                       // led current 
                _HardwareFailureAlarm.lowEnableAndLatch = port.getCmdUInt8();       // hardware failure enable and latch control bits
                _SensorFallingOff.lowEnableAndLatch = port.getCmdUInt8();           // sensor falling off enable and latch control bits
                _SensorCritical.lowEnableAndLatch = port.getCmdUInt8();             // sensor cirtical alarm enable and latch control bits
            }
            else
            {
                // do whatever if communication error happened
            }

            return bStatus;
        }


        /// <summary>
        /// The send order must mirror loadMonitor, except that one extra byte is sent before the
        /// level counts, so the outgoing frame is one byte longer than the block read back.
        /// </summary>
        public bool setMonitor(CPort port)
        {
            bool bStatus = false;


            port.setTxHeader(0x0B);     // set alarm setup command
            port.setTxUInt8(_Temperature.highEnableAndLatch);      // bit0 - high temperate value enable, bit 1 - high temperature latch enable, bit2
            port.setTxUInt16(_Temperature.High);                    // high temperature threshold value in 0.1C
            port.setTxUInt8(_Temperature.lowEnableAndLatch);       // high temperature enable / disable
            port.setTxUInt16(_Temperature.Low);                     // low temperate value
            // The reserved byte and word are always sent as zero, whatever the device reported.
            port.setTxUInt8(0);                         // not using.
            port.setTxUInt16(0);                        // not using
            port.setTxUInt8(_Level.lowEnableAndLatch);                    // level enable and latch bits
            // This byte has no counterpart in loadMonitor and is always sent as 1.
            port.setTxUInt8(1);                         // sensor start postion. set as sensor #1
            port.setTxUInt16(_topLevelCounts);                  // top level counts
            port.setTxUInt16(_bottomLevelCounts);               // bottom level counts

            port.setTxUInt8(_ledCurrent);                       // led current 
            port.setTxUInt8(_HardwareFailureAlarm.lowEnableAndLatch);       // hardware failure enable and latch control bits
            port.setTxUInt8(_SensorFallingOff.lowEnableAndLatch);           // sensor falling off enable and latch control bits
            port.setTxUInt8(_SensorCritical.lowEnableAndLatch);             // sensor cirtical alarm enable and latch control bits

            // Only the transport status is returned; no reply bytes are read, so a device refusal
            // is not seen here.
            bStatus = port.sendCommand(0x01);
            return bStatus;


        }
    }
}
