/*
 * Holds the monitor's latest real-time snapshot: per-cell temperature and level, the system status
 * word, a 240-bit sensor activity map and the history alarm count.
 * loadMonitorCellTemperatureAndLevel sends command 3 and parses one reply into all of these
 * fields. The getters and string builders only read the stored values. isSensorStatusChanged
 * compares the activity map with a backup copy, so a caller can react only when it changes.
 */
using System;

namespace UXCT60
{
    internal class CRealtimeData
    {
        UInt16 _systemStatus;
        UInt16 _currentScanCell;
        UInt16 _totalCellSensor;
        UInt16 _totalHistoryAlarm;

        /// <summary>
        /// Indexed by cell from 0; only the first totalCellSensor entries come from the last reply.
        /// </summary>
        float[] _cellTemperature = new float[240];
        byte[] _Level= new byte[240];
        /// <summary>
        /// Sensor activity bitmap for 240 sensors: sensor n is bit n % 8 of byte n / 8.
        /// </summary>
        byte[] _sensorStatus = new byte[30];
        /// <summary>
        /// Copy of _sensorStatus as it stood at the last reported change.
        /// </summary>
        byte[] _sensorStatusBack = new byte[30];

        public CRealtimeData()
        {
            int i;
            for (i = 0; i < 240; i++)
            {
                _cellTemperature[i] = 0;
            }
            _systemStatus = (UInt16)CControlPack.cp.E_MONITOR;
            _currentScanCell = 0;
            _totalCellSensor = 0;
            _totalHistoryAlarm = 0;
            for (i = 0; i < 30; i++)
            {
                _sensorStatus[i] = 0;
            }
        }


        public int systemStatus { get { return _systemStatus; } }

        public UInt16 totalHistoryAlarm { get { return _totalHistoryAlarm; } }

        public UInt16 totalCellSensor { get { return _totalCellSensor; } }

        public float getCellTemperature(int Cell)
        {
            if (Cell < 240)
            {
                return _cellTemperature[Cell];
            }
            return 0;
        }

        public byte getCellLevel(int Cell)
        {
            if (Cell < 240)
            {
                return _Level[Cell];
            }
            return 0;
        }

        public UInt16 currentScanCell { get { return _currentScanCell; } }

        /// <summary>
        /// Reports each change once: when any byte differs, the backup is updated, so an immediate
        /// second call returns false.
        /// </summary>
        public bool isSensorStatusChanged()
        {
            int i;
            bool dataChanged = false;
            for (i = 0; i < 30; i++)
            {
                if (_sensorStatus[i] != _sensorStatusBack[i]) dataChanged = true;
            }
            if (dataChanged)
            {
                for (i = 0; i < 30; i++)
                {
                    _sensorStatusBack[i] = _sensorStatus[i];
                }
            }
            return dataChanged;
        }

