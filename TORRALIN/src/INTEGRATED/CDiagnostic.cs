/*
 * Sends command 0x09 through a CPort and reads two button states from the reply. The read-only
 * properties report those states until the next successful load.
 */
using System;
using System.Linq;

namespace INTEGRATED
{
    class CDiagnostic
    {
        // Local variables for reading data from the monitor
        private Boolean _remoteButtonPressed;
        private Boolean _localButtonPressed;

        public CDiagnostic()
        {
            //yhe Local variables
            _remoteButtonPressed = false;
            _localButtonPressed = false;

        }


        /// <summary>
        /// Public properties
        /// </summary>

        ///  Reading data from the monitor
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
        /// Returns sendCommand's result. On failure both flags keep their previous values. On
        /// success the first three reply bytes are read only to advance the read position, because
        /// the button bytes follow them.
        /// </summary>
        public bool loadMonitor(CPort port)
        {
            Boolean bRet = false;

            // Set the Tx Frame Header 
            port.setTxHeader(0x09);

            // Send the command
            bRet = port.sendCommand(1);
                      
            if (bRet == true)
            {
                byte Data;

                //ADE Version
                port.getCmdUInt8();
                port.getCmdUInt8();
                port.getCmdUInt8();

                // Local Button
                Data = port.getCmdUInt8();
                // A zero byte means pressed and any other value means not pressed. The remote
                // button byte below uses the same rule.
                if (Data == 0x00)
                {
                    _localButtonPressed = true;
                }
                else
                {
                    _localButtonPressed = false;
                }

                // Remote Button
                Data = port.getCmdUInt8();
                if (Data == 0x00)
                {
                    _remoteButtonPressed = true;
                }
                else
                {
                    _remoteButtonPressed = false;
                }
            }

            else
            {                
            }
            return bRet;
        }
    }
    
}
