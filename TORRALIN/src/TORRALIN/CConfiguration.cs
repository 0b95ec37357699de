/*
 * Holds a monitor's settings and moves them to and from the device through CPort. loadMonitor
 * sends a request and decodes the reply field by field, choosing the command and which optional
 * fields to read from CMonitor.Name, the firmware version and MainSMBRCForm capability flags.
 * setMonitor packs the stored fields back in a fixed order and sends them. The system number
 * indexes one of three per-model layout tables, and the TotalString, TotalStringCell and TotalCell
 * getters re-read the table row on every access. Several setters and getters replace out-of-range
 * values instead of rejecting them.
 */
using System;
using System.Windows.Forms ;

namespace TORRALIN
{
	/// <summary>
	/// Summary description for CConfiguration.
	/// </summary>
	/// 
	public class CConfiguration	
	{
        /// <summary>
        /// Defined flags come only from loadMonitor; setMonitor never sends them back.
        /// </summary>
        public bool majorAlarmThresholdDefined_HighResistance = false;
        public bool minorAlarmThresholdDefined_HighResistance = false;
        /// <summary>
        /// Active flags are both read by loadMonitor and packed by setMonitor into bit 0 (major)
        /// and bit 1 (minor) of one byte.
        /// </summary>
        public bool majorAlarmThresholdActive_HighResistance = false;
        public bool minorAlarmThresholdActive_HighResistance = false;
        /// <summary>
        /// One row of a layout table: number of strings, cells per string and total cells. In every
        /// row of the three tables TotalCell equals TotalString times TotalStringCell, e.g. 3
        /// strings of 6 cells give 18.
        /// </summary>
        public struct SBatteryString
        {
            public byte TotalString;
            public byte TotalStringCell;
            public byte TotalCell;
  
