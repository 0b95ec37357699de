using System;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;

namespace TORRALIN
{
    /// <summary>
    /// Front end to one monitor unit. Public Get/Set methods only queue commands; TORRALINCommunication
    /// later runs one queued command per call through commandTable, against the same port.
    /// </summary>
    class TorraLin
    {
        public bool portConnectionError { get { return port.portConnectionError; } }
        public UInt32 monitorRunningModuleInformation { get { return port.monitorRunningModuleInformation; } }
        private bool _bComOK = false;
        private EHardwareType _hardwareType = EHardwareType.UXTM;
        public EHardwareType hardwareType { set { _hardwareType = value; } get { return _hardwareType; } }
        private delegate void commandDelegate(SCommand C);
        /// <summary>
        /// Dispatch table indexed by command value minus one; see TORRALINCommunication. Any handler
        /// added must also be set in InItCommandDelegate.
        /// </summary>
        private commandDelegate[] commandTable = new commandDelegate[65];
        public bool bComOK { get { return _bComOK; } }
               
        public string[] UXTMConfigName = { 
            "1X18X1", "1X12X2", "2X12X2", "1X24X2", "1X6X4", "2X6X4", "3X6X4", "4X6X4", "1X12X4", "2X12X4", 
            "1X4X6", "2X4X6", "3X4X6", "4X4X6",     "1X8X6", "2X8X6", "3X8X6", 
            "1X3X8", "2X3X8", "3X3X8", "4X3X8",     "1X6X8", "2X6X8", "3X6X8", "4X6X8",     "1X2X12", "2X2X12", "3X2X12", "4X2X12", 
            "1X4X12", "2X4X12", "3X4X12", "4X4X12", "1X3X16", "2X3X16", "3X3X16", "4X3X16", "1X7X6", "2X7X6", "3X7X6", "1X23X2" };

        public string[] UXIMConfigName = { 
            "1X58X2", "1X59X2", "1X60X2", "1X61X2", "1X62X2"};

        public string[] UXIM_EConfigName = {
            "1X58X2", "1X59X2", "1X60X2", "1X61X2", "1X62X2", "1X10X12", "1X20X6", "1X24X2"};
        
        
        
        public TorraLin()
        {
            InItCommandDelegate();
        }

        private CPort port = new CPort();
        public CPort Port
        {
            get { return port; }
        }

        CCommandFIFO command = new CCommandFIFO();
        

        #region Configuration
        public CConfiguration configuration = new CConfiguration();
        public CMajorThreshold majorThreshold = new CMajorThreshold();
        public CMinorThreshold minorThreshold = new CMinorThreshold();
        public CNetworkSetup networkSetup = new CNetworkSetup();
        public CBootLog bootLog = new CBootLog();
        public bool openPort(string portName, string IP, string portNumber) { return port.openPort(portName, IP, portNumber); }
        public void closePort() { port.closePort(); }
        /// <summary>
        /// Tries the identify request up to 3 times and stops at the first good reply. If all three
        /// fail, k keeps its start value 250, so the name is set to UXTM while the method returns
        /// false.
        /// </summary>
        public bool getMonitorInformation()
        {
            byte j;
            byte k = 250;
            for (j = 0; j < 3; j++)
            {
                port.ResetTx();
                port.SetTxByte(0x09);
                _bComOK = port.SendCommand(0x09);
                if (_bComOK == true)
                {
                    k = (byte)port.GetRxByte();
                    break;
                }
            }
            // CMonitor.Name set here decides later behaviour; GetRealtimeData queues the P/N
            // ground fault read only when it is exactly "UXIM".
            switch (k)
            {
                case 250:
                    CMonitor.Name = "UXTM";
                    break;
                case 254:
                    CMonitor.Name = "UXIM";
                    break;
                case 248:
                    CMonitor.Name = "UXIM_E";
                    break;
                default:
                    CMonitor.Name = "UNKNOWN";
                    break;
            }

            return _bComOK;
        }


        /// <summary>
        /// 2: Get System Configuration From BRC
        /// </summary>
        public void GetHardwareConfiguration()
        {
            // The firmware version is read now, when queued, and travels in para4. A version
            // loaded later will not change this command.
            command.Add(ECommand.GET_CONFIGURATION, firmwareVersion);
        }
        /// <summary>
        /// Runs straight away on the caller's thread instead of through the queue, so the result is
        /// ready when it returns.
        /// </summary>
        public void DownloadConfiguration()
        {
            // This call is synchronous.
            _bComOK = configuration.loadMonitor(firmwareVersion, port);
        }

        /// <summary>
        /// 3: Set System Configuration To BRC
        /// </summary>
        public void SetHardwareConfiguration()
        {
            command.Add(ECommand.SET_CONFIGURATION);
        }
        private void CmdGetSystemConfiguration(SCommand C)
        {
            configuration.loadMonitor(C.para4, port);
        }
        private void CmdSetSystemConfiguration(SCommand C)
        {
            configuration.setMonitor(port);
        }


