/*
 * Declares the numeric codes and small plain structs that device-protocol code shares, across
 * three namespaces: command and hardware-control codes, hardware and firmware identifiers, size
 * limits, receive states, and records for commands and logs. INTEGRATED and UXCT60 hold
 * member-for-member identical declarations. TORRALIN carries a larger set that is numbered
 * separately. There is no behaviour here, so the rules to keep are about numbering: most enums
 * number their members implicitly from the first, so inserting or reordering a member renumbers
 * every member after it.
 */
using System;

namespace INTEGRATED
{
    /// <summary>
    /// Numbered from 1, so the members run from GET_SYSTEM_INFORMATION = 1 to END = 20.
    /// default(ECommand) is 0 and matches no member. Inserting a member before END shifts every
    /// later code by one.
    /// </summary>
    public enum ECommand
    {
        GET_SYSTEM_INFORMATION = 1,
        SET_SYSTEM_INFORMATION,
        GET_TEMPERATURE_AND_LEVEL,
        HARDWARE_CONTROL,
        GET_BOOT_LOG,
        SET_CONFIGURATION,
        GET_CONFIGURATION,
        GET_SENSOR_INFORMATION,
        GET_DIAGNOSTIC_INFORMATION,
        GET_ALARM_THRESHOLD,
        SET_ALARM_THRESHOLD,
        GET_CURRENT_AND_LATCH_ALARM,
        FIRMWARE_UPGRADE,
        GET_SITE_INFORMATION,
        GET_HISTORY_ALARM,
        SET_SITE_INFORMATION,
        GET_CODE_STATE,
        SENSOR_FIRMWARE_UPGRADE,
        GET_SENSOR_FIRMWARE_UPGRADE_STATUS,
        END
    }

    /// <summary>
    /// Starts at 0: DISCOVER_SENSOR is 0, START_SENSOR_STANDALONE is 16 and NONE is 17. These
    /// numbers differ from the same-named TORRALIN enum, where RESET_ALARM is 0 rather than 12.
    /// </summary>
    public enum EHardwareControlFunction
    {
        DISCOVER_SENSOR,
        TURN_ON_SENSOR_LIGHT,
        TURN_OFF_SENSOR_LIGHT,
        SET_FACTORY_DEFAULT,
        TURN_ON_ALARM_CONTACT,
        TURN_OFF_ALARM_CONTACT,
        SET_REALTIME_CLOCK,
        CLEAR_BOOT_LOG,
        START_DIAGNOSTIC_MODE,
        STOP_DIAGNOSTIC_MODE,
        TURN_ON_ELSI_LIGHT,
        TURN_OFF_ELSI_LIGHT,
        RESET_ALARM,
        CLEAR_HISTORY_ALARM,
        START_MAINTENANCE,
        STOP_MAINTENANCE,
        START_SENSOR_STANDALONE,
        NONE
    }

    /// <summary>
    /// Only 255 and 254 are named, so any other byte cast to this type holds an unnamed value.
    /// </summary>
    internal enum EHardwareType
    {
        UXTM = 255,
        UXIM = 254
    }

    public enum EMonitorOperationState
    {
        BOOTLOADER,
        APPLICATION
    }

    public enum EReadingStatus
    {
        NORMAL,
        HIGH,
        LOW
    }

    /// <summary>
    /// ETBAM_END is the literal 1013, one more than MAX_HISTORY_ALARM_RECORD, so it has to be
    /// updated by hand if that limit changes. Members need a cast to int before they can be used as
    /// sizes.
    /// </summary>
    internal enum ETBam
    {
        MAX_CELL = 240,
        MAX_AMBIENT = 4,
        MAX_ALARM_RECORD = 1024,
        MAX_HISTORY_ALARM_RECORD = 1012,
        ETBAM_END = 1013
    }

    /// <summary>
    /// The TORRALIN SBootLog instead has a byte Type and a uint Time, so the two structs do not
    /// share a layout.
    /// </summary>
    public struct SBootLog
    {
        public uint Reason;

        public uint Time;
    }

    internal struct SCalibration
    {
        private float K;
        private ushort OffsetCounts;
    }

