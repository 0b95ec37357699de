/*
 * Moves alarm thresholds and system configuration between the form's controls and the shared
 * TORRALIN object, and draws the cell temperature and level bar graphs. Button handlers check
 * input, copy control values into TORRALIN.alarmSetup or TORRALIN.configuration, and then call
 * TORRALIN's set methods. The populate methods go the other way: they fill controls from TORRALIN
 * state, and most of them then stop the splash screen. Delta and alarm temperature thresholds are
 * stored as hundredths of a degree Celsius and are converted to Fahrenheit when bTemperatureUnitF
 * is set. The graph methods size their data from TORRALIN.realtimeData.totalCellSensor, and the
 * cell graph also writes the max, min and average summary labels.
 */
#define TEST_READING

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;

using FTD2XX_NET;
using ZedGraph;
using StringSummary;
using Excel = ExcelLibrary.SpreadSheet;
using AlarnThreshold;

using System.Net.Mail;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace UXCT60
{
	public partial class MainSMBRCForm : System.Windows.Forms.Form  
	{
		/// <summary>
		/// Converts a delta typed in the dialog to the stored hundredths-of-a-degree Celsius form.
		/// A Fahrenheit delta is scaled by 5/9 with no 32 offset because it is a difference, not a
		/// point on the scale. Example: 9 F becomes 5 C and returns 500. The cast truncates, so
		/// 1.239 C gives 123.
		/// </summary>
		private ushort getTemperatureDeltaValueFromBox(float Value)
		{
			if (TORRALIN.configuration.bTemperatureUnitF) Value = (float)(Value * 5.0 / 9.0);
			return (ushort)(Value * 100);
		}
		/// <summary>
		/// Inverse of getTemperatureDeltaValueFromBox: 500 becomes 5.00 C, or 9.0 F when Fahrenheit
		/// is selected, again with no offset.
		/// </summary>
		private float setTemperatureDeltaValue2Box(ushort Value)
		{
			float nTemperature = Value;
            nTemperature /= 100;
            if (TORRALIN.configuration.bTemperatureUnitF)
                nTemperature = (float)(nTemperature * 9.0 / 5.0);
            return nTemperature;
		}
		/// <summary>
		/// Copies one dialog row into either the high or the low half of a threshold. deltaValue
		/// selects delta scaling (no offset) in place of absolute temperature scaling.
		/// </summary>
		private void getSingleAlarmThreshold( AlarmThreshold aa, CAlarmThreshold at, bool highLow, bool deltaValue )
		{
			// Only the selected half of at is written and the other half keeps its values, so
			// callers pass the high row with true and the low row with false.
			if ( highLow )
			{
				at.highAlarmEnable = aa.alarmEnable;

				at.highAlarmLatch = aa.alarmLatch;

				if ( !deltaValue ) 
					at.High = getTemperatureValueFromBox( aa.alarmThreshold );	
				else
					at.High = getTemperatureDeltaValueFromBox( aa.alarmThreshold );	
			}
			else
			{
				at.lowAlarmEnable = aa.alarmEnable;

				at.lowAlarmLatch = aa.alarmLatch;

				if ( !deltaValue ) 
					at.Low = getTemperatureValueFromBox( aa.alarmThreshold );	
				else
					at.Low = getTemperatureDeltaValueFromBox( aa.alarmThreshold );	
			}
		}

		private void getAlarmThresholdFromBox()
		{
			// The high cell row fills the high half and the low cell row fills the low half of the
			// threshold returned by getTemperature. Both use absolute scaling, not delta.
			getSingleAlarmThreshold( alarmThresholdHighCell, TORRALIN.alarmSetup.getTemperature(), true, false );
			getSingleAlarmThreshold( alarmThresholdLowCell,  TORRALIN.alarmSetup.getTemperature(), false, false );

			// One scratch object carries the four single-sided alarms in turn. Every field is
			// reassigned before each set call. Only the low-half enable and latch carry dialog
			// values, and both threshold values are sent as 0.
			CAlarmThreshold sendData = new CAlarmThreshold();
			
			sendData.highAlarmEnable = false;
			sendData.highAlarmLatch = false;
			sendData.High = 0;
			sendData.lowAlarmEnable = alarmThresholdLevel.alarmEnable;
			sendData.lowAlarmLatch = alarmThresholdLevel.alarmLatch;
			sendData.Low = 0;

			TORRALIN.alarmSetup.setLevel( sendData );
			// Convert.ToUInt16 and Convert.ToByte throw FormatException on non-numeric text and
			// OverflowException outside 0..65535 or 0..255. A bad entry therefore stops the method
			// here, after the temperature and level settings above have already been assigned.
			TORRALIN.alarmSetup.topLevelCounts = Convert.ToUInt16( textBoxTopLevelCounts.Text);
			TORRALIN.alarmSetup.bottomLevelCounts = Convert.ToUInt16( textBoxBottomLevelCounts.Text);
			TORRALIN.alarmSetup.ledCurrent = Convert.ToByte(textBoxLedCurrent.Text);//Led current

			sendData.highAlarmEnable = false;
			sendData.highAlarmLatch = false;
			sendData.High = 0;
			// The dialog's enable flag is forced to true before it is copied, so the hardware
			// failure alarm is always sent enabled whatever the control showed. The two alarms
			// below are handled the same way.
			alarmThresholdHardwareFailure.alarmEnable = true;
			sendData.lowAlarmEnable = alarmThresholdHardwareFailure.alarmEnable;
			sendData.lowAlarmLatch = alarmThresholdHardwareFailure.alarmLatch;
			sendData.Low = 0;
			TORRALIN.alarmSetup.setHardwareFailureAlarm( sendData );

			sendData.highAlarmEnable = false;
			sendData.highAlarmLatch = false;
			sendData.High = 0;
			alarmThresholdSensorFallingOff.alarmEnable = true;
			sendData.lowAlarmEnable = alarmThresholdSensorFallingOff.alarmEnable;
			sendData.lowAlarmLatch = alarmThresholdSensorFallingOff.alarmLatch;
			sendData.Low = 0;
			TORRALIN.alarmSetup.setSensorFallingOffAlarm( sendData );

			sendData.highAlarmEnable = false;
			sendData.highAlarmLatch = false;
			sendData.High = 0;
			alarmThresholdSensorCritical.alarmEnable = true;
			sendData.lowAlarmEnable = alarmThresholdSensorCritical.alarmEnable;
			sendData.lowAlarmLatch = alarmThresholdSensorCritical.alarmLatch;
			sendData.Low = 0;
			TORRALIN.alarmSetup.setSensorCriticalAlarm( sendData );
		}

		/// <summary>
		/// Mirror of getSingleAlarmThreshold: reads one half of at into a dialog row, converting
		/// the stored value for display with absolute or delta scaling.
		/// </summary>
		private void populateSingleAlarmThreshold( AlarmThreshold aa, CAlarmThreshold at, bool highLow, bool deltaValue )
		{
			if ( highLow )
			{
				aa.alarmEnable = at.highAlarmEnable;
				aa.alarmLatch = at.highAlarmLatch;
				if ( !deltaValue ) 
					aa.alarmThreshold = setTemperatureValue2Box( at.High );	
				else
					aa.alarmThreshold = setTemperatureDeltaValue2Box( at.High );	
			}
			else
			{
				aa.alarmEnable = at.lowAlarmEnable;
				aa.alarmLatch = at.lowAlarmLatch;
				if ( !deltaValue ) 
					aa.alarmThreshold = setTemperatureValue2Box( at.Low );	
				else
					aa.alarmThreshold = setTemperatureDeltaValue2Box( at.Low );	
			}
		}

		private void populateAlarmThreshold()
		{
			if ( TORRALIN.configuration.bTemperatureUnitF )
			{
				alarmThresholdHighCell.alarmTitle = "High Cell Temperature (F)";
				alarmThresholdLowCell.alarmTitle = "Low Cell Temperature (F)";
			}
			else
			{
				alarmThresholdHighCell.alarmTitle = "High Cell Temperature (C)";
				alarmThresholdLowCell.alarmTitle = "Low Cell Temperature (C)";
			}

			populateSingleAlarmThreshold( alarmThresholdHighCell, TORRALIN.alarmSetup.getTemperature(), true, false );
			populateSingleAlarmThreshold( alarmThresholdLowCell,  TORRALIN.alarmSetup.getTemperature(), false, false );

			alarmThresholdLevel.alarmEnable = TORRALIN.alarmSetup.getLevel().lowAlarmEnable;
			alarmThresholdLevel.alarmLatch = TORRALIN.alarmSetup.getLevel().lowAlarmLatch;
			// The level threshold is shown as the raw Low value with no temperature conversion,
			// and only the low half of the level setting is used.
			alarmThresholdLevel.alarmThreshold = TORRALIN.alarmSetup.getLevel().Low;

			textBoxTopLevelCounts.Text = TORRALIN.alarmSetup.topLevelCounts.ToString();
			textBoxBottomLevelCounts.Text = TORRALIN.alarmSetup.bottomLevelCounts.ToString();
			textBoxLedCurrent.Text = TORRALIN.alarmSetup.ledCurrent.ToString();

			// Enable is forced on for the three fault alarms, as in getAlarmThresholdFromBox, so
			// only the latch and threshold come from the stored setup.
			alarmThresholdHardwareFailure.alarmEnable = true;
			alarmThresholdHardwareFailure.alarmLatch = TORRALIN.alarmSetup.getHardwareFailureAlarm().lowAlarmLatch;

			alarmThresholdHardwareFailure.alarmThreshold = TORRALIN.alarmSetup.getHardwareFailureAlarm().Low;

			alarmThresholdSensorFallingOff.alarmEnable = true;
			alarmThresholdSensorFallingOff.alarmLatch = TORRALIN.alarmSetup.getSensorFallingOffAlarm().lowAlarmLatch;
			alarmThresholdSensorFallingOff.alarmThreshold = TORRALIN.alarmSetup.getSensorFallingOffAlarm().Low;

			alarmThresholdSensorCritical.alarmEnable = true;
			alarmThresholdSensorCritical.alarmLatch = TORRALIN.alarmSetup.getSensorCriticalAlarm().lowAlarmLatch;
			alarmThresholdSensorCritical.alarmThreshold = TORRALIN.alarmSetup.getSensorCriticalAlarm().Low;

			// DoEvents lets pending paint and input messages run so the refreshed controls are
			// drawn before the splash screen is closed.
			Application.DoEvents();
			StopSplashScreen();
		}

		private void buttonRefreshAlarmThreshold_Click(object sender, EventArgs e)
		{
			getAlarmThreshold();
		}
		
		/// <summary>
		/// Returns 1 only when both cell alarms are enabled and the high threshold is strictly
		/// below the low one. Equal values, or either alarm disabled, return 0. Example: high 30
		/// and low 35, both enabled, gives 1.
		/// </summary>
		private byte isHighLowValid()
		{
			if ( alarmThresholdHighCell.alarmEnable && alarmThresholdLowCell.alarmEnable )
				if ( alarmThresholdHighCell.alarmThreshold < alarmThresholdLowCell.alarmThreshold )
			{
				return 1;	// high alarm is lower than low alarm
			}

			return 0;   // valid
		}

		private void buttonApplyAlarmThreshold_Click(object sender, EventArgs e)
		{
			// Validation runs on the dialog values before anything is copied, so a rejected setup
			// leaves TORRALIN.alarmSetup untouched by this handler. On success the controls are
			// copied first and setAlarmThreshold is called after.
			switch (isHighLowValid())
			{
				case 0:
					// valid configuration
					getAlarmThresholdFromBox();
					TORRALIN.setAlarmThreshold();
					MessageBox.Show("Settings sent to hardware.");
					break;
				case 1:
					MessageBox.Show( "High cell threshold should be higher than low cell threshold.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand );
					break;
			}
		}

		private void buttonApplyAlarmThreshold_MouseHover(object sender, EventArgs e)
		{
			// set button image to mouse hover image
			setButtonMouseHoverImage(buttonApplyAlarmThreshold);
		}

		private void buttonApplyAlarmThreshold_MouseLeave(object sender, EventArgs e)
		{
			// set button image to mouse leave image
			setButtonMouseLeaveImage(buttonApplyAlarmThreshold);
		}

		private void buttonApplyAlarmThreshold_MouseDown(object sender, MouseEventArgs e)
		{
			// set button image to mouse down image
			setButtonMouseDownImage(buttonApplyAlarmThreshold);
		}

		private void buttonRefreshAlarmThreshold_MouseHover(object sender, EventArgs e)
		{
			// set button image to mouse hover image
			setButtonMouseHoverImage(buttonRefreshAlarmThreshold);
		}

		private void buttonRefreshAlarmThreshold_MouseLeave(object sender, EventArgs e)
		{
			// set button image to mouse leave image
			setButtonMouseLeaveImage(buttonRefreshAlarmThreshold);
		}

		private void buttonRefreshAlarmThreshold_MouseDown(object sender, MouseEventArgs e)
		{
			// set button image to mouse down image
			setButtonMouseDownImage(buttonRefreshAlarmThreshold);
		}

		private void buttonSendConfig_Click(object sender, EventArgs e)
		{
			byte rs485Address;
			// Byte.TryParse rejects empty or non-numeric text and values outside 0..255, and the
			// handler returns before any configuration field is changed.
			if ( !Byte.TryParse( textBoxRs485Address.Text, out rs485Address ) )
			{
				MessageBox.Show( "RS485 address must be a number from 0 to 255.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			CDateTime t = new CDateTime();

			// The PC clock is packed into a CDateTime with the year as an offset from 2000, turned
			// into seconds by Date2Seconds and stored in realTimeSeconds before
			// setSystemConfiguration is called.
			t.Second = (byte)DateTime.Now.Second;
			t.Minute = (byte)DateTime.Now.Minute;
			t.Hour = (byte)DateTime.Now.Hour;
			t.Day = (byte)DateTime.Now.Day;
			t.Month = (byte)DateTime.Now.Month;
			t.Year = (byte)(DateTime.Now.Year - 2000);
			TORRALIN.configuration.realTimeSeconds = TORRALIN.Date2Seconds(t);

			// The install date is packed into one value: year minus 2000 in bits 16 to 23, month
			// in bits 8 to 15 and day in bits 0 to 7. Example: year field 24, month 6 and day 15
			// give 0x18060F. populateInstallDateTime unpacks the same layout.
			uint uwTemp = (uint)(InstallDatePicker.Value.Year - 2000);
			uwTemp <<= 8;
			uwTemp |= (byte)InstallDatePicker.Value.Month;
			uwTemp <<= 8;
			uwTemp |= (byte)InstallDatePicker.Value.Day;
			TORRALIN.configuration.installDateTime = uwTemp;

			// All configuration fields are assigned before setSystemConfiguration is called.
			// setAlarmEnableDisableUI runs afterwards so the panels follow the protocol just
			// chosen.
			TORRALIN.configuration.rs485Protocol = (byte)comboBoxRs485Protocol.SelectedIndex;
			TORRALIN.configuration.rs485Address = rs485Address;
			
			TORRALIN.configuration.bTemperatureUnitF = radioButtonTemperatureF.Checked;
			TORRALIN.configuration.levelNormalMode = radioButtonLevelNormal.Checked;
			
			TORRALIN.setSystemConfiguration();

			setAlarmEnableDisableUI();
		}

		private void setAlarmEnableDisableUI()
		{
			// Protocol 0 takes the first branch; every other value, not just 1, takes the second.
			if ( TORRALIN.configuration.rs485Protocol == 0 )	// MODBUS
			{
				tableLayoutPanelAlarmSetup.Enabled = true;
				tableLayoutPanelAlarmStatus.Enabled = true;
			}
			else	// BACNET
			{
				tableLayoutPanelAlarmSetup.Enabled = true;
				tableLayoutPanelAlarmStatus.Enabled = true;
			}
		}

		private void setRealtimeClock()
		{
			// Builds the same year-offset CDateTime as buttonSendConfig_Click but passes the
			// seconds straight to TORRALIN.setRealtimeClock without touching configuration.
			CDateTime t = new CDateTime();

			t.Second = (byte)DateTime.Now.Second;
			t.Minute = (byte)DateTime.Now.Minute;
			t.Hour = (byte)DateTime.Now.Hour;
			t.Day = (byte)DateTime.Now.Day;
			t.Month = (byte)DateTime.Now.Month;
			t.Year = (byte)(DateTime.Now.Year - 2000);
			TORRALIN.setRealtimeClock( TORRALIN.Date2Seconds( t ) );
		}

		private void buttonSendConfig_MouseHover(object sender, EventArgs e)
		{
			// set button image to mouse hover image
			setButtonMouseHoverImage(buttonSendConfig);
		}

		private void buttonSendConfig_MouseLeave(object sender, EventArgs e)
		{
			// set button image to mouse leave image
			setButtonMouseLeaveImage(buttonSendConfig);
		}

		private void buttonSendConfig_MouseDown(object sender, MouseEventArgs e)
		{
			// set button image to mouse down image
			setButtonMouseDownImage(buttonSendConfig);
		}

		private void buttonFactoryDefault_Click(object sender, EventArgs e)
		{
			// Nothing is sent unless the user answers Yes.
			if ( MessageBox.Show("By clicking the factory default button, the following items will be reset:    \n\r\n\r     - Total cell is 0\n\r     - Temperature unit is F\n\r     - All alarm will be disabled\n\r \n\rAre you sure you want to continue?\n\r"   
				, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes )
			{
				// The factory default command is followed at once by a getSystemConfiguration
				// call.
				TORRALIN.HardwareControl(EHardwareControlFunction.SET_FACTORY_DEFAULT, 0);
				TORRALIN.getSystemConfiguration();
			}
		}

		private void buttonFactoryDefault_MouseDown(object sender, MouseEventArgs e)
		{
			// set button image to mouse down image
			setButtonMouseDownImage(buttonFactoryDefault);
		}

		private void buttonFactoryDefault_MouseHover(object sender, EventArgs e)
		{
			// set button image to mouse hover image
			setButtonMouseHoverImage(buttonFactoryDefault);
		}

		private void buttonFactoryDefault_MouseLeave(object sender, EventArgs e)
		{
			// set button image to mouse leave image
			setButtonMouseLeaveImage(buttonFactoryDefault);
		}

		private void populateInstallDateTime()
		{
			int Day,Month;
			// Unpacks the layout written by buttonSendConfig_Click; 0x18060F gives year field 24,
			// month 6 and day 15. Fields out of range fall back to fixed values: a year field of 0
			// becomes 10, a month outside 1..12 becomes 3 and a day outside 1..31 becomes 7. A
			// stored 0 therefore shows the fallback year, month and day.
			int Year=(int)((TORRALIN.configuration.installDateTime>>16) & 0xff);
			if(Year<1)Year=10;
			Month=(int)((TORRALIN.configuration.installDateTime>>8) & 0xff);
			if((Month<1)||(Month>12))Month=3;
			Day=(int)((TORRALIN.configuration.installDateTime) & 0xff);
			if((Day<1)||(Day>31))Day=7;

			InstallDatePicker.Value = new System.DateTime(Year+2000,Month,Day);
		}

		private void PopulateConfiguration2GUI()
		{
			// Controls are filled only when bComOK is set. Otherwise this method changes nothing,
			// the splash screen included.
			if ( TORRALIN.bComOK )
			{
				CDateTime Date = new CDateTime();

				Date = TORRALIN.Seconds2Date( TORRALIN.configuration.realTimeSeconds );
				LabelRealtime.Text = Date.TimeString;
				populateInstallDateTime();

				comboBoxRs485Protocol.SelectedIndex = TORRALIN.configuration.rs485Protocol;

				textBoxRs485Address.Text = TORRALIN.configuration.rs485Address.ToString();

				if ( TORRALIN.configuration.bTemperatureUnitF )
				{
					radioButtonTemperatureF.Checked = true;
					radioButtonTemperatureC.Checked = false;
				}
				else
				{
					radioButtonTemperatureF.Checked = false;
					radioButtonTemperatureC.Checked = true;
				}

				if ( TORRALIN.configuration.levelNormalMode )
				{
					radioButtonLevelNormal.Checked = true;
					radioButtonLevelTest.Checked = false;
				}
				else
				{
					radioButtonLevelNormal.Checked = false;
					radioButtonLevelTest.Checked = true;
				}

				StopSplashScreen();

				setAlarmEnableDisableUI();
			}
		}

		private void ackConfigurationSet()
		{
			displayComInformation( "Configuration", "Configuration has been sent to monitor." );
		}

		private bool isStandaloneUnit()
		{
			// Protocol 1 is the only value reported as standalone; 0 and any other value return
			// false. This decides whether gettingAlarmRecord loads alarms at all.
			if ( TORRALIN.configuration.rs485Protocol == 0 ) // MODBUS
			{
				return false;
			}
			else if ( TORRALIN.configuration.rs485Protocol == 1 ) // BACNET
			{
				return true;
			}

			return false;
		}

		private void PopulateSystemNumbers()
		{
			if ( TORRALIN.bComOK )
			{
				// Each chained assignment fills a label and a text box with the same field.
				labelSerialNumber.Text = TextBoxSerialNumber.Text = TORRALIN.systemNumber.SerialNumber;
				labelModelNumber.Text = TextBoxModelNumber.Text = TORRALIN.systemNumber.ModelNumber;
				labelEquipmentTag.Text = textBoxEquipmentTag.Text = TORRALIN.systemNumber.equipmentTag;
				LabelRomVersion.Text = TORRALIN.systemNumber.romVersion;
				labelElsDriverVersion.Text = TORRALIN.systemNumber.elsDriverVersion;
				LabelPCBRevision.Text = TORRALIN.systemNumber.pcbVersion;
				labelCodeSpace.Text = TORRALIN.systemNumber.codeSpace;
				// When the code space reads "ROM", the flash version and last upgrade time are
				// shown as N/A instead of being read.
				if ( labelCodeSpace.Text == "ROM" )
				{
					LabelFlashVersion.Text = "N/A";
					labelLastFirmwareUpgradeTime.Text = "N/A";
				}
				else
				{
					LabelFlashVersion.Text = TORRALIN.systemNumber.flashVersion;
					labelLastFirmwareUpgradeTime.Text = getLastFirmwareUpgradeTime(); 
				}
			}
			else
			{
				displayComErrorMessage( "System number", "Monitor is not responding!" );
			}

			// The splash screen is stopped whether or not the monitor answered.
			StopSplashScreen();
		}

		private string getLastFirmwareUpgradeTime()
		{
			// A lastFirmwareUpgradeTime of UInt32.MaxValue is shown as N/A. Any other value is
			// converted through Seconds2Date.
			if ( TORRALIN.systemNumber.lastFirmwareUpgradeTime != UInt32.MaxValue )
			{
				CDateTime Date = new CDateTime();
				Date = TORRALIN.Seconds2Date(TORRALIN.systemNumber.lastFirmwareUpgradeTime);
				return Date.TimeString;
			}
			else
			{
				return "N/A";
			}
		}

		private void ackSystemNumberSet()
		{
			displayComInformation( "System number", "System number has been sent to monitor." );
		}

		private void enableStringSummary( uint totalString )
		{
		}

		private void DrawCellReadingBargraph( ZedGraphControl Graph, string Title, string YTitle, double[] y, float High, float Low, byte type )
		{
			// Any exception, for example y holding fewer than totalCellSensor readings, is caught
			// below and ends drawing with the pane partly updated.
			try
			{
				// High and Low are divided by 10 to match the plotted readings, so a High of 450
				// draws its line at 45.
				High /= 10;
				Low /= 10;

				GraphPane pane = Graph.GraphPane;

				// Set the GraphPane title
				pane.CurveList.Clear();
				pane.Title.Text = Title;

				// Set the XAxis title
				pane.XAxis.Title.Text = "Cell";
				pane.YAxis.Title.Text = YTitle;

				uint i, j, virtualString;

				uint DataPoints = TORRALIN.realtimeData.totalCellSensor;
				// virtualString is fixed at 1, so balancePoints equals DataPoints, the arrays hold
				// exactly DataPoints entries and the spacer column below is never inserted.
				virtualString = 1;
				uint balancePoints = TORRALIN.realtimeData.totalCellSensor;

				if ( DataPoints == 0 || ( virtualString * balancePoints ) > DataPoints ) 
					balancePoints = DataPoints / virtualString;

				enableStringSummary( virtualString );


				// This trimmed average only sets the y axis range further down. It is separate
				// from avg, which feeds the summary labels.
				double avgReading = getAlberAverageReading( DataPoints, y );

				double[] yData = new double[ DataPoints + virtualString - 1 ];
				double[] cData = new double[ DataPoints + virtualString - 1 ];
				string[] cellLabels = new string[ DataPoints + virtualString - 1 ];

				double ty;
				uint yIndex = 0;
				uint currentIndex = 0;
				for ( j = 0; j < virtualString; j ++ )
				{
					double SUM = 0;
					// Max, Min, MaxCell, MinCell and avg are not declared here, so they are form
					// members that keep the last summary after drawing. Min starts at 100000 as a
					// marker that no non-zero reading has been seen.
					Max = 0;
					Min = 100000;
					int bNotZero = 0;
					for ( i = 0; i < balancePoints; i++ )
					{
						yData[currentIndex] = ty = y[yIndex];
						// Only readings that are non-zero and below 120 count toward avg. The z
						// value set below colors each bar: 3 above High, 1 below Low, 2 in
						// between.
						if ( ty != 0 && ty < 120 )
						{
							SUM += ty;
							bNotZero ++;
						}
						if ( ty > High )
						{
							cData[currentIndex] = 3;
						}
						else if ( ty < Low )
						{
							cData[currentIndex] = 1;
						}
						else
						{
							cData[currentIndex] = 2;
						}
						// MaxCell and MinCell are 0-based positions within the string, and zero
						// readings never become Min.
						if ( ty > Max )
						{
							Max = ty;
							MaxCell = i;
						}
						if ( ty < Min && ty != 0 )
						{
							Min = ty;
							MinCell = i;
						}

						// Readings above 120 are plotted at height 0, while the coloring and Max
						// check above used the raw value.
						if ( ty > 120.0 ) yData[currentIndex] = 0;
						cellLabels[currentIndex] = ( i + 1 ).ToString();
						currentIndex ++;
						yIndex ++;
					}
					if ( j + 1 < virtualString ) // insert a space column
					{
						yData[currentIndex] = 0;
						cData[currentIndex] = 2;
						cellLabels[currentIndex] = "";
						currentIndex++;
					}

					if ( bNotZero != 0 ) avg = (float)( SUM / bNotZero );
					else avg = 0;
					// If every reading was zero, Min is still the marker, so the summary shows 0
					// for all values and cell 1, because the display adds 1 to the cell indices.
					if ( Min == 100000 )
					{
						Max = Min = 0;
						MaxCell = MinCell = 0;
					}

					displayTemperatureStringSummary( (byte)( MaxCell + 1 ), (float)Max, (byte)( MinCell + 1 ), (float)Min, avg );
				}
				PointPairList list = new PointPairList();

				uint totalPoint = DataPoints + virtualString - 1;
				string[] charLabels = new string[ totalPoint];
				for ( i = 0; i < totalPoint; i ++ )
				{
					list.Add( 0, yData[ i ], cData[ i ] );
					charLabels[i] = cellLabels[i];
				}
				// With GradientByZ over 1.0..4.0, the four ramp colors are spread across that
				// range, so z values 1, 2 and 3 land on yellow, green and red.
				Color[] dstRamp = {Color.Yellow, Color.Green, Color.Red, Color.Blue};
				Fill fill = new Fill( dstRamp );
				fill.Type = FillType.GradientByZ;
				fill.RangeMin = 1.0;
				fill.RangeMax = 4.0;

				BarItem myCurve = pane.AddBar("", list, Color.Green);
				myCurve.Bar.Fill = fill;

				// Fill the axis background with a gradient
				pane.Chart.Fill = new Fill( Color.Black, Color.FromArgb( 220, 220, 255 ), 45.0f );

				pane.XAxis.Scale.TextLabels = charLabels;
				pane.XAxis.Type = AxisType.Text;

				// Every graph except one whose title contains "Cell to Ambient" gets a y axis
				// fixed at 50% to 150% of the trimmed average; an average of 40 gives 20 to 60.
				// That graph only fixes its minimum at -0.1.
				if ( !Title.Contains("Cell to Ambient"))
				{
                    pane.YAxis.Scale.Max = avgReading * 1.5;
                    pane.YAxis.Scale.Min = avgReading * 0.5;
				}
				else
				{
					pane.YAxis.Scale.Min = -0.1;
				}
				// Tell ZedGraph to refigure the
				// axes since the data have changed
				Graph.AxisChange();

				// The limit lines are rebuilt after AxisChange so they use the recalculated scale.
				// Each line is added only when it lies inside the y range, so a High at or above
				// the axis maximum is not drawn.
				pane.GraphObjList.Clear();

				LineObj line_h = new LineObj(Color.Red, pane.XAxis.Scale.Min, High, pane.XAxis.Scale.Max, High);
				LineObj line_l = new LineObj(Color.Yellow, pane.XAxis.Scale.Min, Low, pane.XAxis.Scale.Max, Low);

				if ( High < pane.YAxis.Scale.Max )
					pane.GraphObjList.Add(line_h);
				if ( Low > pane.YAxis.Scale.Min )
					pane.GraphObjList.Add(line_l);

				Graph.Invalidate();
			}
			catch ( Exception ) 
			{ 
			}

		}

		/// <summary>
		/// Draws one bar per cell from level readings with the same layout as the temperature
		/// graph, but with fixed bar heights instead of the readings.
		/// </summary>
		private void DrawLevelReadingBargraph( double[] y )
		{
			try
			{
				GraphPane pane = zedGraphControlLevel.GraphPane;

				// Set the GraphPane title
				pane.CurveList.Clear();
				pane.Title.Text = "Cell Level";

				// Set the XAxis title
				pane.XAxis.Title.Text = "Level";

				uint i, j, virtualString;

				uint DataPoints = TORRALIN.realtimeData.totalCellSensor;
				virtualString = 1;
				uint balancePoints = TORRALIN.realtimeData.totalCellSensor;

				if ( DataPoints == 0 || ( virtualString * balancePoints ) > DataPoints ) 
					balancePoints = DataPoints / virtualString;

				double avg = getAlberAverageReading( DataPoints, y );

				double[] yData = new double[ DataPoints + virtualString - 1 ];
				double[] cData = new double[ DataPoints + virtualString - 1 ];
				string[] cellLabels = new string[ DataPoints + virtualString - 1 ];

				double ty;
				uint yIndex = 0;
				uint currentIndex = 0;
				for ( j = 0; j < virtualString; j ++ )
				{
					for ( i = 0; i < balancePoints; i++ )
					{
						yData[currentIndex] = ty = y[yIndex];
						// A reading of 0 gives a full bar of height 1 with z 2 (green). A non-zero
						// reading above 250 or equal to 2 gives height 0, and any other non-zero
						// reading gives 0.5, both with z 1 (yellow). With virtualString at 1,
						// yIndex equals currentIndex, so these writes replace the raw reading
						// stored just above.
						if ( ty != 0 )
						{
							if ( ty > 250 || ty == 2 )
							{
								cData[currentIndex] = 1;
								yData[yIndex] = 0;
							}
							else
							{
								cData[currentIndex] = 1;
								yData[yIndex] = 0.5;
							}
						}
						else
						{
							cData[currentIndex] = 2;
							yData[yIndex] = 1;
						}
						cellLabels[currentIndex] = ( i + 1 ).ToString();
						currentIndex ++;
						yIndex ++;
					}
				}

				PointPairList list = new PointPairList();

				uint totalPoint = DataPoints + virtualString - 1;
				string[] charLabels = new string[ totalPoint];
				for ( i = 0; i < totalPoint; i ++ )
				{
					list.Add( 0, yData[ i ], cData[ i ] );
					charLabels[i] = cellLabels[i];
				}
				Color[] dstRamp = {Color.Yellow, Color.Green, Color.Red, Color.Blue};
				Fill fill = new Fill( dstRamp );
				fill.Type = FillType.GradientByZ;
				fill.RangeMin = 1.0;
				fill.RangeMax = 4.0;

				BarItem myCurve = pane.AddBar("", list, Color.Green);
				myCurve.Bar.Fill = fill;

				// Fill the axis background with a gradient
				pane.Chart.Fill = new Fill( Color.Black, Color.FromArgb( 220, 220, 255 ), 45.0f );

				pane.XAxis.Scale.TextLabels = charLabels;
				pane.XAxis.Type = AxisType.Text;

				// Tell ZedGraph to refigure the
				// axes since the data have changed
				zedGraphControlLevel.AxisChange();
				zedGraphControlLevel.Invalidate();
			}
			catch ( Exception ) 
			{ 
			}
		}


		private void displayTemperatureStringSummary( byte maxCell, float maxValue, byte minCell, float minValue, float avg)
		{
			// Values are printed as given; only the unit letter changes. The ".0" format keeps one
			// decimal and drops a leading zero, so 0.5 shows as ".5F".
			if ( TORRALIN.configuration.bTemperatureUnitF )
			{
				labelMax.Text = "Max (" + maxCell.ToString() + "):";
				labelMaxValue.Text = maxValue.ToString(".0") + "F";
				labelMin.Text = "Min (" + minCell.ToString() + "):";
				labelMinValue.Text = minValue.ToString(".0") + "F";
				labelAvg.Text = "Avg:";
				labelAvgValue.Text = avg.ToString(".0") + "F";
			}
			else
			{
				labelMax.Text = "Max (" + maxCell.ToString() + "):";
				labelMaxValue.Text = maxValue.ToString(".0") + "C";
				labelMin.Text = "Min (" + minCell.ToString() + "):";
				labelMinValue.Text = minValue.ToString(".0") + "C";
				labelAvg.Text = "Avg:";
				labelAvgValue.Text = avg.ToString(".0") + "C";
			}
		}

		private void AppendTextBoxLine( TextBox tb, string myStr )
		{
			// A newline is added only before lines after the first, so the box never starts with a
			// blank line.
			if ( tb.Text.Length > 0 )
				tb.AppendText( Environment.NewLine );

			tb.AppendText( myStr );
		}

		// average of the non-zero readings, leaving out readings above 125% of the first mean
		private double getAlberAverageReading( uint totalcell, double[] y)
		{
			// Example: readings 10, 10, 10 and 30 give a first mean of 15 and a cutoff of 18.75,
			// so 30 is dropped and the result is 10. totalcell is clamped to y.Length so a larger
			// count cannot index past the array.
			uint i;
			int n = 0;
			double avg = 0;
			if ( totalcell > y.Length ) totalcell = (uint)y.Length;
			for ( i = 0; i < totalcell; i ++ )
			{
				if ( y[i] != 0 ) {avg  += y[i];	n ++;}
			}
			if ( n != 0 ) 
			{
				double mean = avg / n;
				n = 0;
				avg = 0;
				for ( i = 0; i < totalcell; i ++ )
				{
					double fVal = y[i];
					if ( fVal != 0 && fVal < mean * 1.25 ) {avg  += fVal; n ++;}
				}
				if ( n != 0 ) avg /= n;
				else avg = 0;
			}
			else
			{
				avg = 0;
			}
			return avg;
		}

		private string[] getCurrentAlarmString( Int32 Index, CAlarmRecord CA )
		{
			// Columns are row number, parameter name, cell, alarm type, threshold, reading and
			// start time. The row number and cell are shown 1-based.
			string[] temp = new string[7];

			// An alarmID above 5 returns seven empty strings without reading any other field.
			if ( CA.alarmID > 5 ) // invalid record
			{
				for ( int i = 0; i < 7; i ++ ) temp[i] = "";
				return temp;
			}

			temp[0] = ( Index + 1 ).ToString();
			temp[1] = tableAlarmParameter[CA.alarmID];
			temp[2] = ( CA.cellID + 1 ).ToString();

			switch ( CA.alarmID )
			{
				case 0: // temperature
				{
					if ( TORRALIN.configuration.bTemperatureUnitF )
					{
						// Alarm types 1 and 3 show the high threshold and all others the low one.
						// Stored thresholds are hundredths of a degree Celsius, so 4500 shows as
						// 45.0 C; Fahrenheit adds the 9/5 scale and 32 offset.
						if ( CA.alarmType == 1 || CA.alarmType == 3 )
						{
							temp[4] = ( TORRALIN.alarmSetup.getTemperature().High/100.0f*9.0f/5.0f+32.0f + 0.05).ToString(".0") + " F";
						}
						else
						{
							temp[4] = ( TORRALIN.alarmSetup.getTemperature().Low/100.0f*9.0f/5.0f+32.0f + 0.05).ToString(".0") + " F";
						}
						// The cell reading from getCellTemperature gets the same 9/5 and +32
						// conversion, but no division by 100.
						temp[5] = ( TORRALIN.realtimeData.getCellTemperature(CA.cellID) * 9.0f/5.0f + 32.0f + 0.05 ).ToString(".0") + " F";
					}
					else
					{
						if ( CA.alarmType == 1 || CA.alarmType == 3 )
						{							
							temp[4] = ( TORRALIN.alarmSetup.getTemperature().High/100.0f ).ToString(".0") + " C";
						}
						else
						{
							temp[4] = ( TORRALIN.alarmSetup.getTemperature().Low/100.0f ).ToString(".0") + " C";
						}
						temp[5] = TORRALIN.realtimeData.getCellTemperature(CA.cellID).ToString(".0") + " C";
					}
				}
				break;
				case 1: // delta temperature
				{
					// The delta case leaves column 4 unset and shows peakValue in tenths of a
					// degree: 25 shows as 2.50 C, or 4.50 F scaled by 9/5 with no offset.
					if ( TORRALIN.configuration.bTemperatureUnitF )
					{
						temp[5] = (CA.peakValue / 10.0f*9.0f/5.0f).ToString(".00") + " F";
					}
					else
					{
						temp[5] = (CA.peakValue / 10.0f).ToString(".00") + " C";
					}
				}
				break;
				case 2: // cell level
				{
					temp[4] = "--";
					temp[5] = "--";

				}
				break;
				case 3: // hardware failure
				{
					temp[4] = "--";
					temp[5] = "--";
				}
				break;
				case 4: // sensor falling off
				{
					temp[4] = "--";
					temp[5] = "--";
				}
				break;
				case 5: // sensor critial
				{
					temp[4] = "--";
					temp[5] = "--";
				}
				break;
				default:
				{
					temp[4] = "--";
					temp[5] = "--";
				}
				break;
			}

			// Types 1 to 4 name high, low, latched high and latched low; anything else shows "--".
			switch ( CA.alarmType )
			{
				case 1:
				{
					temp[3] = "High";
				}
				break;
				case 2:
				{
					temp[3] = "Low";
				}
				break;
				case 3:
				{
					temp[3] = "Latched High";
				}
				break;
				case 4:
				{
					temp[3] = "Latched Low";
				}
				break;
				default:
				{
					temp[3] = "--";
				}
				break;
			}

			// These overrides run after the type switch. A hardware failure blanks the cell and
			// type columns. Sensor falling off and sensor critical show "Latched" only for type 4
			// and "--" otherwise.
			if ( CA.alarmID == 3 ) // hardware failure
			{
				temp[2] = "--";
				temp[3] = "--";
			}
			else if ( CA.alarmID == 4 ) // sensor falling off
			{
				if ( CA.alarmType == 4 ) 
				{
					temp[3] = "Latched";
				}
				else
				{
					temp[3] = "--";
				}
			}
			else if ( CA.alarmID == 5 ) // sensor critical
			{
				if ( CA.alarmType == 4 ) 
				{
					temp[3] = "Latched";
				}
				else
				{
					temp[3] = "--";
				}
			}

			CDateTime Date = new CDateTime();

			Date = TORRALIN.Seconds2Date( CA.startTime );
			temp[6] = Date.TimeString;

			return temp;
		}

		private void populateCurrentAlarm()
		{
			if ( TORRALIN.bComOK )
			{
				// j numbers only the rows actually added, so skipped records leave no gaps in the
				// row numbers.
				int j = 0;
				AlarmDataGridView.Rows.Clear();
				AlarmDataGridView.AllowUserToAddRows = true;
				for ( byte i = 0; i < TORRALIN.currentAlarm.totalAlarm; i++ )
				{
					CAlarmRecord alarmRecord = TORRALIN.currentAlarm.GetAlarmRecord( i );

					// Records with alarmID 0xFF are skipped and get no row.
					if ( alarmRecord.alarmID != 0xFF )
					{
						AlarmDataGridView.Rows.Add( getCurrentAlarmString( j, alarmRecord ) );
						j ++;
					}
				}
				AlarmDataGridView.AllowUserToAddRows = false;
			}
			else
			{
				displayComErrorMessage( "Alarm", "Monitor is not responding!" );
			}

			StopSplashScreen();
		}

		private void gettingAlarmRecord()
		{
			// Only a standalone unit (protocol 1) loads alarms. For other protocols nothing is
			// requested and no splash screen appears.
			if ( isStandaloneUnit() )
			{
				StartSplashScreen();
				upDateSplashStatusText( "Loading alarm records from monitor" );
				TORRALIN.GetCurrentAlarm();
			}
		}

		private void ButtonGetAlarm_Click(object sender, EventArgs e)
		{
			// The grid is cleared first, so it ends up empty when the unit is not standalone.
			AlarmDataGridView.Rows.Clear();
			gettingAlarmRecord();
		}

		private void ButtonGetAlarm_MouseDown(object sender, MouseEventArgs e)
		{
			// set button image to mouse down image
			setButtonMouseDownImage(ButtonGetAlarm);
		}
	}
}
