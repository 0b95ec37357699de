/*
 * Value sets used across the program. DiagnosticType is cast to a byte and sent as the reading
 * type in CDiagnostic, so its explicit numbers are part of the request.
 */
namespace TORRALIN
{
    /// <summary>
    /// Alarm parameter code (bits 12 and up of CAlarmRecord.Parameter), in the order of the alarm
    /// names shown for them.
    /// </summary>
    public enum en_Parameter
    {
        /// <summary>
        /// Values count up from 0 in this order, so reordering shifts every code decoded from an
        /// alarm.
        /// </summary>
        PARA_VOLTAGE, PARA_CELL_TEMP, PARA_INTERNAL, PARA_INTERCELL, PARA_OVERALL, PARA_DISCHARGE, PARA_FLOAT, PARA_RIPPLE,
        PARA_AMBIENT, PARA_CELL2AMBIENT_DELTA, PARA_INTERTIER, PARA_CELL2AMBIENT_THERMAL_RUNAWAY, PARA_FLOATCURRENT_THERMAL_RUNAWAY,
        PARA_GROUND_FAULT, PARA_CHARGER_CABLE, PARA_DIGITAL_INPUT_ALARM
    }

    public enum en_AlarmType { MAJOR_ALARM = 1, MINOR_ALARM = 2 }

    public enum DiagnosticType { CellVoltage = 0, TestCurrent = 1, IntercellConnection = 2 }

    public enum ETemperatureConfig : byte { TEMPERATURE_DIABLED = 0, TEMPERATURE_NUMBER_1 = 1, TEMPERATURE_NUMBER_2 = 2 }

    public enum EAmbientTemperatureIndex { AMBIENT_TEMPERATURE_1 = 0, AMBIENT_TEMPERATURE_2 = 1 }

    public enum Result_T
    {
        /// <summary>
        /// Numbering starts at 5, and the following members continue from 6 to 11.
        /// </summary>
        HIGH_ALARM_NORMAL_END = 5, LOW_ALARM_NORMAL_END, HIGH_ALARM_NORMAL_RESET, LOW_ALARM_NORMAL_RESET,
        HIGH_ALARM_LATCH_RESET, LOW_ALARM_LATCH_RESET, N_A
    }
}
