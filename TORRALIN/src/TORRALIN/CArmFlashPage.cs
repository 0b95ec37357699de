using System;

namespace TORRALIN
{
    /// <summary>
    /// One firmware page for the monitor: its flash address and FLASH_PAGE_SIZE_BYTES of code.
    /// </summary>
    class CArmFlashPage
    {
        public UInt32 Address = MainSMBRCForm.AT91C_IFLASH;
        public byte[] Data = new byte[MainSMBRCForm.FLASH_PAGE_SIZE_BYTES];

        public bool SendFlashPage2Hardware(CPort port)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.TORRALIN_FIRMWARE_UPGRADE);
            port.SetTxInt32(Address);
            for (int i = 0; i < Data.Length; i++)
                port.SetTxByte(Data[i]);
            return port.SendCommand(8);
        }
    }
}
