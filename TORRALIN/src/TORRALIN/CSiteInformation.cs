/*
 * Keeps a site's location name, battery name, remote password and four string names, and moves
 * them to and from a device through a CPort as fixed-width character blocks. Each exchange resets
 * the transmit buffer, queues a leading code byte and any payload, then calls SendCommand;
 * received bytes are pulled with GetRxByte only after SendCommand reports success. The load and
 * set pair share one layout: 20 bytes of location, 42 bytes of battery name, one count byte, then
 * four 42-byte names. The password travels as six bytes in its own get and set calls.
 */
using System;

namespace TORRALIN
{
	internal class CSiteInformation
	{
        private string _LocationName;
        private string _BatteryName;
        private string _RemotePassword;
        private string[] _StringName = new string[4];

        public CSiteInformation()
        {
            _LocationName = "";
            _BatteryName = "";
            _RemotePassword = "";
            for (byte b = 0; b < 4; b++)
                _StringName[b] = "";
        }

        public string LocationName
        {
            get
            {
                return _LocationName;
            }
            set
            {
                // A value of 21 or more characters is dropped without error and the old name
                // stays, so the name always fits the 20-byte field.
                if (value.Length < 21)
                    _LocationName = value;
            }
        }

        public string BatteryName
        {
            get
            {
                return _BatteryName;
            }
            set
            {
                if (value.Length < 43)
                    _BatteryName = value;
            }
        }

        public string RemotePassword
        {
            get
            {
                return _RemotePassword;
            }
            set
            {
                // The six-character cap matches the six bytes sent and received for the password.
                if (value.Length < 7)
                    _RemotePassword = value;
            }
        }

        public string GetStringName(byte String)
        {
            // An index outside 0 to 3 returns an empty string instead of throwing.
            if (String < 4)
                return _StringName[String];
            return "";
        }

        public void SetStringName(byte String, string Name)
        {
            if (String < 4 && Name.Length < 43)
            {
                _StringName[String] = Name;
            }
        }

        public bool loadMonitor(byte TotalString, CPort port)
        {
            bool status;

            port.ResetTx();
            port.SetTxByte(28);
            status = port.SendCommand(238);
            if (status == true)
            {
                _LocationName = "";
                // Each received byte becomes one char as it stands, so padding spaces stay in the
                // name; a 5-letter site comes back as 20 characters.
                for (int i = 0; i < 20; i++)
                    _LocationName = _LocationName + ((char)(port.GetRxByte())).ToString();  // Site's Name

                _BatteryName = "";
                for (int i = 0; i < 42; i++)
                    _BatteryName = _BatteryName + ((char)(port.GetRxByte())).ToString();  // Battery Name

                // The count byte is read only to move past it; four names are read whatever it
                // holds.
                port.GetRxByte(); // number of string

                TotalString = 4;
                for (byte j = 0; j < TotalString; j++)
                {
                    string str = "";
                    for (int i = 0; i < 42; i++)
                        str = str + ((char)(port.GetRxByte())).ToString();  // Bank Name
                    _StringName[j] = str;
                }
            }
            return status;
        }

        public bool setMonitor(byte TotalString, CPort port)
        {
            port.ResetTx();
            port.SetTxByte(29);

            int i;
            // One buffer is reused for every field and refilled with spaces before each, so a
            // shorter field never keeps the tail of the one before; "Main" as a battery name goes
            // out as four letters and 38 spaces.
            byte[] data = new byte[42];

            {
                for (i = 0; i < 20; i++)
                    data[i] = (byte)' ';

                // The setters' length caps keep this index inside the buffer; each char is cut to
                // its low 8 bits.
                for (i = 0; i < _LocationName.Length; i++)
                    data[i] = (byte)_LocationName[i];

                for (i = 0; i < 20; i++)
                    port.SetTxByte(data[i]);

                for (i = 0; i < 42; i++)
                    data[i] = (byte)' ';

                for (i = 0; i < _BatteryName.Length; i++)
                    data[i] = (byte)_BatteryName[i];

                for (i = 0; i < 42; i++)
                    port.SetTxByte(data[i]);
            }

            TotalString = 4;
            port.SetTxByte(TotalString);

            for (byte j = 0; j < TotalString; j++)
            {
                for (i = 0; i < 42; i++)
                    data[i] = (byte)' ';

                string str = _StringName[j];

                for (i = 0; i < str.Length; i++)
                    data[i] = (byte)str[i];

                for (i = 0; i < 42; i++)
                    port.SetTxByte(data[i]);
            }

            return port.SendCommand(0);
        }

        public bool GetRemotePassword(CPort port)
        {
            // Cleared first, so a failed SendCommand leaves the password empty.
            _RemotePassword = "";
            port.ResetTx();
            port.SetTxByte(30);
            bool status = port.SendCommand(13);
            if (status == true)
            {
                for (int i = 0; i < 6; i++)
                    _RemotePassword = _RemotePassword + ((char)(port.GetRxByte())).ToString();  // Remote Password
            }
            return status;
        }

        public bool SetRemotePassword(CPort port)
        {
            port.ResetTx();
            port.SetTxByte(31);

            int i;
            byte[] data = new byte[6];

            // The password is padded with zero bytes, not the spaces used by setMonitor.
            for (i = 0; i < 6; i++)
                data[i] = 0;

            for (i = 0; i < _RemotePassword.Length; i++)
                data[i] = (byte)_RemotePassword[i];

            for (i = 0; i < 6; i++)
                port.SetTxByte(data[i]);

            return port.SendCommand(0);
        }
    }
}
