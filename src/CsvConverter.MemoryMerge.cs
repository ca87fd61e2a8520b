/*
 * Converts recorded memory-block data into CSV lines or MDF4 records, and builds the header and
 * file-count information that goes with them. GetStartMemoryPoint reads each memory block's sample
 * count and trigger offsets from the info INI. It places every block on the printer/storage
 * position scale, returns one MergeMemoryPoint per block, and reports the list position of the
 * first block that reaches the requested start. ExeMemoryMerge takes one such MergeMemoryPoint and
 * streams one memory file in chunks. It turns each selected sample into a positioned record
 * through SetAdConvertData and flushes lines to numbered CSV files or byte blocks to the MDF4
 * writer. The methods share static settings such as glngMemoryStartPoint, glngMemoryEndPoint,
 * glngMemoryThinning and the separator tables, and they update strUseFolder and strUseFile to name
 * the folder and file being read or written at each step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

namespace RA3100FileConverterWPF
{
    /// <summary>
    /// CSVコンバータ処理を制御するクラス
    /// </summary>
    partial class CsvConverter
    {
        #region メモリーマージ処理
        /// <summary>
        /// メモリーデータマージ処理
        /// </summary>
        /// <param name="cToken">キャンセルトークン</param>
        /// <param name="pbvvViewData">進捗率</param>
        /// <param name="dtRow">計測データ情報</param>
        /// <param name="bolReadFlag">読込フラグ</param>
        /// <param name="bolWriteFlag">書込フラグ</param>
        /// <param name="intActiveChVal">計測対象チャンネル数</param>
        /// <param name="strOutputFolderPath">出力先格納フォルダパス</param>
        /// <param name="setInfoAry">設定情報配列</param>
        /// <param name="strRecordInfoHeaderAry">記録情報配列</param>
        /// <param name="strChInfoHeaderAry">CH情報配列</param>
        /// <param name="strDataInfoHeaderAry">出力データヘッダ配列</param>
        /// <param name="bolStatusFlag">ステータス出力フラグ</param>
        /// <param name="bolPPFlag">P-P格納データ存在フラグ</param>
        /// <param name="strFileDigits">出力ファイル名連番格納フォーマット</param>
        /// <param name="intFileNumber">出力ファイル最終連番</param>
        /// <param name="lngWriteCount">出力行数</param>
        /// <param name="lstWriteData">書込データ格納配列</param>
        /// <param name="strOutputFileName">出力ファイル名書式</param>
        private static void ExeMemoryMerge(
            CancellationToken cToken,
            ProgressBarValView pbvvViewData,
            DataSetTestData.TestDataTableRow dtRow,
            ref bool bolReadFlag,
            ref bool bolWriteFlag,
            ref int intActiveChVal,
            string strOutputFolderPath,
            CsvConverter.SettingInfo[] setInfoAry,
            string[] strRecordInfoHeaderAry,
            string[] strChInfoHeaderAry,
            string[] strDataInfoHeaderAry,
            bool bolStatusFlag,
            bool bolPPFlag,
            string strFileDigits,
            ref int intFileNumber,
            ref long lngWriteCount,
            ref List<string> lstWriteData,
            int intStartMemoryNum,
            string strOutputFileName,
            CsvConverter.MergeMemoryPoint smpStartMemoryPoint,
            ref decimal decEndMemoryPoint,
            int intM4OneSampleBytes,
            ref MDF4WriterAPI.stChannelInfo[] stM4ChInfo,
            ref List<byte> lstM4WriteData,
            ref ulong ulngM4WriteCount,
            bool bolM4MasterFlag,
            ref uint uintM4BlockSize)
        {
            // lngOneSampleByte is the byte size of one sample for all channels, read from the info
            // INI. lngMemoryFileByte starts at the file length and counts down the bytes not yet
            // read or skipped, so it drives both the chunk loop and the size of the last chunk.
            long lngOneSampleByte = 0;
            long lngMemoryFileByte = 0;
            long lngSamplingCount;
            byte[] bytMemoryReadData;
            long lngCopyCount = 0;
            bool bolCopyFlag = false;
            long i;
            long lngCounter;
            List<string> strTempWriteData = new List<string>();
            int intNumber = 0;
            FileStream fsMemoryReader = null;
            decimal decCalcPoint;
            // Progress advances once here and once after the file is finished. A cancelled run
            // returns early and skips the second step.
            pbvvViewData.ProBarNameValue += 1;
            // 読込処理進捗開始
            bolReadFlag = true;
            bolWriteFlag = false;
            CsvConverter.strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;
            // The file number formatted into DEF_MEMORY_DATA_FILE_NAME is intStartMemoryNum + 1,
            // whereas the INI section suffix read below uses intStartMemoryNum unchanged.
            var strMemoryFilePath = Path.Combine(
                dtRow.TestFolderPath,
                DEF_REC_DATA_FOLDER_NAME_MEMORY,
                string.Format(DEF_MEMORY_DATA_FILE_NAME, (intStartMemoryNum + 1).ToString()));
            bolReadFlag = true;
            bolWriteFlag = false;

            CsvConverter.strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;
            // The stream is read strictly forward: skipped chunks advance it with Seek and used
            // chunks with Read, so its position always matches lngCounter samples.
            fsMemoryReader = new FileStream(strMemoryFilePath, FileMode.Open, FileAccess.Read);
            lngMemoryFileByte = fsMemoryReader.Length;
            CsvConverter.strUseFile = DEF_REC_DATA_INFO_FILE_NAME;
            // long.Parse throws if the text returned for the one-sample-size key is not an
            // integer.
            lngOneSampleByte = long.Parse(Utility.GetIniValueString(
                Path.Combine(
                dtRow.TestFolderPath,
                DEF_REC_DATA_FOLDER_NAME_MEMORY,
                DEF_REC_DATA_INFO_FILE_NAME),
                DEF_REC_DATA_INFO_MEMORY_SECSION_BLOCK + intStartMemoryNum.ToString(),
                DEF_REC_DATA_INFO_MEMORY_KEY_ONESAMPLESIZE,
                new System.Text.UTF8Encoding(false)
                ));
            // Each pass of the loop replaces this with the number of samples in the current chunk.
            lngSamplingCount = dtRow.Memory;

            // lngCounter is the zero-based index, within this file, of the first sample of the
            // current chunk. glngMemoryStartPoint and glngMemoryEndPoint are 1-based sample
            // numbers compared against it.
            lngCounter = 0;
            // The loop runs while at least one whole sample's bytes remain, so trailing bytes
            // shorter than a sample are never read.
            while (lngOneSampleByte <= lngMemoryFileByte)
            {
                // メモリーデータ処理
                if (cToken.IsCancellationRequested) { fsMemoryReader.Close(); return; }

                // Reading stops once the next chunk would begin at or past the end sample number.
                if (glngMemoryEndPoint <= lngCounter)
                {
                    break;
                }

                // Chunks hold at most DEF_READ_DATA_MAX_VALUE samples, and the final chunk takes
                // all remaining bytes, with integer division dropping any partial sample from its
                // count. Example: with 10-byte samples, a maximum of 1,000 and 5,005 bytes left,
                // the chunk is 5,005 bytes and 500 samples.
                if (lngOneSampleByte * DEF_READ_DATA_MAX_VALUE < lngMemoryFileByte)
                {
                    bytMemoryReadData = new byte[lngOneSampleByte * DEF_READ_DATA_MAX_VALUE];
                    lngSamplingCount = DEF_READ_DATA_MAX_VALUE;
                }
                else
                {
                    bytMemoryReadData = new byte[lngMemoryFileByte];
                    lngSamplingCount = lngMemoryFileByte / lngOneSampleByte;
                }
                // A chunk that ends before the start sample is skipped with Seek rather than read.
                // Example: with start 2,500 and 1,000-sample chunks, the chunks at counters 0 and
                // 1,000 are skipped (1,000 and 2,000 are below 2,500), and the one at 2,000 is
                // read.
                if (lngCounter + lngSamplingCount < glngMemoryStartPoint)
                {
                    // 出力対象まで飛ばす
                    lngCounter += lngSamplingCount;
                    fsMemoryReader.Seek(lngOneSampleByte * lngSamplingCount, SeekOrigin.Current);
                    // The skipped bytes are counted off so the loop condition and last-chunk
                    // sizing see only what is still unread.
                    lngMemoryFileByte -= bytMemoryReadData.Length;
                }
                else
                {
                    fsMemoryReader.Read(bytMemoryReadData, 0, bytMemoryReadData.Length);
                    lngMemoryFileByte -= bytMemoryReadData.Length;
                    // Inside the for loop lngCopyCount is an index within the chunk. Between
                    // chunks it holds the absolute file index of the next sample due, set by the
                    // thinning step or by a sample before the start position, so it is made
                    // relative here.
                    if (bolCopyFlag)
                    {
                        // If thinning jumps past this whole chunk, its bytes are discarded, and
                        // the while loop checks cancellation and the end point before reading the
                        // next chunk.
                        if (lngCounter + lngSamplingCount <= lngCopyCount)
                        {
                            lngCounter += lngSamplingCount;
                            continue;
                        }
                        else
                        {
                            lngCopyCount -= lngCounter;
                        }
                    }
                    else
                    {
                        // For the first chunk that reaches the start, the 1-based start sample
                        // number becomes an index within the chunk. Example: start 2,500 with
                        // lngCounter 2,000 gives index 499.
                        lngCopyCount = glngMemoryStartPoint - lngCounter - 1;
                        bolCopyFlag = true;
                    }
                    // i is the index within the chunk, and lngCounter + i is the sample's index in
                    // the file.
                    for (i = lngCopyCount; i < lngSamplingCount; i++)
                    {
                        // メモリーデータ出力
                        strTempWriteData.Clear();
                        // A separate copy of one sample is made so SetAdConvertData receives
                        // exactly lngOneSampleByte bytes.
                        byte[] byteOneSampleData = new byte[lngOneSampleByte];
                        Array.Copy(
                            bytMemoryReadData,
                            i * lngOneSampleByte,
                            byteOneSampleData,
                            0,
                            lngOneSampleByte);
                        // The sample's position is the block's start position plus the file index
                        // times the memory cycle, scaled by the PS/M ratio. Example:
                        // decStartPointData 0, index 40, dblCycleM 0.01 and ratio 1 give 0.4.
                        decCalcPoint =
                            smpStartMemoryPoint.decStartPointData
                            + (decimal)((lngCounter + i) * smpStartMemoryPoint.dblCycleM * smpStartMemoryPoint.dblSecRatioPSM);

                        // Samples before decStartPointSP are not written, but they still advance
                        // lngCopyCount, so a following chunk resumes right after the last sample
                        // checked.
                        if (smpStartMemoryPoint.decStartPointSP <= decCalcPoint)
                        {
                            // 出力データ配列にメモリーデータ格納
                            strTempWriteData.Add(decCalcPoint.ToString());

                            // For the MDF4 master channel, the position is divided by both seconds
                            // ratios and appended as an 8-byte double before SetAdConvertData
                            // runs.
                            if (bolM4MasterFlag)
                                lstM4WriteData.AddRange(BitConverter.GetBytes((double)(decCalcPoint / (decimal)smpStartMemoryPoint.dblSecRatioPSM / (decimal)(smpStartMemoryPoint.dblSecRatioM))));

                            // int64TriggerPoint is compared as a 1-based number. Only the sample
                            // at file index int64TriggerPoint - 1 passes 1 as the trigger
                            // argument; every other sample passes 0.
                            if (lngCounter + i == smpStartMemoryPoint.int64TriggerPoint - 1)
                            {
                                SetAdConvertData(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY, intActiveChVal, setInfoAry, bolStatusFlag, bolPPFlag, byteOneSampleData, ref strTempWriteData, gintTriggerInfoOpt, true, 1, ref lstM4WriteData, ref stM4ChInfo);
                            }
                            else
                            {
                                SetAdConvertData(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY, intActiveChVal, setInfoAry, bolStatusFlag, bolPPFlag, byteOneSampleData, ref strTempWriteData, gintTriggerInfoOpt, true, 0, ref lstM4WriteData, ref stM4ChInfo);
                            }
                            // This counts output records across chunks and across calls, and the
                            // running total is handed to SetCGCycleCount when an MDF4 block is
                            // flushed.
                            ulngM4WriteCount++;
                            // In each field, the text estrDecimalSymbol[0] is replaced with the
                            // selected decimal symbol, and the fields are then joined with the
                            // selected list separator into one line.
                            lstWriteData.Add(String.Join(estrListSeparator[gintListSeparator], strTempWriteData.Select(s => s.Replace(estrDecimalSymbol[0], estrDecimalSymbol[gintDecimalSymbol])).ToArray()));

                            // Thinning sets lngCopyCount to the absolute index of the next sample
                            // to output and moves i so the loop's i++ lands on it. Example:
                            // glngMemoryThinning 3, lngCounter 0 and i 10 give lngCopyCount 13 and
                            // i 12, then 13.
                            lngCopyCount = (lngCounter + i + glngMemoryThinning);
                            i += glngMemoryThinning - 1;

                            // This is recomputed with the advanced i, which is the index just
                            // before the next output sample. With thinning 1 it equals the sample
                            // just written.
                            decCalcPoint =
                                smpStartMemoryPoint.decStartPointData
                                + (decimal)((lngCounter + i) * smpStartMemoryPoint.dblCycleM * smpStartMemoryPoint.dblSecRatioPSM);

                            // Setting lngMemoryFileByte to zero makes the while condition fail
                            // after the counter update, so no further chunk is read.
                            if (smpStartMemoryPoint.decEndPointSP <= decCalcPoint)
                            {
                                // 終了点に達したので後のチャンクも読まない
                                lngMemoryFileByte = 0;
                                break;
                            }

                            // CSV lines are flushed in batches. Any other output format collects
                            // bytes for the MDF4 writer instead.
                            if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
                            {
                                // Once more than DEF_WRITE_DATA_MAX_VALUE lines are pending,
                                // exactly that many are appended to the current numbered file.
                                // lngWriteCount tracks the data lines already in that file.
                                if (DEF_WRITE_DATA_MAX_VALUE < lstWriteData.Count)
                                {
                                    bolReadFlag = false;
                                    bolWriteFlag = true;
                                    CsvConverter.strUseFolder = Path.GetFileName(strOutputFolderPath);
                                    CsvConverter.strUseFile = dtRow.TestName + string.Format(strOutputFileName, intFileNumber.ToString(strFileDigits));
                                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strOutputFileName, intFileNumber.ToString(strFileDigits))), lstWriteData.GetRange(0, DEF_WRITE_DATA_MAX_VALUE).ToArray(), System.Text.Encoding.UTF8);
                                    lstWriteData.RemoveRange(0, DEF_WRITE_DATA_MAX_VALUE);
                                    lngWriteCount += DEF_WRITE_DATA_MAX_VALUE;
                                    bolReadFlag = true;
                                    bolWriteFlag = false;
                                    CsvConverter.strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;
                                }
                                // When the file would pass gintMaxSize data lines, only enough
                                // lines to reach gintMaxSize are appended, the file number
                                // advances, and the next file is created with headers. Lines still
                                // pending stay in lstWriteData for later writes to the new file.
                                // Example: gintMaxSize 10,000, lngWriteCount 9,500 and 600 pending
                                // give 500 written and 100 kept.
                                if (gintMaxSize < lngWriteCount + lstWriteData.Count)
                                {
                                    // 出力
                                    bolReadFlag = false;
                                    bolWriteFlag = true;
                                    CsvConverter.strUseFolder = Path.GetFileName(strOutputFolderPath);
                                    CsvConverter.strUseFile = dtRow.TestName + string.Format(strOutputFileName, intFileNumber.ToString(strFileDigits));
                                    intNumber = gintMaxSize - (int)lngWriteCount;
                                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strOutputFileName, intFileNumber.ToString(strFileDigits))), lstWriteData.GetRange(0, intNumber).ToArray(), System.Text.Encoding.UTF8);
                                    lstWriteData.RemoveRange(0, intNumber);
                                    lngWriteCount = 0;
                                    // 書込ファイル数を増やす
                                    intFileNumber++;
                                    CsvConverter.strUseFile = dtRow.TestName + string.Format(strOutputFileName, intFileNumber.ToString(strFileDigits));
                                    // File.WriteAllLines creates or overwrites the new file, so it
                                    // starts with its headers. With gbolHeaderOutput false, only
                                    // strDataInfoHeaderAry is written.
                                    if (gbolHeaderOutput)
                                    {
                                        // 出力先ファイルに記録情報、CH情報、出力データのヘッダ出力
                                        File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strOutputFileName, intFileNumber.ToString(strFileDigits))), strRecordInfoHeaderAry, System.Text.Encoding.UTF8);
                                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strOutputFileName, intFileNumber.ToString(strFileDigits))), strChInfoHeaderAry, System.Text.Encoding.UTF8);
                                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strOutputFileName, intFileNumber.ToString(strFileDigits))), strDataInfoHeaderAry, System.Text.Encoding.UTF8);
                                    }
                                    else
                                    {
                                        // 出力先ファイルに記録ヘッダのなし出力
                                        File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(strOutputFileName, intFileNumber.ToString(strFileDigits))), strDataInfoHeaderAry, System.Text.Encoding.UTF8);
                                    }
                                    bolReadFlag = true;
                                    bolWriteFlag = false;
                                    CsvConverter.strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;
                                }
                            }
                            else
                            {
                                // The MDF4 buffer is flushed once it holds at least
                                // uintM4BlockSize bytes. The whole buffer is passed, so a flush
                                // can carry somewhat more than uintM4BlockSize bytes.
                                if (uintM4BlockSize <= lstM4WriteData.Count)
                                {
                                    // 出力
                                    bolReadFlag = false;
                                    bolWriteFlag = true;
                                    CsvConverter.strUseFolder = Path.GetFileName(strOutputFolderPath);
                                    CsvConverter.strUseFile = dtRow.TestName + string.Format(strOutputFileName, intFileNumber);
                                    // The bytes are copied into CoTaskMem memory for the native
                                    // WriteData call, and that memory is freed as soon as the call
                                    // returns.
                                    IntPtr unmanagedPointer = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(typeof(byte)) * lstM4WriteData.Count);
                                    // Copy the array to unmanaged memory.
                                    System.Runtime.InteropServices.Marshal.Copy(lstM4WriteData.ToArray(), 0, unmanagedPointer, System.Runtime.InteropServices.Marshal.SizeOf(typeof(byte)) * lstM4WriteData.Count);
                                    MDF4WriterAPI.WriteData(unmanagedPointer, lstM4WriteData.Count, uintM4BlockSize);
                                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(unmanagedPointer);
                                    lstM4WriteData.Clear();
                                    lstM4WriteData.TrimExcess();
                                    // The record count is set right after the buffer is emptied,
                                    // so it covers all records counted so far.
                                    MDF4WriterAPI.SetCGCycleCount(ulngM4WriteCount);
                                    // Text lines are not written in MDF4 mode, so they are dropped
                                    // here to keep the list from growing.
                                    lstWriteData.Clear();
                                    lstWriteData.TrimExcess();

                                    bolReadFlag = true;
                                    bolWriteFlag = false;
                                    CsvConverter.strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;

                                }
                            }
                            // Reaching the 1-based end sample ends this chunk. After the counter
                            // update, the check at the top of the while loop then stops reading.
                            if (glngMemoryEndPoint - 1 <= lngCounter + i)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // 範囲前のサンプルも次のチャンクの開始位置に数える
                            lngCopyCount = lngCounter + i + 1;
                        }
                    }
                    lngCounter += lngSamplingCount;
                }
            }
            // The block's decEndPoint goes back through the ref parameter. A cancelled run returns
            // before this line and leaves that value unchanged.
            decEndMemoryPoint = smpStartMemoryPoint.decEndPoint;
            // メモリーデータ処理進捗終了
            if (fsMemoryReader != null)
            {
                fsMemoryReader.Close();
            }
            pbvvViewData.ProBarNameValue += 1;
            if (fsMemoryReader != null)
            {
                fsMemoryReader.Dispose();
            }
        }
        #endregion

        //-------------------------
        //処理
        //=========================
        #region プライベート
        /// <summary>
        /// 開始メモリポジションを取得
        /// </summary>
        /// <param name="dtRow">計測データ情報</param>
        /// <param name="strDataFolderKey">記録データフォルダ名</param>
        /// <param name="lngPSStartPoint">開始メモリポジション</param>
        /// <param name="lngPSEndPoint">終了メモリポジション</param>
        /// <param name="intStartMemoryNum">計測ファイル数</param>
        /// <returns>スタートメモリポジション情報配列</returns>
        private static MergeMemoryPoint[] GetStartMemoryPoint(
            DataSetTestData.TestDataTableRow dtRow,
            string strDataFolderKey,
            long lngPSStartPoint,
            long lngPSEndPoint,
            ref int intStartMemoryNum)
        {
            // Builds one MergeMemoryPoint per memory block in visiting order. Each holds the cycle
            // values, the block's positions on the printer/storage scale and the requested window
            // clamped to the block. intStartMemoryNum receives the array position of the first
            // block whose end reaches the printer/storage start position.
            List<MergeMemoryPoint> lstMemoryPoint = new List<MergeMemoryPoint>();
            MergeMemoryPoint smpMergeMemoryPoint;
            double dblCyclePS = 0;
            string strDataTypePS = string.Empty;
            string strDataTypeM = string.Empty;
            double dblCycleM = 0;
            double dblSecSamplePS = 0;
            string strDataTypeD = string.Empty;
            double dblSecSampleM = 0;
            string strDataTypeDM = string.Empty;
            long lngSampleCount;
            long lngMDataTypeTriggerPoint;
            long lngOffset;
            decimal decStartMemoryPoint;
            decimal decEndMemoryPoint;

            // MemoryRecBlockNum acts as a not-found marker. Only the first block whose end reaches
            // the start position replaces it, and it stays unchanged if no block does.
            intStartMemoryNum = dtRow.MemoryRecBlockNum;

            CsvConverter.strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_MEMORY;

            // The PS cycle comes from the printer or storage cycle according to strDataFolderKey.
            // For any other key, dblCyclePS and dblSecSamplePS stay 0, which makes both start and
            // end positions and the PSM ratio 0.
            if (strDataFolderKey.Equals(DEF_REC_DATA_FOLDER_NAME_PRINTER))
            {
                GetSamplingCycleVal(dtRow.PrinterCycle, gintExtSamplingType, ref dblCyclePS, ref strDataTypePS, ref strDataTypeD, ref dblSecSamplePS);
            }
            else if (strDataFolderKey.Equals(DEF_REC_DATA_FOLDER_NAME_STORAGE))
            {
                GetSamplingCycleVal(dtRow.StorageCycle, gintExtSamplingType, ref dblCyclePS, ref strDataTypePS, ref strDataTypeD, ref dblSecSamplePS);
            }
            GetSamplingCycleVal(dtRow.MemoryCycle, gintExtSamplingType, ref dblCycleM, ref strDataTypeM, ref strDataTypeDM, ref dblSecSampleM);

            // Start and end numbers are 1-based, so sample n sits at (n - 1) cycles. Example:
            // lngPSStartPoint 11 with dblCyclePS 0.5 gives 5.
            decStartMemoryPoint = (decimal)((lngPSStartPoint - 1) * dblCyclePS);
            decEndMemoryPoint = (decimal)((lngPSEndPoint - 1) * dblCyclePS);

            // Blocks are visited upward from MemoryStartBlockNo (1-based), wrapping around. When
            // the start block is above 1, one extra slot is counted and the slot just before the
            // start is skipped. Example: MemoryRecBlockNum 3 and MemoryStartBlockNo 3 give
            // intEndCount 4 and zero-based indexes 2, 3, 0, skipping 1. MemoryStartBlockNo 1 gives
            // 0, 1, 2.
            int intEndCount = dtRow.MemoryRecBlockNum;
            if (1 < dtRow.MemoryStartBlockNo)
            {
                intEndCount++;
            }
            for (int j = 0; j < intEndCount; j++)
            {
                int intNum = j + dtRow.MemoryStartBlockNo;
                if (intNum > intEndCount)
                {
                    intNum -= intEndCount;
                }
                intNum--;
                if (intNum != dtRow.MemoryStartBlockNo - 2)
                {
                    smpMergeMemoryPoint = new MergeMemoryPoint();
                    smpMergeMemoryPoint.intBlockIndex = intNum;
                    smpMergeMemoryPoint.dblCyclePS = dblCyclePS;
                    smpMergeMemoryPoint.dblCycleM = dblCycleM;
                    smpMergeMemoryPoint.dblSecRatioPS = dblSecSamplePS;
                    smpMergeMemoryPoint.dblSecRatioM = dblSecSampleM;
                    // Every memory-cycle position below is multiplied by this ratio, so it can be
                    // compared with decStartMemoryPoint and decEndMemoryPoint and with the
                    // positions computed in ExeMemoryMerge.
                    smpMergeMemoryPoint.dblSecRatioPSM = dblSecSamplePS / dblSecSampleM;
                    smpMergeMemoryPoint.decStartPointSP = decStartMemoryPoint;
                    smpMergeMemoryPoint.decEndPointSP = decEndMemoryPoint;

                    // long.Parse throws if the block's sample-count text is not an integer, and
                    // the same holds for the trigger-point count below.
                    smpMergeMemoryPoint.int64SamplingCount = long.Parse(Utility.GetIniValueString(
                        Path.Combine(
                        dtRow.TestFolderPath,
                        DEF_REC_DATA_FOLDER_NAME_MEMORY,
                        DEF_REC_DATA_INFO_FILE_NAME),
                        DEF_REC_DATA_INFO_MEMORY_SECSION_BLOCK + intNum.ToString(),
                        DEF_REC_DATA_INFO_MEMORY_KEY_SAMPLECOUNT,
                        new System.Text.UTF8Encoding(false)
                        ));
                    lngSampleCount = smpMergeMemoryPoint.int64SamplingCount;

                    // GetMemoryTriggerPoint is called with the 1-based block number, while the INI
                    // sections use the zero-based intNum.
                    smpMergeMemoryPoint.int64TriggerPoint = GetMemoryTriggerPoint(dtRow.TestFolderPath, intNum + 1);
                    lngMDataTypeTriggerPoint = smpMergeMemoryPoint.int64TriggerPoint;

                    smpMergeMemoryPoint.int64TotalSampleCountAtTriggerPoint = long.Parse(Utility.GetIniValueString(
                        Path.Combine(
                        dtRow.TestFolderPath,
                        DEF_REC_DATA_FOLDER_NAME_MEMORY,
                        DEF_REC_DATA_INFO_FILE_NAME),
                        DEF_REC_DATA_INFO_MEMORY_SECSION_BLOCK + intNum.ToString(),
                        DEF_REC_DATA_INFO_MEMORY_KEY_TOTALSAMPLECOUNTATTRIGGERPOINT,
                        new System.Text.UTF8Encoding(false)
                        ));
                    lngOffset = smpMergeMemoryPoint.int64TotalSampleCountAtTriggerPoint;

                    // The total count at the trigger minus the trigger point gives the block's
                    // first sample in running-count terms. decStartPointData is that sample's
                    // position, and decEndPointData is the position of the last sample,
                    // lngSampleCount - 1 samples later. Example: offset 1,000, trigger 200, 500
                    // samples, dblCycleM 0.01 and ratio 1 give 8.00 and 12.99.
                    smpMergeMemoryPoint.decStartPointData = (decimal)((lngOffset - lngMDataTypeTriggerPoint) * dblCycleM * smpMergeMemoryPoint.dblSecRatioPSM);
                    smpMergeMemoryPoint.decEndPointData = (decimal)((lngOffset - lngMDataTypeTriggerPoint + lngSampleCount - 1) * dblCycleM * smpMergeMemoryPoint.dblSecRatioPSM);

                    // The requested window is clamped to the block. A start number not below the
                    // sample count gives the position one past the last sample. An end number not
                    // below it gives the last sample's position.
                    if (glngMemoryStartPoint < lngSampleCount)
                    {
                        smpMergeMemoryPoint.decStartPoint = (decimal)((lngOffset - lngMDataTypeTriggerPoint + glngMemoryStartPoint - 1) * dblCycleM * smpMergeMemoryPoint.dblSecRatioPSM);
                    }
                    else
                    {
                        smpMergeMemoryPoint.decStartPoint = (decimal)((lngOffset - lngMDataTypeTriggerPoint + lngSampleCount) * dblCycleM * smpMergeMemoryPoint.dblSecRatioPSM);
                    }
                    if (glngMemoryEndPoint < lngSampleCount)
                    {
                        smpMergeMemoryPoint.decEndPoint = (decimal)((lngOffset - lngMDataTypeTriggerPoint + glngMemoryEndPoint - 1) * dblCycleM * smpMergeMemoryPoint.dblSecRatioPSM);
                    }
                    else
                    {
                        smpMergeMemoryPoint.decEndPoint = (decimal)((lngOffset - lngMDataTypeTriggerPoint + lngSampleCount - 1) * dblCycleM * smpMergeMemoryPoint.dblSecRatioPSM);
                    }
                    lstMemoryPoint.Add(smpMergeMemoryPoint);

                    // The stored value is the position in lstMemoryPoint, not the block index
                    // intNum.
                    if (intStartMemoryNum == dtRow.MemoryRecBlockNum)
                    {
                        if (decStartMemoryPoint <= smpMergeMemoryPoint.decEndPoint)
                        {
                            intStartMemoryNum = lstMemoryPoint.Count - 1;
                        }
                    }
                }
            }
            return lstMemoryPoint.ToArray();
        }
        #region 出力データファイルの件数を取得
        /// <summary>
        /// 出力データファイルの件数を取得
        /// </summary>
        /// <param name="strDataFolderPath">データファイル格納フォルダのパス</param>
        /// <param name="bolPrinterRecActFlag">Printerデータ</param>
        /// <param name="bolStorageRecActFlag">Storageデータ</param>
        /// <param name="bolMemoryRecActFlag">Memoryデータ</param>
        /// <returns>出力データファイルの件数</returns>
        private static int GetDataFileValue(string strDataFolderPath, bool bolPrinterRecActFlag, bool bolStorageRecActFlag, bool bolMemoryRecActFlag)
        {
            // Counts data files in the printer, storage and memory folders, each only when both
            // the global switch and the matching flag are set. Each folder's file-name pattern
            // uses "*" in place of the number, and Directory.GetFiles throws
            // DirectoryNotFoundException when an included folder does not exist.
            int intFileNum = 0;

            // The non-short-circuit & evaluates both booleans and gives the same result as &&
            // here.
            if (gbolPrinter & bolPrinterRecActFlag)
            {
                intFileNum += Directory.GetFiles(Path.Combine(strDataFolderPath, DEF_REC_DATA_FOLDER_NAME_PRINTER), string.Format(DEF_PRINTER_DATA_FILE_NAME, "*"), SearchOption.TopDirectoryOnly).Length;
            }
            if (gbolStorage & bolStorageRecActFlag)
            {
                intFileNum += Directory.GetFiles(Path.Combine(strDataFolderPath, DEF_REC_DATA_FOLDER_NAME_STORAGE), string.Format(DEF_STORAGE_DATA_FILE_NAME, "*"), SearchOption.TopDirectoryOnly).Length;
            }
            if (gbolMemory & bolMemoryRecActFlag)
            {
                intFileNum += Directory.GetFiles(Path.Combine(strDataFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY), string.Format(DEF_MEMORY_DATA_FILE_NAME, "*"), SearchOption.TopDirectoryOnly).Length;
            }

            return intFileNum;
        }
        #endregion

        #region 記録情報ヘッダの作成
        /// <summary>
        /// 記録情報ヘッダの作成
        /// </summary>
        /// <param name="strDataFolderPath">データファイル格納フォルダのパス</param>
        /// <param name="strDataFolderKey">記録データフォルダ名</param>
        /// <param name="strTitle">記録タイトル</param>
        /// <param name="strTime">記録開始時間</param>
        /// <param name="strSampling">記録サンプリング</param>
        /// <returns>記録情報ヘッダ</returns>
        private static string[] GetRecordInfoHeader(
            string strDataFolderPath,
            string strDataFolderKey,
            string strTitle,
            string strTime,
            string strSampling,
            ref string strM4RecordType)
        {
            // Builds the [Record Info] lines as name,value pairs, and through strM4RecordType the
            // record type and data type joined as type_datatype for MDF4. Values come from the
            // record info INI, the arguments and, for storage data, the parameter INI.
            List<string> strTempHeader = new List<string>();

            // strUseFile names the INI being read during the lookups that follow.
            CsvConverter.strUseFile = DEF_REC_INFO_FILE_NAME;
            strTempHeader.Add("[Record Info]");
            strTempHeader.Add("Name," +
                Utility.GetIniValueString(
                    Path.Combine(strDataFolderPath, DEF_REC_INFO_FILE_NAME),
                    DEF_REC_INFO_SECSION_COMPUTERNAME,
                    DEF_REC_INFO_KEY_COMPUTERNAME,
                    new System.Text.UTF8Encoding(false)
                ));
            strTempHeader.Add("S/N," +
                Utility.GetIniValueString(
                    Path.Combine(strDataFolderPath, DEF_REC_INFO_FILE_NAME),
                    DEF_REC_INFO_SECSION_SERIALNUMBER,
                    DEF_REC_INFO_KEY_SERIALNUMBER,
                    new System.Text.UTF8Encoding(false)
                ));
            // The version is read as three separate keys from the same section and joined as
            // major.minor.revision.
            strTempHeader.Add("Version," +
                Utility.GetIniValueString(
                    Path.Combine(strDataFolderPath, DEF_REC_INFO_FILE_NAME),
                    DEF_REC_INFO_SECSION_VERSION,
                    DEF_REC_INFO_KEY_MAJOR,
                    new System.Text.UTF8Encoding(false)) +
                "." +
                Utility.GetIniValueString(
                    Path.Combine(strDataFolderPath, DEF_REC_INFO_FILE_NAME),
                    DEF_REC_INFO_SECSION_VERSION,
                    DEF_REC_INFO_KEY_MINOR,
                    new System.Text.UTF8Encoding(false)) +
                "." +
                Utility.GetIniValueString(
                    Path.Combine(strDataFolderPath, DEF_REC_INFO_FILE_NAME),
                    DEF_REC_INFO_SECSION_VERSION,
                    DEF_REC_INFO_KEY_REVISION,
                    new System.Text.UTF8Encoding(false)));
            strTempHeader.Add("Record Title," + strTitle);
            strTempHeader.Add("Record Time," + strTime);
            // The combined keys PrinterMemory and StorageMemory give a type joined with "+". An
            // unknown key leaves the header value empty and strM4RecordType empty.
            switch (strDataFolderKey)
            {
                case DEF_REC_DATA_FOLDER_NAME_MEMORY:
                    strTempHeader.Add("Record Type," + DEF_REC_TYPE_NAME_MEMORY);
                    strM4RecordType = DEF_REC_TYPE_NAME_MEMORY;
                    break;
                case DEF_REC_DATA_FOLDER_NAME_PRINTER:
                    strTempHeader.Add("Record Type," + DEF_REC_TYPE_NAME_PRINTER);
                    strM4RecordType = DEF_REC_TYPE_NAME_PRINTER;
                    break;
                case DEF_REC_DATA_FOLDER_NAME_STORAGE:
                    strTempHeader.Add("Record Type," + DEF_REC_TYPE_NAME_STORAGE);
                    strM4RecordType = DEF_REC_TYPE_NAME_STORAGE;
                    break;
                case "PrinterMemory":
                    strTempHeader.Add("Record Type," + DEF_REC_TYPE_NAME_PRINTER + "+" + DEF_REC_TYPE_NAME_MEMORY);
                    strM4RecordType = DEF_REC_TYPE_NAME_PRINTER + "+" + DEF_REC_TYPE_NAME_MEMORY;
                    break;
                case "StorageMemory":
                    strTempHeader.Add("Record Type," + DEF_REC_TYPE_NAME_STORAGE + "+" + DEF_REC_TYPE_NAME_MEMORY);
                    strM4RecordType = DEF_REC_TYPE_NAME_STORAGE + "+" + DEF_REC_TYPE_NAME_MEMORY;
                    break;
                default:
                    strTempHeader.Add("Record Type,");
                    strM4RecordType = string.Empty;
                    break;
            }
            strTempHeader.Add("Sampling," + strSampling);
            CsvConverter.strUseFile = DEF_REC_PARAM_FILE_NAME;
            // Memory data is always Normal and printer data always P-P. Storage data depends on
            // the DATATYPE key: 0 means Normal, 1 means P-P, and anything else leaves the value
            // empty with no suffix added to strM4RecordType.
            switch (strDataFolderKey)
            {
                case DEF_REC_DATA_FOLDER_NAME_MEMORY:
                    strTempHeader.Add("Data Type," + "Normal");
                    strM4RecordType = strM4RecordType + "_" + "Normal";
                    break;
                case DEF_REC_DATA_FOLDER_NAME_PRINTER:
                case "PrinterMemory":
                    strTempHeader.Add("Data Type," + "P-P");
                    strM4RecordType = strM4RecordType + "_" + "P-P";
                    break;
                case DEF_REC_DATA_FOLDER_NAME_STORAGE:
                case "StorageMemory":
                    if (Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_PARAM_FILE_NAME), DEF_REC_PARAM_SECSION_STORAGEPARAMETERS, DEF_REC_PARAM_KEY_DATATYPE, new System.Text.UTF8Encoding(false)).Equals("0"))
                    {
                        strTempHeader.Add("Data Type," + "Normal");
                        strM4RecordType = strM4RecordType + "_" + "Normal";
                    }
                    else if (Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_PARAM_FILE_NAME), DEF_REC_PARAM_SECSION_STORAGEPARAMETERS, DEF_REC_PARAM_KEY_DATATYPE, new System.Text.UTF8Encoding(false)).Equals("1"))
                    {
                        strTempHeader.Add("Data Type," + "P-P");
                        strM4RecordType = strM4RecordType + "_" + "P-P";
                    }
                    else
                    {
                        strTempHeader.Add("Data Type,");
                        strM4RecordType = strM4RecordType + string.Empty;
                    }
                    break;
                default:
                    strTempHeader.Add("Data Type,");
                    strM4RecordType = strM4RecordType + string.Empty;
                    break;
            }
            // TriggeredTime is written with an empty value.
            strTempHeader.Add("TriggeredTime,");

            // In every line, including INI values and arguments, each occurrence of
            // estrListSeparator[0] is replaced with the selected separator. strM4RecordType is not
            // affected.
            return strTempHeader.Select(s => s.Replace(estrListSeparator[0], estrListSeparator[gintListSeparator])).ToArray();
        }
        #endregion
        #endregion
    }
}
