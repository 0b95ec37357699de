/*
 * Requests one sensor's identity record from the monitor over a CPort and turns it into display
 * strings. loadMonitor sends command 8 with the sensor ID, then reads the decoded reply in a fixed
 * order: three discarded bytes, an eight-byte address, a status code and two 32-bit versions. The
 * latest reading is held in single-sensor fields behind macAddress, Status and the version
 * properties. A copy of the serial number and versions is also kept per sensor ID in 240-slot
 * arrays for the getSensorReport getters. Until loadMonitor has run, the single-sensor properties
 * reflect the all-zero state the constructor sets.
 */
using System;
using System.Linq;

namespace UXCT60
{
    internal class CELSInformation
    {
        byte _Status;
        uint _applicationVersion;
        uint _bootloaderVersion;
        /// <summary>
        /// Eight address bytes as received; all eight form the MAC string and bytes 1 to 6 also
        /// build the serial number.
        /// </summary>
        byte[] _Address = new byte[8];

        /// <summary>
        /// Per-sensor cache indexed by sensor ID 0 to 239; a slot keeps its last loaded value until
        /// the same ID is loaded again.
        /// </summary>
        string[] _reportSerialNumber = new string[240];
        uint[] _reportAppVersion = new uint[240];
        uint[] _reportBootVersion = new uint[240];

        public CELSInformation()
        {
            _applicationVersion = 0;
            _bootloaderVersion = 0;
            _Status = 0;
            for (int i = 0; i < 8; i++)
            {
                _Address[i] = 0;
            }

            for (int i = 0; i < 240; i++)
            {
                _reportSerialNumber[i] = "";
                _reportAppVersion[i] = 0;
                _reportBootVersion[i] = 0;
            }
        }

        /// <summary>
        /// Formats all eight address bytes as upper-case hex pairs joined by colons, 23 characters
        /// in all; bytes 01 to 08 give 01:02:03:04:05:06:07:08.
        /// </summary>
        public string macAddress
        {
            get
            {
                string macString = "";
                for (int i = 0; i < 7; i++)
                {
                    macString += _Address[i].ToString("X2");
                    macString += ":";
                }
                macString += _Address[7].ToString("X2");

                return macString;
            }

        }

        /// <summary>
        /// Uses _Status as an index into the table below; the table has 36 entries (codes 0 to 35)
        /// and any larger code also gives N/A.
        /// </summary>
        public string Status
        {
            get
            {
                string[] statusString = {
                    "No Error",
                    "No presence response",
                    "Bus shorted",
                    "Reset command failed",
                    "Function cmd failed",
                    "Device not answering to request",
                    "Write failed",
                    "Read failed",
                    "N/A",
                    "N/A",
                    "N/A",
                    "N/A",
                    "Temperature reading failed",
                    "N/A",
                    "Temperature copy failed",
                    "Block length bigger than MAX_LENGTH (160 bytes)",
                    "N/A",
                    "Block access failed",
                    "N/A",
                    "N/A",
                    "CRC received during SNUM reading is invalid",
                    "N/A",
                    "SNUM not valid for this kind of device (0x42)",
                    "N/A",
                    "N/A",
                    "Ex. READ_EEPROM",
                    "No response indicating output IO operation completed",
                    "CHAIN command invalid",
                    "Transmission error during CHAIN command",
                    "Discover process finished",
                    "Any error found during discovering will queue this error",
                    "Chain On Failed",
                    "Chain Off Failed",
                    "N/A",
                    "Checksum invalid in message from Host",
                    "Timeout during read_bit operation" };

                if (_Status < statusString.Length)
                {
                    return statusString[_Status];
                }
                return "N/A";
            }
        }

        public string applicationVersion
        {
            get { return Tools.generateVersionNumber(_applicationVersion); }
        }

        public string bootloaderVersion
        {
            get { return Tools.generateVersionNumber(_bootloaderVersion); }
        }

        /// <summary>
        /// Builds the serial as byte6-byte5byte4-byte3-LS-NNNN, where bytes 6 to 3 are cast
        /// straight to characters and NNNN is bytes 2 and 1 as one number; address bytes 0 and 7
        /// are not used.
        /// </summary>
        private string getSensorSerialNumber()
        {
            string serverNumber = "";
            serverNumber += ((char)_Address[6]).ToString();
            serverNumber += "-";
            serverNumber += ((char)_Address[5]).ToString();
            serverNumber += ((char)_Address[4]).ToString();
            serverNumber += "-";
            serverNumber += ((char)_Address[3]).ToString();
            serverNumber += "-";
            serverNumber += "LS";
            serverNumber += "-";
            // Byte 2 is the high half; byte 2 = 0x01 and byte 1 = 0x02 give 0x0102 = 258, printed
            // zero-padded to at least four digits as 0258.
            Int32 id = _Address[2];
            id <<= 8;
            id |= _Address[1];
            serverNumber += id.ToString("0000");

            return serverNumber;
        }

        /// <summary>
        /// An ID of 240 or more gives N/A, while a slot that was never loaded gives an empty
        /// string.
        /// </summary>
        public string getSensorReportSerialNumber(uint Sensor)
        {
            if (Sensor < 240)
                return _reportSerialNumber[Sensor];
            return "N/A";
        }

        public string getSensorReportAppVersion(uint Sensor)
        {
            if (Sensor < 240)
                return Tools.generateVersionNumber(_reportAppVersion[Sensor]);
            return "N/A";
        }

        public string getSensorReportBootVersion(uint Sensor)
        {
            if (Sensor < 240)
                return Tools.generateVersionNumber(_reportBootVersion[Sensor]);
            return "N/A";
        }

        /// <summary>
        /// Fills both the current fields and the sensorID slot of the report arrays, so sensorID
        /// must be below 240 on success and failure alike; returns the CPort.sendCommand result.
        /// </summary>
        public bool loadMonitor(CPort port, ushort sensorID)
        {
            bool sucess = false;
            // Header with command 8, then the 16-bit sensor ID sent big-endian; CPort applies the
            // frame escaping.
            port.setTxHeader(8);
            port.setTxUInt16(sensorID);
            sucess = port.sendCommand(1);
            if (sucess)
            {
                // The first three decoded reply bytes are not used here, so they are read only to
                // advance the CPort read position; the reads below must match the reply layout
                // exactly.
                port.getCmdUInt8();
                port.getCmdUInt8();
                port.getCmdUInt8();
                for (int i = 0; i < 8; i++)
                {
                    _Address[i] = port.getCmdUInt8();
                }
                _Status = port.getCmdUInt8();
                // Both versions are read big-endian and formatted later by
                // Tools.generateVersionNumber.
                _applicationVersion = port.getCmdUInt32();
                _bootloaderVersion = port.getCmdUInt32();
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
                // After a failed exchange the status is forced to 4, which the Status table shows
                // as Function cmd failed, and the cache slot reads N/A rather than the empty
                // string of a never-loaded slot.
                _Status = 4;
                _applicationVersion = 0;
                _bootloaderVersion = 0;
                _reportSerialNumber[sensorID] = "N/A";
                _reportAppVersion[sensorID] = 0;
                _reportBootVersion[sensorID] = 0;
            }

            return sucess;
        }


    }

}