        /// <summary>
        /// 4: Get Major/Minor Thresholds From BRC
        /// </summary>
        public void GetMajorThresholds() 
        {
            // Queued as a pair so the ground fault threshold is refreshed together with the major
            // thresholds.
            command.Add(ECommand.GET_MAJOR_THRESHOLDS); 
            command.Add(ECommand.GET_GROUND_FAULT_THRESHOLD);
        }
        public void GetMinorThresholds() { command.Add(ECommand.GET_MINOR_THRESHOLDS); }

        /// <summary>
        /// 5: Set Major Minor Thresholds To BRC
        /// </summary>
        public void SetThresholds()
        {
            command.Add(ECommand.SET_MAJOR_THRESHOLDS);
            command.Add(ECommand.SET_GROUND_FAULT_THRESHOLD);
        }
        public void SetMinorThresholds() { command.Add(ECommand.SET_MINOR_THRESHOLDS); }

        public bool DownloadThreshold()
        {
            majorThreshold.getConfigFromMonitor(port);
            majorThreshold.loadMonitor(firmwareVersion, port);
            minorThreshold.getConfigFromMonitor(port); 
            minorThreshold.loadMonitor(firmwareVersion, port);

            return true;
        }
        private void CmdGetMajorThreshold(SCommand C)
        {
            _bComOK = majorThreshold.getConfigFromMonitor(port);
            _bComOK = majorThreshold.loadMonitor(firmwareVersion, port);
        }
        private void CmdGetMinorThreshold(SCommand C)
        {
            // Minor reads values before config; &= makes the result true only if both reads
            // succeed.
            _bComOK = minorThreshold.loadMonitor(firmwareVersion, port);
            _bComOK &= minorThreshold.getConfigFromMonitor(port);
        }
        private void CmdSetMajorThreshold(SCommand C)
        {
            // The config is sent before the values; only the value write decides _bComOK.
            majorThreshold.setConfig2Monitor(port);
            _bComOK = majorThreshold.setMonitor(port);
        }
        private void CmdSetMinorThreshold(SCommand C)
        {
            minorThreshold.setConfig2Monitor(port);
            _bComOK = minorThreshold.setMonitor(port);
        }

        private void CmdGetPNGroundFaultThreshold(SCommand C)
        {
            _bComOK = majorThreshold.loadPNGroundFaultThreshold(port);
        }

        // ESERT-720 bug: major/minor alarm threshold
        // add new command to resolve this issue
        public void GetMajorMinorConfig()
        {
            command.Add(ECommand.GET_MAJOR_MINOR_ALARM_CONFIG);
        }
        private void CmdGetMajorMinorConfig(SCommand C)
        {
            // Both reads must succeed for _bComOK to stay true.
            _bComOK = majorThreshold.getConfigFromMonitor(port);
            _bComOK &= minorThreshold.getConfigFromMonitor(port);
        }
        private void CmdSetPNGroundFaultThreshold(SCommand C)
        {
            _bComOK = majorThreshold.setPNGroundFaultThreshold(port);
        }


        /// <summary>
        /// 20:    Get Network Setup From BRC
        /// </summary>
        public void GetNetworkSetup() { command.Add(ECommand.GET_NETWORK_SETUP); }
        /// <summary>
        /// 21:    Set Network Setup From To BRC
        /// </summary>
        public void SetNetworkSetup() { command.Add(ECommand.SET_NETWORK_SETUP); }
        private void CmdGetNetworkSetup(SCommand C)
        {
            _bComOK = networkSetup.loadMonitor(port);
        }
        private void CmdSetNetworkSetup(SCommand C)
        {
            _bComOK = networkSetup.setMonitor(port);
        }


        /// <summary>
        /// 22:    Get Boot Log From BRC
        /// </summary>
        public void GetBootLog() { command.Add(ECommand.GET_BOOT_LOG); }
        public void clearBootLog() { bootLog.clearMonitor(port); }
        private void CmdGetBootLog(SCommand C)
        {
            _bComOK = bootLog.loadMonitor(port);
        }

        public CDigitalInputs digitalInput = new CDigitalInputs();

        /// <summary>
        /// 23:    Get Digital Input Config and Names from BRC
        /// </summary>
        public void getDigitalInput() { command.Add(ECommand.GET_DIGITAL_INPUT_CONFIG_AND_NAME); }
        private void CmdGetDigitalInput(SCommand C)
        {
            _bComOK = digitalInput.loadConfigAndnameFromMonitor(port);
        }

        /// <summary>
        /// 24:    Set Digital Input Config and Names to BRC
        /// </summary>
        public void setDigitalInputName() { command.Add(ECommand.SET_DIGITAL_INPUT_NAME); }
        private void CmdSetDigitalInputName(SCommand C)
        {
            _bComOK = digitalInput.setName2Monitor(port);
        }
        public void setDigitalInputConfig()
        {
            _bComOK = digitalInput.setConfig2Monitor(port);
        }

        #endregion
        #region Alarm
        public CAlarm majorAlarm = new CAlarm((byte)0);
        public CAlarm minorAlarm = new CAlarm((byte)1);

