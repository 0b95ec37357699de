/*
 * Holds a bar code string and reads or writes it on a monitor through a CPort. loadMonitor builds
 * it from 20 reply bytes, one char per byte, and sets "N/A" when the exchange fails. setMonitor
 * sends it back as a fixed 20-byte field.
 */
using TORRALIN;

namespace TORRALIN
{
    class CENPBarCode
    {
        private string _BarCode;

        public CENPBarCode()
        {
            _BarCode = "";
        }
        public string BarCode
        {
            get { return _BarCode; }
            set { _BarCode = value; }
        }
        public bool loadMonitor(CPort port)
        {
            bool b = false;
            port.ResetTx();
            port.SetTxByte(35);
            b = port.SendCommand(27);
            if (b == true)
            {
                string temp = "";
                for (int i = 0; i < 20; i++)
                {
                    temp += ((char)port.GetRxByte()).ToString();
                }
                _BarCode = temp;
            }
            else
                _BarCode = "N/A";

            return b;
        }
        public bool setMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte(36);
            byte[] tspack = new byte[20];

            for (int i = 0; i < 20; i++)
            {
                tspack[i] = 0x20;
            }

            // The field is padded with spaces (0x20), not zeros. Longer codes are cut to 20
            // characters, and each char is narrowed to a byte. For example, "AB12" is sent as A,
            // B, 1, 2 and 16 spaces.
            for (int i = 0; i < 20 && i < _BarCode.Length; i++)
            {
                tspack[i] = (byte)_BarCode[i];
            }

            for (int i = 0; i < 20; i++)
            {
                port.SetTxByte(tspack[i]);
            }

            return port.SendCommand(7);
        }
    }
}
