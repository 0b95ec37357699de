/*
 * Ties one CPort to a set of public data objects that each load from, or write to, the monitor
 * through that port. Queued requests reach their handlers through commandTable, which
 * TORRALINCommunication indexes by command value. Handlers record success in bComOK and report set
 * failures with a message box. Relay, scan and clock methods skip the queue and write to the port
 * after waiting on ok2SendNextCommand, and several load methods also read directly without posting
 * to the UI ring. Seconds2Date and Date2Seconds convert between a seconds count and CDateTime with
 * year 10 as the origin, and firmware pages are sent with up to three tries.
 */
using System;
using System.Linq;
using System.Windows.Forms;



namespace UXCT60
{
    /// <summary>
    /// Front end to the monitoring unit over one serial port: public methods queue commands,
    /// TORRALINCommunication runs one per call, and each handler records its command on the UI queue so
    /// the form can see it finished.
    /// </summary>
    class TorraLin
    {
        /// <summary>
        /// Handler signature; each handler receives the dequeued record so it can read its
        /// parameters.
        /// </summary>
        private delegate void commandDelegate(SCommand C);

        #region HardwareType and ComOk

        private EHardwareType _hardwareType = EHardwareType.UXTM;
        public EHardwareType hardwareType
        {
            get
            {
                return _hardwareType;
            }
            set
            {
                _hardwareType = value;
            }
        }


        /// <summary>
        /// Starts true and is overwritten by the result of each load or send that stores one.
        /// Handlers that do not assign it leave the earlier value in place.
        /// </summary>
        private bool _bComOK = true;
        public bool bComOK
        {
            get
            {
                return _bComOK;
            }
        }

        #endregion
        private CPort port = new CPort();
        public CConfiguration configuration = new CConfiguration();
        public CRealtimeData realtimeData = new CRealtimeData();
        public CCurrentAlarm currentAlarm = new CCurrentAlarm();
        public CAlarmSetup alarmSetup = new CAlarmSetup();
        public CDiagnostic Diagnostic = new CDiagnostic();
        public CSystemNumber systemNumber = new CSystemNumber();
        public CSiteInformation siteInformation = new CSiteInformation();
        /// <summary>
        /// Shared by every request method and TORRALINCommunication. Its UI ring reports to the
        /// caller which command has been handled.
        /// </summary>
        private CCommandFIFO command = new CCommandFIFO();

        private bool _ComPortConnected = false;
        /// <summary>
        /// Gate for the direct port writes: wait2SendNextCommand loops until this is true, and only
        /// the ok2SendNextCommand setter changes it.
        /// </summary>
        private bool _ok2SendNextCommand = true;


        public CELSInformation elsInformation = new CELSInformation();
        public CBootLog bootLog = new CBootLog();


        /// <summary>
        /// Indexed by command value minus one. InItCommandDelegate fills all 20 slots from the
        /// constructor, so every index 0..19 holds a delegate.
        /// </summary>
        private commandDelegate[] commandTable = new commandDelegate[20];
        public CCodeState monitorCodeState = new CCodeState();

        private CFirmwareUpgrade firmwareUpgrade = new CFirmwareUpgrade();

        private CHistoryAlarm _ha = new CHistoryAlarm();

        public CPort Port
        {
            get
            {
                return port;
            }
        }

        public TorraLin()
        {
            InItCommandDelegate();
        }

        public bool openPort(string portName)
        {
            return port.openPort(portName);
        }

        public void closePort()
        {
            port.closePort();
        }

