/*
 * Holds the values of the settings screen (SettingWindow) for WPF data binding: the output file
 * size, the printer/storage/memory conversion flags with their cut-out points and thinning, the
 * output format, data joining, trigger information option, extended sampling, invalid character
 * mode, list separator, decimal symbol and header output. SettingWindow fills it from
 * Properties.Settings.Default and MainWindow copies it back into the settings after OK.
 * Every property setter stores its value and then raises PropertyChanged with that property's own
 * name, so any bound control re-reads it. Nothing here validates or relates one value to another.
 */
using System;
using System.ComponentModel;

namespace RA3100FileConverterWPF
{
    public class SettingValView : INotifyPropertyChanged
    {
        private int _MaxSize;                   // 出力ファイルの最大サイズ (OUTPUT_DATA_MAXSIZE)
        private Boolean _Printer;               // 印字データ変換 (PRINTER_CHECK_FLAG)
        private long _PrinterStartPoint;        // 印字データ切り出し開始位置 (PRINTER_START_POINT)
        private long _PrinterEndPoint;          // 印字データ切り出し終了位置 (PRINTER_END_POINT)
        private long _PrinterThinning;          // 印字データ間引き値 (PRINTER_THINNING_VALUE)
        private Boolean _Storage;               // 保存データ変換 (STORAGE_CHECK_FLAG)
        private long _StorageStartPoint;        // 保存データ切り出し開始位置 (STORAGE_START_POINT)
        private long _StorageEndPoint;          // 保存データ切り出し終了位置 (STORAGE_END_POINT)
        private long _StorageThinning;          // 保存データ間引き値 (STORAGE_THINNING_VALUE)
        private Boolean _Memory;                // 記憶データ変換 (MEMORY_CHECK_FLAG)
        private long _MemoryStartPoint;         // 記憶データ切り出し開始位置 (MEMORY_START_POINT)
        private long _MemoryEndPoint;           // 記憶データ切り出し終了位置 (MEMORY_END_POINT)
        private long _MemoryThinning;           // 記憶データ間引き値 (MEMORY_THINNING_VALUE)
        private int _OutputFileFormat;          // 出力ファイル形式 0:CSV 1:MDF4 (OUTPUT_FILE_FORMAT, CsvConverter.enumOutputFileFormat)
        private Boolean _DataJoinPM;            // 印字・記憶データ連結出力 (DATA_JOIN_PRINTER_MEMORY)
        private Boolean _DataJoinSM;            // 保存・記憶データ連結出力 (DATA_JOIN_STORAGE_MEMORY)
        private int _TriggerInfoOpt;            // トリガ情報オプション -1:なし 0:記憶 1:印字/保存 (TRIGGER_INFO_OPTION, CsvConverter.enumTriggerInfoOpt)
        private double _ExtSamplingDelta;       // 外部サンプリングの刻み値 (EXTERNAL_SAMPLING_DELTA)
        private String _ExtSamplingUnit;        // 外部サンプリングの単位 (EXTERNAL_SAMPLING_UNIT)
        private int _ExtSamplingType;           // 外部サンプリングの種別 CsvConverter.estrExtSamplingSignalName の番号 0..3 (EXTERNAL_SAMPLING_TYPE)
        private int _InvalidCharsMode;          // 使用不可文字の扱い 0:全角 1:スペース 2:削除 (INVALID_CHARS_MODE, CsvConverter.enumInvalidCharsMode)
        private int _ListSeparator;             // リストセパレータ 0:カンマ 1:セミコロン 2:スペース 3:タブ (LIST_SEPARATOR, CsvConverter.enumListSeparator)
        private int _DecimalSymbol;             // 小数点記号 0:ピリオド 1:カンマ (DECIMAL_SYMBOL, CsvConverter.enumDecimalSymbol)
        private Boolean _HeaderOutput;          // ヘッダ項目出力 (HEADER_OUTPUT_FLAG)

        public event PropertyChangedEventHandler PropertyChanged;

        public int MaxSize
        {
            get { return _MaxSize; }
            set
            {
                _MaxSize = value;
                OnPropertyChanged("MaxSize");
            }
        }

        public Boolean Printer
        {
            get { return _Printer; }
            set
            {
                _Printer = value;
                OnPropertyChanged("Printer");
            }
        }

