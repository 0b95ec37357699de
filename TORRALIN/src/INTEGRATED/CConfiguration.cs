/*
 * Holds the device configuration: clock seconds, install time, RS485 protocol and address, the
 * temperature unit flag and the level mode flag. loadMonitor fills these fields from the device
 * over UART and setMonitor writes them back. The two flags map to bytes on the wire, and the unit
 * flag and mode flag use opposite senses. The field order is the same in both directions.
 */
using System;

using System.Windows.Forms;

using System.Data.Odbc;
using System.Data.OleDb;

using ExcelLibrary.SpreadSheet;



namespace INTEGRATED
{
    public class CConfiguration
    {
        //Declare variables
        UInt32 _realTimeSeconds;
        UInt32 _installDateTime;
        /// <summary>
        /// The defaults before any load are Fahrenheit on, normal level mode on, RS485 address 1
        /// and protocol 0.
        /// </summary>
        bool _bTemperatureUnitF = true;
        bool _levelNormalMode = true;
        byte _rs485Address;
        byte _rs485Protocol;

        public CConfiguration()
        {
            _realTimeSeconds = 0;
            _installDateTime = 0;
            _rs485Protocol = 0;
            _rs485Address = 1;
        }
        
        public UInt32 realTimeSeconds
        {
            set
            {
               _realTimeSeconds = value;
            }

            get
            {
               return _realTimeSeconds;
            }
            
        }

        public UInt32 installDateTime
        {
            set
            {
                _installDateTime = value;
            }

            get
            {
                return _installDateTime;
            }
            
        }

        public bool bTemperatureUnitF
        {
            set
            {
                _bTemperatureUnitF = value;
            }

            get
            {
                return _bTemperatureUnitF;
            }

        }

        public bool levelNormalMode
        {
            set
            {
                _levelNormalMode = value;
            }

            get
            {
                return _levelNormalMode;
            }

        }
        public byte rs485Address
        {
            set
            {
                _rs485Address=value;
            }

            get
            {
                return _rs485Address;
            }

        }
        public byte rs485Protocol  
        {
            set
            {
                _rs485Protocol=value;
            }

            get
            {               
                return _rs485Protocol;
            }

        }
        //UART
        //CUART Functions
        public bool loadMonitor(CPort port) 
        {
            bool res = false;


            //load other data for CORE
            port.setTxHeader((byte)UARTAddressMap.ADDRESS_VELLEDEX_CONFIGURATION);  
            res = port.sendCommand(1);
            
            if(res==true)
            {


                //must read the variablecheck and skip it

                byte j = port.getCmdUInt8();
                j = port.getCmdUInt8();

                //RS485 protocol
                j = port.getCmdUInt8();



                // After the three skipped bytes, the reply holds two 32-bit times, then protocol
                // and address, then the unit byte and the mode byte.
                _realTimeSeconds = port.getCmdUInt32();
                _installDateTime = port.getCmdUInt32();
                _rs485Protocol = port.getCmdUInt8();
                _rs485Address = port.getCmdUInt8();

                j = port.getCmdUInt8();
                // Only bit 0 of the unit byte counts. A value of 1 selects Fahrenheit, so 0x03
                // gives Fahrenheit and 0x02 does not.
                if ((j & (byte)0x01) == 1)
                    _bTemperatureUnitF = true;
                else
                    _bTemperatureUnitF = false;

                j = port.getCmdUInt8();
                // The sense is inverted here: bit 0 set means levelNormalMode is false, and clear
                // means it is true.
                if ((j & (byte)0x01) == 1)
                    _levelNormalMode = false;
                else
                    _levelNormalMode = true;


            }

            else
            {}
            return res;
        }

        public bool setMonitor(CPort port)  
        {
            bool res = false;

            port.setTxHeader((byte)UARTAddressMap.ADDRESS_VELLEDEX_EDIT_CONFIGURATION);

            // The fields are queued in the same order loadMonitor reads them, so a loaded
            // configuration can be sent back unchanged.
            port.setTxUInt32(_realTimeSeconds);
            port.setTxUInt32(_installDateTime);

            port.setTxUInt8(_rs485Protocol);
            port.setTxUInt8(_rs485Address);

            // Fahrenheit is written as 1, matching the bit 0 test on load.
            if (_bTemperatureUnitF == true)
                port.setTxUInt8((byte)(0x01));
            else
                port.setTxUInt8((byte)(0x00));

            // Normal mode is written as 0, matching the inverted decode in loadMonitor.
            if (_levelNormalMode == true)
                port.setTxUInt8((byte)(0x00));
            else
                port.setTxUInt8((byte)(0x01));

            // Sent once after every field is queued, and the result of sendCommand is returned.
            res = port.sendCommand(1);

            return res;
        
        }
        // End of Configurations

    }
}
