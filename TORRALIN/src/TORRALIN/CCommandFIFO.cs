/*
 * Keeps two parallel ring buffers of 200 slots each: one holds full command records (a command
 * code plus optional byte or 32-bit parameters), the other holds only the command codes. Every Add
 * overload writes the same command into both rings. GetCommand and GetUI then drain their own ring
 * independently, so reading one does not consume the other. getCurrentCommand peeks without
 * advancing. An empty ring yields ECommand.NONE. Clear must run before first use so both index
 * pairs start equal, which is why the constructor calls it.
 */
using System;
using System.Windows.Forms;

namespace TORRALIN
{
    class CCommandFIFO
    {
        /// <summary>
        /// Shared capacity of both rings. Indices wrap with modulo, so a byte index never passes
        /// 199: for example, 199 increments to 200, then 200 % 200 = 0.
        /// </summary>
        const byte TOTAL_COMMANDS = 200;

        /// <summary>
        /// Record ring: _ComIn is the next slot to write, _ComOut the next to read, and equal
        /// indices mean nothing is pending.
        /// </summary>
        SCommand[] _Command = new SCommand[TOTAL_COMMANDS];
        byte _ComIn;
        byte _ComOut;

        /// <summary>
        /// Code-only ring with its own read index, so GetUI and GetCommand each see every added
        /// command once.
        /// </summary>
        ECommand[] _Ui = new ECommand[TOTAL_COMMANDS];
        byte _UiIn;
        byte _UiOut;

        public CCommandFIFO()
        {
            Clear();
        }

        /// <summary>
        /// Takes the oldest command code from the code-only ring and leaves the record ring
        /// untouched.
        /// </summary>
        public ECommand GetUI()
        {
            ECommand Result;

            if (_UiIn != _UiOut)
            {
                // Post-increment reads the current slot and then advances the read index, which
                // the modulo wraps.
                Result = _Ui[_UiOut++];
                _UiOut %= TOTAL_COMMANDS;
            }
            else
            {
                Result = ECommand.NONE;
            }
            return (Result);
        }

        /// <summary>
        /// Queues a parameterless command; the fields it does not set stay as a new SCommand leaves
        /// them.
        /// </summary>
        public void Add(ECommand Command)
        {
            SCommand Temp = new SCommand();
            Temp.Command = Command;

            // Writes at the input index and then wraps it.
            _Command[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;

            _Ui[_UiIn++] = Command;
            _UiIn %= TOTAL_COMMANDS;
        }

        public void Add(ECommand Command, byte Para1)
        {
            SCommand Temp = new SCommand();
            Temp.Command = Command;
            Temp.Para1 = Para1;

            _Command[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;

            _Ui[_UiIn++] = Command;
            _UiIn %= TOTAL_COMMANDS;
        }

        public void Add(ECommand Command, byte Para1, byte Para2)
        {
            SCommand Temp = new SCommand();
            Temp.Command = Command;
            Temp.Para1 = Para1;
            Temp.Para2 = Para2;

            _Command[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;

            _Ui[_UiIn++] = Command;
            _UiIn %= TOTAL_COMMANDS;
        }

        public void Add(ECommand Command, byte Para1, byte Para2, byte Para3)
        {
            SCommand Temp = new SCommand();
            Temp.Command = Command;
            Temp.Para1 = Para1;
            Temp.Para2 = Para2;
            Temp.Para3 = Para3;

            _Command[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;

            _Ui[_UiIn++] = Command;
            _UiIn %= TOTAL_COMMANDS;
        }

        //4th parameter is unsigned 32 bit value
        public void Add(ECommand Command, UInt32 para4)
        {
            // Only Command and para4 are set; Para1 to Para3 stay as a new SCommand leaves them.
            SCommand Temp = new SCommand();
            Temp.Command = Command;
            Temp.para4 = para4;

            _Command[_ComIn++] = Temp;
            _ComIn %= TOTAL_COMMANDS;

            _Ui[_UiIn++] = Command;
            _UiIn %= TOTAL_COMMANDS;
        }

        /// <summary>
        /// Removes the oldest record; when the ring is empty it returns a fresh SCommand with
        /// Command set to NONE.
        /// </summary>
        public SCommand GetCommand()
        {
            SCommand Result = new SCommand();

            if (_ComIn != _ComOut)
            {
                Result = _Command[_ComOut++];
                _ComOut %= TOTAL_COMMANDS;
            }
            else
            {
                Result.Command = ECommand.NONE;
            }
            return (Result);
        }

        /// <summary>
        /// Returns the record GetCommand would return next, without moving _ComOut.
        /// </summary>
        public SCommand getCurrentCommand()
        {
            SCommand Result = new SCommand();

            if (_ComIn != _ComOut)
            {
                Result = _Command[_ComOut];
            }
            else
            {
                Result.Command = ECommand.NONE;
            }
            return (Result);
        }

        public void Clear()
        {
            SCommand Temp;

            // Making the indices equal is what empties both rings; the loop below only overwrites
            // stale slots with NONE and zeroed Para1 to Para3.
            _ComIn = _ComOut = 0;
            _UiIn = _UiOut = 0;

            Temp = new SCommand();
            Temp.Command = ECommand.NONE;
            Temp.Para1 = 0;
            Temp.Para2 = 0;
            Temp.Para3 = 0;

            for (int i = 0; i < TOTAL_COMMANDS; i++)
            {
                _Command[i] = Temp;
                _Ui[i] = ECommand.NONE;
            }
        }
    }
}