    /// <summary>
    /// A struct, so it is copied on assignment. A default instance has Command 0, which no ECommand
    /// member names.
    /// </summary>
    public struct SCommand
    {
        public ECommand Command;

        public byte uint8Para1;

        public byte uint8Para2;

        public byte uint8Para3;

        public uint uintPara;

        public ushort uint16Para1;

        public ushort uint16Para2;
    }

    public enum TypeOfMessage
    {
        Success,
        Warning,
        Error
    }

    /// <summary>
    /// Command bytes of the ELSi UART link.
    /// </summary>
    public enum UARTAddressMap
    {
        /// <summary>
        /// Values are not contiguous (0x05–0x07, 0x0A–0x0C, 0x11, 0x13), so a new code needs an
        /// explicit value rather than relying on its position.
        /// </summary>
        ADDRESS_VELLEDEX_GET_BOOT_REASON_LOG = 0x05,
        ADDRESS_VELLEDEX_EDIT_CONFIGURATION = 0x06,
        ADDRESS_VELLEDEX_CONFIGURATION = 0x07,
        ADDRESS_VELLEDEX_GET_ALARM_THRESHOLD = 0x0A,
        ADDRESS_VELLEDEX_EDIT_ALARM_THRESHOLD = 0x0B,
        ADDRESS_VELLEDEX_GET_ALARM_PAYLOAD = 0x0C,
        ADDRESS_VELLEDEX_GET_CODE_STATE = 0x11,
        ADDRESS_VELLEDEX_GET_SENSOR_FIRMWARE_UPGRADE_STATUS = 0x13
    }

    public enum EELSLevel
    {
        /// <summary>
        /// The only member is 1, so default(EELSLevel), which is 0, has no name.
        /// </summary>
        DBC_ELS_BATTERY_ELECTROLYTE_LOW = 1
    }

    /// <summary>
    /// ELSi registers read and written through the monitor's Modbus pass-through.
    /// </summary>
    public static class BeltarixV2Modbus
    {
        /// <summary>
        /// These are const, so the compiler copies 49073 and 30529 into every assembly that reads
        /// them; changing a value requires rebuilding those callers too.
        /// </summary>
        public const ushort AlarmThreshold = 49073;
        public const ushort AlarmRecord = 30529;
    }
}
;
namespace TORRALIN
{
    /// <summary>
    /// CELL_VOLTAGE is 0 and END is 10, the number of parameters declared before it.
    /// </summary>
    public enum EAlarmParameter
    {
        CELL_VOLTAGE,
        CELL_TEMPERATURE,
        CELL_RESISTANCE,
        CELL_INTERCELL,
        OVERALL_VOLTAGE,
        STRING_CURRENT,
        FLOAT_CURRENT,
        RIPPLE_CURRENT,
        AMBIENT_TEMPERATURE,
        CELL_TO_AMBIENT,
        END
    }

    /// <summary>
    /// The explicit codes 216, 233, 230 and 228 are not in declaration order. Any other int casts
    /// to this type without error but has no name.
    /// </summary>
    public enum EAutoResistanceTestControlMode
    {
        CONFIG_AUTO_R_TEST_DISABLE = 216,
        CONFIG_AUTO_R_TEST_ABSOLUTE_DAY = 233,
        CONFIG_AUTO_R_TEST_WEEK_DAY = 230,
        CONFIG_AUTO_R_TEST_DAY_INTERVAL = 228
    }

