using System;
using System.Text.RegularExpressions;

namespace MPMileage
{
    //---------------------------------------------------------------------
    //
    // Class: ParameterModel
    //
    //---------------------------------------------------------------------
    //
    // <summary>
    // Represents the core parameters of MPMileage version 2008
    // </summary>
    //----------------------------------------------------------------------
    //
    internal class ParameterModel
    {
        // Private class declarations
        //
        private int _iNumThreads;
        private int _iRestartInterval;

        private string _sMapPointFile;
        private string _sDefaultDirectory;

        private DistanceUnitsEnum _eDistanceUnits;
        private TimeUnitsEnum _eTimeUnits;

        private RouteTypeEnum _eRouteType;

        private double _lfPrefArterial;
        private double _lfPrefFerry;
        private double _lfPrefInterstate;
        private double _lfPrefOther;
        private double _lfPrefToll;

        private double _lfSpeedArterial;
        private double _lfSpeedInterstate;
        private double _lfSpeedLimited;
        private double _lfSpeedOther;
        private double _lfSpeedStreet;

        private DrivingCostUnitsEnum _eDrivingCostUnits;
        private FuelConsumptionUnitsEnum _eFuelConsumptionUnits;

        private double _lfDrivingCost;
        private double _lfFuelConsumptionCity;
        private double _lfFuelConsumptionHighway;

        private bool _bOvernightStays;
        private bool _bRestStops;
        private double _lfRestStopInterval;
        private double _lfRestStopLength;

        private DataSourceEnum _eDataSource;
        private bool _bHeaderPresent;

        private string[] _sDataSources;
        private bool _bODBC_SetUser;
        private string _sODBC_User;
        private string _sODBC_Pwd;

        private string _sTable;
        private string _sColumnStart;
        private string _sColumnEnd;
        private string _sColumnDistance;
        private string _sColumnTime;
        private string _sColumnCost;
        private string _sColumnError;
        private bool _bDistance;
        private bool _bTime;
        private bool _bCost;
        private bool _bError;

        private RowSelectionModeEnum _eRowSelectMode;
        private string _sSelectValue;

