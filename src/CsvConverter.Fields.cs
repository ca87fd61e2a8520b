/*
 * Holds the process-wide settings and lookup tables that the rest of CsvConverter reads while
 * converting recorder data. These are: per-source extraction switches with start, end and thinning
 * sample numbers; output folder, format, separator, decimal-symbol and header choices; and, for
 * each input unit type, config-file key lists, full-scale arrays, unit arrays and fixed label
 * lists. Every member is static, so one copy is shared by all callers and a change is seen
 * everywhere at once. The readonly tables are built at type initialization; the plain arrays start
 * null and scalar settings start at zero, false or empty until other code assigns them.
 */
using System.Linq;
using System.Windows;

namespace RA3100FileConverterWPF
{
    partial class CsvConverter
    {
        //-------------------------------------------------------------
        // フィールド
        //-------------------------------------------------------------
        // ファイル分割データ点数
        public static int gintMaxSize = 0;                                                   // max data points per output file (OUTPUT_DATA_MAXSIZE)


        /// <summary>
        /// First of three groups with the same shape: printer dump here, storage and memory below.
        /// Each group is one on/off flag plus start, end and thinning values, all typed long. The
        /// flag starts false and the three numbers start at 0, so a group holds nothing usable
        /// until code outside this file assigns it.
        /// </summary>
        public static bool gbolPrinter = false;                                              // extraction of printer dump
        /// <summary>
        /// Typed long rather than int, so a sample position above int.MaxValue (2,147,483,647) can
        /// be held. That matters because DEF_MEM_BLOCKSAMPLESIZE further down already reaches
        /// 2,000,000,000 samples in one block.
        /// </summary>
        public static long glngPrinterStartPoint = 0;                                        // start sample of printer dump
        /// <summary>
        /// Paired with glngPrinterStartPoint. Nothing in this file orders the two, so any check
        /// that the end is not before the start has to happen where the values are assigned or
        /// read.
        /// </summary>
        public static long glngPrinterEndPoint = 0;                                          // last sample of printer dump
        /// <summary>
        /// Starts at 0 like the other numbers in this group. Nothing here limits it to a positive
        /// value, so any code that divides or steps by it must cope with the default 0.
        /// </summary>
        public static long glngPrinterThinning = 0;                                          // thinning number of printer dump

        /// <summary>
        /// Storage group, laid out exactly like the printer-dump group above: a flag starting false
        /// and three long values starting at 0. Keeping the three groups in the same shape lets
        /// each source be handled the same way with only the field names changed.
        /// </summary>
        public static bool gbolStorage = false;                                              // extraction of storage
        /// <summary>
        /// Same long range as the printer-dump start point, so it holds positions beyond the int
        /// limit.
        /// </summary>
        public static long glngStorageStartPoint = 0;                                        // start sample of storage
        /// <summary>
        /// Paired with glngStorageStartPoint. As with the printer group, no ordering between start
        /// and end is enforced in this file.
        /// </summary>
        public static long glngStorageEndPoint = 0;                                          // last sample of storage
        /// <summary>
        /// Default 0 until assigned; code using it must handle that value just as it does for the
        /// printer-dump thinning value.
        /// </summary>
        public static long glngStorageThinning = 0;                                          // thinning number of storage

        /// <summary>
        /// Memory group, the third of the three same-shaped groups, again a flag starting false and
        /// three long values starting at 0.
        /// </summary>
        public static bool gbolMemory = false;                                               // extraction of memory
        /// <summary>
        /// Long, like the other start points, so positions above 2,147,483,647 can be held; the
        /// memory block sizes in DEF_MEM_BLOCKSAMPLESIZE run up to 2,000,000,000.
        /// </summary>
        public static long glngMemoryStartPoint = 0;                                         // start sample of memory
        /// <summary>
        /// Paired with glngMemoryStartPoint; no ordering check between the two exists in this file.
        /// </summary>
        public static long glngMemoryEndPoint = 0;                                           // last sample of memory
        /// <summary>
        /// Default 0 until assigned, matching the other two thinning values.
        /// </summary>
        public static long glngMemoryThinning = 0;                                           // thinning number of memory

        /// <summary>
        /// Starts as an empty string, so until it is set there is no folder to write into. Being
        /// static, one value serves every conversion run in the process.
        /// </summary>
        public static string gstrSaveFolderPath = string.Empty;                              // output folder

        /// <summary>
        /// An int code rather than an enum, so the set of valid values is decided by the code that
        /// reads it; the default 0 is what that code sees until the field is set.
        /// </summary>
        public static int gintOutputFileFormat = 0;                                          // output file format
        /// <summary>
        /// Both join switches start false. Being independent bools, both may be true at once, and
        /// nothing here makes them exclusive.
        /// </summary>
        public static bool gbolDataJoinPM = false;                                           // join printer and memory data into one output (DATA_JOIN_PRINTER_MEMORY)
        /// <summary>
        /// Companion to gbolDataJoinPM with the same false default; the two are stored separately
        /// and can be set in any combination.
        /// </summary>
        public static bool gbolDataJoinSM = false;                                           // join storage and memory data into one output (DATA_JOIN_STORAGE_MEMORY)

        /// <summary>
        /// An int option code with default 0. Its meaning for each value lives in the code that
        /// reads it, not in this file.
        /// </summary>
        public static int gintTriggerInfoOpt = 0;                                            // Trigger info output option

        /// <summary>
        /// A double starting at 0. Any code that divides by this delta, or scales a sample index by
        /// it, sees 0 until a real value is assigned.
        /// </summary>
        public static double gdblExtSamplingDelta = 0;                                       // external sampling delta
        /// <summary>
        /// Holds the unit text that goes with gdblExtSamplingDelta; it starts empty, so output
        /// built from it has no unit until it is set.
        /// </summary>
        public static string gstrExtSamplingUnit = string.Empty;                             // external sampling unit
        /// <summary>
        /// An int type code with default 0. estrExtSamplingSignalName further down lists four names
        /// ("Point", "TIME", "Angle", "Distance"), and the same small range of codes fits its
        /// indices 0 to 3.
        /// </summary>
        public static int gintExtSamplingType = 0;                                           // external sampling type

        /// <summary>
        /// An int mode with default 0 that picks how invalid characters are handled; the two tables
        /// below hold the replacement pairs.
        /// </summary>
        public static int gintInvalidCharsMode = 0;                                          // type of conversion table of invalid characters
        /// <summary>
        /// The nine characters Windows does not allow in file names. Each entry pairs by position
        /// with DEF_INVALID_CHARS_REPLACE_AFTER, and both arrays have nine entries. For example,
        /// index 4 pairs ':' with the full-width colon, so a name like "CH1:A" becomes "CH1：A".
        /// Readonly fixes only the array reference; its elements could still be written.
        /// </summary>
        public static readonly char[] DEF_INVALID_CHARS_REPLACE_BEFORE = { '"', '<', '>', '|', ':', '*', '?', '\\', '/' };                                    // provision list of invalid characters
        /// <summary>
        /// Full-width forms that look like the characters in DEF_INVALID_CHARS_REPLACE_BEFORE, in
        /// the same order. Index 7 pairs the backslash with a full-width yen sign rather than a
        /// full-width backslash. The entries are strings while the source array holds chars, so a
        /// replacement has to go char to string.
        /// </summary>
        public static readonly string[] DEF_INVALID_CHARS_REPLACE_AFTER = { "＂", "＜", "＞", "｜", "：", "＊", "？", "￥", "／" };     // list of invalid characters - after

        /// <summary>
        /// An int choice starting at 0. estrListSeparator below has four entries, so the values 0
        /// to 3 line up with its indices, and index 0 there is the comma.
        /// </summary>
        public static int gintListSeparator = 0;                                             // list seperator
        /// <summary>
        /// An int choice starting at 0, lining up with the two entries of estrDecimalSymbol, where
        /// index 0 is the period.
        /// </summary>
        public static int gintDecimalSymbol = 0;                                             // decimal symbol
        /// <summary>
        /// Starts false, so header lines are off until the setting is turned on.
        /// </summary>
        public static bool gbolHeaderOutput = false;                                         // flag of ouputing header or not

        /// <summary>
        /// An empty-string default that is shared by the whole process; it stays empty until
        /// assigned.
        /// </summary>
        public static string strUseFolder = string.Empty;                                    // use folder
        /// <summary>
        /// Same empty-string default as strUseFolder.
        /// </summary>
        public static string strUseFile = string.Empty;                                      // use file