            public SBatteryString(byte TotalString, byte TotalStringCell, byte TotalCell)
            {
                this.TotalString = TotalString;
                this.TotalStringCell = TotalStringCell;
                this.TotalCell = TotalCell;
            }
        }
        //															TS	TSC	CELLS			IndexSystem								StringCell	CELLS({TS*TSC})												IndexSystem		StringCell
        private SBatteryString[] UXTMBatteryStringTable = new SBatteryString[] {	new SBatteryString(1,	18,	18),//   0	  	0				=18			8	9	10		11		12			13		14			15	
            new SBatteryString(1,	12,	12),//   1		0				=12			16	17	18		19		20			21		22			23	
            new SBatteryString(2,	12,	24),//   2		0				=24			24	25	26		27		28			29		30			31	
            new SBatteryString(1,	24,	24),//   3		0				=24			32	33	34		35		36			37		38			39	
            new SBatteryString(1,	6,	6),// 	4		1				=6			40	41	42		43		44			45		46			47	
            new SBatteryString(2,	6,	12),// 	5		1				=12			48	49	50		51		52			53		54			55	
            new SBatteryString(3,	6,	18),// 	6		1				=18			56	57	58		59		60			61		62			63	
            new SBatteryString(4,	6,	24),//     7  	1(256+28(100)*24(0-11)*x)	=24   64	65	66		67		68			69		70			71	
            new SBatteryString(1,	12,	12),// 	8		2				=12			72	73	74		75		76			77		78			79	
            new SBatteryString(2,	12,	24),// 	9		2				=24			80	81	82		83		84			85		86			87	
            new SBatteryString(1,	4,	4),// 	    10	    0x04	        =4			88	89	90		91		92			93		94			95
            new SBatteryString(2,	4,	8),// 	    11	    0x04            =8			96	97	98	    99	    100			101	    102			103
            new SBatteryString(3,	4,	12),// 	12	    0x04	        =12			104	105	106     107	    108			109     110			111
            new SBatteryString(4,	4,	16),// 	13	    0x04	        =16			112	113	114     115	    116			117     118			119
            new SBatteryString(1,	8,	8),// 	    14	    0x14	        =8			120	121	122     123	    124			125     126			127
            new SBatteryString(2,	8,	16),// 	15	    0x14	        =16			128	129	130     131	    132			133     134			135
            new SBatteryString(3,	8,	24),// 	16	    0x14	        =24			136	137	138     139	    140			141     142			143
            new SBatteryString(1,	3,	3),// 	17	    0x03	        =3			144	145	146     147	    148			149     150			151
            new SBatteryString(2,	3,	6),// 	18	    0x03	        =6			152	153	154     155	    156			157     158			159
            new SBatteryString(3,	3,	9),// 	19	    0x03	        =9			160	161	162     163	    164			165     166			167
            new SBatteryString(4,	3,	12),// 	20	    0x03	        =12			168	169	170     171	    172			173     174			175
            new SBatteryString(1,	6,	6),// 	21	    0x06	        =6			176	177	178     179	    180			181     182			183
            new SBatteryString(2,	6,	12),// 	22	    0x06	        =12			184	185	186     187	    188			189     190			191
            new SBatteryString(3,	6,	18),// 	23	    0x06	        =18			192	193	194     195	    196			197     198			199
            new SBatteryString(4,	6,	24),// 	24	  	0x06	        =24			200	201	202     203	    204			205     206			207
            new SBatteryString(1,	2,	2),// 	25	    0x02	        =2			208	209	210     211	    212			213     214			215
            new SBatteryString(2,	2,	4),// 	26	    0x02	        =4			216	217	218     219	    220			221     222			223
            new SBatteryString(3,	2,	6),// 	27	    0x02	        =6			224	225	226     227	    228			229     230			231
            new SBatteryString(4,	2,	8),// 	28	    0x02	        =8			232	233	234     235	    236			237     238			239
            new SBatteryString(1,	4,	4),// 	29	    0x04	        =4			240	241	242     243	    244			245     246			247
            new SBatteryString(2,	4,	8),// 	30	    0x04	        =8			248	249	250     251	    252			253     254			255
            new SBatteryString(3,	4,	12),// 	31	    0x04	        =12			256	257	258     259	    260			261     262			263
            new SBatteryString(4,	4,	16),// 	32	    0x04	        =16			264	265	266     267	    268			269     270			271
            new SBatteryString(1,	3,	3),// 	33	    0x03	        =3			272	273	274     275	    276			277     278			279
            new SBatteryString(2,	3,	6),// 	34	    0x03	        =6			280	281	282     283	    284			285     286			287
            new SBatteryString(3,	3,	9),// 	35	    0x03	        =9			288	289	290     291	    292			293     294			295
            new SBatteryString(4,	3,	12),// 	36	    0x03	        =12			296	297	298     299	    300			301     302			303
            new SBatteryString(1,	7,	7),// 	37	    0x07	        =7			304	305	306     307	    308			309     310			311
            new SBatteryString(2,	7,	14),// 	38	    0x07	        =14			312	313	314     315	    316			317     318			319
            new SBatteryString(3,	7,	21),// 	39	    0x07	        =21			320	321	322     323	    324			325     326			327
            new SBatteryString(1,	23,	23) // 	40	    0x17	        =23			328	329	330     331	    332			333     334			335
                                                };		

        /// <summary>
        /// UXIM rows all describe one string, so the system number just picks a cell count from 58
        /// to 62; valid indexes are 0 to 4. The UXTM table above has 41 rows, indexes 0 to 40.
        /// </summary>
        private SBatteryString[] UXIMBatteryStringTable = new SBatteryString[] {	new SBatteryString(1,    58,    58),    //0 58
            new SBatteryString(1,    59,    59),                                    //1 59
            new SBatteryString(1,    60,    60),                                    //2 60
            new SBatteryString(1,    61,    61),                                    //3 61
            new SBatteryString(1,    62,    62)                                     //4 62
        };

        /// <summary>
        /// Extends the UXIM rows with three more single-string layouts of 10, 20 and 24 cells,
        /// giving indexes 0 to 7.
        /// </summary>
        private SBatteryString[] UXIM_EBatteryStringTable = new SBatteryString[] {	new SBatteryString(1,    58,    58),    //0 58
            new SBatteryString(1,    59,    59),                                    //1 59
            new SBatteryString(1,    60,    60),                                    //2 60
            new SBatteryString(1,    61,    61),                                    //3 61
            new SBatteryString(1,    62,    62),                                    //4 62
            new SBatteryString(1,    10,    10),                                    //5 10
            new SBatteryString(1,    20,    20),                                    //6 20
            new SBatteryString(1,    24,    24)                                     //7 24
        };