        //
        // ParameterModel::ParameterModel()
        //
        // <summary>
        // Gets the current values from Properties.Settings.Default
        // </summary>
        //----------------------------------------------------------------------
        //
        internal ParameterModel()
        {
            // Reused by both loops over the data-source slots below.
            int i;

            _iNumThreads = Properties.Settings.Default.NumThreads;
            _iRestartInterval = Properties.Settings.Default.RestartInterval;

            _sMapPointFile = Properties.Settings.Default.MapPointFile;
            _sDefaultDirectory = Properties.Settings.Default.DefaultDir;

            // The literal text "null" is treated like a missing value. Both fall back to the
            // user's Personal (My Documents) folder, so DefaultDirectory is never null after
            // construction.
            if (_sDefaultDirectory == null || _sDefaultDirectory == "null")
            {
                _sDefaultDirectory =
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }


            // Stored ints are cast straight to the enums with no range check. A stored value
            // outside an enum's members passes through unchanged.
            _eDistanceUnits = (DistanceUnitsEnum)Properties.Settings.Default.UnitDistance;
            _eTimeUnits = (TimeUnitsEnum)Properties.Settings.Default.UnitTime;

            _eRouteType = (RouteTypeEnum)Properties.Settings.Default.RouteTypes;

            _lfPrefArterial = Properties.Settings.Default.PrefArterial;
            _lfPrefFerry = Properties.Settings.Default.PrefFerry;
            _lfPrefInterstate = Properties.Settings.Default.PrefInterstate;
            _lfPrefOther = Properties.Settings.Default.PrefOther;
            _lfPrefToll = Properties.Settings.Default.PrefToll;

            // Speeds are read raw in mph, bypassing ConvertToMPH, so stored values outside 5 to
            // 200 are not clamped here.
            _lfSpeedArterial = Properties.Settings.Default.SpeedArterial;
            _lfSpeedLimited = Properties.Settings.Default.SpeedLimited;
            _lfSpeedInterstate = Properties.Settings.Default.SpeedInterstate;
            _lfSpeedOther = Properties.Settings.Default.SpeedOther;
            _lfSpeedStreet = Properties.Settings.Default.SpeedStreet;

            _eDrivingCostUnits = (DrivingCostUnitsEnum)Properties.Settings.Default.DrivingCostUnits;
            _eFuelConsumptionUnits = (FuelConsumptionUnitsEnum)Properties.Settings.Default
                .FuelConsumptionUnits;

            _lfDrivingCost = Properties.Settings.Default.DrivingCost;
            _lfFuelConsumptionCity = Properties.Settings.Default.FuelConsumptionCity;
            _lfFuelConsumptionHighway = Properties.Settings.Default.FuelConsumptionHighway;

            _bOvernightStays = Properties.Settings.Default.OvernightStays;
            _bRestStops = Properties.Settings.Default.RestStops;
            // Read without the clamping the RestStopInterval and RestStopLength setters apply.
            _lfRestStopInterval = Properties.Settings.Default.RestStopInterval;
            _lfRestStopLength = Properties.Settings.Default.RestStopLength;

            _eDataSource = (DataSourceEnum)Properties.Settings.Default.DataSource;
            _bHeaderPresent = Properties.Settings.Default.HeaderPresent;

            // One slot per data connection type plus one, indexed by casting a DataSourceEnum
            // value to int. Every slot starts as "" so the control-character filter below never
            // sees a slot that no setting fills.
            _sDataSources = new string[1 + DataManager.NumberOfDataConnectionTypes];

            for (i=0; i<_sDataSources.Length; i++)
            {
                _sDataSources[i] = "";
            }

            // Only these seven enum values get a stored name. Any other slot keeps "" and is
            // written back nowhere by SaveSettings.
            _sDataSources[(int)DataSourceEnum.ExcelXLS] = Properties.Settings.Default.ExcelFile;
            _sDataSources[(int)DataSourceEnum.ExcelXLSX] = Properties.Settings.Default.ExcelXFile;
            _sDataSources[(int)DataSourceEnum.AccessMDB] = Properties.Settings.Default.AccessFile;
            _sDataSources[(int)DataSourceEnum.AccessACCDB] = Properties.Settings.Default.AccessXFile;
            _sDataSources[(int)DataSourceEnum.ODBC] = Properties.Settings.Default.ODBCConnection;
            _sDataSources[(int)DataSourceEnum.ODBCFile] = Properties.Settings.Default.ODBCFile;
            _sDataSources[(int)DataSourceEnum.ODBCSystem] = Properties.Settings.Default.ODBCSystem;

            // Strips every control character in the range 0x00 to 0x1F, including tabs and line
            // breaks, from every stored source name. For example "C:\data\in.xls" followed by a
            // carriage return and line feed becomes just "C:\data\in.xls".
            for (i=0; i<_sDataSources.Length; i++)
            {
                _sDataSources[i] = Regex.Replace(_sDataSources[i], "[\\x00-\\x1F]",  "");
            }


            _sTable = Properties.Settings.Default.TableName;
            _sColumnStart = Properties.Settings.Default.ColumnStart;
            _sColumnEnd = Properties.Settings.Default.ColumnEnd;
            _sColumnDistance = Properties.Settings.Default.ColumnDistance;
            _sColumnTime = Properties.Settings.Default.ColumnTime;
            _sColumnCost = Properties.Settings.Default.ColumnCost;
            _sColumnError = Properties.Settings.Default.ColumnError;
            // RequestedData is a bit mask: 8 = error, 4 = distance, 2 = time, 1 = cost. For
            // example 13 (8+4+1) requests error, distance and cost but not time. SaveSettings must
            // rebuild it with the same bits.
            _bError = (Properties.Settings.Default.RequestedData & 8u) != 0;
            _bDistance = (Properties.Settings.Default.RequestedData & 4u) !=0;
            _bTime = (Properties.Settings.Default.RequestedData & 2u) != 0;
            _bCost = (Properties.Settings.Default.RequestedData & 1u) != 0;

            _eRowSelectMode = (RowSelectionModeEnum)Properties.Settings.Default.RowSelectMode;
            // Trimmed on load to match the RowSelectionValue setter, so a stored " 42 " reads back
            // as "42".
            _sSelectValue = Properties.Settings.Default.RowSelectValue.Trim();

            // ODBC credentials are never loaded from settings and SaveSettings never writes them,
            // so they last only for the lifetime of this instance.
            _bODBC_SetUser = false;
            _sODBC_User = "";
            _sODBC_Pwd = "";
        }

