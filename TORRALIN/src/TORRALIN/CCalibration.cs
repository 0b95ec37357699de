/*
 * Holds six gain and offset pairs read from the monitor. loadMonitor either fills them from the
 * reply or, when the command fails, sets every gain to -1 and every offset to 0, and the getters
 * return whatever is stored.
 */
using System;

namespace TORRALIN
{
    class CCalibration
    {
        private float[] _k = new float[6];
        private float[] _offset = new float[6];

        public CCalibration()
        {
            for (byte i = 0; i < 6; i++)
            {
                _k[i] = 0;
                _offset[i] = 0;
            }
        }

        public float GetK(int i)
        {
            // Indexes 6 and above read as 0 instead of throwing.
            if (i < 6)
                return _k[i];
            else
                return (float)0.0;
        }

        public float GetOffset(int i)
        {
            if (i < 6)
                return _offset[i];
            else
                return (float)0.0;
        }

        public bool loadMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte(1);
            bool bResult = port.SendCommand(55);
            if (bResult)
            {
                byte[] temp = new byte[4];
                for (int i = 0; i < 6; i++)
                {
                    // Each float arrives most significant byte first; filling temp from index 3
                    // down lets BitConverter, which uses host byte order, read it correctly on a
                    // little-endian machine.
                    temp[3] = port.GetRxByte();
                    temp[2] = port.GetRxByte();
                    temp[1] = port.GetRxByte();
                    temp[0] = port.GetRxByte();
                    _k[i] = BitConverter.ToSingle(temp, 0);
                    temp[3] = port.GetRxByte();
                    temp[2] = port.GetRxByte();
                    temp[1] = port.GetRxByte();
                    temp[0] = port.GetRxByte();
                    _offset[i] = BitConverter.ToSingle(temp, 0);
                }
            }
            else
            {
                for (int i = 0; i < 6; i++)
                {
                    // After a failed load every gain reads -1, unlike the constructor's zeros.
                    _k[i] = -1;
                    _offset[i] = 0;
                }
            }
            return bResult;
        }
    }
}
