using System;

namespace UXCT60
{
    /// <summary>
    /// Controller program slot, ROM and flash versions, and sensor firmware upgrade progress as
    /// reported by the device.
    /// </summary>
    class CCodeState
    {
        private byte _codeState;        // 0 - program A, 1 - program B
        private UInt32 _romVersion;         
        private UInt32 _flashVersion;
        UInt32 _lastUpgradeTime;

        private ushort _currentSensor;          // from 1 to 42         
        private byte[] _sensorStatus = new byte[8];
        private bool _sensorFirmwareUpgradeFailed = false;


        public CCodeState()
        {
            _codeState = 0;
            _romVersion = 0;
            _flashVersion = 0;
            _lastUpgradeTime = 0;

            _currentSensor = 0;
            for (int i = 0; i < 8; i++)
                _sensorStatus[i] = 0;
        }

        public byte codeState
        {
            get
            {
                return _codeState;
            }
        }
        public string romVersion
        {
            get
            {
                return Tools.generateVersionNumber(_romVersion);
            }
        }
        public string flashVersion
        {
            get
            {
                return Tools.generateVersionNumber(_flashVersion);
            }
        }
        public UInt32 lastUpgradeTimeSeconds
        {
            get
            {
                return _lastUpgradeTime;
            }
        }



        public bool loadMonitor(CPort port)
        {
            bool bStatus = false;
            
            // Reads the slot byte, two 4-byte versions and a 4-byte upgrade time, in that order.
            port.setTxHeader(0x11);         // get code version and state (program A/B) 
            bStatus = port.sendCommand(0x01);
            if (bStatus)
            {
                port.getCmdUInt8();         // int8 r9 = 1 indicate acknowledged. 0 indicate incorrect command or not supported
                port.getCmdUInt8();         // group size is 1
                port.getCmdUInt8();         // total length is 28 bytes
                _codeState = port.getCmdUInt8();        // 00 is program A 01 is program B
                _romVersion = port.getCmdUInt32();      // rom code version
                _flashVersion = port.getCmdUInt32();    // flash code version 
                _lastUpgradeTime = port.getCmdUInt32();    // last upgrade time in seconds elapsed from 2010/01/1        
            }
            else
            {
                // do whatever if communication error happened
            }


            return bStatus;
        }


        public ushort currentSensor
        {
            get
            {
                return _currentSensor;
            }

        }
        public byte[] sensorStatus
        {
            get
            {
                return _sensorStatus;
            }
        }
        public bool sensorFirmwareUpgradeFailed
        {
            get
            {
                return _sensorFirmwareUpgradeFailed;
            }
        }

        /// <summary>
        /// Reads a 2-byte sensor number followed by eight status bytes.
        /// </summary>
        public bool loadSensorFirmwareUpgradeStatus(CPort port)
        {
            bool bStatus = false;
            
            port.setTxHeader(0x13);                         // get  current sensor being upgraded and 8 upgrade status bytes 
            bStatus = port.sendCommand(0x01);
            if (bStatus)
            {
                port.getCmdUInt8();                         // int8 r9 = 1 indicate acknowledged. 0 indicate incorrect command or not supported
                port.getCmdUInt8();                         // group size is 1
                port.getCmdUInt8();                         // total length is 28 bytes
                // The top bit marks a failed last bootload and the low 15 bits hold the sensor
                // number.
                _currentSensor = port.getCmdUInt16();       // current sensor. It was OR with 0x8000 when last bootload failed originally. 

                for (int i = 0; i < 8; i++)
                {
                    _sensorStatus[i] = port.getCmdUInt8();      // bootload success status for each sensor
                }

                // 0xFFFF is left as it is and the failed flag keeps its previous value. Otherwise,
                // for example, 0x8005 gives sensor 5 with the failure flag set.
                if (_currentSensor != 0xffff)
                {
                    if ((_currentSensor & 0x8000) == 0x8000)
                        _sensorFirmwareUpgradeFailed = true;
                    else
                        _sensorFirmwareUpgradeFailed = false;
                    _currentSensor &= 0x7fff;               //turn of the failed bit to get real current sensor
                }
                else
                {
                }
            }
            else
            {
                // do whatever if communication error happened
            }

            return bStatus;
        }

    }
}
