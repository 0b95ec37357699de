/*
 * Holds monitor data read from a device and writes some of it back, either through a CPort
 * command/response exchange or through Modbus registers fetched by the main form's loadModbusData.
 * Four classes cover different data: live cell temperatures, levels and status bits; details of
 * one queried sensor plus a per-sensor report table; site names; and system identity and version
 * numbers. Each CPort load sets a header byte, calls sendCommand, and on success discards three
 * leading reply bytes before reading the fields with getCmd calls in the reply's order. On failure
 * it writes placeholders instead. The Modbus overloads read registers by number and keep a value
 * only when its read succeeds.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Resources;

using ZedGraph;
using ExcelLibrary.SpreadSheet;
using FTD2XX_NET;

namespace INTEGRATED
{
	/// <summary>
	/// Keeps 240 cell temperature and level slots, a 16-bit system status word, and a 30-byte
	/// sensor-active bitmap. The bitmap has one bit per sensor ID, so it covers 240 IDs. A second
	/// copy of the bitmap exists only for change detection.
	/// </summary>
	class CRealtimeData
	{
        /// <summary>
        /// Bit flags in this word are decoded by systemStatusString.
        /// </summary>
        private ushort _systemStatus;
        private ushort _currentScanCell;
        private ushort _totalCellSensor;
        private ushort _totalHistoryAlarm;
        /// <summary>
        /// Indexed by cell number and filled only up to _totalCellSensor by the load methods. Slots
        /// beyond that keep older values.
        /// </summary>
        private float[] _cellTemperature = new float[240];
        private byte[] _Level = new byte[240];

        /// <summary>
        /// Sensor ID n is bit (n % 8) of byte (n / 8).
        /// </summary>
        private byte[] _sensorStatus = new byte[30];
        /// <summary>
        /// Holds the bitmap as it was at the last isSensorStatusChanged call that found a
        /// difference.
        /// </summary>
        private byte[] _sensorStatusBack = new byte[30];

		public CRealtimeData()
		{
			int ui;
			for (ui=0; ui<240; ui++)
			{
				_cellTemperature[ui] = 0.0f;
			}
            // A starting value of 1 sets only bit 0x01, so systemStatusString reports "Monitor | "
            // before any load. _Level and _sensorStatusBack stay at their zero defaults.
            _systemStatus = 1;
            _currentScanCell = 0;
            _totalCellSensor = 0;
            _totalHistoryAlarm = 0;

			for (ui=0; ui<30; ui++)
			{
				_sensorStatus[ui] = 0;
			}

		}

        public int systemStatus
        { get { return _systemStatus; } }

        public ushort totalHistoryAlarm
        { get { return _totalHistoryAlarm; } }

        public ushort totalCellSensor
        { get { return _totalCellSensor; } }

        /// <summary>
        /// Cell numbers 240 and above return 0 instead of indexing past the array. Values between
        /// _totalCellSensor and 239 return whatever the slot last held.
        /// </summary>
        public float getCellTemperature(int Cell)
        {
            if (Cell < 240)
                return _cellTemperature[Cell];
            else return 0;
        }

        /// <summary>
        /// Uses the same bound as getCellTemperature, returning 0 for cells 240 and above.
        /// </summary>
        public byte getCellLevel(int Cell)
        {
            if (Cell < 240)
                return _Level[Cell];
            else return 0;
        }

        public ushort currentScanCell
        { get { return _currentScanCell; } }

        /// <summary>
        /// Compares all 30 bytes with the backup copy and, if any differ, copies the current bytes
        /// over it. A change is therefore reported once, and a second call with no new load in
        /// between returns false.
        /// </summary>
        public bool isSensorStatusChanged()
		{
			int ui;
			bool chnaged = false;

			for (ui=0; ui<30; ui++)
			{
				if (_sensorStatus[ui] != _sensorStatusBack[ui])
				{
					chnaged = true;
				}
			}
			if (chnaged)
			{
				for (ui=0; ui<30; ui++)
				{
					_sensorStatusBack[ui] = _sensorStatus[ui];
				}
			}
			return chnaged;
		}

		/// <summary>
		/// sensorID must be below 240 because byte sensorID/8 of the 30-byte bitmap is read
		/// directly. Example: ID 11 gives index 1, offset 3 and mask 8, so the result is bit 3 of
		/// byte 1.
		/// </summary>
		public bool sensorActive(ushort sensorID)
		{
			ushort index;
			ushort offset;
			byte i;
			// BIT[n] equals 1 << n, so any mask has exactly one bit set and the equality test
			// checks that single bit.
			byte[] BIT = {1, 2, 4, 8, 16, 32, 64, 128};

			index = (ushort)((ushort)(sensorID)/8);
			offset = (ushort)((ushort)(sensorID)%8);

			i = BIT[offset];
			
			if ((_sensorStatus[index] & i) == i)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// ANDs the active bits of IDs 0 through _totalCellSensor - 1. A count of zero returns
		/// false, which systemStatusString turns into "Cell Sensor: N/A" rather than "Good".
		/// </summary>
		public bool allCellSensorActive()
		{
			ushort ui;
			bool active;
			active = true;
            if (_totalCellSensor != 0)
            {
                for (ui = 0; ui < _totalCellSensor; ui++)
                {
                    active &= sensorActive(ui);
                }
            }
            else active = false;

			return active;
		}

        /// <summary>
        /// Returns a one-based label with its state. Example: Index 0 with bit 0 of byte 0 set
        /// gives {"1", "Active"}.
        /// </summary>
        public string[] getSensorStatusString(ushort Index)
		{
			string[] status = new string[2];
			
			status[0] = (Index+1).ToString();
			if (sensorActive(Index))
			{
				status[1] = "Active";
			}
			else
			{
				status[1] = "Inactive";
			}
			return status;
		}

        public string systemStatusString
        {
            get
            {
                string Status = "";
                // Flag 0x100 takes priority over every other flag. When it is set, the cell sensor
                // suffix is not appended either.
                if ((_systemStatus & 0x100) == 0x100)
                    Status = "Hardware Failure";
                else
                {
                    // When 0x40 is set, the result is only "Alarm | " plus the cell sensor suffix;
                    // the mode and error bits are not decoded.
                    if ((_systemStatus & 0x40) == 0x000)
                    {
                        if ((_systemStatus & 0x01) == 0x01)
                        {
                            // The mode prefix prefers 0x80 over 0x04 over plain monitor, and the
                            // error texts for 0x08 and 0x10 are appended after it. Example: status
                            // 0x0011 with four active sensors gives "Monitor | Sensor Device Error
                            // | Cell Sensor: Good".
                            if ((_systemStatus & 0x80) == 0x80)
                                Status += "Maintenance | ";
                            else if ((_systemStatus & 0x04) == 0x04)
                                Status += "Diagnostic | ";
                            else
                                Status += "Monitor | ";

                            if ((_systemStatus & 0x08) == 0x08)
                                Status += "Sensor Network (bus)Error | ";

                            if ((_systemStatus & 0x10) == 0x10)
                                Status += "Sensor Device Error | ";
                        }
                        else if ((_systemStatus & 0x02) == 0x02)
                            Status = "Boot loader mode";
                        else Status = "N/A";
                    }
                    else
                        Status = "Alarm | "; 

                    if (allCellSensorActive())
                        Status += "Cell Sensor: Good";
                    else
                    {
                        // Reaching this branch with a nonzero count means at least one of the
                        // counted sensors has its active bit cleared.
                        if (_totalCellSensor != 0)
                            Status += "Cell Sensor: Error";
                        else Status += "Cell Sensor: N/A";
                    }
                }
                return Status;
            }
        }

        /// <summary>
        /// Sends header 0x03. The reply carries a 16-bit cell count; then, per cell, a 16-bit
        /// temperature in tenths and an 8-bit level; then alarm status, system status, the 30
        /// sensor bytes, one discarded 16-bit value and the history alarm count.
        /// </summary>
        public bool loadMonitorCellTemperatureAndLevel(CPort port)
        {
            bool bRet = false;

            port.setTxHeader(0x03);
            bRet = port.sendCommand(1);
            if (bRet)
            {
                // cell sensor
                port.getCmdUInt8();// host address
                port.getCmdUInt8();// Sensor_BAM address
                port.getCmdUInt8();// length
                _totalCellSensor = port.getCmdUInt16();// total cell sensor
                // A count above 240 stops the read here. The stored count becomes 60 and false is
                // returned, while the status word, sensor bitmap and alarm count keep their
                // previous values.
                if (_totalCellSensor > _cellTemperature.Length)
                {
                    _totalCellSensor = 60;  //Most TMCs can only ready 60 MAX
                    return false;
                }
                for (int i = 0; i < _totalCellSensor; i++)
                {
                    ushort temp = port.getCmdUInt16();
                    // The raw value is in tenths of a degree, so 253 becomes 25.3.
                    _cellTemperature[i] = Convert.ToSingle(temp / 10.0);
                    _Level[i] = port.getCmdUInt8();
                }

                port.getCmdUInt16();// alarm status
                _systemStatus = port.getCmdUInt16();// system status
                // sensor active
                for (int i = 0; i < 30; i++)
                {
                    _sensorStatus[i] = port.getCmdUInt8();
                }
                port.getCmdUInt16();
                _totalHistoryAlarm = port.getCmdUInt16();// total history alarm
            }
            else
            {
                // A failed exchange marks all 240 temperatures as -1. The count, levels, status
                // and sensor bits are left as they were.
                for (int i = 0; i < 240; i++)
                {
                    _cellTemperature[i] = -1;
                }
            }

            return bRet;
        }

        // modbus
        public bool loadMonitorCellTemperatureAndLevel(TORRALIN.MainSMBRCForm mParent)
        {
            // Each register block is read on its own, and a failed read leaves the matching fields
            // with their previous values. The method returns true in every case.
            bool bRet = true;
            int i;
            string[] str;
            ushort[] value;
            int[] longValue;

            // Register 30688 carries the cell count in value[0]. If the read fails, the count from
            // the previous load is reused.
            if (mParent.loadModbusData(mParent.port, 30688, out str, out value, out longValue))
                _totalCellSensor = value[0];
            // The Modbus path caps the count at 200, below the 240 array slots.
            if (_totalCellSensor > 200) _totalCellSensor = 200;

            if (_totalCellSensor > 0)
            {
                if (mParent.loadModbusData(mParent.port, 33906, out str, out value, out longValue))
                {
                    // Raw values of 0 and 1 are skipped, so those cells keep their previous
                    // temperature. Values from 2 upward are divided by ten, so 2 becomes 0.2.
                    for (i=0; i< _totalCellSensor; i++)
                        if (value[i] > 1)
                            _cellTemperature[i] = Convert.ToSingle(value[i] / 10.0);
                    // Levels are read only when the temperature read succeeded, and each register
                    // value is truncated to a byte.
                    if (mParent.loadModbusData(mParent.port, 39244, out str, out value, out longValue))
                    {
                        for (i = 0; i < _totalCellSensor; i++)
                            _Level[i] = (byte) value[i];
                    }
                }
            }

            // The sensor-active bitmap is read even when the count is zero. Each of the first 30
            // register values is truncated to one bitmap byte.
            if (mParent.loadModbusData(mParent.port, 39224, out str, out value, out longValue))
            {
                for (i = 0; i < 30; i++)
                    _sensorStatus[i] = (byte)value[i];
            }

            return bRet;
        }

    }

    /// <summary>
    /// Keeps the address, status code and versions of the one sensor loaded most recently. It also
    /// keeps per-sensor report arrays for IDs below 240, and each load fills the slot of the sensor
    /// it queried.
    /// </summary>
    class CELSInformation
    {
        private byte _Status;
        private UInt32 _applicationVersion;
        private UInt32 _bootloaderVersion;
        private byte[] _Address = new byte[8];
        private string[] _reportSerialNumber = new string[240];
        private UInt32[] _reportAppVersion = new UInt32[240];
        private UInt32[] _reportBootVersion = new UInt32[240];

        public CELSInformation()
        {
            _applicationVersion = 0;
            _bootloaderVersion = 0;
            _Status = 0;
            int i;
            for (i = 0; i < 8; i++)
            {
                _Address[i] = 0;
            }
            for (i=0; i<240;i++)
            {
                _reportSerialNumber[i] = "";
                _reportAppVersion[i] = 0;
                _reportBootVersion[i] = 0;
            }
        }

        /// <summary>
        /// Writes all eight address bytes as two-digit hex separated by colons. Example: bytes 0x01
        /// to 0x08 give "01:02:03:04:05:06:07:08".
        /// </summary>
        public string macAddress
        {
            get
            {
                string sn = "";
                for (int i = 0; i < 7; i++)
                {
                    sn += _Address[i].ToString("X2");
                    sn += ":";
                }
                sn += _Address[7].ToString("X2");
                return sn;
            }
        }

        public string Status
        {
            get
            {
                string[] sStatusList = {"No Error",                            //0
                                        "No presence response",                //1
                                        "Bus shorted",                         //2
                                        "Reset command failed",                //3
                                        "Function cmd failed",                 //4 
                                        "Device not answering to request",     //5 
                                        "Write failed",                        //6  
                                        "Read failed",                         //7 
                                        "N/A",                                 //8
                                        "N/A",                                 //9
                                        "N/A",                                 //10
                                        "N/A",                                 //11
                                        "Temperature reading failed",          //12
                                        "N/A",                                 //13
                                        "Temperature copy failed",             //14
                                        "Block length bigger than MAX_LENGTH (160 bytes)", //15
                                        "N/A",                                 //16
                                        "Block access failed",                 //17
                                        "N/A",                                 //18
                                        "N/A",                                 //19
                                        "CRC received during SNUM reading is invalid", //20
                                        "N/A",                                 //21
                                        "SNUM not valid for this kind of device (0x42)",//22
                                        "N/A",                                 //23
                                        "N/A",                                 //24 
                                        "Ex. READ_EEPROM",                     //25
                                        "No response indicating output IO operation completed",//26
                                        "CHAIN command invalid",               //27
                                        "Transmission error during CHAIN command",//28
                                        "Discover process finished",           //29
                                        "Any error found during discovering will queue this error", //30
                                        "Chain On Failed",                     //31
                                        "Chain Off Failed",                    //32 
                                        "N/A",                                 //33
                                        "Checksum invalid in message from Host",     //34
                                        "Timeout during read_bit operation"}; //35
                // The table has 36 entries for codes 0 through 35. Any code from 36 upward returns
                // "N/A", as do the table's own N/A codes.
                if (_Status < sStatusList.Length)
                    return (sStatusList[_Status]);
                else return ("N/A");
            }
        }
        public string applicationVersion
        { get { return Tools.generateVersionNumber(_applicationVersion); } } 

        public string bootloaderVersion
        {  get { return Tools.generateVersionNumber(_bootloaderVersion); } } 

        /// <summary>
        /// Treats address bytes 6, 5, 4 and 3 as characters, then appends "LS" and a four-digit
        /// number made from byte 2 (high) and byte 1 (low); bytes 0 and 7 are not used. Example:
        /// characters A, B, C, D with byte2 = 0x01 and byte1 = 0x02 give "A-BC-D-LS-0258".
        /// </summary>
        private string getSensorSerialNumber()
        {
            string sn = "";
            sn += ((char)_Address[6]).ToString();
            sn += "-";
            sn += ((char)_Address[5]).ToString();
            sn += ((char)_Address[4]).ToString();
            sn += "-";
            sn += ((char)_Address[3]).ToString();
            sn += "-"; 
            sn += "LS";
            sn += "-";
            ushort sNumber = _Address[2];
            sNumber <<= 8;
            sNumber |= _Address[1];
            sn += sNumber.ToString("0000");


            return sn;
        }

        /// <summary>
        /// Slots that were never loaded return the empty string set by the constructor. IDs 240 and
        /// above return "N/A".
        /// </summary>
        public string getSensorReportSerialNumber(UInt32 Sensor)
        {
            if (Sensor < 240) 
                return _reportSerialNumber[Sensor]; 
            else 
                return "N/A";
        }

        public string getSensorReportAppVersion(UInt32 Sensor)
        {
            if (Sensor < 240) 
                return Tools.generateVersionNumber(_reportAppVersion[Sensor]);
            else
                return "N/A";
        }

        public string getSensorReportBootVersion(UInt32 Sensor)
        {
            if (Sensor < 240)
                return Tools.generateVersionNumber(_reportBootVersion[Sensor]);
            else
                return "N/A";
        }
      
        /// <summary>
        /// Sends header 0x08 followed by the 16-bit sensor ID. The reply carries eight address
        /// bytes, a status byte, and the application and bootloader versions as 32-bit values.
        /// sensorID indexes the report arrays directly, so it must be below 240.
        /// </summary>
        public bool loadMonitor(CPort port, UInt16 sensorID)
        {
            bool bRet = false;
            port.setTxHeader(0x08);
            port.setTxUInt16(sensorID);
            bRet = port.sendCommand(1);
            if (bRet)
            {
                port.getCmdUInt8();// host address
                port.getCmdUInt8();// Sensor_BAM address
                port.getCmdUInt8();// length
                for (int i = 0; i < 8; i++)
                {
                    _Address[i] = port.getCmdUInt8();
                }
                _Status = port.getCmdUInt8();
                _applicationVersion = port.getCmdUInt32();
                _bootloaderVersion = port.getCmdUInt32();

                // The serial number is built only after all eight address bytes have been read,
                // because getSensorSerialNumber reads bytes 1 through 6.
                _reportSerialNumber[sensorID] = getSensorSerialNumber();
                _reportAppVersion[sensorID] = _applicationVersion;
                _reportBootVersion[sensorID] = _bootloaderVersion;
            }
            else
            {
                for (int i = 0; i < 8; i++)
                {
                    _Address[i] = 0;
                }
                // Status 4 decodes as "Function cmd failed" through Status, so a failed exchange
                // shows up as that error.
                _Status = 4;
                _applicationVersion = 0;
                _bootloaderVersion = 0;

                _reportSerialNumber[sensorID] = "N/A";
                _reportAppVersion[sensorID] = 0;
                _reportBootVersion[sensorID] = 0;
            }

            return bRet;
       }

        // modbus
        public bool loadMonitor(TORRALIN.MainSMBRCForm mParent, UInt16 sensorID)
        {
            // Every field and this sensor's report slot are reset to the failure state before any
            // read. A register read that fails therefore leaves placeholders rather than values
            // from a previously loaded sensor. The method returns true regardless.
            bool bRet = true;
            int i = 0;
            string[] str;
            ushort[] value;
            int[] longValue;

            for (i = 0; i < 8; i++)
            {
                _Address[i] = 0;
            }
            _Status = 4;
            _applicationVersion = 0;
            _bootloaderVersion = 0;
            _reportSerialNumber[sensorID] = "N/A";
            _reportAppVersion[sensorID] = 0;
            _reportBootVersion[sensorID] = 0;

            //address
            if (mParent.loadModbusData(mParent.port, 35376, out str, out value, out longValue))
            {

                // The register holds eight bytes per sensor.
                for (i = 0; i < 8; i++)
                {
                    // Each sensor has eight consecutive register values, so sensor 2 uses
                    // value[16] through value[23], each truncated to a byte.
                    _Address[i] = (byte)value[sensorID * 8 + i];
                }
                _reportSerialNumber[sensorID] = getSensorSerialNumber();
            }
            // Application Version
            if (mParent.loadModbusData(mParent.port, 30697, out str, out value, out longValue))
            {
                // Both version registers return one 32-bit value per sensor in longValue, indexed
                // directly by sensorID.
                _applicationVersion = (UInt32)longValue[sensorID];
                _reportAppVersion[sensorID] = _applicationVersion;
            }
            // BootLoader Version
            if (mParent.loadModbusData(mParent.port, 39033, out str, out value, out longValue))
            {
                _bootloaderVersion = (UInt32)longValue[sensorID];
                _reportBootVersion[sensorID] = _bootloaderVersion;
            }
            // Status
            if (mParent.loadModbusData(mParent.port, 39031, out str, out value, out longValue))
                _Status = (byte) value[0];

            // The status comes from value[0] of register 39031 and is not indexed by sensorID. If
            // that read fails, it stays at 4.
            return bRet;
        }

    }

    /// <summary>
    /// Holds three name strings that are read from and written to the device as fixed-width byte
    /// fields of 20, 42 and 42 bytes.
    /// </summary>
    class CSiteInformation
    {
        private string _locationName;
        private string _batteryName;
        private string _stringName;

        public CSiteInformation()
        {
            _locationName = "";
            _batteryName = "";
            _stringName = "";
        }

        public string locationName
        {
            get { return _locationName; }
            set { _locationName = value; }
        }

        public string batteryName
        {
            get { return _batteryName; }
            set { _batteryName = value; }
        }

        public string stringName
        {
            get { return _stringName; }
            set { _stringName = value; }
        }

        /// <summary>
        /// Sends header 0x0e. Each name is built one character per reply byte over the full field
        /// width, so padding bytes remain in the strings as characters.
        /// </summary>
        public bool loadMonitor(CPort port)
        {
            int i;
            bool bRet = false;
            port.setTxHeader(0x0e);
            bRet = port.sendCommand(1);
            if (bRet)
            {
                port.getCmdUInt8();// host address
                port.getCmdUInt8();// Sensor_BAM address
                port.getCmdUInt8();// length

                _locationName = "";
                for (i=0;i<20;i++)
                {
                    _locationName += ((char)port.getCmdUInt8()).ToString();
                }
                _batteryName = "";
                for (i = 0; i < 42; i++)
                {
                    _batteryName += ((char)port.getCmdUInt8()).ToString();
                }
                _stringName = "";
                for (i = 0; i < 42; i++)
                {
                    _stringName += ((char)port.getCmdUInt8()).ToString();
                }
            }
            else
            {
                // "N/A" replaces all three names when the exchange fails, which overwrites any
                // names set locally through the properties.
                _locationName = "N/A";
                _batteryName = "N/A";
                _stringName = "N/A";
            }

            return bRet;
        }

        /// <summary>
        /// Zeroes a buffer of Length bytes, copies at most Length characters into it with each
        /// character truncated to a byte, and queues all Length bytes. Example: "ABC" with Length
        /// 20 sends A, B, C and then 17 zero bytes; longer strings are cut at Length.
        /// </summary>
        private void packAndSendString(CPort port, string tString, int Length)
        {
            int i;
            byte[] dataBuf = new byte[Length];
            for (i=0; i<Length; i++)
            {
                dataBuf[i] = 0x00;
            }

            for (i=0; i<tString.Length; i++)
            {
                if (i >= Length)
                    break;
                dataBuf[i] = (byte) tString[i];
            }

            for (i=0; i<Length; i++)
            {
                port.setTxUInt8(dataBuf[i]);
            }
        }

        /// <summary>
        /// Sends header 0x010 followed by 104 bytes: the three names in the same order and widths
        /// that loadMonitor reads. The properties must be set before this call for new names to be
        /// sent.
        /// </summary>
        public bool setMonitor(CPort port)
        {
            bool bRet = false;
            port.setTxHeader(0x010);

            packAndSendString(port, _locationName, 20);
            packAndSendString(port, _batteryName, 42);
            packAndSendString(port, _stringName, 42);

            bRet = port.sendCommand(1);

            return bRet;
        }

    }

    /// <summary>
    /// Holds the device's PCB revision, firmware versions, model number, serial number, equipment
    /// tag, code space and last upgrade time. These are loaded over CPort or Modbus, and the three
    /// text numbers can be written back.
    /// </summary>
    class CSystemNumber
    {
        private string _SerialNumber;
        private string _ModelNumber;
        private string _equipmentTag;
        private string _flashVersion;
        private string _romVersion;
        private string _elsDriverVersion;
        private byte _pcbVersion;
        private byte _codeSpace;
        private UInt32 _lastFirmwareUpgradeTime;

        public CSystemNumber()
        {
            _flashVersion = "";
            _romVersion = "";
            _elsDriverVersion = "";
            _SerialNumber = "";
            _ModelNumber = "";
            _equipmentTag = "";
            _pcbVersion = 0;
            _codeSpace = 0;
            // UInt32.MaxValue marks an unknown upgrade time; it is restored whenever the CPort
            // load fails.
            _lastFirmwareUpgradeTime = UInt32.MaxValue;
        }

        public string pcbVersion
        {
            get
            {
                // Values 0 to 7 map to letters by adding 0x41, the code of 'A', so 2 gives "C".
                // Values of 8 and above give "N/A".
                if (_pcbVersion < 8)
                {
                    string text = "";
                    return text + ((char)(_pcbVersion + 0x41)).ToString();
                }
                else return "N/A";
            }
        }

        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }
        public string ModelNumber
        {
            get { return _ModelNumber; }
            set { _ModelNumber = value; }
        }
        public string equipmentTag
        {
            get { return _equipmentTag; }
            set { _equipmentTag = value; }
        }
        public string flashVersion
        {
            get
            {
                // The flash version is shown only when the code space byte is 1. In all other
                // cases this property returns "N/A", even after a successful load.
                if (_codeSpace == 1) return _flashVersion;
                else return "N/A";
            }
        }

        public string romVersion
        {
            get { return _romVersion; }
        }
        public string elsDriverVersion
        {
            get { return _elsDriverVersion; }
        }

        public string codeSpace
        {
            get  
            { 
                if (_codeSpace == 0) 
                    return "ROM";
                else if (_codeSpace == 1) 
                    return "Flash";
                else return "N/A";
            }
        }

        public UInt32 lastFirmwareUpgradeTime
        { get { return _lastFirmwareUpgradeTime; } }
       
        /// <summary>
        /// Sends header 0x01. The reply carries the PCB byte; flash and ROM versions, each followed
        /// by a discarded build time; 25 model, 25 serial and 32 tag characters; the code space
        /// byte; the upgrade time; and the ELS driver version followed by a discarded 32-bit value.
        /// </summary>
        public bool loadMonitor(CPort port)
        {
            bool bRet = false;
            port.setTxHeader(0x01);
            bRet = port.sendCommand(1);
            if (bRet)
            {
                port.getCmdUInt8();// host address
                port.getCmdUInt8();// Sensor_BAM address
                port.getCmdUInt8();// length
                _pcbVersion = port.getCmdUInt8();
                UInt32 version = port.getCmdUInt32();
                port.getCmdUInt32();// build time
                _flashVersion = Tools.generateVersionNumber(version);
                version = port.getCmdUInt32();
                port.getCmdUInt32();// build time
                _romVersion = Tools.generateVersionNumber(version);

                _ModelNumber = "";
                for (int i = 0; i < 25; i++)
                {
                    _ModelNumber += ((char)port.getCmdUInt8()).ToString();
                }
                _SerialNumber = "";
                for (int i = 0; i < 25; i++)
                {
                    _SerialNumber += ((char)port.getCmdUInt8()).ToString();
                }
                _equipmentTag = "";
                for (int i = 0; i < 32; i++)
                {
                    _equipmentTag += ((char)port.getCmdUInt8()).ToString();
                }
                _codeSpace = port.getCmdUInt8();
                _lastFirmwareUpgradeTime = port.getCmdUInt32();
                version = port.getCmdUInt32();
                port.getCmdUInt32();
                _elsDriverVersion = Tools.generateVersionNumber(version);
            }
            else
            {
                _flashVersion = "N/A";
                _romVersion = "N/A";
                _elsDriverVersion = "N/A";
                _ModelNumber = "N/A";
                _SerialNumber = "N/A";
                _equipmentTag = "N/A";
                // Code space 0 makes codeSpace read "ROM" and flashVersion read "N/A". _pcbVersion
                // keeps its previous value.
                _codeSpace = 0;
                _lastFirmwareUpgradeTime = UInt32.MaxValue;
            }

            return bRet;
        }

        // modbus
        public bool loadMonitor(TORRALIN.MainSMBRCForm mParent)
        {
            // The return value reflects only the first read, register 30683, which supplies the
            // flash and ROM versions in str[0] and str[1] and the PCB revision in value[0]. The
            // later name reads fill their fields only when they succeed. The ELS driver version
            // and upgrade time are not touched.
            bool bRet = true;
            string[] str;
            ushort[] value;
            int[] longValue;

            bRet = mParent.loadModbusData(mParent.port, 30683, out str, out value, out longValue);
            if (bRet)
            {
                _flashVersion = str[0];
                _romVersion = str[1];
                _pcbVersion = (byte) value[0];
            }
            if (mParent.loadModbusData(mParent.port, 30657, out str, out value, out longValue))
                _ModelNumber = str[0];
            if (mParent.loadModbusData(mParent.port, 30670, out str, out value, out longValue))
                _SerialNumber = str[0];
            if (mParent.loadModbusData(mParent.port, 40270, out str, out value, out longValue))
                _equipmentTag = str[0];
            // Code space is forced to 1 on every Modbus load, even when the first read failed. As
            // a result, flashVersion returns the stored string and codeSpace reads "Flash".
            _codeSpace = 1;

            return bRet;
        }

        /// <summary>
        /// Sends header 0x02 and then a selector byte: 0 sends the model number in 25 bytes, 1 the
        /// serial number in 25, and 2 the equipment tag in 32. Any other selector returns false
        /// without calling sendCommand.
        /// </summary>
        public bool setMonitor(CPort port, byte numberType)
        {
            int i;
            byte[] data = new byte[32];
            bool bRet = false;

            port.setTxHeader(0x02);
            port.setTxUInt8(numberType);

            switch (numberType)
            {
                case 0:
                    for (i = 0; i < 25; i++)
                    {
                        data[i] = 0x00;
                    }
                    // The break after index 24 limits the copy to 25 characters. Shorter strings
                    // keep the zero padding set just above; for example, "M1" sends M, 1 and then
                    // 23 zero bytes.
                    for (i = 0; i < _ModelNumber.Length; i++)
                    {
                        data[i] = (byte)_ModelNumber[i];
                        if (i == (25 - 1)) break; 
                    }
                    for (i = 0; i < 25; i++)
                    {
                        port.setTxUInt8(data[i]);
                    }
                    break;

                case 1:
                    for (i = 0; i < 25; i++)
                    {
                        data[i] = 0x00;
                    }
                    // The serial number follows the same 25-byte truncation and zero padding as
                    // the model number.
                    for (i = 0; i < _SerialNumber.Length; i++)
                    {
                        data[i] = (byte)_SerialNumber[i];
                        if (i == (25 - 1)) break; 
                    }
                    for (i = 0; i < 25; i++)
                    {
                        port.setTxUInt8(data[i]);
                    }
                    break;

                case 2:
                    for (i = 0; i < 32; i++)
                    {
                        data[i] = 0x00;
                    }
                    // The equipment tag uses the full 32-byte buffer with the same truncation and
                    // zero padding.
                    for (i = 0; i < _equipmentTag.Length; i++)
                    {
                        data[i] = (byte)_equipmentTag[i];
                        if (i == (32 - 1)) break; 
                    }
                    for (i = 0; i < 32; i++)
                    {
                        port.setTxUInt8(data[i]);
                    }
                    break;

                default:
                    return false;
            }

            // The result is sendCommand's outcome for the header, the selector and the one field
            // queued above.
            bRet = port.sendCommand(1);

            return bRet;
        }


    }

}
