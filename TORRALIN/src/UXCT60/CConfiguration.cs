using System;

namespace UXCT60
{
    /// <summary>
    /// Clock, install time, RS-485 settings, temperature unit and level mode of the unit.
    /// </summary>
    public class CConfiguration
    {
        private UInt32 _realTimeSeconds;
        private UInt32 _installDateTime;
        private byte _rs485Address;
        private byte _rs485Protocol;
        private bool _bTemperatureUnitF = true;      // true - fahreheit (1), false - Celsius (0)
        private bool _levelNormalMode = true;        // true - DTR(0), false - CCP (1)

        public CConfiguration()
        {
            _realTimeSeconds = 0;           // This value will be taken care of in open port exchange
            _installDateTime = 0;            // This value will be taken care of in open port exchange
            _rs485Protocol = 0;
            // Address defaults to 1 until the device is read.
            _rs485Address = 1;
        }

        public UInt32 realTimeSeconds
        {
            get
            {
                return _realTimeSeconds ;
            }
            set
            {
                _realTimeSeconds = value;
            }

        }

        public UInt32 installDateTime
        {
            get
            {
                return _installDateTime;
            }

            set
            {
                _installDateTime = value;
            }

        }
        public bool bTemperatureUnitF
        {
            get
            {
                return _bTemperatureUnitF;
            }

            set
            {
                _bTemperatureUnitF = value;
            }

        }
        public bool levelNormalMode
        {
            get
            {
                return _levelNormalMode;
            }

            set
            {
                _levelNormalMode = value;
            }

        }



        public byte rs485Address
        {
            get
            {
                return _rs485Address;
            }
            set
            {
                _rs485Address = value;
            }
        }


        public byte rs485Protocol
        {
            get
            {
                return _rs485Protocol;
            }
            set
            {
                _rs485Protocol = value;
            }
        }



        /// <summary>
        /// Read order must match the order setMonitor writes. The protocol byte is read before the
        /// address, as in setMonitor.
        /// </summary>
        public bool loadMonitor(CPort port)
        {
            bool bStatus = false;

            port.setTxHeader(0x07);     // get main configuration 
            bStatus = port.sendCommand(0x01);
            if (bStatus)
            {
                port.getCmdUInt8();                 // int8 r9 = 1 indicate acknowledged. 0 indicate incorrect command or not supported
                port.getCmdUInt8();                 // group size is 1
                port.getCmdUInt8();                 // total length is 28 bytes
                _realTimeSeconds = port.getCmdUInt32();     // current real time in seconds, start from Jan 1 0:0:0 2010
                _installDateTime = port.getCmdUInt32();     // Install date time, 
                _rs485Protocol = port.getCmdUInt8();      // 0 use standard DTR.  1 Use communication control port
                _rs485Address = port.getCmdUInt8();      // rs485 address. +1 is the logic address. If bit 7 is 1, the physical address is 0
                byte bTemp;
                bTemp = port.getCmdUInt8();         // Temperature unit setting    1 - Fahrenheit, 0 - Celsius
                // Only bit 0 is tested, so higher bits in these bytes are ignored.
                if ((bTemp & 0x01) == 0x01)
                    _bTemperatureUnitF = true;
                else
                    _bTemperatureUnitF = false;             // Celsius

                bTemp = port.getCmdUInt8();         // level mode.   0 is normal mode        other is fixed counts mode
                // The sense is inverted: bit 0 set means fixed counts mode, so normal mode is
                // false.
                if ((bTemp & 0x01) == 0x01)
                    _levelNormalMode = false;           // level counts in fixed mode
                else
                    _levelNormalMode = true;        // level counts in normal mode

            }
            else
            {

            }

            return bStatus;
        }



        /// <summary>
        /// Every field is always written together. Load first, or the defaults such as zero clock
        /// and install time will overwrite the device.
        /// </summary>
        public bool setMonitor(CPort port)
        {
            bool bStatus = false;

            // this version only support write all parameters. not individual one
            // configuration change for entire monitor

            port.setTxHeader(0x06);                // set previous configuration info
            port.setTxUInt32(_realTimeSeconds);          // current real time in seconds, start from Jan 1 0:0:0 2010
            port.setTxUInt32(_installDateTime);          // Install date time, 
            port.setTxUInt8(_rs485Protocol);           // 0 use standard DTR  not supported in OprView         1 Use communication control port
            port.setTxUInt8(_rs485Address);         // rs485 address. +1 is the logic address. if bit 7 is 1, means physical address is 0
            
            if (_bTemperatureUnitF)
                port.setTxUInt8(0x00000001);            // Fahrenheit
            else
                port.setTxUInt8(0x00000000);             // Celsius

            // Encoded as the inverse of levelNormalMode, matching how loadMonitor decodes it.
            if (_levelNormalMode)
                port.setTxUInt8(0x00000000);            // normal mode
            else
                port.setTxUInt8(0x00000001);            // fixed mode

            bStatus = port.sendCommand(0x01);

            return bStatus;
        }

    }
}
