namespace UXCT60
{
    /// <summary>
    /// Stages one 256-byte code page and sends it either to the controller or to a sensor.
    /// </summary>
    class CFirmwareUpgrade
    {


        /// <summary>
        /// The page buffer is reused between sends, so bytes not overwritten carry over from the
        /// previous page.
        /// </summary>
        byte[] _codePage = new byte[256];

        public void setCodeByte(int i, byte Data)
        {
            // Indexes 256 and above are silently dropped; a negative index throws.
            if (i < 256)
            {
                _codePage[i] = Data;
            }
        }
        
        public bool sendCode(CPort port, uint Page)
        {
            bool bStatus = false;

            port.setTxHeader(0x0D);     // send code page command
            // The page number is sent as 4 bytes, followed by all 256 data bytes.
            port.setTxUInt32(Page);     
            for (int i = 0; i < 256; i++)
            {
                port.setTxUInt8(_codePage[i]);
            }
            bStatus = port.sendCommand(0x01);
            if (bStatus)
            {
                port.getCmdUInt8();         // int8 r9 = 1 indicate acknowledged. 0 indicate incorrect command or not supported
                port.getCmdUInt8();         // group size is 1
                port.getCmdUInt8();         // total length is 
                // The programming result byte is read and then discarded, so only link status is
                // returned, not whether programming succeeded.
                port.getCmdUInt8();         // return 1 if code programming is successful
            }
            else
            {
                // do whatever if communication error happened
            }
            return bStatus;
        }


        public bool sendSensorCode(CPort port, uint Page)
        {
            bool bStatus = false;

            // Same frame as sendCode but with header 0x12, which targets sensor firmware.
            port.setTxHeader(0x12);     // send code page command
            port.setTxUInt32(Page);
            for (int i = 0; i < 256; i++) port.setTxUInt8(_codePage[i]);
            bStatus = port.sendCommand(0x01);
            if (bStatus)
            {
                port.getCmdUInt8();         // int8 r9 = 1 indicate acknowledged. 0 indicate incorrect command or not supported
                port.getCmdUInt8();         // group size is 1
                port.getCmdUInt8();         // total length is 
                port.getCmdUInt8();         // return 1 if code programming is successful
            }
            else
            {
                // do whatever if communication error happened
            }
            return bStatus;
        }







    }
}