        /// <summary>
        /// 15:    Get Major Alarm from BRC
        /// </summary>
        public void GetMajorAlarm() { command.Add(ECommand.GET_MAJOR_ALARM); }

        public void GetMajorCurrentLatchedAlarm() { command.Add(ECommand.GET_GET_MAJOR_CURRENT_LATCHED_ALARM); }

        /// <summary>
        /// Reads only when the last loaded hardware status reports 1 to 639 alarms. Queue
        /// GET_HARDWARE_STATUS first, or a stale or zero count skips the read and leaves _bComOK
        /// untouched.
        /// </summary>
        private void CmdGetMajorStringAlarm(SCommand C)
        {
            // revised for ESERT-1178
            if (hardwareStatus.TotalAlarm != 0 && hardwareStatus.TotalAlarm < 640)
            {
                _bComOK = majorAlarm.loadMonitor(port);
            }
        }
        private void CmdGetMajorCurrentLatchedAlarm(SCommand C)
        {
            // revised for ESERT-1178
            if (hardwareStatus.TotalAlarm != 0 && hardwareStatus.TotalAlarm < 640)
            {
                _bComOK = majorAlarm.loadMonitorCurrentLatchedAlarm(port);
            }
        }

        /// <summary>
        /// 16:    Get Minoy Alarm from BRC
        /// </summary>
        public void GetMinorAlarm() { command.Add(ECommand.GET_MINOR_ALARM); }

        public void GetMinorCurrentLatchedAlarm() { command.Add(ECommand.GET_GET_MINOR_CURRENT_LATCHED_ALARM); }

        private void CmdGetMinorStringAlarm(SCommand C)
        {
            // revised for ESERT-1178
            if (hardwareStatus.TotalAlarm != 0 && hardwareStatus.TotalAlarm < 640)
            {
                _bComOK = minorAlarm.loadMonitor(port);
            }
        }
        private void CmdGetMinorCurrentLatchedAlarm(SCommand C)
        {
            // revised for ESERT-1178
            if (hardwareStatus.TotalAlarm != 0 && hardwareStatus.TotalAlarm < 640)
            {
                _bComOK = minorAlarm.loadMonitorCurrentLatchedAlarm(port);
            }
        }
        #endregion
        #region Discharge
        public CDischargeSum dischargeSum = new CDischargeSum();
        private CDischargeDetail _dischargeDetail = new CDischargeDetail();

        public void GetDischarge() { command.Add(ECommand.GET_DISCHARGE); }
        /// <summary>
        /// Same guard on the discharge count, 1 to 399. Status must be loaded first; outside that
        /// range nothing is read.
        /// </summary>
        private void CmdGetDischargeSum(SCommand C)
        {
            // ESERT-3340. Bug, Discharge not shown.
            if (hardwareStatus.TotalDischarge != 0 && hardwareStatus.TotalDischarge < 400)
            {
                dischargeSum.loadMonitor(port);
            }
        }

        /// <summary>
        /// Unguarded direct read, bypassing both the queue and the count check.
        /// </summary>
        public void loadDischargeSum() { dischargeSum.loadMonitor(port); }

        #endregion
        #region LiveReading

        public void GetRealtimeData()
        {
            // ESERT-759, ESERT-922 changed the sequeue to match firmware
            command.Add(ECommand.GET_SCAN_READING);

            // ESERT-1091 check firmware version instead of hardware type
            if (CMonitor.Name == "UXIM")
            {
                command.Add(ECommand.GET_PN_GROUND_FAULT);
            }
        }
        private void CmdGetScanReading(SCommand C)
        {
            // The hardware type enum is sent as its raw byte value, so its numeric values must
            // match what the unit expects.
            realtimeData.loadMonitor((byte)(int)_hardwareType, port);
        }
        private void CmdGetPNGroundFault(SCommand C)
        {
            realtimeData.loadPNGroundFault(port);
        }
        //RMOD
        //BAM_Redesign
        public void getModbusRequest()
        {
            realtimeData.loadModbusCellVoltage(port);
        }
        #endregion
        #region Resistance
        public CArmFlashPage armFlashPage = new CArmFlashPage();
        public bool UploadArmFlashPage2Hardware()
        {
            _bComOK = armFlashPage.SendFlashPage2Hardware(port);
            return _bComOK;
        }

        public CRealtimeData realtimeData = new CRealtimeData();
        public CResistance resistance = new CResistance();
        public void GetResistance() { command.Add(ECommand.GET_STRING_R_READING); }

        //Added for RMOD
        private void CmdGetResistance(SCommand C)
        {
            resistance.loadMonitor(port);
        }

        public void correlationGetResistance()
        {
            resistance.loadMonitor(port);
        }

