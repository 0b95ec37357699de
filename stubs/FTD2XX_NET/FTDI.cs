// Stand-in for the FTDI D2XX .NET driver (FTD2XX_NET): no USB device here, so the "device" is reached
// over a loopback TCP connection to the device stand-in named by environment variable FTDI_STANDIN ("host:port").
using System;
using System.Net.Sockets;
using System.Text;

namespace FTD2XX_NET
{
	public class FTDI
	{
		/// <summary>
		/// Fewer statuses than the driver's enum, with other numbers: there FT_INVALID_HANDLE is 1,
		/// so FT_DEVICE_NOT_FOUND is 2.
		/// </summary>
		public enum FT_STATUS { FT_OK, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED, FT_IO_ERROR }
		public class FT_DATA_BITS { public const byte FT_BITS_8 = 8; }
		public class FT_STOP_BITS { public const byte FT_STOP_BITS_1 = 0; }
		public class FT_PARITY { public const byte FT_PARITY_NONE = 0; }
		public class FT_FLOW_CONTROL { public const ushort FT_FLOW_NONE = 0; }
		public class FT_PURGE { public const byte FT_PURGE_RX = 1; }

		TcpClient client;
		uint readTimeout;

		public FT_STATUS OpenByDescription(string description)
		{
			Close();
			string address = Environment.GetEnvironmentVariable("FTDI_STANDIN");
			if (string.IsNullOrEmpty(address) || address.IndexOf(':') < 0)
				return FT_STATUS.FT_DEVICE_NOT_FOUND;
			TcpClient c = new TcpClient();
			try
			{
				int colon = address.LastIndexOf(':');
				c.Connect(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
				NetworkStream s = c.GetStream();
				byte[] line = Encoding.ASCII.GetBytes(description + "\n");
				s.Write(line, 0, line.Length);
				s.ReadTimeout = 3000;
				StringBuilder answer = new StringBuilder();
				int b;
				while ((b = s.ReadByte()) >= 0 && b != '\n')
					answer.Append((char)b);
				if (b == '\n' && answer.ToString().Trim() == "OK")
				{
					client = c;
					return FT_STATUS.FT_OK;
				}
			}
			catch (Exception) { }
			c.Close();
			return FT_STATUS.FT_DEVICE_NOT_FOUND;
		}

		public FT_STATUS Close()
		{
			if (client == null) return FT_STATUS.FT_DEVICE_NOT_OPENED;
			client.Close();
			client = null;
			return FT_STATUS.FT_OK;
		}

		FT_STATUS Opened() { return client != null ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED; }

		/// <summary>
		/// Arguments are ignored and only the open state is reported, whereas the driver applies
		/// these settings to the device.
		/// </summary>
		public FT_STATUS SetBaudRate(uint baudRate) { return Opened(); }
		public FT_STATUS SetDataCharacteristics(byte dataBits, byte stopBits, byte parity) { return Opened(); }
		public FT_STATUS SetFlowControl(ushort flowControl, byte xon, byte xoff) { return Opened(); }
		public FT_STATUS SetLatency(byte latency) { return Opened(); }

		public FT_STATUS SetTimeouts(uint readTimeoutMs, uint writeTimeoutMs)
		{
			readTimeout = readTimeoutMs;
			return Opened();
		}

		public FT_STATUS Purge(uint purgeMask)
		{
			if (client == null) return FT_STATUS.FT_DEVICE_NOT_OPENED;
			try
			{
				Socket s = client.Client;
				if ((purgeMask & FT_PURGE.FT_PURGE_RX) != 0)
					while (s.Available > 0)
						s.Receive(new byte[s.Available]);
			}
			catch (Exception) { return FT_STATUS.FT_IO_ERROR; }
			return FT_STATUS.FT_OK;
		}

		public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
		{
			numBytesWritten = 0;
			if (client == null) return FT_STATUS.FT_DEVICE_NOT_OPENED;
			try
			{
				client.GetStream().Write(dataBuffer, 0, numBytesToWrite);
			}
			catch (Exception) { return FT_STATUS.FT_IO_ERROR; }
			numBytesWritten = (uint)numBytesToWrite;
			return FT_STATUS.FT_OK;
		}

		// Returns what arrives within the read timeout (at most numBytesToRead bytes), 0 bytes if nothing.
		public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
		{
			numBytesRead = 0;
			if (client == null) return FT_STATUS.FT_DEVICE_NOT_OPENED;
			try
			{
				Socket s = client.Client;
				// Gives the first chunk to arrive, possibly short; the driver's Read waits for all
				// requested bytes or the timeout.
				if (numBytesToRead > 0 && s.Poll((int)readTimeout * 1000, SelectMode.SelectRead))
				{
					int n = s.Receive(dataBuffer, 0, (int)Math.Min(numBytesToRead, (uint)dataBuffer.Length), SocketFlags.None);
					if (n == 0) return FT_STATUS.FT_IO_ERROR;
					numBytesRead = (uint)n;
				}
			}
			catch (Exception) { return FT_STATUS.FT_IO_ERROR; }
			return FT_STATUS.FT_OK;
		}
	}
}