        /// <summary>
        /// Row index into the table chosen by CMonitor.Name. The setter, the constructor and
        /// loadMonitor reset an out-of-range value to row 3 for UXTM or row 0 for UXIM and UXIM_E;
        /// the TotalCell getter does the same for the two UXIM models.
        /// </summary>
        private byte _systemNumber;
        private byte _Rs485_ModbusAddress;
        /// <summary>
        /// Only the low 24 bits travel over the wire: loadMonitor builds the value from three bytes
        /// and setMonitor sends three.
        /// </summary>
        private UInt32 _InstallDate;
        private byte _ResistanceTestDayInterval;
        private UInt32 _RealtimeClock;
        private byte _Rs485Baudrate;
        private bool _cellTemperatureEnable;
        private bool _bTemperatureUnitF;
        /// <summary>
        /// Stored in bits 2 and up of the display byte, so it can hold at most 63 before
        /// setMonitor's shift loses bits.
        /// </summary>
        private byte _ambientTemperatureConfig;
        private byte _TotalString;
        private byte _TotalStringCell;
        private byte _TotalCell;
        private bool _textFixtureEnable;
        /// <summary>
        /// 47 means most-negative-cell numbering and 255 the default; other values can arrive from
        /// the device and are kept until mostNegativeCell is set.
        /// </summary>
        private byte _cellNumberMode;
        private byte _modbusMap;
        private byte _maintenanceModeAutoRevertHours;
        private byte _autoRTestControlMode;
        private byte _autoRTestValue;
        private byte _autoRTestHour;
        private byte _autoRTestMinute;

        /// <summary>
        /// Defaults depend on the model: UXTM starts on row 3 (one string of 24 cells), UXIM and
        /// UXIM_E on row 0 (one string of 58). For any other name the system number and cached
        /// totals stay 0. Fields not assigned here, such as the install date, clock, baud rate and
        /// test hour and minute, keep the default 0.
        /// </summary>
        public CConfiguration()
        {
            if (CMonitor.Name == "UXTM")
            {
                _systemNumber = 3;				
                _TotalString = UXTMBatteryStringTable[_systemNumber].TotalString ;
                _TotalStringCell = UXTMBatteryStringTable[_systemNumber].TotalStringCell ;
                _TotalCell = UXTMBatteryStringTable[_systemNumber].TotalCell ;
             }
            else if (CMonitor.Name == "UXIM")
             {
                  _systemNumber = 0;
                  _TotalString = UXIMBatteryStringTable[_systemNumber].TotalString;
                  _TotalStringCell = UXIMBatteryStringTable[_systemNumber].TotalStringCell;
                  _TotalCell = UXIMBatteryStringTable[_systemNumber].TotalCell;              

             }
            else if (CMonitor.Name == "UXIM_E")
            {
                _systemNumber = 0;
                _TotalString = UXIM_EBatteryStringTable[_systemNumber].TotalString;
                _TotalStringCell = UXIM_EBatteryStringTable[_systemNumber].TotalStringCell;
                _TotalCell = UXIM_EBatteryStringTable[_systemNumber].TotalCell;
            }		
        
            // Ten days is the default interval, within the setter's limit of under 100.
            _ResistanceTestDayInterval = (byte)10;
            _Rs485_ModbusAddress = 0;

            // Cell temperature and Fahrenheit both start on; loadMonitor overwrites them only when
            // the firmware version lets it read the matching bits.
            _cellTemperatureEnable = true;
            _bTemperatureUnitF = true;
            _ambientTemperatureConfig = 1;

            _textFixtureEnable = false;	
            // 255 is the non-most-negative value, so mostNegativeCell starts false.
            _cellNumberMode = 255; 
            _modbusMap = 0;
            _maintenanceModeAutoRevertHours = 0;

            _autoRTestControlMode = 228;
            _autoRTestValue = 0;
        }