        /// <summary>
        /// Clears every pending command so the test control runs next. Para2 255 starts a plain
        /// test, 254 also updates the shunt. The 1.5 s sleep blocks the calling thread.
        /// </summary>
        public void StartRTest(Boolean bUpdateShunt, byte testMode)
        {
            command.Clear();
            if (!bUpdateShunt)
            {
                command.Add(ECommand.R_TEST_CONTROL, testMode, (byte)255);
            } else {
                command.Add(ECommand.R_TEST_CONTROL, testMode, (byte)254);
            }

            Thread.Sleep(1500);
        }

        public void StopRTest()
        {
            // Mode 0 with 255 is the stop request.
            command.Add(ECommand.R_TEST_CONTROL, (byte)0, (byte)255);
        }

        private void CmdRTestControl(SCommand C)
        {
            resistance.RTestControl(C.Para1, C.Para2, port);
        }
        #endregion
        #region System # and Hardware Version
        public CSystemNumber systemNumber = new CSystemNumber();
        public void downloadSystemNumber()
        {
            _bComOK = systemNumber.loadMonitor(port);
        }
        public void GetHardwareSystemNumber() { command.Add(ECommand.GET_SYSTEM_NUMBER); }
        private void CmdGetSystemNumber(SCommand C)
        {
            _bComOK = systemNumber.loadMonitor(port);
        }
        public void SetHardwareSystemNumber() { command.Add(ECommand.SET_TORRALIN_SYSTEM_NUMBER); }
        private void CmdSetSystemNumber(SCommand C)
        {
            _bComOK = systemNumber.setMonitor(port);
        }

        /// <summary>
        /// This function supposed to be in CSystemNumber.  However ApplicationVersion needs to be
        /// handled by two classes,  just put it in Torralin class for now.   This function need to be
        /// rewritten when CCellVoltageData is unified.
        /// </summary>
        public UInt32 firmwareVersion
        {
            // Turns an 8 character "AB.CD.EF" form into six decimal digits; for example "01.02.03"
            // gives 10203. Separator positions are not checked, and any other length gives 0.
            get
            {
                UInt32 ret = 0;

                string str = systemNumber.ApplicationVersion;
                if (str.Length == 8)
                {
                    // ESERT-4103 make it 6 digits version number.
                    ret = (UInt32)(str[0] - '0') * 100000 + (UInt32)(str[1] - '0') * 10000 + (UInt32)(str[3] - '0') * 1000 + (UInt32)(str[4] - '0') * 100 + (UInt32)(str[6] - '0') * 10 + (UInt32)(str[7] - '0');
                }
                else
                {
                    ret = 0;
                }

                return ret;
            }
        }
        #endregion
        #region TB Specific
        public CENPBarCode enpBarCode = new CENPBarCode();
        public void GetENPBarCode() { command.Add(ECommand.GET_ENP_BAR_CODE); }
        public void SetENPBarCode() { command.Add(ECommand.SET_ENP_BAR_CODE); }
        private void CmdGetENPBarCode(SCommand C)
        {
            _bComOK = enpBarCode.loadMonitor(port);
        }
        private void CmdSetENPBarCode(SCommand C)
        {
            _bComOK = enpBarCode.setMonitor(port);
        }
        #endregion
        #region Load Test
        public CLoadTest loadTest = new CLoadTest();
        public void getLoadTest(byte load, byte cell) { command.Add(ECommand.GET_LOAD_TEST, load, cell); }
        private void cmdGetLoadTest(SCommand C)
        {
            _bComOK = loadTest.loadMonitor(port, C.Para1, C.Para2);
        }
        #endregion
        #region Hardware Status
        public CHardwareStatus hardwareStatus = new CHardwareStatus();
        public void GetHardwareStatus() { command.Add(ECommand.GET_HARDWARE_STATUS); }
        private void CmdGetHardwareStatus(SCommand C)
        {
            _bComOK = hardwareStatus.loadMonitor(port);
        }
        #endregion
        #region Raw Counts
        public CParameterRawCounts parameterRawCounts = new CParameterRawCounts();
        public void GetParameterRawCounts() { command.Add(ECommand.GET_RAWCOUNTS); }
        private void CmdGetRawCounts(SCommand C)
        {
            _bComOK = parameterRawCounts.loadMonitor(port);
        }
        #endregion
        #region Calibration

        public CCalibration calibration = new CCalibration();

        public void GetGainCalibration() { command.Add(ECommand.GET_GAIN_CALIBRATION_CONSTANT); }
        public void SetGainCalibration() { command.Add(ECommand.SET_GAIN_CALIBRATION_CONSTANT); }
        public CGainCalibration gainCalibration = new CGainCalibration();

        public void GetGainCalibrationRawCounts(byte Gain, byte Button) { command.Add(ECommand.GET_GAIN_CALIBRATION_RAW_COUNTS, Gain, Button); }