        //
        // ParameterModel::SaveSettings()
        //
        // <summary>
        // Stores the properties of the model in Properties.Settings.Default
        // and saves it to file
        // </summary>
        //----------------------------------------------------------------------
        //
        internal void SaveSettings()
        {
            // Raw fields are written back, so speeds are saved in mph whatever DistanceUnits is
            // set to.
            Properties.Settings.Default.NumThreads = _iNumThreads;
            Properties.Settings.Default.RestartInterval = _iRestartInterval;

            Properties.Settings.Default.MapPointFile = _sMapPointFile;
            Properties.Settings.Default.DefaultDir = _sDefaultDirectory;

            Properties.Settings.Default.UnitDistance = (int)_eDistanceUnits;
            Properties.Settings.Default.UnitTime = (int)_eTimeUnits;

            Properties.Settings.Default.RouteTypes = (int)_eRouteType;

            Properties.Settings.Default.PrefArterial = _lfPrefArterial;
            Properties.Settings.Default.PrefFerry = _lfPrefFerry;
            Properties.Settings.Default.PrefInterstate = _lfPrefInterstate;
            Properties.Settings.Default.PrefOther = _lfPrefOther;
            Properties.Settings.Default.PrefToll = _lfPrefToll;

            Properties.Settings.Default.SpeedArterial = _lfSpeedArterial;
            Properties.Settings.Default.SpeedLimited = _lfSpeedLimited;
            Properties.Settings.Default.SpeedInterstate = _lfSpeedInterstate;
            Properties.Settings.Default.SpeedOther = _lfSpeedOther;
            Properties.Settings.Default.SpeedStreet = _lfSpeedStreet;

            Properties.Settings.Default.DrivingCostUnits = (int)_eDrivingCostUnits;
            Properties.Settings.Default.FuelConsumptionUnits = (int)_eFuelConsumptionUnits;

            Properties.Settings.Default.DrivingCost = _lfDrivingCost;
            Properties.Settings.Default.FuelConsumptionCity = _lfFuelConsumptionCity;
            Properties.Settings.Default.FuelConsumptionHighway = _lfFuelConsumptionHighway;

            Properties.Settings.Default.OvernightStays = _bOvernightStays;
            Properties.Settings.Default.RestStops = _bRestStops;
            Properties.Settings.Default.RestStopInterval = _lfRestStopInterval;
            Properties.Settings.Default.RestStopLength = _lfRestStopLength;

            Properties.Settings.Default.DataSource = (int)_eDataSource;
            Properties.Settings.Default.HeaderPresent = _bHeaderPresent;

            Properties.Settings.Default.ExcelFile = _sDataSources[(int)DataSourceEnum.ExcelXLS];
            Properties.Settings.Default.ExcelXFile = _sDataSources[(int)DataSourceEnum.ExcelXLSX];
            Properties.Settings.Default.AccessFile = _sDataSources[(int)DataSourceEnum.AccessMDB];
            Properties.Settings.Default.AccessXFile = _sDataSources[(int)DataSourceEnum.AccessACCDB];
            Properties.Settings.Default.ODBCConnection = _sDataSources[(int)DataSourceEnum.ODBC];
            Properties.Settings.Default.ODBCFile = _sDataSources[(int)DataSourceEnum.ODBCFile];
            Properties.Settings.Default.ODBCSystem = _sDataSources[(int)DataSourceEnum.ODBCSystem];

            Properties.Settings.Default.TableName = _sTable;
            Properties.Settings.Default.ColumnStart = _sColumnStart;
            Properties.Settings.Default.ColumnEnd = _sColumnEnd;
            Properties.Settings.Default.ColumnDistance = _sColumnDistance;
            Properties.Settings.Default.ColumnTime = _sColumnTime;
            Properties.Settings.Default.ColumnCost = _sColumnCost;
            Properties.Settings.Default.ColumnError = _sColumnError;
            // Same bit layout as the constructor reads: error 8, distance 4, time 2, cost 1. All
            // four flags set gives 15.
            Properties.Settings.Default.RequestedData = (uint)((_bError ? 8 : 0)
                + (_bDistance ? 4 : 0)
                + (_bTime ? 2 : 0)
                + (_bCost ? 1 : 0));

            Properties.Settings.Default.RowSelectMode = (int)_eRowSelectMode;
            Properties.Settings.Default.RowSelectValue = _sSelectValue;

            // Persists to the user settings file. Until this runs, changes live only in
            // Properties.Settings.Default.
            Properties.Settings.Default.Save();
        }

