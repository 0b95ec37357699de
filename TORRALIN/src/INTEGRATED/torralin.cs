using System;
using System.IO.Ports;
using System.Windows.Forms;
using TORRALIN;

namespace INTEGRATED
{
    /// <summary>
    /// Facade over one monitor link. Public methods queue commands, the handlers in commandTable
    /// run them, and addUI reports each finished command to the form.
    /// </summary>
    class TorraLin
    {
        /// <summary>
        /// SMBRCH_ABOUT_GARDALOR and SMBRCH_HELP_TEXT both have the value 30, so they compare equal
        /// and converting 30 back to a name can give either one.
        /// </summary>
        public enum EHelpTopicID
        {
            SMBRCH_ABOUT_GARDALOR = 30,
            SMBRCH_ABOUT = 10,
            SMBRCH_GLOSSARY_TERM = 50,
            SMBRCH_MEASUREMENT_CAPABILITES = 80,
            SMBRCH_MODEL_NUMBER = 100,
            SMBRCH_NAVIGATING_BRC = 140,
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
            SMBRCH_CONFIGURING_VERIFYING_SETUP = 230,
        };

        /// <summary>
        /// Passed to every loadMonitor and sendMonitor call, so it must be set before the first
        /// command is processed.
        /// </summary>
        public TORRALIN.MainSMBRCForm mParent;

        public EHardwareType hardwareType
        {
            get
            {
                return (_hardwareType);
            }
            set
            {
                _hardwareType = value;
            }
        }

        // communcation
        private bool _bComOK = true;

        /// <summary>
        /// Holds the result of the most recent load or system names set.
        /// </summary>
        public bool bComOK { get { return (_bComOK); } }

        public CPort port = new CPort();

        /// <summary>
        /// Shared by the public request methods and TORRALINCommunication. It has no locking, so both
        /// sides are expected to run on the same thread.
        /// </summary>
        private CCommandFIFO command = new CCommandFIFO();

        private EHardwareType _hardwareType = EHardwareType.UXTM;

        public CConfiguration configuration = new CConfiguration();

        public CRealtimeData realtimeData = new CRealtimeData();

        public CCurrentAlarm currentAlarm = new CCurrentAlarm();

        public CAlarmSetup alarmSetup = new CAlarmSetup();

        public CDiagnostic Diagnostic = new CDiagnostic();

        public CSystemNumber systemNumber = new CSystemNumber();

        public CSiteInformation siteInformation = new CSiteInformation();


        private bool _ComPortConnected = false;

        /// <summary>
        /// Only read by wait2SendNextCommand; something outside this class has to clear it and set
        /// it again.
        /// </summary>
        private bool _ok2SendNextCommand = true;

        public CELSInformation elsInformation = new CELSInformation();

        // TORRALIN boot log information
        public CBootLog bootLog = new CBootLog();

        /// <summary>
        /// Every handler takes the dequeued command, although most of them ignore it.
        /// </summary>
        delegate void commandDelegate(SCommand C);
        // delegate table to hold the pointer to the routine which process these command from PC
        commandDelegate[] commandTable = new commandDelegate[20];

        public CCodeState monitorCodeState = new CCodeState();

        CFirmwareUpgrade firmwareUpgrade = new CFirmwareUpgrade();

        CHistoryAlarm _ha = new CHistoryAlarm();

        // constructor
        public TorraLin()
        {
            // The table must be filled before TORRALINCommunication can dispatch anything.
            InItCommandDelegate();

        }
        public CPort Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }

        /////////////////////MIRROR OPERATIONS //////////////////////////
        public bool openPort(string portName)
        {
            return port.openPort(portName);
        }