    /// <summary>
    /// Implicit numbering runs from GET_CALIBRATION = 1 to GET_GET_MINOR_CURRENT_LATCHED_ALARM =
    /// 56, so inserting a member in this block shifts every later code up to 56.
    /// </summary>
    public enum ECommand
    {
        GET_CALIBRATION = 1,
        GET_CONFIGURATION,
        SET_CONFIGURATION,
        GET_MAJOR_THRESHOLDS,
        SET_MAJOR_THRESHOLDS,
        GET_RAWCOUNTS,
        GET_DIAGNOSTIC_READING,
        R_TEST_CONTROL,
        GET_MONITOR_INFORMATION,
        START_PN_GF_TEST,
        DIAG_LIGHT,
        HARDWARE_CONTROL,
        GET_GROUND_FAULT_THRESHOLD,
        SET_GROUND_FAULT_THRESHOLD,
        GET_LOAD_TEST,
        SET_TORRALIN_SYSTEM_NUMBER,
        GET_SCAN_READING,
        GET_STRING_R_READING,
        TORRALIN_FIRMWARE_UPGRADE,
        SET_SINGLE_CONFIGURATION,
        GET_HARDWARE_STATUS,
        GET_MAJOR_ALARM,
        GET_SYSTEM_NUMBER,
        GET_DISCHARGE,
        GET_GAIN_CALIBRATION_CONSTANT,
        SET_GAIN_CALIBRATION_CONSTANT,
        GET_GAIN_CALIBRATION_RAW_COUNTS,
        GET_SITE_INFORMATION,
        SET_SITE_INFORMATION,
        GET_REMOTE_PASSWORD,
        SET_REMOTE_PASSWORD,
        GET_NETWORK_SETUP,
        SET_NETWORK_SETUP,
        GET_BOOT_LOG,
        GET_ENP_BAR_CODE,
        SET_ENP_BAR_CODE,
        GET_GROUND_FAULT,
        GET_SHUNT,
        GET_DISCHARGE_DETAIL,
        GET_BUTTON_STATUS,
        GET_PN_GROUND_FAULT,
        GET_MINOR_ALARM,
        GET_MINOR_THRESHOLDS,
        SET_MINOR_THRESHOLDS,
        GET_MAJOR_MINOR_ALARM_STATUS,
        GET_MAJOR_MINOR_ALARM_CONFIG,
        GET_R_BASELINE_VALUE,
        GET_DIGITAL_INPUT_CONFIG_AND_NAME,
        SET_DIGITAL_INPUT_NAME,
        GET_MODBUS_REQUEST,
        GET_CORRELATION_FACTORS,
        GET_GET_HISTORY_DATA,
        GET_GET_HISTORY_ALARM,
        GET_GET_HISTORY_RESISTANCE,
        GET_GET_MAJOR_CURRENT_LATCHED_ALARM,
        GET_GET_MINOR_CURRENT_LATCHED_ALARM,
        /// <summary>
        /// Pinned to 58, leaving 57 unnamed, so 58–64 and NONE = 65 stay fixed when the block above
        /// changes. If that block grows past 57, C# accepts the duplicate value silently.
        /// </summary>
        CMD_START_FIRMWARE_UPGRADE = 58,
        CMD_SEND_FIRMWARE_PAGE,
        CMD_PERFORM_FIRMWARE_UPGRADE,
        CMD_GET_FIRMWARE_UPDATE_STATUS,
        CMD_GET_RESISTANCE_THRESHOLDS,
        CMD_SET_RESISTANCE_THRESHOLDS,
        CMD_GET_SYSTEM_CAPABILITIES,
        NONE
    }

    public enum EDischargeType
    {
        CELL_VOLTAGE,
        CELL_TEMPERATURE,
        /// <summary>
        /// OV is pinned to 4, leaving 2 and 3 unnamed; DISCHARGE_CURRENT follows as 5.
        /// </summary>
        OV = 4,
        DISCHARGE_CURRENT
    }

    /// <summary>
    /// Each value packs the version digits in its name as major*10000 + minor*100 + patch; for
    /// example, 1_13_02 gives 10000 + 1300 + 2 = 11302. Members are not in ascending order, and
    /// VERSION_1_10_00 and UXIM_1_10_00 share 11000, so ToString on 11000 may return either name.
    /// Compare numeric values, not declaration order.
    /// </summary>
    public enum EFirmwareVersion
    {
        VERSION_1_10_00 = 11000,
        VERSION_1_13_00 = 11300,
        VERSION_1_20_00 = 12000,
        VERSION_1_02_14 = 10214,
        VERSION_1_03_00 = 10300,
        VERSION_1_05_00 = 10500,
        VERSION_1_22_00 = 12200,
        UXTM_1_24_03 = 12403,
        UXTM_1_25_00 = 12500,
        UXTM_1_29_00 = 12900,
        UXIM_1_07_02 = 10702,
        UXIM_1_08_00 = 10800,
        UXIM_1_10_00 = 11000,
        UXIM_1_13_01 = 11301,
        UXIM_1_13_02 = 11302,
        UXIM_E_2_00_11 = 20011,
        UXIM_E_2_01_00 = 20100,
        UXIM_E_2_02_00 = 20200,
        /// <summary>
        /// 20201 is one above the highest listed version, 20200, so NONE compares greater than
        /// every named version.
        /// </summary>
        NONE = 20201
    }