        //
        // ParameterModel::ConvertToDistanceUnits()
        //
        // <summary>
        // Auxiliary function for converting a speed from the units used
        // in the core model (miles) to the distance units of the calling party
        // </summary>
        //
        // <param name="d">
        // The speed in mph
        // </param>
        //
        // <returns>
        // The speed in the distance units of the calling party
        // </returns>
        //----------------------------------------------------------------------
        //
        private double ConvertToDistanceUnits(double d)
        {
            // Miles to km, one mile = 1.609344 km. For example 60 mph reads back as about 96.56
            // km/h.
            return (_eDistanceUnits == DistanceUnitsEnum.geoKm) ? GeoDistanceConstants.Mile2Km * d : d;
        }
        
        //
        // ParameterModel::ConvertToMPH()
        //
        // <summary>
        // Auxiliary function for converting a speed, given in the distance units
        // of the calling party, to MPH and restricting it to valid values, i.e.
        // between 5 and 200 mph.
        // </summary>
        //
        // <param name="d">
        // The speed in the distance units of the calling party
        // </param>
        //
        // <returns>
        // The restricted speed in mph
        // </returns>
        //----------------------------------------------------------------------
        //
        private double ConvertToMPH(double d)
        {
            double mph;

            // Km to miles. For example 100 km/h gives about 62.14 mph.
            mph = (_eDistanceUnits == DistanceUnitsEnum.geoKm) ? GeoDistanceConstants.Km2Mile*d : d;

            // Clamped to 5..200 mph after conversion, so a value of 0 is stored as 5 and 400 km/h
            // (about 248.5 mph) is stored as 200.
            return (mph < 5.0) ? 5.0 : (mph > 200.0) ? 200.0 : mph;
        }

        /// <summary>
        /// Converts a time given in days into the current TimeUnits: minutes multiply by 1440,
        /// hours by 24, otherwise the value is returned as days. For example 0.5 days gives 720
        /// minutes or 12 hours.
        /// </summary>
        internal double ConvertTime(double lfTime)
        {
            return (_eTimeUnits == TimeUnitsEnum.Minutes) ? GeoTimeConstants.geoOneMinute*lfTime :
                (_eTimeUnits == TimeUnitsEnum.Hours) ? GeoTimeConstants.geoOneHour*lfTime : lfTime;
        }

        //
        // ParameterModel::NumberOfThreads property {get, set}
        //
        // <summary>
        // The number of threads to be used for computation
        // </summary>
        //----------------------------------------------------------------------
        //
        internal int NumberOfThreads
        {
            get
            {
                return _iNumThreads;
            }
            set
            {
                // Values below 1 are ignored silently, so the thread count stays at least 1 if it
                // was loaded that way.
                if (value >= 1)
                {
                    _iNumThreads = value;
                }
            }
        }

        //
        // ParameterModel::RestartInterval property {get, set}
        //
        // <summary>
        // The restart interval used during computation
        // </summary>
        //----------------------------------------------------------------------
        //
        internal int RestartInterval
        {
            get
            {
                return _iRestartInterval;
            }
            set
            {
                // Negative values are ignored silently, and 0 is accepted.
                if (value >= 0)
                    _iRestartInterval = value;
            }
        }

        //
        // ParameterModel::MapPointFile property {get, set}
        //
        // <summary>
        // The MapPoint file which the MapPoint instance used for computation
        // is supposed to open.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal string MapPointFile
        {
            get
            {
                return _sMapPointFile;
            }
            set
            {
                _sMapPointFile = value;
            }
        }

