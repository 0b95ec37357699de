/*
 * Holds five calibration records for cell, intercell, string, float and test current; only the
 * cell record is readable, through C.
 */
namespace INTEGRATED
{
    class CalibrationData
    {
        private SCalibration Cell;
        private SCalibration Intercell;
        private SCalibration StringCurrent;
        private SCalibration FloatCurrent;
        private SCalibration TestCurrent;

        public SCalibration C
        {
            get
            {
                return (Cell);
            }
        }
    }
}
