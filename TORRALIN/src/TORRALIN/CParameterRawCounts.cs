/*
 * Holds the request settings for one parameter read and the 1024 raw count values the monitor
 * returns. The three byte properties are set first; loadMonitor then sends them through a CPort as
 * command 0x06 and, on success, fills the count array that GetCounts reads by index.
 */
using System;

namespace TORRALIN
{
    class CParameterRawCounts
    {
        byte _Parameter;
        byte _Function;
        byte _Gain;
        UInt16[] _Counts = new UInt16[1024];

        public CParameterRawCounts()
        {
			_Parameter = 0;
            _Function = 0;
            _Gain = 0;

		}
        //  Get/Set functions 
        public Byte Parameter
        {
            get
            {
                return _Parameter;
            }
            set
            {
                _Parameter = value;
            }
        }
        //  Get/Set functions 
        public Byte Function
        {
            get
            {
                return _Function;
            }
            set
            {
                _Function = value;
            }
        }
        //  Get/Set functions 
        public Byte Gain
        {
            get
            {
                return _Gain;
            }
            set
            {
                _Gain = value;
            }
        }

        public UInt16 GetCounts(int Index)
        {
            // Index must be 0 to 1023, or this throws.
            return _Counts[Index];
        }

		public bool loadMonitor(CPort port)
		{
            port.ResetTx();			//  Command brackets off 
			port.SetTxByte((byte)(0x06));	//  Command specification 
			port.SetTxByte(_Parameter);		//  Parameter specification 
			port.SetTxByte(_Function);			//  Function (event specified) 
            port.SetTxByte(_Gain);         //  Gain
			// The argument is nonzero, so a reply is awaited.
			bool rv = port.SendCommand(2052+3);	//  Generate packet 
			
			if (rv)
			{
                // 1024 big-endian 16-bit values, 2048 bytes, are read in order from the reply
                // payload; after a failed command the earlier counts are kept.
                for (int i = 0; i < 1024; i++)
                {
                    _Counts[i] = port.GetRxUInt16();    //  Counts specification 
                }
            }
			return rv;
		}

    }

}
