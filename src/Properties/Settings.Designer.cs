namespace MPMileage.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8" +
        ".0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NumThreads {
            get {
                return ((int)(this["NumThreads"]));
            }
            set {
                this["NumThreads"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int RestartInterval {
            get {
                return ((int)(this["RestartInterval"]));
            }
            set {
                this["RestartInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string MapPointFile {
            get {
                return ((string)(this["MapPointFile"]));
            }
            set {
                this["MapPointFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("null")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DefaultDir {
            get {
                return ((string)(this["DefaultDir"]));
            }
            set {
                this["DefaultDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int UnitDistance {
            get {
                return ((int)(this["UnitDistance"]));
            }
            set {
                this["UnitDistance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int UnitTime {
            get {
                return ((int)(this["UnitTime"]));
            }
            set {
                this["UnitTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int RouteTypes {
            get {
                return ((int)(this["RouteTypes"]));
            }
            set {
                this["RouteTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double PrefArterial {
            get {
                return ((double)(this["PrefArterial"]));
            }
            set {
                this["PrefArterial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double PrefFerry {
            get {
                return ((double)(this["PrefFerry"]));
            }
            set {
                this["PrefFerry"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double PrefInterstate {
            get {
                return ((double)(this["PrefInterstate"]));
            }
            set {
                this["PrefInterstate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double PrefOther {
            get {
                return ((double)(this["PrefOther"]));
            }
            set {
                this["PrefOther"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double PrefToll {
            get {
                return ((double)(this["PrefToll"]));
            }
            set {
                this["PrefToll"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("65")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double SpeedInterstate {
            get {
                return ((double)(this["SpeedInterstate"]));
            }
            set {
                this["SpeedInterstate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double SpeedLimited {
            get {
                return ((double)(this["SpeedLimited"]));
            }
            set {
                this["SpeedLimited"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double SpeedOther {
            get {
                return ((double)(this["SpeedOther"]));
            }
            set {
                this["SpeedOther"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("35")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double SpeedArterial {
            get {
                return ((double)(this["SpeedArterial"]));
            }
            set {
                this["SpeedArterial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double SpeedStreet {
            get {
                return ((double)(this["SpeedStreet"]));
            }
            set {
                this["SpeedStreet"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DrivingCostUnits {
            get {
                return ((int)(this["DrivingCostUnits"]));
            }
            set {
                this["DrivingCostUnits"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int FuelConsumptionUnits {
            get {
                return ((int)(this["FuelConsumptionUnits"]));
            }
            set {
                this["FuelConsumptionUnits"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double DrivingCost {
            get {
                return ((double)(this["DrivingCost"]));
            }
            set {
                this["DrivingCost"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("27")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double FuelConsumptionHighway {
            get {
                return ((double)(this["FuelConsumptionHighway"]));
            }
            set {
                this["FuelConsumptionHighway"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("17")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double FuelConsumptionCity {
            get {
                return ((double)(this["FuelConsumptionCity"]));
            }
            set {
                this["FuelConsumptionCity"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool HeaderPresent {
            get {
                return ((bool)(this["HeaderPresent"]));
            }
            set {
                this["HeaderPresent"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DataSource {
            get {
                return ((int)(this["DataSource"]));
            }
            set {
                this["DataSource"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ColumnStart {
            get {
                return ((string)(this["ColumnStart"]));
            }
            set {
                this["ColumnStart"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ColumnEnd {
            get {
                return ((string)(this["ColumnEnd"]));
            }
            set {
                this["ColumnEnd"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ColumnDistance {
            get {
                return ((string)(this["ColumnDistance"]));
            }
            set {
                this["ColumnDistance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ColumnTime {
            get {
                return ((string)(this["ColumnTime"]));
            }
            set {
                this["ColumnTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ColumnCost {
            get {
                return ((string)(this["ColumnCost"]));
            }
            set {
                this["ColumnCost"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint RequestedData {
            get {
                return ((uint)(this["RequestedData"]));
            }
            set {
                this["RequestedData"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TableName {
            get {
                return ((string)(this["TableName"]));
            }
            set {
                this["TableName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ExcelFile {
            get {
                return ((string)(this["ExcelFile"]));
            }
            set {
                this["ExcelFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ExcelXFile {
            get {
                return ((string)(this["ExcelXFile"]));
            }
            set {
                this["ExcelXFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string AccessFile {
            get {
                return ((string)(this["AccessFile"]));
            }
            set {
                this["AccessFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string AccessXFile {
            get {
                return ((string)(this["AccessXFile"]));
            }
            set {
                this["AccessXFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ColumnError {
            get {
                return ((string)(this["ColumnError"]));
            }
            set {
                this["ColumnError"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int RowSelectMode {
            get {
                return ((int)(this["RowSelectMode"]));
            }
            set {
                this["RowSelectMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string RowSelectValue {
            get {
                return ((string)(this["RowSelectValue"]));
            }
            set {
                this["RowSelectValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ODBCConnection {
            get {
                return ((string)(this["ODBCConnection"]));
            }
            set {
                this["ODBCConnection"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ODBCFile {
            get {
                return ((string)(this["ODBCFile"]));
            }
            set {
                this["ODBCFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ODBCSystem {
            get {
                return ((string)(this["ODBCSystem"]));
            }
            set {
                this["ODBCSystem"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool OvernightStays {
            get {
                return ((bool)(this["OvernightStays"]));
            }
            set {
                this["OvernightStays"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool RestStops {
            get {
                return ((bool)(this["RestStops"]));
            }
            set {
                this["RestStops"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double RestStopInterval {
            get {
                return ((double)(this["RestStopInterval"]));
            }
            set {
                this["RestStopInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double RestStopLength {
            get {
                return ((double)(this["RestStopLength"]));
            }
            set {
                this["RestStopLength"] = value;
            }
        }
    }
}
