/*
 * Holds one set of monitor alarm limits. These are float and uint values, eight intertier entries,
 * and six 16-bit words: high and low config, latch and contact. In each word an item owns one bit.
 * The many bool properties are views onto those words: each getter tests one mask, and each setter
 * ORs the mask in or ANDs with its complement. So a setter changes only its own bit and leaves
 * every other bit as it was, including bits that have no named property. The raw words are also
 * exposed whole, so a caller can assign or read a word in one step and then read or edit single
 * bits through the named properties. The four virtual methods take a CPort, but here they only
 * return true.
 */
using System;
using System.Windows.Forms;

namespace TORRALIN {
    public class CBaseThreshold {
        /// <summary>
        /// Only the constructor and the dataReady setter write this flag. clearConfigAndLatch
        /// leaves it alone.
        /// </summary>
        private bool _dataReady;
        /// <summary>
        /// Each limit has a matching public property with no range check, so any value of the
        /// field's type is stored as given, including zero or a negative float.
        /// </summary>
        private float _HighCell;
        private float _LowCell;
        private uint _HighResistance;
        private uint _LowResistance;
        private float _HighTemperature;
        private float _LowTemperature;
        private uint _HighIntercell;
        private uint _LowIntercell;
        private float _HighAmbient;
        private float _LowAmbient;
        private float _HighOv;
        private float _LowOv;
        private float _HighString;
        private float _HighRipple;
        private float _HighFloat;
        private float _LowFloat;
        private float _HighCell2Ambient;
        private float _DischargeTrigger;
        private float _highTRCell2Ambient;
        private float _highTRFloatCurrent;
        private float _groundFault;
        private uint _chargerCablePositive;
        private uint _chargerCableNegtive;
        private uint _positiveGroundFault;
        private uint _negativeGroundFault;
        /// <summary>
        /// These six ushort words carry one bit per item, and a bit position stands for the same
        /// item in every word. For example, 0x0010 is the temperature bit in highConfig, highLatch
        /// and highContact, and also in lowConfig, lowLatch and lowContact.
        /// </summary>
        private ushort _highConfig;
        private ushort _highLatch;
        private ushort _lowConfig;
        private ushort _lowLatch;
        private ushort _highContact;
        private ushort _lowContact;
        /// <summary>
        /// The array is fixed at eight entries. The intertier accessors guard its upper end with i
        /// &lt; 8, so an index of 8 or more never reaches the array.
        /// </summary>
        private SIntertier[] _intertier = new SIntertier[8];

        /// <summary>
        /// Starts with every limit and every bit word at zero, so every enable, latch and contact
        /// property reads false until something is assigned. The field initializer has already
        /// allocated the array when this body runs, which lets the loop write into its elements
        /// directly.
        /// </summary>
        public CBaseThreshold() {
            _dataReady = false;
            _HighCell = 0;
            _LowCell = 0;
            _HighResistance = 0;
            _LowResistance = 0;
            _HighTemperature = 0;
            _LowTemperature = 0;
            _HighIntercell = 0;
            _LowIntercell = 0;
            _HighAmbient = 0;
            _LowAmbient = 0;
            _HighOv = 0;
            _LowOv = 0;
            _HighString = 0;
            _HighRipple = 0;
            _HighFloat = 0;
            _LowFloat = 0;
            _HighCell2Ambient = 0;
            _DischargeTrigger = 0;
            // Each intertier entry starts with String and Cell at 255 and High at 0.
            // getIntertierSetup returns these entries unchanged for indexes 0 to 7 until a setter
            // replaces them.
            for (int n = 0; n < 8; n++) {
                _intertier[n].String = 255;
                _intertier[n].Cell = 255;
                _intertier[n].High = 0;
            }
            // The remaining limits also start at 0. The six bit words zeroed after them are the
            // same ones clearConfigAndLatch resets later.
            _highTRCell2Ambient = 0;
            _highTRFloatCurrent = 0;
            _groundFault = 0;
            _chargerCableNegtive = 0;
            _chargerCablePositive = 0;
            _positiveGroundFault = 0;
            _negativeGroundFault = 0;
            _highConfig = 0;
            _highLatch = 0;
            _lowConfig = 0;
            _lowLatch = 0;
            _highContact = 0;
            _lowContact = 0;
        }
        #region clear
        /// <summary>
        /// Resets only the six bit words to 0, which turns off every enable, latch and contact
        /// property at once. The numeric limits, the intertier entries and dataReady keep their
        /// values. For example, if highConfig is 0x1801 beforehand, enableHighCell,
        /// enableHighAmbient and enableIntertier were true and all read false afterwards.
        /// </summary>
        public void clearConfigAndLatch() {
            _highConfig = 0;
            _highLatch = 0;
            _lowConfig = 0;
            _lowLatch = 0;
            _highContact = 0;
            _lowContact = 0;
        }
        #endregion
        #region property common to TORRALIN and BMIM
        /// <summary>
        /// A plain flag with no side effect. Setting it does not load, clear or check any other
        /// field.
        /// </summary>
        public bool dataReady {
            get { return _dataReady; }
            set { _dataReady = value; }
        }

