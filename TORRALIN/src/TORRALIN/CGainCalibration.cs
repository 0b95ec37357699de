/*
 * Keeps a gain and an offset float for each of nine gain settings, indexed 0 to 8, and moves them
 * to and from a monitor through a CPort. loadMonitor fills both arrays from one reply, and
 * setMonitor sends them back in the same interleaved order. Each float travels as four bytes, most
 * significant first. GetGainCalibrationRawCounts is a separate query that returns one 32-bit count
 * for a given gain.
 */
using System;
using System.Text;

namespace TORRALIN
{
    public class CGainCalibration
    {
        private UInt32 _GainRawCounts1;
        private UInt32 _GainRawCounts2;

        private float[] _Gain = new float[9];
        private float[] _Offset = new float[9];

        private byte[] _GainKBytes = new byte[4];

        public CGainCalibration()
        {
            byte i;

            for (i = 0; i < 9; i++)
            {
                _Gain[i] = 0;
                _Offset[i] = 0;
            }

            _GainRawCounts1 = 1;
            _GainRawCounts2 = 0;
        }

        public UInt32 GainRawCounts1
        {
            get { return _GainRawCounts1; }
            set { _GainRawCounts1 = value; }
        }
        public UInt32 GainRawCounts2
        {
            get { return _GainRawCounts2; }
            set { _GainRawCounts2 = value; }
        }

        public void SetGainCalConstant(byte Gain, float Value)
        {
            // Indexes 9 and above are ignored by the setters, and the getters return 0 for them,
            // so a bad index never throws.
            if (Gain < 9)
            {
                _Gain[Gain] = Value;
                
            }
        }
        public float GetGainConstant(byte Gain)
        {
            if (Gain < 9)
            {
                return _Gain[Gain];
            }

            return 0;
        }

        public void SetGainOffset(byte Gain, float Value)
        {
            if (Gain < 9)
            {
                _Offset[Gain] = Value;
            }
        }
        public float GetGainOffset(byte Gain)
        {
            if (Gain < 9)
            {
                return _Offset[Gain];
            }

            return 0;
        }

        public bool loadMonitor(CPort port)
        {
            bool b = false;
            byte i;
            byte[] tsfloat = new byte[4];
            
            port.ResetTx();
            port.SetTxByte(0x19);
            b = port.SendCommand(0x4F);

            if (b == true)
            {

                // Reads 9 pairs of 4-byte floats, 72 bytes in all, with each gain before its
                // offset. Bytes arrive most significant first and are stored from tsfloat[3] down,
                // which BitConverter.ToSingle decodes correctly on a little-endian host.
                for (i = 0; i < 9; i++)
                {
                    tsfloat[3] = port.GetRxByte();
                    tsfloat[2] = port.GetRxByte();
                    tsfloat[1] = port.GetRxByte();
                    tsfloat[0] = port.GetRxByte();
                    _Gain[i] = BitConverter.ToSingle(tsfloat, 0);
                    tsfloat[3] = port.GetRxByte();
                    tsfloat[2] = port.GetRxByte();
                    tsfloat[1] = port.GetRxByte();
                    tsfloat[0] = port.GetRxByte();
                    _Offset[i] = BitConverter.ToSingle(tsfloat, 0);            
                }
            }
            else
            {

                // On failure every gain becomes -1 and every offset 0, replacing any earlier
                // values.
                for (i = 0; i < 9; i++)
                {
                    _Gain[i] = -1;
                    _Offset[i] = 0;
                }
            }
            return b;
        }
        public bool setMonitor(CPort port)
        {
            byte i;
            byte[] tsfloat = new byte[4];   

            port.ResetTx();
            port.SetTxByte(0x1A);
            for (i = 0; i < 9; i++)
            {
                
                // GetBytes yields little-endian bytes on a little-endian host. Sending index 3
                // first therefore puts the most significant byte first, the layout loadMonitor
                // reads.
                tsfloat = BitConverter.GetBytes(_Gain[i]);
                port.SetTxByte(tsfloat[3]);
                port.SetTxByte(tsfloat[2]);
                port.SetTxByte(tsfloat[1]);
                port.SetTxByte(tsfloat[0]);
                tsfloat = BitConverter.GetBytes(_Offset[i]);
                port.SetTxByte(tsfloat[3]);
                port.SetTxByte(tsfloat[2]);
                port.SetTxByte(tsfloat[1]);
                port.SetTxByte(tsfloat[0]);
                
            }
            return port.SendCommand(0);
        }
        public UInt32 GetGainCalibrationRawCounts(byte Gain, CPort port)
        {
            bool b = false;
            UInt32 temp;

            port.ResetTx();
            port.SetTxByte(0x1B);
            // The gain index follows command 0x1B. A failed exchange returns 0, which a caller
            // cannot tell apart from a real count of 0.
            port.SetTxByte(Gain);
            b = port.SendCommand(11);

            if (b == true)
            {
                temp = port.GetRxInt32();
            }
            else
                temp = 0;

            return temp;

        }
    }
}