        private void CmdSetGainCalibrationConstant(SCommand C)
        {
            _bComOK = gainCalibration.setMonitor(port);
        }
        private void CmdGetGainCalibrationConstant(SCommand C)
        {
            gainCalibration.loadMonitor(port);
        }
        private void CmdGetGainCalibrationRawCounts(SCommand C)
        {
            // Para2 picks the slot: 0 stores into GainRawCounts1, anything else into
            // GainRawCounts2. Para1 is the gain.
            if (C.Para2 == 0) { gainCalibration.GainRawCounts1 = gainCalibration.GetGainCalibrationRawCounts(C.Para1, port); }
            else { gainCalibration.GainRawCounts2 = gainCalibration.GetGainCalibrationRawCounts(C.Para1, port); }
        }

        #endregion

        #region Each Site's Personal Information
        public CSiteInformation siteInformation = new CSiteInformation();

        public void GetSiteInformation(byte TotalString) { command.Add(ECommand.GET_SITE_INFORMATION, TotalString); }
        public void SetSiteInformation(byte TotalString) { command.Add(ECommand.SET_SITE_INFORMATION, TotalString); }
        public void GetRemotePassword() { command.Add(ECommand.GET_REMOTE_PASSWORD); }
        public void SetRemotePassword() { command.Add(ECommand.SET_REMOTE_PASSWORD); }
        private void CmdGetSiteInformation(SCommand C)
        {
            _bComOK = siteInformation.loadMonitor(C.Para1, port);
        }
        private void CmdSetSiteInformation(SCommand C)
        {
            _bComOK = siteInformation.setMonitor(C.Para1, port);
        }
        private void CmdGetRemotePassword(SCommand C)
        {
            _bComOK = siteInformation.GetRemotePassword(port);       
        }
        private void CmdSetRemotePassword(SCommand C)
        {
            _bComOK = siteInformation.SetRemotePassword(port);
        }
        #endregion

        #region Hardware Control

