/*
 * Holds five calibration records; only the cell record is readable, through C.
 */
using System.Windows.Forms;
using System.IO.Ports;

namespace TORRALIN
{
    class CalibrationData
    {
        private SCalibration Cell;
        private SCalibration Intercell;
        private SCalibration StringCurrent;
        private SCalibration FloatCurrent;
        private SCalibration TestCurrent;
        public SCalibration C { get { return Cell; } }
    }
}