        /// <summary>
        /// Limits from here down are stored and returned unchanged. No getter or setter compares a
        /// limit with another limit or with the bit words, so a low value above its high value is
        /// accepted.
        /// </summary>
        public float HighCell {
            get { return _HighCell; }
            set { _HighCell = value; }
        }

        public float LowCell {
            get { return _LowCell; }
            set { _LowCell = value; }
        }

        /// <summary>
        /// The resistance and intercell limits are uint, so they cannot hold negative values,
        /// unlike the float cell, temperature and ambient limits.
        /// </summary>
        public uint HighResistance {
            get { return _HighResistance; }
            set { _HighResistance = value; }
        }

        public uint LowResistance {
            get { return _LowResistance; }
            set { _LowResistance = value; }
        }

        public float HighTemperature {
            get { return _HighTemperature; }
            set { _HighTemperature = value; }
        }

        public float LowTemperature {
            get { return _LowTemperature; }
            set { _LowTemperature = value; }
        }

        public uint HighIntercell {
            get { return _HighIntercell; }
            set { _HighIntercell = value; }
        }

        public uint LowIntercell {
            get { return _LowIntercell; }
            set { _LowIntercell = value; }
        }

        public float HighAmbient {
            get { return _HighAmbient; }
            set { _HighAmbient = value; }
        }

        public float LowAmbient {
            get { return _LowAmbient; }
            set { _LowAmbient = value; }
        }

        public float HighOv {
            get { return _HighOv; }
            set { _HighOv = value; }
        }

        public float LowOv {
            get { return _LowOv; }
            set { _LowOv = value; }
        }

        public float HighString {
            get { return _HighString; }
            set { _HighString = value; }
        }

        public float HighRipple {
            get { return _HighRipple; }
            set { _HighRipple = value; }
        }

        public float HighFloat {
            get { return _HighFloat; }
            set { _HighFloat = value; }
        }

        public float LowFloat {
            get { return _LowFloat; }
            set { _LowFloat = value; }
        }

        public float HighCell2Ambient {
            get { return _HighCell2Ambient; }
            set { _HighCell2Ambient = value; }
        }

        public float DischargeTrigger {
            get { return _DischargeTrigger; }
            set { _DischargeTrigger = value; }
        }

        /// <summary>
        /// Returns the High field of entry i, or 0 when i is 8 or more. Only the upper bound is
        /// tested, so callers must pass an index from 0 upward. A result of 0 cannot tell an
        /// out-of-range index from a stored High of 0.
        /// </summary>
        public ushort getIntertierHigh(int i) {
            if (i < 8) {
                return _intertier[i].High;
            } else {
                return 0;
            }
        }
        /// <summary>
        /// Writes only the High field of entry i and leaves String and Cell as they are. An index
        /// of 8 or more is ignored, with no error and no return value to show it.
        /// </summary>
        public void setIntertierHigh(int i, ushort v) {
            if (i < 8) {
                _intertier[i].High = v;
            }
        }
        /// <summary>
        /// Returns the whole entry i. For an index of 8 or more it returns the freshly constructed
        /// value instead of any stored entry, so the result does not reflect what the constructor
        /// or setIntertierSetup wrote.
        /// </summary>
        public SIntertier getIntertierSetup(int i) {
            // Starting from a new SIntertier gives the method something to return when the index
            // test fails.
            SIntertier v = new SIntertier();
            if (i < 8) {
                v = _intertier[i];
            }
            return v;
        }