        bool _ComPortConnected = false;
        public bool ComPortConnected { get { return _ComPortConnected; } }
        public void HardwareControl(EHardwareControlFunction Function)
        {
            command.Add(ECommand.HARDWARE_CONTROL, (byte)(int)Function);
        }
        private void CmdStartHardwareControl(SCommand C)
        {
            // Wire frame is 0x0C then the function code; the cast in HardwareControl keeps only
            // the low byte of the enum.
            port.ResetTx();
            port.SetTxByte(0x0C);
            port.SetTxByte(C.Para1);
            _bComOK = port.SendCommand(0);

            // The history clear codes pop a modal message box, which holds the thread processing
            // the queue until the user closes it.
            switch (C.Para1)
            {
                case 0x15: /* hwControlClearHistoryALL */
                    MessageBox.Show("History data, history alarms and history resistance are cleared.", "Clear all history readings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;

                case 0x17: /* hwControlClearHistoryAlarm */
                    MessageBox.Show("History alarm is cleared.", "Clear history alarm", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;

                case 0x16: /* hwControlClearHistoryData */
                    MessageBox.Show("History data is cleared.", "Clear history data", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;

                case 0x18: /* hwControlClearHistoryResistance */
                    MessageBox.Show("History resistance is cleared.", "Clear history resistance", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }

        #endregion

        #region Ground Fault

        public void getGroundFault()
        {
            // Not used.
        }
        private void CmdGetGroundFault(SCommand C)
        {
        }

        #endregion

        #region Resistance
        public CShunt shunt = new CShunt();
        public void getShunt() { command.Add(ECommand.GET_SHUNT); }
        private void CmdGetShunt(SCommand C)
        {
            shunt.loadMonitor(port);
        }
        #endregion
        #region if you add a command function, don't forget to add its pointer into the commandTable in function InitCommandDelegate

        /// <summary>
        /// TORRALIN.commandTable[48] = TORRALIN.CmdSetDigitalInputName;
        /// TORRALIN.commandTable[46] = TORRALIN.CmdGetBaseline;
        /// TORRALIN.commandTable[20] = TORRALIN.CmdGetHardwareStatus;
        /// TORRALIN.commandTable[50] = TORRALIN.CmdGetCorrelation;
        /// </summary>
        private void InItCommandDelegate()
        {
            // The trailing numbers are ECommand values. TORRALINCommunication calls commandTable[value
            // - 1], so the value is one more than the slot used.
            commandTable[0] = CmdReserved;                              //0: Reserved  
            commandTable[1] = CmdGetSystemConfiguration;                //1: Get System Configuration From BRC
            commandTable[2] = CmdSetSystemConfiguration;                //2: Set System Configuration To BRC
            commandTable[3] = CmdGetMajorThreshold;                     //3: Get Major Thresholds From BRC
            commandTable[4] = CmdSetMajorThreshold;                     //4: Set Major Thresholds To BRC
            commandTable[5] = CmdGetRawCounts;                          //5: Get Raw Counts From BRC  
            commandTable[6] = CmdGetDiagReading;                        //6: Get Diagnostic Reading From BRC
            commandTable[7] = CmdRTestControl;                          //7: Send Rtest Start Stop Command To BRC
            commandTable[8] = CmdReserved;                              //8: Reserved
            commandTable[9] = CmdGetPNGroundFaultDiagnostic;            //9: Get PN Ground Fault Diagnostic Reading From BRC
            commandTable[10] = CmdsetDiagLight;                         //10: Set Diagnostic Light From BRC
            commandTable[11] = CmdStartHardwareControl;                 //11: Start Test, Suppress Message, Light Test, Clear R Readings
            commandTable[12] = CmdGetPNGroundFaultThreshold;            //12: Get PN Ground Fault Threshold From BRC
            commandTable[13] = CmdSetPNGroundFaultThreshold;            //13: Set PN Ground Fault Threshold To BRC
            commandTable[14] = cmdGetLoadTest;                          //14: Get Load Test Data from BRC
            commandTable[15] = CmdSetSystemNumber;                      //15: Set System Number To BRC
            commandTable[16] = CmdGetScanReading;                       //16: Get Scan Reading from BRC
            commandTable[17] = CmdGetResistance;                        //17: Get String R Reading From BRC
            commandTable[18] = CmdReserved;                             //18: Reserved
            commandTable[19] = CmdSetSingleConfiguration;               //19: Set Single Bit of Configuration Into BRC
            commandTable[20] = CmdGetHardwareStatus;                    //20 : Get Hardware Status From BRC
            commandTable[21] = CmdGetMajorStringAlarm;                  //21: Get Major String Alarm From BRC
            commandTable[22] = CmdGetSystemNumber;                      //22: Get System Number From BRC
            commandTable[23] = CmdGetDischargeSum;                      //23: Get Discharge Sum From BRC
            commandTable[24] = CmdGetGainCalibrationConstant;           //24: Get Gain Calibration Constant From BRC
            commandTable[25] = CmdSetGainCalibrationConstant;           //25: Set Gain Calibration Constant To BRC
            commandTable[26] = CmdGetGainCalibrationRawCounts;          //26: Get Gain Calibration Raw Counts From BRC
            commandTable[27] = CmdGetSiteInformation;                   //27: Get Site Information From BRC
            commandTable[28] = CmdSetSiteInformation;                   //28: Set Site Information to BRC
            commandTable[29] = CmdGetRemotePassword;                    //29: Get Remote Password From BRC
            commandTable[30] = CmdSetRemotePassword;                    //30: Set Remote Password to BRC
            commandTable[31] = CmdGetNetworkSetup;                      //31: Get Network Setup From BRC
            commandTable[32] = CmdSetNetworkSetup;                      //32: Set Network Setup To BRC
            commandTable[33] = CmdGetBootLog;                           //33: Get Boot Log From BRC
            commandTable[34] = CmdGetENPBarCode;                        //34: Get ENP Bar Code From TB
            commandTable[35] = CmdSetENPBarCode;                        //35: Set ENP Bar Code To TB
            commandTable[36] = CmdGetGroundFault;                       //36: Get BRC Ground Fault: 0 Not Detected, 1 Detected
            commandTable[37] = CmdGetShunt;                             //37: Get BRC Shunt Resistance 
            commandTable[38] = CmdgetDischargeDetail;                   //38: Get Discharge Detail
            commandTable[39] = CmdReserved;                             //39: Wifi Info
            commandTable[40] = CmdGetPNGroundFault;                     //40: Get P/N Ground Fault Reading
            commandTable[41] = CmdGetMinorStringAlarm;                  //41: Get Minor Alarm From BRC
            commandTable[42] = CmdGetMinorThreshold;                    //42: Get Minor Thresholds From BRC
            commandTable[43] = CmdSetMinorThreshold;                    //43: Set Minor Thresholds To BRC
            commandTable[44] = CmdReserved;                             //44: Start Suppress Minor Message from BRC
            commandTable[45] = CmdGetMajorMinorConfig;                  //45: Get Major/Minor Alarm configuration
            commandTable[46] = CmdGetBaseline;                          //46: Get R Value Baseline From BRC
            commandTable[47] = CmdGetDigitalInput;                      //47: Get Digital Input Config and Names from BRC
            commandTable[48] = CmdSetDigitalInputName;                  //48: Set Digital Input Config and Names to BRC
            commandTable[49] = CmdReserved;                             //49: Set Light when digital input state is 0
            commandTable[50] = CmdGetCorrelation;                       //50: Get Correlation Factors
            commandTable[51] = CmdReserved;                             //51: RESERVED: Set Correlation Factors To BRC
            commandTable[52] = CmdReserved;                             //52: Get Latched Major Message from BRC
            commandTable[53] = CmdReserved;                             //53: Get Latched Minor Message from BRC
            commandTable[54] = CmdGetMajorCurrentLatchedAlarm;          //54: Latched Major Alarm From BRC
            commandTable[55] = CmdGetMinorCurrentLatchedAlarm;          //55: Latched Minor Alarm From BRC
        }
        private void CmdReserved(SCommand C)
        {
        }
        private void CmdSetSingleConfiguration(SCommand C)
        {
        }
        private void CmdgetDischargeDetail(SCommand C)
        {
        }
        #endregion

        #region COM_Communications
        /// <summary>
        ///     Command definition
        ///     false: treat the reply as not valid, forces the TCC to re-linking with the BRC
        ///     true:  
        /// </summary>
        public bool TORRALINCommunication()
        {
            SCommand S;
            S = command.GetCommand();
            // Values outside 1 to 64 are dropped with no action, which also covers an empty queue
            // if it reports a value there.
            if ((int)S.Command >= 65 || (int)S.Command < 1) { return true; }
            //PC TEST Byte 24(Even) + 25(even)  don't get response.
            commandTable[(byte)(int)S.Command - 1](S);

            return true;
        }

        /// 
        /// This function allows the UI to determine the current operation. 
        /// The T-BAM PC uses this information to control and update the UI flow.
        /// uses to be TORRALIN.command
        /// 
        public SCommand getCurrentCommand()
        {
            return command.getCurrentCommand();
        }

        /// 
        /// This function allows the UI to clear all the penndding commands.
        /// The T-BAM PC uses this information to control and update the UI flow.
        /// uses to be TORRALIN.command
        /// 
        public void clearCommand()
        {
            command.Clear();
        }

        public ECommand getUICommand() { return command.GetUI(); }

        #endregion



        #region Diag Reading
        public CDiagnostic Diagnostic = new CDiagnostic();

        public void getDiagReading(byte Type, byte Cell) { command.Add(ECommand.GET_DIAGNOSTIC_READING, Type, Cell); }
        private void CmdGetDiagReading(SCommand C)
        {
            switch (C.Para1)
            {
                case (byte)DiagnosticType.CellVoltage:
                    Diagnostic.getDiagCellVoltage(port, C.Para2); break;
                case (byte)DiagnosticType.TestCurrent:
                    Diagnostic.getDiagTestCurrent(port, C.Para2); break;
                case (byte)DiagnosticType.IntercellConnection:
                    Diagnostic.getDiagIntercell(port, C.Para2); break;
            }
        }
        public void startRs485Test()
        {
        }
        public void stopRs485Test()
        {
        }

        public void getPNGroundFaultDiagnostic(UInt32 Ov) { command.Add(ECommand.START_PN_GF_TEST, Ov); }
        private void CmdGetPNGroundFaultDiagnostic(SCommand C)
        {
            Diagnostic.startPNGroundFaultTest(port, C.para4);
        }
        public void setDiagLight(byte Light, byte Color) { command.Add(ECommand.DIAG_LIGHT, Light, Color); }
        private void CmdsetDiagLight(SCommand C)
        {
            Diagnostic.setDiagLight(port, C.Para1, C.Para2);
        }
        #endregion
        #region Conversion seconds to date
        /// <summary>
        /// Device time counts seconds from 2010-01-01 00:00:00. Year is an offset from 2000, and 0
        /// seconds gives year 10, month 1, day 1, 00:00:00.
        /// </summary>
        public CDateTime Seconds2Date(UInt32 Seconds)
        {
            CDateTime d = new CDateTime();
            var DayBase = new uint[] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
            uint z;
            uint j, k, l;
            UInt32 n, o, p, s;
            byte q, r, t, u, v, w;

            z = Seconds; z /= 60;
            v = (byte)(Seconds - (60 * z));     //Calculate seconds
            j = z; j /= 60;
            u = (byte)(z - (60 * j));           //Calculate minutes
            z = j; z /= 24;
            t = (byte)(j - (24 * z));           //Calculate hours
            // Adds 731 days so the 4 year cycle of 1461 days lines up with a leap year at its
            // start.
            k = z + 365 + 366;                  //There were 365 years from 2000 to 2001; There were 366 days in 2000.
            l = k; l /= 1461;                   //4 years cycle has 1461 days.(365*4+1)
            o = k - l * 1461;
            // Past day 59 of the cycle, the leap day of the cycle's first year has already passed,
            // so it counts as an extra day.
            if (o >= 60) l = l + 1;
            n = (k - l); z = (k - l); z /= 365;
            p = k - z * 365 - l;                //current days in this year
            if (o <= 365) { if (o >= 60) p = p + 1; }
            q = (byte)(z + 8);                  //Calculate Year
            r = 13;
            s = 366;
            // Walks month starts down from December until the day of year is reached. From March
            // on, start days shift by one in years divisible by 4.
            while (p < s)                       //Calculate Month
            {
                r--;
                s = DayBase[r - 1];
                if (r > 2)
                {
                    if (q % 4 == 0) s = s + 1;
                }
            }
            w = (byte)(p - s + 1);              //Calculate Day
            d.Year = q;
            d.Month = r;
            d.Day = w;
            d.Hour = t;
            d.Minute = u;
            d.Second = v;
            return d;
        }
        /// <summary>
        /// Inverse of Seconds2Date on the same 2010 epoch. Year must be at least 10 and Month 1 to
        /// 12, or the unsigned maths wraps or DayBase is indexed out of range.
        /// </summary>
        public UInt32 Date2Seconds(CDateTime Temp)
        {
            UInt32 temp;
            var DayBase = new uint[] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365};
            UInt32 n;//total days so far
            byte y = Temp.Year, m = Temp.Month, d = Temp.Day;
            byte h = Temp.Hour, mi = Temp.Minute, s = Temp.Second;

            n = 365 * (y - 10u) + DayBase[m - 1] + (d - 1u);
            // Leap days passed since 2010: (y - 9) / 4 counts 2012, 2016 and so on, once the year
            // is past them.
            n = n + ((uint)(y - 9) / 4);
            if ((m > 2) && (y % 4 == 0)) n++;

            // Example: year 10, month 1, day 2, 00:00:00 gives n = 1 and 86400 seconds.
            temp = (UInt32)(s + 60 * mi + 3600 * (h + 24 * n));
            return temp;
        }
        #endregion

        #region Baseline
        public void getBaseline()
        {
            command.Add(ECommand.GET_R_BASELINE_VALUE);
        }
        public CBaseline Baseline = new CBaseline();
        private void CmdGetBaseline(SCommand C)
        {
            _bComOK = Baseline.loadMonitor(firmwareVersion, port);
        }
        #endregion

        #region Correlation Factors
        public UInt32 getDischargeFactor() { return Correlation.dischargeFactor; }
        public UInt32 getFloatFactor() { return Correlation.floatFactor; }
        public UInt32 getRippleFactor() { return Correlation.rippleFactor; }
        public UInt32 getInternalRFactor() { return Correlation.internalRFactor; }
        public byte getIntercellReference() { return Correlation.intercellReference; }
        public void setDischargeFactor2Monitor(UInt32 Factor) { Correlation.dischargeFactor = Factor; Correlation.setDischargeFactor(port); }
        public void setFloatFactor2Monitor(UInt32 Factor) { Correlation.floatFactor = Factor; Correlation.setFloatFactor(port); }
        public void setRippleFactor2Monitor(UInt32 Factor) { Correlation.rippleFactor = Factor; Correlation.setRippleFactor(port); }
        public void setIntercellReference2Monitor(byte Reference) { Correlation.intercellReference = Reference; Correlation.setIntercellReference(port); }
        public void setInternalRFactor2Monitor(UInt32 Factor) { Correlation.internalRFactor = Factor; Correlation.setInternalRFactor(port); }
        CCorrelation Correlation = new CCorrelation();
        public void getCorrelation()
        {
            command.Add(ECommand.GET_CORRELATION_FACTORS);
        }
        private void CmdGetCorrelation(SCommand C)
        {
            _bComOK = Correlation.loadMonitor(port);
        }
        #endregion

        #region History Data
        public enum EHelpTopicID
        {
            SMBRCH_ABOUT_ALBERCORP                  = 30,
            SMBRCH_ABOUT                            = 10,
            SMBRCH_GLOSSARY_TERM                    = 50,
            SMBRCH_MEASUREMENT_CAPABILITES          = 80,
            SMBRCH_MODEL_NUMBER                     = 100,
            SMBRCH_NAVIGATING_BRC                   = 140,
            SMBRCH_PANEL_CONTROLS_INDICATORS        = 120,
            SMBRCH_ACCESSORIES                      = 110,
            SMBRCH_OPERATING_MODES                  = 90,
            SMBRCH_OVERVIEW                         = 70,
            SMBRCH_SYSTEM_SPECS                     = 130,
            SMBRCH_STARTUP_ACCEPT_REPORT            = 150,
            SMBRCH_SUPPORTED_SYS_CONFIG             = 60,
            SMBRCH_HELP_TEXT                        = 30,
            SMBRCH_VERIFY_REAL_TIME_DATA            = 40,
            SMBRCH_VIEW_ALARM_STATUS                = 160,
            SMBRCH_SETUP_SMBRC_CONFIGURATOR         = 170,
            SMBRCH_SET_UP_NETWORK                   = 180,
            SMBRCH_VIEW_DISCHARGE_EVENT             = 190,
            SMBRCH_USE_CONFIG_TOOL                  = 200,
            SMBRCH_INSTALLATION_STARTUP             = 210,
            SMBRCH_VERIFY_INSTALLATION              = 220,
            SMBRCH_CONFIGURING_VERIFYING_SETUP      = 230 
        };

        private CHistoryData _hd = new CHistoryData();
        public CHistoryData historyData { get { return _hd; } }

        public bool loadHistoryData(UInt16 recordID)
        {
            return _hd.loadMonitor(port, recordID);
        }
        #endregion

        #region History Alarm

        private CHistoryAlarm _ha = new CHistoryAlarm();
        public CHistoryAlarm historyAlarm { get { return _ha; } }

        public bool loadHistoryAlarm(UInt16 recordID)
        {
            return _ha.loadMonitor(port, recordID);
        }
        #endregion

        #region Re-Designed History Resistance

        private CHistoryResistance _hr = new CHistoryResistance();
        public CHistoryResistance historyResistance { get { return _hr; } }

        public bool loadHistoryResistance(UInt16 recordID)
        {
            return _hr.loadMonitor(port, recordID);
        }
        #endregion
    }
}