        //
        // ParameterModel::DefaultDirectory property {get, set}
        //
        // <summary>
        // The default directory, in which MPMileage is supposed to look
        // when loading or saving input/output files.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal string DefaultDirectory
        {
            get
            {
                return _sDefaultDirectory;
            }
            set
            {
                _sDefaultDirectory = value;
            }
        }

        //
        // ParameterModel::DistanceUnits property {get, set}
        //
        // <summary>
        // The computation's unit of measurement for distances (miles or km)
        // </summary>
        //----------------------------------------------------------------------
        //
        internal DistanceUnitsEnum DistanceUnits
        {
            get
            {
                return _eDistanceUnits;
            }
            set
            {
                _eDistanceUnits = value;
            }
        }

        //
        // ParameterModel::TimeUnits property {get, set}
        //
        // <summary>
        // The units of measurement of driving time (i.e. days, hours or 
        // minutes).
        // </summary>
        //----------------------------------------------------------------------
        //
        internal TimeUnitsEnum TimeUnits
        {
            get
            {
                return _eTimeUnits;
            }
            set
            {
                _eTimeUnits = value;
            }
        }

        //
        // ParameterModel::RouteType property {get, set}
        //
        // <summary>
        // The enumerated routetype.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal RouteTypeEnum RouteType
        {
            get
            {
                return _eRouteType;
            }
            set
            {
                _eRouteType = value;
            }
        }

        //
        // ParameterModel::PrefArterial property {get, set}
        //
        // <summary>
        // The preference given to arterial routes when shortest driving time
        // is chosen as boundary condition
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double PrefArterial
        {
            get
            {
                return _lfPrefArterial;
            }
            set
            {
                _lfPrefArterial = value;
            }
        }

        //
        // ParameterModel::PrefFerry property {get, set}
        //
        // <summary>
        // The preference given to ferry routes when shortest driving time
        // is chosen as boundary condition
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double PrefFerry
        {
            get
            {
                return _lfPrefFerry;
            }
            set
            {
                _lfPrefFerry = value;
            }
        }

        //
        // ParameterModel::PrefInterstate property {get, set}
        //
        // <summary>
        // The preference given to interstate routes when shortest driving time
        // is chosen as boundary condition
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double PrefInterstate
        {
            get
            {
                return _lfPrefInterstate;
            }
            set
            {
                _lfPrefInterstate = value;
            }
        }

        //
        // ParameterModel::PrefOther property {get, set}
        //
        // <summary>
        // The preference given to other routes when shortest driving time
        // ia chosen as boundary condition
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double PrefOther
        {
            get
            {
                return _lfPrefOther;
            }
            set
            {
                _lfPrefOther = value;
            }
        }

        //
        // ParameterModel::PrefToll property {get, set}
        //
        // <summary>
        // The preference given to toll routes when shortest driving time
        // ia chosen as boundary condition
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double PrefToll
        {
            get
            {
                return _lfPrefToll;
            }
            set
            {
                _lfPrefToll = value;
            }
        }

        //
        // ParameterModel::SpeedArterial property {get, set}
        //
        // <summary>
        // The speed outside cities, but not motorway, of the calling party's choice
        // used when shortest driving time is chosen as boundary condition
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double SpeedArterial
        {
            get
            {
                // The field holds mph. The getter returns the current distance units and the
                // setter accepts them, so changing DistanceUnits changes what these speed
                // properties return without touching the stored values.
                return ConvertToDistanceUnits(_lfSpeedArterial);
            }
            set
            {
                _lfSpeedArterial = ConvertToMPH(value);
            }
        }

        //
        // ParameterModel::SpeedInterstate property {get, set}
        //
        // <summary>
        // The speed on motorway, of the calling party's choice
        // used when shortest driving time is chosen as boundary condition
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double SpeedInterstate
        {
            get
            {
                return ConvertToDistanceUnits(_lfSpeedInterstate);
            }
            set
            {
                _lfSpeedInterstate = ConvertToMPH(value);
            }
        }