        // レンジの増幅切り替え一覧
        public static double dblRA30_101FullScale = 0;                                       // ra3100 101ユニットの表示フルスケール値
        /// <summary>
        /// The 101 unit has both a display full-scale value (the field above) and a physical
        /// full-scale value. The 102, 106 and 113 units below have only the display value, so code
        /// that works across unit types cannot assume a physical value exists for all of them.
        /// </summary>
        public static double dblRA30_101FullScalePhysical = 0;                               // ra3100 101ユニットの物理値フルスケール値
        /// <summary>
        /// The 102 unit has no matching physical full-scale field, unlike 101, 103, 104, 107 and
        /// 109.
        /// </summary>
        public static double dblRA30_102FullScale = 0;                                       // ra3100 102ユニットの表示フルスケール値
        /// <summary>
        /// Together with the physical value below, this follows the same display/physical pairing
        /// as the 101 unit.
        /// </summary>
        public static double dblRA30_103FullScale = 0;                                       // ra3100 103ユニットの表示フルスケール値
        /// <summary>
        /// Physical counterpart of dblRA30_103FullScale; it starts at 0 like every value in this
        /// group.
        /// </summary>
        public static double dblRA30_103FullScalePhysical = 0;                               // ra3100 103ユニットの物理値フルスケール値
        /// <summary>
        /// Display full scale for the 104 unit, whose ranges are keyed by position ("Range_0" to
        /// "Range_11") rather than by voltage.
        /// </summary>
        public static double dblRA30_104FullScale = 0;                                       // ra3100 104ユニットの表示フルスケール値
        /// <summary>
        /// Physical counterpart of dblRA30_104FullScale, starting at 0.
        /// </summary>
        public static double dblRA30_104FullScalePhysical = 0;                               // ra3100 104ユニットの物理値フルスケール値
        /// <summary>
        /// The 106 unit keeps two display full-scale values, one for thermocouple (TC) and one for
        /// resistance thermometer (RTD) input. They match the two key lists estrRA30_106TcRangeKey
        /// and estrRA30_106RtdRangeKey further down.
        /// </summary>
        public static double dblRA30_106TcFullScale = 0;                                     // ra3100 106ユニットの表示フルスケール値-TC
        /// <summary>
        /// RTD counterpart of dblRA30_106TcFullScale. The 106 unit has no physical full-scale
        /// field.
        /// </summary>
        public static double dblRA30_106RtdFullScale = 0;                                    // ra3100 106ユニットの表示フルスケール値-RTD
        /// <summary>
        /// Display full scale for the 107 unit, whose ranges come in separate DC and RMS sets
        /// further down.
        /// </summary>
        public static double dblRA30_107FullScale = 0;                                       // ra3100 107ユニットの表示フルスケール値
        /// <summary>
        /// Physical counterpart of dblRA30_107FullScale, starting at 0.
        /// </summary>
        public static double dblRA30_107FullScalePhysical = 0;                               // ra3100 107ユニットの物理値フルスケール値
        /// <summary>
        /// Display full scale for the 109 unit, whose ranges come in ACCL, VELO and DISP sets.
        /// </summary>
        public static double dblRA30_109FullScale = 0;                                       // ra3100 109ユニットの表示フルスケール値
        /// <summary>
        /// Physical counterpart of dblRA30_109FullScale, starting at 0.
        /// </summary>
        public static double dblRA30_109FullScalePhysical = 0;                               // ra3100 109ユニットの物理値フルスケール値
        /// <summary>
        /// Display full scale for the 113 unit, which, like 102 and 106, has no physical
        /// counterpart. There is also no full-scale field at all for the 105, 108 or 112 units.
        /// </summary>
        public static double dblRA30_113FullScale = 0;                                       // ra3100 113ユニットの表示フルスケール値
        // ra3100 101
        public static readonly string[] estrRA30_101RangeKey =                    // config file key
                                                { "Range500V_Val",              //  +-500Vレンジに該当する項目
                                                  "Range200V_Val",              //  +-200Vレンジに該当する項目
                                                  "Range100V_Val",              //  +-100Vレンジに該当する項目
                                                  "Range50V_Val",               //  +-50Vレンジに該当する項目
                                                  "Range20V_Val",               //  +-20Vレンジに該当する項目
                                                  "Range10V_Val",               //  +-10Vレンジに該当する項目
                                                  "Range5V_Val",                //  +-5Vレンジに該当する項目
                                                  "Range2V_Val",                //  +-2Vレンジに該当する項目
                                                  "Range1V_Val",                //  +-1Vレンジに該当する項目
                                                  "Range500mV_Val",             //  +-500mVレンジに該当する項目
                                                  "Range200mV_Val",             //  +-200mVレンジに該当する項目
                                                  "Range100mV_Val" };           //  +-100mVレンジに該当する項目
        /// <summary>
        /// Same twelve entries, in the same order, as estrRA30_101RangeKey above, except the last
        /// three. Those read "Range0.5V_Val", "Range0.2V_Val" and "Range0.1V_Val" instead of the mV
        /// spellings. So index 9 looks up "Range500mV_Val" for the display value but
        /// "Range0.5V_Val" for the physical value, and the two lists cannot be swapped.
        /// </summary>
        public static readonly string[] estrRA30_101RangePhysicalKey =            // config file key
                                                { "Range500V_Val",              //  +-500Vレンジに該当する項目
                                                  "Range200V_Val",              //  +-200Vレンジに該当する項目
                                                  "Range100V_Val",              //  +-100Vレンジに該当する項目
                                                  "Range50V_Val",               //  +-50Vレンジに該当する項目
                                                  "Range20V_Val",               //  +-20Vレンジに該当する項目
                                                  "Range10V_Val",               //  +-10Vレンジに該当する項目
                                                  "Range5V_Val",                //  +-5Vレンジに該当する項目
                                                  "Range2V_Val",                //  +-2Vレンジに該当する項目
                                                  "Range1V_Val",                //  +-1Vレンジに該当する項目
                                                  "Range0.5V_Val",              //  +-0.5Vレンジに該当する項目
                                                  "Range0.2V_Val",              //  +-0.2Vレンジに該当する項目
                                                  "Range0.1V_Val" };            //  +-0.1Vレンジに該当する項目
        /// <summary>
        /// Null until assigned, so indexing it before then throws NullReferenceException. There are
        /// twelve range keys, so a filled array is expected to hold one value per key at the same
        /// index.
        /// </summary>
        public static double[] dblRA30_101RangeAry = null;                               // 各レンジのフルスケール値
        /// <summary>
        /// Physical counterpart of dblRA30_101RangeAry, also null until assigned; it lines up by
        /// index with estrRA30_101RangePhysicalKey.
        /// </summary>
        public static double[] dblRA30_101RangePhysicalAry = null;                       // 各レンジの物理値フルスケール値
        /// <summary>
        /// Twelve labels in the same order as the twelve 101 range keys, so a single range index
        /// picks both a key and its label. For example, index 0 gives "Range500V_Val" and "500V",
        /// and index 11 gives "Range100mV_Val" and "100mV".
        /// </summary>
        public static readonly string[] estrRA30_101RangeInfo =         // レンジ情報
                                                { "500V",
                                                  "200V",
                                                  "100V",
                                                  "50V",
                                                  "20V",
                                                  "10V",
                                                  "5V",
                                                  "2V",
                                                  "1V",
                                                  "500mV",
                                                  "200mV",
                                                  "100mV"
                                                };
        /// <summary>
        /// Three labels, so valid indices are 0 to 2. The 102 and 113 units below have only "GND"
        /// and "DC", so index 2 ("AC") exists only for the 101, 103, 107, 108 and 109 tables.
        /// </summary>
        public static readonly string[] estrRA30_101InputCouplingInfo =        // 入力結合情報
                                                { "GND",
                                                  "DC",
                                                  "AC"
                                                };
        /// <summary>
        /// Five filter labels, with "OFF" at index 0. The 102, 107 and 113 tables begin with the
        /// same five, but 107 adds "30kHz" at index 5, and 103, 104, 108 and 109 use different
        /// steps, so the same index names a different cutoff on different units.
        /// </summary>
        public static readonly string[] estrRA30_101LowPassFilterInfo =         // ローパスフィルタ情報
                                                { "OFF",
                                                  "3Hz",
                                                  "30Hz",
                                                  "300Hz",
                                                  "3kHz"
                                                };
        /// <summary>
        /// Only the 101 and 109 units have an anti-aliasing filter table; both are the two-entry
        /// OFF/ON list.
        /// </summary>
        public static readonly string[] estrRA30_101AntiAliasingFilterInfo =   // アンチエイリアスフィルタ情報
                                                { "OFF",
                                                  "ON"
                                                };
        /// <summary>
        /// Two-entry OFF/ON list, with index 0 as OFF. Every unit that has a wave inversion table
        /// uses this same pair.
        /// </summary>
        public static readonly string[] estrRA30_101WaveInversionInfo =        // 波形反転情報
                                                { "OFF",
                                                  "ON"
                                                };
        // ra3100 102
        public static readonly string[] estrRA30_102RangeKey =                    // config file key
                                                { "Range200V_Val",              //  +-200Vレンジに該当する項目
                                                  "Range100V_Val",              //  +-100Vレンジに該当する項目
                                                  "Range50V_Val",               //  +-50Vレンジに該当する項目
                                                  "Range20V_Val",               //  +-20Vレンジに該当する項目
                                                  "Range10V_Val",               //  +-10Vレンジに該当する項目
                                                  "Range5V_Val",                //  +-5Vレンジに該当する項目
                                                  "Range2V_Val",                //  +-2Vレンジに該当する項目
                                                  "Range1V_Val" };              //  +-1Vレンジに該当する項目
        /// <summary>
        /// Eight labels in the same order as the eight estrRA30_102RangeKey entries, from "200V" at
        /// index 0 down to "1V" at index 7. The same index means a different range here than in the
        /// 101 table, where index 0 is "500V".
        /// </summary>
        public static readonly string[] estrRA30_102RangeInfo =         // レンジ情報
                                                { "200V",
                                                  "100V",
                                                  "50V",
                                                  "20V",
                                                  "10V",
                                                  "5V",
                                                  "2V",
                                                  "1V"
                                                };
        /// <summary>
        /// Only two entries, so a coupling index of 2 that is valid for the 101 unit ("AC") would
        /// fall outside this array.
        /// </summary>
        public static readonly string[] estrRA30_102InputCouplingInfo =        // 入力結合情報
                                                { "GND",
                                                  "DC"
                                                };
        /// <summary>
        /// Identical in content and order to estrRA30_101LowPassFilterInfo.
        /// </summary>
        public static readonly string[] estrRA30_102LowPassFilterInfo =         // ローパスフィルタ情報
                                                { "OFF",
                                                  "3Hz",
                                                  "30Hz",
                                                  "300Hz",
                                                  "3kHz"
                                                };
        /// <summary>
        /// The same OFF/ON pair used by the other units.
        /// </summary>
        public static readonly string[] estrRA30_102WaveInversionInfo =        // 波形反転情報
                                                { "OFF",
                                                  "ON"
                                                };

        /// <summary>
        /// The only full-scale array for the 102 unit, which has no physical key list. It is null
        /// until assigned and, once filled, holds one value per entry of estrRA30_102RangeKey.
        /// </summary>
        public static double[] dblRA30_102RangeAry = null;                               // 各レンジのフルスケール値
        // ra3100 103
        public static readonly string[] estrRA30_103RangeKey =                    // config file key
                                                { "Range500V_Val",              //  +-500Vレンジに該当する項目
                                                  "Range200V_Val",              //  +-200Vレンジに該当する項目
                                                  "Range100V_Val",              //  +-100Vレンジに該当する項目
                                                  "Range50V_Val",               //  +-50Vレンジに該当する項目
                                                  "Range20V_Val",               //  +-20Vレンジに該当する項目
                                                  "Range10V_Val",               //  +-10Vレンジに該当する項目
                                                  "Range5V_Val",                //  +-5Vレンジに該当する項目
                                                  "Range2V_Val",                //  +-2Vレンジに該当する項目
                                                  "Range1V_Val",                //  +-1Vレンジに該当する項目
                                                  "Range500mV_Val",             //  +-500mVレンジに該当する項目
                                                  "Range200mV_Val",             //  +-200mVレンジに該当する項目
                                                  "Range100mV_Val" };           //  +-100mVレンジに該当する項目

