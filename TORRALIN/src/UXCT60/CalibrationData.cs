/*
 * Creates five SCalibration records at construction but exposes only Cell, through C.
 */
namespace UXCT60
{
    class CalibrationData
    {
        private SCalibration Cell = new SCalibration();
        private SCalibration Intercell = new SCalibration();
        private SCalibration StringCurrent = new SCalibration();
        private SCalibration FloatCurrent = new SCalibration();
        private SCalibration TestCurrent = new SCalibration();
        public SCalibration C { get { return Cell; } }

        public CalibrationData()
        {
        }
    }
}
