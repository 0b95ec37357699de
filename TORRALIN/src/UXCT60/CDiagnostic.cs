using System;


namespace UXCT60
{
    // this CDiagonostic class is used to check if buttons are pressed
    class CDiagnostic
    {
        private Boolean _remoteButtonPressed;
        private Boolean _localButtonPressed;

        public CDiagnostic()
        {
           _remoteButtonPressed = false;
           _localButtonPressed = false;
        }
        public Boolean localButtonPressed
        {
            get
            {
                return _localButtonPressed; 
            }
        }
        public Boolean remoteButtonPressed
        {
            get
            {
                return _remoteButtonPressed;
            }
        }


        /// <summary>
        /// The device reports 0 for pressed and 1 for released, so both flags are inverted here.
        /// </summary>
        public bool loadMonitor(CPort port)
        {
            bool bStatus = false;

            port.setTxHeader(0x09);         // get local / remote button status
            bStatus = port.sendCommand(0x01);
            if (bStatus)
            {
                port.getCmdUInt8();         // int8 r9 = 1 indicate acknowledged. 0 indicate incorrect command or not supported
                port.getCmdUInt8();         // group size is 1
                port.getCmdUInt8();         // total length is 28 bytes
                byte bTemp;
                bTemp = port.getCmdUInt8();         // local button. 
                if (bTemp == 0x0)              // 0 - local button is pressed. 1 - local button is released
                    _localButtonPressed = true;
                else
                    _localButtonPressed = false;

                bTemp = port.getCmdUInt8();         // remote button
                // Any value other than 0 counts as released, not only 1.
                if (bTemp == 0x0)              // 0 - remote button is pressed. 1 - remote button is released
                    _remoteButtonPressed = true;         
                else
                    _remoteButtonPressed = false;

            }
            else
            {
                // do whatever if communication error happened
            }

            return bStatus;
        }
    }
}