        /// <summary>
        /// Replaces entry i whole, String, Cell and High together, unlike setIntertierHigh, which
        /// touches only High. An index of 8 or more is ignored.
        /// </summary>
        public void setIntertierSetup(int i, SIntertier v) {
            if (i < 8) {
                _intertier[i] = v;
            }
        }

        /// <summary>
        /// Like the limits above, these are stored without checks, and clearConfigAndLatch does not
        /// reset them.
        /// </summary>
        public float highTRCell2Ambient {
            get { return _highTRCell2Ambient; }
            set { _highTRCell2Ambient = value; }
        }

        public float highTRFloatCurrent {
            get { return _highTRFloatCurrent; }
            set { _highTRFloatCurrent = value; }
        }

        public float groundFault {
            get { return _groundFault; }
            set { _groundFault = value; }
        }

        /// <summary>
        /// The chargerCable and ground-fault-named values are uint. Only the constructor or their
        /// own setters change them; clearConfigAndLatch does not.
        /// </summary>
        public uint chargerCablePositive {
            get { return _chargerCablePositive; }
            set { _chargerCablePositive = value; }
        }

        public uint chargerCableNegtive {
            get { return _chargerCableNegtive; }
            set { _chargerCableNegtive = value; }
        }

        public uint positiveGroundFault {
            get { return _positiveGroundFault; }
            set { _positiveGroundFault = value; }
        }

        public uint negativeGroundFault {
            get { return _negativeGroundFault; }
            set { _negativeGroundFault = value; }
        }

        /// <summary>
        /// Exposes the whole high config word. Assigning it overwrites every bit at once, including
        /// all bits read by the enableHigh properties. For example, highConfig = 0x0005 makes
        /// enableHighCell and enableHighFloat true and every other high enable property false.
        /// </summary>
        public ushort highConfig {
            get { return _highConfig; }
            set { _highConfig = value; }
        }

        /// <summary>
        /// The whole high latch word, with the same bit layout as highConfig. So highLatch = 0x0100
        /// makes latchChargerCable true and every other latch property of this word false.
        /// </summary>
        public ushort highLatch {
            get { return _highLatch; }
            set { _highLatch = value; }
        }

        /// <summary>
        /// The whole low config word. Its named bits are 0x0001, 0x0002, 0x0004, 0x0010, 0x0020,
        /// 0x0400 and 0x0800. Any other bit written here is kept, but no property in this class
        /// reads it.
        /// </summary>
        public ushort lowConfig {
            get { return _lowConfig; }
            set { _lowConfig = value; }
        }

        /// <summary>
        /// The whole low latch word, laid out like lowConfig.
        /// </summary>
        public ushort lowLatch {
            get { return _lowLatch; }
            set { _lowLatch = value; }
        }

        /// <summary>
        /// The whole high contact word, laid out like highConfig. Each Contact property tests the
        /// same mask as the matching enable property.
        /// </summary>
        public ushort highContact {
            get { return _highContact; }
            set { _highContact = value; }
        }

        /// <summary>
        /// The whole low contact word, laid out like lowConfig.
        /// </summary>
        public ushort lowContact {
            get { return _lowContact; }
            set { _lowContact = value; }
        }
        #endregion

        #region individual config and latch
        /// <summary>
        /// The getter tests bit 0x0001 of highConfig. The setter ORs the bit in for true and ANDs
        /// with 0xfffe, the 16-bit complement of 0x0001, for false, so no other bit moves. Example:
        /// highConfig is 0x0003 and this is set false, giving 0x0003 &amp; 0xfffe = 0x0002, so
        /// enableHighOv still reads true.
        /// </summary>
        public bool enableHighCell {
            get {
                if ((_highConfig & 0x0001) == 0x0001) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x0001;
                } else {
                    // 0xfffe keeps every bit except 0x0001. Every clearing setter in this class
                    // follows the same pattern: AND with its own mask's complement within 16 bits.
                    _highConfig &= 0xfffe;
                }
            }
        }

