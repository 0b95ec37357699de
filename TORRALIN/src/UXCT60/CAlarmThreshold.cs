/*
 * Holds one high/low threshold pair and two control bytes. In each control byte, bit 0 is the
 * enable flag and bit 1 is the latch flag. The boolean properties read or change a single bit and
 * leave the other bits alone. So the raw bytes and the four flags are two views of the same state,
 * and a later write through either view replaces what the other wrote.
 */
using System;

namespace UXCT60
{
    class CAlarmThreshold
    {
        /// <summary>
        /// Bits above bit 1 are kept as given, because the flag setters only touch bits 0 and 1.
        /// </summary>
        private byte _highEnableAndLatch;
        private UInt16 _High;
        private byte _lowEnableAndLatch;
        private UInt16 _Low;


        /// <summary>
        /// The defaults are the extreme 16-bit values, High 0xFFFF and Low 0. Both control bytes
        /// start at zero, so all four flags read false.
        /// </summary>
        public CAlarmThreshold()
        {
            _highEnableAndLatch = 0;
            _lowEnableAndLatch = 0;
            _High = 0xFFFF;
            _Low = 0;
        }


        /// <summary>
        /// Assigning the raw byte replaces every bit at once, including flags set earlier through
        /// the boolean properties.
        /// </summary>
        public byte highEnableAndLatch
        {
            get
            {
                return _highEnableAndLatch;
            }
            set
            {
                _highEnableAndLatch = value;
            }
        }
        public byte lowEnableAndLatch
        {
            get
            {
                return _lowEnableAndLatch;
            }
            set
            {
                _lowEnableAndLatch = value;
            }
        }


        /// <summary>
        /// Tests bit 0 only. For example, 0x03 reads true and 0x02 reads false.
        /// </summary>
        public bool highAlarmEnable
        {
            get
            {
                if ((_highEnableAndLatch & 0x01) == 0x01)
                    return true;
                else
                    return false;
            }
            set 
            {
                if (value != false)
                {
                    _highEnableAndLatch |= 0x01;
                }
                else
                {
                    // The mask 0xFE clears bit 0 only, so 0x03 becomes 0x02 and the latch flag
                    // stays set.
                    _highEnableAndLatch &= 0xFE;
                }
                

            }
        }
        /// <summary>
        /// Same pattern on bit 1 of the high control byte.
        /// </summary>
        public bool highAlarmLatch
        {
            get
            {
                if ((_highEnableAndLatch & 0x02) == 0x02)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != false)
                {
                    _highEnableAndLatch |= 0x02;
                }
                else
                {
                    // The mask 0xFD clears bit 1 only, so 0x03 becomes 0x01 and the enable flag
                    // stays set.
                    _highEnableAndLatch &= 0xFD;
                }
            }
        }
        /// <summary>
        /// The low control byte uses the same bit layout as the high one.
        /// </summary>
        public bool lowAlarmEnable
        {
            get
            {
                if ((_lowEnableAndLatch & 0x01) == 0x01)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != false)
                {
                    _lowEnableAndLatch |= 0x01;
                }
                else
                {
                    _lowEnableAndLatch &= 0xFE;
                }
            }
        }
        public bool lowAlarmLatch
        {
            get
            {
                if ((_lowEnableAndLatch & 0x02) == 0x02)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != false)
                {
                    _lowEnableAndLatch |= 0x02;
                }
                else
                {
                    _lowEnableAndLatch &= 0xFD;
                }
            }
        }


        /// <summary>
        /// High and Low are plain storage; nothing keeps Low at or below High.
        /// </summary>
        public UInt16 High
        {
            get
            {
                return _High;
            }
            set
            {
                _High = value;
            }

        }
        public UInt16 Low
        {
            get
            {
                return _Low;
            }
            set
            {
                _Low = value;
            }
            

        }

    }


}
