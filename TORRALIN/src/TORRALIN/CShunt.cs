/*
 * Holds 62 shunt values. An index of 62 or more reads 0 and ignores writes, and loadMonitor
 * refreshes entries 0 to 23 from a code 38 reply.
 */
namespace TORRALIN
{
    class CShunt
    {
        private ushort[] _shunt = new ushort[62];

        public CShunt()
        {
            for (int i = 0; i < 62; i++)
            {
                _shunt[i] = 0;
            }
        }

        public ushort getShunt(int i)
        {
            if (i < 62)
                return _shunt[i];
            else
                return 0;
        }

        public void setShunt(int i, ushort val)
        {
            if (i < 62)
                _shunt[i] = val;
        }

        public bool loadMonitor(CPort port)
        {

            port.ResetTx();
            port.SetTxByte(38); //function code
            bool b = port.SendCommand(55);
            // A failed send leaves every stored value unchanged.
            if (b)
            {
                for (int i = 0; i < 24; i++)
                {
                    _shunt[i] = port.GetRxUInt16();
                }
            }
            return b;
        }
    }
}
