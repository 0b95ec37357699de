/*
 * Holds the location, battery and string names of a site and moves them between this object and a
 * device through a CPort. loadMonitor sends a request and, on success, reads the three names from
 * the reply as fixed-width character fields of 20, 42 and 42 bytes. setMonitor writes the same
 * fields back at the same widths through packAndSendString before sending. The properties expose
 * only the cached values.
 */
using System.Linq;

namespace UXCT60
{
    class CSiteInformation
    {

        private string _locationName;
        private string _batteryName;
        private string _stringName;

        /// <summary>
        /// Fields start empty so the properties return a string before any load or set.
        /// </summary>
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
        /// Returns the result of sendCommand; on failure all three fields become "N/A" instead of
        /// keeping earlier values.
        /// </summary>
        public bool loadMonitor(CPort port)
        {
            bool ret = false;
            port.setTxHeader(14);
            ret = port.sendCommand(1);
            if (ret == true)
            {
                // The first three reply bytes are read and discarded; reads are sequential, so
                // this order has to match the reply layout for the names to start at the right
                // offset.
                port.getCmdUInt8();
                port.getCmdUInt8();
                port.getCmdUInt8();
                _locationName = "";
                // Every byte is appended, zeros included, so the string is always 20 characters
                // long and any trailing padding stays as NUL characters.
                for (int ix = 0; ix < 20; ix++)
                {
                    _locationName += ((char)port.getCmdUInt8()).ToString();
                }
                 _batteryName = "";
                for (int ix = 0; ix < 42; ix++)
                {
                    _batteryName += ((char)port.getCmdUInt8()).ToString();
                }
                 _stringName = "";
                for (int ix = 0; ix < 42; ix++)
                {
                    _stringName += ((char)port.getCmdUInt8()).ToString();
                }
            }
            else
            {
                _locationName = "N/A";
                _batteryName = "N/A";
                _stringName = "N/A";
            }
            return ret;
        }

        // since strings must be the same length, these strings must be padded with zeros
        // pass this function a length - must equal Length of string we get from UX
        private void packAndSendString(CPort port, string tString, int Length)
        {
            byte[] tAddress = new byte[Length];
            
            // clear out string to zeros in the buffer
            for (int ix = 0; ix < Length; ix++)
            {
                tAddress[ix] = 0;
            }
            // Each char is narrowed to its low byte; text longer than Length is cut, e.g. a
            // 25-character location sent with Length 20 loses its last 5 characters.
            for (int ix = 0; ix < tString.Length; ix++)
            {
                if (ix >= Length)
                    break;
                tAddress[ix] = (byte)tString[ix];
            }
            for (int ix = 0; ix < Length; ix++)
            {
                port.setTxUInt8(tAddress[ix]);

            }
        }

        public bool setMonitor(CPort port)
        {
            bool ret = false;

            port.setTxHeader(16);
            // pack string into buffer of 20 bytes
            packAndSendString(port, _locationName, 20);
            packAndSendString(port, _batteryName, 42);
            packAndSendString(port, _stringName, 42);
            ret = port.sendCommand(1);

            return ret;
        }
    }
}
