/*
 * Holds five correlation settings and exchanges them with the monitor. Each set method sends
 * request byte 20, a sub-code that picks the setting, then the value, with command 1; loadMonitor
 * requests all five at once with byte 51 and command 31.
 */
using System;
using FTD2XX_NET;

namespace TORRALIN
{
	/// <summary>
	/// Summary description for CCorrelation.
	/// </summary>
	class CCorrelation
	{
		private UInt32 _dischargeFactor;
		private UInt32 _floatFactor;
		private UInt32 _rippleFactor;		
		private UInt32 _internalRFactor;
		private byte _intercellReference;

		public CCorrelation()
		{
			// Factors default to 1000; the ripple factor is not set here and starts at 0.
			_dischargeFactor = 1000;
			_floatFactor = 1000;
			_internalRFactor =1000;
			_intercellReference = 0;
		}

		public UInt32 dischargeFactor
		{
			get
			{
				return _dischargeFactor;
			}
			set
			{
				_dischargeFactor = value;
			}
		}

		public UInt32 floatFactor
		{
			get
			{
				return _floatFactor;
			}
			set
			{
				_floatFactor = value;
			}
		}

		public UInt32 rippleFactor
		{
			get
			{
				return _rippleFactor;
			}
			set
			{
				_rippleFactor = value;
			}
		}

		public UInt32 internalRFactor
		{
			get
			{
				return _internalRFactor;
			}
			set
			{
				_internalRFactor = value;
			}
		}

		public byte intercellReference
		{
			get
			{
				return _intercellReference;
			}
			set
			{
				_intercellReference = value;
			}
		}

		public bool setDischargeFactor(CPort port)
		{
			port.ResetTx();
			port.SetTxByte(20);
			// Sub-codes: 0x0c discharge, 0x0d internal resistance, 0x0e intercell reference, 0x0f
			// float, 0x10 ripple.
			port.SetTxByte(0x0c);
			port.SetTxInt32(_dischargeFactor);
			return port.SendCommand(1);
		}

		public bool setFloatFactor(CPort port)
		{
			port.ResetTx();
			port.SetTxByte(20);
			port.SetTxByte(0x0f);
			port.SetTxInt32(_floatFactor);
			return port.SendCommand(1);
		}

		public bool setRippleFactor(CPort port)
		{
			port.ResetTx();
			port.SetTxByte(20);
			port.SetTxByte(0x10);
			port.SetTxInt32(_rippleFactor);
			return port.SendCommand(1);
		}

		public bool setInternalRFactor(CPort port)
		{
			port.ResetTx();
			port.SetTxByte(20);
			port.SetTxByte(0x0d);
			port.SetTxInt32(_internalRFactor);
			return port.SendCommand(1);
		}

		public bool setIntercellReference(CPort port)
		{
			port.ResetTx();
			port.SetTxByte(20);
			port.SetTxByte(0x0e);
			// The intercell reference goes out as a single byte rather than four.
			port.SetTxByte(_intercellReference);
			return port.SendCommand(1);
		}

		
		public bool loadMonitor(CPort port)
		{			
			bool bResult = false;

			port.ResetTx();
			port.SetTxByte(51);			
			bResult = port.SendCommand(31);

			if (bResult)
			{
				// Reply order differs from the sub-code order: discharge, internal resistance, the
				// one-byte intercell reference, float, ripple. On failure nothing is read and the
				// fields keep their values.
				_dischargeFactor = (UInt32)port.GetRxInt32();
                _internalRFactor = (UInt32)port.GetRxInt32();
				_intercellReference = port.GetRxByte();
					
                _floatFactor = (UInt32)port.GetRxInt32();
                _rippleFactor = (UInt32)port.GetRxInt32();
			}
			return bResult;
		}
	}
}