        /// <summary>
        /// Like the 101 pair, this matches estrRA30_103RangeKey except for the last three entries,
        /// which use the "0.5V", "0.2V" and "0.1V" spellings in place of the mV ones.
        /// </summary>
        public static readonly string[] estrRA30_103RangePhysicalKey =            // config file key
                                                { "Range500V_Val",              //  +-500Vレンジに該当する項目
                                                  "Range200V_Val",              //  +-200Vレンジに該当する項目
                                                  "Range100V_Val",              //  +-100Vレンジに該当する項目
                                                  "Range50V_Val",               //  +-50Vレンジに該当する項目
                                                  "Range20V_Val",               //  +-20Vレンジに該当する項目
                                                  "Range10V_Val",               //  +-10Vレンジに該当する項目
                                                  "Range5V_Val",                //  +-5Vレンジに該当する項目
                                                  "Range2V_Val",                //  +-2Vレンジに該当する項目
                                                  "Range1V_Val",                //  +-1Vレンジに該当する項目
                                                  "Range0.5V_Val",              //  +-0.5Vレンジに該当する項目
                                                  "Range0.2V_Val",              //  +-0.2Vレンジに該当する項目
                                                  "Range0.1V_Val" };            //  +-0.1Vレンジに該当する項目
        /// <summary>
        /// Null until assigned; once filled it lines up by index with the twelve
        /// estrRA30_103RangeKey entries.
        /// </summary>
        public static double[] dblRA30_103RangeAry = null;                               // 各レンジのフルスケール値
        /// <summary>
        /// Physical counterpart, null until assigned, lining up with estrRA30_103RangePhysicalKey.
        /// </summary>
        public static double[] dblRA30_103RangePhysicalAry = null;                       // 各レンジの物理値フルスケール値
        /// <summary>
        /// The same twelve labels, in the same order, as estrRA30_101RangeInfo. That means the 101
        /// and 103 units share range indices even though their filter tables differ.
        /// </summary>
        public static readonly string[] estrRA30_103RangeInfo =         // レンジ情報
                                                { "500V",
                                                  "200V",
                                                  "100V",
                                                  "50V",
                                                  "20V",
                                                  "10V",
                                                  "5V",
                                                  "2V",
                                                  "1V",
                                                  "500mV",
                                                  "200mV",
                                                  "100mV"
                                                };
        /// <summary>
        /// Three entries, the same as the 101 coupling list.
        /// </summary>
        public static readonly string[] estrRA30_103InputCouplingInfo =        // 入力結合情報
                                                { "GND",
                                                  "DC",
                                                  "AC"
                                                };
        /// <summary>
        /// Four entries, unlike the five-entry 101 list: index 1 is "5Hz" here but "3Hz" there, and
        /// the highest index is 3.
        /// </summary>
        public static readonly string[] estrRA30_103LowPassFilterInfo =         // ローパスフィルタ情報
                                                { "OFF",
                                                  "5Hz",
                                                  "50kHz",
                                                  "500kHz"
                                                };
        /// <summary>
        /// The same OFF/ON pair as the other units.
        /// </summary>
        public static readonly string[] estrRA30_103WaveInversionInfo =        // 波形反転情報
                                                { "OFF",
                                                  "ON"
                                                };
        // ra3100 104
        public static readonly string[] estrRA30_104RangeKey =                    // config file key
                                                { "Range_0",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能5mのレンジに該当する項目
                                                  "Range_1",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能2mのレンジに該当する項目
                                                  "Range_2",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能1mのレンジに該当する項目
                                                  "Range_3",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能0.5mのレンジに該当する項目
                                                  "Range_4",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能0.2mのレンジに該当する項目
                                                  "Range_5",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能0.1mのレンジに該当する項目
                                                  "Range_6",                    //  ブリッジ電圧が2Vrms、スロー&分解能5mのレンジに該当する項目
                                                  "Range_7",                    //  ブリッジ電圧が2Vrms、スロー&分解能2mのレンジに該当する項目
                                                  "Range_8",                    //  ブリッジ電圧が2Vrms、スロー&分解能1mのレンジに該当する項目
                                                  "Range_9",                    //  ブリッジ電圧が2Vrms、スロー&分解能0.5mのレンジに該当する項目
                                                  "Range_10",                   //  ブリッジ電圧が2Vrms、スロー&分解能0.2mのレンジに該当する項目
                                                  "Range_11" };                 //  ブリッジ電圧が2Vrms、スロー&分解能0.1mのレンジに該当する項目
        /// <summary>
        /// Identical to estrRA30_104RangeKey above in both content and order, so for the 104 unit
        /// the display and physical values are read under the same twelve key names. The first six
        /// cover bridge voltage 0.5Vrms and the last six cover 2Vrms.
        /// </summary>
        public static readonly string[] estrRA30_104RangePhysicalKey =            // config file key
                                                { "Range_0",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能5mのレンジに該当する項目
                                                  "Range_1",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能2mのレンジに該当する項目
                                                  "Range_2",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能1mのレンジに該当する項目
                                                  "Range_3",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能0.5mのレンジに該当する項目
                                                  "Range_4",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能0.2mのレンジに該当する項目
                                                  "Range_5",                    //  ブリッジ電圧が0.5Vrms、スロー&分解能0.1mのレンジに該当する項目
                                                  "Range_6",                    //  ブリッジ電圧が2Vrms、スロー&分解能5mのレンジに該当する項目
                                                  "Range_7",                    //  ブリッジ電圧が2Vrms、スロー&分解能2mのレンジに該当する項目
                                                  "Range_8",                    //  ブリッジ電圧が2Vrms、スロー&分解能1mのレンジに該当する項目
                                                  "Range_9",                    //  ブリッジ電圧が2Vrms、スロー&分解能0.5mのレンジに該当する項目
                                                  "Range_10",                   //  ブリッジ電圧が2Vrms、スロー&分解能0.2mのレンジに該当する項目
                                                  "Range_11" };                 //  ブリッジ電圧が2Vrms、スロー&分解能0.1mのレンジに該当する項目
        /// <summary>
        /// Null until assigned; once filled it lines up by index with the twelve "Range_n" keys.
        /// </summary>
        public static double[] dblRA30_104RangeAry = null;                               // 各レンジのフルスケール値
        /// <summary>
        /// Physical counterpart, null until assigned, lining up with estrRA30_104RangePhysicalKey.
        /// </summary>
        public static double[] dblRA30_104RangePhysicalAry = null;                       // 各レンジの物理値フルスケール値
        /// <summary>
        /// A one-entry key list, so the 104 unit stores a single unit-name setting, not one per
        /// range.
        /// </summary>
        public static readonly string[] estrRA30_104UnitRangeKey =                // 単位使用項目情報
                                                { "Range_UNIT" };               //  すべてのレンジに対する単位に該当する項目
        /// <summary>
        /// Null until assigned; the single key above means one entry is enough to hold the loaded
        /// unit name.
        /// </summary>
        public static string[] strRA30_104UnitAry = null;                                // 単位使用情報
        /// <summary>
        /// The three entries are ordered "STRAIN", "VB", "GND", so GND sits at index 2 here. In the
        /// 101-style tables GND is at index 0, so a coupling index cannot be read the same way
        /// across unit types.
        /// </summary>
        public static readonly string[] estrRA30_104InputCouplingInfo =        // 入力結合情報
                                                { "STRAIN",
                                                  "VB",
                                                  "GND"
                                                };
        /// <summary>
        /// Five entries starting at "OFF", with cutoffs of 10Hz to 300Hz that differ from the 101
        /// list at every index except 0.
        /// </summary>
        public static readonly string[] estrRA30_104LowPassFilterInfo =         // ローパスフィルタ情報
                                                { "OFF",
                                                  "10Hz",
                                                  "30Hz",
                                                  "100Hz",
                                                  "300Hz"
                                                };
        /// <summary>
        /// The same OFF/ON pair as the other units.
        /// </summary>
        public static readonly string[] estrRA30_104WaveInversionInfo =        // 波形反転情報
                                                { "OFF",
                                                  "ON"
                                                };
        /// <summary>
        /// Two entries matching the two halves of the 104 range keys: index 0 "0.5Vrms" goes with
        /// "Range_0" to "Range_5", and index 1 "2Vrms" goes with "Range_6" to "Range_11". So range
        /// index = bridge index × 6 + step, for example 1 × 6 + 2 = 8 for "Range_8".
        /// </summary>
        public static readonly string[] estrRA30_104BridgeVoltInfo =           // ブリッジ出力情報
                                                { "0.5Vrms",
                                                  "2Vrms"
                                                };
        // ra3100 105
        public static readonly string[] estrRA30_105FormatInfo =               // 入力形式情報
                                                { "VOLT",
                                                  "CONTACT"
                                                };
        /// <summary>
        /// Three voltage thresholds used when the 105 input format (the list above) is "VOLT" at
        /// index 0.
        /// </summary>
        public static readonly string[] estrRA30_105ThresholdVoltInfo =        // 電圧しきい値情報
                                                { "1.4V",
                                                  "2.5V",
                                                  "4.0V"
                                                };
        /// <summary>
        /// Three contact thresholds, matched by position with the voltage thresholds above. The 105
        /// unit has no range keys or full-scale arrays, only these label lists.
        /// </summary>
        public static readonly string[] estrRA30_105ThresholdContactInfo =     // 接点しきい値情報
                                                { "2kOhm",
                                                  "5kOhm",
                                                  "9kOhm"
                                                };
        // ra3100 106
        public static readonly string[] estrRA30_106TcRangeKey =                  // config file key
                                                { "RangeTC_K_High_Val",         //  K熱電対、高分解能に該当する項目
                                                  "RangeTC_K_Medium_Val",       //  K熱電対、中分解能に該当する項目
                                                  "RangeTC_K_Low_Val",          //  K熱電対、低速度、低分解能に該当する項目
                                                  "RangeTC_J_High_Val",         //  J熱電対、高分解能に該当する項目
                                                  "RangeTC_J_Medium_Val",       //  J熱電対、中分解能に該当する項目
                                                  "RangeTC_J_Low_Val",          //  J熱電対、低速度、低分解能に該当する項目
                                                  "RangeTC_E_High_Val",         //  E熱電対、高分解能に該当する項目
                                                  "RangeTC_E_Medium_Val",       //  E熱電対、中分解能に該当する項目
                                                  "RangeTC_E_Low_Val",          //  E熱電対、低速度、低分解能に該当する項目
                                                  "RangeTC_T_High_Val",         //  T熱電対、高分解能に該当する項目
                                                  "RangeTC_T_Medium_Val",       //  T熱電対、中分解能に該当する項目
                                                  "RangeTC_T_Low_Val",          //  T熱電対、低速度、低分解能に該当する項目
                                                  "RangeTC_N_High_Val",         //  N熱電対、高分解能に該当する項目
                                                  "RangeTC_N_Medium_Val",       //  N熱電対、中分解能に該当する項目
                                                  "RangeTC_N_Low_Val",          //  N熱電対、低速度、低分解能に該当する項目
                                                  "RangeTC_R_High_Val",         //  R熱電対、高分解能に該当する項目
                                                  "RangeTC_R_Medium_Val",       //  R熱電対、中分解能に該当する項目
                                                  "RangeTC_R_Low_Val",          //  R熱電対、低速度、低分解能に該当する項目
                                                  "RangeTC_S_High_Val",         //  S熱電対、高分解能に該当する項目
                                                  "RangeTC_S_Medium_Val",       //  S熱電対、中分解能に該当する項目
                                                  "RangeTC_S_Low_Val",          //  S熱電対、低速度、低分解能に該当する項目
                                                  "RangeTC_B_High_Val",         //  B熱電対、高分解能に該当する項目
                                                  "RangeTC_B_Medium_Val",       //  B熱電対、中分解能に該当する項目
                                                  "RangeTC_B_Low_Val",          //  B熱電対、低速度、低分解能に該当する項目
                                                  "RangeTC_C_High_Val",         //  C熱電対、高分解能に該当する項目
                                                  "RangeTC_C_Medium_Val",       //  C熱電対、中分解能に該当する項目
                                                  "RangeTC_C_Low_Val" };        //  C熱電対、低速度、低分解能に該当する項目
        /// <summary>
        /// Nine keys in three groups of three by sensor and current (Pt100/0.5mA, Pt100/1mA,
        /// Pt1000/0.1mA), each ordered High, Medium, Low. This matches estrRA30_106TypeRtdInfo
        /// crossed with estrRA30_106RangeInfo: index = type × 3 + range, for example Pt100/1mA (1)
        /// and LOW (2) give 1 × 3 + 2 = 5, "RangeRTD_Pt100_1mA_Low_Val".
        /// </summary>
        public static readonly string[] estrRA30_106RtdRangeKey =                 // config file key
                                                { "RangeRTD_Pt100_0.5mA_High_Val",      //  Pt100、定電流0.5mA、高分解能に該当する項目
                                                  "RangeRTD_Pt100_0.5mA_Medium_Val",    //  Pt100、定電流0.5mA、中分解能に該当する項目
                                                  "RangeRTD_Pt100_0.5mA_Low_Val",       //  Pt100、定電流0.5mA、低速度、低分解能に該当する項目
                                                  "RangeRTD_Pt100_1mA_High_Val",        //  Pt100、定電流1mA、高分解能に該当する項目
                                                  "RangeRTD_Pt100_1mA_Medium_Val",      //  Pt100、定電流1mA、中分解能に該当する項目
                                                  "RangeRTD_Pt100_1mA_Low_Val",         //  Pt100、定電流1mA、低速度、低分解能に該当する項目
                                                  "RangeRTD_Pt1000_0.1mA_High_Val",     //  Pt1000、定電流0.1mA、高分解能に該当する項目
                                                  "RangeRTD_Pt1000_0.1mA_Medium_Val",   //  Pt1000、定電流0.1mA、中分解能に該当する項目
                                                  "RangeRTD_Pt1000_0.1mA_Low_Val" };   //  Pt1000、定電流0.1mA、低速度、低分解能に該当する項目
        /// <summary>
        /// Null until assigned. estrRA30_106TcRangeKey above has 27 keys, nine thermocouple types
        /// times three resolutions ordered High, Medium, Low, so index = type × 3 + range. For
        /// example, type T (3) at MIDDLE (1) gives 3 × 3 + 1 = 10, "RangeTC_T_Medium_Val".
        /// </summary>
        public static double[] dblRA30_106TcRangeAry = null;                             // 各レンジのフルスケール値-TC
        /// <summary>
        /// Null until assigned; once filled it has one value per each of the nine RTD keys.
        /// </summary>
        public static double[] dblRA30_106RtdRangeAry = null;                            // 各レンジのフルスケール値-RTD
        /// <summary>
        /// Nine types, in the same order as the groups in estrRA30_106TcRangeKey: K, J, E, T, N, R,
        /// S, B, C.
        /// </summary>
        public static readonly string[] estrRA30_106TypeTcInfo =         // 熱電対種類情報
                                                { "K",
                                                  "J",
                                                  "E",
                                                  "T",
                                                  "N",
                                                  "R",
                                                  "S",
                                                  "B",
                                                  "C"
                                                };
        /// <summary>
        /// Three types, in the same order as the three groups in estrRA30_106RtdRangeKey.
        /// </summary>
        public static readonly string[] estrRA30_106TypeRtdInfo =         // 測温抵抗体種類情報
                                                { "Pt100/0.5mA",
                                                  "Pt100/1mA",
                                                  "Pt1000/0.1mA"
                                                };
        /// <summary>
        /// Three entries matching the High, Medium, Low order inside each group of three 106 range
        /// keys.
        /// </summary>
        public static readonly string[] estrRA30_106RangeInfo =           // レンジ情報
                                                { "HIGH",
                                                  "MIDDLE",
                                                  "LOW"
                                                };
        /// <summary>
        /// Runs the opposite way to estrRA30_106RangeInfo: here index 0 is "LOW" and index 2 is
        /// "HIGH". The two lists must not be read with each other's index.
        /// </summary>
        public static readonly string[] estrRA30_106DataUpdateInfo =      // データ更新速度情報
                                                { "LOW",
                                                  "NORMAL",
                                                  "HIGH"
                                                };
        /// <summary>
        /// Two entries, with external at index 0 and internal at index 1.
        /// </summary>
        public static readonly string[] estrRA30_106ReferenceJunctionCompensationInfo =      // 基準接点補償情報
                                                { "EXT",
                                                  "INT"
                                                };
        /// <summary>
        /// The usual OFF/ON pair, with OFF at index 0.
        /// </summary>
        public static readonly string[] estrRA30_106OpenDetectInfo =      // 断線検出情報
                                                { "OFF",
                                                  "ON"
                                                };
        /// <summary>
        /// The same OFF/ON pair as the other units.
        /// </summary>
        public static readonly string[] estrRA30_106WaveInversionInfo =   // 波形反転情報
                                                { "OFF",
                                                  "ON"
                                                };

