/*
 * Routes every framing and transfer call to one of two backends chosen by the name given to
 * openPort: exactly "USB" selects an FTDIUSB object, and any other name selects a CNetwork
 * connected to the given IP and port. Backends are created on the first open and reused
 * afterwards, and each method checks the stored name again on every call. openPort must run first,
 * because the other methods use the chosen backend without a null check.
 */
using System;

namespace TORRALIN
{
    public class CPort
    {
		FTDIUSB USB;
		CNetwork LAN;
		bool _bPortReady;
		string _portName;
		
		public bool bPortReady
		{
			get
			{
				return _bPortReady;
			}
		}
		
		public string portName
		{
			get
			{
				return _portName;
			}
		}
        public uint monitorRunningModuleInformation
        {
            get
            {
                // Returns 0 when the selected backend has not been created yet.
                uint returnValue = 0;
				if (portName == "USB")
				{
					if (USB != null)
					{
						returnValue = USB.monitorRunningModuleInformation;
					}
				}
				else
				{
					if (LAN != null)
					{
						returnValue = LAN.monitorRunningModuleInformation;
					}
				}
                return returnValue;
            }
        }
        //  Port connection error 
        public bool portConnectionError
        {
            get
            {
				if (portName == "USB")
				{
					return USB.usbConnectionError;
				}
				else
				{
					// A LAN port never reports a connection error here.
					return false;
				}
            }
        }
		
		public bool openPort(string portName, string IP, string portNumber)
		{
			// The name is stored before opening, so it decides the routing even when the open
			// fails.
			_portName = portName;
			if (portName == "USB")
			{
				if (USB == null)
				{
					USB = new FTDIUSB();
				}
			
				_bPortReady = USB.OpenUSBDevice();
			}
			else
			{
				if (LAN == null)
				{
					LAN = new CNetwork();
				}
				_bPortReady = LAN.OpenLANDevice(IP,portNumber);
			}
			return _bPortReady;
		}
		
		public void closePort()
		{
			if (_portName == "USB")
			{
				USB.CloseUSBDevice();
			}
			else
			{
				LAN.CloseLANDevice();
			}
			// The backend object is kept, so a later openPort reuses it.
			_bPortReady = false;
		}
		
		public void SetRxOut2Data()
		{
			if (_portName == "USB")
			{
				USB.SetRxOut2Data();
			}
			else
			{
				LAN.SetRxOut2Data();
			}
		}
		
		public byte GetRxByte()
		{
			if (_portName == "USB")
			{
				return USB.GetRxByte();
			}
			else
			{
				return LAN.GetRxByte();
			}
		}
		
		public UInt16 GetRxUInt16()
		{
			if (_portName == "USB")
			{
				return USB.GetRxUInt16();
			}
			else
			{
				return LAN.GetRxUInt16();
			}
		}
		
		public UInt32 GetRxInt32()
		{
			if (_portName == "USB")
			{
				return USB.GetRxInt32();
			}
			else
			{
				return LAN.GetRxInt32();
			}
		}
		
		public void ResetTx()
		{
			if (_portName == "USB")
				USB.ResetTx();
			else
				LAN.ResetTx();
		}
		
		public void SetTxByte(byte Data)
		{
			if (_portName == "USB")
				USB.SetTxByte(Data);
			else
				LAN.SetTxByte(Data);
		}
		
		public void SetTxUInt16(UInt16 Data)
		{
			if (_portName == "USB")
			{
				USB.SetTxUInt16(Data);
			}
			else
			{
				LAN.SetTxUInt16(Data);
			}
		}
		
		public void SetTxInt32(UInt32 Data)
		{
			if (_portName == "USB")
			{
				USB.SetTxInt32(Data);
			}
			else
			{
				LAN.SetTxInt32(Data);
			}
		
		}
		
		public bool SendCommand(UInt32 RxLength)
		{
			if (_portName == "USB")
			{
				return USB.SendCommand(RxLength);
			}
			else
			{
				return LAN.SendCommand(RxLength);
			}
		}
		
		public CPort()
		{
		}
    }
}
