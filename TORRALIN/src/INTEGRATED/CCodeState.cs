/*
 * Reads two status records from the device over UART. One is the core code state with ROM version,
 * flash version and last upgrade time. The other is the progress of a sensor firmware upgrade,
 * with the current sensor number, eight status bytes and a failure flag. Each record has its own
 * load method, and the read-only properties return what the last successful load stored.
 */
using System;

using System.Windows.Forms;

using System.Data.Odbc;
using System.Data.OleDb;

using ExcelLibrary.SpreadSheet;



namespace INTEGRATED
{
    internal class CCodeState
    {
        //Declare variables
        byte _codeState;
        uint _romVersion;
        uint _flashVersion;
        uint _lastUpgradeTime;

        UInt16  _currentSensor;
        /// <summary>
        /// Eight status bytes, one per entry of the reply, overwritten in place on each load.
        /// </summary>
        byte[] _sensorStatus = new byte[8];
        bool _sensorFirmwareUpgradeFailed = false;

        public CCodeState()
        {
            _codeState=0;
            _romVersion = 0;
            _flashVersion = 0;
            _lastUpgradeTime=0;

            _currentSensor = 0;
            for (int i = 0; i < 8; i++)
                _sensorStatus[i] = 0;

        }

        #region CORE 

        public byte codeState
        {
            get
            {
                return _codeState;
            }
        }

        /// <summary>
        /// The raw 32-bit value is formatted on every read by Tools.generateVersionNumber, so 0 is
        /// formatted until loadMonitor succeeds.
        /// </summary>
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


        //UART
        //CUART Functions
        public bool loadMonitor(CPort port) 
        {
            bool res = false;

            // The three leading reply bytes are skipped, then the code state byte and three 32-bit
            // values follow in that order.
            port.setTxHeader((byte)UARTAddressMap.ADDRESS_VELLEDEX_GET_CODE_STATE);
            res=port.sendCommand(1);
            
            if(res==true)
            {
                //must read the variablecheck and skip it
                byte j=port.getCmdUInt8();
                j=port.getCmdUInt8();
                //RS485 protocol
                j=port.getCmdUInt8();

                _codeState = port.getCmdUInt8();
                _romVersion = port.getCmdUInt32();
                _flashVersion = port.getCmdUInt32();
                _lastUpgradeTime = port.getCmdUInt32();
            }

            else
            {}
            return res;
        }

        #endregion

        #region Sensors

        public UInt16  currentSensor
        {
           get
           {
                return _currentSensor;
           }
             
        }

        /// <summary>
        /// Returns the internal array itself, so callers see later loads and any write they make
        /// changes this object's state.
        /// </summary>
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
        /// On success it fills the current sensor word and the eight status bytes. Bit 15 of the
        /// word is split off as the failure flag unless the word is 0xFFFF. Returns the sendCommand
        /// result.
        /// </summary>
        public bool loadSensorFirmwareUpgradeStatus(CPort port)
        {
            bool res = false;

            port.setTxHeader((byte)UARTAddressMap.ADDRESS_VELLEDEX_GET_SENSOR_FIRMWARE_UPGRADE_STATUS);
            res = port.sendCommand(1);

            if (res == true)
            {
                //must read the variablecheck and skip it
                byte j = port.getCmdUInt8();
                j = port.getCmdUInt8();
                //RS485 protocol
                j = port.getCmdUInt8();

                _currentSensor = port.getCmdUInt16();
                for (int i = 0; i < 8; i++)
                {
                    _sensorStatus[i] = port.getCmdUInt8();
                }


                // With 0xFFFF, the word is kept unmasked and _sensorFirmwareUpgradeFailed keeps
                // the value from the previous call.
                if (_currentSensor == 0xffff) //done
                {


                }
                else
                {
                    // Example: 0x8003 sets the failure flag and leaves currentSensor at 3, while
                    // 0x0003 clears the flag with the same sensor number.
                    if ((_currentSensor & 0x8000) == 0x8000)
                    {
                        _sensorFirmwareUpgradeFailed = true;
                    }
                    else
                    {
                        _sensorFirmwareUpgradeFailed = false;
                    }

                    // Only the low 15 bits are kept, so currentSensor ranges from 0 to 0x7FFF
                    // outside the 0xFFFF case.
                    _currentSensor &= 0x7fff;
                }
                
            }
            else
            { }
            return res;
        }


        #endregion




    }
}