        //
        // ParameterModel::SpeedLimited property {get, set}
        //
        // <summary>
        // The speed in cities with speed limitations of the calling party's
        // choice used when shortest driving time is chosen 
        // as boundary condition
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double SpeedLimited
        {
            get
            {
                return ConvertToDistanceUnits(_lfSpeedLimited);
            }
            set
            {
                _lfSpeedLimited = ConvertToMPH(value);
            }
        }

        //
        // ParameterModel::SpeedStreet property {get, set}
        //
        // <summary>
        // The speed in cities without speed limitations of the calling party's
        // choice used when shortest driving time is chosen as boundary
        // condition
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double SpeedStreet
        {
            get
            {
                return ConvertToDistanceUnits(_lfSpeedStreet);
            }
            set
            {
                _lfSpeedStreet = ConvertToMPH(value);
            }
        }

        //
        // ParameterModel::SpeedOther property {get, set}
        //
        // <summary>
        // The speed outside cities, motorway etc. of the calling party's choice
        // used when shortest driving time is chosen as boundary condition
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double SpeedOther
        {
            get
            {
                return ConvertToDistanceUnits(_lfSpeedOther);
            }
            set
            {
                _lfSpeedOther = ConvertToMPH(value);
            }
        }

        //
        // ParameterModel::DrivingCostUnits property {get, set}
        //
        // <summary>
        // The units of driving costs, i.e. as cost per mile (km) or cost 
        // per gallon (liter)
        // </summary>
        //----------------------------------------------------------------------
        //
        internal DrivingCostUnitsEnum DrivingCostUnits
        {
            get
            {
                return _eDrivingCostUnits;
            }
            set
            {
                _eDrivingCostUnits = value;
            }
        }

        //
        // ParameterModel::FuelConsumptionUnits property {get, set}
        //
        // <summary>
        // The units fuel consumption is given in, e.g. miles per gallon
        // </summary>
        //----------------------------------------------------------------------
        //
        internal FuelConsumptionUnitsEnum FuelConsumptionUnits
        {
            get
            {
                return _eFuelConsumptionUnits;
            }
            set
            {
                _eFuelConsumptionUnits = value;
            }
        }

        //
        // ParameterModel::FuelConsumptionUnitsCB property {get, set}
        //
        // <summary>
        // Auxiliary function for casting the enumerated type into/from
        // the ComboBox item index, whose items stand in the enum's order
        // from index 0.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal int FuelConsumptionUnitsCB
        {
            get
            {
                // Maps the enum to the combo box index by subtracting 1. This assumes the enum's
                // first member used by the box has value 1, so enum value 1 maps to index 0. The
                // setter reverses it.
                return (int)_eFuelConsumptionUnits-1;
            }
            set
            {
                _eFuelConsumptionUnits = (FuelConsumptionUnitsEnum)(value+1);
            }
        }

        //
        // ParameterModel::DrivingCost property {get, set}
        //
        // <summary>
        // The driving cost in the calling party's currency per mile (km) if
        // DrivingCostUnits == DrivingCostUnitsEnum.usMiles etc.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double DrivingCost
        {
            get
            {
                return _lfDrivingCost;
            }
            set
            {
                _lfDrivingCost = value;
            }
        }

        //
        // ParameterModel::FuelConsumptionCity property {get, set}
        //
        // <summary>
        // Fuel consumption within cities, given in the current driving cost
        // unit.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double FuelConsumptionCity
        {
            get
            {
                return _lfFuelConsumptionCity;
            }
            set
            {
                _lfFuelConsumptionCity = value;
            }
        }

        //
        // ParameterModel::FuelConsumptionHighway property {get, set}
        //
        // <summary>
        // Fuel consumption outside of cities, given in the current
        // currency units.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal double FuelConsumptionHighway
        {
            get
            {
                return _lfFuelConsumptionHighway;
            }
            set
            {
                _lfFuelConsumptionHighway = value;
            }
        }

        //
        // ParameterModel::OvernightStays property (get, set)
        //
        // <summary>
        // Whether overnight stays are taken into account
        // </summary>
        //----------------------------------------------------------------------
        //
        internal bool OvernightStays
        {
            get
            {
                return (_bOvernightStays);
            }
            set
            {
                _bOvernightStays = value;
            }
        }