        /// <summary>
        /// Bit 0x0002. Setting it true on highConfig 0x0001 gives 0x0003. Setting it true again
        /// changes nothing, because OR with a bit that is already set leaves the word as it is.
        /// </summary>
        public bool enableHighOv {
            get {
                if ((_highConfig & 0x0002) == 0x0002) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x0002;
                } else {
                    _highConfig &= 0xfffd;
                }
            }
        }

        public bool enableHighFloat {
            get {
                if ((_highConfig & 0x0004) == 0x0004) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x0004;
                } else {
                    _highConfig &= 0xfffb;
                }
            }
        }

        /// <summary>
        /// Bit 0x0008. No low ripple property exists, so bit 0x0008 of lowConfig has no reader
        /// here.
        /// </summary>
        public bool enableHighRipple {
            get {
                if ((_highConfig & 0x0008) == 0x0008) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x0008;
                } else {
                    _highConfig &= 0xfff7;
                }
            }
        }

        /// <summary>
        /// Bit 0x0010, the same position lowConfig uses for enableLowTemperature.
        /// </summary>
        public bool enableHighTemperature {
            get {
                if ((_highConfig & 0x0010) == 0x0010) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x0010;
                } else {
                    _highConfig &= 0xffef;
                }
            }
        }

        public bool enableHighResistance {
            get {
                if ((_highConfig & 0x0020) == 0x0020) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x0020;
                } else {
                    _highConfig &= 0xffdf;
                }
            }
        }

        public bool enableHighIntercell {
            get {
                if ((_highConfig & 0x0040) == 0x0040) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x0040;
                } else {
                    _highConfig &= 0xffbf;
                }
            }
        }

        public bool enableHighString {
            get {
                if ((_highConfig & 0x0080) == 0x0080) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x0080;
                } else {
                    _highConfig &= 0xff7f;
                }
            }
        }

        /// <summary>
        /// Bit 0x0100 ends the run of consecutive bits. 0x0200 and 0x0400 have no property in this
        /// word, and the next named bit is 0x0800.
        /// </summary>
        public bool enableChargerCable {
            get {
                if ((_highConfig & 0x0100) == 0x0100) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x0100;
                } else {
                    _highConfig &= 0xfeff;
                }
            }
        }

        /// <summary>
        /// Bit 0x0800, the same position enableLowAmbient uses in lowConfig.
        /// </summary>
        public bool enableHighAmbient {
            get {
                if ((_highConfig & 0x0800) == 0x0800) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x0800;
                } else {
                    _highConfig &= 0xf7ff;
                }
            }
        }

        public bool enableIntertier {
            get {
                if ((_highConfig & 0x1000) == 0x1000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x1000;
                } else {
                    _highConfig &= 0xefff;
                }
            }
        }

        public bool enableCell2Ambient {
            get {
                if ((_highConfig & 0x2000) == 0x2000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x2000;
                } else {
                    _highConfig &= 0xdfff;
                }
            }
        }

        /// <summary>
        /// Bit 0x4000 of highConfig; clearing ANDs with 0xbfff.
        /// </summary>
        public bool enableTRCell2Ambient {
            get {
                if ((_highConfig & 0x4000) == 0x4000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x4000;
                } else {
                    _highConfig &= 0xbfff;
                }
            }
        }

        /// <summary>
        /// Bit 0x8000 is the top bit of the ushort. Clearing uses 0x7fff, which keeps bits 0x0001
        /// to 0x4000, so highConfig 0xffff set false becomes 0x7fff.
        /// </summary>
        public bool enableTRFloat {
            get {
                if ((_highConfig & 0x8000) == 0x8000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highConfig |= 0x8000;
                } else {
                    _highConfig &= 0x7fff;
                }
            }
        }

        /// <summary>
        /// The latch properties use the same masks as the enable properties but act on highLatch.
        /// So the latch and enable bits for one item are separate: turning a latch on does not turn
        /// the matching enable on, and the reverse holds too.
        /// </summary>
        public bool latchHighCell {
            get {
                if ((_highLatch & 0x0001) == 0x0001) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x0001;
                } else {
                    _highLatch &= 0xfffe;
                }
            }
        }

        public bool latchHighOv {
            get {
                if ((_highLatch & 0x0002) == 0x0002) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x0002;
                } else {
                    _highLatch &= 0xfffd;
                }
            }
        }

        public bool latchHighFloat {
            get {
                if ((_highLatch & 0x0004) == 0x0004) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x0004;
                } else {
                    _highLatch &= 0xfffb;
                }
            }
        }

        /// <summary>
        /// Bit 0x0008 of highLatch. lowLatch has no property on this bit.
        /// </summary>
        public bool latchHighRipple {
            get {
                if ((_highLatch & 0x0008) == 0x0008) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x0008;
                } else {
                    _highLatch &= 0xfff7;
                }
            }
        }

        public bool latchHighTemperature {
            get {
                if ((_highLatch & 0x0010) == 0x0010) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x0010;
                } else {
                    _highLatch &= 0xffef;
                }
            }
        }

        public bool latchHighResistance {
            get {
                if ((_highLatch & 0x0020) == 0x0020) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x0020;
                } else {
                    _highLatch &= 0xffdf;
                }
            }
        }

        public bool latchHighIntercell {
            get {
                if ((_highLatch & 0x0040) == 0x0040) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x0040;
                } else {
                    _highLatch &= 0xffbf;
                }
            }
        }

        public bool latchHighString {
            get {
                if ((_highLatch & 0x0080) == 0x0080) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x0080;
                } else {
                    _highLatch &= 0xff7f;
                }
            }
        }

        public bool latchChargerCable {
            get {
                if ((_highLatch & 0x0100) == 0x0100) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x0100;
                } else {
                    _highLatch &= 0xfeff;
                }
            }
        }

        /// <summary>
        /// Bit 0x0800. As in highConfig, 0x0200 and 0x0400 are skipped.
        /// </summary>
        public bool latchHighAmbient {
            get {
                if ((_highLatch & 0x0800) == 0x0800) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x0800;
                } else {
                    _highLatch &= 0xf7ff;
                }
            }
        }

        public bool latchIntertier {
            get {
                if ((_highLatch & 0x1000) == 0x1000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x1000;
                } else {
                    _highLatch &= 0xefff;
                }
            }
        }

        public bool latchCell2Ambient {
            get {
                if ((_highLatch & 0x2000) == 0x2000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x2000;
                } else {
                    _highLatch &= 0xdfff;
                }
            }
        }

        public bool latchTRCell2Ambient {
            get {
                if ((_highLatch & 0x4000) == 0x4000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x4000;
                } else {
                    _highLatch &= 0xbfff;
                }
            }
        }

        /// <summary>
        /// The top bit of highLatch. Clearing with 0x7fff leaves the lower fifteen bits as they
        /// were.
        /// </summary>
        public bool latchTRFloat {
            get {
                if ((_highLatch & 0x8000) == 0x8000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highLatch |= 0x8000;
                } else {
                    _highLatch &= 0x7fff;
                }
            }
        }

        /// <summary>
        /// The low config properties reuse the high positions for Cell, Ov, Float, Temperature,
        /// Resistance and Ambient, but act on lowConfig. So enableLowCell and enableHighCell set
        /// and clear independently.
        /// </summary>
        public bool enableLowCell {
            get {
                if ((_lowConfig & 0x0001) == 0x0001) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowConfig |= 0x0001;
                } else {
                    _lowConfig &= 0xfffe;
                }
            }
        }

        public bool enableLowOv {
            get {
                if ((_lowConfig & 0x0002) == 0x0002) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowConfig |= 0x0002;
                } else {
                    _lowConfig &= 0xfffd;
                }
            }
        }

        public bool enableLowFloat {
            get {
                if ((_lowConfig & 0x0004) == 0x0004) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowConfig |= 0x0004;
                } else {
                    _lowConfig &= 0xfffb;
                }
            }
        }

        /// <summary>
        /// The masks jump from 0x0004 to 0x0010, because no property in this class reads bit 0x0008
        /// of lowConfig.
        /// </summary>
        public bool enableLowTemperature {
            get {
                if ((_lowConfig & 0x0010) == 0x0010) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowConfig |= 0x0010;
                } else {
                    _lowConfig &= 0xffef;
                }
            }
        }

        public bool enableLowResistance {
            get {
                if ((_lowConfig & 0x0020) == 0x0020) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowConfig |= 0x0020;
                } else {
                    _lowConfig &= 0xffdf;
                }
            }
        }

        public bool enableLowAmbient {
            get {
                if ((_lowConfig & 0x0800) == 0x0800) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowConfig |= 0x0800;
                } else {
                    _lowConfig &= 0xf7ff;
                }
            }
        }

        /// <summary>
        /// Bit 0x0400, a position no high config property uses. It is declared after the 0x0800
        /// ambient bit, so the order in the source does not follow bit order.
        /// </summary>
        public bool enableLowPNGroundFault {
            get {
                if ((_lowConfig & 0x0400) == 0x0400) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowConfig |= 0x0400;
                } else {
                    _lowConfig &= 0xfbff;
                }
            }
        }

        /// <summary>
        /// The low latch bits mirror lowConfig. For example, lowLatch 0x0C00, which is 0x0800 plus
        /// 0x0400, makes latchLowAmbient and latchLowPNGroundFault true and the other low latch
        /// properties false.
        /// </summary>
        public bool latchLowCell {
            get {
                if ((_lowLatch & 0x0001) == 0x0001) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowLatch |= 0x0001;
                } else {
                    _lowLatch &= 0xfffe;
                }
            }
        }

        public bool latchLowOv {
            get {
                if ((_lowLatch & 0x0002) == 0x0002) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowLatch |= 0x0002;
                } else {
                    _lowLatch &= 0xfffd;
                }
            }
        }
        public bool latchLowFloat {
            get {
                if ((_lowLatch & 0x0004) == 0x0004) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowLatch |= 0x0004;
                } else {
                    _lowLatch &= 0xfffb;
                }
            }
        }

        public bool latchLowTemperature {
            get {
                if ((_lowLatch & 0x0010) == 0x0010) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowLatch |= 0x0010;
                } else {
                    _lowLatch &= 0xffef;
                }
            }
        }

        public bool latchLowResistance {
            get {
                if ((_lowLatch & 0x0020) == 0x0020) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowLatch |= 0x0020;
                } else {
                    _lowLatch &= 0xffdf;
                }
            }
        }

        public bool latchLowAmbient {
            get {
                if ((_lowLatch & 0x0800) == 0x0800) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowLatch |= 0x0800;
                } else {
                    _lowLatch &= 0xf7ff;
                }
            }
        }

        /// <summary>
        /// Bit 0x0400 of lowLatch. Clearing ANDs with 0xfbff, so lowLatch 0x0C00 becomes 0x0800 and
        /// latchLowAmbient stays true.
        /// </summary>
        public bool latchLowPNGroundFault {
            get {
                if ((_lowLatch & 0x0400) == 0x0400) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowLatch |= 0x0400;
                } else {
                    _lowLatch &= 0xfbff;
                }
            }
        }

        /// <summary>
        /// The Contact properties follow the enable layout bit for bit but write highContact. So
        /// each item's enable, latch and contact bits are three separate flags, each set through
        /// its own property.
        /// </summary>
        public bool enableHighCellContact {
            get {
                if ((_highContact & 0x0001) == 0x0001) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x0001;
                } else {
                    _highContact &= 0xfffe;
                }
            }
        }

        public bool enableHighOvContact {
            get {
                if ((_highContact & 0x0002) == 0x0002) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x0002;
                } else {
                    _highContact &= 0xfffd;
                }
            }
        }

        public bool enableHighFloatContact {
            get {
                if ((_highContact & 0x0004) == 0x0004) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x0004;
                } else {
                    _highContact &= 0xfffb;
                }
            }
        }

        public bool enableHighRippleContact {
            get {
                if ((_highContact & 0x0008) == 0x0008) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x0008;
                } else {
                    _highContact &= 0xfff7;
                }
            }
        }

        public bool enableHighTemperatureContact {
            get {
                if ((_highContact & 0x0010) == 0x0010) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x0010;
                } else {
                    _highContact &= 0xffef;
                }
            }
        }

        public bool enableHighResistanceContact {
            get {
                if ((_highContact & 0x0020) == 0x0020) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x0020;
                } else {
                    _highContact &= 0xffdf;
                }
            }
        }

        public bool enableHighIntercellContact {
            get {
                if ((_highContact & 0x0040) == 0x0040) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x0040;
                } else {
                    _highContact &= 0xffbf;
                }
            }
        }

        public bool enableHighStringContact {
            get {
                if ((_highContact & 0x0080) == 0x0080) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x0080;
                } else {
                    _highContact &= 0xff7f;
                }
            }
        }

        /// <summary>
        /// Bit 0x0100 of highContact, matching enableChargerCable in highConfig.
        /// </summary>
        public bool enableChargerCableContact {
            get {
                if ((_highContact & 0x0100) == 0x0100) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x0100;
                } else {
                    _highContact &= 0xfeff;
                }
            }
        }

        /// <summary>
        /// Bit 0x0800. As in highConfig, 0x0200 and 0x0400 of highContact have no property.
        /// </summary>
        public bool enableHighAmbientContact {
            get {
                if ((_highContact & 0x0800) == 0x0800) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x0800;
                } else {
                    _highContact &= 0xf7ff;
                }
            }
        }

        public bool enableIntertierContact {
            get {
                if ((_highContact & 0x1000) == 0x1000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x1000;
                } else {
                    _highContact &= 0xefff;
                }
            }
        }

        public bool enableCell2AmbientContact {
            get {
                if ((_highContact & 0x2000) == 0x2000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x2000;
                } else {
                    _highContact &= 0xdfff;
                }
            }
        }

        public bool enableTRCell2AmbientContact {
            get {
                if ((_highContact & 0x4000) == 0x4000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x4000;
                } else {
                    _highContact &= 0xbfff;
                }
            }
        }

        /// <summary>
        /// The top bit of highContact, cleared by ANDing with 0x7fff.
        /// </summary>
        public bool enableTRFloatContact {
            get {
                if ((_highContact & 0x8000) == 0x8000) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _highContact |= 0x8000;
                } else {
                    _highContact &= 0x7fff;
                }
            }
        }

        /// <summary>
        /// The low contact properties act on lowContact with the lowConfig layout.
        /// clearConfigAndLatch zeroes this word along with the other five.
        /// </summary>
        public bool enableLowCellContact {
            get {
                if ((_lowContact & 0x0001) == 0x0001) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowContact |= 0x0001;
                } else {
                    _lowContact &= 0xfffe;
                }
            }
        }

        public bool enableLowOvContact {
            get {
                if ((_lowContact & 0x0002) == 0x0002) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowContact |= 0x0002;
                } else {
                    _lowContact &= 0xfffd;
                }
            }
        }

        public bool enableLowFloatContact {
            get {
                if ((_lowContact & 0x0004) == 0x0004) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowContact |= 0x0004;
                } else {
                    _lowContact &= 0xfffb;
                }
            }
        }

        public bool enableLowTemperatureContact {
            get {
                if ((_lowContact & 0x0010) == 0x0010) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowContact |= 0x0010;
                } else {
                    _lowContact &= 0xffef;
                }
            }
        }

        public bool enableLowResistanceContact {
            get {
                if ((_lowContact & 0x0020) == 0x0020) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowContact |= 0x0020;
                } else {
                    _lowContact &= 0xffdf;
                }
            }
        }

        public bool enableLowAmbientContact {
            get {
                if ((_lowContact & 0x0800) == 0x0800) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowContact |= 0x0800;
                } else {
                    _lowContact &= 0xf7ff;
                }
            }
        }

        /// <summary>
        /// Bit 0x0400 of lowContact, the low-only position also used by enableLowPNGroundFault and
        /// latchLowPNGroundFault in their own words.
        /// </summary>
        public bool enableLowPNGroundFaultContact {
            get {
                if ((_lowContact & 0x0400) == 0x0400) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value) {
                    _lowContact |= 0x0400;
                } else {
                    _lowContact &= 0xfbff;
                }
            }
        }
        #endregion

        #region virtual functions
        /// <summary>
        /// The base versions of these four methods do no work and return true. A caller using a
        /// plain CBaseThreshold sees success while every field stays as it was. Here loadMonitor
        /// ignores both version and port.
        /// </summary>
        public virtual bool loadMonitor(uint version, CPort port) {
            return true;
        }
        /// <summary>
        /// Returns true without touching port or any field.
        /// </summary>
        public virtual bool setMonitor(CPort port) {
            return true;
        }
        /// <summary>
        /// Returns true, and the bit words and limits stay exactly as they are.
        /// </summary>
        public virtual bool setConfig2Monitor(CPort port) {
            return true;
        }
        /// <summary>
        /// Returns true without changing highConfig, lowConfig or the other words, so a caller
        /// reading them afterwards sees the values already held.
        /// </summary>
        public virtual bool getConfigFromMonitor(CPort port) {
            return true;
        }
        #endregion
    }
}
