/*
 * Provides a version-number formatter and a class with two 16-slot ring buffers: one queues
 * commands with optional parameters for later processing, the other queues command IDs to report
 * back to the GUI. Each producer writes at its In index, and each consumer reads at its Out index;
 * both wrap modulo 16. Equal indices mean empty, and a read from an empty ring returns
 * ECommand.END. Clear empties both rings at once.
 */
using System;

namespace INTEGRATED
{
    static public class Tools
    {
        static public string generateVersionNumber(UInt32 versionNumber)
        {
            string resultString="";
            byte temp = 0;
            temp = (byte)((versionNumber >> 24) & 0xff);
            
            resultString += temp.ToString();
            resultString += ".";
            temp = (byte)((versionNumber >> 16) & 0xff);
            resultString += temp.ToString();
            resultString += ".";
            temp = (byte)((versionNumber >> 8) & 0xff);
            resultString += temp.ToString();
            resultString += ".";
            temp = (byte)((versionNumber >> 0) & 0xff);
            resultString += temp.ToString();
            return(resultString);
        }
    }
    class CCommandFIFO
    {
        /// <summary>
        /// Size of both rings; because equal indices mean empty, each ring holds at most 15 unread
        /// entries.
        /// </summary>
        private const byte TOTAL_COMMANDS = 16;
        private Byte _ComIn;
        private Byte _ComOut;
        private Byte _UiIn;
        private Byte _UiOut;

        SCommand[] _autoCommand = new SCommand[TOTAL_COMMANDS];
        /// <summary>
        /// Commands whose processing has finished, waiting for the GUI to pick them up through
        /// GetUI.
        /// </summary>
        ECommand[] _Ui = new ECommand[TOTAL_COMMANDS];

        // constructor
        public CCommandFIFO()
        {
            Clear();
        }

        // GUI check this to know command is done, use power GUI Comand FIFO
        //
        public ECommand GetUI()
        {
            ECommand Command;
            if (_UiIn != _UiOut)
            {
                Command = _Ui[_UiOut++];
                // Wraps the read index, e.g. 15 becomes 16 and then 0.
                _UiOut %= TOTAL_COMMANDS;
            }
            else
                Command = ECommand.END;
            return (Command);
        }

        public void addUI(ECommand Command)
        {
            // The ring is not checked for fullness: with 15 unread entries, one more moves _UiIn
            // onto _UiOut, and the ring then reads as empty.
            _Ui[_UiIn++] = Command;
            _UiIn %= TOTAL_COMMANDS;
        }


        // Gui use command fifo to become protocol command coming to TORRALIN accroding to ICD
        // full command FIFO
        public void Add(ECommand Command)
        {

            // Each overload starts from a fresh SCommand, so any parameter it does not set stays
            // as a new SCommand has it.
            SCommand c = new SCommand();
            c.Command = Command;
            // As in addUI, nothing checks for fullness; a 16th unread entry makes _ComIn equal
            // _ComOut, and the queue then reads as empty.
            _autoCommand[_ComIn++] = c;
            _ComIn %= TOTAL_COMMANDS;

        }
        // full command FIFO
        public void Add(ECommand Command, byte Para1)
        {

            SCommand c = new SCommand();
            c.Command = Command;
            c.uint8Para1 = Para1;
            _autoCommand[_ComIn++] = c;
            _ComIn %= TOTAL_COMMANDS;
        }
        // full command FIFO
        public void Add(ECommand Command, byte Para1, byte Para2)
        {

            SCommand c = new SCommand();
            c.Command = Command;
            c.uint8Para1 = Para1;
            c.uint8Para2 = Para2;
            _autoCommand[_ComIn++] = c;
            _ComIn %= TOTAL_COMMANDS;
        }
        // full command
        public void Add(ECommand Command, byte Para1, byte Para2, byte Para3)
        {

            SCommand c = new SCommand();
            c.Command = Command;
            c.uint8Para1 = Para1;
            c.uint8Para2 = Para2;
            c.uint8Para3 = Para3;
            _autoCommand[_ComIn++] = c;
            _ComIn %= TOTAL_COMMANDS;
        }
        // full command
        //
        public void Add(ECommand Command, UInt32 para4)
        {

            SCommand c = new SCommand();
            c.Command = Command;
            // The 32-bit overload stores its value in uintPara, not in the byte or 16-bit
            // parameters.
            c.uintPara = para4;
            _autoCommand[_ComIn++] = c;
            _ComIn %= TOTAL_COMMANDS;
        }
        // full command.
        public void Add(ECommand Command, UInt16 P1, UInt16 P2)
        {

            SCommand c = new SCommand();
            c.Command = Command;
            c.uint16Para1 = P1;
            c.uint16Para2 = P2;
            _autoCommand[_ComIn++] = c;
            _ComIn %= TOTAL_COMMANDS;
        }

        public SCommand GetCommand()
        {

            // Returns the oldest command and advances the read index; when the queue is empty, it
            // returns a fresh SCommand with Command set to END.
            SCommand C = new SCommand();
            if (_ComIn != _ComOut)
            {
                C = _autoCommand[_ComOut++];
                _ComOut %= TOTAL_COMMANDS;
            }
            else
            {
                C.Command = ECommand.END;
            }
            return (C);
        }


        public SCommand getCurrentCommand()
        {
            SCommand C = new SCommand();
            if (_ComIn != _ComOut)
            {
                // Unlike GetCommand, this leaves _ComOut where it is, so the next GetCommand
                // returns this same entry.
                C = _autoCommand[_ComOut];
            }
            else
            {
                C.Command = ECommand.END;
            }
            return (C);
        }

        // reset fifo
        public void Clear()
        {
            // Resetting the indices alone makes both rings empty and drops every pending entry.
            _ComIn = _ComOut = 0;
            _UiIn = _UiOut = 0;

            SCommand c = new SCommand();
            c.Command = ECommand.END;
            c.uint8Para1 = 0;
            c.uint8Para2 = 0;
            c.uint8Para3 = 0;

            for (byte i = 0; i < TOTAL_COMMANDS; i++)
            {
                // Every slot gets the same END value, so a stale slot never holds an old command.
                _autoCommand[i] = c;
                _Ui[i] = ECommand.END;
            }
        }
    }
}