        /// <summary>
        /// The setter stores first and then validates, so an out-of-range value is replaced by the
        /// model's default row: with UXTM, 40 is kept but 41 becomes 3; with UXIM, 5 becomes 0. For
        /// an unrecognised model name any value is stored unchecked, and later table reads use it
        /// as is.
        /// </summary>
        public byte systemNumber
        {
            get
            {
                return _systemNumber;
            }
            set
            {
                _systemNumber = value;

                if(CMonitor.Name=="UXTM")
                {
                    // The empty statement keeps valid values; only the else branch changes
                    // anything.
                    if(_systemNumber < UXTMBatteryStringTable.Length)
                        ;
                    else
                        _systemNumber = 3;
                }
                else if(CMonitor.Name=="UXIM")
                {
                    if(_systemNumber < UXIMBatteryStringTable.Length)
                        ;
                    else
                        _systemNumber = 0;
                }
                else if (CMonitor.Name == "UXIM_E")
                {
                    if (_systemNumber < UXIM_EBatteryStringTable.Length)
                        ;
                    else
                        _systemNumber = 0;
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// Maps onto _cellNumberMode: only 47 reads true. Setting false always writes 255, so any
        /// other device-supplied mode is lost once the property is set.
        /// </summary>
        public bool mostNegativeCell
        {
            get
            {
                if (_cellNumberMode == 47)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                    _cellNumberMode = 47;
                else
                    _cellNumberMode = 255;
            }
        }

        public bool cellTemperatureEnable
        {
            get
            {
                return _cellTemperatureEnable;
            }
            set
            {
                _cellTemperatureEnable = value;
            }
        }

        public bool bTemperatureUnitF
        {
            get
            {
                return _bTemperatureUnitF;
            }
            set
            {
                _bTemperatureUnitF = value;
            }
        }

        /// <summary>
        /// The getter clamps and writes back the stored value: for UXTM anything above 1 becomes 1,
        /// for other models anything above 2 becomes 1, so 3 reads as 1, not 2. The setter accepts
        /// any byte, and setMonitor packs the field directly, so the clamp reaches the device only
        /// if the getter was read first.
        /// </summary>
        public byte ambientTemperatureConfig
        {
            get
            {
                if (CMonitor.Name == "UXTM")
                {
                    if (_ambientTemperatureConfig > 1)
                        _ambientTemperatureConfig = 1;
                }
                else
                {
                    if (_ambientTemperatureConfig > 2)
                        _ambientTemperatureConfig = 1;
                }
                return _ambientTemperatureConfig;
            }
            set
            {
                _ambientTemperatureConfig = value;
            }
        }

        public byte Rs485_ModbusAddress
        {
            get
            {
                return _Rs485_ModbusAddress;
            }
            set
            {
                _Rs485_ModbusAddress = value;
            }
        }

        public UInt32 InstallDate
        {
            get
            {
                return _InstallDate;
            }
            set
            {
                _InstallDate = value;
            }
        }

        /// <summary>
        /// Values of 100 or more are ignored and the previous interval stays; loadMonitor writes
        /// the field directly and is not limited this way.
        /// </summary>
        public byte ResistanceTestDayInterval
        {
            get
            {
                return _ResistanceTestDayInterval;
            }
            set
            {
                if (value < 100)
                {
                    _ResistanceTestDayInterval = value;
                }
            }
        }

        public UInt32 RealtimeClock
        {
            get
            {
                return _RealtimeClock;
            }
            set
            {
                _RealtimeClock = value;
            }
        }

        public byte Rs485Baudrate
        {
            get
            {
                return _Rs485Baudrate;
            }
            set
            {
                _Rs485Baudrate = value;
            }
        }

        /// <summary>
        /// Re-read from the model's table row on every access; an unknown model name gives 1
        /// string.
        /// </summary>
        public byte TotalString
        {
            get
            {
                if (CMonitor.Name == "UXTM")
                {
                    _TotalString = UXTMBatteryStringTable[_systemNumber].TotalString;
                }
                else if (CMonitor.Name == "UXIM")
                {
                    _TotalString = UXIMBatteryStringTable[_systemNumber].TotalString;
                }
                else if (CMonitor.Name == "UXIM_E")
                {
                    _TotalString = UXIM_EBatteryStringTable[_systemNumber].TotalString;
                }
                else
                {
                    _TotalString = 1;
                }
                return _TotalString;
            }
        }

        /// <summary>
        /// An unknown model name falls back to the UXTM table, unlike TotalString, which returns 1
        /// in that case.
        /// </summary>
        public byte TotalStringCell
        {
            get
            {
                if (CMonitor.Name == "UXTM")
                {
                    _TotalStringCell = UXTMBatteryStringTable[_systemNumber].TotalStringCell;
                }
                else if (CMonitor.Name == "UXIM")
                {
                    _TotalStringCell = UXIMBatteryStringTable[_systemNumber].TotalStringCell;
                }
                else if (CMonitor.Name == "UXIM_E")
                {
                    _TotalStringCell = UXIM_EBatteryStringTable[_systemNumber].TotalStringCell;
                }
                else 
                {
                    _TotalStringCell = UXTMBatteryStringTable[_systemNumber].TotalStringCell;
                }
                return _TotalStringCell;
            }
        }

        /// <summary>
        /// For UXIM and UXIM_E the getter also resets an out-of-range system number to 0 before
        /// indexing, changing the stored value. The UXTM and unknown-name branches index the UXTM
        /// table directly without that check.
        /// </summary>
        public byte TotalCell
        {
            get
            {
                if (CMonitor.Name == "UXTM")
                {
                    _TotalCell = UXTMBatteryStringTable[_systemNumber].TotalCell;
                }
                else if (CMonitor.Name == "UXIM")
                {
                    if (_systemNumber < UXIMBatteryStringTable.Length)
                        ;
                    else
                        _systemNumber = 0;
                    _TotalCell = UXIMBatteryStringTable[_systemNumber].TotalCell;
                }//end if(CMonitor.Name=="UXIM")
                else if (CMonitor.Name == "UXIM_E")
                {
                    if (_systemNumber < UXIM_EBatteryStringTable.Length)
                        ;
                    else
                        _systemNumber = 0;
                    _TotalCell = UXIM_EBatteryStringTable[_systemNumber].TotalCell;
                }
                else
                {
                    _TotalCell = UXTMBatteryStringTable[_systemNumber].TotalCell;
                }//end if UXTM
                return _TotalCell;
            }
        }

        public bool textFixtureEnable
        {
            get
            {
                return _textFixtureEnable;
            }
            set
            {
                _textFixtureEnable = value;
            }
        }

        public byte modbusMap
        {
            get
            {
                return _modbusMap;
            }
            set
            {
                _modbusMap = value;
            }
        }

        public byte MaintenanceModeAutoRevertHours
        {
            get
            {
                return _maintenanceModeAutoRevertHours;
            }
            set
            {
                _maintenanceModeAutoRevertHours = value;
            }
        }

        public byte autoRTestControlMode
        {
            get
            {
                return _autoRTestControlMode;
            }
            set
            {
                _autoRTestControlMode = value;
            }
        }

        public byte autoRTestValue
        {
            get
            {
                return _autoRTestValue;
            }
            set
            {
                _autoRTestValue = value;
            }
        }

        public byte autoRTestHour
        {
            get
            {
                return _autoRTestHour;
            }
            set
            {
                _autoRTestHour = value;
            }
        }

        public byte autoRTestMinute
        {
            get
            {
                return _autoRTestMinute;
            }
            set
            {
                _autoRTestMinute = value;
            }
        }

        /// <summary>
        /// Sends request byte 2 and decodes the reply into the fields; the reads follow the reply
        /// layout in order, so adding, dropping or reordering a GetRx call shifts every later
        /// field. Returns false with the fields unchanged when the command fails, or when the model
        /// name is not UXTM, UXIM or UXIM_E, in which case nothing is sent.
        /// </summary>
        public bool loadMonitor(UInt32 firmwareVersion, CPort port)
        {
            bool bResult = false;

            port.ResetTx();
            port.SetTxByte(2);
            // Each model has its own reply layout below; the shared prefix is system number,
            // modbus address, three-byte install date, test interval and four-byte clock.
            if(CMonitor.Name== "UXTM")
            {
                // UXTM firmware above 11000 is sent command 19 and a display byte is read from its
                // reply; otherwise command 18 is sent and no display byte is read.
                if(firmwareVersion > 11000)
                {
                    bResult = port.SendCommand(19);
                }
                else
                {
                    bResult = port.SendCommand(18);//no support temperature
                }

                if (bResult)
                {
                    // An out-of-range row from the device falls back to row 3, the same default as
                    // the setter.
                    _systemNumber = port.GetRxByte();
                    if (_systemNumber < UXTMBatteryStringTable.Length)
                        ;
                    else
                        _systemNumber = 3;

                    _Rs485_ModbusAddress = port.GetRxByte();

                    // Three bytes, most significant first, form a 24-bit date: 0x01, 0x02, 0x03
                    // give 0x010203 (66051).
                    UInt32 DateTmp = port.GetRxByte();
                    DateTmp <<= 8;
                    DateTmp |= port.GetRxByte();
                    DateTmp <<= 8;
                    DateTmp |= port.GetRxByte();
                    _InstallDate = DateTmp;

                    _ResistanceTestDayInterval = port.GetRxByte();
                    _RealtimeClock = port.GetRxInt32();
                    // The baud rate byte is kept only for UXTM; setMonitor sends it back only for
                    // that model.
                    _Rs485Baudrate = port.GetRxByte();

                    if (firmwareVersion>11000)
                    {
                        // Display byte layout: bit 0 Fahrenheit, bit 1 cell temperature, bits 2 to
                        // 7 ambient configuration. Which parts are taken depends on firmware: bit
                        // 0 always here, bit 1 from 11300, bits 2 to 7 from 12000; fields not
                        // taken keep their previous values.
                        byte DisplayData = port.GetRxByte();                        
                        if((DisplayData&0x01)==0x01)
                            _bTemperatureUnitF = true;
                        else
                            _bTemperatureUnitF = false;
                        if(firmwareVersion >= 11300)
                        {
                            if((DisplayData&0x02)==0x02)
                                _cellTemperatureEnable = true;
                            else
                                _cellTemperatureEnable = false;
                        }
                        if(firmwareVersion >= 12000)
                        {
                            // Shifting out the two flag bits leaves the ambient setting: a display
                            // byte of 0x07 gives 1.
                            DisplayData >>= 2;
                            _ambientTemperatureConfig = DisplayData;
                        }
                    }//end if (firmwareVersion>11000)

                    // Before 12900 no byte is read and the mode is forced to 255.
                    if (firmwareVersion >= 12900)
                        _cellNumberMode = port.GetRxByte();
                    else
                        _cellNumberMode = 255;		//show mostPositiveCell

                    // With the scheduling capability, seven more bytes are read in this order:
                    // modbus map, test control mode, test value, hour, minute, then a Defined byte
                    // and an Active byte, each with major in bit 0 and minor in bit 1.
                    if (MainSMBRCForm.Capability_ResistanceTestScheduling)
                    {
                        _modbusMap = port.GetRxByte();
                        _autoRTestControlMode = port.GetRxByte();
                        _autoRTestValue = port.GetRxByte();

                        _autoRTestHour = port.GetRxByte();
                        _autoRTestMinute = port.GetRxByte();

                        byte alarmThresholdStatus = port.GetRxByte();
                        majorAlarmThresholdDefined_HighResistance = (alarmThresholdStatus & 0x01) == 0x01;
                        minorAlarmThresholdDefined_HighResistance = (alarmThresholdStatus & 0x02) == 0x02;
                        alarmThresholdStatus = port.GetRxByte();
                        majorAlarmThresholdActive_HighResistance = (alarmThresholdStatus & 0x01) == 0x01;
                        minorAlarmThresholdActive_HighResistance = (alarmThresholdStatus & 0x02) == 0x02;
                    }
                }//end if(bResult)
            }//end if(CMoitor.Name == "UXTM")
            else if(CMonitor.Name=="UXIM")
            {
                // UXIM always uses command 19, and a display byte is always read from its reply.
                bResult = port.SendCommand(19);
                if(bResult)
                {
                    // Out-of-range rows from a UXIM device fall back to row 0 (58 cells).
                    _systemNumber = port.GetRxByte();
                    if (_systemNumber < UXIMBatteryStringTable.Length)
                        ;
                    else
                        _systemNumber = 0;

                    _Rs485_ModbusAddress = port.GetRxByte();

                    UInt32 DateTmp = port.GetRxByte();
                    DateTmp <<= 8;
                    DateTmp |= port.GetRxByte();
                    DateTmp <<= 8;
                    DateTmp |= port.GetRxByte();
                    _InstallDate = DateTmp;
                
                    _ResistanceTestDayInterval = port.GetRxByte();
                    _RealtimeClock = port.GetRxInt32();
                    // This byte sits where UXTM carries the baud rate; it is discarded here so the
                    // display byte is read from the next position.
                    port.GetRxByte();
                    byte DisplayData = port.GetRxByte();
                    if((DisplayData&0x01)==0x01)
                        _bTemperatureUnitF = true;
                    else
                        _bTemperatureUnitF = false;
                    if((DisplayData&0x02)==0x02)
                        _cellTemperatureEnable = true;
                    else
                        _cellTemperatureEnable = false;
                    // Ambient bits are taken from firmware 10214; the cell-number mode is read
                    // from 11000 and otherwise forced to 255.
                    if(firmwareVersion >= 10214)
                    {
                        DisplayData >>= 2;
                        _ambientTemperatureConfig = DisplayData;
                    }
                    if (firmwareVersion >= 11000)
                        _cellNumberMode = port.GetRxByte();
                    else
                        _cellNumberMode = 255;		//show mostPositiveCell

                    if (MainSMBRCForm.Capability_ResistanceTestScheduling)
                    {
                        _modbusMap = port.GetRxByte();
                        _autoRTestControlMode = port.GetRxByte();
                        _autoRTestValue = port.GetRxByte();

                        _autoRTestHour = port.GetRxByte();
                        _autoRTestMinute = port.GetRxByte();

                        byte alarmThresholdStatus = port.GetRxByte();
                        majorAlarmThresholdDefined_HighResistance = (alarmThresholdStatus & 0x01) == 0x01;
                        minorAlarmThresholdDefined_HighResistance = (alarmThresholdStatus & 0x02) == 0x02;
                        alarmThresholdStatus = port.GetRxByte();
                        majorAlarmThresholdActive_HighResistance = (alarmThresholdStatus & 0x01) == 0x01;
                        minorAlarmThresholdActive_HighResistance = (alarmThresholdStatus & 0x02) == 0x02;
                    }
                }//end if(bResult)
            }//end if(CMonitor.Name == "UXIM")
            else if (CMonitor.Name == "UXIM_E")
            {
                // UXIM_E has no firmware gate for the display and cell-number bytes; all six
                // ambient bits are taken.
                bResult = port.SendCommand(19);
                if (bResult)
                {
                    _systemNumber = port.GetRxByte();
                    if (_systemNumber < UXIM_EBatteryStringTable.Length)
                        ;
                    else
                        _systemNumber = 0;

                    _Rs485_ModbusAddress = port.GetRxByte();

                    UInt32 DateTmp = port.GetRxByte();
                    DateTmp <<= 8;
                    DateTmp |= port.GetRxByte();
                    DateTmp <<= 8;
                    DateTmp |= port.GetRxByte();
                    _InstallDate = DateTmp;

                    _ResistanceTestDayInterval = port.GetRxByte();
                    _RealtimeClock = port.GetRxInt32();
                    port.GetRxByte();
                    byte DisplayData = port.GetRxByte();
                    if ((DisplayData & 0x01) == 0x01)
                        _bTemperatureUnitF = true;
                    else
                        _bTemperatureUnitF = false;
                    if ((DisplayData & 0x02) == 0x02)
                        _cellTemperatureEnable = true;
                    else
                        _cellTemperatureEnable = false;

                    DisplayData >>= 2;
                    _ambientTemperatureConfig = DisplayData;

                    // The cell-number byte is always read for UXIM_E, with no fallback to 255.
                    _cellNumberMode = port.GetRxByte();
                    // From firmware 20100 the modbus map, test control mode and test value are
                    // read regardless of the scheduling flag, unlike UXTM and UXIM where the flag
                    // gates all three.
                    if (firmwareVersion >= 20100)
                    {
                        _modbusMap = port.GetRxByte();
                        _autoRTestControlMode = port.GetRxByte();
                        _autoRTestValue = port.GetRxByte();

                        if (MainSMBRCForm.Capability_ResistanceTestScheduling)
                        {
                            // Hour, minute and the two threshold bytes come only with the
                            // scheduling capability, after the three firmware-gated bytes.
                            _autoRTestHour = port.GetRxByte();
                            _autoRTestMinute = port.GetRxByte();

                            byte alarmThresholdStatus = port.GetRxByte();
                            majorAlarmThresholdDefined_HighResistance = (alarmThresholdStatus & 0x01) == 0x01;
                            minorAlarmThresholdDefined_HighResistance = (alarmThresholdStatus & 0x02) == 0x02;
                            alarmThresholdStatus = port.GetRxByte();
                            majorAlarmThresholdActive_HighResistance = (alarmThresholdStatus & 0x01) == 0x01;
                            minorAlarmThresholdActive_HighResistance = (alarmThresholdStatus & 0x02) == 0x02;
                        }

                        //must be after _autoRTestControlMode, _autoRTestValue                        
                        if (MainSMBRCForm.Capability_MaintenanceModeAutoRevert)
                            _maintenanceModeAutoRevertHours = port.GetRxByte();
                    }
                }//end if(bResult)
            }//end if(CMonitor.Name == "UXIM_E")
            return bResult;
        }

        /// <summary>
        /// Packs the fields after request byte 3 and sends them with command 0, returning
        /// SendCommand's result. Field order follows loadMonitor's decode up to the threshold
        /// flags, where only one byte is sent; optional groups are appended only when the model or
        /// the capability flags select them.
        /// </summary>
        public bool setMonitor(CPort port)
        {
            port.ResetTx(); 
            port.SetTxByte(3);
            port.SetTxByte(_systemNumber);
            port.SetTxByte(_Rs485_ModbusAddress);

            UInt32 tmp = _InstallDate;
            // Only the low 24 bits go out, high byte first: 0x00010203 sends 0x01, 0x02, 0x03, and
            // anything in bits 24 to 31 is dropped.
            port.SetTxByte((byte)((tmp >> 16)&0xff));
            port.SetTxByte((byte)((tmp >> 8)&0xff));
            port.SetTxByte((byte)(tmp&0xff));

            port.SetTxByte(_ResistanceTestDayInterval );
            port.SetTxInt32(_RealtimeClock);
            // Non-UXTM models get a 0 placeholder so later fields keep their positions;
            // loadMonitor for UXIM and UXIM_E skips this byte.
            if(CMonitor.Name == "UXTM")
                port.SetTxByte(_Rs485Baudrate);
            else
                port.SetTxByte(0);
            // Rebuilds the display byte loadMonitor splits: ambient 1 with cell temperature on and
            // Fahrenheit on gives (1 << 2) | 0x02 | 0x01 = 0x07. The shift happens in a byte, so
            // ambient values above 63 lose their top bits.
            byte DisplayData = _ambientTemperatureConfig;
            DisplayData <<= 2;
            if(_cellTemperatureEnable)
                DisplayData |= 0x02;
            if(_bTemperatureUnitF)
                DisplayData |= 0x01;
            port.SetTxByte(DisplayData);
            // The cell-number mode and modbus map are always sent, whatever the model or firmware.
            port.SetTxByte(_cellNumberMode);
            port.SetTxByte(_modbusMap);
            // UXIM_E always sends the test control mode and value; other models send them only
            // with the scheduling capability.
            if (CMonitor.Name == "UXIM_E" || MainSMBRCForm.Capability_ResistanceTestScheduling)
            {
                port.SetTxByte(_autoRTestControlMode);
                port.SetTxByte(_autoRTestValue);
            }

            if (MainSMBRCForm.Capability_ResistanceTestScheduling)
            {
                port.SetTxByte(_autoRTestHour);
                port.SetTxByte(_autoRTestMinute);
                // Only the Active flags are sent, in one byte: major in bit 0, minor in bit 1, so
                // both true gives 0x03.
                byte alarmThresholdStatus = 0;
                if (majorAlarmThresholdActive_HighResistance == true)
                    alarmThresholdStatus |= 0x01;
                if (minorAlarmThresholdActive_HighResistance == true)
                    alarmThresholdStatus |= 0x02;
                port.SetTxByte(alarmThresholdStatus);
            }
            // The auto-revert hours go last; the same capability flag decides whether loadMonitor
            // reads this byte for UXIM_E.
            if (MainSMBRCForm.Capability_MaintenanceModeAutoRevert)
                port.SetTxByte(_maintenanceModeAutoRevertHours);
           
            return port.SendCommand(0);
        }
	}
}