        public long PrinterStartPoint
        {
            get { return _PrinterStartPoint; }
            set
            {
                _PrinterStartPoint = value;
                OnPropertyChanged("PrinterStartPoint");
            }
        }

        public long PrinterEndPoint
        {
            get { return _PrinterEndPoint; }
            set
            {
                _PrinterEndPoint = value;
                OnPropertyChanged("PrinterEndPoint");
            }
        }

        public long PrinterThinning
        {
            get { return _PrinterThinning; }
            set
            {
                _PrinterThinning = value;
                OnPropertyChanged("PrinterThinning");
            }
        }

        public Boolean Storage
        {
            get { return _Storage; }
            set
            {
                _Storage = value;
                OnPropertyChanged("Storage");
            }
        }

        public long StorageStartPoint
        {
            get { return _StorageStartPoint; }
            set
            {
                _StorageStartPoint = value;
                OnPropertyChanged("StorageStartPoint");
            }
        }

        public long StorageEndPoint
        {
            get { return _StorageEndPoint; }
            set
            {
                _StorageEndPoint = value;
                OnPropertyChanged("StorageEndPoint");
            }
        }

        public long StorageThinning
        {
            get { return _StorageThinning; }
            set
            {
                _StorageThinning = value;
                OnPropertyChanged("StorageThinning");
            }
        }

        public Boolean Memory
        {
            get { return _Memory; }
            set
            {
                _Memory = value;
                OnPropertyChanged("Memory");
            }
        }

        public long MemoryStartPoint
        {
            get { return _MemoryStartPoint; }
            set
            {
                _MemoryStartPoint = value;
                OnPropertyChanged("MemoryStartPoint");
            }
        }

        public long MemoryEndPoint
        {
            get { return _MemoryEndPoint; }
            set
            {
                _MemoryEndPoint = value;
                OnPropertyChanged("MemoryEndPoint");
            }
        }

        public long MemoryThinning
        {
            get { return _MemoryThinning; }
            set
            {
                _MemoryThinning = value;
                OnPropertyChanged("MemoryThinning");
            }
        }

        public int OutputFileFormat
        {
            get { return _OutputFileFormat; }
            set
            {
                _OutputFileFormat = value;
                OnPropertyChanged("OutputFileFormat");
            }
        }

        public Boolean DataJoinPM
        {
            get { return _DataJoinPM; }
            set
            {
                _DataJoinPM = value;
                OnPropertyChanged("DataJoinPM");
            }
        }

        public Boolean DataJoinSM
        {
            get { return _DataJoinSM; }
            set
            {
                _DataJoinSM = value;
                OnPropertyChanged("DataJoinSM");
            }
        }

        public int TriggerInfoOpt
        {
            get { return _TriggerInfoOpt; }
            set
            {
                _TriggerInfoOpt = value;
                OnPropertyChanged("TriggerInfoOpt");
            }
        }

        public double ExtSamplingDelta
        {
            get { return _ExtSamplingDelta; }
            set
            {
                _ExtSamplingDelta = value;
                OnPropertyChanged("ExtSamplingDelta");
            }
        }

        public String ExtSamplingUnit
        {
            get { return _ExtSamplingUnit; }
            set
            {
                _ExtSamplingUnit = value;
                OnPropertyChanged("ExtSamplingUnit");
            }
        }

        public int ExtSamplingType
        {
            get { return _ExtSamplingType; }
            set
            {
                _ExtSamplingType = value;
                OnPropertyChanged("ExtSamplingType");
            }
        }

        public int InvalidCharsMode
        {
            get { return _InvalidCharsMode; }
            set
            {
                _InvalidCharsMode = value;
                OnPropertyChanged("InvalidCharsMode");
            }
        }

        public int ListSeparator
        {
            get { return _ListSeparator; }
            set
            {
                _ListSeparator = value;
                OnPropertyChanged("ListSeparator");
            }
        }

        public int DecimalSymbol
        {
            get { return _DecimalSymbol; }
            set
            {
                _DecimalSymbol = value;
                OnPropertyChanged("DecimalSymbol");
            }
        }

        public Boolean HeaderOutput
        {
            get { return _HeaderOutput; }
            set
            {
                _HeaderOutput = value;
                OnPropertyChanged("HeaderOutput");
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the given property name and does nothing while no handler is
        /// attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

    }
}
