/*
 * Sends diagnostic commands to the monitor through a CPort and keeps the latest replies in public
 * fields. The three reading methods share getReading, which writes the command, the reading type
 * and the cell number, and overwrites the matching field by ref only on success. The ground fault
 * test and the diagnostic light are separate one-shot commands.
 */
using System;

namespace TORRALIN
{
    /// <summary>
    /// Diagnostic readings of one cell (voltage in mV, test current, intercell), the P/N ground
    /// fault test result (0 = failed) and the diagnostic light.
    /// </summary>
    class CDiagnostic
    {
        public UInt16 cellVoltage, testCurrent, Intercell;
        public byte pnGroundFaultResult;

        private bool getReading(CPort port, DiagnosticType type, byte cell, ref UInt16 value)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.GET_DIAGNOSTIC_READING);
            port.SetTxByte((byte)type);
            port.SetTxByte(cell);
            bool b = port.SendCommand(9);
            // A failed send leaves the field holding its previous reading.
            if (b)
                value = port.GetRxUInt16();
            return b;
        }

        public bool getDiagCellVoltage(CPort port, byte cell) { return getReading(port, DiagnosticType.CellVoltage, cell, ref cellVoltage); }
        public bool getDiagTestCurrent(CPort port, byte cell) { return getReading(port, DiagnosticType.TestCurrent, cell, ref testCurrent); }
        public bool getDiagIntercell(CPort port, byte cell) { return getReading(port, DiagnosticType.IntercellConnection, cell, ref Intercell); }

        public bool startPNGroundFaultTest(CPort port, UInt32 Ov)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.START_PN_GF_TEST);
            port.SetTxInt32(Ov);
            bool b = port.SendCommand(8);
            // On failure the result is forced to 0, which reads the same as a failed test.
            pnGroundFaultResult = b ? port.GetRxByte() : (byte)0;
            return b;
        }

        public bool setDiagLight(CPort port, byte light, byte color)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.DIAG_LIGHT);
            port.SetTxByte(light);
            port.SetTxByte(color);
            return port.SendCommand(0);
        }
    }
}