        /// <summary>
        /// Whether rest stops are inserted, alongside RestStopInterval and RestStopLength.
        /// </summary>
        internal bool RestStops
        {
            get
            {
                return (_bRestStops);
            }
            set
            {
                _bRestStops = value;
            }
        }

        /// <summary>
        /// Interval in hours, clamped to 0.25..8. For example 10 is stored as 8 and 0 is stored as
        /// 0.25.
        /// </summary>
        internal double RestStopInterval
        {
            get
            {
                return _lfRestStopInterval;
            }
            set
            {
                _lfRestStopInterval = Math.Max(0.25, Math.Min(8.0, value));
            }
        }

        /// <summary>
        /// Hours expressed as a fraction of a day. For example 2 hours gives about 0.0833.
        /// </summary>
        internal double RestStopInterval_Day
        {
            get
            {
                return _lfRestStopInterval / GeoTimeConstants.geoOneHour;
            }
        }

        /// <summary>
        /// Length in minutes, clamped to 1..120. For example 0 is stored as 1.
        /// </summary>
        internal double RestStopLength
        {
            get
            {
                return _lfRestStopLength;
            }
            set
            {
                _lfRestStopLength = Math.Max(1.0, Math.Min(120.0, value));
            }
        }

        /// <summary>
        /// Minutes expressed as a fraction of a day. For example 30 minutes gives about 0.0208.
        /// </summary>
        internal double RestStopLength_Day
        {
            get 
            {
                return _lfRestStopLength / GeoTimeConstants.geoOneMinute;
            }
        }

        //
        // ParameterModel::DataSource property {get, set}
        //
        // <summary>
        // The enumerator value indicating the source of input data
        // (Excel, Access, flat file).
        // </summary>
        //----------------------------------------------------------------------
        //
        internal DataSourceEnum DataSource
        {
            get
            {
                return _eDataSource;
            }
            set
            {
                _eDataSource = value;
            }
        }

        //
        // ParameterModel::HeaderPresent property {get, set}
        //
        // <summary>
        // A boolean value flagging to MPMileage whether the source of
        // input data contains a header or not.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal bool HeaderPresent
        {
            get
            {
                return _bHeaderPresent;
            }
            set
            {
                _bHeaderPresent = value;
            }
        }

        //
        // ParameterModel::DataSourceFile property {get, set}
        //
        // <summary>
        // The name of the source of input data for the current data source.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal string DataSourceFile
        {
            get
            {
                // Indexed by the current DataSource, so each source type keeps its own name.
                // Switching DataSource switches which name is read and written.
                return _sDataSources[(int)_eDataSource];
            }
            set
            {
                _sDataSources[(int)_eDataSource] = value;
            }
        }
        
        //
        // ParameterModel::Table property {get, set}
        //
        // <summary>
        // The table name (or a surrogate value in the ODBC case) where 
        // input data is to be found.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal string Table
        {
            get
            {
                return _sTable;
            }
            set
            {
                _sTable = value;
            }
        }

        //
        // ParameterModel::ColumnStart property {get, set}
        //
        // <summary>
        // The label of the column in the source of input data containing the
        // starting localities.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal string ColumnStart
        {
            get
            {
                return _sColumnStart;
            }
            set
            {
                _sColumnStart = value;
            }
        }

        //
        // ParameterModel::ColumnEnd property {get, set}
        //
        // <summary>
        // The label of the column in the source of input data containing the
        // destinations.
        // </summary>
        //----------------------------------------------------------------------
        //
        internal string ColumnEnd
        {
            get
            {
                return _sColumnEnd;
            }
            set
            {
                _sColumnEnd = value;
            }
        }

        //
        // ParameterModel::ColumnDistance property {get, set}
        //
        // <summary>
        // The label of the column in the source of input data where
        // the driving distances are to be written to.
        // </summary>
        //------------------------------------------------------------------
        //
        internal string ColumnDistance
        {
            get
            {
                return _sColumnDistance;
            }
            set
            {
                // Setting a result column also sets its requested flag: an empty name turns the
                // output off and any non-empty name turns it on. A null value throws on Length.
                _sColumnDistance = value;
                _bDistance = (_sColumnDistance.Length > 0);
            }
        }

