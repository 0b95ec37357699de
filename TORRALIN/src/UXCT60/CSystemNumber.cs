/*
 * Caches a device's identity and firmware details, read through a CPort by loadMonitor: PCB
 * revision, flash, ROM and driver version strings, model and serial numbers, equipment tag, active
 * code space and last firmware upgrade time. Raw numeric versions become text through
 * Tools.generateVersionNumber, and several getters turn stored bytes into display text or "N/A".
 * setMonitor writes back one of the three editable strings, chosen by numberType, as a zero-padded
 * fixed-width field.
 */
using System;

namespace UXCT60
{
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
        private uint _lastFirmwareUpgradeTime;


        public CSystemNumber()
        {
            _flashVersion = "";
            _romVersion = "";
            _elsDriverVersion = "";
            _SerialNumber = "";
            _ModelNumber = "";
            _equipmentTag = "";
            _pcbVersion = (byte)0;
            _codeSpace = (byte)0;
            // UInt32.MaxValue is held as the upgrade time until a successful load, and is put back
            // when a load fails.
            _lastFirmwareUpgradeTime = UInt32.MaxValue;
        }

        public string pcbVersion
        {
            get
            {
                // Values 0 to 7 map to a letter: 0 gives "A", 3 gives "D", 7 gives "H"; 8 or more
                // yields "N/A".
                if (_pcbVersion < 8)
                {
                    string tp = "";
                    return (tp + (char)(_pcbVersion + (byte)'A')).ToString();
                }
                else
                {
                    return "N/A";
                }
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
                // The flash version is returned only when the code space byte is 1; for 0 or any
                // other value the getter returns "N/A" even if a version was read.
                if (_codeSpace == 1)
                {
                    return _flashVersion;
                }
                return "N/A";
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
                {
                    return "ROM";
                }
                if (_codeSpace == 1)
                {
                    return "Flash";
                }
                return "N/A";
            }
        }

        public uint lastFirmwareUpgradeTime
        {
            get { return _lastFirmwareUpgradeTime; }
        }

         public bool loadMonitor(CPort port)
         {
             bool ret = false;
             port.setTxHeader(1);
             ret = port.sendCommand(1);
             if (ret == true)
             {
                 port.getCmdUInt8();
                 port.getCmdUInt8();
                 port.getCmdUInt8();
                 // Reads are strictly sequential: one PCB version byte, then pairs of 32-bit words
                 // for the flash and ROM versions where only the first word of each pair is kept,
                 // then 25, 25 and 32 character bytes, the code space byte, the upgrade time and a
                 // final version pair. Reordering any read shifts every later field.
                 this._pcbVersion = port.getCmdUInt8();
                 uint tflashversion = port.getCmdUInt32();
                 port.getCmdUInt32();
                 this._flashVersion = Tools.generateVersionNumber(tflashversion);
                 uint tromversion = port.getCmdUInt32();
                 port.getCmdUInt32();
                 this._romVersion = Tools.generateVersionNumber(tromversion);
                _ModelNumber = "";
                // Each string keeps all its bytes, zeros included, so model and serial are always
                // 25 characters long and the tag is 32.
                for (int ix = 0; ix < 25; ix++)
                {
                    _ModelNumber += ((char)port.getCmdUInt8()).ToString();
                }
                _SerialNumber = "";
                for (int ix = 0; ix < 25; ix++)
                {
                    _SerialNumber += ((char)port.getCmdUInt8()).ToString();
                }
                _equipmentTag = "";
                for (int ix = 0; ix < 32; ix++)
                {
                    _equipmentTag += ((char)port.getCmdUInt8()).ToString();
                }
                _codeSpace = port.getCmdUInt8();
                this._lastFirmwareUpgradeTime = port.getCmdUInt32();
                uint tELSDriverVersion = port.getCmdUInt32();
                port.getCmdUInt32();
                this._elsDriverVersion = Tools.generateVersionNumber(tELSDriverVersion);

            }
             else
             {
                 _flashVersion = "N/A";
                 _romVersion = "N/A";
                 _elsDriverVersion = "N/A";
                 _ModelNumber = "N/A";
                 _SerialNumber = "N/A";
                 _equipmentTag = "N/A";
                 // Zeroing the code space makes the codeSpace getter report "ROM" after a failed
                 // load; _pcbVersion is not reset, so pcbVersion keeps its previous value.
                 _codeSpace = 0;
                 _lastFirmwareUpgradeTime = UInt32.MaxValue;
             }
            return ret;
         }

        /// <summary>
        /// numberType 0 sends the model number, 1 the serial number and 2 the equipment tag, each
        /// after the type byte; any other value returns false without calling sendCommand.
        /// </summary>
        public bool setMonitor(CPort port, byte numberType)
        {
            int ix;
            byte[] tAddress = new byte[32];
            bool ret = false;

            port.setTxHeader(2);
            port.setTxUInt8(numberType);
            if (numberType == 0)
            {
                for (ix = 0; ix < 25; ix++)
                {
                    tAddress[ix] = 0;
                }
                // Copying stops after index 24, so at most 25 characters are used: a 30-character
                // model number is cut to its first 25, and a shorter one is padded by the zeros
                // set above.
                for (ix = 0; ix < _ModelNumber.Length; ix++)
                {
                    tAddress[ix] = (byte)_ModelNumber[ix];
                    if (ix == 24)
                        break;
                }
                for (ix = 0; ix < 25; ix++)
                {
                    port.setTxUInt8(tAddress[ix]);
                }

            }
            else if (numberType == 1)
            {
                for (ix = 0; ix < 25; ix++)
                {
                    tAddress[ix] = 0;
                }
                for (ix = 0; ix < _SerialNumber.Length; ix++)
                {
                    tAddress[ix] = (byte)_SerialNumber[ix];
                    if (ix == 24)
                        break;
                }
                for (ix = 0; ix < 25; ix++)
                {
                    port.setTxUInt8(tAddress[ix]);
                }

            }
            else if (numberType == 2)
            {
                for (ix = 0; ix < 32; ix++)
                {
                    tAddress[ix] = 0;
                }
                // The tag uses the whole 32-byte buffer, and copying stops after index 31.
                for (ix = 0; ix < _equipmentTag.Length; ix++)
                {
                    tAddress[ix] = (byte)_equipmentTag[ix];
                    if (ix == 31)
                        break;
                }
                for (ix = 0; ix < 32; ix++)
                {
                    port.setTxUInt8(tAddress[ix]);
                }
            }
            else
            {
                return false;
            }
            ret = port.sendCommand(1);
            return ret;
        }

    }
}
