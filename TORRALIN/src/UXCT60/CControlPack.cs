/*
 * Holds one enum of numeric codes in three groups: status flag bits, alarm parameter numbers and
 * alarm result numbers.
 */
using System;

namespace UXCT60
{
    /// <summary>
    /// Status flags, alarm parameter codes and alarm result codes shared with the ELSi firmware.
    /// </summary>
    class CControlPack
    {
        /// <summary>
        /// The groups share numbers: E_CRITICAL_ALARM and E_HIGH_ALARM_NORMAL_END are both 5, so
        /// E_SENSOR_NETWORK_ERROR through E_INVALID_CELL_COUNT (6 to 10) equal
        /// E_LOW_ALARM_NORMAL_END through E_LOW_ALARM_LATCH_RESET. Compare a value only within its
        /// group, since ToString on such a value can give either name.
        /// </summary>
        public enum cp
        {
            // system status flags
            E_MONITOR = 0x01,
            F_MONITOR = 0x01,
            E_BOOT_LOADER = 0x02,
            E_DIAGNOSTIC_MODE = 0x04,
            F_SENSOR_NETWORK_ERROR = 0x08,
            F_ANY_SENSOR_DEVICE_ERROR = 0x10,
            F_ALARM = 0x40,
            F_MAINTENANCE = 0x80,
            /// <summary>
            /// Flags are single bits; F_HARDWARE_FAILURE at 0x100 needs a status wider than one
            /// byte.
            /// </summary>
            F_HARDWARE_FAILURE = 0x100,

            // alarm parameters
            E_CELL_TEMPERATURE = 0,
            E_HARDWARE_FAILURE = 3,
            E_CRITICAL_ALARM = 5,
            E_SENSOR_NETWORK_ERROR,
            E_SENSOR_NETWORK_NOT_DISCOVERED,
            E_UNDER_VOLTAGE_WARNING,
            E_BATTERY_FACTORY_INTERCONNECT_FAILURE,
            E_INVALID_CELL_COUNT,
            E_BATTERY_ID_NOT_PROGRAMMED,
            E_RTC_VALUE_NOT_VALID,
            E_DenseBAR_INTERTIER_ALARM,

            // alarm results
            E_HIGH_ALARM_NORMAL_END = 5,
            E_LOW_ALARM_NORMAL_END,
            E_HIGH_ALARM_NORMAL_RESET,
            E_LOW_ALARM_NORMAL_RESET,
            E_HIGH_ALARM_LATCH_RESET,
            E_LOW_ALARM_LATCH_RESET
        }
    }
}
