/*
 * Keeps the alarm settings for temperature, level and three sensor or hardware alarms as
 * CAlarmThreshold objects, plus level calibration counts and an LED current, and moves them to and
 * from the device. There are two transports. The Modbus path packs the enable and latch flags into
 * bit registers with the temperature limits. The UART path sends or reads each threshold's raw
 * flag byte and limits in a fixed byte order. Getters hand out the live threshold objects, while
 * setters copy field values in, so callers edit through the getter or pass a filled object to a
 * setter.
 */
using System;

using System.Windows.Forms;

using System.Data.Odbc;
using System.Data.OleDb;

using ExcelLibrary.SpreadSheet;


namespace INTEGRATED
{
    internal class CAlarmSetup
    {
        //Declare variables

        CAlarmThreshold _Temperature = new CAlarmThreshold();

        /// <summary>
        /// Only the low-side flags of this and the three failure alarms below are ever packed or
        /// parsed, so their High, highAlarmEnable and highAlarmLatch are not exchanged with the
        /// device.
        /// </summary>
        CAlarmThreshold _Level = new CAlarmThreshold();

        /// <summary>
        /// Carried only on the UART path, filled by loadMonitor(CPort) and written by
        /// setMonitor(CPort), together with _bottomLevelCounts and _ledCurrent.
        /// </summary>
        private ushort  _topLevelCounts;

        private ushort  _bottomLevelCounts;

        private byte    _ledCurrent;

        CAlarmThreshold _HardwareFailureAlarm = new CAlarmThreshold();

        CAlarmThreshold _SensorFallingOff = new CAlarmThreshold();

        CAlarmThreshold _SensorCritical = new CAlarmThreshold();

        public CAlarmSetup()
        {

        }

        public ushort topLevelCounts
        {
            set
            {
                _topLevelCounts = value;
            }

            get
            {
                return _topLevelCounts;
            }
        }

        public ushort bottomLevelCounts
        {
            set
            {
                _bottomLevelCounts = value;
            }

            get
            {
                return _bottomLevelCounts;
            }
        }

        public byte ledCurrent
        {
            set
            {
                _ledCurrent = value;
            }

            get
            {
                return _ledCurrent;
            }
        }

        /// <summary>
        /// Copies every value from s into d, so d stays the same object that callers already hold.
        /// Setting the four flags first makes no difference to the result, because the later
        /// whole-byte assignments overwrite them. Afterwards d's flag bytes equal s's bytes,
        /// including any bits other than enable and latch.
        /// </summary>
        void setThreshold(CAlarmThreshold d, CAlarmThreshold s)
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

        /// <summary>
        /// Returns the stored object itself rather than a copy, so changes a caller makes to it are
        /// what sendMonitor and setMonitor send later.
        /// </summary>
        public CAlarmThreshold getTemperature()
        {
            return _Temperature;
        }