        // ra3100 107
        public static readonly string[] estrRA30_107DcRangeKey =                  // config file key
                                                { "RangeDC_1",                  //  DCモード下の1番目のレンジに該当する項目(DCとして使用時)
                                                  string.Empty,                  //  203 = "RangeDC_2-"  欠番
                                                  "RangeDC_2",                  //  DCモード下の2番目のレンジに該当する項目(RMSとして使用時)
                                                  "RangeDC_3",                  //  DCモード下の3番目のレンジに該当する項目(RMSとして使用時)
                                                  "RangeDC_4",                  //  DCモード下の4番目のレンジに該当する項目(RMSとして使用時)
                                                  "RangeDC_5",                  //  DCモード下の5番目のレンジに該当する項目(RMSとして使用時)
                                                  "RangeDC_6",                  //  DCモード下の6番目のレンジに該当する項目
                                                  "RangeDC_7",                  //  DCモード下の7番目のレンジに該当する項目
                                                  "RangeDC_8",                  //  DCモード下の8番目のレンジに該当する項目
                                                  "RangeDC_9" };                //  DCモード下の9番目のレンジに該当する項目
        /// <summary>
        /// Nine RMS keys numbered 0 to 8. The DC key list above has ten slots, because an empty
        /// string is held at index 1 and "RangeDC_2" sits at index 2. So DC and RMS indices do not
        /// line up one to one, and a loop over the DC keys meets one empty key.
        /// </summary>
        public static readonly string[] estrRA30_107RmsRangeKey =                 // config file key
                                                { "RangeRMS_0",                 //  RMSモード下の1番目のレンジに該当する項目
                                                  "RangeRMS_1",                 //  RMSモード下の2番目のレンジに該当する項目
                                                  "RangeRMS_2",                 //  RMSモード下の3番目のレンジに該当する項目
                                                  "RangeRMS_3",                 //  RMSモード下の4番目のレンジに該当する項目
                                                  "RangeRMS_4",                 //  RMSモード下の5番目のレンジに該当する項目
                                                  "RangeRMS_5",                 //  RMSモード下の6番目のレンジに該当する項目
                                                  "RangeRMS_6",                 //  RMSモード下の7番目のレンジに該当する項目
                                                  "RangeRMS_7",                 //  RMSモード下の8番目のレンジに該当する項目
                                                  "RangeRMS_8" };               //  RMSモード下の9番目のレンジに該当する項目
        /// <summary>
        /// Matches estrRA30_107DcRangeKey entry for entry, including the empty string at index 1,
        /// so the display and physical DC lookups share indices.
        /// </summary>
        public static readonly string[] estrRA30_107DcRangePhysicalKey =          // config file key
                                                { "RangeDC_1",                  //  DCモード下の1番目のレンジに該当する項目(DCとして使用時)
                                                  string.Empty,                  //  403 = "RangeDC_2-"  欠番
                                                  "RangeDC_2",                  //  DCモード下の2番目のレンジに該当する項目(RMSとして使用時)
                                                  "RangeDC_3",                  //  DCモード下の3番目のレンジに該当する項目(RMSとして使用時)
                                                  "RangeDC_4",                  //  DCモード下の4番目のレンジに該当する項目(RMSとして使用時)
                                                  "RangeDC_5",                  //  DCモード下の5番目のレンジに該当する項目(RMSとして使用時)
                                                  "RangeDC_6",                  //  DCモード下の6番目のレンジに該当する項目
                                                  "RangeDC_7",                  //  DCモード下の7番目のレンジに該当する項目
                                                  "RangeDC_8",                  //  DCモード下の8番目のレンジに該当する項目
                                                  "RangeDC_9" };                //  DCモード下の9番目のレンジに該当する項目
        /// <summary>
        /// Identical to estrRA30_107RmsRangeKey, nine entries.
        /// </summary>
        public static readonly string[] estrRA30_107RmsRangePhysicalKey =         // config file key
                                                { "RangeRMS_0",                 //  RMSモード下の1番目のレンジに該当する項目
                                                  "RangeRMS_1",                 //  RMSモード下の2番目のレンジに該当する項目
                                                  "RangeRMS_2",                 //  RMSモード下の3番目のレンジに該当する項目
                                                  "RangeRMS_3",                 //  RMSモード下の4番目のレンジに該当する項目
                                                  "RangeRMS_4",                 //  RMSモード下の5番目のレンジに該当する項目
                                                  "RangeRMS_5",                 //  RMSモード下の6番目のレンジに該当する項目
                                                  "RangeRMS_6",                 //  RMSモード下の7番目のレンジに該当する項目
                                                  "RangeRMS_7",                 //  RMSモード下の8番目のレンジに該当する項目
                                                  "RangeRMS_8" };               //  RMSモード下の9番目のレンジに該当する項目
        /// <summary>
        /// Null until assigned; once filled it is indexed like the ten-slot DC key list, including
        /// its empty slot at index 1.
        /// </summary>
        public static double[] dblRA30_107DcRangeAry = null;                             // 各レンジのフルスケール値(DCモード下)
        /// <summary>
        /// Null until assigned; once filled it has one value per each of the nine RMS keys.
        /// </summary>
        public static double[] dblRA30_107RmsRangeAry = null;                            // 各レンジのフルスケール値(RMSモード下)
        /// <summary>
        /// Physical counterpart of dblRA30_107DcRangeAry, null until assigned.
        /// </summary>
        public static double[] dblRA30_107DcRangePhysicalAry = null;                     // 各レンジの物理値フルスケール値 (DCモード下)
        /// <summary>
        /// Physical counterpart of dblRA30_107RmsRangeAry, null until assigned.
        /// </summary>
        public static double[] dblRA30_107RmsRangePhysicalAry = null;                    // 各レンジの物理値フルスケール値 (RMSモード下)
        /// <summary>
        /// Two keys in the same order as estrRA30_107MeasModeInfo ("DC", "RMS"), so a mode index of
        /// 0 or 1 picks the matching unit key.
        /// </summary>
        public static readonly string[] estrRA30_107UnitRangeKey =                // 単位使用項目情報
                                                { "RangeDC_UNIT",                // すべてのレンジに対する単位に該当する項目(DCモード下)
                                                  "RangeRMS_UNIT" };             // すべてのレンジに対する単位に該当する項目(RMSモード下)
        /// <summary>
        /// Null until assigned; two entries cover the two keys above.
        /// </summary>
        public static string[] strRA30_107UnitAry = null;                                // 単位使用情報
        /// <summary>
        /// The same three-entry coupling list as the 101 unit.
        /// </summary>
        public static readonly string[] estrRA30_107InputCouplingInfo =        // 入力結合情報
                                                { "GND", 
                                                  "DC", 
                                                  "AC" 
                                                };
        /// <summary>
        /// Six entries: the five 101 values plus "30kHz" at index 5, so the highest valid index
        /// here is 5.
        /// </summary>
        public static readonly string[] estrRA30_107LowPassFilterInfo =         // ローパスフィルタ情報
                                                { "OFF", 
                                                  "3Hz",
                                                  "30Hz",  
                                                  "300Hz",  
                                                  "3kHz",
                                                  "30kHz"
                                                };
        /// <summary>
        /// The same OFF/ON pair as the other units.
        /// </summary>
        public static readonly string[] estrRA30_107WaveInversionInfo =        // 波形反転情報
                                                { "OFF", 
                                                  "ON" 
                                                };
        /// <summary>
        /// Two modes. Index 0 goes with the DC key and full-scale arrays, and index 1 goes with the
        /// RMS ones.
        /// </summary>
        public static readonly string[] estrRA30_107MeasModeInfo =             // 計測モード情報
                                                { "DC", 
                                                  "RMS"
                                                };
        /// <summary>
        /// Three speeds, from "SLOW" at index 0 to "FAST" at index 2, the opposite order to the 112
        /// unit's response-speed list.
        /// </summary>
        public static readonly string[] estrRA30_107ResponseSpeedInfo =        // 応答速度情報
                                                { "SLOW",
                                                  "MID",
                                                  "FAST"
                                                };
        // ra3100 108
        public static readonly string[] estrRA30_108VoltRangeKey =                // config file key
                                                { "RangeVolt_0",                //  Voltに該当する1番目のレンジに該当する項目
                                                  "RangeVolt_1",                //  Voltに該当する2番目のレンジに該当する項目
                                                  "RangeVolt_2",                //  Voltに該当する3番目のレンジに該当する項目
                                                  "RangeVolt_3",                //  Voltに該当する4番目のレンジに該当する項目
                                                  "RangeVolt_4",                //  Voltに該当する5番目のレンジに該当する項目
                                                  "RangeVolt_5",                //  Voltに該当する6番目のレンジに該当する項目
                                                  "RangeVolt_6",                //  Voltに該当する7番目のレンジに該当する項目
                                                  "RangeVolt_7",                //  Voltに該当する8番目のレンジに該当する項目
                                                  "RangeVolt_8" };              //  Voltに該当する9番目のレンジに該当する項目
        /// <summary>
        /// Sixteen keys, numbered 0 to 15 with no gaps, so each key's suffix equals its index.
        /// </summary>
        public static readonly string[] estrRA30_108PeriodRangeKey =              // config file key
                                                { "RangePeriod_0",              //  Periodに該当する1番目のレンジに該当する項目
                                                  "RangePeriod_1",              //  Periodに該当する2番目のレンジに該当する項目
                                                  "RangePeriod_2",              //  Periodに該当する3番目のレンジに該当する項目
                                                  "RangePeriod_3",              //  Periodに該当する4番目のレンジに該当する項目
                                                  "RangePeriod_4",              //  Periodに該当する5番目のレンジに該当する項目
                                                  "RangePeriod_5",              //  Periodに該当する6番目のレンジに該当する項目
                                                  "RangePeriod_6",              //  Periodに該当する7番目のレンジに該当する項目
                                                  "RangePeriod_7",              //  Periodに該当する8番目のレンジに該当する項目
                                                  "RangePeriod_8",              //  Periodに該当する9番目のレンジに該当する項目
                                                  "RangePeriod_9",              //  Periodに該当する10番目のレンジに該当する項目
                                                  "RangePeriod_10",             //  Periodに該当する11番目のレンジに該当する項目
                                                  "RangePeriod_11",             //  Periodに該当する12番目のレンジに該当する項目
                                                  "RangePeriod_12",             //  Periodに該当する13番目のレンジに該当する項目
                                                  "RangePeriod_13",             //  Periodに該当する14番目のレンジに該当する項目
                                                  "RangePeriod_14",             //  Periodに該当する15番目のレンジに該当する項目
                                                  "RangePeriod_15" };           //  Periodに該当する16番目のレンジに該当する項目
        /// <summary>
        /// Sixteen keys with suffix equal to index, the same layout as the period keys.
        /// </summary>
        public static readonly string[] estrRA30_108FreqRangeKey =                // config file key
                                                { "RangeFreq_0",                //  Freqに該当する1番目のレンジに該当する項目
                                                  "RangeFreq_1",                //  Freqに該当する2番目のレンジに該当する項目
                                                  "RangeFreq_2",                //  Freqに該当する3番目のレンジに該当する項目
                                                  "RangeFreq_3",                //  Freqに該当する4番目のレンジに該当する項目
                                                  "RangeFreq_4",                //  Freqに該当する5番目のレンジに該当する項目
                                                  "RangeFreq_5",                //  Freqに該当する6番目のレンジに該当する項目
                                                  "RangeFreq_6",                //  Freqに該当する7番目のレンジに該当する項目
                                                  "RangeFreq_7",                //  Freqに該当する8番目のレンジに該当する項目
                                                  "RangeFreq_8",                //  Freqに該当する9番目のレンジに該当する項目
                                                  "RangeFreq_9",                //  Freqに該当する10番目のレンジに該当する項目
                                                  "RangeFreq_10",               //  Freqに該当する11番目のレンジに該当する項目
                                                  "RangeFreq_11",               //  Freqに該当する12番目のレンジに該当する項目
                                                  "RangeFreq_12",               //  Freqに該当する13番目のレンジに該当する項目
                                                  "RangeFreq_13",               //  Freqに該当する14番目のレンジに該当する項目
                                                  "RangeFreq_14",               //  Freqに該当する15番目のレンジに該当する項目
                                                  "RangeFreq_15" };             //  Freqに該当する16番目のレンジに該当する項目
        /// <summary>
        /// Sixteen keys with suffix equal to index.
        /// </summary>
        public static readonly string[] estrRA30_108RpmRangeKey =                 // config file key
                                                { "RangeRpm_0",                 //  Rpmに該当する1番目のレンジに該当する項目
                                                  "RangeRpm_1",                 //  Rpmに該当する2番目のレンジに該当する項目
                                                  "RangeRpm_2",                 //  Rpmに該当する3番目のレンジに該当する項目
                                                  "RangeRpm_3",                 //  Rpmに該当する4番目のレンジに該当する項目
                                                  "RangeRpm_4",                 //  Rpmに該当する5番目のレンジに該当する項目
                                                  "RangeRpm_5",                 //  Rpmに該当する6番目のレンジに該当する項目
                                                  "RangeRpm_6",                 //  Rpmに該当する7番目のレンジに該当する項目
                                                  "RangeRpm_7",                 //  Rpmに該当する8番目のレンジに該当する項目
                                                  "RangeRpm_8",                 //  Rpmに該当する9番目のレンジに該当する項目
                                                  "RangeRpm_9",                 //  Rpmに該当する10番目のレンジに該当する項目
                                                  "RangeRpm_10",                //  Rpmに該当する11番目のレンジに該当する項目
                                                  "RangeRpm_11",                //  Rpmに該当する12番目のレンジに該当する項目
                                                  "RangeRpm_12",                //  Rpmに該当する13番目のレンジに該当する項目
                                                  "RangeRpm_13",                //  Rpmに該当する14番目のレンジに該当する項目
                                                  "RangeRpm_14",                //  Rpmに該当する15番目のレンジに該当する項目
                                                  "RangeRpm_15" };              //  Rpmに該当する16番目のレンジに該当する項目
        /// <summary>
        /// Sixteen keys with suffix equal to index.
        /// </summary>
        public static readonly string[] estrRA30_108PulseWidthRangeKey =          // config file key
                                                { "RangePulseWidth_0",          //  PulseWidthに該当する1番目のレンジに該当する項目
                                                  "RangePulseWidth_1",          //  PulseWidthに該当する2番目のレンジに該当する項目
                                                  "RangePulseWidth_2",          //  PulseWidthに該当する3番目のレンジに該当する項目
                                                  "RangePulseWidth_3",          //  PulseWidthに該当する4番目のレンジに該当する項目
                                                  "RangePulseWidth_4",          //  PulseWidthに該当する5番目のレンジに該当する項目
                                                  "RangePulseWidth_5",          //  PulseWidthに該当する6番目のレンジに該当する項目
                                                  "RangePulseWidth_6",          //  PulseWidthに該当する7番目のレンジに該当する項目
                                                  "RangePulseWidth_7",          //  PulseWidthに該当する8番目のレンジに該当する項目
                                                  "RangePulseWidth_8",          //  PulseWidthに該当する9番目のレンジに該当する項目
                                                  "RangePulseWidth_9",          //  PulseWidthに該当する10番目のレンジに該当する項目
                                                  "RangePulseWidth_10",         //  PulseWidthに該当する11番目のレンジに該当する項目
                                                  "RangePulseWidth_11",         //  PulseWidthに該当する12番目のレンジに該当する項目
                                                  "RangePulseWidth_12",         //  PulseWidthに該当する13番目のレンジに該当する項目
                                                  "RangePulseWidth_13",         //  PulseWidthに該当する14番目のレンジに該当する項目
                                                  "RangePulseWidth_14",         //  PulseWidthに該当する15番目のレンジに該当する項目
                                                  "RangePulseWidth_15" };       //  PulseWidthに該当する16番目のレンジに該当する項目
        /// <summary>
        /// Duty has a single range, so index 0 is the only valid one.
        /// </summary>
        public static readonly string[] estrRA30_108DutyRangeKey =                // config file key
                                                { "RangeDuty_0"                 //  Dutyに該当する1番目のレンジに該当する項目
                                                };
        /// <summary>
        /// Three keys; the same count as estrRA30_108PowerFreqDeviationKey and
        /// estrRA30_108PowerFreqUnitKey further down.
        /// </summary>
        public static readonly string[] estrRA30_108PowerFreqRangeKey =           // config file key
                                                { "RangePowerFreq_0",           //  PowerFreqに該当する1番目のレンジに該当する項目
                                                  "RangePowerFreq_1",           //  PowerFreqに該当する2番目のレンジに該当する項目
                                                  "RangePowerFreq_2" };         //  PowerFreqに該当する3番目のレンジに該当する項目
        /// <summary>
        /// A single range, like duty and pulse count.
        /// </summary>
        public static readonly string[] estrRA30_108FreqDeviationRangeKey =       // config file key
                                                { "RangeFreqDeviation_0"        //  FreqDeviationに該当する1番目のレンジに該当する項目
                                                };
        /// <summary>
        /// Fifteen keys, 0 to 14, one fewer than the period, frequency, rpm and pulse-width lists.
        /// </summary>
        public static readonly string[] estrRA30_108PulseIntegRangeKey =          // config file key
                                                { "RangePulseInteg_0",          //  PulseIntegに該当する1番目のレンジに該当する項目
                                                  "RangePulseInteg_1",          //  PulseIntegに該当する2番目のレンジに該当する項目
                                                  "RangePulseInteg_2",          //  PulseIntegに該当する3番目のレンジに該当する項目
                                                  "RangePulseInteg_3",          //  PulseIntegに該当する4番目のレンジに該当する項目
                                                  "RangePulseInteg_4",          //  PulseIntegに該当する5番目のレンジに該当する項目
                                                  "RangePulseInteg_5",          //  PulseIntegに該当する6番目のレンジに該当する項目
                                                  "RangePulseInteg_6",          //  PulseIntegに該当する7番目のレンジに該当する項目
                                                  "RangePulseInteg_7",          //  PulseIntegに該当する8番目のレンジに該当する項目
                                                  "RangePulseInteg_8",          //  PulseIntegに該当する9番目のレンジに該当する項目
                                                  "RangePulseInteg_9",          //  PulseIntegに該当する10番目のレンジに該当する項目
                                                  "RangePulseInteg_10",         //  PulseIntegに該当する11番目のレンジに該当する項目
                                                  "RangePulseInteg_11",         //  PulseIntegに該当する12番目のレンジに該当する項目
                                                  "RangePulseInteg_12",         //  PulseIntegに該当する13番目のレンジに該当する項目
                                                  "RangePulseInteg_13",         //  PulseIntegに該当する14番目のレンジに該当する項目
                                                  "RangePulseInteg_14" };       //  PulseIntegに該当する15番目のレンジに該当する項目
        /// <summary>
        /// A single range, so index 0 is the only valid one.
        /// </summary>
        public static readonly string[] estrRA30_108PulseCountRangeKey =          // config file key
                                                { "RangePulseCount_0"           //  PulseCountに該当する1番目のレンジに該当する項目
                                                };
        /// <summary>
        /// Identical to estrRA30_108VoltRangeKey; each 108 physical key list repeats its display
        /// list, so both values are read under the same key names.
        /// </summary>
        public static readonly string[] estrRA30_108VoltRangePhysicalKey =        // config file key
                                                { "RangeVolt_0",
                                                  "RangeVolt_1",
                                                  "RangeVolt_2",
                                                  "RangeVolt_3",
                                                  "RangeVolt_4",
                                                  "RangeVolt_5",
                                                  "RangeVolt_6",
                                                  "RangeVolt_7",
                                                  "RangeVolt_8" };
        /// <summary>
        /// Identical to estrRA30_108PeriodRangeKey, sixteen entries.
        /// </summary>
        public static readonly string[] estrRA30_108PeriodRangePhysicalKey =      // config file key
                                                { "RangePeriod_0",
                                                  "RangePeriod_1",
                                                  "RangePeriod_2",
                                                  "RangePeriod_3",
                                                  "RangePeriod_4",
                                                  "RangePeriod_5",
                                                  "RangePeriod_6",
                                                  "RangePeriod_7",
                                                  "RangePeriod_8",
                                                  "RangePeriod_9",
                                                  "RangePeriod_10",
                                                  "RangePeriod_11",
                                                  "RangePeriod_12",
                                                  "RangePeriod_13",
                                                  "RangePeriod_14",
                                                  "RangePeriod_15" };
        /// <summary>
        /// Identical to estrRA30_108FreqRangeKey, sixteen entries.
        /// </summary>
        public static readonly string[] estrRA30_108FreqRangePhysicalKey =        // config file key
                                                { "RangeFreq_0",
                                                  "RangeFreq_1",
                                                  "RangeFreq_2",
                                                  "RangeFreq_3",
                                                  "RangeFreq_4",
                                                  "RangeFreq_5",
                                                  "RangeFreq_6",
                                                  "RangeFreq_7",
                                                  "RangeFreq_8",
                                                  "RangeFreq_9",
                                                  "RangeFreq_10",
                                                  "RangeFreq_11",
                                                  "RangeFreq_12",
                                                  "RangeFreq_13",
                                                  "RangeFreq_14",
                                                  "RangeFreq_15" };
        /// <summary>
        /// Identical to estrRA30_108RpmRangeKey, sixteen entries.
        /// </summary>
        public static readonly string[] estrRA30_108RpmRangePhysicalKey =         // config file key
                                                { "RangeRpm_0",
                                                  "RangeRpm_1",
                                                  "RangeRpm_2",
                                                  "RangeRpm_3",
                                                  "RangeRpm_4",
                                                  "RangeRpm_5",
                                                  "RangeRpm_6",
                                                  "RangeRpm_7",
                                                  "RangeRpm_8",
                                                  "RangeRpm_9",
                                                  "RangeRpm_10",
                                                  "RangeRpm_11",
                                                  "RangeRpm_12",
                                                  "RangeRpm_13",
                                                  "RangeRpm_14",
                                                  "RangeRpm_15" };
        /// <summary>
        /// Identical to estrRA30_108PulseWidthRangeKey, sixteen entries.
        /// </summary>
        public static readonly string[] estrRA30_108PulseWidthRangePhysicalKey =  // config file key
                                                { "RangePulseWidth_0",
                                                  "RangePulseWidth_1",
                                                  "RangePulseWidth_2",
                                                  "RangePulseWidth_3",
                                                  "RangePulseWidth_4",
                                                  "RangePulseWidth_5",
                                                  "RangePulseWidth_6",
                                                  "RangePulseWidth_7",
                                                  "RangePulseWidth_8",
                                                  "RangePulseWidth_9",
                                                  "RangePulseWidth_10",
                                                  "RangePulseWidth_11",
                                                  "RangePulseWidth_12",
                                                  "RangePulseWidth_13",
                                                  "RangePulseWidth_14",
                                                  "RangePulseWidth_15" };
        /// <summary>
        /// Identical to estrRA30_108DutyRangeKey, one entry.
        /// </summary>
        public static readonly string[] estrRA30_108DutyRangePhysicalKey =        // config file key
                                                { "RangeDuty_0"
                                                };
        /// <summary>
        /// Identical to estrRA30_108PowerFreqRangeKey, three entries.
        /// </summary>
        public static readonly string[] estrRA30_108PowerFreqRangePhysicalKey =   // config file key
                                                { "RangePowerFreq_0",
                                                  "RangePowerFreq_1",
                                                  "RangePowerFreq_2" };
        /// <summary>
        /// Identical to estrRA30_108FreqDeviationRangeKey, one entry.
        /// </summary>
        public static readonly string[] estrRA30_108FreqDeviationRangePhysicalKey =   // config file key
                                                { "RangeFreqDeviation_0"
                                                };
        /// <summary>
        /// Identical to estrRA30_108PulseIntegRangeKey, fifteen entries.
        /// </summary>
        public static readonly string[] estrRA30_108PulseIntegRangePhysicalKey =  // config file key
                                                { "RangePulseInteg_0",
                                                  "RangePulseInteg_1",
                                                  "RangePulseInteg_2",
                                                  "RangePulseInteg_3",
                                                  "RangePulseInteg_4",
                                                  "RangePulseInteg_5",
                                                  "RangePulseInteg_6",
                                                  "RangePulseInteg_7",
                                                  "RangePulseInteg_8",
                                                  "RangePulseInteg_9",
                                                  "RangePulseInteg_10",
                                                  "RangePulseInteg_11",
                                                  "RangePulseInteg_12",
                                                  "RangePulseInteg_13",
                                                  "RangePulseInteg_14" };
        /// <summary>
        /// Identical to estrRA30_108PulseCountRangeKey, one entry.
        /// </summary>
        public static readonly string[] estrRA30_108PulseCountRangePhysicalKey =  // config file key
                                                { "RangePulseCount_0"
                                                };
        /// <summary>
        /// Null until assigned. Each display full-scale array in this block is expected to match
        /// the length of its key list: 9 for volt; 16 for period, frequency, rpm and pulse width; 3
        /// for power frequency; 15 for pulse integration; 1 for duty, frequency deviation and pulse
        /// count.
        /// </summary>
        public static double[] dblRA30_108VoltRangeAry = null;                           // 各レンジのフルスケール値Volt
        /// <summary>
        /// Null until assigned; sixteen values once filled, one per period key.
        /// </summary>
        public static double[] dblRA30_108PeriodRangeAry = null;                         // 各レンジのフルスケール値Period
        /// <summary>
        /// Null until assigned; sixteen values once filled.
        /// </summary>
        public static double[] dblRA30_108FreqRangeAry = null;                           // 各レンジのフルスケール値Freq
        /// <summary>
        /// Null until assigned; sixteen values once filled.
        /// </summary>
        public static double[] dblRA30_108RpmRangeAry = null;                            // 各レンジのフルスケール値Rpm
        /// <summary>
        /// Null until assigned; sixteen values once filled.
        /// </summary>
        public static double[] dblRA30_108PulseWidthRangeAry = null;                     // 各レンジのフルスケール値PulseWidth
        /// <summary>
        /// Null until assigned; a single value once filled, since duty has one range.
        /// </summary>
        public static double[] dblRA30_108DutyRangeAry = null;                           // 各レンジのフルスケール値Duty
        /// <summary>
        /// Null until assigned; three values once filled.
        /// </summary>
        public static double[] dblRA30_108PowerFreqRangeAry = null;                      // 各レンジのフルスケール値PowerFreq
        /// <summary>
        /// Null until assigned; a single value once filled.
        /// </summary>
        public static double[] dblRA30_108FreqDeviationRangeAry = null;                  // 各レンジのフルスケール値FreqDeviation
        /// <summary>
        /// Null until assigned; fifteen values once filled, one per pulse-integration key.
        /// </summary>
        public static double[] dblRA30_108PulseIntegRangeAry = null;                     // 各レンジのフルスケール値PulseInteg
        /// <summary>
        /// Null until assigned; a single value once filled.
        /// </summary>
        public static double[] dblRA30_108PulseCountRangeAry = null;                     // 各レンジのフルスケール値PulseCount

