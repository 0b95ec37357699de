/*
 * Keeps two fixed rings of 16 slots. One holds SCommand records, filled by the Add overloads and
 * drained by GetCommand. The other holds ECommand values, filled by addUI and drained by GetUI.
 * Each ring has an in index and an out index that wrap with modulo 16, and equal indexes mean the
 * ring is empty. Reading an empty ring yields ECommand.END rather than failing. getCurrentCommand
 * peeks at the head without moving it, and Clear resets both rings together.
 */
using System;


namespace UXCT60
{
    class CCommandFIFO
    {
        /// <summary>
        /// Ring size. Because equal indexes mean empty, at most 15 entries can be told apart. A
        /// 16th add with no read in between brings in and out level again, and the ring then reads
        /// as empty.
        /// </summary>
        private const byte TOTAL_COMMANDS = 16;
        private SCommand[] _autoCommand = new SCommand[TOTAL_COMMANDS];
        private ECommand[] _Ui = new ECommand[TOTAL_COMMANDS];
        /// <summary>
        /// _ComIn is the next slot to write in _autoCommand and _ComOut the next slot to read; both
        /// stay in 0..15.
        /// </summary>
        private byte _ComIn;
        private byte _ComOut;
        /// <summary>
        /// _UiIn and _UiOut play the same roles for _Ui, independently of the command ring.
        /// </summary>
        private byte _UiIn;
        private byte _UiOut;

        public CCommandFIFO()
        {
            Clear();
        }

        public ECommand GetUI()
        {
            ECommand retUIHat;

            if (_UiIn != _UiOut)
            {
                // Read, then step the out index; at 15 it becomes 16 and the modulo below brings
                // it back to 0.
                retUIHat = _Ui[_UiOut++];
                _UiOut %= TOTAL_COMMANDS;
            }
            else
            {
                retUIHat = ECommand.END;
            }
            return retUIHat;
        }

        public void addUI(ECommand Command)
        {
            // No comparison with _UiOut is made, so a write that wraps onto unread entries
            // replaces them.
            _Ui[_UiIn++] = Command;
            _UiIn %= TOTAL_COMMANDS;
        }

        /// <summary>
        /// Each overload builds a new SCommand and sets only its own fields; the others keep what
        /// the SCommand constructor gives them.
        /// </summary>
        public void Add(ECommand Command)
        {
            SCommand Temp;
            Temp = new SCommand();

            Temp.Command = Command;

            _autoCommand[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;
        }

        public void Add(ECommand Command, byte Para1)
        {
            SCommand Temp;
            Temp = new SCommand();

            Temp.Command = Command;
            Temp.uint8Para1 = Para1;

            _autoCommand[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;
        }

        public void Add(ECommand Command, byte Para1, byte Para2)
        {
            SCommand Temp;

            Temp = new SCommand();
            Temp.Command = Command;
            Temp.uint8Para1 = Para1;
            Temp.uint8Para2 = Para2;

            _autoCommand[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;
        }

        public void Add(ECommand Command, byte Para1, byte Para2, byte Para3)
        {
            SCommand Temp;

            Temp = new SCommand();
            Temp.Command = Command;
            Temp.uint8Para1 = Para1;
            Temp.uint8Para2 = Para2;
            Temp.uint8Para3 = Para3;

            _autoCommand[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;
        }

        /// <summary>
        /// Carries one 32-bit value in uintPara instead of the byte fields.
        /// </summary>
        public void Add(ECommand Command, UInt32 para4)
        {
            SCommand Temp;

            Temp = new SCommand();
            Temp.Command = Command;
            Temp.uintPara = para4;

            _autoCommand[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;
        }


        /// <summary>
        /// Carries two 16-bit values; TorraLin.HardwareControl uses this with its function code and
        /// an ID.
        /// </summary>
        public void Add(ECommand Command, UInt16 P1, UInt16 P2)
        {
            SCommand Temp;

            Temp = new SCommand();
            Temp.Command = Command;
            Temp.uint16Para1 = P1;
            Temp.uint16Para2 = P2;

            _autoCommand[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;
        }

        /// <summary>
        /// Removes and returns the head. When the ring is empty it returns a new SCommand whose
        /// Command is END, so callers test for END instead of a count.
        /// </summary>
        public SCommand GetCommand()
        {
            SCommand retCmdHat;
            retCmdHat = new SCommand();

            if (_ComIn != _ComOut)
            {
                retCmdHat = _autoCommand[_ComOut++];
                _ComOut %= TOTAL_COMMANDS;
            }
            else
            {
                retCmdHat.Command = ECommand.END;
            }
            return retCmdHat;
        }

        /// <summary>
        /// Same emptiness test as GetCommand but leaves _ComOut unchanged, so repeated calls return
        /// the same head until GetCommand consumes it.
        /// </summary>
        public SCommand getCurrentCommand()
        {
            SCommand retCmdHat;
            retCmdHat = new SCommand();

            if (_ComIn != _ComOut)
            {
                retCmdHat = _autoCommand[_ComOut];
            }
            else
            {
                retCmdHat.Command = ECommand.END;
            }
            return retCmdHat;
        }

        public void Clear()
        {
            // Resetting the indexes alone already empties both rings; the END fill below only
            // keeps old commands out of the slots.
            _ComIn = _ComOut = 0;
            _UiIn = _UiOut = 0;

            SCommand Temp;
            Temp = new SCommand();
            Temp.Command = ECommand.END;
            Temp.uint8Para1 = 0;
            Temp.uint8Para2 = 0;
            Temp.uint8Para3 = 0;

            for (int i = 0; i < TOTAL_COMMANDS; i++)
            {
                _autoCommand[i] = Temp;
                _Ui[i] = ECommand.END;
            }
        }
    }
}