        /// <summary>
        /// Values are copied, so later edits to t do not reach this object.
        /// </summary>
        public void setTemperature(CAlarmThreshold t)
        {
            setThreshold(_Temperature,t);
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
        /// Builds four 16-bit registers for the AlarmThreshold block. Register 0 holds enable bits,
        /// register 1 the matching latch bits, and registers 2 and 3 the temperature high and low
        /// limits. For example, enabling the temperature high alarm and the level low alarm gives
        /// register 0 = 0x01 | 0x04 = 0x05.
        /// </summary>
        public bool sendMonitor(TORRALIN.MainSMBRCForm mParent)
        {
            UInt16[] rdata = new UInt16[4];

            // The array starts at zero, so each OR only sets bits. Bit order is temperature high
            // 0x01, temperature low 0x02, level 0x04, sensor falling off 0x08, sensor critical
            // 0x10, hardware failure 0x20.
            rdata[0] |= _Temperature.highAlarmEnable ? (byte)0x01 : (byte)0x00;
            rdata[0] |= _Temperature.lowAlarmEnable  ? (byte)0x02 : (byte)0x00;
            rdata[0] |= _Level.lowAlarmEnable        ? (byte)0x04 : (byte)0x00;
            rdata[0] |= _SensorFallingOff.lowAlarmEnable ? (byte)0x08 : (byte)0x00;
            rdata[0] |= _SensorCritical.lowAlarmEnable   ? (byte)0x10 : (byte)0x00;
            rdata[0] |= _HardwareFailureAlarm.lowAlarmEnable ? (byte)0x20 : (byte)0x00;

            // Latch bits use the same positions as the enable bits in register 0, so loadMonitor
            // can decode both with the same masks.
            rdata[1] |= _Temperature.highAlarmLatch ? (byte)0x01 : (byte)0x00;
            rdata[1] |= _Temperature.lowAlarmLatch  ? (byte)0x02 : (byte)0x00;
            rdata[1] |= _Level.lowAlarmLatch        ? (byte)0x04 : (byte)0x00;
            rdata[1] |= _SensorFallingOff.lowAlarmLatch  ? (byte)0x08 : (byte)0x00;
            rdata[1] |= _SensorCritical.lowAlarmLatch    ? (byte)0x10 : (byte)0x00;
            rdata[1] |= _HardwareFailureAlarm.lowAlarmLatch ? (byte)0x20 : (byte)0x00;

            // Only the temperature limits travel over Modbus. The level counts and LED current are
            // not part of this register block.
            rdata[2] = _Temperature.High;
            rdata[3] = _Temperature.Low;

            return mParent.sendModbusData(mParent.port, BeltarixV2Modbus.AlarmThreshold, 4, rdata);
        }

        /// <summary>
        /// Reverse of sendMonitor. It reads the AlarmThreshold registers and unpacks them into the
        /// same bit positions and limits. If loadModbusData returns false, no field is touched and
        /// false is returned.
        /// </summary>
        public bool loadMonitor(TORRALIN.MainSMBRCForm mParent)
        {
            bool ret = true;
            string[] name;
            ushort[] data;
            int[] error;

            ret = mParent.loadModbusData(mParent.port, BeltarixV2Modbus.AlarmThreshold, out name, out data, out error);
            if (ret == true)
            {
                // Registers 2 and 3 carry the temperature limits, matching the order sendMonitor
                // writes them in.
                _Temperature.High = data[2];
                _Temperature.Low = data[3];

                _Temperature.highAlarmEnable = (data[0] & 0x01) == 0x01 ? true : false;
                _Temperature.lowAlarmEnable = (data[0] & 0x02) == 0x02 ? true : false;

                _Temperature.highAlarmLatch = (data[1] & 0x01) == 0x01 ? true : false;
                _Temperature.lowAlarmLatch = (data[1] & 0x02) == 0x02 ? true : false;

                // The level and failure alarms have only low-side flags in this layout, so their
                // high-side flags keep whatever value they already had.
                _Level.lowAlarmEnable = (data[0] & 0x04) == 0x04 ? true : false;

                _Level.lowAlarmLatch = (data[1] & 0x04) == 0x04 ? true : false;

                _SensorFallingOff.lowAlarmEnable = (data[0] & 0x08) == 0x08 ? true : false;
                _SensorFallingOff.lowAlarmLatch = (data[1] & 0x08) == 0x08 ? true : false;

                _SensorCritical.lowAlarmEnable = (data[0] & 0x10) == 0x10 ? true : false;
                _SensorCritical.lowAlarmLatch = (data[1] & 0x10) == 0x10 ? true : false;

                _HardwareFailureAlarm.lowAlarmEnable = (data[0] & 0x20) == 0x20 ? true : false;
                _HardwareFailureAlarm.lowAlarmLatch = (data[1] & 0x20) == 0x20 ? true : false;


            }
            return ret;
        }



        //UART
        //CUART Functions
        public bool loadMonitor(CPort port)
        {
            // Requests the alarm-threshold record over UART and, on success, reads its fields in
            // order into this object. Each get call takes the next field of the reply, so the
            // widths and order below fix the layout. On failure nothing is read and false is
            // returned.
            bool res = false;

            //load temperature alarm and other alarm information for CORE
            port.setTxHeader((byte)UARTAddressMap.ADDRESS_VELLEDEX_GET_ALARM_THRESHOLD);
            res = port.sendCommand(1);

            if (res == true)
            {

                byte i;

                //must read the variablecheck and skip it
                i = port.getCmdUInt8();
                // The first three bytes of the reply are read only to move past them. Their values
                // are not kept.
                i = port.getCmdUInt8();
                //RS485 protocol
                i = port.getCmdUInt8();

                // The raw flag bytes are stored whole, so bit 0 (enable) and bit 1 (latch), and
                // any other bits, come straight from the device.
                _Temperature.highEnableAndLatch = port.getCmdUInt8();
                _Temperature.High  = port.getCmdUInt16();
                _Temperature.lowEnableAndLatch = port.getCmdUInt8();
                _Temperature.Low = port.getCmdUInt16();

                // A byte and a 16-bit word sit between the temperature limits and the level flags.
                // They are read to stay aligned and then dropped.
                i = port.getCmdUInt8();
                i = (byte)port.getCmdUInt16();


                // The level flag byte is followed directly by the two 16-bit calibration counts
                // and one byte of LED current.
                _Level.lowEnableAndLatch = port.getCmdUInt8();
                _topLevelCounts  = port.getCmdUInt16();
                _bottomLevelCounts = port.getCmdUInt16();
                _ledCurrent = port.getCmdUInt8();

                // The three failure alarms end the record, one flag byte each, in the order
                // hardware failure, sensor falling off, sensor critical.
                _HardwareFailureAlarm.lowEnableAndLatch = port.getCmdUInt8();
                _SensorFallingOff.lowEnableAndLatch = port.getCmdUInt8();
                _SensorCritical.lowEnableAndLatch = port.getCmdUInt8();

            }

            else
            {
            }
            return res;
        }


        public bool setMonitor(CPort port)
        {
            // Queues the edit-threshold header and then the fields, in the same order
            // loadMonitor(CPort) reads them, and sends the command once. The result of sendCommand
            // is returned.
            bool res = false;

            //save temperature alarm and other alarm information for CORE
            port.setTxHeader((byte)UARTAddressMap.ADDRESS_VELLEDEX_EDIT_ALARM_THRESHOLD);

            port.setTxUInt8(_Temperature.highEnableAndLatch);
            port.setTxUInt16(_Temperature.High);
            port.setTxUInt8(_Temperature.lowEnableAndLatch);
            port.setTxUInt16(_Temperature.Low);
            // A zero byte and a zero word fill the slot that loadMonitor(CPort) reads and
            // discards.
            port.setTxUInt8(0);
            port.setTxUInt16(0);

            port.setTxUInt8(_Level.lowEnableAndLatch);

            port.setTxUInt8(1);

            port.setTxUInt16(_topLevelCounts);
            port.setTxUInt16(_bottomLevelCounts);

            port.setTxUInt8(_ledCurrent);

            port.setTxUInt8(_HardwareFailureAlarm.lowEnableAndLatch);
            port.setTxUInt8(_SensorFallingOff.lowEnableAndLatch);
            port.setTxUInt8(_SensorCritical.lowEnableAndLatch);

            // The command is sent only after every field has been queued.
            res = port.sendCommand(1);

            return res;

        }




        // End of Monitor

    }