        /// <summary>
        /// Physical counterparts of the display arrays above, one per measurement mode with the
        /// same lengths. All start null, so every one must be filled before it is indexed.
        /// </summary>
        public static double[] dblRA30_108VoltRangePhysicalAry = null;                   // 各レンジの物理値フルスケール値Volt
        /// <summary>
        /// Null until assigned; sixteen values once filled.
        /// </summary>
        public static double[] dblRA30_108PeriodRangePhysicalAry = null;                 // 各レンジの物理値フルスケール値Period
        /// <summary>
        /// Null until assigned; sixteen values once filled.
        /// </summary>
        public static double[] dblRA30_108FreqRangePhysicalAry = null;                   // 各レンジの物理値フルスケール値Freq
        /// <summary>
        /// Null until assigned; sixteen values once filled.
        /// </summary>
        public static double[] dblRA30_108RpmRangePhysicalAry = null;                    // 各レンジの物理値フルスケール値Rpm
        /// <summary>
        /// Null until assigned; sixteen values once filled.
        /// </summary>
        public static double[] dblRA30_108PulseWidthRangePhysicalAry = null;             // 各レンジの物理値フルスケール値PulseWidth
        /// <summary>
        /// Null until assigned; one value once filled.
        /// </summary>
        public static double[] dblRA30_108DutyRangePhysicalAry = null;                   // 各レンジの物理値フルスケール値Duty
        /// <summary>
        /// Null until assigned; three values once filled.
        /// </summary>
        public static double[] dblRA30_108PowerFreqRangePhysicalAry = null;              // 各レンジの物理値フルスケール値PowerFreq
        /// <summary>
        /// Null until assigned; one value once filled.
        /// </summary>
        public static double[] dblRA30_108FreqDeviationRangePhysicalAry = null;          // 各レンジの物理値フルスケール値FreqDeviation
        /// <summary>
        /// Null until assigned; fifteen values once filled.
        /// </summary>
        public static double[] dblRA30_108PulseIntegRangePhysicalAry = null;             // 各レンジの物理値フルスケール値PulseInteg
        /// <summary>
        /// Null until assigned; one value once filled.
        /// </summary>
        public static double[] dblRA30_108PulseCountRangePhysicalAry = null;             // 各レンジの物理値フルスケール値PulseCount
        /// <summary>
        /// Nine keys, UNIT0 to UNIT8, one for each of the nine volt range keys. So a range index
        /// also picks its own unit key, for example index 4 pairs "RangeVolt_4" with
        /// "RangeVolt_UNIT4".
        /// </summary>
        public static readonly string[] estrRA30_108VoltUnitKey =                 // 単位使用項目情報
                                                { "RangeVolt_UNIT0", 
                                                  "RangeVolt_UNIT1", 
                                                  "RangeVolt_UNIT2", 
                                                  "RangeVolt_UNIT3", 
                                                  "RangeVolt_UNIT4", 
                                                  "RangeVolt_UNIT5", 
                                                  "RangeVolt_UNIT6", 
                                                  "RangeVolt_UNIT7", 
                                                  "RangeVolt_UNIT8"                  // すべてのVoltレンジに対する単位に該当する項目
                                                }; 
        /// <summary>
        /// Sixteen unit keys, one per period range, with suffix equal to index.
        /// </summary>
        public static readonly string[] estrRA30_108PeriodUnitKey =               // 単位使用項目情報
                                                { "RangePeriod_UNIT0", 
                                                  "RangePeriod_UNIT1", 
                                                  "RangePeriod_UNIT2", 
                                                  "RangePeriod_UNIT3", 
                                                  "RangePeriod_UNIT4", 
                                                  "RangePeriod_UNIT5", 
                                                  "RangePeriod_UNIT6", 
                                                  "RangePeriod_UNIT7", 
                                                  "RangePeriod_UNIT8", 
                                                  "RangePeriod_UNIT9", 
                                                  "RangePeriod_UNIT10", 
                                                  "RangePeriod_UNIT11", 
                                                  "RangePeriod_UNIT12", 
                                                  "RangePeriod_UNIT13", 
                                                  "RangePeriod_UNIT14", 
                                                  "RangePeriod_UNIT15"               // すべてのPeriodレンジに対する単位に該当する項目
                                                }; 
        /// <summary>
        /// Sixteen unit keys, one per frequency range.
        /// </summary>
        public static readonly string[] estrRA30_108FreqUnitKey =                 // 単位使用項目情報
                                                { "RangeFreq_UNIT0", 
                                                  "RangeFreq_UNIT1", 
                                                  "RangeFreq_UNIT2", 
                                                  "RangeFreq_UNIT3", 
                                                  "RangeFreq_UNIT4", 
                                                  "RangeFreq_UNIT5", 
                                                  "RangeFreq_UNIT6", 
                                                  "RangeFreq_UNIT7", 
                                                  "RangeFreq_UNIT8", 
                                                  "RangeFreq_UNIT9", 
                                                  "RangeFreq_UNIT10", 
                                                  "RangeFreq_UNIT11", 
                                                  "RangeFreq_UNIT12", 
                                                  "RangeFreq_UNIT13", 
                                                  "RangeFreq_UNIT14", 
                                                  "RangeFreq_UNIT15"                 // すべてのFreqレンジに対する単位に該当する項目
                                                }; 
        /// <summary>
        /// Sixteen unit keys, one per rpm range.
        /// </summary>
        public static readonly string[] estrRA30_108RpmUnitKey =                  // 単位使用項目情報
                                                { "RangeRpm_UNIT0", 
                                                  "RangeRpm_UNIT1", 
                                                  "RangeRpm_UNIT2", 
                                                  "RangeRpm_UNIT3", 
                                                  "RangeRpm_UNIT4", 
                                                  "RangeRpm_UNIT5", 
                                                  "RangeRpm_UNIT6", 
                                                  "RangeRpm_UNIT7", 
                                                  "RangeRpm_UNIT8", 
                                                  "RangeRpm_UNIT9", 
                                                  "RangeRpm_UNIT10", 
                                                  "RangeRpm_UNIT11", 
                                                  "RangeRpm_UNIT12", 
                                                  "RangeRpm_UNIT13", 
                                                  "RangeRpm_UNIT14", 
                                                  "RangeRpm_UNIT15"                  // すべてのRpmレンジに対する単位に該当する項目
                                                }; 
        /// <summary>
        /// Sixteen unit keys, one per pulse-width range.
        /// </summary>
        public static readonly string[] estrRA30_108PulseWidthUnitKey =           // 単位使用項目情報
                                                { "RangePulseWidth_UNIT0", 
                                                  "RangePulseWidth_UNIT1", 
                                                  "RangePulseWidth_UNIT2", 
                                                  "RangePulseWidth_UNIT3", 
                                                  "RangePulseWidth_UNIT4", 
                                                  "RangePulseWidth_UNIT5", 
                                                  "RangePulseWidth_UNIT6", 
                                                  "RangePulseWidth_UNIT7", 
                                                  "RangePulseWidth_UNIT8", 
                                                  "RangePulseWidth_UNIT9", 
                                                  "RangePulseWidth_UNIT10", 
                                                  "RangePulseWidth_UNIT11", 
                                                  "RangePulseWidth_UNIT12", 
                                                  "RangePulseWidth_UNIT13", 
                                                  "RangePulseWidth_UNIT14", 
                                                  "RangePulseWidth_UNIT15"            // すべてのPulseWidthレンジに対する単位に該当する項目
                                                }; 
        /// <summary>
        /// A single unit key to match the single duty range.
        /// </summary>
        public static readonly string[] estrRA30_108DutyUnitKey =                 // 単位使用項目情報
                                                { "RangeDuty_UNIT0"             //  すべてのDutyレンジに対する単位に該当する項目
                                                }; 
        /// <summary>
        /// Three unit keys, one per power-frequency range, with suffix equal to index.
        /// </summary>
        public static readonly string[] estrRA30_108PowerFreqUnitKey =            // 単位使用項目情報
                                                { "RangePowerFreq_UNIT0", 
                                                  "RangePowerFreq_UNIT1", 
                                                  "RangePowerFreq_UNIT2" };         //  すべてのPowerFreqレンジに対する単位に該当する項目
        /// <summary>
        /// A single unit key to match the single frequency-deviation range.
        /// </summary>
        public static readonly string[] estrRA30_108FreqDeviationUnitKey =        // 単位使用項目情報
                                                { "RangeFreqDeviation_UNIT0"    //  すべてのFreqDeviationレンジに対する単位に該当する項目
                                                }; 
        /// <summary>
        /// Fifteen unit keys, UNIT0 to UNIT14, matching the fifteen pulse-integration range keys.
        /// </summary>
        public static readonly string[] estrRA30_108PulseIntegUnitKey =           // 単位使用項目情報
                                                { "RangePulseInteg_UNIT0", 
                                                  "RangePulseInteg_UNIT1", 
                                                  "RangePulseInteg_UNIT2", 
                                                  "RangePulseInteg_UNIT3", 
                                                  "RangePulseInteg_UNIT4", 
                                                  "RangePulseInteg_UNIT5", 
                                                  "RangePulseInteg_UNIT6", 
                                                  "RangePulseInteg_UNIT7", 
                                                  "RangePulseInteg_UNIT8", 
                                                  "RangePulseInteg_UNIT9", 
                                                  "RangePulseInteg_UNIT10", 
                                                  "RangePulseInteg_UNIT11", 
                                                  "RangePulseInteg_UNIT12", 
                                                  "RangePulseInteg_UNIT13", 
                                                  "RangePulseInteg_UNIT14" };        //  すべてのPulseIntegレンジに対する単位に該当する項目
        /// <summary>
        /// A single unit key to match the single pulse-count range.
        /// </summary>
        public static readonly string[] estrRA30_108PulseCountUnitKey =           // 単位使用項目情報
                                                { "RangePulseCount_UNIT0"       //  すべてのPulseCountレンジに対する単位に該当する項目
                                                }; 
        /// <summary>
        /// Null until assigned; nine strings once filled, lined up with estrRA30_108VoltUnitKey.
        /// </summary>
        public static string[] strRA30_108VoltUnitAry = null;                            // 単位使用情報Volt
        /// <summary>
        /// Null until assigned; sixteen strings once filled.
        /// </summary>
        public static string[] strRA30_108PeriodUnitAry = null;                          // 単位使用情報Period
        /// <summary>
        /// Null until assigned; sixteen strings once filled.
        /// </summary>
        public static string[] strRA30_108FreqUnitAry = null;                            // 単位使用情報Freq
        /// <summary>
        /// Null until assigned; sixteen strings once filled.
        /// </summary>
        public static string[] strRA30_108RpmUnitAry = null;                             // 単位使用情報Rpm
        /// <summary>
        /// Null until assigned; sixteen strings once filled.
        /// </summary>
        public static string[] strRA30_108PulseWidthUnitAry = null;                      // 単位使用情報PulseWidth
        /// <summary>
        /// Null until assigned; one string once filled.
        /// </summary>
        public static string[] strRA30_108DutyUnitAry = null;                            // 単位使用情報Duty
        /// <summary>
        /// Null until assigned; three strings once filled.
        /// </summary>
        public static string[] strRA30_108PowerFreqUnitAry = null;                       // 単位使用情報PowerFreq
        /// <summary>
        /// Null until assigned; one string once filled.
        /// </summary>
        public static string[] strRA30_108FreqDeviationUnitAry = null;                   // 単位使用情報FreqDeviation
        /// <summary>
        /// Null until assigned; fifteen strings once filled.
        /// </summary>
        public static string[] strRA30_108PulseIntegUnitAry = null;                      // 単位使用情報PulseInteg
        /// <summary>
        /// Null until assigned; one string once filled.
        /// </summary>
        public static string[] strRA30_108PulseCountUnitAry = null;                      // 単位使用情報PulseCount
        /// <summary>
        /// Ten mode names, one for each of the ten range-key families above. Here "Pulse count"
        /// sits at index 8 and "Pulse integ." at index 9, while the key lists are declared pulse
        /// integration before pulse count, so declaration order is not the mode index.
        /// </summary>
        public static readonly string[] estrRA30_108MeasModeInfo =                       // 計測モード情報
                                                { "Voltage", 
                                                  "Period", 
                                                  "Frequency", 
                                                  "Rotation speed", 
                                                  "Pulse width", 
                                                  "Duty cycle", 
                                                  "Power freq.", 
                                                  "Freq. deviation", 
                                                  "Pulse count", 
                                                  "Pulse integ." 
                                                };
        /// <summary>
        /// The same three-entry coupling list as the 101 unit, with GND at index 0.
        /// </summary>
        public static readonly string[] estrRA30_108InputCouplingInfo =                  // 入力結合情報
                                                { "GND", 
                                                  "DC", 
                                                  "AC" 
                                                };
        /// <summary>
        /// Four entries starting at 300Hz. Index 1 is "300Hz" here but "3Hz" in the 101 list, so
        /// the same filter index means different cutoffs.
        /// </summary>
        public static readonly string[] estrRA30_108LowPassFilterInfo =         // ローパスフィルタ情報
                                                { "OFF", 
                                                  "300Hz",  
                                                  "3kHz",  
                                                  "30kHz"
                                                };
        /// <summary>
        /// OFF/ON pair, with OFF at index 0.
        /// </summary>
        public static readonly string[] estrRA30_108SmoothingInfo =            // スムージング情報
                                                { "OFF", 
                                                  "ON"
                                                };
        /// <summary>
        /// OFF/ON pair, with OFF at index 0.
        /// </summary>
        public static readonly string[] estrRA30_108PulseAveInfo =             // パルス平均情報
                                                { "OFF", 
                                                  "ON"
                                                };
        /// <summary>
        /// Two polarities, with "Positive" at index 0; the duty, pulse-count and pulse-integration
        /// polarity lists below hold the same two strings in the same order.
        /// </summary>
        public static readonly string[] estrRA30_108PulsePolarityInfo =        // パルス極性情報
                                                { "Positive", 
                                                  "Negative"
                                                };
        /// <summary>
        /// The same two entries, in the same order, as estrRA30_108PulsePolarityInfo.
        /// </summary>
        public static readonly string[] estrRA30_108DutyPolarityInfo =         // 比率極性情報
                                                { "Positive", 
                                                  "Negative"
                                                };
        /// <summary>
        /// The same Positive/Negative pair.
        /// </summary>
        public static readonly string[] estrRA30_108PulseCountPolarityInfo =   // Cuntパルス極性情報
                                                { "Positive", 
                                                  "Negative"
                                                };
        /// <summary>
        /// Nine gate times, from "200ms" at index 0 to "60s" at index 8, in increasing order.
        /// </summary>
        public static readonly string[] estrRA30_108GateTimeInfo =      // ゲートタイム情報
                                                { "200ms", 
                                                  "500ms", 
                                                  "1s", 
                                                  "2s", 
                                                  "5s", 
                                                  "10s", 
                                                  "20s", 
                                                  "30s", 
                                                  "60s"
                                                };
        /// <summary>
        /// The same Positive/Negative pair.
        /// </summary>
        public static readonly string[] estrRA30_108PulseIntegPolarityInfo =   // Integパルス極性情報
                                                { "Positive", 
                                                  "Negative"
                                                };
        /// <summary>
        /// Four restart settings. "Start&amp;Over" at index 3 names the two options at indices 1
        /// and 2 together.
        /// </summary>
        public static readonly string[] estrRA30_108PulseCountRestartPolarityInfo =// PulseCountリスタート極性情報
                                                { "OFF", 
                                                  "Start", 
                                                  "Over", 
                                                  "Start&Over"
                                                };
        /// <summary>
        /// Three keys, the same count as the three power-frequency range keys, so one index can
        /// address the range, its unit key and its deviation label.
        /// </summary>
        public static readonly string[] estrRA30_108PowerFreqDeviationKey =       // config file key
                                                { "RangePowerFreqDeviation_0",  //  パワー周波数偏差に該当する1番目のレンジに該当する項目
                                                  "RangePowerFreqDeviation_1",  //  パワー周波数偏差に該当する2番目のレンジに該当する項目
                                                  "RangePowerFreqDeviation_2" };//  パワー周波数偏差に該当する3番目のレンジに該当する項目
        /// <summary>
        /// Four label keys, even though duty has only one range key, so these do not line up one to
        /// one with the duty range index.
        /// </summary>
        public static readonly string[] estrRA30_108DutyLabelKey =                // config file key
                                                { "RangeDutyLabel_0",           //  Duty1サイクルに該当する1番目のレンジに該当する項目
                                                  "RangeDutyLabel_1",           //  Duty1サイクルに該当する2番目のレンジに該当する項目
                                                  "RangeDutyLabel_2",           //  Duty1サイクルに該当する3番目のレンジに該当する項目
                                                  "RangeDutyLabel_3" };         //  Duty1サイクルに該当する4番目のレンジに該当する項目
        /// <summary>
        /// A single key, matching the single frequency-deviation range.
        /// </summary>
        public static readonly string[] estrRA30_108FreqDeviationLabelKey =       // config file key
                                                { "RangeFreqDeviationLabel_0"   //  周波数偏差に該当する1番目のレンジに該当する項目
                                                };
        /// <summary>
        /// Null until assigned; three strings once filled, lined up with
        /// estrRA30_108PowerFreqDeviationKey.
        /// </summary>
        public static string[] strRA30_108PowerFreqDeviationAry = null;                  // パワー周波数偏差見出し情報
        /// <summary>
        /// Null until assigned; four strings once filled, one per estrRA30_108DutyLabelKey entry.
        /// </summary>
        public static string[] strRA30_108DutyLabelAry = null;                           // Duty1サイクル見出し情報
        /// <summary>
        /// Null until assigned; one string once filled.
        /// </summary>
        public static string[] strRA30_108FreqDeviationLabelAry = null;                  // 周波数偏差見出し情報
        // ra3100 109
        public static readonly string[] estrRA30_109AcclRangeKey =                // config file key
                                                { "RangeACCL_0",                //  ACCLに該当する1番目のレンジに該当する項目
                                                  "RangeACCL_1",                //  ACCLに該当する2番目のレンジに該当する項目
                                                  "RangeACCL_2",                //  ACCLに該当する3番目のレンジに該当する項目
                                                  "RangeACCL_3",                //  ACCLに該当する4番目のレンジに該当する項目
                                                  "RangeACCL_4",                //  ACCLに該当する5番目のレンジに該当する項目
                                                  "RangeACCL_5",                //  ACCLに該当する6番目のレンジに該当する項目
                                                  "RangeACCL_6",                //  ACCLに該当する7番目のレンジに該当する項目
                                                  "RangeACCL_7",                //  ACCLに該当する8番目のレンジに該当する項目
                                                  "RangeACCL_8",                //  ACCLに該当する9番目のレンジに該当する項目
                                                  "RangeACCL_9",                //  ACCLに該当する10番目のレンジに該当する項目
                                                  "RangeACCL_10",               //  ACCLに該当する11番目のレンジに該当する項目
                                                  "RangeACCL_11",               //  ACCLに該当する12番目のレンジに該当する項目
                                                  "RangeACCL_12",               //  ACCLに該当する13番目のレンジに該当する項目
                                                  "RangeACCL_13",               //  ACCLに該当する14番目のレンジに該当する項目
                                                  "RangeACCL_14",               //  ACCLに該当する15番目のレンジに該当する項目
                                                  "RangeACCL_15",               //  ACCLに該当する16番目のレンジに該当する項目
                                                  "RangeACCL_16",               //  ACCLに該当する17番目のレンジに該当する項目
                                                  "RangeACCL_17",               //  ACCLに該当する18番目のレンジに該当する項目
                                                  "RangeACCL_18",               //  ACCLに該当する19番目のレンジに該当する項目
                                                  "RangeACCL_19" };             //  ACCLに該当する20番目のレンジに該当する項目
        /// <summary>
        /// Twenty keys, 0 to 19, with suffix equal to index, the same layout as the ACCL list
        /// above.
        /// </summary>
        public static readonly string[] estrRA30_109VeloRangeKey =                // config file key
                                                { "RangeVELO_0",                //  VELOに該当する1番目のレンジに該当する項目
                                                  "RangeVELO_1",                //  VELOに該当する2番目のレンジに該当する項目
                                                  "RangeVELO_2",                //  VELOに該当する3番目のレンジに該当する項目
                                                  "RangeVELO_3",                //  VELOに該当する4番目のレンジに該当する項目
                                                  "RangeVELO_4",                //  VELOに該当する5番目のレンジに該当する項目
                                                  "RangeVELO_5",                //  VELOに該当する6番目のレンジに該当する項目
                                                  "RangeVELO_6",                //  VELOに該当する7番目のレンジに該当する項目
                                                  "RangeVELO_7",                //  VELOに該当する8番目のレンジに該当する項目
                                                  "RangeVELO_8",                //  VELOに該当する9番目のレンジに該当する項目
                                                  "RangeVELO_9",                //  VELOに該当する10番目のレンジに該当する項目
                                                  "RangeVELO_10",               //  VELOに該当する11番目のレンジに該当する項目
                                                  "RangeVELO_11",               //  VELOに該当する12番目のレンジに該当する項目
                                                  "RangeVELO_12",               //  VELOに該当する13番目のレンジに該当する項目
                                                  "RangeVELO_13",               //  VELOに該当する14番目のレンジに該当する項目
                                                  "RangeVELO_14",               //  VELOに該当する15番目のレンジに該当する項目
                                                  "RangeVELO_15",               //  VELOに該当する16番目のレンジに該当する項目
                                                  "RangeVELO_16",               //  VELOに該当する17番目のレンジに該当する項目
                                                  "RangeVELO_17",               //  VELOに該当する18番目のレンジに該当する項目
                                                  "RangeVELO_18",               //  VELOに該当する19番目のレンジに該当する項目
                                                  "RangeVELO_19" };             //  VELOに該当する20番目のレンジに該当する項目
        /// <summary>
        /// Twenty keys with suffix equal to index. ACCL, VELO and DISP each have twenty, so one
        /// range index is valid in all three modes.
        /// </summary>
        public static readonly string[] estrRA30_109DispRangeKey =                // config file key
                                                { "RangeDISP_0",                //  DISPに該当する1番目のレンジに該当する項目
                                                  "RangeDISP_1",                //  DISPに該当する2番目のレンジに該当する項目
                                                  "RangeDISP_2",                //  DISPに該当する3番目のレンジに該当する項目
                                                  "RangeDISP_3",                //  DISPに該当する4番目のレンジに該当する項目
                                                  "RangeDISP_4",                //  DISPに該当する5番目のレンジに該当する項目
                                                  "RangeDISP_5",                //  DISPに該当する6番目のレンジに該当する項目
                                                  "RangeDISP_6",                //  DISPに該当する7番目のレンジに該当する項目
                                                  "RangeDISP_7",                //  DISPに該当する8番目のレンジに該当する項目
                                                  "RangeDISP_8",                //  DISPに該当する9番目のレンジに該当する項目
                                                  "RangeDISP_9",                //  DISPに該当する10番目のレンジに該当する項目
                                                  "RangeDISP_10",               //  DISPに該当する11番目のレンジに該当する項目
                                                  "RangeDISP_11",               //  DISPに該当する12番目のレンジに該当する項目
                                                  "RangeDISP_12",               //  DISPに該当する13番目のレンジに該当する項目
                                                  "RangeDISP_13",               //  DISPに該当する14番目のレンジに該当する項目
                                                  "RangeDISP_14",               //  DISPに該当する15番目のレンジに該当する項目
                                                  "RangeDISP_15",               //  DISPに該当する16番目のレンジに該当する項目
                                                  "RangeDISP_16",               //  DISPに該当する17番目のレンジに該当する項目
                                                  "RangeDISP_17",               //  DISPに該当する18番目のレンジに該当する項目
                                                  "RangeDISP_18",               //  DISPに該当する19番目のレンジに該当する項目
                                                  "RangeDISP_19" };             //  DISPに該当する20番目のレンジに該当する項目
        /// <summary>
        /// Identical to estrRA30_109AcclRangeKey, so display and physical ACCL values are read
        /// under the same twenty key names.
        /// </summary>
        public static readonly string[] estrRA30_109AcclRangePhysicalKey =        // config file key
                                                { "RangeACCL_0",                //  ACCLに該当する1番目のレンジに該当する項目
                                                  "RangeACCL_1",                //  ACCLに該当する2番目のレンジに該当する項目
                                                  "RangeACCL_2",                //  ACCLに該当する3番目のレンジに該当する項目
                                                  "RangeACCL_3",                //  ACCLに該当する4番目のレンジに該当する項目
                                                  "RangeACCL_4",                //  ACCLに該当する5番目のレンジに該当する項目
                                                  "RangeACCL_5",                //  ACCLに該当する6番目のレンジに該当する項目
                                                  "RangeACCL_6",                //  ACCLに該当する7番目のレンジに該当する項目
                                                  "RangeACCL_7",                //  ACCLに該当する8番目のレンジに該当する項目
                                                  "RangeACCL_8",                //  ACCLに該当する9番目のレンジに該当する項目
                                                  "RangeACCL_9",                //  ACCLに該当する10番目のレンジに該当する項目
                                                  "RangeACCL_10",               //  ACCLに該当する11番目のレンジに該当する項目
                                                  "RangeACCL_11",               //  ACCLに該当する12番目のレンジに該当する項目
                                                  "RangeACCL_12",               //  ACCLに該当する13番目のレンジに該当する項目
                                                  "RangeACCL_13",               //  ACCLに該当する14番目のレンジに該当する項目
                                                  "RangeACCL_14",               //  ACCLに該当する15番目のレンジに該当する項目
                                                  "RangeACCL_15",               //  ACCLに該当する16番目のレンジに該当する項目
                                                  "RangeACCL_16",               //  ACCLに該当する17番目のレンジに該当する項目
                                                  "RangeACCL_17",               //  ACCLに該当する18番目のレンジに該当する項目
                                                  "RangeACCL_18",               //  ACCLに該当する19番目のレンジに該当する項目
                                                  "RangeACCL_19" };             //  ACCLに該当する20番目のレンジに該当する項目
        /// <summary>
        /// Identical to estrRA30_109VeloRangeKey.
        /// </summary>
        public static readonly string[] estrRA30_109VeloRangePhysicalKey =        // config file key
                                                { "RangeVELO_0",                //  VELOに該当する1番目のレンジに該当する項目
                                                  "RangeVELO_1",                //  VELOに該当する2番目のレンジに該当する項目
                                                  "RangeVELO_2",                //  VELOに該当する3番目のレンジに該当する項目
                                                  "RangeVELO_3",                //  VELOに該当する4番目のレンジに該当する項目
                                                  "RangeVELO_4",                //  VELOに該当する5番目のレンジに該当する項目
                                                  "RangeVELO_5",                //  VELOに該当する6番目のレンジに該当する項目
                                                  "RangeVELO_6",                //  VELOに該当する7番目のレンジに該当する項目
                                                  "RangeVELO_7",                //  VELOに該当する8番目のレンジに該当する項目
                                                  "RangeVELO_8",                //  VELOに該当する9番目のレンジに該当する項目
                                                  "RangeVELO_9",                //  VELOに該当する10番目のレンジに該当する項目
                                                  "RangeVELO_10",               //  VELOに該当する11番目のレンジに該当する項目
                                                  "RangeVELO_11",               //  VELOに該当する12番目のレンジに該当する項目
                                                  "RangeVELO_12",               //  VELOに該当する13番目のレンジに該当する項目
                                                  "RangeVELO_13",               //  VELOに該当する14番目のレンジに該当する項目
                                                  "RangeVELO_14",               //  VELOに該当する15番目のレンジに該当する項目
                                                  "RangeVELO_15",               //  VELOに該当する16番目のレンジに該当する項目
                                                  "RangeVELO_16",               //  VELOに該当する17番目のレンジに該当する項目
                                                  "RangeVELO_17",               //  VELOに該当する18番目のレンジに該当する項目
                                                  "RangeVELO_18",               //  VELOに該当する19番目のレンジに該当する項目
                                                  "RangeVELO_19" };             //  VELOに該当する20番目のレンジに該当する項目
        /// <summary>
        /// Identical to estrRA30_109DispRangeKey.
        /// </summary>
        public static readonly string[] estrRA30_109DispRangePhysicalKey =        // config file key
                                                { "RangeDISP_0",                //  DISPに該当する1番目のレンジに該当する項目
                                                  "RangeDISP_1",                //  DISPに該当する2番目のレンジに該当する項目
                                                  "RangeDISP_2",                //  DISPに該当する3番目のレンジに該当する項目
                                                  "RangeDISP_3",                //  DISPに該当する4番目のレンジに該当する項目
                                                  "RangeDISP_4",                //  DISPに該当する5番目のレンジに該当する項目
                                                  "RangeDISP_5",                //  DISPに該当する6番目のレンジに該当する項目
                                                  "RangeDISP_6",                //  DISPに該当する7番目のレンジに該当する項目
                                                  "RangeDISP_7",                //  DISPに該当する8番目のレンジに該当する項目
                                                  "RangeDISP_8",                //  DISPに該当する9番目のレンジに該当する項目
                                                  "RangeDISP_9",                //  DISPに該当する10番目のレンジに該当する項目
                                                  "RangeDISP_10",               //  DISPに該当する11番目のレンジに該当する項目
                                                  "RangeDISP_11",               //  DISPに該当する12番目のレンジに該当する項目
                                                  "RangeDISP_12",               //  DISPに該当する13番目のレンジに該当する項目
                                                  "RangeDISP_13",               //  DISPに該当する14番目のレンジに該当する項目
                                                  "RangeDISP_14",               //  DISPに該当する15番目のレンジに該当する項目
                                                  "RangeDISP_15",               //  DISPに該当する16番目のレンジに該当する項目
                                                  "RangeDISP_16",               //  DISPに該当する17番目のレンジに該当する項目
                                                  "RangeDISP_17",               //  DISPに該当する18番目のレンジに該当する項目
                                                  "RangeDISP_18",               //  DISPに該当する19番目のレンジに該当する項目
                                                  "RangeDISP_19" };             //  DISPに該当する20番目のレンジに該当する項目
        /// <summary>
        /// Null until assigned; twenty values once filled, one per ACCL key.
        /// </summary>
        public static double[] dblRA30_109AcclRangeAry = null;                           // 各レンジのフルスケール値ACCL
        /// <summary>
        /// Null until assigned; twenty values once filled.
        /// </summary>
        public static double[] dblRA30_109VeloRangeAry = null;                           // 各レンジのフルスケール値VELO
        /// <summary>
        /// Null until assigned; twenty values once filled.
        /// </summary>
        public static double[] dblRA30_109DispRangeAry = null;                           // 各レンジのフルスケール値DISP
        /// <summary>
        /// Physical counterpart of dblRA30_109AcclRangeAry, null until assigned.
        /// </summary>
        public static double[] dblRA30_109AcclRangePhysicalAry = null;                   // 各レンジの物理値フルスケール値ACCL
        /// <summary>
        /// Physical counterpart of dblRA30_109VeloRangeAry, null until assigned.
        /// </summary>
        public static double[] dblRA30_109VeloRangePhysicalAry = null;                   // 各レンジの物理値フルスケール値VELO
        /// <summary>
        /// Physical counterpart of dblRA30_109DispRangeAry, null until assigned.
        /// </summary>
        public static double[] dblRA30_109DispRangePhysicalAry = null;                   // 各レンジの物理値フルスケール値DISP
        /// <summary>
        /// Twenty unit keys, UNIT0 to UNIT19, one per ACCL range rather than one shared key, so
        /// range index n pairs "RangeACCL_n" with "RangeACCL_UNITn".
        /// </summary>
        public static readonly string[] estrRA30_109AcclUnitRangeKey =            // 単位使用項目情報
                                                { "RangeACCL_UNIT0",                // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT1",                // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT2",                // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT3",                // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT4",                // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT5",                // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT6",                // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT7",                // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT8",                // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT9",                // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT10",               // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT11",               // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT12",               // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT13",               // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT14",               // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT15",               // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT16",               // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT17",               // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT18",               // すべてのACCLレンジに対する単位に該当する項目
                                                  "RangeACCL_UNIT19"                // すべてのACCLレンジに対する単位に該当する項目
                                                };
        /// <summary>
        /// Twenty unit keys, one per VELO range, with suffix equal to index.
        /// </summary>
        public static readonly string[] estrRA30_109VeloUnitRangeKey =            // 単位使用項目情報
                                                { "RangeVELO_UNIT0",                // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT1",                // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT2",                // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT3",                // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT4",                // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT5",                // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT6",                // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT7",                // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT8",                // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT9",                // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT10",               // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT11",               // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT12",               // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT13",               // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT14",               // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT15",               // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT16",               // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT17",               // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT18",               // すべてのVELOレンジに対する単位に該当する項目
                                                  "RangeVELO_UNIT19"                // すべてのVELOレンジに対する単位に該当する項目
                                                }; 
        /// <summary>
        /// Twenty unit keys, one per DISP range, with suffix equal to index.
        /// </summary>
        public static readonly string[] estrRA30_109DispUnitRangeKey =            // 単位使用項目情報
                                                { "RangeDISP_UNIT0",                // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT1",                // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT2",                // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT3",                // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT4",                // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT5",                // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT6",                // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT7",                // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT8",                // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT9",                // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT10",               // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT11",               // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT12",               // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT13",               // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT14",               // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT15",               // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT16",               // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT17",               // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT18",               // すべてのDISPレンジに対する単位に該当する項目
                                                  "RangeDISP_UNIT19"                // すべてのDISPレンジに対する単位に該当する項目
                                                };
        /// <summary>
        /// Null until assigned; twenty strings once filled.
        /// </summary>
        public static string[] strRA30_109AcclUnitAry = null;                            // 単位使用情報ACCL
        /// <summary>
        /// Null until assigned; twenty strings once filled.
        /// </summary>
        public static string[] strRA30_109VeloUnitAry = null;                            // 単位使用情報VELO
        /// <summary>
        /// Null until assigned; twenty strings once filled.
        /// </summary>
        public static string[] strRA30_109DispUnitAry = null;                            // 単位使用情報DISP
        /// <summary>
        /// The same three-entry coupling list as the 101 unit.
        /// </summary>
        public static readonly string[] estrRA30_109InputCouplingInfo =        // 入力結合情報
                                                { "GND", 
                                                  "DC", 
                                                  "AC"
                                                };
        /// <summary>
        /// Five entries; the steps are 20Hz to 20kHz, unlike the 3Hz-based steps of the 101 list at
        /// the same indices.
        /// </summary>
        public static readonly string[] estrRA30_109LowPassFilterInfo =        // ローパスフィルタ情報
                                                { "OFF", 
                                                  "20Hz",
                                                  "200Hz",  
                                                  "2kHz",  
                                                  "20kHz"   
                                                };
        /// <summary>
        /// The same OFF/ON pair as estrRA30_101AntiAliasingFilterInfo.
        /// </summary>
        public static readonly string[] estrRA30_109AntiAliasingFilterInfo =   // アンチエイリアスフィルタ情報
                                                { "OFF", 
                                                  "ON"
                                                };
        /// <summary>
        /// The same OFF/ON pair as the other units.
        /// </summary>
        public static readonly string[] estrRA30_109WaveInversionInfo =        // 波形反転情報
                                                { "OFF",
                                                  "ON"
                                                };
        /// <summary>
        /// Three modes in the same order in which the ACCL, VELO and DISP key, full-scale and unit
        /// lists are declared.
        /// </summary>
        public static readonly string[] estrRA30_109MeasModeInfo =        // 計測モード情報
                                                { "ACCL",
                                                  "VELO",
                                                  "DISP"
                                                };
        /// <summary>
        /// Two sensor kinds. Index 0 "Preamp" and index 1 "ChargeConv" line up with the two
        /// sensitivity units in the next list.
        /// </summary>
        public static readonly string[] estrRA30_109SenserInfo =         // センサ情報
                                                { "Preamp",
                                                  "ChargeConv"
                                                };
        /// <summary>
        /// Two sensitivity units in the same order as estrRA30_109SenserInfo: mV for index 0 and pC
        /// for index 1.
        /// </summary>
        public static readonly string[] estrRA30_109SenserSensitivityUnitInfo =  // センサ感度単位情報
                                                { "mV/(m/s²)",
                                                  "pC/(m/s²)"
                                                };
        /// <summary>
        /// Three labels matched by position with edblRA30_109ChargeConvGainValInfo below.
        /// </summary>
        public static readonly string[] estrRA30_109ChargeConvGainInfo =   // チャージコンバータゲイン情報
                                                { "0.1mV/pC",
                                                  "1mV/pC",
                                                  "10mV/pC"
                                                };
        /// <summary>
        /// Numeric gains in the same order as their labels, so one index gives both. For example,
        /// index 2 gives "10mV/pC" and 10, and index 0 gives "0.1mV/pC" and 0.1. The values climb
        /// by a factor of 10 from one index to the next.
        /// </summary>
        public static readonly double[] edblRA30_109ChargeConvGainValInfo =   // チャージコンバータゲイン値情報
                                                { 0.1,
                                                  1d,
                                                  10d
                                                };
        /// <summary>
        /// Five calculation modes, with "OFF" at index 0 and the three RMS speeds at indices 2 to
        /// 4.
        /// </summary>
        public static readonly string[] estrRA30_109CalcModeInfo =             // 演算情報
                                                { "OFF",
                                                  "Envelope",
                                                  "RMS(SLOW)",
                                                  "RMS(MID)",
                                                  "RMS(FAST)"
                                                };
        // ra3100 112
        public static readonly string[] estrRA30_112ResponseSpeedInfo =   // 応答速度情報
                                                { "HIGH",
                                                  "NORMAL",
                                                  "LOW"
                                                };
        /// <summary>
        /// Two entries, with "HIGH" at index 0.
        /// </summary>
        public static readonly string[] estrRA30_112SamplingLimitInfo =      // サンプリング限界値情報
                                                { "HIGH",
                                                  "LOW"
                                                };
        /// <summary>
        /// Two sources, internal at index 0; estrRA30_112OSCExtInfo below holds two terminal names
        /// for the same setting.
        /// </summary>
        public static readonly string[] estrRA30_112OSCInfo =   // OSC情報
                                                { "INT",
                                                  "EXT"
                                                };
        /// <summary>
        /// Three entries, with "OFF" at index 0.
        /// </summary>
        public static readonly string[] estrRA30_112TRIGInfo =   // TRIG情報
                                                { "OFF",
                                                  "START",
                                                  "MEMORY"
                                                };
        /// <summary>
        /// Two terminal names for the OSC signal, in the same count as estrRA30_112OSCInfo.
        /// </summary>
        public static readonly string[] estrRA30_112OSCExtInfo =    // OSC外部端子情報
                                                { "OSC", 
                                                  "EXT.2"
                                                };
        /// <summary>
        /// Two terminal names for the TRIG signal.
        /// </summary>
        public static readonly string[] estrRA30_112TRIGExtInfo =   // TRIG外部端子情報
                                                { "TRIG", 
                                                  "EXT.1"
                                                };
        // ra3100 113
        public static readonly string[] estrRA30_113RangeKey =                    // config file key
                                                { "Range500V_Val",              //  +-500Vレンジに該当する項目
                                                  "Range200V_Val",              //  +-200Vレンジに該当する項目
                                                  "Range100V_Val",              //  +-100Vレンジに該当する項目
                                                  "Range50V_Val",               //  +-50Vレンジに該当する項目
                                                  "Range20V_Val",               //  +-20Vレンジに該当する項目
                                                  "Range10V_Val",               //  +-10Vレンジに該当する項目
                                                  "Range5V_Val",                //  +-5Vレンジに該当する項目
                                                  "Range2V_Val" };              //  +-2Vレンジに該当する項目
        /// <summary>
        /// Eight labels in the same order as the eight estrRA30_113RangeKey entries, from "500V" at
        /// index 0 to "2V" at index 7. The 113 unit has no key list for physical values.
        /// </summary>
        public static readonly string[] estrRA30_113RangeInfo =                   // レンジ情報
                                                { "500V", 
                                                  "200V", 
                                                  "100V", 
                                                  "50V", 
                                                  "20V", 
                                                  "10V", 
                                                  "5V", 
                                                  "2V"
                                                };
        /// <summary>
        /// Two entries like the 102 unit, so index 2 ("AC" in other units) is out of range here.
        /// </summary>
        public static readonly string[] estrRA30_113InputCouplingInfo =        // 入力結合情報
                                                { "GND", 
                                                  "DC"
                                                };
        /// <summary>
        /// Identical in content and order to the 101 list, five entries.
        /// </summary>
        public static readonly string[] estrRA30_113LowPassFilterInfo =        // ローパスフィルタ情報
                                                { "OFF", 
                                                  "3Hz",
                                                  "30Hz",  
                                                  "300Hz",  
                                                  "3kHz"
                                                };
        /// <summary>
        /// The same OFF/ON pair as the other units.
        /// </summary>
        public static readonly string[] estrRA30_113WaveInversionInfo =        // 波形反転情報
                                                { "OFF", 
                                                  "ON" 
                                                };

