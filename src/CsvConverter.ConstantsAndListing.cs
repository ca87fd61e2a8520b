/*
 * Holds the folder names, file names and ini section and key strings used to find and read a
 * recording folder's settings files, and builds the recording list from them. GetListDataInfo
 * scans each immediate subfolder of the given folder and keeps only those holding all five
 * settings files. For each kept folder it fills one TestDataTableRow with a display name, start
 * time, sample counts per source, memory block figures, sampling cycle selections and the output
 * subfolder name. Every value is read through Utility.GetIniValueString, passing a file path, a
 * section constant and a key constant from this class. Rows are appended to the caller's table in
 * place.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace RA3100FileConverterWPF
{
    /// <summary>
    /// メインのCSV変換クラス
    /// </summary>
    partial class CsvConverter
    {
        /// <summary>
        /// Upper limits declared next to the write limit below; GetListDataInfo does not read
        /// either of them.
        /// </summary>
        public const int DEF_READ_DATA_MAX_VALUE = 1000000;

        public const int DEF_WRITE_DATA_MAX_VALUE = 1000000;

        /// <summary>
        /// Each _BEFORE string pairs with the _AFTER string of the same group, so a change to one
        /// side of a pair should keep the other side in step.
        /// </summary>
        public const string DEF_SPCE_SMCLN_REPLACE_BEFORE = "\\SMCLN";
        public const string DEF_SPCE_SMCLN_REPLACE_AFTER = ";";
        public const string DEF_SPCE_HSH_REPLACE_BEFORE = "\\HSH";
        public const string DEF_SPCE_HSH_REPLACE_AFTER = "#";

        /// <summary>
        /// GetListDataInfo compares a recording folder's own name with this length to decide
        /// whether to insert hyphens into the output subfolder name.
        /// </summary>
        public const int DEF_REC_DATA_FOLDER_NAME_LEN = 18;

        /// <summary>
        /// Slot and channel limits, with a name template whose {0} and {1} placeholders take a slot
        /// number and a channel number in that order.
        /// </summary>
        public const int DEF_SLOT_MAX_VALUE = 9;
        public const int DEF_CHANNEL_MAX_VALUE = 4;
        public const string DEF_CHANNEL_ITEM_NAME = "S{0}-CH{1}";

        /// <summary>
        /// The per-source .bin names each carry one {0} placeholder.
        /// </summary>
        public const string DEF_PRINTER_DATA_FILE_NAME = "P{0}.bin";
        public const string DEF_STORAGE_DATA_FILE_NAME = "S{0}.bin";
        public const string DEF_MEMORY_DATA_FILE_NAME = "M{0}.bin";

        /// <summary>
        /// The memory CSV name has two placeholders ({0} and {1}), while the printer and storage
        /// CSV names have one, so callers must pass a different number of format arguments for
        /// memory.
        /// </summary>
        public const string DEF_PRINTER_CSV_FILE_NAME = "_P{0}.csv";
        public const string DEF_STORAGE_CSV_FILE_NAME = "_S{0}.csv";
        public const string DEF_MEMORY_CSV_FILE_NAME = "_M{0}_{1}.csv";

        /// <summary>
        /// MDF4 output name templates; unlike the memory CSV template, the memory one here takes a
        /// single placeholder.
        /// </summary>
        public const string DEF_PRINTER_MDF4_FILE_NAME = "_P{0}.mf4";
        public const string DEF_STORAGE_MDF4_FILE_NAME = "_S{0}.mf4";
        public const string DEF_MEMORY_MDF4_FILE_NAME = "_M{0}.mf4";

        /// <summary>
        /// 記録データフォルダ設定
        /// </summary>
        public const string DEF_DATA_FOLDER_NAME = "record";              //記録データフォルダ名

        /// <summary>
        /// Subfolders inside a recording folder; GetListDataInfo looks for a Header.txt in each one
        /// and reads that source's figures only when the file is present.
        /// </summary>
        public const string DEF_REC_DATA_FOLDER_NAME_MEMORY = "Memory"; //DEF_DATA_FOLDER_NAME
        public const string DEF_REC_DATA_FOLDER_NAME_PRINTER = "Printer";//DEF_DATA_FOLDER_NAME
        public const string DEF_REC_DATA_FOLDER_NAME_STORAGE = "Storage";//DEF_DATA_FOLDER_NAME

        /// <summary>
        /// 記録情報情報ファイル
        /// </summary>
        public const string DEF_REC_DATA_INFO_FILE_NAME = "Header.txt";         //記録情報情報ファイル
        /// <summary>
        /// GetListDataInfo lists a recording folder only when this file and the four below all
        /// exist in it.
        /// </summary>
        public const string DEF_REC_INFO_FILE_NAME = "RecordHeader.txt";        //ソフト設定情報ファイル+M410
        public const string DEF_REC_GUI_INFO_FILE_NAME = "GUISettingKirokuFile.ini";        //GUI設定情報ファイル
        public const string DEF_REC_MODULE_PARAM_INFO_FILE_NAME = "RAModuleParameter.txt";  //ソフト内モジュール設定情報ファイル
        public const string DEF_REC_PARAM_FILE_NAME = "RARecordParameter.txt";  //ソフト記録パラメータ設定情報ファイル
        public const string DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME = "GUIModuleParameterFile.ini";    //GUIモジュール設定情報ファイル
        /// <summary>
        /// Section and key names inside Memory/Header.txt. The Block section name gets the block
        /// index appended when it is read, so blocks are read from sections such as Block0, Block1
        /// and so on.
        /// </summary>
        public const string DEF_REC_DATA_INFO_MEMORY_SECSION_MEMORYRECORDHEADER = "MemoryRecordHeader";//情報
        public const string DEF_REC_DATA_INFO_MEMORY_KEY_RECORDBLOCKNUMBER = "RecordBlockNumber";//情報
        public const string DEF_REC_DATA_INFO_MEMORY_SECSION_BLOCK = "Block";                   //情報
        public const string DEF_REC_DATA_INFO_MEMORY_KEY_SAMPLECOUNT = "SamplingCount";         //情報
        public const string DEF_REC_DATA_INFO_MEMORY_KEY_ONESAMPLESIZE = "OneSampleSize";       //情報
        public const string DEF_REC_DATA_INFO_MEMORY_KEY_TRIGGERPOINT = "TriggerPoint";         //情報
        public const string DEF_REC_DATA_INFO_MEMORY_KEY_TOTALSAMPLECOUNTATTRIGGERPOINT = "TotalSampleCountAtTriggerPoint";//情報

        /// <summary>
        /// The printer and storage headers each use their own section name but share the same two
        /// key texts.
        /// </summary>
        public const string DEF_REC_DATA_INFO_PRINTER_SECSION_PRINTERRECORDHEADER = "PrinterRecordHeader";//情報
        public const string DEF_REC_DATA_INFO_PRINTER_KEY_ONESAMPLESIZE = "OneSampleSize";                //情報
        public const string DEF_REC_DATA_INFO_PRINTER_KEY_SAMPLECOUNT = "SampleCount";                    //情報

        public const string DEF_REC_DATA_INFO_STORAGE_SECSION_STORAGERECORDHEADER = "StorageRecordHeader";//情報
        public const string DEF_REC_DATA_INFO_STORAGE_KEY_ONESAMPLESIZE = "OneSampleSize";                //情報
        public const string DEF_REC_DATA_INFO_STORAGE_KEY_SAMPLECOUNT = "SampleCount";                    //情報

        /// <summary>
        /// Sections and keys in RecordHeader.txt; GetListDataInfo reads only the Record section's
        /// RecStartTime.
        /// </summary>
        public const string DEF_REC_INFO_SECSION_VERSION = "Version";                   //Version
        public const string DEF_REC_INFO_KEY_MAJOR = "Major";                           //Major
        public const string DEF_REC_INFO_KEY_MINOR = "Minor";                           //Minor
        public const string DEF_REC_INFO_KEY_REVISION = "Revision";                     //Revision

        public const string DEF_REC_INFO_SECSION_SERIALNUMBER = "SerialNumber";         //SerialNumber
        public const string DEF_REC_INFO_KEY_SERIALNUMBER = "SerialNumber";             //SerialNumber

        public const string DEF_REC_INFO_SECSION_COMPUTERNAME = "ComputerName";         //ComputerName
        public const string DEF_REC_INFO_KEY_COMPUTERNAME = "ComputerName";             //ComputerName

        public const string DEF_REC_INFO_SECSION_RECORD = "Record";                     //Record
        public const string DEF_REC_INFO_KEY_RECSTARTTIME = "RecStartTime";             //RecStartTime

        /// <summary>
        /// Keys in the RecordName section of the GUI settings file: Name gives the base test name,
        /// and Auto decides whether No is appended to it.
        /// </summary>
        public const string DEF_REC_GUI_INFO_SECSION_RECORDNAME = "RecordName";         //RecordName
        public const string DEF_REC_GUI_INFO_KEY_NO = "No";                             //No
        public const string DEF_REC_GUI_INFO_KEY_AUTO = "Auto";                         //Auto
        public const string DEF_REC_GUI_INFO_KEY_NAME = "Name";                         //Name

        public const string DEF_REC_MODULE_PARAM_INFO_SECSION_SLOT = "Slot";            //Slot1～Slot9
        public const string DEF_REC_MODULE_PARAM_INFO_KEY_ID = "ID";                    //ID
        public const string DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH = "ActiveCh";        //ActiveCh
        public const string DEF_REC_MODULE_PARAM_INFO_KEY_PARAMETER = "Parameter";      //Parameter

        /// <summary>
        /// DataType and SamplingCycleSel are read from these sections; GetListDataInfo reads
        /// SamplingCycleSel from all three parameter sections.
        /// </summary>
        public const string DEF_REC_PARAM_SECSION_PRINTERPARAMETERS = "PrinterParameters";      //PrinterParameters
        public const string DEF_REC_PARAM_SECSION_STORAGEPARAMETERS = "StorageParameters";      //StorageParameters
        public const string DEF_REC_PARAM_KEY_DATATYPE = "DataType";                            //DataType

        /// <summary>
        /// Memory keys in RARecordParameter.txt. BlockNumber fills MemoryBlockNum, and the
        /// BlockSamlpeSize value is used as an array index rather than stored directly.
        /// </summary>
        public const string DEF_REC_PARAM_SECSION_MEMORYPARAMETERS = "MemoryParameters";        //MemoryParameters
        public const string DEF_REC_PARAM_KEY_BLOCKNUMBER = "BlockNumber";                      //BlockNumber
        public const string DEF_REC_PARAM_KEY_RECORDACTIVE = "RecordActive";                    //RecordActive
        public const string DEF_REC_PARAM_KEY_SAMPLINGCYCLESEL = "SamplingCycleSel";            //SamplingCycleSel
        public const string DEF_REC_PARAM_KEY_BLOCKSAMPLESIZE = "BlockSamlpeSize";              //BlockSamlpeSize

        /// <summary>
        /// Section and key names for the GUI module parameter file, read per slot.
        /// </summary>
        public const string DEF_REC_GUI_MODULE_PARAM_INFO_SECSION_SLOT = "Slot";                //Slot1～Slot9
        public const string DEF_REC_GUI_MODULE_PARAM_INFO_KEY_NAME = "Name";                    //Name
        public const string DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONTYPE = "ConversionType";//ConversionType
        public const string DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONGAIN = "ConversionGain";//ConversionGain

        /// <summary>
        /// Further per-slot keys in the same GUI module parameter file, plus the section that holds
        /// custom unit names.
        /// </summary>
        public const string DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONOFFSET = "ConversionOffset";//ConversionOffset
        public const string DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONUNITINDEX = "ConversionUnitIndex";//ConversionUnitIndex
        public const string DEF_REC_GUI_MODULE_PARAM_INFO_SECSION_CONVERSIONUNITSCUSTOM = "ConversionUnitsCustom";//ConversionUnitsCustom
        public const string DEF_REC_GUI_MODULE_PARAM_INFO_KEY_UNIT = "Unit";                    //Unit
        public const string DEF_REC_GUI_MODULE_PARAM_INFO_KEY_WAVEINVERSION = "WaveInversion";  //WaveInversion

        /// <summary>
        /// スケール設定ファイルフォルダ設定
        /// </summary>
        public const string DEF_DEFINITION_FILE_FOLDER_NAME = "def";              //スケール設定ファイルフォルダ名

        /// <summary>
        /// Scale settings file name and the section and key names read from it, found in the def
        /// folder next to the executable.
        /// </summary>
        public const string DEF_REC_DATA_SCALE_FILE_NAME = "FullScale.ini";             //スケール設定ファイル
        public const string DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE = "FullScale";           //スケール設定ファイル
        public const string DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL = "FullScale_for_PhysicalValConv";     //スケール設定ファイル
        public const string DEF_REC_DATA_SCALE_FILE_SECSION_KEY_AD = "AD";            //スケール設定ファイル

        /// <summary>
        /// Display strings for the three recording sources; the storage source is labelled with a
        /// different word from its folder name.
        /// </summary>
        public const string DEF_REC_TYPE_NAME_MEMORY = "MEMORY";
        public const string DEF_REC_TYPE_NAME_PRINTER = "PRINTER";
        public const string DEF_REC_TYPE_NAME_STORAGE = "SSD";

        /// <summary>
        /// 計測データフォルダを検索し、パラメータ一覧に取得する。
        /// </summary>
        public static bool GetListDataInfo(string strFolderPath, ref DataSetTestData.TestDataTableDataTable dtTestDataTable)
        {
            // Stays false unless at least one subfolder qualifies, so a caller can tell an empty
            // or unusable folder from a listed one.
            bool boResult = false;

            // Reused for each qualifying folder; a new row object is created per folder before it
            // is filled.
            DataSetTestData.TestDataTableRow rowTestData;
            bool boAutoName;

            // Only direct children are scanned, in the order Directory.GetDirectories returns
            // them, and rows are appended in that same order.
            foreach (string strDataModulePath in Directory.GetDirectories(strFolderPath, "*", SearchOption.TopDirectoryOnly))
            {

                // Folders missing any one of the five settings files are skipped silently, with no
                // row and no message.
                if (File.Exists(Path.Combine(strDataModulePath, DEF_REC_INFO_FILE_NAME))                    //ソフト設定情報ファイル+M410
                && File.Exists(Path.Combine(strDataModulePath, DEF_REC_GUI_INFO_FILE_NAME))                 //GUI設定情報ファイル
                && File.Exists(Path.Combine(strDataModulePath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME))            //ソフト内モジュール設定情報ファイル
                && File.Exists(Path.Combine(strDataModulePath, DEF_REC_PARAM_FILE_NAME))                        //ソフト記録パラメータ設定情報ファイル
                && File.Exists(Path.Combine(strDataModulePath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME)))   //GUIモジュール設定情報ファイル
                {
                    // A new row starts with Target false, so a relisted table has nothing marked
                    // for conversion.
                    rowTestData = dtTestDataTable.NewTestDataTableRow();
                    //作成
                    rowTestData.Target = false;
                    // The display name gets special-string replacement first and invalid-character
                    // replacement second, using the current INVALID_CHARS_MODE. This is why
                    // MainWindow relists when that mode changes.
                    rowTestData.TestName = SetInvalidCharsReplace(SetSpecialStringReplace(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_GUI_INFO_FILE_NAME),
                                                DEF_REC_GUI_INFO_SECSION_RECORDNAME,
                                                DEF_REC_GUI_INFO_KEY_NAME,
                                                 new System.Text.UTF8Encoding(true))), Properties.Settings.Default.INVALID_CHARS_MODE);

                    // If Auto does not parse as a bool, TryParse fails and the No value is not
                    // appended.
                    boAutoName = false;
                    if (bool.TryParse(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_GUI_INFO_FILE_NAME),
                                                DEF_REC_GUI_INFO_SECSION_RECORDNAME,
                                                DEF_REC_GUI_INFO_KEY_AUTO,
                                                 new System.Text.UTF8Encoding(true)), out boAutoName))
                    {
                        // With Auto true, the No value is appended directly, for example Name
                        // "Test" and No "5" give "Test5". Only special-string replacement is
                        // applied to the appended part, not invalid-character replacement.
                        if (boAutoName)
                        {

                            // The appended No text is added after the invalid-character
                            // replacement of the name, so it reaches TestName and CsvSubFolderName
                            // without that replacement.
                            rowTestData.TestName += SetSpecialStringReplace(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_GUI_INFO_FILE_NAME),
                                                        DEF_REC_GUI_INFO_SECSION_RECORDNAME,
                                                        DEF_REC_GUI_INFO_KEY_NO,
                                                         new System.Text.UTF8Encoding(true)));
                        }
                    }

                    //テスト開始日時

                    rowTestData.TestDate = Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_INFO_FILE_NAME),
                                            DEF_REC_INFO_SECSION_RECORD,
                                            DEF_REC_INFO_KEY_RECSTARTTIME,
                                             new System.Text.UTF8Encoding(false));
                    // Sample counts are read only when the source's Header.txt exists. long.Parse
                    // throws on an empty or non-numeric value, and nothing here catches it, so the
                    // whole listing stops.
                    if (File.Exists(Path.Combine(strDataModulePath, DEF_REC_DATA_FOLDER_NAME_PRINTER, DEF_REC_DATA_INFO_FILE_NAME)))
                    {
                        //printerのサンプル数を取得
                        rowTestData.Printer = long.Parse(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_DATA_FOLDER_NAME_PRINTER, DEF_REC_DATA_INFO_FILE_NAME),
                                                DEF_REC_DATA_INFO_PRINTER_SECSION_PRINTERRECORDHEADER,
                                                DEF_REC_DATA_INFO_PRINTER_KEY_SAMPLECOUNT,
                                                 new System.Text.UTF8Encoding(false)));
                    }
                    // The storage count follows the same rule as the printer count: it is read
                    // only if Storage/Header.txt exists, and a value that fails to parse throws.
                    if (File.Exists(Path.Combine(strDataModulePath, DEF_REC_DATA_FOLDER_NAME_STORAGE, DEF_REC_DATA_INFO_FILE_NAME)))
                    {
                        //Storageのサンプル数を取得
                        rowTestData.Storage = long.Parse(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_DATA_FOLDER_NAME_STORAGE, DEF_REC_DATA_INFO_FILE_NAME),
                                                DEF_REC_DATA_INFO_STORAGE_SECSION_STORAGERECORDHEADER,
                                                DEF_REC_DATA_INFO_STORAGE_KEY_SAMPLECOUNT,
                                                 new System.Text.UTF8Encoding(false)));
                    }
                    // Without Memory/Header.txt the memory block fields keep whatever the new row
                    // held, and the later MemoryFile text and the sample-size check use those
                    // values.
                    if (File.Exists(Path.Combine(strDataModulePath, DEF_REC_DATA_FOLDER_NAME_MEMORY, DEF_REC_DATA_INFO_FILE_NAME)))
                    {
                        //Memoryの記録ブロック数を取得
                        rowTestData.MemoryRecBlockNum = int.Parse(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_DATA_FOLDER_NAME_MEMORY, DEF_REC_DATA_INFO_FILE_NAME),
                                                DEF_REC_DATA_INFO_MEMORY_SECSION_MEMORYRECORDHEADER,
                                                DEF_REC_DATA_INFO_MEMORY_KEY_RECORDBLOCKNUMBER,
                                                 new System.Text.UTF8Encoding(false)));
                        //Memoryの記録開始ブロック位置を取得
                        long lngTotalSampleCountAtTriggerPoint = long.MaxValue;
                        // Starts at long.MaxValue so the first block that parses always becomes
                        // the minimum.
                        long lngTotalSampleCountAtTriggerPoint_temp = 0;
                        // RecordBlockNumber N makes the loop read N+1 sections, Block0 through
                        // BlockN.
                        for (int intBlockIndex = 0; intBlockIndex < (rowTestData.MemoryRecBlockNum + 1); intBlockIndex++)
                        {
                            // A block whose TotalSampleCountAtTriggerPoint cannot be read or
                            // parsed is skipped instead of ending the scan.
                            try
                            {
                                lngTotalSampleCountAtTriggerPoint_temp = long.Parse(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_DATA_FOLDER_NAME_MEMORY, DEF_REC_DATA_INFO_FILE_NAME),
                                                    DEF_REC_DATA_INFO_MEMORY_SECSION_BLOCK + intBlockIndex,
                                                    DEF_REC_DATA_INFO_MEMORY_KEY_TOTALSAMPLECOUNTATTRIGGERPOINT,
                                                     new System.Text.UTF8Encoding(false)));
                            }
                            catch
                            {
                                // If every block fails, MemoryStartBlockNo is never assigned here.
                                continue;
                            }
                            // Picks the block with the smallest trigger total, and a strict
                            // comparison keeps the earliest block on ties. Example: N=2 with
                            // Block0=500, Block1=300 and Block2=700 gives minimum 300 at index 1.
                            if (lngTotalSampleCountAtTriggerPoint_temp < lngTotalSampleCountAtTriggerPoint)
                            {
                                lngTotalSampleCountAtTriggerPoint = lngTotalSampleCountAtTriggerPoint_temp;
                                // The stored block number is one-based, so index 1 in the example
                                // becomes MemoryStartBlockNo 2.
                                rowTestData.MemoryStartBlockNo = (intBlockIndex + 1);
                            }
                        }


                    }

                    // This file was already required at the top of the loop, so this branch runs
                    // for every listed folder.
                    if (File.Exists(Path.Combine(strDataModulePath, DEF_REC_PARAM_FILE_NAME)))
                    {//ソフト記録パラメータ設定情報ファイル

                        // A recorded block count of 0 leaves Memory unset, so the parameter file's
                        // sample-size value is not used for recordings with no memory blocks.
                        if (rowTestData.MemoryRecBlockNum != 0)
                        {   //メモリは記録ブロック数が0でなければ
                            // The parsed BlockSamlpeSize value selects an element of
                            // DEF_MEM_BLOCKSAMPLESIZE. A value outside that array's range throws
                            // IndexOutOfRangeException and aborts the listing.
                            rowTestData.Memory = DEF_MEM_BLOCKSAMPLESIZE[long.Parse(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_PARAM_FILE_NAME),  //ソフト記録パラメータ設定情報ファイル
                                                        DEF_REC_PARAM_SECSION_MEMORYPARAMETERS,
                                                        DEF_REC_PARAM_KEY_BLOCKSAMPLESIZE,
                                                         new System.Text.UTF8Encoding(false)))];//サンプル数

                        }
                        // This is the configured block count, which can differ from the recorded
                        // MemoryRecBlockNum read from the header.
                        rowTestData.MemoryBlockNum = int.Parse(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_PARAM_FILE_NAME),  //ソフト記録パラメータ設定情報ファイル
                                                    DEF_REC_PARAM_SECSION_MEMORYPARAMETERS,
                                                    DEF_REC_PARAM_KEY_BLOCKNUMBER,
                                                     new System.Text.UTF8Encoding(false)));

                        // The three cycle fields hold the raw SamplingCycleSel selection numbers,
                        // each read from its own parameter section.
                        rowTestData.PrinterCycle = int.Parse(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_PARAM_FILE_NAME),  //ソフト記録パラメータ設定情報ファイル
                                                    DEF_REC_PARAM_SECSION_PRINTERPARAMETERS,
                                                    DEF_REC_PARAM_KEY_SAMPLINGCYCLESEL,
                                                     new System.Text.UTF8Encoding(false)));//サンプル取得周期の設定値
                        rowTestData.StorageCycle = int.Parse(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_PARAM_FILE_NAME),  //ソフト記録パラメータ設定情報ファイル
                                                    DEF_REC_PARAM_SECSION_STORAGEPARAMETERS,
                                                    DEF_REC_PARAM_KEY_SAMPLINGCYCLESEL,
                                                     new System.Text.UTF8Encoding(false)));//サンプル取得周期の設定値
                        rowTestData.MemoryCycle = int.Parse(Utility.GetIniValueString(Path.Combine(strDataModulePath, DEF_REC_PARAM_FILE_NAME),  //ソフト記録パラメータ設定情報ファイル
                                                    DEF_REC_PARAM_SECSION_MEMORYPARAMETERS,
                                                    DEF_REC_PARAM_KEY_SAMPLINGCYCLESEL,
                                                     new System.Text.UTF8Encoding(false)));//サンプル取得周期の設定値
                    }

                    // Recorded blocks over configured blocks, for example 3 recorded of 8
                    // configured gives "3/8".
                    rowTestData.MemoryFile = rowTestData.MemoryRecBlockNum.ToString() + "/" + rowTestData.MemoryBlockNum.ToString();

                    // テストフォルダのパスを設定する。
                    rowTestData.TestFolderPath = strDataModulePath;
                    // For an 18-character folder name, hyphens are inserted after the 8th and 14th
                    // characters. "AAAAAAAABBBBBBCCCC" becomes "AAAAAAAA-BBBBBB-CCCC", prefixed by
                    // the test name and "_". Inserting at 14 before 8 keeps the second position
                    // pointing at the unshifted text.
                    if (Path.GetFileName(strDataModulePath).Length == DEF_REC_DATA_FOLDER_NAME_LEN)
                    {
                        rowTestData.CsvSubFolderName = rowTestData.TestName
                            + "_"
                            + Path.GetFileName(strDataModulePath)
                                .Insert(14, "-")
                                .Insert(8, "-");
                    }
                    else
                    {
                        // Any other folder name length is used as is after the test name and "_".
                        rowTestData.CsvSubFolderName = rowTestData.TestName
                            + "_"
                            + Path.GetFileName(strDataModulePath);
                    }


                    // The row goes into the caller's table instance, so grids and windows holding
                    // that same instance see it.
                    dtTestDataTable.AddTestDataTableRow(rowTestData);

                    boResult = true;
                }
            }

            // True means at least one folder was listed.
            return boResult;
        }
    }
}