    /// <summary>
    /// Holds one alarm's upper and lower limits and two flag bytes, one per side. In each byte, bit
    /// 0 means enabled and bit 1 means latched. The bool properties are views over those bits, and
    /// the byte properties expose the raw value for the UART layout.
    /// </summary>
    internal class CAlarmThreshold
    {
        //Declare variables
        byte _highEnableAndLatch;
        byte _lowEnableAndLatch;
        UInt16 _High;
        UInt16 _Low;

        /// <summary>
        /// The defaults are all flags off and the widest band: High at the ushort maximum 65535 and
        /// Low at 0.
        /// </summary>
        public CAlarmThreshold()
        {
            _highEnableAndLatch = 0;
            _lowEnableAndLatch = 0;
            _High = 65535;
            _Low = 0;
        }
        public byte highEnableAndLatch
        {
            set
            {
                _highEnableAndLatch = value;
            }

            get
            {
                return _highEnableAndLatch;
            }
        }
        public byte lowEnableAndLatch
        {
            set
            {
                _lowEnableAndLatch = value;
            }

            get
            {
                return _lowEnableAndLatch;
            }
        }
        /// <summary>
        /// The setter changes only bit 0. Clearing uses the mask 0xFE, so a byte of 0x03 becomes
        /// 0x02 and the latch bit survives.
        /// </summary>
        public bool highAlarmEnable
        {
            set
            {
                if (value == true)
                    _highEnableAndLatch |= 0x01;
                else
                    _highEnableAndLatch &= 0xFE;
            }

            get
            {
                if ((_highEnableAndLatch & 0x01) == 0x01)
                    return true;
                else
                    return false;

            }

        }
        /// <summary>
        /// Bit 1 of the high byte. Clearing uses the mask 0xFD, which leaves the enable bit as it
        /// was.
        /// </summary>
        public bool highAlarmLatch
        {
            set
            {
                if (value == true)
                    _highEnableAndLatch |= 0x02;
                else
                    _highEnableAndLatch &= 0xFD;
            }

            get
            {
                if ((_highEnableAndLatch & 0x02) == 0x02)
                    return true;
                else
                    return false;

            }
        }
        /// <summary>
        /// The same bit 0 scheme as highAlarmEnable, applied to the low-side byte.
        /// </summary>
        public bool lowAlarmEnable
        {
            set
            {
                if (value == true)
                    _lowEnableAndLatch |= 0x01;
                else
                    _lowEnableAndLatch &= 0xFE;
            }

            get
            {
                if ((_lowEnableAndLatch & 0x01) == 0x01)
                    return true;
                else
                    return false;

            }


        }
        /// <summary>
        /// Bit 1 of the low-side byte, cleared with 0xFD.
        /// </summary>
        public bool lowAlarmLatch
        {
            set
            {
                if (value == true)
                    _lowEnableAndLatch |= 0x02;
                else
                    _lowEnableAndLatch &= 0xFD;
            }

            get
            {
                if ((_lowEnableAndLatch & 0x02) == 0x02)
                    return true;
                else
                    return false;

            }
        }
        public UInt16 High
        {
            set
            {
                _High = value;
            }

            get
            {
                return _High;
            }

        }
        public UInt16 Low
        {
            set
            {
                _Low = value;
            }

            get
            {
                return _Low;
            }
        }
    }
}
