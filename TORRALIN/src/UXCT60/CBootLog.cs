using System;


namespace UXCT60
{
    /// <summary>
    /// Holds the last ten boot records in the order the device sends them.
    /// </summary>
    class CBootLog
    {
        /// <summary>
        /// SBootLog is used by value, so getRecord returns a copy and edits to it do not reach this
        /// array.
        /// </summary>
        SBootLog [] _Record = new SBootLog[10];

        public CBootLog()
        {

            for (byte i = 0; i < 10; i++)
            {
			    // 0xFFFFFFFF marks a slot as not yet loaded.
			    _Record[i].Reason = 0xFFFFFFFF;
            }

        }

        /// <summary>
        /// Index must be 0 to 9, or the array access throws.
        /// </summary>
        public SBootLog getRecord(byte Index)
        {
            return (_Record[Index]);
        }


        public bool loadMonitor(CPort port)
        {
            bool bStatus = false;

            port.setTxHeader(0x05);         // get boot record command
            bStatus = port.sendCommand(0x01);
            if (bStatus)
            {
                port.getCmdUInt8();         // int8 r9 = 1 indicate acknowledged. 0 indicate incorrect command or not supported
                port.getCmdUInt8();         // group size is 1
                port.getCmdUInt8();         // total length is 28 bytes
                // Exactly ten records are read, each a 4-byte time followed by a 1-byte reason.
                for (int i = 0; i < 10; i++)
                {
                    _Record[i].Time = port.getCmdUInt32();        // boot time in seconds. ( from epoch time Jan 1 2010
                    _Record[i].Reason = port.getCmdUInt8();       // boot up reason. 1 - Power up, 0 - software reset
                }
            }
            else
            {
                // do whatever if communication error happened
            }


            return bStatus;
        }

    }

    
}