    /// <summary>
    /// Delimiter bytes 219 (0xDB) and 222 (0xDE). ERxState repeats them under the same names, so
    /// keep the two enums in step.
    /// </summary>
    public enum EFrame
    {
        BEGIN_DELIMITER = 219,
        END_DELIMITER = 222
    }

    /// <summary>
    /// Settings are numbered 0 to 8. TOTAL_GAIN is 9, the number of settings before it, so a new
    /// gain must go above it.
    /// </summary>
    public enum EGain
    {
        GAIN_2,
        GAIN_5,
        GAIN_10B,
        GAIN_20,
        GAIN_50,
        GAIN_100B,
        GAIN_200,
        GAIN_500,
        GAIN_1000,
        TOTAL_GAIN
    }

    /// <summary>
    /// Numbered 0 to 26, with NONE = 27. Adding a member just before NONE keeps the existing codes;
    /// inserting one anywhere else renumbers everything after it.
    /// </summary>
    public enum EHardwareControlFunction
    {
        RESET_ALARM,
        CLOSE_ALARM_CONTACT,
        OPEN_ALARM_CONTACT,
        RESET_HARDWARE,
        STOP_HARDWARE_SCAN,
        START_HARDWARE_SCAN,
        START_AUTO_CALIBRATION,
        SET_HARDWARE_MAINTENANCE_MODE,
        SET_HARDWARE_MONITOR_MODE,
        CLEAR_DISCHARGE_DATA,
        CLEAR_BOOT_LOG,
        ENABLE_ALARM_LATCH,
        DISABLE_ALARM_LATCH,
        CLOSE_HW_CONTACT,
        OPEN_HW_CONTACT,
        ENBALE_GROUND_FAULT_TEST,
        DISABLE_GROUND_FAULT_TEST,
        SET_FACTORY_DEFAULT,
        START_RS485_TEST,
        STOP_RS485_TEST,
        CLEAR_ALARM_DISABLE_TIMERS,
        CLEAR_ALL_HISTORY_READING,
        CLEAR_HISTORY_DATA,
        CLEAR_HISTORY_ALARM,
        CLEAR_HISTORY_RESISTANCE,
        CLEAR_EVENT_LOG,
        GENERATE_DEMO_HISTORY_DATA,
        NONE
    }

    public enum EHardwareRunningMode
    {
        MONITOR_MODE,
        R_TEST_IN_PROGRESS,
        DISCHARGE_IN_PROGRESS,
        CALIBRATION_IN_PROGRESS,
        DIAGNOSTIC_IN_PROGRESS,
        MAINTENANCE_MODE,
        NONE
    }

    /// <summary>
    /// UNKNOWN_DEVICE is 0, so a default EHardwareType reads as unknown; the named codes are 255,
    /// 254 and 248.
    /// </summary>
    public enum EHardwareType
    {
        UNKNOWN_DEVICE = 0,
        UXTM = 255,
        UXIM = 254,
        UXIM_E = 248
    }

    public enum EModbusMapType
    {
        MODBUS_MAPPING_UXTM_UXIM,
        MODBUS_MAPPING_BDSXL
    }

    /// <summary>
    /// UNIT_NOT_RESPONDING is 0, so a default value of this type reads as no response;
    /// UXTM_BOOTLOADER is 1.
    /// </summary>
    public enum EMonitorRunningModuleInformation
    {
        UXIME_BOOT_LOADER = 83823102,
        UXIME = 67045880,
        UXIM_BOOT_LOADER = 50399742,
        UXIM = 67045886,
        UXTM = 67045882,
        UXTM_BOOTLOADER = 1,
        UNIT_NOT_RESPONDING = 0
    }