        /// <summary>
        /// Shows a modal box, so a failing set handler does not return until the user closes it.
        /// </summary>
        private void displayNotResponseErrorMessage(string msgString)
        {
            MessageBox.Show(msgString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        #region System Configuration requests

        public void getSystemConfiguration()
        {
            command.Add(ECommand.GET_CONFIGURATION);
        }

        /// <summary>
        /// Does not touch bComOK and posts GET_CONFIGURATION to the UI ring after the load call in
        /// every case.
        /// </summary>
        private void CmdGetSystemConfiguration(SCommand C)
        {
            configuration.loadMonitor( port );
            command.addUI(ECommand.GET_CONFIGURATION);
        }

        /// <summary>
        /// Same load with no queue entry and no UI entry.
        /// </summary>
        public void loadSystemConfiguration()
        {
            configuration.loadMonitor( port );
        }

        #endregion

        #region System Configuration setting
        public void setSystemConfiguration()
        {
            command.Add(ECommand.SET_CONFIGURATION);
        }

        /// <summary>
        /// Posts to the UI ring only on success. On failure an error box is shown, no
        /// SET_CONFIGURATION completion reaches GetUI, and bComOK is left unchanged.
        /// </summary>
        private void CmdSetSystemConfiguration(SCommand C)
        {
            if (configuration.setMonitor(port))
            {
                command.addUI(ECommand.SET_CONFIGURATION);
            }
            else
            {
                displayNotResponseErrorMessage("Failed to set UXCT!");
            }
        }

        #endregion

        #region Realtime Data

        public void GetRealtimeData()
        {
            command.Add(ECommand.GET_TEMPERATURE_AND_LEVEL);
        }

        /// <summary>
        /// Stores the load result in bComOK and then posts the UI entry even if the load failed, so
        /// bComOK must be checked after the entry is seen.
        /// </summary>
        private void CmdGetScanReading(SCommand C)
        {
            _bComOK = realtimeData.loadMonitorCellTemperatureAndLevel(port);
            command.addUI(ECommand.GET_TEMPERATURE_AND_LEVEL);
        }

        /// <summary>
        /// Direct form: same load and bComOK update, but nothing is queued or posted.
        /// </summary>
        public void getScanReading()
        {
            _bComOK = realtimeData.loadMonitorCellTemperatureAndLevel(port);
        }

        #endregion

        #region Current Alarm
        public void GetCurrentAlarm()
        {
            command.Add(ECommand.GET_CURRENT_AND_LATCH_ALARM);
        }

        private void cmdGetCurrentAlarm(SCommand C)
        {
            _bComOK = currentAlarm.loadMonitor(port);
            command.addUI(ECommand.GET_CURRENT_AND_LATCH_ALARM);
        }

        #endregion

        #region Get Alarm Threshold

        public void getAlarmThreshold()
        {
            command.Add(ECommand.GET_ALARM_THRESHOLD);
        }

        /// <summary>
        /// Loads at once, yet still posts GET_ALARM_THRESHOLD to the UI ring, unlike the other
        /// direct loaders.
        /// </summary>
        public void loadAlarmThresholdFromMonitor()
        {
            alarmSetup.loadMonitor(port);
            command.addUI(ECommand.GET_ALARM_THRESHOLD);
        }

        private void cmdGetAlarmThreshold(SCommand C)
        {
            alarmSetup.loadMonitor(port);
            command.addUI(ECommand.GET_ALARM_THRESHOLD);
        }

        #endregion

        #region Alarm Threshold setting + new command thru API

        public void setAlarmThreshold()
        {
            command.Add(ECommand.SET_ALARM_THRESHOLD);
        }

        /// <summary>
        /// Follows the same success-or-error-box pattern as CmdSetSystemConfiguration, without
        /// updating bComOK.
        /// </summary>
        private void cmdSetAlarmThreshold(SCommand C)
        {
            if (alarmSetup.setMonitor(port))
            {
                command.addUI(ECommand.SET_ALARM_THRESHOLD);
            }
            else
            {
                displayNotResponseErrorMessage("Failed to set alarm thresholds!");
            }
        }

        #endregion

        #region Diagnostic

        public void getDiagnostic()
        {
            command.Add(ECommand.GET_DIAGNOSTIC_INFORMATION);
        }

        private void cmdGetDiagnostic(SCommand C)
        {
            _bComOK = Diagnostic.loadMonitor(port);
            command.addUI(ECommand.GET_DIAGNOSTIC_INFORMATION);
        }

        #endregion

        #region System Number

        /// <summary>
        /// Direct load: it updates bComOK but posts no UI entry.
        /// </summary>
        public void downloadSystemNumber()
        {
            _bComOK = systemNumber.loadMonitor(port);
        }


        public void GetHardwareSystemNumber()
        {
            command.Add(ECommand.GET_SYSTEM_INFORMATION);
        }

        private void CmdGetSystemNumber(SCommand C)
        {
            _bComOK = systemNumber.loadMonitor(port);
            command.addUI(ECommand.GET_SYSTEM_INFORMATION);
        }

        /// <summary>
        /// numberType travels in uint8Para1, and CmdSetSystemNumber hands it to
        /// systemNumber.setMonitor.
        /// </summary>
        public void SetHardwareSystemNumber(Byte numberType)
        {
            command.Add(ECommand.SET_SYSTEM_INFORMATION, numberType);
        }

        private void CmdSetSystemNumber(SCommand C)
        {
            _bComOK = systemNumber.setMonitor(port, C.uint8Para1);
            command.addUI(ECommand.SET_SYSTEM_INFORMATION);
        }

        public UInt32 firmwareVersion  //from systemNumber.flashVersion "AB.CD.EF", generate the UInt32 number ABCDEF
        {
            get
            {
                UInt32 newVerUInt = 0;
                string tempStr = systemNumber.flashVersion;

                // Only the six digit positions are read; the characters at indices 2 and 5 are not
                // checked. For example, "01.23.45" gives 0*100000 + 1*10000 + 2*1000 + 3*100 +
                // 4*10 + 5 = 12345, and any other length gives 0.
                if (tempStr.Length == 8) //6 digits, 2 points
                {
                    newVerUInt = (UInt32)((tempStr[0] - '0') * 100000 + (tempStr[1] - '0') * 10000 + (tempStr[3] - '0') * 1000 + (tempStr[4] - '0') * 100 +
                                          (tempStr[6] - '0') * 10 + (tempStr[7] - '0'));

                }
                else
                {
                    newVerUInt = 0;
                }
                return newVerUInt;
            }
        }

        #endregion

        #region System Name

        public void getSiteInformation()
        {
            command.Add(ECommand.GET_SITE_INFORMATION);
        }


        private void cmdGetSiteInformation(SCommand C)
        {
            _bComOK = siteInformation.loadMonitor(port);
            command.addUI(ECommand.GET_SITE_INFORMATION);
        }

        public void setSiteInformation()
        {
            command.Add(ECommand.SET_SITE_INFORMATION);
        }

        /// <summary>
        /// Unlike the other set handlers, it also stores the outcome in bComOK before choosing
        /// between the UI entry and the error box.
        /// </summary>
        private void cmdSetSiteInformation(SCommand C)
        {
            _bComOK = siteInformation.setMonitor(port);
            if (_bComOK)
            {
                command.addUI(ECommand.SET_SITE_INFORMATION);
            }
            else
            {
                displayNotResponseErrorMessage("Failed to set system names!");
            }

        }

        #endregion

        #region Communication Control 

        public bool ComPortConnected
        {
            get
            {
                return _ComPortConnected;
            }
        }

        public bool ok2SendNextCommand
        {
            get
            {
                return _ok2SendNextCommand;
            }
            set
            {
                _ok2SendNextCommand = value;
            }
        }
        /// <summary>
        /// Returns at once when the flag is already true; otherwise it loops until the setter
        /// changes it. delay only counts iterations and is not read.
        /// </summary>
        private void wait2SendNextCommand()
        {
            int delay = 0;
            while (false == _ok2SendNextCommand)
            {
                delay++;
            }
        }
        #endregion

        #region Hardware control
        /// <summary>
        /// Clearing first drops every queued command and every pending UI entry, so this request
        /// replaces whatever was waiting. The function code goes into uint16Para1 and the ID into
        /// uint16Para2.
        /// </summary>
        public void HardwareControl(EHardwareControlFunction Function, UInt16 sensorID)
        {
            command.Clear();
            command.Add(ECommand.HARDWARE_CONTROL, (UInt16)Function, sensorID);
        }

        private void CmdStartHardwareControl(SCommand C)
        {
            // Uses the same layout the direct methods below build by hand: setTxHeader(4), a
            // 16-bit code, then the parameter.
            port.setTxHeader(4);
            port.setTxUInt16(C.uint16Para1);
            port.setTxUInt16(C.uint16Para2);
            _bComOK = port.sendCommand(1);
            command.addUI(ECommand.HARDWARE_CONTROL);
        }

        /// <summary>
        /// Bypasses the queue: after the wait it sends code 6 followed by a 32-bit value, and posts
        /// no UI entry.
        /// </summary>
        public void setRealtimeClock(UInt32 timeSeconds)
        {
            wait2SendNextCommand();
            port.setTxHeader(4);
            port.setTxUInt16(6);
            port.setTxUInt32(timeSeconds);
            _bComOK = port.sendCommand(1);
        }

        public void startSensorDiscover()
        {
            // Set before the request is queued, so the flag is already in place when the discovery
            // command is later sent from the queue.
            port.bSensorDiscovery = true;
            HardwareControl(EHardwareControlFunction.DISCOVER_SENSOR, 0);
        }

        public void turnOnSensorLight(UInt16 sensorID)
        {
            HardwareControl(EHardwareControlFunction.TURN_ON_SENSOR_LIGHT, sensorID);
        }

        public void turnOffSensorLight(UInt16 sensorID)
        {
            HardwareControl(EHardwareControlFunction.TURN_OFF_SENSOR_LIGHT, sensorID);
        }

        /// <summary>
        /// Direct send with code 4; turnOffAlarmContact is identical except for code 5. Neither
        /// posts a UI entry.
        /// </summary>
        private void turnOnAlarmContact(UInt16 Relay)
        {
            wait2SendNextCommand();

            port.setTxHeader(4);
            port.setTxUInt16(4);
            port.setTxUInt16(Relay);
            _bComOK = port.sendCommand(1);
        }

        private void turnOffAlarmContact(UInt16 Relay)
        {
            wait2SendNextCommand();

            port.setTxHeader(4);
            port.setTxUInt16(5);
            port.setTxUInt16(Relay);
            _bComOK = port.sendCommand(1);
        }

        public void turnOnUxctRelay(UInt16 Relay)
        {
            turnOnAlarmContact(Relay);
        }
        public void turnOffUxctRelay(UInt16 Relay)
        {
            turnOffAlarmContact(Relay);
        }

        /// <summary>
        /// Sends code 8 followed by a single byte, unlike the 16-bit parameter of the other direct
        /// commands.
        /// </summary>
        public void stopMonitorScan(byte Control)
        {
            wait2SendNextCommand();

            port.setTxHeader(4);
            port.setTxUInt16(8);
            port.setTxUInt8(Control);  //0: shutdown adc scan 1: stop adc scan 2: restart adc scan
            _bComOK = port.sendCommand(1);
        }

        /// <summary>
        /// Code 9 followed by a zero 16-bit parameter.
        /// </summary>
        public void startMonitorScan()
        {
            wait2SendNextCommand();

            port.setTxHeader(4);
            port.setTxUInt16(9);
            port.setTxUInt16((UInt16)0);
            _bComOK = port.sendCommand(1);
        }

        public void clearBootLog()
        {
            HardwareControl(EHardwareControlFunction.CLEAR_BOOT_LOG, 0);
        }

        public void turnOnELSiLight(UInt16 lightID)
        {
            HardwareControl(EHardwareControlFunction.TURN_ON_ELSI_LIGHT, lightID);
        }

        public void turnOffELSiLight(UInt16 lightID)
        {
            HardwareControl(EHardwareControlFunction.TURN_OFF_ELSI_LIGHT, lightID);
        }

        public void startSensorStandalone()
        {
            HardwareControl(EHardwareControlFunction.START_SENSOR_STANDALONE, 0);
        }
        #endregion 
        #region ELSI Information

        public void getCellSensorInformation(UInt16 sensorID)
        {
            // Only the low byte survives the cast, because uint8Para1 carries it; 300 becomes 44.
            command.Add(ECommand.GET_SENSOR_INFORMATION, (byte)sensorID);
        }

        private void cmdSensorInformation(SCommand C)
        {
            _bComOK = elsInformation.loadMonitor(port, (byte)C.uint8Para1);
            command.addUI(ECommand.GET_SENSOR_INFORMATION);
        }

        /// <summary>
        /// Direct load; its result is neither stored in bComOK nor returned.
        /// </summary>
        public void loadSensorInformation(byte sensorID)
        {
            elsInformation.loadMonitor(port, sensorID);
        }

        #endregion

        #region Boot Log

        public void GetBootLog()
        {
            command.Add(ECommand.GET_BOOT_LOG);
        }

        private void CmdGetBootLog(SCommand C)
        {
            _bComOK = bootLog.loadMonitor(port);
            command.addUI(ECommand.GET_BOOT_LOG);
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Maps table slot to handler; TORRALINCommunication uses the command value minus one, so slot
        /// 0 serves command value 1. Slot 14 and 16 to 19 stay reserved.
        /// </summary>
        private void InItCommandDelegate()
        {
            // Every slot starts as CmdReserved, so indexes without a named handler run a handler
            // that does nothing and posts no UI entry.
            for (int i = 0; i < 20; i++)
            {
                commandTable[i] = CmdReserved;
            }
            commandTable[0] = CmdGetSystemNumber;
            commandTable[1] = CmdSetSystemNumber;
            commandTable[2] = CmdGetScanReading;
            commandTable[3] = CmdStartHardwareControl;
            commandTable[4] = CmdGetBootLog;
            commandTable[5] = CmdSetSystemConfiguration;
            commandTable[6] = CmdGetSystemConfiguration;
            commandTable[7] = cmdSensorInformation;
            commandTable[8] = cmdGetDiagnostic;
            commandTable[9] = cmdGetAlarmThreshold;
            commandTable[10] = cmdSetAlarmThreshold;
            commandTable[11] = cmdGetCurrentAlarm;
            commandTable[12] = CmdReserved;

            commandTable[13] = cmdGetSiteInformation;

            commandTable[15] = cmdSetSiteInformation;
        }

        private void CmdReserved(SCommand C)
        {

        }

        /// <summary>
        /// Takes at most one command per call. Values of 20 or more skip dispatch, and smaller
        /// values select commandTable[value - 1], so value 1 runs slot 0. Returns true whatever the
        /// handler did.
        /// </summary>
        public bool TORRALINCommunication()
        {
            SCommand Command;
            Command = command.GetCommand();

            if ((int)Command.Command < 20)
            {
                commandTable[(byte)Command.Command - 1](Command);
            }
            return true;
        }

        /// <summary>
        /// Peeks at the head without dequeuing it.
        /// </summary>
        public SCommand getCurrentCommand()
        {
            return command.getCurrentCommand();
        }

        public void clearCommand()
        {
            command.Clear();
        }

        /// <summary>
        /// Returns END when no handled command is waiting to be read.
        /// </summary>
        public ECommand getUICommand()
        {
            return command.GetUI();
        }

        public CDateTime Seconds2Date(UInt32 Seconds)
        {
            // Indexes into employeeSettings, which only holds the six fields until they are copied
            // into nDT.
            const byte CFGREC_YEAR = 0;
            const byte CFGREC_MONTH = 1;
            const byte CFGREC_DATE = 2;
            const byte CFGREC_HOUR = 3;
            const byte CFGREC_MINUTE = 4;
            const byte CFGREC_SECOND = 5;

            byte[] employeeSettings = new byte[6];
            // Days before each month in a year of 365 days; index 12 holds the year length.
            UInt32[] yearLost = new UInt32[13] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };

            UInt32 minutes, hours, days, years, years4, years100, daysFromStart;
            byte month, date;

            CDateTime nDT = new CDateTime();

            // Splits off seconds, minutes and hours; days is then the number of whole days since
            // second 0.
            employeeSettings[CFGREC_SECOND] = (byte)(Seconds % 60);
            minutes = Seconds / 60;

            employeeSettings[CFGREC_MINUTE] = (byte)(minutes % 60);
            hours = minutes / 60;

            employeeSettings[CFGREC_HOUR] = (byte)(hours % 24);
            days = hours / 24;

            // Moves the origin back 365 + 366 = 731 days to the start of year 8, so that each
            // 1461-day block begins with a year divisible by 4.
            daysFromStart = days + 365 + 366;
            // years100 counts leap days passed: one for each whole 1461-day block, plus one when
            // the remainder years4 is 60 or more, which is past February 29 of the block's first
            // year.
            years100 = daysFromStart / 1461;
            years4 = daysFromStart % 1461;
            if (years4 >= 60) years100 += 1;
            // With leap days removed, whole 365-day years give the year count and the rest is the
            // day of the year. When years4 lies in 60..365 the leap day just counted belongs to
            // this same year, so it is added back.
            years = (daysFromStart - years100) / 365;
            daysFromStart = daysFromStart - years * 365 - years100;
            if ((years4 <= 365) && (years4 >= 60)) daysFromStart += 1;
            employeeSettings[CFGREC_YEAR] = (byte)(years + 8);
            // Steps month down from 12 until the month's starting day is not past daysFromStart.
            // After February the start moves one day later in a year divisible by 4.
            month = 13;
            UInt32 comp = (UInt32)366;

            while (daysFromStart < comp)
            {
                month -= 1;
                comp = yearLost[month - 1];
                if ((month > 2) && ((employeeSettings[CFGREC_YEAR] % 4) == 0))
                    comp += 1;
            }

            // Worked example: 0 seconds gives daysFromStart 731, leap count 1, years 2, day 0,
            // Year 10, month 1 and date 1, so 01/01/2010 00:00:00. 789 days gives Year 12, month 2
            // and date 59 - 31 + 1 = 29.
            date = (byte)(daysFromStart - comp + 1);
            employeeSettings[CFGREC_MONTH] = (byte)month;
            employeeSettings[CFGREC_DATE] = (byte)date;

            // All six computed values fall inside the CDateTime setter ranges, so each assignment
            // is kept.
            nDT.Year = employeeSettings[CFGREC_YEAR];
            nDT.Month = employeeSettings[CFGREC_MONTH];
            nDT.Day = employeeSettings[CFGREC_DATE];
            nDT.Hour = employeeSettings[CFGREC_HOUR];
            nDT.Minute = employeeSettings[CFGREC_MINUTE];
            nDT.Second = employeeSettings[CFGREC_SECOND];

            
            return nDT;
        }

        /// <summary>
        /// Inverse of Seconds2Date with the same origin. The day count is 365 per year since year
        /// 10, plus the month's starting day, plus the date minus one, plus the leap days already
        /// passed.
        /// </summary>
        public UInt32 Date2Seconds(CDateTime Temp)
        {
            UInt32 TempSec;
            UInt32[] yearLost = new UInt32[13] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
            UInt32 days;
            Byte Year;
            Byte Month;
            Byte Date;
            Byte Hour;
            Byte Minute;
            Byte Second;

            Year = Temp.Year;
            Month = Temp.Month;
            Date = Temp.Day;
            Hour = Temp.Hour;
            Minute = Temp.Minute;
            Second = Temp.Second;

            // Assumes Year is 10 or more, the origin year.
            days = 365u * (Year - 10u) + yearLost[Month - 1] + (Date - 1u);
            // Counts February 29ths in years before this one: Year 12 gives 3 / 4 = 0, and Year 13
            // gives 1 for year 12. The test below adds this year's own leap day once February is
            // over.
            days += (UInt32)(Year - 9) / 4;
            if ((Month > 2) && ((Year % 4) == 0))
                days += 1;

            // For example, Year 10, Month 3, Day 1 at 00:00:10 gives days 59 and 59 * 86400 + 10 =
            // 5097610, which Seconds2Date turns back into that same date.
            TempSec = Second + (60u * Minute) + (3600u * (Hour + (24u * days)));
            return TempSec;
        }
        #endregion

        #region getMonitorCodeState 
        /// <summary>
        /// Both methods read the port directly, outside the queue, and return the load result
        /// without storing it in bComOK.
        /// </summary>
        public bool getMonitorCodeState()
        {
            return monitorCodeState.loadMonitor(port);
        }

        public bool getSensorFirmwareUpgradeStatus()
        {
            return monitorCodeState.loadSensorFirmwareUpgradeStatus(port);
        }
        #endregion

        #region firmware upgrade

        public void setELSiCodeByte(int i, byte Data)
        {
            firmwareUpgrade.setCodeByte(i, Data);
        }

        /// <summary>
        /// Calls sendCode up to three times and stops at the first success. The third try's result
        /// is returned as it is.
        /// </summary>
        public bool sendELSiCodePage(UInt32 Page)
        {

            if (firmwareUpgrade.sendCode(port, Page))
            {
                return true;
            }
            else
            {
                if (firmwareUpgrade.sendCode(port, Page))
                {
                    return true;
                }
                else
                {
                    return firmwareUpgrade.sendCode(port, Page);
                }

            }
        }

        /// <summary>
        /// Same three-try pattern, using sendSensorCode.
        /// </summary>
        public bool sendSensorCodePage(UInt32 Page)
        {
            if (firmwareUpgrade.sendSensorCode(port, Page))
            {
                return true;
            }
            else
            {
                if (firmwareUpgrade.sendSensorCode(port, Page))
                {
                    return true;
                }
                else
                {
                    return firmwareUpgrade.sendSensorCode(port, Page);
                }

            }
        }
        #endregion

        #region history alarm
        public CHistoryAlarm historyAlarm
        {
            get
            {
                return _ha;
            }
        }

        public bool loadHistoryAlarm(UInt16 recordID)
        {
            // Direct load of one record by ID; bComOK is not changed.
            return _ha.loadMonitor(port, recordID);
            
        }
        #endregion

        /// <summary>
        /// Help topic numbers; ABOUT_GARDALOR and HELP_TEXT share the value 30.
        /// </summary>
        public enum EHelpTopicID
        {
            //--- THIS FIRST ONE SHOULD ALWAYS BE HELP ABOUT //  (Fixed at 10) 
            SMBRCH_ABOUT = 10,
            /// <summary>
            /// Because two names share 30, turning the value 30 back into a name can yield either
            /// one.
            /// </summary>
            SMBRCH_ABOUT_GARDALOR = 30,  // Needs to match SMBCRH_HELP_TEXT
            SMBRCH_GLOSSARY_TERM = 50,
            SMBRCH_MEASUREMENT_CAPABILITES = 80,
            SMBRCH_MODEL_NUMBER = 100,
            SMBRCH_NAVIGATING_BRC = 140,
            /// <summary>
            /// Declaration order does not follow numeric order. The values run in steps of 10 from
            /// 10 to 230, with 20 absent.
            /// </summary>
            SMBRCH_PANEL_CONTROLS_INDICATORS = 120,
            SMBRCH_ACCESSORIES = 110,
            SMBRCH_OPERATING_MODES = 90,
            SMBRCH_OVERVIEW = 70,
            SMBRCH_SYSTEM_SPECS = 130,
            SMBRCH_STARTUP_ACCEPT_REPORT = 150,
            SMBRCH_SUPPORTED_SYS_CONFIG = 60,
            SMBRCH_HELP_TEXT = 30,
            SMBRCH_VERIFY_REAL_TIME_DATA = 40,
            SMBRCH_VIEW_ALARM_STATUS = 160,
            SMBRCH_SETUP_SMBRC_CONFIGURATOR = 170,
            SMBRCH_SET_UP_NETWORK = 180,
            SMBRCH_VIEW_DISCHARGE_EVENT = 190,
            SMBRCH_USE_CONFIG_TOOL = 200,
            SMBRCH_INSTALLATION_STARTUP = 210,
            SMBRCH_VERIFY_INSTALLATION = 220,
            SMBRCH_CONFIGURING_VERIFYING_SETUP = 230
        }
    }
}
