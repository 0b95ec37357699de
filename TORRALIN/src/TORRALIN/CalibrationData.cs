using System.Windows.Forms;
using System.IO.Ports;

namespace TORRALIN
{
    /// <summary>
    /// Only the cell calibration is exposed, through C; the other fields have no accessor here.
    /// </summary>
    class CalibrationData
    {
        //ESE-3127
        //ESE-2276 - clean comparing to UXTM_PC repo: bunch of useless functions are removed.
        //ESE-2276 - clean comparing to UXTM_PC repo: uselesss fields are removed.
        private SCalibration Cell;
        private SCalibration Intercell;
        private SCalibration StringCurrent;
        private SCalibration FloatCurrent;
        private SCalibration TestCurrent;
        public SCalibration C { get { return Cell; } }
    }
}