        public bool sensorActive(UInt16 sensorID)
        {
            UInt16 byChar, byBit;
            byte bitMap;
            byte[] bitMapFlag = { 1, 2, 4, 8, 16, 32, 64, 128 };
            // Sensor 10 gives byte 1 and bit 2, that is mask 4.
            byChar = (UInt16)(sensorID / 8);
            byBit = (UInt16)(sensorID % 8);
            bitMap = bitMapFlag[byBit];
            if ((_sensorStatus[byChar] & bitMap) == bitMap)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when totalCellSensor is non-zero and sensors 0 to totalCellSensor - 1 are all
        /// active.
        /// </summary>
        public bool allCellSensorActive()
        {
            bool sensorGood = true;
            if (_totalCellSensor != 0)
            {
                for (UInt16 i = 0; i < _totalCellSensor; i++)
                {
                    sensorGood &= sensorActive(i);
                }
            }
            else
            {
                sensorGood = false;
            }
            return sensorGood;
        }

        /// <summary>
        /// Row for a sensor table: the one-based number and Active or Inactive, so index 0 shows as
        /// 1.
        /// </summary>
        public string[] getSensorStatusString(UInt16 Index)
        {
            string[] Result = new string[2];

            Result[0] = (Index + 1).ToString();
            if (sensorActive(Index))
            {
                Result[1] = "Active";
            }
            else
            {
                Result[1] = "Inactive";
            }

            return Result;
        }


        /// <summary>
        /// Builds a status line with this precedence: hardware failure alone, otherwise Alarm, or
        /// the mode (Maintenance, Diagnostic or Monitor, plus any network or device error) when the
        /// monitor flag is set, or boot loader, else N/A, followed by a cell sensor summary. With
        /// only the monitor flag set and every cell sensor active, the result is Monitor | Cell
        /// Sensor: Good.
        /// </summary>
        public string systemStatusString
        {
            get
            {
                string s = "";
                if ((_systemStatus & (UInt16)CControlPack.cp.F_HARDWARE_FAILURE) == (UInt16)CControlPack.cp.F_HARDWARE_FAILURE)
                {
                    s = "Hardware Failure";
                }
                else
                {
                    if ((_systemStatus & (UInt16)CControlPack.cp.F_ALARM) == (UInt16)CControlPack.cp.F_ALARM)
                    {
                        s = "Alarm | ";
                    }
                    else
                    {
                        if ((_systemStatus & (UInt16)CControlPack.cp.F_MONITOR) == (UInt16)CControlPack.cp.F_MONITOR)
                        {
                            if ((_systemStatus & (UInt16)CControlPack.cp.F_MAINTENANCE) == (UInt16)CControlPack.cp.F_MAINTENANCE)
                            {
                                s += "Maintenance | ";
                            }
                            else if ((_systemStatus & (UInt16)CControlPack.cp.E_DIAGNOSTIC_MODE) == (UInt16)CControlPack.cp.E_DIAGNOSTIC_MODE)
                            {
                                s += "Diagnostic | ";
                            }
                            else
                            {
                                s += "Monitor | ";
                            }

                            if ((_systemStatus & (UInt16)CControlPack.cp.F_SENSOR_NETWORK_ERROR) == (UInt16)CControlPack.cp.F_SENSOR_NETWORK_ERROR)
                            {
                                s += "Sensor Network (bus)Error | ";
                            }
                            if ((_systemStatus & (UInt16)CControlPack.cp.F_ANY_SENSOR_DEVICE_ERROR) == (UInt16)CControlPack.cp.F_ANY_SENSOR_DEVICE_ERROR)
                            {
                                s += "Sensor Device Error | ";
                            }
                        }
                        else if ((_systemStatus & (UInt16)CControlPack.cp.E_BOOT_LOADER) == (UInt16)CControlPack.cp.E_BOOT_LOADER)
                        {
                            s = "Boot loader mode";
                        }
                        else
                        {
                            s = "N/A";
                        }
                    }

                    // Good requires at least one sensor, so Error means sensors exist but one is
                    // inactive, and N/A means none are reported.
                    if (allCellSensorActive())
                    {
                        s += "Cell Sensor: Good";
                    }
                    else
                    {
                        if (_totalCellSensor != 0)
                        {
                            s += "Cell Sensor: Error";
                        }
                        else
                        {
                            s += "Cell Sensor: N/A";
                        }
                    }
                        
                }

                return s;
            }
        }

        /// <summary>
        /// Parses the command 3 reply in fixed order: three skipped bytes, the cell count, one
        /// 16-bit temperature and 8-bit level per cell, a skipped word, the system status, 30
        /// activity bytes, another skipped word and the alarm count. Returns the sendCommand
        /// result, or false when the count is rejected.
        /// </summary>
        public bool loadMonitorCellTemperatureAndLevel(CPort port)
        {
            bool loadStatus = false;
            port.setTxHeader(3);

            loadStatus = port.sendCommand(1);
            if (loadStatus)
            {
                port.getCmdUInt8();
                port.getCmdUInt8();
                port.getCmdUInt8();
                _totalCellSensor = port.getCmdUInt16();

                // A count larger than the 240-slot arrays is rejected before any cell is read, so
                // the earlier cell data stays in place.
                if (_totalCellSensor > _cellTemperature.Length)
                {
                    _totalCellSensor = 60;
                    return false;
                }

                for (int i = 0; i < _totalCellSensor; i++)
                {
                    UInt16 temperature = port.getCmdUInt16();
                    // Temperatures arrive in tenths of a degree; 253 becomes 25.3.
                    _cellTemperature[i] = (float)((float)temperature / 10.0f);
                    _Level[i] = port.getCmdUInt8();
                }

                port.getCmdUInt16();
                _systemStatus = port.getCmdUInt16();
                for (int j = 0; j < 30; j++)
                {
                    _sensorStatus[j] = port.getCmdUInt8();
                }
                port.getCmdUInt16();
                _totalHistoryAlarm = port.getCmdUInt16();

            }
            else
            {
                // After a failed exchange every temperature becomes -1, while levels, status and
                // counts keep their previous values.
                for (int i = 0; i < 240; i++)
                {
                    _cellTemperature[i] = -1;
                }

            }
            return loadStatus;
        }



    }
}
