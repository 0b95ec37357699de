/*
 * Holds one 256-byte flash page and sends it to the device as a CPort frame. Callers fill the page
 * with setCodeByte, then call sendCode (command 0x0d) or sendSensorCode (command 0x12). The buffer
 * is never cleared here, so bytes not overwritten before the next send keep their earlier values.
 */
using System;

namespace INTEGRATED
{
    class CFirmwareUpgrade
    {
        // function to set one byte code
        public void setCodeByte(int i, byte Data)
        {
            // Indices at or beyond FLASH_PAGE_SIZE_BYTES are ignored without any error.
            if (i < CHex2Bin.FLASH_PAGE_SIZE_BYTES)
            {
                _codePage[i] = Data;
            }
        }

        #region Public
        // returns true if sucessfull
        public Boolean sendCode(CPort port, uint Page)
        {
            Boolean bRet = false;

            // Set the Tx Frame Header 
            port.setTxHeader(0x0d);

            // The page number goes first as a big-endian 32-bit value, followed by all 256 page
            // bytes, each escaped by setTxUInt8 where needed. sendSensorCode builds the same frame
            // under its own command byte.
            port.setTxUInt32(Page);

            for (int i = 0; i < CHex2Bin.FLASH_PAGE_SIZE_BYTES; i++)
            {
                port.setTxUInt8(_codePage[i]);
            }
            // Send the command
            bRet = port.sendCommand(1);

            if (bRet == true)
            {
                // The four reply bytes are consumed and discarded; only the send result reaches
                // the caller.
                port.getCmdUInt8();
                port.getCmdUInt8();
                port.getCmdUInt8();
                port.getCmdUInt8();
            }
            else
            {
                
            }

            return bRet;
        }

        public Boolean sendSensorCode(CPort port, uint Page)
        {
            Boolean bRet = false;

            // Set the Tx Frame Header 
            port.setTxHeader(0x12);

            port.setTxUInt32(Page);

            for (int i = 0; i < CHex2Bin.FLASH_PAGE_SIZE_BYTES; i++)
            {
                port.setTxUInt8(_codePage[i]);
            }
            // Send the command
            bRet = port.sendCommand(1);

            if (bRet == true)
            {
                port.getCmdUInt8();
                port.getCmdUInt8();
                port.getCmdUInt8();
                port.getCmdUInt8();
            }
            else
            {
            }

            return bRet;
        }

        #endregion

        #region Private

        // Local object variables
        private Byte[] _codePage = new Byte[CHex2Bin.FLASH_PAGE_SIZE_BYTES];

        #endregion
       
    }
}
