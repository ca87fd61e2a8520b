/*
 * Converts one recorded test's storage data into CSV or MDF4 output, and splices in
 * memory-recording blocks through ExeMemoryMerge once their start time is reached. Header and
 * setting information is read first, then the output is opened: numbered CSV files with header
 * lines, or an MDF4 file whose structure is started before any data and whose channel entries are
 * added only after all data is written. Storage sample files are read in chunks, skipped up to the
 * start point, thinned, and stopped at the end point, and each kept sample becomes one CSV line
 * and one MDF4 record. The row buffer, record byte buffer, file number, rows-in-file count and
 * last written time are passed by ref to ExeMemoryMerge, so both methods write into one shared
 * output sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace RA3100FileConverterWPF
{
    /// <summary>
    /// CSVファイル作成クラス
    /// </summary>
    /// <remarks>
    /// CSVファイル作成に関するクラス
    /// </remarks>
    internal partial class CsvConverter
    {
        #region "FileConvertStorageMemoryMerge"
        /// <summary>
        /// ﾌｧｲﾙ変換(ｽﾄﾚｰｼﾞ&ﾒﾓﾘﾃﾞｰﾀ結合)
        /// </summary>
        /// <param name="cToken">ﾀｽｸｷｬﾝｾﾙﾄｰｸﾝ</param>
        /// <param name="pbvvViewData">ﾌﾟﾛｸﾞﾚｽﾊﾞｰ情報ｾｯﾄ</param>
        /// <param name="dtRow">ﾃｽﾄﾃﾞｰﾀﾃｰﾌﾞﾙの行ﾃﾞｰﾀ</param>
        /// <param name="bolReadFlag">読み込みﾌﾗｸﾞ</param>
        /// <param name="bolWriteFlag">書き込みﾌﾗｸﾞ</param>
        /// <param name="intActiveChVal">ﾌﾟﾘﾝﾀ記録内稼働ﾁｬﾝﾈﾙ数</param>
        /// <param name="strOutputFolderPath">出力先ﾌｫﾙﾀﾞﾊﾟｽ</param>
        /// <remarks>
        /// ﾌｧｲﾙの変換処理
        /// </remarks>
        private static void ExeFileConvertStorageMemoryMerge(CancellationToken cToken, ProgressBarValView pbvvViewData, DataSetTestData.TestDataTableRow dtRow, ref bool bolReadFlag, ref bool bolWriteFlag, 
                                                             ref int intActiveChVal, string strOutputFolderPath)
        {
            // One SettingInfo per slot. GetChInfoHeader fills them through ref, and the MDF4
            // offsets and gains below are read from them by slot and channel index.
            SettingInfo[] esiSettingInfo = new SettingInfo[DEF_SLOT_MAX_VALUE];
            // Sampling period; sample n of the whole recording has time n * dblSampling, so index
            // 499 at 0.001 gives 0.499.
            double dblSampling = 0;
            string strUnit = string.Empty;
            //mdf4用
            string strTimeUnit = string.Empty;
            // Divisor applied to each sample time before it is stored in the MDF4 time channel.
            // GetSamplingCycleVal sets it together with the units.
            double dblTimeFactor = 0;
            bool bolStatusFlag = false;
            bool bolPPFlag = false;
            string[] strRecordInfo;
            string[] strChInfo;
            string[] strDataInfo;
            string strFormat = string.Empty;
            int intCount = 0;
            long lngOneSampleSize = 0;
            long lngDataFileSize = 0;
            long lngFileDataCnt = 0;
            long lngDataCnt = 0;
            // Index within the current chunk of the first sample to convert. Between chunks it
            // briefly holds an absolute sample index.
            long lngStartPoint = 0;
            byte[] bteFileData;
            // Rows already written to the current CSV file. It is compared with gintMaxSize to
            // decide when a new numbered file starts, and ExeMemoryMerge updates it as well.
            long lngMFileDataCnt = 0;
            // Stays false until the first chunk that reaches the start point. After that,
            // lngStartPoint is carried over from the thinning step instead of being derived from
            // glngStorageStartPoint.
            bool bolFirstSet = false;
            byte[] bteOneData;
            // Fields of the row being built; cleared for every sample.
            List<string> lstOneData = new List<string>();
            // Joined rows waiting to be written. ExeMemoryMerge appends to the same list by ref.
            List<string> lstWriteData = new List<string>();
            int intTotalEachLine = 0;
            FileStream fs = null;
            List<MergeMemoryPoint> lstMergeMemoryData = new List<MergeMemoryPoint>();
            // Index of the next entry in lstMergeMemoryData still to be merged.
            // GetStartMemoryPoint sets its first value, and it only moves forward.
            int intMergeMemoryDataPointer = 0;
            // Starts at -1 so that a storage sample at time 0 passes the later-than check.
            // ExeMemoryMerge receives it by ref, and storage rows are written only while their
            // time is greater than it.
            decimal decOldStorageTimeVal = (decimal)-1;
            string strMergeLogInfNumber = string.Empty;
            //mdf4用
            int intDataSize = 0;
            // Starting offset for the first data channel's MDF4 entry, as returned by
            // GetDataInfoHeader. Each channel adds its size to it, so the channels sit back to
            // back.
            int intSamplingBitOffset = 0;
            // Filled by GetDataInfoHeader and read in step below: per-channel sizes, then name and
            // unit pairs, then slot and channel relation pairs.
            List<int> lstintAllChSize = new List<int>();
            List<string[]> lstConvertDataFormatInfo = new List<string[]>();
            List<int[]> lstConvertDataRelationInfo = new List<int[]>();
            // True only in MDF4 mode when a sampling-time channel is built. In that case every
            // record starts with an 8-byte double time value.
            bool bolMdfSamplingMake = false;
            MDF4WriterAPI.stChannelInfo stChannelInf = new MDF4WriterAPI.stChannelInfo();
            MDF4WriterAPI.stChannelInfo[] stChannelInfArray = { };
            // Encoded MDF4 record bytes waiting to be written. The buffer is flushed when it
            // reaches uintWriteDataSize and again at the end.
            List<byte> lstStorageData = new List<byte>();
            // Number of rows emitted so far, in either format. It is passed to SetCGCycleCount
            // after each MDF4 write.
            ulong ulngMdfTotalCnt = 0;
            uint uintWriteDataSize = 0;

            // Each slot gets room for DEF_CHANNEL_MAX_VALUE channels before the header readers
            // fill it.
            for (int iCnt = 0; iCnt < DEF_SLOT_MAX_VALUE; iCnt++)
            {
                esiSettingInfo[iCnt] = new SettingInfo(DEF_CHANNEL_MAX_VALUE);
            }
            // The progress bar advances once here for the header phase, and once per storage file
            // below.
            pbvvViewData.ProBarNameValue++;
            bolReadFlag = true;
            bolWriteFlag = false;
            // bolReadFlag, bolWriteFlag, strUseFolder and strUseFile record which side and which
            // file is being accessed, and they are switched at every read/write boundary below.
            // The header calls that follow depend on their order: GetSamplingCycleVal yields the
            // units later calls take, and GetDataInfoHeader reads the settings that
            // GetChInfoHeader stores in esiSettingInfo.
            strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_STORAGE;
            // Storage
            // サンプリング周期情報の取得
            GetSamplingCycleVal(dtRow.StorageCycle, gintExtSamplingType, ref dblSampling, ref strUnit, ref strTimeUnit, ref dblTimeFactor);
            // 記録情報ﾍｯﾀﾞの取得
            strRecordInfo = GetRecordInfoHeader(dtRow.TestFolderPath, "StorageMemory", dtRow.TestName, dtRow.TestDate, strTimeUnit, ref strMergeLogInfNumber);
            // 各ﾁｬﾝﾈﾙ情報の取得
            strChInfo = GetChInfoHeader(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_STORAGE, ref intActiveChVal, ref esiSettingInfo);
            // 各ﾃﾞｰﾀ情報の取得
            strDataInfo = GetDataInfoHeader(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_STORAGE, esiSettingInfo, dtRow.StorageCycle, strUnit, ref bolStatusFlag, ref bolPPFlag, ref intDataSize, ref intSamplingBitOffset, ref lstintAllChSize, ref lstConvertDataFormatInfo, ref lstConvertDataRelationInfo);

            // ファイルヘッダのバイト数情報を取得する
            strUseFile = DEF_REC_DATA_INFO_FILE_NAME;
            // One sample's size in bytes, read from the storage info file; long.Parse throws if
            // the value is missing or not a number. Every chunk size and sample count below is
            // computed from it. The file-number width set next comes from thinned storage rows
            // plus thinned memory rows, each integer-divided by gintMaxSize rows per file.
            lngOneSampleSize = long.Parse(Utility.GetIniValueString(Path.Combine(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_STORAGE, DEF_REC_DATA_INFO_FILE_NAME),
                                                                          DEF_REC_DATA_INFO_STORAGE_SECSION_STORAGERECORDHEADER,
                                                                          DEF_REC_DATA_INFO_STORAGE_KEY_ONESAMPLESIZE,
                                                                          new System.Text.UTF8Encoding(false)));
            // 連番フォーマット取得
            strFormat = "D" + Utility.GetDigits((dtRow.Storage / glngStorageThinning / (long)gintMaxSize) + (dtRow.Memory / glngMemoryThinning / (long)gintMaxSize));
            // ﾏｰｼﾞ対象ﾒﾓﾘ記録情報取得
            lstMergeMemoryData.AddRange(GetStartMemoryPoint(dtRow, DEF_REC_DATA_FOLDER_NAME_STORAGE, glngStorageStartPoint, glngStorageEndPoint, ref intMergeMemoryDataPointer));

            // The memory blocks to merge are known at this point, and the phase switches to
            // writing the first output file.
            bolReadFlag = false;
            bolWriteFlag = true;
            strUseFolder = Path.GetFileName(strOutputFolderPath);
            // The first CSV file is number 1. WriteAllLines creates or overwrites it, so with
            // gbolHeaderOutput the record, channel and data info lines follow in that order;
            // otherwise only the data info lines are written.
            if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
            {
                intCount++;
                // The file name carries the file number, zero-padded to the width in strFormat.
                strUseFile = dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat));
                if (gbolHeaderOutput)
                {
                    // ﾍｯﾀﾞ出力
                    File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strRecordInfo, Encoding.UTF8);
                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strChInfo, Encoding.UTF8);
                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strDataInfo, Encoding.UTF8);
                }
                else
                {
                    // ﾁｬﾝﾈﾙ名及び対応変数名出力
                    File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strDataInfo, Encoding.UTF8);
                }
                // The channel array is sized even for CSV, because SetAdConvertData and
                // ExeMemoryMerge take it by ref in both modes.
                stChannelInfArray = new MDF4WriterAPI.stChannelInfo[lstintAllChSize.Count];
            }
            else
            {
                // The MDF4 structure is started in a fixed order: file, file history, header
                // block, data group, then a channel group sized at intDataSize bytes per record.
                // The header time is the test date parsed with the current culture and combined
                // with the local zone's base UTC offset, which leaves daylight saving out.
                intCount++;
                strUseFile = dtRow.TestName + string.Format(DEF_STORAGE_MDF4_FILE_NAME, intCount);
                // MDF4生成開始(FUNC1)
                MDF4WriterAPI.CreateMDF4(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_MDF4_FILE_NAME, intCount)), "RA3100", 410, strAppLanguage);
                // FH追加(ﾚｺｰﾀﾞﾊﾞｰｼﾞｮﾝをﾌｧｲﾙ履歴に追加)(FUNC5)
                MDF4WriterAPI.CreateFH(string.Format("<FHcomment><TX>created</TX><tool_id>RA3100 FileConverter</tool_id><tool_vendor>Example Instruments Co.</tool_vendor><tool_version>{0}</tool_version></FHcomment>", strAppVersion));
                // HD追加(FUNC3)
                MDF4WriterAPI.CreateHD("<HDcomment><TX></TX><common_properties><e name=\"author\"></e><e name=\"department\"></e><e name=\"project\"></e><e name=\"subject\"></e></common_properties></HDcomment>",
                                        (ulong)new DateTimeOffset(DateTime.Parse(dtRow.TestDate), TimeZoneInfo.Local.BaseUtcOffset).ToUnixTimeSeconds(), 1);
                // DG追加(FUNC7)
                MDF4WriterAPI.CreateDG();
                // CG追加(FUNC9)
                MDF4WriterAPI.CreateCG(dtRow.TestName, dtRow.TestName + "_RA3100_" + strMergeLogInfNumber, intDataSize);
                stChannelInfArray = new MDF4WriterAPI.stChannelInfo[lstintAllChSize.Count];
                // The write size is the largest multiple of the record size within 4,194,304
                // bytes. With intDataSize 100, 4194304 / 100 = 41943, so the size is 4,194,300 and
                // each write holds whole records.
                ulngMdfTotalCnt = 0;
                // 書き込みサイズの閾値に収まる1Recordのﾊﾞｲﾄ数の倍数を書き込みサイズとします。
                uintWriteDataSize = (uint)(intDataSize * (4194304 / intDataSize));

                // ｻﾝﾌﾟﾘﾝｸﾞ時間ﾁｬﾝﾈﾙ作成の判定
                if (!(dtRow.StorageCycle == 0x3f && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingNONE))
                {
                    // ｻﾝﾌﾟﾘﾝｸﾞ時間ﾁｬﾝﾈﾙ情報初期化
                    stChannelInf = new MDF4WriterAPI.stChannelInfo();
                    // This block runs unless the cycle code is 0x3f with no external sampling. For
                    // code 0x3f the external sampling type picks sync type 1, 2 or 3 and the
                    // channel name; any other code gives sync type 1 and a channel named TIME in
                    // sec.
                    stChannelInf.intCNType = 2;
                    if (dtRow.StorageCycle == 0x3f && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingTime)
                    {
                        stChannelInf.intCNSyncType = 1;
                    }
                    else if (dtRow.StorageCycle == 0x3f && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingAngle)
                    {
                        stChannelInf.intCNSyncType = 2;
                    }
                    else if (dtRow.StorageCycle == 0x3f && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingDistance)
                    {
                        stChannelInf.intCNSyncType = 3;
                    }
                    else
                    {
                        stChannelInf.intCNSyncType = 1;
                    }
                    stChannelInf.intCNDataType = 4;
                    stChannelInf.intCNBitOffset = 0;
                    stChannelInf.intCNBitCount = 8;
                    stChannelInf.intCNFlags = 0;
                    stChannelInf.dblCNRangeMin = 0;
                    stChannelInf.dblCNRangeMax = 0;
                    if (dtRow.StorageCycle == 0x3f)
                    {
                        // The name is looked up by the external sampling type, and the unit is the
                        // one GetSamplingCycleVal returned.
                        stChannelInf.chCNTXName = estrExtSamplingSignalName[gintExtSamplingType];
                        stChannelInf.chCNTXUnit = strUnit;
                    }
                    else
                    {
                        stChannelInf.chCNTXName = "TIME";
                        stChannelInf.chCNTXUnit = "sec";
                    }
                    stChannelInf.chCNTXComment = string.Empty;
                    stChannelInf.dblCCRangeMin = 0;
                    stChannelInf.dblCCRangeMax = 0;
                    stChannelInf.dblCCValOffset = 0;
                    // The time channel gets offset 0 and gain 1, whereas data channels take their
                    // offset and gain from the slot settings below.
                    stChannelInf.dblCCValGain = 1;
                    stChannelInf.chCCTXName = string.Empty;
                    stChannelInf.chCCTXUnit = string.Empty;
                    stChannelInf.chCCTXComment = string.Empty;
                    // Marks that each record carries the time value, and that this entry must be
                    // added as a channel at the end.
                    bolMdfSamplingMake = true;
                }
                // One entry per data channel. lstintAllChSize, lstConvertDataFormatInfo and
                // lstConvertDataRelationInfo are indexed in step, so each needs at least as many
                // entries as the array.
                for (int x = 0; x < stChannelInfArray.Length; x++)
                {
                    // ﾁｬﾝﾈﾙﾃﾞｰﾀ作成
                    stChannelInfArray[x].intCNType = 0;
                    stChannelInfArray[x].intCNSyncType = 0;
                    // Size picks the data type code: 8 gives 4, 2 gives 2, and 1 or any other size
                    // gives 0.
                    if (lstintAllChSize[x] == 8)
                    {
                        stChannelInfArray[x].intCNDataType = 4;
                    }
                    else if (lstintAllChSize[x] == 2)
                    {
                        stChannelInfArray[x].intCNDataType = 2;
                    }
                    else if (lstintAllChSize[x] == 1)
                    {
                        stChannelInfArray[x].intCNDataType = 0;
                    }
                    else
                    {
                        stChannelInfArray[x].intCNDataType = 0;
                    }
                    // Offsets accumulate. With a starting offset of 8 and sizes 8, 2 and 1, the
                    // channels get offsets 8, 16 and 18.
                    stChannelInfArray[x].intCNBitOffset = intSamplingBitOffset;
                    intSamplingBitOffset += lstintAllChSize[x];
                    stChannelInfArray[x].intCNBitCount = lstintAllChSize[x];
                    stChannelInfArray[x].intCNFlags = 8;
                    // The range limits start inverted, min at MaxValue and max at MinValue, so any
                    // comparison with a real value replaces both.
                    stChannelInfArray[x].dblCNRangeMin = double.MaxValue;
                    stChannelInfArray[x].dblCNRangeMax = double.MinValue;
                    stChannelInfArray[x].chCNTXName = lstConvertDataFormatInfo[x][0];
                    // Brackets are stripped from the unit, so "[V]" becomes "V".
                    stChannelInfArray[x].chCNTXUnit = lstConvertDataFormatInfo[x][1].Replace("[", string.Empty).Replace("]", string.Empty);
                    // A slot value of 99 means the channel has no slot setting: it gets an empty
                    // comment, offset 0 and gain 1. Otherwise the first relation value is the slot
                    // and the second is the channel within that slot.
                    if (lstConvertDataRelationInfo[x][0] == 99)
                    {
                        stChannelInfArray[x].chCNTXComment = string.Empty;
                        stChannelInfArray[x].dblCCRangeMin = double.MaxValue;
                        stChannelInfArray[x].dblCCRangeMax = double.MinValue;
                        stChannelInfArray[x].dblCCValOffset = 0;
                        stChannelInfArray[x].dblCCValGain = 1;
                        stChannelInfArray[x].chCCTXName = stChannelInfArray[x].chCNTXName;
                        stChannelInfArray[x].chCCTXUnit = stChannelInfArray[x].chCNTXUnit;
                        stChannelInfArray[x].chCCTXComment = stChannelInfArray[x].chCNTXComment;
                    }
                    else
                    {
                        // The channel info holds one leading line, then four lines per slot, so
                        // slot 2 channel 1 reads index 1 + 8 + 1 = 10.
                        stChannelInfArray[x].chCNTXComment = strChInfo[1 + (lstConvertDataRelationInfo[x][0] * 4) + lstConvertDataRelationInfo[x][1]];
                        stChannelInfArray[x].dblCCRangeMin = double.MaxValue;
                        stChannelInfArray[x].dblCCRangeMax = double.MinValue;
                        // RA30_108 modules have their own MDF offset and gain arrays. Other
                        // modules take the offset directly and build the gain from coefficients.
                        if (esiSettingInfo[lstConvertDataRelationInfo[x][0]].intChModuleType == (int)enumModuleNameID.RA30_108)
                        {
                            stChannelInfArray[x].dblCCValOffset = esiSettingInfo[lstConvertDataRelationInfo[x][0]].dblChOffsetMDFAry[lstConvertDataRelationInfo[x][1]];
                            stChannelInfArray[x].dblCCValGain = esiSettingInfo[lstConvertDataRelationInfo[x][0]].dblChGainMDFAry[lstConvertDataRelationInfo[x][1]];
                        }
                        else
                        {
                            stChannelInfArray[x].dblCCValOffset = esiSettingInfo[lstConvertDataRelationInfo[x][0]].dblChOffsetAry[lstConvertDataRelationInfo[x][1]];
                            // A nonzero channel type uses the physical coefficient times the gain;
                            // type 0 uses the plain coefficient. Wave inversion negates either
                            // one. The math is done in decimal and then cast, so a coefficient of
                            // 0.5 and a gain of 2 with inversion give -1.
                            if (esiSettingInfo[lstConvertDataRelationInfo[x][0]].intChTypeAry[lstConvertDataRelationInfo[x][1]] != 0)
                            {
                                decimal decGain = (decimal)esiSettingInfo[lstConvertDataRelationInfo[x][0]].dblChCoefPhysicalAry[lstConvertDataRelationInfo[x][1]] * (decimal)esiSettingInfo[lstConvertDataRelationInfo[x][0]].dblChGainAry[lstConvertDataRelationInfo[x][1]];
                                if (esiSettingInfo[lstConvertDataRelationInfo[x][0]].bolChWaveInversionAry[lstConvertDataRelationInfo[x][1]])
                                {
                                    decGain = decGain * -1.0m;
                                }
                                stChannelInfArray[x].dblCCValGain = (double)decGain;
                            }
                            else
                            {
                                decimal decGain = (decimal)esiSettingInfo[lstConvertDataRelationInfo[x][0]].dblChCoefAry[lstConvertDataRelationInfo[x][1]];
                                if (esiSettingInfo[lstConvertDataRelationInfo[x][0]].bolChWaveInversionAry[lstConvertDataRelationInfo[x][1]])
                                {
                                    decGain = decGain * -1.0m;
                                }
                                stChannelInfArray[x].dblCCValGain = (double)decGain;
                            }
                        }
                        // The conversion name, unit and comment mirror the channel's own.
                        stChannelInfArray[x].chCCTXName = stChannelInfArray[x].chCNTXName;
                        stChannelInfArray[x].chCCTXUnit = stChannelInfArray[x].chCNTXUnit;
                        stChannelInfArray[x].chCCTXComment = stChannelInfArray[x].chCNTXComment;
                    }
                }
            }

            // ﾌｧｲﾙ名「S*.bin」に一致するﾌｧｲﾙを取得し、ﾌｧｲﾙ名の長さ、ﾌｧｲﾙ名の順に昇順にならべる
            foreach (string strFile in Directory.GetFiles(Path.Combine(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_STORAGE), string.Format(DEF_STORAGE_DATA_FILE_NAME, "*"), SearchOption.TopDirectoryOnly).OrderBy(f => f.Length).ThenBy(f => f))
            {
                // ｷｬﾝｾﾙﾄｰｸﾝ判定
                if (cToken.IsCancellationRequested)
                {
                    // Storage files matching the sample file pattern are taken sorted by path
                    // length and then by name, so S9 comes before S10. A cancellation before a
                    // file saves and closes an MDF4 output, then returns.
                    if (gintOutputFileFormat == (int)enumOutputFileFormat.MDF4)
                    {
                        MDF4WriterAPI.SaveMDF4();
                        MDF4WriterAPI.CloseMDF4();
                    }
                    return;
                }
                // Switch back to reading, this time the storage sample file.
                bolReadFlag = true;
                bolWriteFlag = false;
                strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_STORAGE;
                strUseFile = Path.GetFileName(strFile);
                // 変換終了位置を超えた場合
                if (glngStorageEndPoint <= lngDataCnt)
                {
                    // Once the end point has been passed, the remaining files are not opened and
                    // only advance the progress bar.
                    pbvvViewData.ProBarNameValue++;
                }
                else
                {
                    // A new stream is opened per file. It is closed after the file's leftovers are
                    // handled, or on cancellation.
                    fs = new FileStream(strFile, FileMode.Open, FileAccess.Read);
                    lngDataFileSize = fs.Length;
                    lngFileDataCnt = lngDataFileSize / lngOneSampleSize;
                    // Loops while at least one whole sample remains; a trailing part smaller than
                    // a sample ends the loop.
                    while (lngOneSampleSize <= lngDataFileSize)
                    {
                        // ｷｬﾝｾﾙﾄｰｸﾝ判定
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
                        // 変換終了位置になったら
                        if (glngStorageEndPoint <= lngDataCnt)
                        {
                            // Stops reading this file once the consumed count reaches the end
                            // point.
                            break;
                        }
                        // A chunk is DEF_READ_DATA_MAX_VALUE samples when more than that remain,
                        // otherwise all remaining bytes. With 10-byte samples, a limit of 1000 and
                        // 5005 bytes left, the buffer is 5005 bytes and 500 samples are used. The
                        // 5 extra bytes are dropped because the remaining size then becomes 0.
                        if ((lngOneSampleSize * DEF_READ_DATA_MAX_VALUE) < lngDataFileSize)
                        {
                            bteFileData = new byte[lngOneSampleSize * DEF_READ_DATA_MAX_VALUE];
                            lngFileDataCnt = DEF_READ_DATA_MAX_VALUE;
                        }
                        else
                        {
                            bteFileData = new byte[lngDataFileSize];
                            lngFileDataCnt = lngDataFileSize / lngOneSampleSize;
                        }
                        // 変換開始位置まで行がなかったら
                        if ((lngDataCnt + lngFileDataCnt) < glngStorageStartPoint)
                        {
                            // The whole chunk lies before the start point, which counts samples
                            // from 1. It is skipped with Seek and counted as consumed.
                            lngDataCnt += lngFileDataCnt;
                            fs.Seek(lngOneSampleSize * lngFileDataCnt, SeekOrigin.Current);
                            lngDataFileSize -= bteFileData.Length;
                        }
                        else
                        {
                            // The chunk's bytes are read and taken off the remaining size before
                            // any sample in it is converted.
                            fs.Read(bteFileData, 0, bteFileData.Length);
                            lngDataFileSize -= bteFileData.Length;
                            // After the first set, lngStartPoint is the absolute index of the next
                            // sample the thinning step wants. Subtracting lngDataCnt makes it
                            // relative to this chunk.
                            if (bolFirstSet)
                            {
                                // 変換開始位置が含まれてない（変換終了位置だけ含む）ﾌｧｲﾙだったら
                                if ((lngDataCnt + lngFileDataCnt) <= lngStartPoint)
                                {
                                    // If thinning jumps past this whole chunk, the chunk is only
                                    // counted. The continue skips the count at the end of the else
                                    // block, so the count is added here instead.
                                    lngDataCnt += lngFileDataCnt;
                                    continue;
                                }
                                lngStartPoint -= lngDataCnt;
                            }
                            else
                            {
                                // In the first chunk that reaches the start, the 1-based start
                                // becomes a chunk index: start 1500 with 1000 samples consumed
                                // gives index 499.
                                lngStartPoint = glngStorageStartPoint - lngDataCnt - 1;
                                bolFirstSet = true;
                            }
                            // The net step per pass is glngStorageThinning, because the body adds
                            // thinning - 1 before the loop's own increment. Thinning 3 starting
                            // from 499 visits 499, 502 and 505.
                            for (long lngCount2 = lngStartPoint; lngCount2 < lngFileDataCnt; lngCount2++)
                            {
                                lstOneData.Clear();
                                bteOneData = new byte[lngOneSampleSize];
                                // Copies out one sample so the decoder sees only that sample's
                                // bytes.
                                Array.Copy(bteFileData, lngCount2 * lngOneSampleSize, bteOneData, 0, lngOneSampleSize);
                                // ﾏｰｼﾞﾃﾞｰﾀ挿入
                                while (intMergeMemoryDataPointer < lstMergeMemoryData.Count && lstMergeMemoryData[intMergeMemoryDataPointer].decStartPoint <= (decimal)((lngDataCnt + lngCount2) * dblSampling))
                                {
                                    // Every memory block whose start time is at or before this
                                    // storage sample's time (absolute index times dblSampling) is
                                    // written first, in list order, so it lands ahead of this
                                    // storage row. ExeMemoryMerge gets the save folder joined with
                                    // the CSV sub folder as its output path.
                                    ExeMemoryMerge(cToken, pbvvViewData, dtRow, ref bolReadFlag, ref bolWriteFlag,
                                                   ref intActiveChVal, Path.Combine(gstrSaveFolderPath, dtRow.CsvSubFolderName), esiSettingInfo, strRecordInfo, strChInfo, strDataInfo, bolStatusFlag,
                                                   bolPPFlag, strFormat, ref intCount, ref lngMFileDataCnt, ref lstWriteData, lstMergeMemoryData[intMergeMemoryDataPointer].intBlockIndex, DEF_STORAGE_CSV_FILE_NAME, lstMergeMemoryData[intMergeMemoryDataPointer],
                                                   ref decOldStorageTimeVal, intDataSize,
                                                   ref stChannelInfArray, ref lstStorageData, ref ulngMdfTotalCnt, bolMdfSamplingMake, ref uintWriteDataSize);
                                    intMergeMemoryDataPointer++;
                                }
                                // 時間経過度合い
                                if (decOldStorageTimeVal < (decimal)((lngDataCnt + lngCount2) * dblSampling))
                                {
                                    // A storage row is written only if its time is later than the
                                    // last written time, which ExeMemoryMerge may move forward.
                                    // The time becomes the first CSV field, formatted by ToString.
                                    lstOneData.Add(((lngDataCnt + lngCount2) * dblSampling).ToString());
                                    // For MDF4, the time divided by dblTimeFactor is appended as 8
                                    // bytes, before SetAdConvertData appends the channel bytes of
                                    // the same record.
                                    if (bolMdfSamplingMake)
                                    {
                                        // ｻﾝﾌﾟﾘﾝｸﾞ時間情報
                                        lstStorageData.AddRange(BitConverter.GetBytes((((lngDataCnt + lngCount2) * dblSampling) / dblTimeFactor)));
                                    }
                                    // SetAdConvertData decodes the sample into values in
                                    // lstOneData and bytes in lstStorageData.
                                    SetAdConvertData(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_STORAGE, intActiveChVal, esiSettingInfo, bolStatusFlag, bolPPFlag, bteOneData, ref lstOneData, gintTriggerInfoOpt, false, -1, ref lstStorageData, ref stChannelInfArray);
                                    // Counted for every written row. Next, the decimal symbol is
                                    // replaced inside each field before the join, so the list
                                    // separators are left untouched.
                                    ulngMdfTotalCnt++;
                                    // ﾘｽﾄ区切り文字の変更、小数点変更
                                    lstWriteData.Add(string.Join(estrListSeparator[gintListSeparator], lstOneData.Select(s => s.Replace(estrDecimalSymbol[0], estrDecimalSymbol[gintDecimalSymbol])).ToArray()));
                                }
                                // The next wanted sample, as an absolute index. With lngDataCnt
                                // 1000, index 998 and thinning 3 it is 2001, which in the next
                                // chunk (lngDataCnt 2000) becomes relative index 1.
                                lngStartPoint = lngDataCnt + lngCount2 + glngStorageThinning;
                                lngCount2 = lngCount2 + glngStorageThinning - 1;
                                // ﾌｧｲﾙ出力
                                if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
                                {
                                    // CSV rows are flushed only once the buffer exceeds
                                    // DEF_WRITE_DATA_MAX_VALUE rows.
                                    if (DEF_WRITE_DATA_MAX_VALUE < lstWriteData.Count)
                                    {
                                        bolReadFlag = false;
                                        bolWriteFlag = true;
                                        strUseFolder = Path.GetFileName(strOutputFolderPath);
                                        // While the buffer would overfill the current file, that
                                        // file is topped up to exactly gintMaxSize rows, and the
                                        // next numbered file is started with the same header
                                        // lines. With gintMaxSize 1000, 900 rows in the file and
                                        // 250 buffered, 100 rows go to the current file and 150 to
                                        // the next.
                                        while (gintMaxSize < lngMFileDataCnt + lstWriteData.Count)
                                        {
                                            strUseFile = dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat));
                                            // The number of rows the current file can still take.
                                            intTotalEachLine = (gintMaxSize - (int)lngMFileDataCnt);
                                            File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), lstWriteData.GetRange(0, intTotalEachLine).ToArray(), Encoding.UTF8);
                                            lstWriteData.RemoveRange(0, intTotalEachLine);
                                            lngMFileDataCnt = 0;
                                            // ﾌｧｲﾙ作成
                                            intCount++;
                                            strUseFile = dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat));
                                            // ﾍｯﾀﾞ出力
                                            if (gbolHeaderOutput)
                                            {
                                                File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strRecordInfo, Encoding.UTF8);
                                                File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strChInfo, Encoding.UTF8);
                                                File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strDataInfo, Encoding.UTF8);
                                            }
                                            else
                                            {
                                                // ﾁｬﾝﾈﾙ名及び対応変数名出力
                                                File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strDataInfo, Encoding.UTF8);
                                            }
                                        }
                                        // The rest of the buffer goes to the current file, and its
                                        // row count grows by that amount.
                                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), lstWriteData.ToArray(), Encoding.UTF8);
                                        lngMFileDataCnt += lstWriteData.Count;
                                        lstWriteData.Clear();
                                        lstWriteData.TrimExcess();
                                        // The record byte buffer is never written in CSV mode, so
                                        // it is emptied along with the rows.
                                        lstStorageData.Clear();
                                        lstStorageData.TrimExcess();
                                        bolReadFlag = true;
                                        bolWriteFlag = false;
                                        strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_STORAGE;
                                        strUseFile = Path.GetFileName(strFile);
                                    }
                                }
                                else if (uintWriteDataSize <= lstStorageData.Count)
                                {
                                    // For MDF4, once the byte buffer reaches the write size, the
                                    // whole buffer (which can be larger than the write size) goes
                                    // to WriteData through unmanaged memory that is freed right
                                    // after.
                                    bolReadFlag = false;
                                    bolWriteFlag = true;
                                    strUseFolder = Path.GetFileName(strOutputFolderPath);
                                    strUseFile = dtRow.TestName + string.Format(DEF_STORAGE_MDF4_FILE_NAME, intCount);
                                    // MDF4ﾃﾞｰﾀ書込み(FUNC10)
                                    IntPtr ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * lstStorageData.Count);
                                    Marshal.Copy(lstStorageData.ToArray(), 0, ptr, Marshal.SizeOf(typeof(byte)) * lstStorageData.Count);
                                    MDF4WriterAPI.WriteData(ptr, lstStorageData.Count, uintWriteDataSize);
                                    Marshal.FreeCoTaskMem(ptr);
                                    lstStorageData.Clear();
                                    // After each write, the channel group's cycle count is set to
                                    // the rows emitted so far. Row strings are built in MDF4 mode
                                    // too, so they are discarded here.
                                    lstStorageData.TrimExcess();
                                    // MDF4ﾃﾞｰﾀ個数更新(FUNC12)
                                    MDF4WriterAPI.SetCGCycleCount(ulngMdfTotalCnt);
                                    // 書込みﾃﾞｰﾀの情報を初期化
                                    lstWriteData.Clear();
                                    lstWriteData.TrimExcess();
                                    bolReadFlag = true;
                                    bolWriteFlag = false;
                                    strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_STORAGE;
                                    strUseFile = Path.GetFileName(strFile);
                                }
                                // Stops at the end point, read as a 1-based sample number: an end
                                // of 2000 stops after index 1999.
                                if ((glngStorageEndPoint - 1) <= (lngDataCnt + lngCount2))
                                {
                                    break;
                                }
                            }
                            // The whole chunk is counted even after an early break. lngDataCnt
                            // then reaches the end point, and the check at the top of the loop
                            // ends the file.
                            lngDataCnt += lngFileDataCnt;
                        }
                    }
                    // After each file, if nothing is buffered the stream is simply closed.
                    // Otherwise leftover CSV rows are written out with the same splitting, while
                    // buffered MDF4 bytes are kept for the next file or the final write.
                    if (lstWriteData.Count == 0 && lstStorageData.Count == 0)
                    {
                        if (fs != null)
                        {
                            fs.Close();
                        }
                        pbvvViewData.ProBarNameValue++;
                    }
                    else
                    {
                        bolReadFlag = false;
                        bolWriteFlag = true;
                        strUseFolder = Path.GetFileName(strOutputFolderPath);
                        if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
                        {
                            // The same top-up-and-split as inside the sample loop, applied to the
                            // rows left at the end of this file.
                            while (gintMaxSize < lngMFileDataCnt + lstWriteData.Count)
                            {
                                strUseFile = dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat));
                                intTotalEachLine = (gintMaxSize - (int)lngMFileDataCnt);
                                File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), lstWriteData.GetRange(0, intTotalEachLine).ToArray(), Encoding.UTF8);
                                lstWriteData.RemoveRange(0, intTotalEachLine);
                                lngMFileDataCnt = 0;
                                // ﾌｧｲﾙ作成
                                intCount++;
                                strUseFile = dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat));
                                // ﾍｯﾀﾞ出力
                                if (gbolHeaderOutput)
                                {
                                    File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strRecordInfo, Encoding.UTF8);
                                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strChInfo, Encoding.UTF8);
                                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strDataInfo, Encoding.UTF8);
                                }
                                else
                                {
                                    // ﾁｬﾝﾈﾙ名及び対応変数名出力
                                    File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), strDataInfo, Encoding.UTF8);
                                }
                            }
                            // Whatever remains fits the current file; it is appended and counted.
                            File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_STORAGE_CSV_FILE_NAME, intCount.ToString(strFormat))), lstWriteData.ToArray(), Encoding.UTF8);
                            lngMFileDataCnt += lstWriteData.Count;
                            lstWriteData.Clear();
                            lstWriteData.TrimExcess();
                            lstStorageData.Clear();
                            lstStorageData.TrimExcess();
                        }
                        if (fs != null)
                        {
                            fs.Close();
                        }
                        pbvvViewData.ProBarNameValue++;
                    }
                }
            }
            // MDF4の場合最終ﾌｧｲﾙ処理
            if (gintOutputFileFormat == (int)enumOutputFileFormat.MDF4)
            {
                // The final MDF4 step writes the remaining bytes. The write size shrinks to the
                // buffer length when that is smaller, so 1,000 bytes left against 4,194,300 makes
                // the size 1,000.
                if (0 != lstStorageData.Count)
                {
                    strUseFile = dtRow.TestName + string.Format(DEF_STORAGE_MDF4_FILE_NAME, intCount);
                    if (lstStorageData.Count < uintWriteDataSize)
                    {
                        uintWriteDataSize = (uint)lstStorageData.Count;
                    }
                    // MDF4ﾃﾞｰﾀ書込み(FUNC10)
                    IntPtr ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * lstStorageData.Count);
                    Marshal.Copy(lstStorageData.ToArray(), 0, ptr, Marshal.SizeOf(typeof(byte)) * lstStorageData.Count);
                    MDF4WriterAPI.WriteData(ptr, lstStorageData.Count, uintWriteDataSize);
                    Marshal.FreeCoTaskMem(ptr);
                    lstStorageData.Clear();
                    lstStorageData.TrimExcess();
                    // MDF4ﾃﾞｰﾀ個数更新(FUNC12)
                    MDF4WriterAPI.SetCGCycleCount(ulngMdfTotalCnt);
                    lstWriteData.Clear();
                    lstWriteData.TrimExcess();
                }
                // ｻﾝﾌﾟﾘﾝｸﾞ時間ﾁｬﾝﾈﾙ情報の出力
                if (bolMdfSamplingMake)
                {
                    // Channel entries are created only after all data is written: the time channel
                    // first, then each data channel in array order. Each entry is marshaled into
                    // unmanaged memory for CreateCN and freed afterwards.
                    IntPtr ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(MDF4WriterAPI.stChannelInfo)));
                    Marshal.StructureToPtr(stChannelInf, ptr, false);
                    MDF4WriterAPI.CreateCN(ptr);
                    Marshal.FreeCoTaskMem(ptr);
                }

                // 各ﾁｬﾝﾈﾙ情報の出力
                for (int x = 0; x < stChannelInfArray.Length; x++)
                {
                    // After the data channels, SaveMDF4 and CloseMDF4 finish the file.
                    IntPtr ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(MDF4WriterAPI.stChannelInfo)));
                    Marshal.StructureToPtr(stChannelInfArray[x], ptr, false);
                    MDF4WriterAPI.CreateCN(ptr);
                    Marshal.FreeCoTaskMem(ptr);
                }
                //Payload以外記録(FUNC13)
                MDF4WriterAPI.SaveMDF4();
                //MDF4破棄(FUNC2)
                MDF4WriterAPI.CloseMDF4();
            }
            // ﾘｿｰｽ開放
            if (fs != null)
            {
                // Disposes the stream of the last opened file; earlier streams were closed per
                // file.
                fs.Dispose();
            }
        }
        #endregion
    }
}
