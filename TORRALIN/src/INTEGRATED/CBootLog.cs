/*
 * Keeps a fixed table of ten boot records, each with a time and a reason, and refills it from the
 * device's boot-reason log over UART. Entries stay at their initial marker until a load succeeds.
 */
using System;

using System.Windows.Forms;

using System.Data.Odbc;
using System.Data.OleDb;

using ExcelLibrary.SpreadSheet;



namespace INTEGRATED
{
    internal class CBootLog
    {
        //Declare variables
        SBootLog[] _Record  = new SBootLog[10];
  
        public CBootLog()
        {
            // Marks every slot with the reason 0xFFFFFFFF so that entries which were never loaded
            // can be told apart.
            for (byte i = 0; i < 10; i++)
                _Record[i].Reason = 0xFFFFFFFF;
        }

        //Property
        public SBootLog getRecord(byte Index)
        {
            // Valid indexes are 0 to 9. Anything larger throws IndexOutOfRangeException.
            return _Record[Index];
        }

        //UART
        //CUART Functions
        public bool loadMonitor(CPort port) 
        {
            bool res = false;


            port.setTxHeader((byte)UARTAddressMap.ADDRESS_VELLEDEX_GET_BOOT_REASON_LOG);  
            res=port.sendCommand(1);
            
            if(res==true)
            {
                //must read the variablecheck and skip it

                byte j=port.getCmdUInt8();
                j=port.getCmdUInt8();

                //RS485 protocol
                j=port.getCmdUInt8();

                // After the three skipped bytes, the reply holds exactly ten records of a 32-bit
                // time followed by an 8-bit reason. The reason is widened when stored, so a loaded
                // value never reaches the 0xFFFFFFFF marker.
                for(int i=0;i<10;i++)
                {
                    _Record[i].Time = port.getCmdUInt32();
                    _Record[i].Reason   = port.getCmdUInt8();          
                }

            }

            else
            {}
            return res;
        }


    }
}
