/*
 * Converts one test's printer or storage recording from raw binary sample files into either CSV
 * files or one MDF4 file. ExeFileConvertStorage passes the storage folder key to
 * ExeFileConvertPrinterStorage. That method picks the matching cycle, sample count, thinning and
 * start/end points, reads the header information and one-sample size, then writes the first CSV
 * file's headers or opens the MDF4 file with its header blocks. It then walks the data files in
 * numeric order, chunk by chunk, turning each kept sample into a text row and, through
 * SetAdConvertData, MDF4 record bytes. CSV rows are split across files of at most gintMaxSize data
 * rows, while MDF4 bytes go out in blocks near 4 MiB and the channel descriptions are added at the
 * end. Throughout, the fields strUseFolder and strUseFile and the ref flags
 * bolReadFlag/bolWriteFlag name whatever is being read or written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Threading;

namespace RA3100FileConverterWPF
{
    partial class CsvConverter
    {
#region メソッド
        /// <summary>
        /// Storage entry point: the whole conversion is shared with the printer path and only the
        /// folder key differs.
        /// </summary>
        private static void ExeFileConvertStorage(System.Threading.CancellationToken cToken, ProgressBarValView pbvvViewData, DataSetTestData.TestDataTableRow dtRow, ref bool bolReadFlag, ref bool bolWriteFlag, ref int intActiveChVal, string strOutputFolderPath)
        {
            ExeFileConvertPrinterStorage(DEF_REC_DATA_FOLDER_NAME_STORAGE, cToken, pbvvViewData, dtRow, ref bolReadFlag, ref bolWriteFlag, ref intActiveChVal, strOutputFolderPath);
        }

        /// <summary>
        /// 印字・保存データの変換処理(strDataFolderKeyのPrinter/Storageで系統の設定・ファイル名を選ぶ)
        /// </summary>
        private static void ExeFileConvertPrinterStorage(string strDataFolderKey, System.Threading.CancellationToken cToken, ProgressBarValView pbvvViewData, DataSetTestData.TestDataTableRow dtRow, ref bool bolReadFlag, ref bool bolWriteFlag, ref int intActiveChVal, string strOutputFolderPath)
        {
            // Any key other than the printer folder name selects the storage settings, file names
            // and header section.
            bool bolPrinter = strDataFolderKey == DEF_REC_DATA_FOLDER_NAME_PRINTER;
            int intSamplingCycle = bolPrinter ? dtRow.PrinterCycle : dtRow.StorageCycle;
            long lngSampleCount = bolPrinter ? dtRow.Printer : dtRow.Storage;
            long lngThinning = bolPrinter ? glngPrinterThinning : glngStorageThinning;
            long lngStartPoint = bolPrinter ? glngPrinterStartPoint : glngStorageStartPoint;
            long lngEndPoint = bolPrinter ? glngPrinterEndPoint : glngStorageEndPoint;
            string strHeaderSection = bolPrinter ? DEF_REC_DATA_INFO_PRINTER_SECSION_PRINTERRECORDHEADER : DEF_REC_DATA_INFO_STORAGE_SECSION_STORAGERECORDHEADER;
            string strDataFileName = bolPrinter ? DEF_PRINTER_DATA_FILE_NAME : DEF_STORAGE_DATA_FILE_NAME;
            string strCsvFileName = bolPrinter ? DEF_PRINTER_CSV_FILE_NAME : DEF_STORAGE_CSV_FILE_NAME;
            string strMdf4FileName = bolPrinter ? DEF_PRINTER_MDF4_FILE_NAME : DEF_STORAGE_MDF4_FILE_NAME;
            // One SettingInfo per slot, each sized for the channel maximum; GetChInfoHeader fills
            // them through its ref parameter and later steps index them by slot number.
            SettingInfo[] esiChInfoList = new SettingInfo[DEF_SLOT_MAX_VALUE];
            double dblSamplingCycleVal = 0;
            string strSamplingCycleUnit = string.Empty;
            string strOutputFileFormatMethodVal = string.Empty;
            double dblOutputFileXFactor = 0;
            string[] arrRecordInfoHeader, arrChInfoData, arrDataInfoData;
            bool bolStatusFlag = false, bolPPFlag = false;
            string strFileName2digit = string.Empty;
            int intFileNameNumber = 0;

            // lngFileCurrentNumber is the absolute index of the first sample in the current chunk,
            // counted across all data files; lngDataCount is the number of data rows already in
            // the current CSV file.
            long lngOneSampleSize = 0, lngFileAllSize = 0, lngFileCurrentSize = 0;
            byte[] bteUseData;
            long lngFileCurrentNumber = 0;
            long lngDataCount = 0;
            // lngSamplingPoint is relative to the current chunk at the start of the sample loop
            // but absolute after it; bolMaxSamplingPoint tells which meaning is in force when a
            // new chunk starts.
            bool bolMaxSamplingPoint = false;
            long lngSamplingPoint = 0;
            byte[] bteOneSampleData;
            List<string> lstOneSampleData = new List<string>();
            List<string> lstUseData = new List<string>();
            int intLineVal = 0;
            FileStream fsFileData = null;
            string strChFactor = string.Empty;
            int intDataSize = 0, intSamplingBitOffset = 0;
            List<int> lstChSizeAy = new List<int>();
            List<string[]> lstChName_UnitAy = new List<string[]>();
            List<int[]> lstChTypeIndexAy = new List<int[]>();
            bool bolChInfoFlag = false;
            MDF4WriterAPI.stChannelInfo mciChInfo = new MDF4WriterAPI.stChannelInfo();
            MDF4WriterAPI.stChannelInfo[] mciChInfoAry;
            List<byte> lstMdf4DataValueAtLayer = new List<byte>();
            ulong lngCycleCnt = 0;
            IntPtr intptrGlbMemAlloc;
            decimal dcmAdaptGain;
            uint uintBufferSizeMdf4 = 0;

            for (int i = 0; i < DEF_SLOT_MAX_VALUE; i++)
            {
                esiChInfoList[i] = new SettingInfo(DEF_CHANNEL_MAX_VALUE);
            }

            // The progress value advances once here for the header phase and once more for each
            // data file further down.
            pbvvViewData.ProBarNameValue = pbvvViewData.ProBarNameValue + 1;

            bolReadFlag = true;
            bolWriteFlag = false;

            // Status fields are set before each read or write phase, so they always name the
            // folder and file currently in use.
            strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + strDataFolderKey;
            // GetSamplingCycleVal fills the cycle value and unit, the output format text and the X
            // factor later used to divide the MDF4 master-channel values.
            GetSamplingCycleVal(intSamplingCycle, gintExtSamplingType, ref dblSamplingCycleVal, ref strSamplingCycleUnit, ref strOutputFileFormatMethodVal, ref dblOutputFileXFactor);
            arrRecordInfoHeader = GetRecordInfoHeader(dtRow.TestFolderPath, strDataFolderKey, dtRow.TestName, dtRow.TestDate, strOutputFileFormatMethodVal, ref strChFactor);
            arrChInfoData = GetChInfoHeader(dtRow.TestFolderPath, strDataFolderKey, ref intActiveChVal, ref esiChInfoList);
            // GetDataInfoHeader also returns the record size, the starting bit offset and the
            // per-channel size, name/unit and slot/channel index lists that the MDF4 channel setup
            // below relies on; all three lists are read with the same index.
            arrDataInfoData = GetDataInfoHeader(dtRow.TestFolderPath, strDataFolderKey, esiChInfoList, intSamplingCycle, strSamplingCycleUnit, ref bolStatusFlag, ref bolPPFlag, ref intDataSize, ref intSamplingBitOffset, ref lstChSizeAy, ref lstChName_UnitAy, ref lstChTypeIndexAy);

            strUseFile = DEF_REC_DATA_INFO_FILE_NAME;
            // The byte size of one sample comes from the INI info file in the data folder;
            // long.Parse throws if that value is not an integer.
            lngOneSampleSize = long.Parse(Utility.GetIniValueString(Path.Combine(dtRow.TestFolderPath, strDataFolderKey, DEF_REC_DATA_INFO_FILE_NAME), strHeaderSection, "OneSampleSize", new UTF8Encoding(false)));
            // Builds a standard "D" format string whose width comes from GetDigits applied to the
            // estimated number of CSV files (samples after thinning divided by rows per file), so
            // every file number is padded to the same width.
            strFileName2digit = "D" + Utility.GetDigits(lngSampleCount / lngThinning / gintMaxSize);

            bolReadFlag = false;
            bolWriteFlag = true;

            strUseFolder = Path.GetFileName(strOutputFolderPath);
            if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
            {
                // CSV file numbering starts at 1; the same number is reused until the row limit
                // forces the next file.
                intFileNameNumber++;
                strUseFile = dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit));
                // WriteAllLines creates or overwrites the file; with headers on, the record and
                // channel sections come first, and in either case the data-info lines end the
                // header block.
                if (gbolHeaderOutput == true)
                {
                    File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrRecordInfoHeader, System.Text.Encoding.UTF8);
                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrChInfoData, System.Text.Encoding.UTF8);
                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrDataInfoData, System.Text.Encoding.UTF8);
                }
                else
                {
                    File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrDataInfoData, System.Text.Encoding.UTF8);
                }
                // The channel array is allocated in CSV mode as well because SetAdConvertData
                // takes it by ref in both modes.
                mciChInfoAry = new MDF4WriterAPI.stChannelInfo[lstChSizeAy.Count];
            }
            else
            {
                intFileNameNumber++;
                strUseFile = dtRow.TestName + string.Format(strMdf4FileName, intFileNameNumber);
                // MDF4 blocks are opened in a fixed order: file, FH, HD, DG, then CG with the
                // record size intDataSize; the channel blocks that belong to the CG are only
                // created after all data have been written.
                MDF4WriterAPI.CreateMDF4(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strMdf4FileName, intFileNameNumber)), "RA3100", 410, strAppLanguage);
                // The FH comment carries the application version from strAppVersion.
                MDF4WriterAPI.CreateFH(string.Format("<FHcomment><TX>created</TX><tool_id>RA3100 FileConverter</tool_id><tool_vendor>MisaRen Company, Limited</tool_vendor><tool_version>{0}</tool_version></FHcomment>", strAppVersion));
                // The test date is parsed as local time and given the zone's standard UTC offset
                // (BaseUtcOffset, not a daylight-adjusted one) before it is turned into Unix
                // seconds.
                MDF4WriterAPI.CreateHD("<HDcomment><TX></TX><common_properties><e name=\"author\"></e><e name=\"department\"></e><e name=\"project\"></e><e name=\"subject\"></e></common_properties></HDcomment>", (ulong)new DateTimeOffset(DateTime.Parse(dtRow.TestDate), TimeZoneInfo.Local.BaseUtcOffset).ToUnixTimeSeconds(), 1u);
                MDF4WriterAPI.CreateDG();
                MDF4WriterAPI.CreateCG(dtRow.TestName, dtRow.TestName + "_RA3100_" + strChFactor, intDataSize);
                mciChInfoAry = new MDF4WriterAPI.stChannelInfo[lstChSizeAy.Count];

                lngCycleCnt = 0UL;
                // Largest multiple of the record size not above 4194304 bytes. Example:
                // intDataSize 24 gives 4194304 / 24 = 174762 records, so 4194288 bytes; the buffer
                // is written out when it reaches this size.
                uintBufferSizeMdf4 = (uint)(intDataSize * (4194304 / intDataSize));
                // A master channel is set up unless the cycle code is 0x3F with no external
                // sampling type; the sync type is 1, 2 or 3 for external time, angle or distance
                // sampling with code 0x3F, and 1 in every other case.
                if (intSamplingCycle != 0x3F || gintExtSamplingType != (int)ExternalSampling.EnumExtSamplingNONE)
                {
                    mciChInfo = new MDF4WriterAPI.stChannelInfo();
                    mciChInfo.intCNType = 2;
                    if (intSamplingCycle == 0x3F && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingTime)
                    {
                        mciChInfo.intCNSyncType = 1;
                    }
                    else if (intSamplingCycle == 0x3F && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingAngle)
                    {
                        mciChInfo.intCNSyncType = 2;
                    }
                    else if (intSamplingCycle == 0x3F && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingDistance)
                    {
                        mciChInfo.intCNSyncType = 3;
                    }
                    else
                    {
                        mciChInfo.intCNSyncType = 1;
                    }
                    // The master channel uses data type 4 with an 8-unit width and an identity
                    // conversion (offset 0, gain 1), matching the 8 bytes of
                    // BitConverter.GetBytes(double) appended per sample below.
                    mciChInfo.intCNDataType = 4;
                    mciChInfo.intCNBitOffset = 0;
                    mciChInfo.intCNBitCount = 8;
                    mciChInfo.intCNFlags = 0;
                    mciChInfo.dblCNRangeMin = 0;
                    mciChInfo.dblCNRangeMax = 0;
            // With cycle code 0x3F the master channel takes its name from the external sampling
            // signal list and its unit from the sampling cycle unit; otherwise it is TIME in
            // seconds.
            if (intSamplingCycle == 0x3F)
            {
                mciChInfo.chCNTXName = estrExtSamplingSignalName[gintExtSamplingType];
                mciChInfo.chCNTXUnit = strSamplingCycleUnit;
            }
            else
            {
                mciChInfo.chCNTXName = "TIME";
                mciChInfo.chCNTXUnit = "sec";
            }
                    mciChInfo.chCNTXComment = string.Empty;
                    mciChInfo.dblCCRangeMin = 0;
                    mciChInfo.dblCCRangeMax = 0;
                    mciChInfo.dblCCValOffset = 0;
                    mciChInfo.dblCCValGain = 1;
                    mciChInfo.chCCTXName = string.Empty;
                    mciChInfo.chCCTXUnit = string.Empty;
                    mciChInfo.chCCTXComment = string.Empty;

                    // This flag both makes the sample loop append a master value to each MDF4
                    // record and makes the end of the run create the master channel block.
                    bolChInfoFlag = true;
                }

                // intLineVal here accumulates channel offsets; it is later reused as a row count
                // during CSV splitting.
                intLineVal = intSamplingBitOffset;
            // Offsets are laid out back to back in the same unit as lstChSizeAy. Example: start
            // offset 8 with sizes 2, 2, 1 gives offsets 8, 10, 12.
            for (int i = 0; i < mciChInfoAry.Length; i++)
            {
                mciChInfoAry[i].intCNType = 0;
                mciChInfoAry[i].intCNSyncType = 0;

                // Channel size picks the data type code: 8 gives 4, 2 gives 2, and 1 or any other
                // size gives 0.
                if (lstChSizeAy[i] == 8)
                {
                    mciChInfoAry[i].intCNDataType = 4;
                }
                else if (lstChSizeAy[i] == 2)
                {
                    mciChInfoAry[i].intCNDataType = 2;
                }
                else if (lstChSizeAy[i] == 1)
                {
                    mciChInfoAry[i].intCNDataType = 0;
                }
                else
                {
                    mciChInfoAry[i].intCNDataType = 0;
                }

                mciChInfoAry[i].intCNBitOffset = intLineVal;
                intLineVal = intLineVal + lstChSizeAy[i];
                mciChInfoAry[i].intCNBitCount = lstChSizeAy[i];
                mciChInfoAry[i].intCNFlags = 0x08;
                // Both range pairs start inverted, MaxValue as minimum and MinValue as maximum,
                // for every data channel.
                mciChInfoAry[i].dblCNRangeMin = double.MaxValue;
                mciChInfoAry[i].dblCNRangeMax = double.MinValue;
                mciChInfoAry[i].chCNTXName = lstChName_UnitAy[i][0];
                // Square brackets are stripped from the unit text before it is stored.
                mciChInfoAry[i].chCNTXUnit = lstChName_UnitAy[i][1].Replace("[", string.Empty).Replace("]", string.Empty);

                // A slot index of 99 marks a channel with no slot settings; it gets an empty
                // comment and an identity conversion.
                if (lstChTypeIndexAy[i][0] == 99)
                {
                    mciChInfoAry[i].chCNTXComment = string.Empty;
                    mciChInfoAry[i].dblCCRangeMin = double.MaxValue;
                    mciChInfoAry[i].dblCCRangeMax = double.MinValue;
                    mciChInfoAry[i].dblCCValOffset = 0;
                    mciChInfoAry[i].dblCCValGain = 1;
                    mciChInfoAry[i].chCCTXName = mciChInfoAry[i].chCNTXName;
                    mciChInfoAry[i].chCCTXUnit = mciChInfoAry[i].chCNTXUnit;
                    mciChInfoAry[i].chCCTXComment = mciChInfoAry[i].chCNTXComment;
                }
                else
                {
                    // The comment comes from the channel-info lines, indexed as if there were one
                    // leading line followed by four lines per slot. Example: slot 2, channel 1
                    // reads entry 1 + 2*4 + 1 = 10.
                    mciChInfoAry[i].chCNTXComment = arrChInfoData[1 + lstChTypeIndexAy[i][0] * 4 + lstChTypeIndexAy[i][1]];
                    mciChInfoAry[i].dblCCRangeMin = double.MaxValue;
                    mciChInfoAry[i].dblCCRangeMax = double.MinValue;
                    // Module type 8 takes its offset and gain from the MDF-specific arrays as they
                    // are; every other module type builds the gain below.
                    if (esiChInfoList[lstChTypeIndexAy[i][0]].intChModuleType == 8)
                    {
                        mciChInfoAry[i].dblCCValOffset = esiChInfoList[lstChTypeIndexAy[i][0]].dblChOffsetMDFAry[lstChTypeIndexAy[i][1]];
                        mciChInfoAry[i].dblCCValGain = esiChInfoList[lstChTypeIndexAy[i][0]].dblChGainMDFAry[lstChTypeIndexAy[i][1]];
                    }
                    else
                    {
                        mciChInfoAry[i].dblCCValOffset = esiChInfoList[lstChTypeIndexAy[i][0]].dblChOffsetAry[lstChTypeIndexAy[i][1]];
                        if (esiChInfoList[lstChTypeIndexAy[i][0]].intChTypeAry[lstChTypeIndexAy[i][1]] != 0)
                        {
                            // For non-zero channel types the gain is physical coefficient times
                            // gain, worked in decimal and then negated if the waveform is
                            // inverted. Example: coefficient 0.1, gain 2, inverted gives -0.2.
                            dcmAdaptGain = (decimal)esiChInfoList[lstChTypeIndexAy[i][0]].dblChCoefPhysicalAry[lstChTypeIndexAy[i][1]] * (decimal)esiChInfoList[lstChTypeIndexAy[i][0]].dblChGainAry[lstChTypeIndexAy[i][1]];
                            if (esiChInfoList[lstChTypeIndexAy[i][0]].bolChWaveInversionAry[lstChTypeIndexAy[i][1]] == true)
                            {
                                dcmAdaptGain = dcmAdaptGain * -1.0M;
                            }
                            mciChInfoAry[i].dblCCValGain = (double)dcmAdaptGain;
                        }
                        else
                        {
                            // Channel type 0 uses the plain coefficient as the gain, with the same
                            // inversion rule.
                            dcmAdaptGain = (decimal)esiChInfoList[lstChTypeIndexAy[i][0]].dblChCoefAry[lstChTypeIndexAy[i][1]];
                            if (esiChInfoList[lstChTypeIndexAy[i][0]].bolChWaveInversionAry[lstChTypeIndexAy[i][1]] == true)
                            {
                                dcmAdaptGain = dcmAdaptGain * -1.0M;
                            }
                            mciChInfoAry[i].dblCCValGain = (double)dcmAdaptGain;
                        }
                    }
                    mciChInfoAry[i].chCCTXName = mciChInfoAry[i].chCNTXName;
                    mciChInfoAry[i].chCCTXUnit = mciChInfoAry[i].chCNTXUnit;
                    mciChInfoAry[i].chCCTXComment = mciChInfoAry[i].chCNTXComment;
                }
            }
            }

            // Files are sorted by name length first, then by name, so numbered names come in
            // numeric order: a name ending in 9 comes before one ending in 10.
            foreach (string strFindFile in Directory.GetFiles(Path.Combine(dtRow.TestFolderPath, strDataFolderKey), string.Format(strDataFileName, "*"), SearchOption.TopDirectoryOnly).OrderBy(f => f.Length).ThenBy(f => f))
            {
                // On cancel, an open MDF4 file is saved and closed before returning; CSV files
                // keep whatever was already written.
                if (cToken.IsCancellationRequested)
                {
                    if (gintOutputFileFormat == (int)enumOutputFileFormat.MDF4)
                    {
                        MDF4WriterAPI.SaveMDF4();
                        MDF4WriterAPI.CloseMDF4();
                    }
                    return;
                }

                bolReadFlag = true;
                bolWriteFlag = false;

                strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + strDataFolderKey;
                strUseFile = Path.GetFileName(strFindFile);

                // Once the end point has been passed, remaining files are not opened but still
                // advance the progress value.
                if (lngEndPoint <= lngFileCurrentNumber)
                {
                    pbvvViewData.ProBarNameValue = pbvvViewData.ProBarNameValue + 1;
                    continue;
                }

                fsFileData = new FileStream(strFindFile, FileMode.Open, FileAccess.Read);

                // lngFileCurrentSize counts the unread bytes left in this file; the loop runs
                // while at least one whole sample remains.
                lngFileCurrentSize = fsFileData.Length; //次使うサイズ
                lngFileAllSize = lngFileCurrentSize / lngOneSampleSize;
                while (lngOneSampleSize <= lngFileCurrentSize)
                {
                    if (cToken.IsCancellationRequested)
                    {
                        if (gintOutputFileFormat == (int)enumOutputFileFormat.MDF4)
                        {
                            MDF4WriterAPI.SaveMDF4();
                            MDF4WriterAPI.CloseMDF4();
                        }
                        fsFileData.Close();
                        return;
                    }

                    if (lngEndPoint <= lngFileCurrentNumber)
                    {
                        break;
                    }

                    // Reads DEF_READ_DATA_MAX_VALUE samples when more bytes than that remain,
                    // otherwise everything left. Example: 250 bytes left with 100-byte samples
                    // reads all 250 but uses only 2 samples; the count drops to 0 and the loop
                    // ends.
                    if (((lngOneSampleSize) * (DEF_READ_DATA_MAX_VALUE)) < lngFileCurrentSize)
                    {
                        bteUseData = new byte[(lngOneSampleSize) * (DEF_READ_DATA_MAX_VALUE)];
                        lngFileAllSize = DEF_READ_DATA_MAX_VALUE;
                    }
                    else
                    {
                        bteUseData = new byte[lngFileCurrentSize];
                        lngFileAllSize = lngFileCurrentSize / lngOneSampleSize; //次使うサイズ
                    }

                    // The test uses the chunk's first index before it is advanced: a chunk that
                    // ends before the start point is skipped with a seek instead of a read.
                    if (lngFileCurrentNumber + lngFileAllSize < lngStartPoint) //順序注意
                    {
                        lngFileCurrentNumber = lngFileCurrentNumber + lngFileAllSize;

                        fsFileData.Seek((lngOneSampleSize) * (lngFileAllSize), SeekOrigin.Current);
                        lngFileCurrentSize = lngFileCurrentSize - bteUseData.Length;
                    }
                    else
                    {
                        fsFileData.Read(bteUseData, 0, bteUseData.Length); //次使うサイズ
                        lngFileCurrentSize = lngFileCurrentSize - bteUseData.Length;

                        // After the first kept sample, a chunk that ends at or before the next
                        // wanted absolute index is skipped whole; otherwise the absolute index is
                        // turned into an offset inside this chunk.
                        if (bolMaxSamplingPoint == true)
                        {
                            if ((lngFileCurrentNumber + lngFileAllSize) <= lngSamplingPoint)
                            {
                                lngFileCurrentNumber = lngFileCurrentNumber + lngFileAllSize;
                                continue;
                            }
                            else
                            {
                                lngSamplingPoint = lngSamplingPoint - lngFileCurrentNumber;
                            }
                        }
                        else
                        {
                            // First chunk that reaches the start point: begin at start point minus
                            // one. Example: 1000-sample chunks and start 2500 skip two chunks, so
                            // current is 2000 and the first offset is 499, absolute sample 2499.
                            lngSamplingPoint = lngStartPoint - lngFileCurrentNumber - 1;
                            bolMaxSamplingPoint = true;
                        }

                        for (long i = lngSamplingPoint; i < lngFileAllSize; i++)
                        {
                            lstUseData.Clear();

                            bteOneSampleData = new byte[lngOneSampleSize];
                            Array.Copy(bteUseData, i * lngOneSampleSize, bteOneSampleData, 0, lngOneSampleSize);
                            // The first field is absolute sample index times the cycle value; with
                            // the MDF4 master channel the same value divided by the X factor is
                            // stored as an 8-byte double.
                            lstUseData.Add(((lngFileCurrentNumber + i) * dblSamplingCycleVal).ToString());

                            if (bolChInfoFlag == true)
                            {
                                lstMdf4DataValueAtLayer.AddRange(BitConverter.GetBytes((lngFileCurrentNumber + i) * dblSamplingCycleVal / dblOutputFileXFactor));
                            }

                            // SetAdConvertData gets the raw sample bytes and adds the converted
                            // channel values to the text row and to the MDF4 byte buffer through
                            // its ref parameters.
                            SetAdConvertData(dtRow.TestFolderPath, strDataFolderKey, intActiveChVal, esiChInfoList, bolStatusFlag, bolPPFlag, bteOneSampleData, ref lstUseData, -1, false, -1, ref lstMdf4DataValueAtLayer, ref mciChInfoAry);
                            lngCycleCnt = lngCycleCnt + 1;

                            // Fields are joined with the chosen list separator after the default
                            // decimal symbol in each field is replaced by the chosen one.
                            lstOneSampleData.Add(string.Join(estrListSeparator[gintListSeparator], lstUseData.Select(s => s.Replace(estrDecimalSymbol[0], estrDecimalSymbol[gintDecimalSymbol])).ToArray()));

                            // Stores the next wanted absolute index and moves i to one before it,
                            // so the for increment lands on it. Example: thinning 3, chunk start
                            // 0, i 999 stores 1002; the next chunk starting at 1000 resumes at
                            // offset 2.
                            lngSamplingPoint = lngFileCurrentNumber + i + lngThinning; //この値で次の＋＝される
                            i = i + lngThinning - 1; // 1はForセンターにつく

                            if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
                            {
                                // Buffered rows are written only once they exceed
                                // DEF_WRITE_DATA_MAX_VALUE; anything smaller waits for the next
                                // flush or the end of the file.
                                if (DEF_WRITE_DATA_MAX_VALUE < lstOneSampleData.Count)
                                {
                                    bolReadFlag = false;
                                    bolWriteFlag = true;

                                    strUseFolder = Path.GetFileName(strOutputFolderPath);
                                    // Fills the current file up to gintMaxSize data rows, then
                                    // starts a new numbered file with headers. Example: limit
                                    // 1000, 800 already written, 500 buffered: 200 go to this file
                                    // and 300 to the next, leaving lngDataCount at 300.
                                    while (gintMaxSize < (lngDataCount + lstOneSampleData.Count))
                                    {
                                        strUseFile = dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit));
                                        intLineVal = gintMaxSize - (int)lngDataCount;
                                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), lstOneSampleData.GetRange(0, intLineVal).ToArray(), System.Text.Encoding.UTF8);
                                        lstOneSampleData.RemoveRange(0, intLineVal);
                                        lngDataCount = 0;
                                        intFileNameNumber++;
                                        strUseFile = dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit));
                                        if (gbolHeaderOutput == true)
                                        {
                                            File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrRecordInfoHeader, System.Text.Encoding.UTF8);
                                            File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrChInfoData, System.Text.Encoding.UTF8);
                                            File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrDataInfoData, System.Text.Encoding.UTF8);
                                        }
                                        else
                                        {
                                            File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrDataInfoData, System.Text.Encoding.UTF8);
                                        }
                                    }

                                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), lstOneSampleData.ToArray(), System.Text.Encoding.UTF8);
                                    lngDataCount = lngDataCount + lstOneSampleData.Count;
                                    lstOneSampleData.Clear();
                                    lstOneSampleData.TrimExcess();
                                    // The MDF4 byte buffer is also cleared in CSV mode so it does
                                    // not grow while only text rows are used.
                                    lstMdf4DataValueAtLayer.Clear();
                                    lstMdf4DataValueAtLayer.TrimExcess();

                                    bolReadFlag = true;
                                    bolWriteFlag = false;

                                    strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + strDataFolderKey;
                                    strUseFile = Path.GetFileName(strFindFile);

                                }
                            }
                            else
                            {
                                // In MDF4 mode, once the byte buffer reaches the block size it is
                                // copied to unmanaged memory, written, freed, and the CG cycle
                                // count is set to the number of samples so far; the text rows are
                                // discarded.
                                if (uintBufferSizeMdf4 <= lstMdf4DataValueAtLayer.Count)
                                {
                                    bolReadFlag = false;
                                    bolWriteFlag = true;

                                    strUseFolder = Path.GetFileName(strOutputFolderPath);
                                    strUseFile = dtRow.TestName + string.Format(strMdf4FileName, intFileNameNumber);

                                    intptrGlbMemAlloc = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(typeof(byte)) * lstMdf4DataValueAtLayer.Count);
                                    System.Runtime.InteropServices.Marshal.Copy(lstMdf4DataValueAtLayer.ToArray(), 0, intptrGlbMemAlloc, System.Runtime.InteropServices.Marshal.SizeOf(typeof(byte)) * lstMdf4DataValueAtLayer.Count);
                                    MDF4WriterAPI.WriteData(intptrGlbMemAlloc, lstMdf4DataValueAtLayer.Count, uintBufferSizeMdf4);
                                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(intptrGlbMemAlloc);
                                    lstMdf4DataValueAtLayer.Clear();
                                    lstMdf4DataValueAtLayer.TrimExcess();
                                    MDF4WriterAPI.SetCGCycleCount(lngCycleCnt);
                                    lstOneSampleData.Clear();
                                    lstOneSampleData.TrimExcess();

                                    bolReadFlag = true;
                                    bolWriteFlag = false;

                                    strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + strDataFolderKey;
                                    strUseFile = Path.GetFileName(strFindFile);
                                }
                            }

                            // Leaves the chunk once the next index would reach the end point, i
                            // falling one short of that index at this point. With end 1500,
                            // samples are kept for absolute indices up to 1499, so both start and
                            // end points count from one.
                            if (lngEndPoint - 1 <= lngFileCurrentNumber + i) //分かりにくい。意味、ループを離れる=i/でみるだから
                            {
                                break;
                            }
                        }

                        // Advances by the whole chunk even after an early break, so the end-point
                        // check before the next read stops the loop.
                        lngFileCurrentNumber = lngFileCurrentNumber + lngFileAllSize;
                    }
                }

                // After each data file, leftover CSV rows are written so no row stays buffered
                // across files; in MDF4 mode only the status fields change here and the bytes
                // carry over.
                if (0 < lstOneSampleData.Count || 0 < lstMdf4DataValueAtLayer.Count)
                {
                    bolReadFlag = false;
                    bolWriteFlag = true;

                    strUseFolder = Path.GetFileName(strOutputFolderPath);

                    if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
                    {
                        while (gintMaxSize < (lngDataCount + lstOneSampleData.Count))
                        {
                            strUseFile = dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit));
                            intLineVal = gintMaxSize - (int)lngDataCount;
                            File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), lstOneSampleData.GetRange(0, intLineVal).ToArray(), System.Text.Encoding.UTF8);
                            lstOneSampleData.RemoveRange(0, intLineVal);
                            lngDataCount = 0;
                            intFileNameNumber++;
                            strUseFile = dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit));
                            if (gbolHeaderOutput == true)
                            {
                                File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrRecordInfoHeader, System.Text.Encoding.UTF8);
                                File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrChInfoData, System.Text.Encoding.UTF8);
                                File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrDataInfoData, System.Text.Encoding.UTF8);
                            }
                            else
                            {
                                File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), arrDataInfoData, System.Text.Encoding.UTF8);
                            }
                        }

                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strCsvFileName, intFileNameNumber.ToString(strFileName2digit))), lstOneSampleData.ToArray(), System.Text.Encoding.UTF8);
                        lngDataCount = lngDataCount + lstOneSampleData.Count;
                        lstOneSampleData.Clear();
                        lstOneSampleData.TrimExcess();
                        lstMdf4DataValueAtLayer.Clear();
                        lstMdf4DataValueAtLayer.TrimExcess();
                    }
                }

                // Progress advances once per data file that was opened and read.
                fsFileData.Close();
                pbvvViewData.ProBarNameValue = pbvvViewData.ProBarNameValue + 1;
            }

            // Final MDF4 flush: when fewer bytes remain than the block size, the size passed to
            // WriteData is reduced to the remaining count.
            if (gintOutputFileFormat == (int)enumOutputFileFormat.MDF4)
            {
                if (lstMdf4DataValueAtLayer.Count != 0)
                {
                    strUseFile = dtRow.TestName + string.Format(strMdf4FileName, intFileNameNumber);

                    if (lstMdf4DataValueAtLayer.Count < uintBufferSizeMdf4)
                    {
                        uintBufferSizeMdf4 = (uint)lstMdf4DataValueAtLayer.Count;
                    }

                    intptrGlbMemAlloc = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(typeof(byte)) * lstMdf4DataValueAtLayer.Count);
                    System.Runtime.InteropServices.Marshal.Copy(lstMdf4DataValueAtLayer.ToArray(), 0, intptrGlbMemAlloc, System.Runtime.InteropServices.Marshal.SizeOf(typeof(byte)) * lstMdf4DataValueAtLayer.Count);
                    MDF4WriterAPI.WriteData(intptrGlbMemAlloc, lstMdf4DataValueAtLayer.Count, uintBufferSizeMdf4);
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(intptrGlbMemAlloc);
                    lstMdf4DataValueAtLayer.Clear();
                    lstMdf4DataValueAtLayer.TrimExcess();
                    MDF4WriterAPI.SetCGCycleCount(lngCycleCnt);
                    lstOneSampleData.Clear();
                    lstOneSampleData.TrimExcess();
                }

                // Channel blocks are created only now, after every SetAdConvertData call has had
                // the channel array by ref: the master channel first, if any, then the data
                // channels in list order, then the file is saved and closed.
                if (bolChInfoFlag == true)
                {
                    intptrGlbMemAlloc = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(typeof(MDF4WriterAPI.stChannelInfo)));
                    System.Runtime.InteropServices.Marshal.StructureToPtr(mciChInfo, intptrGlbMemAlloc, false);
                    MDF4WriterAPI.CreateCN(intptrGlbMemAlloc);
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(intptrGlbMemAlloc);
                }
                for (int i = 0; i < mciChInfoAry.Length; i++)
                {
                    intptrGlbMemAlloc = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(typeof(MDF4WriterAPI.stChannelInfo)));
                    System.Runtime.InteropServices.Marshal.StructureToPtr(mciChInfoAry[i], intptrGlbMemAlloc, false);
                    MDF4WriterAPI.CreateCN(intptrGlbMemAlloc);
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(intptrGlbMemAlloc);
                }

                MDF4WriterAPI.SaveMDF4();
                MDF4WriterAPI.CloseMDF4();
            }
            // The last stream opened was already closed in the loop; it stays null if no data file
            // was opened.
            if (fsFileData != null)
            {
                fsFileData.Dispose();
            }
        }
#endregion
    }
}