        /// <summary>
        /// The only full-scale array for the 113 unit; null until assigned and, once filled, eight
        /// values lined up with estrRA30_113RangeKey.
        /// </summary>
        public static double[] dblRA30_113RangeAry = null;                       // 各レンジのフルスケール値
        // extended sampling signal name
        public static readonly string[] estrExtSamplingSignalName =
                                                { "Point",
                                                  "TIME",
                                                  "Angle",
                                                  "Distance"
                                                };
        //---------------------------------------------------
        // MDF4API
        //--------------------------------------------------
        public static MDF4WriterAPI mdf4API = new MDF4WriterAPI();

        //--------------------------------------------------
        // imported from XML file
        //--------------------------------------------------
        public static string strAppVersion = string.Empty;
        /// <summary>
        /// Starts empty like strAppVersion above and keeps that value until it is assigned.
        /// </summary>
        public static string strAppLanguage = string.Empty;

        /// <summary>
        /// Four separators: index 0 comma, 1 semicolon, 2 a single space, 3 a tab. Both this list
        /// and estrDecimalSymbol contain a comma, so choosing index 0 here and index 1 there gives
        /// the same character for both jobs.
        /// </summary>
        public static readonly string[] estrListSeparator =                               // char for list seperator
                                                { ",", 
                                                  ";", 
                                                  " ", 
                                                  "\t" 
                                                };
        /// <summary>
        /// Two symbols: index 0 period and index 1 comma.
        /// </summary>
        public static readonly string[] estrDecimalSymbol =                   // decimal symbol
                                                { ".", 
                                                  "," 
                                                };

