/*
 * Mirrors the monitor's boot log: loadMonitor requests ten records and copies each record's type
 * byte and four-byte time into the array, and clearMonitor sends a separate request to clear the
 * log.
 */
namespace TORRALIN
{
    class CBootLog
    {
        private SBootLog[] _Record = new SBootLog[50];
        
        public CBootLog()
        {
            // 255 marks the ten slots loadMonitor fills as empty until a load succeeds.
            for (byte i = 0; i < 10; i++) _Record[i].Type = 255;
        }

        public SBootLog getRecord(byte Index)
        {
            return _Record[Index];
        }

        public bool loadMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte(34);
            bool bResult = port.SendCommand(57);
            if (bResult)
            {
                for (byte i = 0; i < 10; i++)
                {
                    _Record[i].Type = port.GetRxByte();
                    _Record[i].Time = port.GetRxInt32();
                }
            }
            return bResult;
        }

        public bool clearMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte(12);
            port.SetTxByte(10);
            return port.SendCommand(0);
        }
    }
}
