/*
 * Converts one test's recorded memory data into CSV or MDF4 output, one output per raw block file
 * in the test's memory folder. Header rows and per-channel decode settings are built once. Each
 * block file is then read in chunks of whole samples, skipped up to the start point, thinned and
 * decoded per sample through SetAdConvertData until the end point. CSV output is split into
 * numbered part files of at most gintMaxSize data rows. MDF4 output writes record bytes in blocks
 * and adds the channel records only after all data is written.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Runtime.InteropServices;

namespace RA3100FileConverterWPF
{
    internal partial class CsvConverter
    {
        #region オフライン収録物CSV形式エクスポート
        ///<summary>オフライン収録物CSV形式エクスポートメインルーチン</summary>
        ///<param name="cToken">CancellationTokenインスタンス</param>
        ///<param name="pbvvViewData">プログレスバー値・ビュー</param>
        ///<param name="dtRow">テーブル１行</param>
        private static void ExeFileConvertMemory(CancellationToken cToken, ProgressBarValView pbvvViewData, DataSetTestData.TestDataTableRow dtRow, ref bool bolReadFlag, ref bool bolWriteFlag, ref int intActiveChVal, string strOutputFolderPath)
        {
            // One SettingInfo per slot, each sized for the maximum channel count. GetChInfoHeader
            // fills them by ref, and the MDF conversion factors below index them as sinfAry[slot]
            // with a channel index.
            SettingInfo[] sinfAry = new SettingInfo[DEF_SLOT_MAX_VALUE];     //設定情報格納用
            for (int i = 0; i < DEF_SLOT_MAX_VALUE; i++)
                sinfAry[i] = new SettingInfo(DEF_CHANNEL_MAX_VALUE);
            #region 処理変数
            // Step per sample and its unit label, both set by GetSamplingCycleVal from the memory
            // cycle code and the external sampling type. Every time value below is an absolute
            // sample index multiplied by this step.
            double dblUnitSec = 0d;                         //単位時間値
            string strUnitSec = string.Empty;

            // Divisor applied only to time values written to MDF4, so the MDF time channel can be
            // scaled differently from the CSV time column.
            double dblCoefMDF = 0d;                         //MDF用係数値

            // Per block, the last element of this array is overwritten with the TriggeredTime line
            // before it is written as a CSV header.
            string[] strHeaderRecord;
            string[] strHeaderChData;
            string[] strDataOneLine;

            bool bolStatusFlag = false;                     //ステータスフラグを出力するか
            bool bolPPFlag = false;                         //P-P値かどうか

            string strNumFillString = string.Empty;

            // Taken from the digits of each block file's name. It selects the INI section (block
            // number minus one) and names the output files.
            int intBlockNumber = 0;

            Int64 lngTriggerPoint = 0;                      //トリガポイント取得用
            // Bytes of the current block file still unread. Each chunk's size is subtracted from
            // it, and the read loop runs while at least one sample's worth remains.
            Int64 lngDataSize = 0;                          //データサイズ合計
            Int64 lngOneSampleSize = 0;                     //1サンプルサイズ
            // Number of samples in the current chunk, not a byte position.
            Int64 lngDataPointer = 0;
            Int64 lngDataLength = 0;
            byte[] bytData;
            // Index of the next sample to convert. It is relative to the chunk while the chunk is
            // being converted, and absolute while it is carried to the next chunk.
            Int64 lngPointWork = 0;
            // Absolute sample index of the first sample in the current chunk.
            Int64 lngIndexWork = 0;
            // Stays false until the first chunk that reaches the start point has been read. That
            // chunk sets the initial offset from glngMemoryStartPoint.
            bool bolWorkFlag = false;

            // Fields of one output row: the time column first, then whatever SetAdConvertData
            // appends.
            List<string> lststrDataRaw = new List<string>();//変換データ保持用
            // Finished text rows waiting to be appended to the current CSV part file. In MDF4 mode
            // these rows are built but only discarded.
            List<string> lststrDataOut = new List<string>();//変換設定用配列
            // Rows that still fit into the current CSV part before it reaches gintMaxSize.
            int intFileRemainCount = 0;
            // Data rows already appended to the current CSV part file.
            int intFileMaxSize = 0;

            // Number of the current CSV part file, starting at 1 and zero-padded with
            // strNumFillString.
            Int64 lngWorkIndex = 0;                         //作業用
            FileStream fs = null;                           //データファイル

            string strSamplingText = string.Empty;          //サンプリング周期の表示文字列
            string strChFactor = string.Empty;

            #region スキップ条件変数
            // Bit position where the channel fields start inside one MDF record, after the
            // time/external master data.
            int intSamplingBitOffset = 0;                   //マスター(時間・外部)のビット数
            // Record size in bytes passed to CreateCG and used to size write blocks.
            int intDataSize = 0;                            //1サンプルのバイト数
            // Bit count of each MDF channel field, in record order. Its length sets how many
            // channel records are built.
            List<int> intBitCountAry = new List<int>();     //各CHビットカウント
            // Per channel, element 0 is the name and element 1 is the unit text.
            List<string[]> strChDataAry = new List<string[]>();     //各CHの名称や単位格納エリア
            // Per channel, element 0 is the slot index (99 marks a disabled bit) and element 1 is
            // the channel index within that slot.
            List<int[]> intDecodeContentsAry = new List<int[]>();     //各チャンネルのデコード情報格納用
            #endregion

            #region MDF出力用の変数

            // Time/master channel record, passed to CreateCN only when bolSyncExists is set.
            MDF4WriterAPI.stChannelInfo stTimeSyncChannel = new MDF4WriterAPI.stChannelInfo();
            MDF4WriterAPI.stChannelInfo[] stChannelInfoSet;
            bool bolSyncExists = false;
            // Raw MDF record bytes buffered until they reach writeBlockSize. Time values are added
            // here, and SetAdConvertData adds channel data by ref.
            List<Byte> writeBytes = new List<byte>();
            // Samples converted so far, reported to SetCGCycleCount as the record count.
            UInt64 u64WriteRecords = 0;                  //書き込んだレコード数
            uint writeBlockSize = 0;
            // Unmanaged buffer used to hand data bytes and channel structs to MDF4WriterAPI. It is
            // freed right after each call.
            IntPtr intptrGlbMemAlloc;
            #endregion

            #endregion

            #region 前処理
            // Advances the progress count once for the header phase. Each finished block file
            // advances it again.
            ++pbvvViewData.ProBarNameValue;
            bolReadFlag = true;
            bolWriteFlag = false;
            // The state fields name the source memory folder while headers are read from it.
            strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + @"\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;
            //サンプリング時間を設定
            GetSamplingCycleVal(dtRow.MemoryCycle, gintExtSamplingType, ref dblUnitSec, ref strUnitSec, ref strSamplingText, ref dblCoefMDF);
            //トップ３行を取得
            strHeaderRecord = GetRecordInfoHeader(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY, dtRow.TestName, dtRow.TestDate, strSamplingText, ref strChFactor);
            //ch情報ヘッダー作成
            strHeaderChData = GetChInfoHeader(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY, ref intActiveChVal, ref sinfAry);
            //測定データヘッダー作成
            strDataOneLine = GetDataInfoHeader(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY, sinfAry, dtRow.MemoryCycle, strUnitSec
                , ref bolStatusFlag, ref bolPPFlag, ref intDataSize, ref intSamplingBitOffset, ref intBitCountAry, ref strChDataAry, ref intDecodeContentsAry);
            #endregion

            #region 処理前情報取得
            //ファイルリスト作成
            strNumFillString = "D" + Utility.GetDigits(dtRow.Memory / glngMemoryThinning / gintMaxSize);
            // Sorting by path length first and then by text puts a name ending in 2 before one
            // ending in 10. Blocks are therefore processed in numeric order when names differ only
            // in that number.
            foreach (string selectedFile in Directory.GetFiles(Path.Combine(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY), string.Format(DEF_MEMORY_DATA_FILE_NAME, "*"), SearchOption.TopDirectoryOnly).OrderBy(f => f.Length).ThenBy(f => f))
            {
                // Cancellation between block files just returns. Each earlier block's output is
                // already closed at that point.
                if (cToken.IsCancellationRequested)
                    return;

                bolReadFlag = false;
                bolWriteFlag = true;
                strUseFolder = Path.GetFileName(strOutputFolderPath);
                // Every digit in the file name, extension included, is concatenated and parsed.
                // For example, a name whose only digits are 12 gives block 12.
                intBlockNumber = Int32.Parse(Regex.Replace(Path.GetFileName(selectedFile), "[^0-9]", ""));
                //トリガポイント取得
                {
                    strUseFile = DEF_REC_DATA_INFO_FILE_NAME;
                    // The INI sample count at the trigger is reduced by one to give a zero-based
                    // trigger index. For example, a stored 1001 gives 1000, and with a step of 0.5
                    // the header then reads 500.0 or 500.
                    lngTriggerPoint = Int64.Parse(Utility.GetIniValueString(Path.Combine(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY, DEF_REC_DATA_INFO_FILE_NAME), DEF_REC_DATA_INFO_MEMORY_SECSION_BLOCK + (intBlockNumber - 1).ToString(), DEF_REC_DATA_INFO_MEMORY_KEY_TOTALSAMPLECOUNTATTRIGGERPOINT, new UTF8Encoding(false))) - 1;
                    // For cycle code 2 the trigger time keeps one decimal place. For every other
                    // code it is rounded to a whole number of units.
                    if (dtRow.MemoryCycle == 2)
                        strHeaderRecord[strHeaderRecord.Length - 1] = "TriggeredTime" + estrListSeparator[gintListSeparator] + (lngTriggerPoint * dblUnitSec).ToString("0.0") + strUnitSec;
                    else
                        strHeaderRecord[strHeaderRecord.Length - 1] = "TriggeredTime" + estrListSeparator[gintListSeparator] + (lngTriggerPoint * dblUnitSec).ToString("0") + strUnitSec;
                }

                #region ファイル作成
                // The first CSV part of this block is created here. Later parts are created in the
                // read loop when the row limit is passed.
                if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
                {
                    // Row count and part number restart for every block file, so each block's
                    // parts are numbered from 1.
                    intFileMaxSize = 0;
                    lngWorkIndex = 1;
                    strUseFile = dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString));
                    //新データファイル生成
                    if (gbolHeaderOutput)
                    {
                        // WriteAllLines creates or overwrites the part file. The channel header
                        // and data column header lines are then appended after the record header.
                        File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), strHeaderRecord, Encoding.UTF8);
                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), strHeaderChData, Encoding.UTF8);
                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), strDataOneLine, Encoding.UTF8);
                    }
                    else
                    {
                        // Without header output, only the column header line starts the file.
                        File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), strDataOneLine, Encoding.UTF8);
                    }
                    // Allocated in CSV mode too, because SetAdConvertData takes this array by ref
                    // for every sample.
                    stChannelInfoSet = new MDF4WriterAPI.stChannelInfo[intBitCountAry.Count];
                }
                else
                {
                    strUseFile = dtRow.TestName + string.Format(DEF_MEMORY_MDF4_FILE_NAME, intBlockNumber);

                    // The MDF4 file, file history, header, data group and channel group are
                    // created in this order before any data is written.
                    MDF4WriterAPI.CreateMDF4(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_MDF4_FILE_NAME, intBlockNumber)), "RA3100", 410, strAppLanguage);

                    MDF4WriterAPI.CreateFH("<FHcomment>"
                        + "<TX>created</TX>"
                        + "<tool_id>RA3100 FileConverter</tool_id>"
                        + "<tool_vendor>Example Instruments Corp.</tool_vendor>"
                        + "<tool_version>" + strAppVersion + "</tool_version>"
                        + "</FHcomment>");

                    // TestDate is parsed as local time and given the local zone's standard offset,
                    // because BaseUtcOffset ignores daylight saving. The Unix seconds are passed
                    // as the start time.
                    MDF4WriterAPI.CreateHD("<HDcomment><TX></TX>"
                        + "<common_properties>"
                        + "<e name=" + @"""" + "author" + @"""" + "></e>"
                        + "<e name=" + @"""" + "department" + @"""" + "></e>"
                        + "<e name=" + @"""" + "project" + @"""" + "></e>"
                        + "<e name=" + @"""" + "subject" + @"""" + "></e>"
                        + "</common_properties>"
                        + "</HDcomment>"
                        , (ulong)(((new DateTimeOffset(DateTime.Parse(dtRow.TestDate), TimeZoneInfo.Local.BaseUtcOffset).ToUnixTimeSeconds()))), 1);
                    MDF4WriterAPI.CreateDG();
                    // Record size intDataSize has to match the bytes that SetAdConvertData and the
                    // time value add per sample.
                    MDF4WriterAPI.CreateCG(dtRow.TestName, dtRow.TestName + "_RA3100_" + strChFactor, intDataSize);
                    stChannelInfoSet = new MDF4WriterAPI.stChannelInfo[intBitCountAry.Count];
                    u64WriteRecords = 0;
                    // The 4,194,304-byte limit is rounded down to a whole number of records by
                    // integer division. For example, with 6-byte records it gives 699050 × 6 =
                    // 4194300.
                    writeBlockSize = (uint)(intDataSize * (4194304 / intDataSize));

                    //時間Ch
                    if (dtRow.MemoryCycle != 63 || gintExtSamplingType != (int)ExternalSampling.EnumExtSamplingNONE)
                    {
                        // Reached whenever the cycle code is not 63 or external sampling is
                        // active. For code 63 without external sampling, no time channel record is
                        // created.
                        stTimeSyncChannel = new MDF4WriterAPI.stChannelInfo();
                        stTimeSyncChannel.intCNType = 2;

                        // With code 63, the sync type follows the external sampling type: 1 for
                        // time, 2 for angle, 3 for distance. Any other cycle code uses 1.
                        if (dtRow.MemoryCycle == 63 && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingTime)
                        {
                            stTimeSyncChannel.intCNSyncType = 1;
                        }
                        else if (dtRow.MemoryCycle == 63 && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingAngle)
                        {
                            stTimeSyncChannel.intCNSyncType = 2;
                        }
                        else if (dtRow.MemoryCycle == 63 && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingDistance)
                        {
                            stTimeSyncChannel.intCNSyncType = 3;
                        }
                        else
                        {
                            stTimeSyncChannel.intCNSyncType = 1;
                        }
                        // These field values sit at bit offset 0, ahead of intSamplingBitOffset.
                        // Each sample's time value is appended as the 8 bytes from
                        // BitConverter.GetBytes(double).
                        stTimeSyncChannel.intCNDataType = 4;
                        stTimeSyncChannel.intCNBitOffset = 0;
                        stTimeSyncChannel.intCNBitCount = 8;
                        stTimeSyncChannel.intCNFlags = 0;
                        stTimeSyncChannel.dblCNRangeMin = 0.0;
                        stTimeSyncChannel.dblCNRangeMax = 0.0;
                        // Code 63 names the channel after the external sampling signal and uses
                        // the unit from GetSamplingCycleVal. Otherwise the channel is a plain TIME
                        // in seconds.
                        if (dtRow.MemoryCycle == 63)
                        {
                            stTimeSyncChannel.chCNTXName = estrExtSamplingSignalName[gintExtSamplingType];
                            stTimeSyncChannel.chCNTXUnit = strUnitSec;
                        }
                        else
                        {
                            stTimeSyncChannel.chCNTXName = "TIME";
                            stTimeSyncChannel.chCNTXUnit = "sec";
                        }
                        stTimeSyncChannel.chCNTXComment = "";
                        stTimeSyncChannel.dblCCRangeMin = 0.0;
                        stTimeSyncChannel.dblCCRangeMax = 0.0;
                        stTimeSyncChannel.dblCCValOffset = 0.0;
                        // Gain 1 and offset 0 store the time values unscaled.
                        stTimeSyncChannel.dblCCValGain = 1.0;
                        stTimeSyncChannel.chCCTXName = "";
                        stTimeSyncChannel.chCCTXUnit = "";
                        stTimeSyncChannel.chCCTXComment = "";
                        bolSyncExists = true;
                    }

                    // Channel fields are packed back to back after the master data. For example, a
                    // start of 64 with bit counts 8, 2 and 1 gives offsets 64, 72 and 74.
                    int intBitOffset = intSamplingBitOffset;

                    for (int i = 0; i < stChannelInfoSet.Length; ++i)
                    {
                        stChannelInfoSet[i].intCNType = 0;
                        stChannelInfoSet[i].intCNSyncType = 0;
                        // Bit count 8 maps to data type code 4 and 2 maps to code 2. A count of 1,
                        // and any other count, maps to code 0.
                        if (intBitCountAry[i] == 8)
                        {
                            stChannelInfoSet[i].intCNDataType = 4;
                        }
                        else if (intBitCountAry[i] == 2)
                        {
                            stChannelInfoSet[i].intCNDataType = 2;
                        }
                        else if (intBitCountAry[i] == 1)
                        {
                            stChannelInfoSet[i].intCNDataType = 0;
                        }
                        else
                        {
                            stChannelInfoSet[i].intCNDataType = 0;
                        }
                        stChannelInfoSet[i].intCNBitOffset = intBitOffset;
                        intBitOffset += intBitCountAry[i];
                        stChannelInfoSet[i].intCNBitCount = intBitCountAry[i];
                        stChannelInfoSet[i].intCNFlags = 8;
                        // The range starts inverted, MaxValue as minimum and MinValue as maximum.
                        // The CN records are written only after all data, since stChannelInfoSet
                        // is passed by ref to SetAdConvertData.
                        stChannelInfoSet[i].dblCNRangeMin = Double.MaxValue;
                        stChannelInfoSet[i].dblCNRangeMax = Double.MinValue;
                        stChannelInfoSet[i].chCNTXName = strChDataAry[i][0];
                        // Square brackets are removed from the unit, so "[V]" becomes "V".
                        stChannelInfoSet[i].chCNTXUnit = strChDataAry[i][1].Replace("[", string.Empty).Replace("]", string.Empty);

                        //無効化ビットの場合
                        if (intDecodeContentsAry[i][0] == 99)
                        {
                            // A disabled-bit channel gets an empty comment and an identity
                            // conversion (gain 1, offset 0).
                            stChannelInfoSet[i].chCNTXComment = string.Empty;
                            stChannelInfoSet[i].dblCCRangeMin = Double.MaxValue;
                            stChannelInfoSet[i].dblCCRangeMax = Double.MinValue;
                            stChannelInfoSet[i].dblCCValOffset = 0d;
                            stChannelInfoSet[i].dblCCValGain = 1d;
                            stChannelInfoSet[i].chCCTXName = stChannelInfoSet[i].chCNTXName;
                            stChannelInfoSet[i].chCCTXUnit = stChannelInfoSet[i].chCNTXUnit;
                            stChannelInfoSet[i].chCCTXComment = stChannelInfoSet[i].chCNTXComment;
                        }
                        else
                        {
                            // The comment is taken from the channel header rows at 1 + slot × 4 +
                            // channel. For example, slot 2 channel 1 reads element 10.
                            stChannelInfoSet[i].chCNTXComment = strHeaderChData[1 + (intDecodeContentsAry[i][0] * 4 + intDecodeContentsAry[i][1])];
                            stChannelInfoSet[i].dblCCRangeMin = Double.MaxValue;
                            stChannelInfoSet[i].dblCCRangeMax = Double.MinValue;
                            // Module type 8 takes offset and gain from the MDF-specific arrays.
                            // All other modules derive the gain from the coefficient arrays below.
                            if (sinfAry[intDecodeContentsAry[i][0]].intChModuleType == 8)
                            {
                                stChannelInfoSet[i].dblCCValOffset = sinfAry[intDecodeContentsAry[i][0]].dblChOffsetMDFAry[intDecodeContentsAry[i][1]];
                                stChannelInfoSet[i].dblCCValGain = sinfAry[intDecodeContentsAry[i][0]].dblChGainMDFAry[intDecodeContentsAry[i][1]];
                            }
                            else
                            {
                                stChannelInfoSet[i].dblCCValOffset = sinfAry[intDecodeContentsAry[i][0]].dblChOffsetAry[intDecodeContentsAry[i][1]];
                                // A nonzero channel type uses the physical coefficient times the
                                // channel gain. Type 0 uses the plain coefficient.
                                if (sinfAry[intDecodeContentsAry[i][0]].intChTypeAry[intDecodeContentsAry[i][1]] != 0)
                                {
                                    // The product is formed in decimal and cast back to double
                                    // only once.
                                    decimal d = (decimal)sinfAry[intDecodeContentsAry[i][0]].dblChCoefPhysicalAry[intDecodeContentsAry[i][1]] * (decimal)sinfAry[intDecodeContentsAry[i][0]].dblChGainAry[intDecodeContentsAry[i][1]];

                                    // Wave inversion flips the sign of the gain, so stored raw
                                    // values convert to negated physical values.
                                    if (sinfAry[intDecodeContentsAry[i][0]].bolChWaveInversionAry[intDecodeContentsAry[i][1]])
                                    {
                                        d *= -1.0m;
                                    }
                                    stChannelInfoSet[i].dblCCValGain = (double)d;
                                }
                                else
                                {
                                    decimal d = (decimal)sinfAry[intDecodeContentsAry[i][0]].dblChCoefAry[intDecodeContentsAry[i][1]];
                                    if (sinfAry[intDecodeContentsAry[i][0]].bolChWaveInversionAry[intDecodeContentsAry[i][1]])
                                    {
                                        d *= -1.0m;
                                    }
                                    stChannelInfoSet[i].dblCCValGain = (double)d;
                                }
                            }
                            stChannelInfoSet[i].chCCTXName = stChannelInfoSet[i].chCNTXName;
                            stChannelInfoSet[i].chCCTXUnit = stChannelInfoSet[i].chCNTXUnit;
                            stChannelInfoSet[i].chCCTXComment = stChannelInfoSet[i].chCNTXComment;
                        }
                    }
                }
                #endregion

                #region 設定データ量確認
                {
                    // The state switches back to reading while the source block file is open.
                    bolReadFlag = true;
                    bolWriteFlag = false;
                    strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + @"\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;

                    #region データ取得
                    // Opened per block file and closed at the end of each block or on
                    // cancellation.
                    fs = new FileStream(selectedFile, FileMode.Open, FileAccess.Read);
                    lngDataSize = fs.Length;
                    //1サンプルサイズ取得
                    strUseFile = DEF_REC_DATA_INFO_FILE_NAME;
                    // Bytes per sample for this block, from the same INI section as the trigger
                    // point.
                    lngOneSampleSize = Int64.Parse(Utility.GetIniValueString(Path.Combine(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY, DEF_REC_DATA_INFO_FILE_NAME), DEF_REC_DATA_INFO_MEMORY_SECSION_BLOCK + (intBlockNumber - 1).ToString(), DEF_REC_DATA_INFO_MEMORY_KEY_ONESAMPLESIZE, new UTF8Encoding(false)));
                    // This value is replaced by a chunk sample count before it is first used.
                    lngDataPointer = dtRow.Memory;
                    #endregion

                    //条件分岐用
                    bolWorkFlag = false;
                    lngIndexWork = 0;

                    #region 書き込み
                    // Any trailing bytes smaller than one sample are never read.
                    while (lngOneSampleSize <= lngDataSize)     //残り容量確認
                    {
                        // Cancellation inside a block saves and closes the partly written MDF4
                        // file before returning. CSV parts keep what was already appended.
                        if (cToken.IsCancellationRequested)
                        {
                            if (gintOutputFileFormat == (int)enumOutputFileFormat.MDF4)
                            {
                                MDF4WriterAPI.SaveMDF4();
                                MDF4WriterAPI.CloseMDF4();
                            }
                            fs.Close();
                            return;
                        }
                        // Stops reading once the chunk start has reached the end point.
                        if (glngMemoryEndPoint <= lngIndexWork)
                            break;

                        // A full chunk holds DEF_READ_DATA_MAX_VALUE samples. When that many bytes
                        // or fewer remain, the rest of the file is read as the last chunk.
                        if ((lngOneSampleSize * DEF_READ_DATA_MAX_VALUE) < lngDataSize)
                        {
                            bytData = new byte[lngOneSampleSize * DEF_READ_DATA_MAX_VALUE];
                            lngDataPointer = DEF_READ_DATA_MAX_VALUE;
                        }
                        else
                        {
                            bytData = new byte[lngDataSize];
                            lngDataPointer = lngDataSize / lngOneSampleSize;
                        }

                        // A chunk that ends before the start point is seeked over rather than
                        // read.
                        if ((lngIndexWork + lngDataPointer) < glngMemoryStartPoint)
                        {
                            lngIndexWork += lngDataPointer;
                            fs.Seek(lngOneSampleSize * lngDataPointer, SeekOrigin.Current);
                            lngDataSize -= bytData.Length;
                            continue;
                        }
                        else
                        {
                            // The chunk is read before deciding whether any of its samples are
                            // needed.
                            fs.Read(bytData, 0, bytData.Length);
                            lngDataSize -= bytData.Length;
                            if (bolWorkFlag)
                            {
                                // During thinning, a chunk that ends at or before the next wanted
                                // sample is dropped whole.
                                if ((lngIndexWork + lngDataPointer) <= lngPointWork)
                                {
                                    lngIndexWork += lngDataPointer;
                                    continue;
                                }
                                else
                                    lngPointWork -= lngIndexWork;
                            }
                            else
                            {
                                // This gives a chunk-relative index for the start point, which is
                                // treated as 1-based. For example, with 1000-sample chunks and
                                // start 2500, the chunk at 2000 begins at offset 499, which is
                                // absolute sample 2499.
                                lngPointWork = glngMemoryStartPoint - lngIndexWork - 1;
                                bolWorkFlag = true;
                            }

                            //取得データを現在データに反映
                            for (lngDataLength = lngPointWork; lngDataLength < lngDataPointer; lngDataLength++)
                            {
                                // The row fields are cleared for each sample. Each sample is
                                // copied out of the chunk before decoding.
                                lststrDataRaw.Clear();
                                //１sample分
                                byte[] bytOneSampleData = new byte[lngOneSampleSize];
                                Array.Copy(bytData, lngDataLength * lngOneSampleSize, bytOneSampleData, 0, lngOneSampleSize);

                                // The CSV time column is the absolute sample index times the step,
                                // for example index 2499 with step 0.5 gives 1249.5.
                                lststrDataRaw.Add(((lngIndexWork + lngDataLength) * dblUnitSec).ToString());

                                //MDF4コンバートの場合
                                if (bolSyncExists)
                                {
                                    // The MDF time value uses the same index and step, divided by
                                    // dblCoefMDF.
                                    writeBytes.AddRange(BitConverter.GetBytes((lngIndexWork + lngDataLength) * dblUnitSec / dblCoefMDF));
                                }

                                // SetAdConvertData appends the decoded channel fields to the row
                                // list. It also adds the channel bytes to writeBytes.
                                SetAdConvertData(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY, intActiveChVal, sinfAry, bolStatusFlag, bolPPFlag, bytOneSampleData, ref lststrDataRaw, -1, false, -1, ref writeBytes, ref stChannelInfoSet);
                                u64WriteRecords++;

                                // The decimal symbol in every field is replaced by the configured
                                // one before the fields are joined with the list separator.
                                lststrDataOut.Add(string.Join(estrListSeparator[gintListSeparator], lststrDataRaw.Select(s => s.Replace(estrDecimalSymbol[0], estrDecimalSymbol[gintDecimalSymbol])).ToArray()));
                                // Thinning: the absolute next index is saved for the following
                                // chunk, and the loop step becomes glngMemoryThinning. For
                                // example, with thinning 3 and offset 499 in the chunk at 2000,
                                // offsets 499, 502 … 997 are taken, leaving 3000, which becomes
                                // offset 0 of the next chunk.
                                lngPointWork = lngIndexWork + lngDataLength + glngMemoryThinning;
                                lngDataLength += glngMemoryThinning - 1;

                                if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
                                {
                                    // Once the buffer holds more than DEF_WRITE_DATA_MAX_VALUE
                                    // rows, exactly that many are appended to the current part and
                                    // counted.
                                    if (DEF_WRITE_DATA_MAX_VALUE < lststrDataOut.Count)
                                    {   //一定行数以上の場合ファイル追加
                                        bolReadFlag = false;
                                        bolWriteFlag = true;
                                        strUseFolder = Path.GetFileName(strOutputFolderPath);
                                        strUseFile = dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString));
                                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), lststrDataOut.GetRange(0, DEF_WRITE_DATA_MAX_VALUE).ToArray(), Encoding.UTF8);
                                        lststrDataOut.RemoveRange(0, DEF_WRITE_DATA_MAX_VALUE);
                                        intFileMaxSize += DEF_WRITE_DATA_MAX_VALUE;
                                        bolReadFlag = true;
                                        bolWriteFlag = false;
                                        strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + @"\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;
                                    }

                                    //上限サイズ超確認
                                    if (gintMaxSize < intFileMaxSize + lststrDataOut.Count)
                                    {   //ファイルの最大行数を下回るまでデータを格納
                                        // When rows already written plus rows buffered pass
                                        // gintMaxSize, only enough rows to fill the part exactly
                                        // are appended. The rest stay buffered for the next part.
                                        bolReadFlag = false;
                                        bolWriteFlag = true;
                                        strUseFolder = Path.GetFileName(strOutputFolderPath);

                                        strUseFile = dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString));
                                        //残り行数が新規ファイルで表示される最大行数を下回るまでデータ行格納
                                        intFileRemainCount = gintMaxSize - intFileMaxSize;
                                        // For example, with a limit of 1000, 900 rows written and
                                        // 150 buffered, 100 rows fill this part and 50 carry over.
                                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), lststrDataOut.GetRange(0, intFileRemainCount).ToArray(), Encoding.UTF8);
                                        lststrDataOut.RemoveRange(0, intFileRemainCount);
                                        intFileMaxSize = 0;
                                        // The next part number gets a new file, which starts with
                                        // the same headers as the first part.
                                        lngWorkIndex++;

                                        //N番号付け
                                        strUseFile = dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString));

                                        //ヘッダー等付加して出力する設定の場合
                                        if (gbolHeaderOutput)
                                        {
                                            //ここでヘッダー生成
                                            File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), strHeaderRecord, Encoding.UTF8);
                                            File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), strHeaderChData, Encoding.UTF8);
                                            File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), strDataOneLine, Encoding.UTF8);
                                        }
                                        //通常出力時
                                        else
                                        {
                                            File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), strDataOneLine, Encoding.UTF8);
                                        }
                                        bolReadFlag = true;
                                        bolWriteFlag = false;
                                        strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + @"\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;
                                    }
                                }
                                else
                                {
                                    // When the buffered record bytes reach a full block, they are
                                    // copied to unmanaged memory, written, freed and cleared.
                                    if (writeBlockSize <= writeBytes.Count)
                                    {
                                        bolReadFlag = false;
                                        bolWriteFlag = true;
                                        strUseFolder = Path.GetFileName(strOutputFolderPath);
                                        strUseFile = dtRow.TestName + string.Format(DEF_MEMORY_MDF4_FILE_NAME, intBlockNumber);

                                        intptrGlbMemAlloc = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * writeBytes.Count);
                                        Marshal.Copy(writeBytes.ToArray(), 0, intptrGlbMemAlloc, Marshal.SizeOf(typeof(byte)) * writeBytes.Count);
                                        MDF4WriterAPI.WriteData(intptrGlbMemAlloc, writeBytes.Count, writeBlockSize);
                                        Marshal.FreeCoTaskMem(intptrGlbMemAlloc);
                                        writeBytes.Clear();
                                        writeBytes.TrimExcess();

                                        // The record count is updated after every block write, so
                                        // it matches the data written so far.
                                        MDF4WriterAPI.SetCGCycleCount(u64WriteRecords);
                                        lststrDataOut.Clear();
                                        lststrDataOut.TrimExcess();

                                        bolReadFlag = true;
                                        bolWriteFlag = false;
                                        strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + @"\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;
                                        strUseFile = Path.GetFileName(selectedFile);
                                    }
                                }
                                // Stops converting at the sample just before the end point, which
                                // is treated as 1-based like the start point.
                                if ((glngMemoryEndPoint - 1) <= lngIndexWork + lngDataLength)
                                    break;
                            }
                            // The chunk start always moves by the full chunk, even when conversion
                            // stops early or rows were skipped.
                            lngIndexWork += lngDataPointer;
                        }
                    }
                    #endregion

                    #region ファイル閉じ設定
                    // In CSV mode with nothing left buffered, the block only needs its stream
                    // closed and the progress count advanced.
                    if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV && lststrDataOut.Count == 0 && writeBytes.Count == 0)
                    {
                        if (fs != null)
                            fs.Close();
                        ++pbvvViewData.ProBarNameValue;
                        continue;
                    }

                    bolReadFlag = false;
                    bolWriteFlag = true;
                    strUseFolder = Path.GetFileName(strOutputFolderPath);
                    //CSV出力
                    if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
                    {
                        // Rows still buffered go to the part file currently open, which stays
                        // under the row limit.
                        strUseFile = dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString));
                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_MEMORY_CSV_FILE_NAME, intBlockNumber.ToString(), lngWorkIndex.ToString(strNumFillString))), lststrDataOut.ToArray(), Encoding.UTF8);

                        lststrDataOut.Clear();
                        lststrDataOut.TrimExcess();
                        writeBytes.Clear();
                        writeBytes.TrimExcess();
                    }
                    //MDF出力の場合
                    else
                    {
                        strUseFile = dtRow.TestName + string.Format(DEF_MEMORY_MDF4_FILE_NAME, intBlockNumber);
                        // A final block smaller than writeBlockSize is written with its actual
                        // size as the block size.
                        if (writeBytes.Count < writeBlockSize)
                            writeBlockSize = (uint)writeBytes.Count;

                        intptrGlbMemAlloc = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * writeBytes.Count);
                        Marshal.Copy(writeBytes.ToArray(), 0, intptrGlbMemAlloc, Marshal.SizeOf(typeof(byte)) * writeBytes.Count);
                        MDF4WriterAPI.WriteData(intptrGlbMemAlloc, writeBytes.Count, writeBlockSize);
                        Marshal.FreeCoTaskMem(intptrGlbMemAlloc);
                        writeBytes.Clear();
                        writeBytes.TrimExcess();

                        MDF4WriterAPI.SetCGCycleCount(u64WriteRecords);
                        lststrDataOut.Clear();
                        lststrDataOut.TrimExcess();

                        // Channel records are created after all data has been written: the time
                        // channel first, then each data channel in record order.
                        if (bolSyncExists)
                        {
                            intptrGlbMemAlloc = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(MDF4WriterAPI.stChannelInfo)));
                            Marshal.StructureToPtr(stTimeSyncChannel, intptrGlbMemAlloc, false);
                            MDF4WriterAPI.CreateCN(intptrGlbMemAlloc);
                            Marshal.FreeCoTaskMem(intptrGlbMemAlloc);
                        }

                        for (int i = 0; i < stChannelInfoSet.Length; ++i)
                        {
                            intptrGlbMemAlloc = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(MDF4WriterAPI.stChannelInfo)));
                            Marshal.StructureToPtr(stChannelInfoSet[i], intptrGlbMemAlloc, false);
                            MDF4WriterAPI.CreateCN(intptrGlbMemAlloc);
                            Marshal.FreeCoTaskMem(intptrGlbMemAlloc);
                        }

                        // Saving and closing finishes this block's MDF4 file before the next block
                        // file creates its own.
                        MDF4WriterAPI.SaveMDF4();
                        MDF4WriterAPI.CloseMDF4();
                    }
                    //ファイル変換終了
                    if (fs != null)
                        fs.Close();
                    ++pbvvViewData.ProBarNameValue;
                    #endregion
                }
                #endregion
            }
            // Releases the stream left from the last block, if there was one.
            if (fs != null)
                fs.Dispose();
            #endregion

        }
        #endregion
    }
}