        /// <summary>
        /// Paired by index with DEF_RA30_108_RANGE_PREFIX_REPLACE_AFTER; both hold five entries.
        /// "kHz" and "krpm" come before the bare "k", so a pass in array order turns "5kHz" into
        /// "5Hz" at pair 1, and by pair 3 no "k" is left to remove.
        /// </summary>
        public static readonly string[] DEF_RA30_108_RANGE_PREFIX_REPLACE_BEFORE =                            // replace char for ra3100 108 unit
                                                { "ms", 
                                                  "kHz", 
                                                  "krpm", 
                                                  "k", 
                                                  "M" 
                                                };
        /// <summary>
        /// Results for the five entries above. Indices 3 and 4 are empty strings, so "k" and "M"
        /// are removed rather than replaced; for example "2M" becomes "2" after pair 4.
        /// </summary>
        public static readonly string[] DEF_RA30_108_RANGE_PREFIX_REPLACE_AFTER =                            // replace char for ra3100 108 unit
                                                { "s", 
                                                  "Hz", 
                                                  "rpm", 
                                                  string.Empty, 
                                                  string.Empty 
                                                };
        /// <summary>
        /// Paired by index with DEF_RA30_109_RANGE_PREFIX_REPLACE_AFTER; both hold four entries.
        /// "mm/s" comes before "mm", so in array order "10mm/s" becomes "10m/s" at pair 1 and does
        /// not reach the plain "mm" pair.
        /// </summary>
        public static readonly string[] DEF_RA30_109_RANGE_PREFIX_REPLACE_BEFORE =                            // replace char for ra3100 109 unit
                                                { "km/s²", 
                                                  "mm/s", 
                                                  "µm", 
                                                  "mm"
                                                };
        /// <summary>
        /// Results for the four entries above. Both "µm" and "mm" map to "m", so after the change
        /// two different source prefixes give the same text.
        /// </summary>
        public static readonly string[] DEF_RA30_109_RANGE_PREFIX_REPLACE_AFTER =                            // replace char for ra3100 109 unit
                                                { "m/s²", 
                                                  "m/s", 
                                                  "m", 
                                                  "m" 
                                                };

        /// <summary>
        /// Nineteen block sizes, rising in a 1-2-5 pattern from 2,000 to 2,000,000,000 samples. For
        /// example, index 2 is 10,000 and index 18 is 2,000,000,000. That last value is still below
        /// int.MaxValue (2,147,483,647), but the array is long so it matches the long start and end
        /// fields above.
        /// </summary>
        public static readonly long[] DEF_MEM_BLOCKSAMPLESIZE =                               // blockSampleSize
            {
                2000,
                5000,
                10000,
                20000,
                50000,
                100000,
                200000,
                500000,
                1000000,
                2000000,
                5000000,
                10000000,
                20000000,
                50000000,
                100000000,
                200000000,
                500000000,
                1000000000,
                2000000000
            };
    }
}