        public void closePort()
        {
            port.closePort();

        }
        private void displayNotResponseErrorMessage(string msgString)
        {
            MessageBox.Show(msgString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        //============================= COMMAND =======================================
        //
        public void getSystemConfiguration()
        {
            command.Add(ECommand.GET_CONFIGURATION);
        }
        private void CmdGetSystemConfiguration(SCommand C)
        {           
                // Only tells the form that the command is done. No data is transferred here.
                command.addUI(ECommand.GET_CONFIGURATION);
        }
        // read 
        public void loadSystemConfiguration()
        {

        }
        //
        public void setSystemConfiguration()
        {
            command.Add(ECommand.SET_CONFIGURATION);
        }
        private void CmdSetSystemConfiguration(SCommand C)
        {
        }
        // get real time data
        public void GetRealtimeData()
        {
            command.Add(ECommand.GET_TEMPERATURE_AND_LEVEL);
        }

        private void CmdGetScanReading(SCommand C)
        {
            {
                // realtimeData collected one by one last time collect
                _bComOK = realtimeData.loadMonitorCellTemperatureAndLevel(mParent);
                // The form is told about completion even when the load failed; check bComOK for
                // the result.
                command.addUI(ECommand.GET_TEMPERATURE_AND_LEVEL);
            }
        }

        // get real time data
        //
        public void getScanReading()
        {
            // Runs the transfer right away on the calling thread and skips the queue.
            _bComOK = realtimeData.loadMonitorCellTemperatureAndLevel(mParent);

        }

        // GET ALARM 
        public void GetCurrentAlarm()
        {
            command.Add(ECommand.GET_CURRENT_AND_LATCH_ALARM);
        }

        private void cmdGetCurrentAlarm(SCommand C)
        {
            // send request to monitor
            // get respond get data structure
            _bComOK = currentAlarm.loadMonitor(mParent);
            command.addUI(ECommand.GET_CURRENT_AND_LATCH_ALARM);


        }

        // get alarm threshold
        //
        public void getAlarmThreshold()
        {
            // not load saved value, load type of threshold LAT/HAT 
            command.Add(ECommand.GET_ALARM_THRESHOLD);
        }
        public void loadAlarmThresholdFromMonitor()
        {
            // Reports completion without adding a queued command or loading anything.
            command.addUI(ECommand.GET_ALARM_THRESHOLD);

        }


        private void cmdGetAlarmThreshold(SCommand C)
        {
            // The return value is ignored here, so bComOK stays as it was.
            alarmSetup.loadMonitor(mParent);
            command.addUI(ECommand.GET_ALARM_THRESHOLD);
        }
        //
        public void setAlarmThreshold()
        {
            command.Add(ECommand.SET_ALARM_THRESHOLD);
        }


        private void cmdSetAlarmThreshold(SCommand C)
        {
            // On failure nothing goes to the UI queue, so the form never sees this command
            // complete and only the message box is shown.
            if (alarmSetup.sendMonitor(mParent))
                command.addUI(ECommand.SET_ALARM_THRESHOLD);
            else
                displayNotResponseErrorMessage("Failed to set alarm thresholds!");
        }

        public void getDiagnostic()
        {
            command.Add(ECommand.GET_DIAGNOSTIC_INFORMATION);
        }
        private void cmdGetDiagnostic(SCommand C)
        {
            command.addUI(ECommand.GET_DIAGNOSTIC_INFORMATION);
        }

        public void downloadSystemNumber()
        {
            // Runs immediately, unlike GetHardwareSystemNumber, which only queues the request.
            _bComOK = systemNumber.loadMonitor(mParent);
        }
        // get software number
        public void GetHardwareSystemNumber()
        {
            command.Add(ECommand.GET_SYSTEM_INFORMATION);
        }
        // get firmware number
        private void CmdGetSystemNumber(SCommand C)
        {
            _bComOK = systemNumber.loadMonitor(mParent);
            command.addUI(ECommand.GET_SYSTEM_INFORMATION);
        }
        //
        public void SetHardwareSystemNumber(byte numberType)
        {
            command.Add(ECommand.SET_SYSTEM_INFORMATION, numberType);
        }
        private void CmdSetSystemNumber(SCommand C)
        {
            command.addUI(ECommand.SET_SYSTEM_INFORMATION);
        }
        /// <summary>
        /// Expects flashVersion in the form "dd.dd.dd". Positions 2 and 5 are skipped as
        /// separators. For example "01.02.03" gives 10203. Any other length gives 0.
        /// </summary>
        public uint firmwareVersion
        {
            get
            {
                UInt32 temp = 0;
                String version = systemNumber.flashVersion;
                if (version.Length == 8)
                {
                    temp = ((UInt32)(version[0] - '0')) * 100000 + ((UInt32)(version[1] - '0')) * 10000
                    + ((UInt32)(version[3] - '0')) * 1000 + ((UInt32)(version[4] - '0')) * 100 + ((UInt32)(version[6] - '0')) * 10 + ((UInt32)(version[7] - '0'));
                }
                else
                    temp = 0;

                return (temp);
            }
        }

        public void getSiteInformation()
        {
            command.Add(ECommand.GET_SITE_INFORMATION);
        }

        private void cmdGetSiteInformation(SCommand C)
        {
            command.addUI(ECommand.GET_SITE_INFORMATION);
        }
        public void setSiteInformation()
        {
            command.Add(ECommand.SET_SITE_INFORMATION);
        }

        private void cmdSetSiteInformation(SCommand C)
        {
            _bComOK = siteInformation.setMonitor(port);
            if (_bComOK)
                command.addUI(ECommand.SET_SITE_INFORMATION);
            else
                displayNotResponseErrorMessage("Failed to set system names!");
        }

        public bool ComPortConnected
        {
            get
            {
                return (_ComPortConnected);
            }
        }

        public bool ok2SendNextCommand
        {
            get
            {
                return (_ok2SendNextCommand);
            }
            set
            {
                _ok2SendNextCommand = value;
            }
        }

        // blocked all other command send (coming from the protocode thread)
        // this is to be run on the gui thread, no protocol thread allow other command
        // thus just wait
        // used when user close the form or want to start something,
        void wait2SendNextCommand()
        {
            int i = 0;

            while (!(_ok2SendNextCommand))
            {
                i++;
                // do nothing
                //
            }
            return;
        }


        // hareware control function
        public void HardwareControl(EHardwareControlFunction Function, UInt16 sensorID)
        {
            // send command directly, clear command fifo first, make sure will be sent
            command.Clear();
            // Function and sensorID go into the two 16-bit parameters of the queued command.
            command.Add(ECommand.HARDWARE_CONTROL, (UInt16)Function, sensorID);

        }
        private void CmdStartHardwareControl(SCommand C)
        {
            command.addUI(ECommand.HARDWARE_CONTROL);
        }
        // send time to TORRALIN
        public void setRealtimeClock(UInt32 timeSeconds)
        {
            // timeSeconds is unused; the method only waits until sending is allowed.
            wait2SendNextCommand();
        }

        // start sensor discovery
        public void startSensorDiscover()
        {
            // Set before the command is queued so the port is already in discovery mode when the
            // reply arrives.
            port.bSensorDiscovery = true;
            HardwareControl(EHardwareControlFunction.DISCOVER_SENSOR, 0);
        }
        // TORRALIN control sensor
        public void turnOnSensorLight(UInt16 sensorID)
        {
            HardwareControl(EHardwareControlFunction.TURN_ON_SENSOR_LIGHT, sensorID);
        }
        public void turnOffSensorLight(UInt16 sensorID)
        {
            HardwareControl(EHardwareControlFunction.TURN_OFF_SENSOR_LIGHT, sensorID);
        }
        private void turnOnAlarmContact(UInt16 Relay)
        {
            wait2SendNextCommand();

        }
        private void turnOffAlarmContact(UInt16 Relay)
        {
            wait2SendNextCommand();
        }

        public void turnOnUxctRelay(UInt16 Relay)
        {
            turnOnAlarmContact(Relay);
        }

        public void turnOffUxctRelay(UInt16 Relay)
        {
            turnOffAlarmContact(Relay);
        }

        public void stopMonitorScan(Byte Control)
        {
            wait2SendNextCommand();
        }
        public void startMonitorScan()
        {
            wait2SendNextCommand();
        }

        // reset the eboot log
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

        public void getCellSensorInformation(UInt16 sensorID)
        {
            // Loads sensor details immediately and then also queues the command. The handler
            // refreshes readings and reports completion.
            elsInformation.loadMonitor(mParent, sensorID);
            command.Add(ECommand.GET_SENSOR_INFORMATION, (byte)sensorID);
        }
        private void cmdSensorInformation(SCommand C)
        {
            // download fresh temperature and levle first
            realtimeData.loadMonitorCellTemperatureAndLevel(mParent);
            command.addUI(ECommand.GET_SENSOR_INFORMATION);
        }
        public void loadSensorInformation(byte sensorID)
        {
            // status changed already
            elsInformation.loadMonitor(mParent, sensorID);
        }

        // boot log
        //
        public void GetBootLog()
        {
            command.Add(ECommand.GET_BOOT_LOG);
        }
        private void CmdGetBootLog(SCommand C)
        {
            command.addUI(ECommand.GET_BOOT_LOG);
        }

        // construct delegate command processing table
        void InItCommandDelegate()
        {
            // intialised all as dummy function first
            for (byte i = 0; i < 20; i++)
                commandTable[i] = CmdReserved;
            // load function pointers for comand received from PC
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
            // Slot 14 and slots 16 to 19 keep CmdReserved.
            commandTable[15] = cmdSetSiteInformation;
        }
        // dummy command does nothing
        void CmdReserved(SCommand C)
        {
        }
        /////////////////////////////ON TORRALIN COMMUNICATION /////////////////////////////////////





        // Main communication to or from PC
        // return true if success
        // false otherwise
        public bool TORRALINCommunication()
        {

            SCommand C;
            // When the queue is empty this returns END and does not block.
            C = command.GetCommand();
            // peek first to examine command again here
            if ((byte)C.Command < 20)
                // handle procesing according to delegate table
                commandTable[(byte)C.Command - 1](C);

            // Returns true every time, whatever the handler did.
            return true;
        }

        //
        public SCommand getCurrentCommand()
        {
            return (command.getCurrentCommand());
        }

        ////////////////////////////////////////////////////////////////////////////////////
        public void clearCommand()
        {
            command.Clear();
        }

        // for main GUI to query whether it needs to do something
        public ECommand getUICommand()
        {
            return command.GetUI();
        }

        /// <summary>
        /// Counts seconds from 00:00:00 on 1 January 2010 and returns Year as years since 2000. For
        /// example, 0 gives 01/01/2010 00:00:00.
        /// </summary>
        public CDateTime Seconds2Date(UInt32 Seconds)
        {//!< This function breaks down the given time_t value into (now local) values
         //!< that can be more easily used for printing and displaying purposes.
         //!< For example, if time_t contains the time when a message is received.
         //!< Then BreakDownTime() function returns the time in terms of year, month
         //!< days etc.

            CDateTime Temp = new CDateTime();
            // Number of days from Begin of the non Leap year
            UInt32[] _ytab = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
            UInt32 qmin;
            UInt32 hour;
            UInt32 mday, qday, hday;
            UInt32 qday2;
            UInt32 lpday, ysday, years;
            byte cyear, cmon, cmday, chour, cmin, csec;

            // Calulate total minutes, and remaining seconds.
            qmin = Seconds / 60;
            csec = (Byte)(Seconds - qmin * 60);

            // Calulate total hours, and remaining minutes.
            hour = qmin / 60;
            cmin = (Byte)(qmin - hour * 60);

            // Calulate total days, and remaining hours.
            mday = hour / 24;
            chour = (Byte)(hour - mday * 24);

            // Days counted from the start of the leap year cycle
            qday = mday + 365 + 366;
            qday2 = qday / 1461;
            lpday = qday % 1461;

            // Calculate the cumulative number of leap days.
            if (lpday >= 60)
            {
                qday2++;
            }

            // Calulate total years, and remaining days.
            years = (qday - qday2) / 365;
            ysday = qday - (years * 365) - qday2;

            // Inside the leap year itself, from 29 February on, the extra day belongs to the
            // current year.
            if ((lpday >= 60) && (lpday <= 365))
            {
                ysday++;
            }

            // Years is counted from 2008, so adding 8 gives years since 2000.
            cyear = (Byte)(years + 8);

            // Calulate total months, and remaining days.

            cmon = 13;
            // Walks months down from December until the month start is at or below ysday. From
            // March on, one day is added in leap years.
            hday = 366;
            while (ysday < hday)
            {
                cmon--;
                hday = _ytab[cmon - 1];
                if ((cmon > 2) && (((cyear + 2000) & 0x03) == 0))
                {
                    hday++;
                }
            };
            // ysday is zero-based, so ysday 0 is the 1st of the month.
            cmday = (byte)(ysday - hday + 1);

            Temp.Year = cyear;
            Temp.Month = cmon;
            Temp.Day = cmday;
            Temp.Hour = chour;
            Temp.Minute = cmin;
            Temp.Second = csec;
            return Temp;
        }

        // date to second
        public UInt32 Date2Seconds(CDateTime Temp)
        {//!< The following value contains the number of seconds that 
         //!< have elapsed since 00:00:00, January 1st, 2010.

            UInt32 time;

            UInt32[] _ytab = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };

            UInt32 Ldays;

            Byte Year = Temp.Year;
            Byte Mon = Temp.Month;
            Byte Day = Temp.Day;
            Byte Hours = Temp.Hour;
            Byte Min = Temp.Minute;
            Byte Sec = Temp.Second;

            // For example, 1 March 2012 gives 365*2 + 59 + 0 = 789 days.
            Ldays = 365 * (Year - 10u) + _ytab[Mon - 1] + (Day - 1u);

            // Counts the leap days of full years since 2010. For Year 12 this is (11-8)/4 = 0,
            // because 2012 has not finished yet.
            Ldays += (uint)((Year - 1) - 8) / 4;
            // Adds the leap day of the current year once the date is past February. In the example
            // above this gives 790.
            if ((Mon > 2) && (((Year + 0x00) & 0x03) == 0))
                Ldays++;

            // The result is a UInt32, so it covers about 136 years after 2010.
            time = Sec + 60u * Min + 3600u * (Hours + 24u * Ldays);

            return time;
        }

        public bool getMonitorCodeState()
        {

            return false;
        }
        public bool getSensorFirmwareUpgradeStatus()
        {
            return false;
        }

        public void setELSiCodeByte(int i, byte Data)
        {
            firmwareUpgrade.setCodeByte(i, Data);
        }
        /// <summary>
        /// Tries up to three times and returns true on the first success. Only the third attempt's
        /// result is passed on when the first two fail.
        /// </summary>
        public bool sendELSiCodePage(uint Page)
        {
            // try three times if failed still consider beging fail,
            if (!firmwareUpgrade.sendCode(port, Page))
                if (!firmwareUpgrade.sendCode(port, Page))
                    return (firmwareUpgrade.sendCode(port, Page));
                else
                    return true;
            else
                return true;
        }

        /// <summary>
        /// Same three-attempt retry as sendELSiCodePage, for the sensor upload.
        /// </summary>
        public bool sendSensorCodePage(uint Page)
        {
            // try three times if failed still consider beging fail,
            if (!firmwareUpgrade.sendSensorCode(port, Page))
                if (!firmwareUpgrade.sendSensorCode(port, Page))
                    return (firmwareUpgrade.sendSensorCode(port, Page));
                else
                    return true;
            else
                return true;
        }

        public CHistoryAlarm historyAlarm
        {
            get
            {
                return _ha;
            }
        }

        public bool loadHistoryAlarm(UInt16 recordID)
        {
            return false;
        }
    }

}
