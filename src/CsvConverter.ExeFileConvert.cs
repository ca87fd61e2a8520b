/*
 * Converts every selected test's recorded data into files under the configured save folder. The
 * method first copies the saved user settings into the class-wide static fields, then loops over
 * the test rows. For each row it reads the record-parameter file to decide which of printer,
 * storage and memory data are active. It then calls the joined or single-source conversion
 * routines. It checks the cancellation token between stages and advances the two progress bars.
 * The read/write flags are passed by reference to each routine, so their values when an exception
 * escapes decide which error message is returned.
 */
using System;
using System.Text;
using System.Windows.Forms;
using static RA3100FileConverterWPF.DataSetTestData;
using System.Threading;
using Microsoft.Win32;
using System.IO;
using System.Windows;
using System.Diagnostics;
#pragma warning disable 1591

namespace RA3100FileConverterWPF
{
    internal partial class CsvConverter
    {
        /// <summary>
        /// EXE本体実行
        /// </summary>
        /// <param name="cToken">中止トークン</param>
        /// <param name="dtTestRowAry">テスト履歴一覧</param>
        /// <param name="pbvvViewData">プログレスバー表示制御データ</param>
        /// <param name="strErrMsg">エラーメッセージ</param>
        /// <param name="strExMsg">例外メッセージ</param>
        /// <returns>結果(True:成功 False:失敗) </returns>
        public static bool ExeFileConvert(CancellationToken cToken,
                                          TestDataTableRow[] dtTestRowAry,
                                          ProgressBarValView pbvvViewData,
                                          ref string strErrMsg,
                                          ref string strExMsg)
        {
            // Stays false only if an exception is caught; a cancelled run returns true, so callers
            // must check the token themselves to tell cancellation from completion.
            bool bolResult = false;
            bool bolFileReadErr = false;
            bool bolFileWriteErr = false;
            bool bolPrinterFlag = false;
            bool bolStorageFlag = false;
            bool bolMemoryFlag = false;
            int intActiveChVal = 0;
            bool bolDataJoin = false;

            try
            {
                //設定ファイルのパラメータ読込み
                gintMaxSize = Properties.Settings.Default.OUTPUT_DATA_MAXSIZE;
                // Settings are copied once per call, before any row is handled, so a settings
                // change takes effect only on the next call.
                gbolPrinter = Properties.Settings.Default.PRINTER_CHECK_FLAG;
                glngPrinterStartPoint = Properties.Settings.Default.PRINTER_START_POINT;
                glngPrinterEndPoint = Properties.Settings.Default.PRINTER_END_POINT;
                glngPrinterThinning = Properties.Settings.Default.PRINTER_THINNING_VALUE;
                gbolStorage = Properties.Settings.Default.STORAGE_CHECK_FLAG;
                glngStorageStartPoint = Properties.Settings.Default.STORAGE_START_POINT;
                glngStorageEndPoint = Properties.Settings.Default.STORAGE_END_POINT;
                glngStorageThinning = Properties.Settings.Default.STORAGE_THINNING_VALUE;
                gbolMemory = Properties.Settings.Default.MEMORY_CHECK_FLAG;
                glngMemoryStartPoint = Properties.Settings.Default.MEMORY_START_POINT;
                glngMemoryEndPoint = Properties.Settings.Default.MEMORY_END_POINT;
                glngMemoryThinning = Properties.Settings.Default.MEMORY_THINNING_VALUE;
                gstrSaveFolderPath = Properties.Settings.Default.SAVE_FOLDER_PATH;
                gintOutputFileFormat = Properties.Settings.Default.OUTPUT_FILE_FORMAT;
                gbolDataJoinPM = Properties.Settings.Default.DATA_JOIN_PRINTER_MEMORY;
                gbolDataJoinSM = Properties.Settings.Default.DATA_JOIN_STORAGE_MEMORY;
                gintTriggerInfoOpt = Properties.Settings.Default.TRIGGER_INFO_OPTION;
                gdblExtSamplingDelta = Properties.Settings.Default.EXTERNAL_SAMPLING_DELTA;
                gstrExtSamplingUnit = Properties.Settings.Default.EXTERNAL_SAMPLING_UNIT;
                gintExtSamplingType = Properties.Settings.Default.EXTERNAL_SAMPLING_TYPE;
                gintInvalidCharsMode = Properties.Settings.Default.INVALID_CHARS_MODE;
                gintListSeparator = Properties.Settings.Default.LIST_SEPARATOR;
                gintDecimalSymbol = Properties.Settings.Default.DECIMAL_SYMBOL;
                gbolHeaderOutput = Properties.Settings.Default.HEADER_OUTPUT_FLAG;

                //「MDF4」選択時は以下設定を無条件にする
                if (gintOutputFileFormat == (int)enumOutputFileFormat.MDF4)
                {
                    // MDF4 output overrides the saved choices with tab and period, whatever the
                    // user selected.
                    gintListSeparator = (int)enumListSeparator.Tab;   //「タブ」
                    gintDecimalSymbol = (int)enumDecimalSymbol.Period;   //「ドット」
                }

                foreach (TestDataTableRow dr in dtTestRowAry)
                {
                    // Set before the parameter file is read, so an exception from here on reports
                    // a read error with strUseFolder and strUseFile unless a conversion routine
                    // changes the flag. strUseFolder holds the last segment of the test folder
                    // path.
                    bolFileReadErr = true;
                    bolFileWriteErr = false;
                    bolPrinterFlag = false;
                    bolStorageFlag = false;
                    bolMemoryFlag = false;
                    strUseFolder = Path.GetFileName(dr.TestFolderPath);
                    strUseFile = string.Empty;
                    bolDataJoin = false;

                    //「テストフォルダ」内の「RARecordParameter.txt」の各セクションの「RecordActive」で
                    //データ系統の有効・無効を判定する
                    //「1：有効」「0：無効」
                    strUseFile = DEF_REC_PARAM_FILE_NAME;

                    // Printer and storage count as active only when RecordActive is exactly "1".
                    // Memory, below, is tested the other way: any value other than "0" makes it
                    // active.
                    if (Utility.GetIniValueString(
                        Path.Combine(dr.TestFolderPath, DEF_REC_PARAM_FILE_NAME), DEF_REC_PARAM_SECSION_PRINTERPARAMETERS,
                        DEF_REC_PARAM_KEY_RECORDACTIVE, new UTF8Encoding(false)).Equals("1"))
                    {
                        bolPrinterFlag = true;
                    }

                    if (Utility.GetIniValueString(
                        Path.Combine(dr.TestFolderPath, DEF_REC_PARAM_FILE_NAME), DEF_REC_PARAM_SECSION_STORAGEPARAMETERS,
                        DEF_REC_PARAM_KEY_RECORDACTIVE, new UTF8Encoding(false)).Equals("1"))
                    {
                        bolStorageFlag = true;
                    }

                    if (!Utility.GetIniValueString(
                        Path.Combine(dr.TestFolderPath, DEF_REC_PARAM_FILE_NAME), DEF_REC_PARAM_SECSION_MEMORYPARAMETERS,
                        DEF_REC_PARAM_KEY_RECORDACTIVE, new UTF8Encoding(false)).Equals("0"))
                    {
                        bolMemoryFlag = true;
                    }

                    //分割数が0の時は、メモリ無効
                    if (dr.MemoryRecBlockNum == 0)
                    {
                        // A block count of 0 disables memory even when the parameter file marks it
                        // active.
                        bolMemoryFlag = false;
                    }

                    //処理行数
                    pbvvViewData.ProBarWholeValue++;

                    //各変換で、最大値をリセットする
                    pbvvViewData.ProBarNameValue = 0;

                    //ファイル数確認
                    pbvvViewData.ProBarNameMaximum = GetDataFileValue(dr.TestFolderPath, bolPrinterFlag, bolStorageFlag, bolMemoryFlag) + 1;  //選択したデータ系統の、ファイル数と行数を加算する

                    // ProBarNameMaximum was set one above the file count so that the single
                    // increment after all conversions of this row can reach it.
                    pbvvViewData.LabelName = dr.TestName;       //テスト名称表示

                    //中断チェック
                    if (cToken.IsCancellationRequested)
                    {
                        // This first check comes after the progress updates but before the output
                        // folder is created, so a cancelled row leaves no folder behind.
                        return bolResult = true;
                    }

                    //保存先フォルダ作成
                    if (!Directory.Exists(Path.Combine(gstrSaveFolderPath, dr.CsvSubFolderName)))
                    {
                        // Every routine below writes into this per-test subfolder of
                        // gstrSaveFolderPath.
                        Directory.CreateDirectory(Path.Combine(gstrSaveFolderPath, dr.CsvSubFolderName));
                    }

                    // The joined conversion needs the global switch and the per-test flag for both
                    // sources plus the join setting. For example, printer and memory both active
                    // with gbolDataJoinPM false gives a printer-only conversion here and a
                    // memory-only one further down.
                    if (gbolPrinter && bolPrinterFlag && gbolMemory && bolMemoryFlag && gbolDataJoinPM) //プリンタとメモリがTrue~無条件で行う
                    {
                        // Reset before each routine because the count is passed by reference and
                        // would otherwise carry over from the previous source.
                        intActiveChVal = 0;
                        ExeFileConvertPrinterMemoryMerge(cToken, pbvvViewData, dr, ref bolFileReadErr,
                                                         ref bolFileWriteErr, ref intActiveChVal, Path.Combine(gstrSaveFolderPath, dr.CsvSubFolderName)); //CSV変換処理
                        // Marks that memory data was already written as part of a join, which
                        // suppresses the memory-only conversion below.
                        bolDataJoin = true;
                    }
                    else if (gbolPrinter && bolPrinterFlag)                //プリンタがTrue、プリンタ設定で無効でない~プリンタ設定で無効のものは行わない
                    {
                        intActiveChVal = 0;
                        ExeFileConvertPrinter(cToken, pbvvViewData, dr, ref bolFileReadErr,
                                              ref bolFileWriteErr, ref intActiveChVal, Path.Combine(gstrSaveFolderPath, dr.CsvSubFolderName)); //CSV変換処理
                    }

                    //中断チェック
                    if (cToken.IsCancellationRequested)
                    {
                        return bolResult = true;
                    }

                    // Uses the same rule as the printer branch. If both joins are on, memory is
                    // merged twice, once with printer and once with storage, and is never written
                    // alone.
                    if (gbolStorage && bolStorageFlag && gbolMemory && bolMemoryFlag && gbolDataJoinSM) //ストレージとメモリがTrue~無条件で行う
                    {
                        intActiveChVal = 0;
                        ExeFileConvertStorageMemoryMerge(cToken, pbvvViewData, dr, ref bolFileReadErr,
                                                         ref bolFileWriteErr, ref intActiveChVal, Path.Combine(gstrSaveFolderPath, dr.CsvSubFolderName)); //CSV変換処理
                        bolDataJoin = true;
                    }
                    else if (gbolStorage && bolStorageFlag)                //ストレージがTrue、ストレージ設定で無効でない~ストレージ設定で無効のものは行わない
                    {
                        intActiveChVal = 0;
                        ExeFileConvertStorage(cToken, pbvvViewData, dr, ref bolFileReadErr,
                                              ref bolFileWriteErr, ref intActiveChVal, Path.Combine(gstrSaveFolderPath, dr.CsvSubFolderName)); //CSV変換処理
                    }

                    //中断チェック
                    if (cToken.IsCancellationRequested)
                    {
                        return bolResult = true;
                    }

                    // Memory-only output happens just when neither join ran for this row.
                    if (gbolMemory && bolMemoryFlag && !bolDataJoin)
                    //メモリがTrue、メモリ設定で無効でない、データ結合も行なっていない~メモリ設定で無効のものは行わない
                    {
                        intActiveChVal = 0;
                        ExeFileConvertMemory(cToken, pbvvViewData, dr, ref bolFileReadErr,
                                             ref bolFileWriteErr, ref intActiveChVal, Path.Combine(gstrSaveFolderPath, dr.CsvSubFolderName)); //CSV変換処理
                    }

                    //プログレスバー更新
                    pbvvViewData.ProBarNameValue++;

                    //少し待つ
                    Thread.Sleep(200);
                }

                // One extra step beyond the one per row, so an empty row array still moves the
                // overall bar once and returns true.
                pbvvViewData.ProBarWholeValue++;

                bolResult = true;
            }
            catch (Exception exp)
            {
                // Read errors take priority over write errors. Because the read flag is raised at
                // the start of each row, an exception before any routine runs gets the read
                // message. An exception while loading settings, before the loop, leaves both flags
                // false and gives the generic message.
                if (bolFileReadErr)
                {
                    // Names the test folder and the file in use when the failure happened.
                    strErrMsg = string.Format(Properties.Resources.ErrMsg03_1, strUseFolder, strUseFile);
                }
                else if (bolFileWriteErr)
                {
                    strErrMsg = string.Format(Properties.Resources.ErrMsg03_2, strUseFolder, strUseFile);
                }
                else
                {
                    strErrMsg = Properties.Resources.ErrMsg03_3;
                }

                // The stack trace is appended after a CRLF so that the caller can show or log the
                // full detail apart from the user-facing message.
                strExMsg = exp.Message + "\r\n" + exp.StackTrace;

                bolResult = false;
            }

            return bolResult;

        }

    }
}
#pragma warning restore 1591