        //
        // ParameterModel::ColumnTime property {get, set}
        //
        // <summary>
        // The label of the column in the source of input data where
        // the driving time is to be written to.
        // </summary>
        //------------------------------------------------------------------
        //
        internal string ColumnTime
        {
            get
            {
                return _sColumnTime;
            }
            set
            {
                _sColumnTime = value;
                _bTime = (_sColumnTime.Length > 0);
            }
        }

        //
        // ParameterModel::ColumnCost property {get, set}
        //
        // <summary>
        // The label of the column in the source of input data where
        // driving costs are to be written to.
        // </summary>
        //------------------------------------------------------------------
        //
        internal string ColumnCost
        {
            get
            {
                return _sColumnCost;
            }
            set
            {
                _sColumnCost = value;
                _bCost = (_sColumnCost.Length > 0);
            }
        }

        //
        // ParameterModel::ColumnError property {get, set}
        //
        // <summary>
        // The label of the column in the source of input data where
        // any occuring error messages are to be written to.
        // </summary>
        //------------------------------------------------------------------
        //
        internal string ColumnError
        {
            get
            {
                return _sColumnError;
            }
            set
            {
                _sColumnError = value;
                _bError = (_sColumnError.Length > 0);
            }
        }

        /// <summary>
        /// Read-only. The flag changes only through ColumnDistance or the value loaded from
        /// RequestedData.
        /// </summary>
        internal bool DistanceRequested
        {
            get
            {
                return _bDistance;
            }
        }

        internal bool TimeRequested
        {
            get
            {
                return _bTime;
            }
        }

        internal bool CostRequested
        {
            get
            {
                return _bCost;
            }
        }

        internal bool ErrorRequested
        {
            get
            {
                return _bError;
            }
        }

        //
        // ParameterModel::RowSelectionMode property (get, set)
        //
        // <summary>
        // The selection mode for narrowing down the number of rows
        // to be processed to a subset, i.e. all rows, rows as of
        // some starting cell or a block of rows restricted in text
        //</summary>
        //---------------------------------------------------------
        //
        internal RowSelectionModeEnum RowSelectionMode
        {
            get
            {
                return _eRowSelectMode;
            }
            set
            {
                _eRowSelectMode = value;
            }
        }

        //
        // ParameterModel::RowSelectionValue property (get, set)
        //
        // <summary>
        // Cell value of starting cell, or restricting value,
        // depending on row selection mode.
        //</summary>
        //---------------------------------------------------------
        //
        internal string RowSelectionValue
        {
            get
            {
                return _sSelectValue;
            }
            set
            {
                // Trims first, then maps the display placeholder "<empty>" back to "", the reverse
                // of RowSelectionValueGUI. A null value throws on Trim.
                _sSelectValue = value.Trim();

                if (_sSelectValue == "<empty>")
                {
                    _sSelectValue = "";
                }
            }
        }

        internal string RowSelectionValueGUI
        {
            get
            {
                // Shows "<empty>" for an empty value so the user can see it. The RowSelectionValue
                // setter turns it back into "".
                return (_sSelectValue.Length==0) ? "<empty>" : _sSelectValue;
            }
        }

        //
        // ParameterModel::ODBC_SetUser property {get, set}
        //
        // <summary>
        // ODBC secifiers of user page
        // </summary>
        //
        //------------------------------------------------------------------
        //
        internal bool ODBC_SetUser
        {
            get
            {
                return _bODBC_SetUser;
            }
            set
            {
                _bODBC_SetUser = value;
            }
        }

        /// <summary>
        /// Clearing the user name also clears ODBC_SetUser. Setting a non-empty name does not turn
        /// ODBC_SetUser on.
        /// </summary>
        internal string ODBC_User
        {
            get
            {
                return _sODBC_User;
            }
            set
            {
                _sODBC_User = value;

                if (_sODBC_User.Length == 0)
                    _bODBC_SetUser = false;
            }
        }

        internal string ODBC_Password
        {
            get
            {
                return _sODBC_Pwd;
            }
            set
            {
                _sODBC_Pwd = value;
            }
        }
    }
}