    public enum EReadingStatus
    {
        NORMAL,
        HIGH,
        LOW
    }

    /// <summary>
    /// States 0 to 5 follow the order their names give: begin, length high byte, length low byte,
    /// data, checksum, end. The delimiter members at 219 and 222 sit outside that range, so they
    /// cannot collide with a state.
    /// </summary>
    public enum ERxState
    {
        RX_BEGIN,
        RX_LENGTH_H,
        RX_LENGTH_L,
        RX_DATA,
        RX_CHECKSUM,
        RX_END,
        BEGIN_DELIMITER = 219,
        END_DELIMITER = 222
    }

    /// <summary>
    /// ETBAM_END is computed as MAX_HISTORY_RESISTANCE_RECORD + 1 = 53, so it follows that member
    /// automatically. Cell limits are separate per hardware type: 24 for UXTM and 62 for UXIM.
    /// </summary>
    public enum ETBam
    {
        MAX_STRING = 4,
        MAX_UXTM_CELL = 24,
        MAX_UXIM_CELL = 62,
        MAX_ALARM_RECORD = 640,
        MAX_DISCHARGE_SUMMARY = 400,
        MAX_HISTORY_DATA_RECORD = 418,
        MAX_HISTORY_ALARM_RECORD = 1012,
        MAX_HISTORY_RESISTANCE_RECORD = 52,
        ETBAM_END = MAX_HISTORY_RESISTANCE_RECORD + 1
    }

    /// <summary>
    /// Five layouts numbered 0 to 4, with END = 5.
    /// </summary>
    public enum EUXIMSystemConfigurationNumber
    {
        BS_1X58X2,
        BS_1X59X2,
        BS_1X60X2,
        BS_1X61X2,
        BS_1X62X2,
        END
    }

    /// <summary>
    /// Shares the names and values 0 to 4 with EUXIMSystemConfigurationNumber, then adds 5 to 7,
    /// putting END at 8. Only values below 5 mean the same thing in both enums.
    /// </summary>
    public enum EUXIM_ESystemConfigurationNumber
    {
        BS_1X58X2,
        BS_1X59X2,
        BS_1X60X2,
        BS_1X61X2,
        BS_1X62X2,
        BS_1X10X12,
        BS_1X20X6,
        BS_1X24X2,
        END
    }

    /// <summary>
    /// The two-digit number in each name equals its implicit value, from BS_00 = 0 to BS_40 = 40,
    /// with END = 41. Inserting a member anywhere other than just before END breaks that match.
    /// </summary>
    public enum EUXTMSystemConfigurationNumber
    {
        BS_00_1X18X1,
        BS_01_1X12X2,
        BS_02_2X12X2,
        BS_03_1X24X2,
        BS_04_1X6X4,
        BS_05_2X6X4,
        BS_06_3X6X4,
        BS_07_4X6X4,
        BS_08_1X12X4,
        BS_09_2X12X4,
        BS_10_1X4X6,
        BS_11_2X4X6,
        BS_12_3X4X6,
        BS_13_4X4X6,
        BS_14_1X8X6,
        BS_15_2X8X6,
        BS_16_3X8X6,
        BS_17_1X3X8,
        BS_18_2X3X8,
        BS_19_3X3X8,
        BS_20_4X3X8,
        BS_21_1X6X8,
        BS_22_2X6X8,
        BS_23_3X6X8,
        BS_24_4X6X8,
        BS_25_1X2X12,
        BS_26_2X2X12,
        BS_27_3X2X12,
        BS_28_4X2X12,
        BS_29_1X4X12,
        BS_30_2X4X12,
        BS_31_3X4X12,
        BS_32_4X4X12,
        BS_33_1X3X16,
        BS_34_2X3X16,
        BS_35_3X3X16,
        BS_36_4X3X16,
        BS_37_1X7X6,
        BS_38_2X7X6,
        BS_39_3X7X6,
        BS_40_1X23X2,
        END
    }

    public struct SBootLog
    {
        public byte Type;

        public uint Time;
    }

    internal struct SCalibration
    {
        private float K;
        private ushort OffsetCounts;
    }

