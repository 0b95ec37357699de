/*
 * Fetches one load test for a given load and cell from the monitor and computes summary statistics
 * over it. The reply holds the three sample arrays back to back: test current first, then loaded,
 * then unloaded, each with 1024 u16 values. CDataAnalysis reduces each array to its min, max,
 * average, rms and standard deviation.
 */
using System;

namespace TORRALIN
{
    /// <summary>
    /// One load test: 1024 samples each of test current, loaded and unloaded cell voltage (counts),
    /// with their min, max, average, rms and standard deviation.
    /// </summary>
    class CLoadTest
    {
        private UInt16[] _TestI = new UInt16[1024];
        private UInt16[] _Loaded = new UInt16[1024];
        private UInt16[] _Unloaded = new UInt16[1024];
        public UInt16 minTestI, maxTestI, avgTestI, minLoaded, maxLoaded, avgLoaded, minUnloaded, maxUnloaded, avgUnloaded;
        public double rmsTesI, stdTestI, rmsLoaded, stdLoaded, rmsUnloaded, stdUnloaded;

        /// <summary>
        /// The getters widen the stored counts to double; an index of 1024 or more throws.
        /// </summary>
        public double getTestI(ushort i) { return _TestI[i]; }
        public double getLoaded(ushort i) { return _Loaded[i]; }
        public double getUnloaded(ushort i) { return _Unloaded[i]; }

        public bool loadMonitor(CPort port, byte load, byte cell)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.GET_LOAD_TEST);
            port.SetTxByte(load);
            port.SetTxByte(cell);
            bool b = port.SendCommand(6151);
            // The arrays and statistics change only on a successful send; after a failure they
            // keep the previous test.
            if (b)
            {
                foreach (UInt16[] t in new UInt16[][] { _TestI, _Loaded, _Unloaded })
                    for (int i = 0; i < 1024; i++)
                        t[i] = port.GetRxUInt16();
                CDataAnalysis d = new CDataAnalysis();
                minTestI = d.min(_TestI); maxTestI = d.max(_TestI); avgTestI = d.avg(_TestI); rmsTesI = d.rms(_TestI); stdTestI = d.std(_TestI);
                minLoaded = d.min(_Loaded); maxLoaded = d.max(_Loaded); avgLoaded = d.avg(_Loaded); rmsLoaded = d.rms(_Loaded); stdLoaded = d.std(_Loaded);
                minUnloaded = d.min(_Unloaded); maxUnloaded = d.max(_Unloaded); avgUnloaded = d.avg(_Unloaded); rmsUnloaded = d.rms(_Unloaded); stdUnloaded = d.std(_Unloaded);
            }
            return b;
        }
    }
}
