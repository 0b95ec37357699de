using System;


namespace TORRALIN
{
    /// <summary>
    /// Storage for one detailed discharge log, capped at 12000 entries. The constructor fills it
    /// with random cell values of 8000 to 13000 across 24 cells, and the time steps by 2 every 24
    /// entries.
    /// </summary>
    class CDischargeDetail
    {
        private const uint MAX_RECORD = 12000;       
        private uint  _total ;        
        private SDischargeDetailRecord[] _record = new SDischargeDetailRecord[MAX_RECORD];
        private System.Random random = new System.Random();
        public CDischargeDetail()
        {
            _total = MAX_RECORD;
            uint t = 1234567;
            for (uint i = 0; i < MAX_RECORD; i++)
            {
                _record[i].type = 1;
                _record[i].cell = (byte)(i%24);
                _record[i].value = (UInt16)(RandomNumber(8,14)*1000);
                if((i%24) == 0) t+= 2;
                _record[i].time = t;
            }
        }
        private int RandomNumber(int min, int max)
        {
            return random.Next(min, max);
        }

        public uint totalRecord
        {
            get { return _total; }
            set { _total = value; }
        }

        /// <summary>
        /// An index past the cap returns a record with type 0xFF, the same marker the loader treats
        /// as end of data.
        /// </summary>
        public SDischargeDetailRecord getRecord(uint i)
        {
            SDischargeDetailRecord temp = new SDischargeDetailRecord();
            if (i < MAX_RECORD)
            {
                temp = _record[i];
            }
            else temp.type = 0xFF;
            return temp;
        }

        /// <summary>
        /// Fetches the log in pages numbered j, each reply holding 20 records of 8 bytes: 20*8 =
        /// 160 bytes. The request asks for 167. The loop stops at the first record of type 0xFF or
        /// 0xFE and returns true. If a page fails, loading stops and false is returned. Otherwise
        /// the loop ends once the 12000 cap is reached.
        /// </summary>
        public bool loadMonitor(UInt16 dischargeNumber, CPort port)
        {
            bool b = false;
            UInt16 j = 0;
            SDischargeDetailRecord temprec = new SDischargeDetailRecord();

            _total = 0;
            while ((uint)(_total) < MAX_RECORD)
            {
                port.ResetTx();
                port.SetTxByte(0x27);
                port.SetTxUInt16(dischargeNumber);
                port.SetTxUInt16(j);
                b = port.SendCommand(167);
                if (b == true)
                {
                    for (byte i = 0; i < 20; i++)
                    {
                        temprec.type = port.GetRxByte();
                        temprec.cell = port.GetRxByte();
                        temprec.time = port.GetRxInt32();
                        temprec.value = port.GetRxUInt16();

                        // Only records before an end marker are stored. _total counts the valid
                        // entries.
                        if ((temprec.type != 0xFF) && (temprec.type != 0xFE))
                        {
                            _record[_total] = temprec;
                            _total++;
                        }
                        else
                            return true;

                    }
                }
                else
                    break;
                j++;
            }

            return b;
        }
    }
}