    /// <summary>
    /// Unlike the INTEGRATED SCommand, the arguments are three bytes and one uint, with no 16-bit
    /// fields.
    /// </summary>
    public struct SCommand
    {
        public ECommand Command;

        public byte Para1;

        public byte Para2;

        public byte Para3;

        public uint para4;
    }

    /// <summary>
    /// Internal, so it is only usable inside this assembly. It holds a byte type and cell, a 32-bit
    /// time and a 16-bit value.
    /// </summary>
    internal struct SDischargeDetailRecord
    {
        public byte type;

        public byte cell;

        public uint time;

        public ushort value;
    }

    public struct SIntertier
    {
        public byte String;

        public byte Cell;

        public ushort High;
    }

    public enum TypeOfMessage
    {
        Success,
        Warning,
        Error
    }
}
;
namespace UXCT60
{
    /// <summary>
    /// Repeats the INTEGRATED declarations with the same names and values (for example,
    /// GET_CODE_STATE = 17 in both). Each is still a distinct type, so using one where the other is
    /// expected needs an explicit cast.
    /// </summary>
    public enum ECommand
    {
        GET_SYSTEM_INFORMATION = 1,
        SET_SYSTEM_INFORMATION,
        GET_TEMPERATURE_AND_LEVEL,
        HARDWARE_CONTROL,
        GET_BOOT_LOG,
        SET_CONFIGURATION,
        GET_CONFIGURATION,
        GET_SENSOR_INFORMATION,
        GET_DIAGNOSTIC_INFORMATION,
        GET_ALARM_THRESHOLD,
        SET_ALARM_THRESHOLD,
        GET_CURRENT_AND_LATCH_ALARM,
        FIRMWARE_UPGRADE,
        GET_SITE_INFORMATION,
        GET_HISTORY_ALARM,
        SET_SITE_INFORMATION,
        GET_CODE_STATE,
        SENSOR_FIRMWARE_UPGRADE,
        GET_SENSOR_FIRMWARE_UPGRADE_STATUS,
        END
    }

    public enum EHardwareControlFunction
    {
        DISCOVER_SENSOR,
        TURN_ON_SENSOR_LIGHT,
        TURN_OFF_SENSOR_LIGHT,
        SET_FACTORY_DEFAULT,
        TURN_ON_ALARM_CONTACT,
        TURN_OFF_ALARM_CONTACT,
        SET_REALTIME_CLOCK,
        CLEAR_BOOT_LOG,
        START_DIAGNOSTIC_MODE,
        STOP_DIAGNOSTIC_MODE,
        TURN_ON_ELSI_LIGHT,
        TURN_OFF_ELSI_LIGHT,
        RESET_ALARM,
        CLEAR_HISTORY_ALARM,
        START_MAINTENANCE,
        STOP_MAINTENANCE,
        START_SENSOR_STANDALONE,
        NONE
    }

    internal enum EHardwareType
    {
        UXTM = 255,
        UXIM = 254
    }

    public enum EMonitorOperationState
    {
        BOOTLOADER,
        APPLICATION
    }

    public enum EReadingStatus
    {
        NORMAL,
        HIGH,
        LOW
    }

    /// <summary>
    /// Same literals as INTEGRATED's ETBam, with ETBAM_END again written as 1013 rather than
    /// derived from MAX_HISTORY_ALARM_RECORD.
    /// </summary>
    internal enum ETBam
    {
        MAX_CELL = 240,
        MAX_AMBIENT = 4,
        MAX_ALARM_RECORD = 1024,
        MAX_HISTORY_ALARM_RECORD = 1012,
        ETBAM_END = 1013
    }

    public struct SBootLog
    {
        public uint Reason;

        public uint Time;
    }

    internal struct SCalibration
    {
        private float K;
        private ushort OffsetCounts;
    }

    public struct SCommand
    {
        public ECommand Command;

        public byte uint8Para1;

        public byte uint8Para2;

        public byte uint8Para3;

        public uint uintPara;

        public ushort uint16Para1;

        public ushort uint16Para2;
    }

    public enum TypeOfMessage
    {
        Success,
        Warning,
        Error
    }
}
