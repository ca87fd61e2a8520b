namespace RA3100FileConverterWPF.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000000")]
        public int OUTPUT_DATA_MAXSIZE {
            get {
                return ((int)(this["OUTPUT_DATA_MAXSIZE"]));
            }
            set {
                this["OUTPUT_DATA_MAXSIZE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PRINTER_CHECK_FLAG {
            get {
                return ((bool)(this["PRINTER_CHECK_FLAG"]));
            }
            set {
                this["PRINTER_CHECK_FLAG"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public long PRINTER_START_POINT {
            get {
                return ((long)(this["PRINTER_START_POINT"]));
            }
            set {
                this["PRINTER_START_POINT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000000000")]
        public long PRINTER_END_POINT {
            get {
                return ((long)(this["PRINTER_END_POINT"]));
            }
            set {
                this["PRINTER_END_POINT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public long PRINTER_THINNING_VALUE {
            get {
                return ((long)(this["PRINTER_THINNING_VALUE"]));
            }
            set {
                this["PRINTER_THINNING_VALUE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STORAGE_CHECK_FLAG {
            get {
                return ((bool)(this["STORAGE_CHECK_FLAG"]));
            }
            set {
                this["STORAGE_CHECK_FLAG"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public long STORAGE_START_POINT {
            get {
                return ((long)(this["STORAGE_START_POINT"]));
            }
            set {
                this["STORAGE_START_POINT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000000000")]
        public long STORAGE_END_POINT {
            get {
                return ((long)(this["STORAGE_END_POINT"]));
            }
            set {
                this["STORAGE_END_POINT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public long STORAGE_THINNING_VALUE {
            get {
                return ((long)(this["STORAGE_THINNING_VALUE"]));
            }
            set {
                this["STORAGE_THINNING_VALUE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MEMORY_CHECK_FLAG {
            get {
                return ((bool)(this["MEMORY_CHECK_FLAG"]));
            }
            set {
                this["MEMORY_CHECK_FLAG"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public long MEMORY_START_POINT {
            get {
                return ((long)(this["MEMORY_START_POINT"]));
            }
            set {
                this["MEMORY_START_POINT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000000000")]
        public long MEMORY_END_POINT {
            get {
                return ((long)(this["MEMORY_END_POINT"]));
            }
            set {
                this["MEMORY_END_POINT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public long MEMORY_THINNING_VALUE {
            get {
                return ((long)(this["MEMORY_THINNING_VALUE"]));
            }
            set {
                this["MEMORY_THINNING_VALUE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SAVE_FOLDER_PATH {
            get {
                return ((string)(this["SAVE_FOLDER_PATH"]));
            }
            set {
                this["SAVE_FOLDER_PATH"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string INITIAL_FOLDER_PATH {
            get {
                return ((string)(this["INITIAL_FOLDER_PATH"]));
            }
            set {
                this["INITIAL_FOLDER_PATH"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OUTPUT_FILE_FORMAT {
            get {
                return ((int)(this["OUTPUT_FILE_FORMAT"]));
            }
            set {
                this["OUTPUT_FILE_FORMAT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DATA_JOIN_PRINTER_MEMORY {
            get {
                return ((bool)(this["DATA_JOIN_PRINTER_MEMORY"]));
            }
            set {
                this["DATA_JOIN_PRINTER_MEMORY"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DATA_JOIN_STORAGE_MEMORY {
            get {
                return ((bool)(this["DATA_JOIN_STORAGE_MEMORY"]));
            }
            set {
                this["DATA_JOIN_STORAGE_MEMORY"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TRIGGER_INFO_OPTION {
            get {
                return ((int)(this["TRIGGER_INFO_OPTION"]));
            }
            set {
                this["TRIGGER_INFO_OPTION"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double EXTERNAL_SAMPLING_DELTA {
            get {
                return ((double)(this["EXTERNAL_SAMPLING_DELTA"]));
            }
            set {
                this["EXTERNAL_SAMPLING_DELTA"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EXTERNAL_SAMPLING_UNIT {
            get {
                return ((string)(this["EXTERNAL_SAMPLING_UNIT"]));
            }
            set {
                this["EXTERNAL_SAMPLING_UNIT"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int EXTERNAL_SAMPLING_TYPE {
            get {
                return ((int)(this["EXTERNAL_SAMPLING_TYPE"]));
            }
            set {
                this["EXTERNAL_SAMPLING_TYPE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int INVALID_CHARS_MODE {
            get {
                return ((int)(this["INVALID_CHARS_MODE"]));
            }
            set {
                this["INVALID_CHARS_MODE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LIST_SEPARATOR {
            get {
                return ((int)(this["LIST_SEPARATOR"]));
            }
            set {
                this["LIST_SEPARATOR"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DECIMAL_SYMBOL {
            get {
                return ((int)(this["DECIMAL_SYMBOL"]));
            }
            set {
                this["DECIMAL_SYMBOL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HEADER_OUTPUT_FLAG {
            get {
                return ((bool)(this["HEADER_OUTPUT_FLAG"]));
            }
            set {
                this["HEADER_OUTPUT_FLAG"] = value;
            }
        }
    }
}
