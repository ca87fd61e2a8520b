/*
 * Converts the printer recording of one test to CSV or MDF4 and merges in the separately stored
 * memory blocks in time order. The header readers fill the sensor settings and channel layout
 * first. Then the output is opened: CSV header lines, or the MDF4 file, header, data group and
 * channel group, with channel descriptors prepared. Printer data files are read in chunks of
 * fixed-size samples, and samples outside the start/end window or between thinning steps are
 * skipped. Before each kept sample, ExeMemoryMerge runs for every memory block whose start time
 * has been reached; it shares the pending rows, MDF byte buffer, file number and cycle count by
 * ref. Printer samples not later than the last merged memory end time are dropped, and MDF4
 * channels are created only after all data has been written.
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
    /// csv変換処理モジュールです。
    /// </summary>
    internal partial class CsvConverter
    {
        /// <summary>
        /// データファイル変換処理(印字メモリ分割保存時の結合変換)
        /// </summary>
        /// <param name="cToken">キャンセルトークン</param>
        /// <param name="pbvvViewData">進捗バービュー</param>
        /// <param name="dtRow">データセットクラス</param>
        /// <param name="bolReadFlag">リードフラグ</param>
        /// <param name="bolWriteFlag">ライトフラグ</param>
        /// <param name="intActiveChVal">活性チャンネルの数</param>
        /// <param name="strOutputFolderPath">抽出変換ファイル物格納フォルダ</param>
        private static void ExeFileConvertPrinterMemoryMerge(CancellationToken cToken, ProgressBarValView pbvvViewData, DataSetTestData.TestDataTableRow dtRow, ref bool bolReadFlag, ref bool bolWriteFlag, ref int intActiveChVal, string strOutputFolderPath)
        {
            // One SettingInfo per slot; GetChInfoHeader fills them by ref, and later steps index
            // this array by the sensor number stored in lstintAllChLocation.
            SettingInfo[] psiSensor = new SettingInfo[DEF_SLOT_MAX_VALUE];  //チャンネル情報
            double dblExtSamplingVal = 0;                                   //外部サンプリング周期
            string strExtSamplingUnit = string.Empty;                       //外部サンプリング単位
            string strSamplingText = string.Empty;                          //サンプリング周期の表示文字列
            double dblSamplingSecRatio = 0;                                 //秒換算の比率
            string[] strRecordInfo;                                         //記録情報リスト
            string[] strChInfo;                                             //各チャンネル情報リスト
            string[] strDataInfo;                                           //データ内容リスト
            bool bolStatusFlag = false;                                     //ステータスフラグを出力するか
            bool bolPPFlag = false;                                         //P-P値かどうか
            string strFileNameCount = string.Empty;                         //ファイル番号の書式設定
            // Starts at 0 and is incremented before the first file is created, so output numbering
            // begins at 1; ExeMemoryMerge can also advance it by ref when it starts new files.
            int intCsvFileCount = 0;                                 //繰返し保存時の連番
            // Read from the info file; every byte offset and sample count below is this value
            // multiplied or divided.
            long lngOneSampleSize = 0;                                   //1サンプルのサイズ
            // Bytes of the current data file not yet read or skipped; the read loop runs only
            // while at least one whole sample remains, so trailing bytes shorter than a sample are
            // never decoded.
            long lngSavePrinterSize = 0;                                 //ファイルの残りサイズ
            long lngReadSize = 0;                                        //読み込みサンプル数
            byte[] bytReadAry;                                           //読み込み配列
            // Absolute index of the first sample in the current buffer, counted across all printer
            // files in order, so the start and end points apply to the concatenated recording.
            long lngSaveCount = 0;                                       //処理済みサンプル数
            // Rows already written to the current CSV file; compared against gintMaxSize to decide
            // when to start the next file.
            long lngSaveData = 0;                                        //現在のファイルに保存済みの件数

            // False until the first buffer inside the start window is read; that first read
            // derives the first save position from glngPrinterStartPoint.
            bool isStartDataFind = false;                                    //開始地点位置
            // Normally the absolute index of the next sample to keep; inside a buffer it is
            // temporarily turned into an index relative to that buffer.
            long lngSaveDataCount = 0;                                      //処理中に保存したデータ数
            byte[] bytDataAry;                                              //データ配列

            List<string> lststrCsvSaveData = new List<string>();            //保存用リスト
            // Pending output rows shared by ref with ExeMemoryMerge; they are written in batches
            // and cleared after each flush.
            List<string> lstSaveData = new List<string>();                  //保存対象出力リスト
            int intWorkCount = 0;                                            //作業用カウント
            FileStream fsPrinterReader = null;                              //読み込みファイル

            List<MergeMemoryPoint> lstStartMemoryPoint = new List<MergeMemoryPoint>();  //印字メモリ情報リスト
            // Index into lstStartMemoryPoint of the next memory block to merge; its starting value
            // is set by GetStartMemoryPoint.
            int intPrintingNoMerge = 0;                                     //印字履歴結合番号
            // End time of the last merged memory block; printer samples whose time is not beyond
            // it are not written. The start value of -1 lets every sample with a time of 0 or more
            // through until the first merge.
            decimal decMemoryEndPoint = -1;                                 //最初の比較
            string strCalPrintingNo = string.Empty;                         //記録情報の対応

            //MDF用出力配列
            int intDataSize = 0;                //1回の処理で記録するされているデータの大きさ
            // Bit position where channel data starts in each MDF4 record; channel offsets are laid
            // out from here.
            int intSamplingBitOffset = 0;       //サンプリング周期のビットオフセット
            // Per-channel sizes from GetDataInfoHeader; they set each channel's bit count, data
            // type and offset.
            List<int> lstintAllChSize = new List<int>();           //各CHデータ（SAMPLING含む）のサイズの配列
            List<string[]> lststrChInfo = new List<string[]>();     //表示用チャンネル情報 ([,]{チャンネル名、単位})
            // Each entry is {sensor number, channel number}; sensor number 99 marks the time
            // channel.
            List<int[]> lstintAllChLocation = new List<int[]>();   //チャンネルの位置情報 ([,]{センサーの番号、     チャンネルの番号})
            bool bolWriteSamplingInfo = false;  //外部サンプリング情報が出力済み
            MDF4WriterAPI.stChannelInfo stChInfo_Smplng_work = new MDF4WriterAPI.stChannelInfo();    //外部サンプリング情報出力用の一時チャンネル情報
            MDF4WriterAPI.stChannelInfo[] stChInfoAll;             //全チャンネルの情報
            // Raw bytes of pending MDF4 records; the sampling value and channel values of each
            // kept sample are appended here and handed to the writer in blocks.
            List<byte> lstbytMdfWriteData = new List<byte>();       //MDF4ライタに渡す配列
            ulong lngCycleCount = 0;            //処理で何件データが入ったか
            IntPtr phbyteMdfWriteData;   //出力用バイト列
            decimal decWork = 0;                //計算用
            // Byte threshold at which pending MDF4 data is handed to the writer.
            uint intMdfWriteGet = 0;            //MDF4ライタから取得した書き込み上限値

            //***出力用リストを「受信サイズ」で初期化***
            for (int intSensorNo = 0; intSensorNo < psiSensor.Length; intSensorNo++)
            {
                // Each slot is sized for DEF_CHANNEL_MAX_VALUE channels before the header readers
                // fill it.
                psiSensor[intSensorNo] = new SettingInfo(DEF_CHANNEL_MAX_VALUE);
            }

            // Progress advances once here and once for each data file handled in the loop below.
            pbvvViewData.ProBarNameValue++;            //進捗バーに進捗を増やす

            // The read/write flags, strUseFolder and strUseFile report the current phase and file;
            // they switch to write state around every output step and back to read state
            // afterwards.
            bolReadFlag = true;
            bolWriteFlag = false;
            strUseFolder = System.IO.Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_PRINTER;//ファイル使用状況を書き込み
            //外部サンプリング周期取得
            GetSamplingCycleVal(dtRow.PrinterCycle, gintExtSamplingType, ref dblExtSamplingVal, ref strExtSamplingUnit, ref strSamplingText, ref dblSamplingSecRatio);

            //***記録情報ヘッダ読込***
            strRecordInfo = GetRecordInfoHeader(dtRow.TestFolderPath, "PrinterMemory", dtRow.TestName, dtRow.TestDate, strSamplingText, ref strCalPrintingNo);

            //***各チャンネルヘッダ読込***
            strChInfo = GetChInfoHeader(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_PRINTER, ref intActiveChVal, ref psiSensor);

            //***データ内容ヘッダ読込***
            strDataInfo = GetDataInfoHeader(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_PRINTER, psiSensor, dtRow.PrinterCycle, strExtSamplingUnit, ref bolStatusFlag, ref bolPPFlag,
                                            ref intDataSize, ref intSamplingBitOffset, ref lstintAllChSize, ref lststrChInfo, ref lstintAllChLocation);

            //***1サンプル当たりのバイト数を取得しておく***
            strUseFile = DEF_REC_DATA_INFO_FILE_NAME;//ファイル使用状況を書き込み
            // long.Parse throws if the key is missing or not numeric, which ends the conversion
            // before any output is created.
            lngOneSampleSize = long.Parse(Utility.GetIniValueString(Path.Combine(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_PRINTER, DEF_REC_DATA_INFO_FILE_NAME),
                DEF_REC_DATA_INFO_PRINTER_SECSION_PRINTERRECORDHEADER, DEF_REC_DATA_INFO_PRINTER_KEY_ONESAMPLESIZE, new System.Text.UTF8Encoding(false)));
            // Builds a zero-padding format from the digit count Utility.GetDigits gives for the
            // rough file count (printer plus memory samples after thinning, divided by
            // gintMaxSize); a result of 3, for example, turns file number 7 into 007.
            strFileNameCount = "D" + Utility.GetDigits((dtRow.Printer / glngPrinterThinning / gintMaxSize + dtRow.Memory / glngMemoryThinning / gintMaxSize));
            //結合するためのメモリ区切りリストを作る
            lstStartMemoryPoint.AddRange(GetStartMemoryPoint(dtRow, DEF_REC_DATA_FOLDER_NAME_PRINTER,
                glngPrinterStartPoint, glngPrinterEndPoint, ref intPrintingNoMerge));

            // Header reading ends here; from now on the output folder is reported as in use.
            bolReadFlag = false;
            bolWriteFlag = true;
            strUseFolder = Path.GetFileName(strOutputFolderPath);//ファイル使用状況を書き込み

            if(gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
            {
                // The first output file is given number 1.
                intCsvFileCount++;
                strUseFile = dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount));//ファイル使用状況を書き込み
                if(gbolHeaderOutput == true)
                {
                    //***1行目にヘッダ情報を出力（ファイル名は結合したメモリの数字が最大だと思って作る。印字回数は結合履歴、数字は最大として変換する）***
                    File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strRecordInfo, Encoding.UTF8);
                    // With the header option, each file starts with the record info, channel info
                    // and data-content lines in that order; WriteAllLines creates or overwrites
                    // the file and the appends follow.
                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strChInfo, Encoding.UTF8);
                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strDataInfo, Encoding.UTF8);
                }
                else
                {
                    //***1行目にデータ内容情報を出力した場合はヘッダーオプションではなく、データヘッダー読込の出力内容を出力する***
                    File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strDataInfo, Encoding.UTF8);
                }
                // In CSV mode the descriptor array is only allocated so it can be passed by ref to
                // SetAdConvertData and ExeMemoryMerge; no channels are created from it.
                stChInfoAll = new MDF4WriterAPI.stChannelInfo[lstintAllChSize.Count];
            }
            else
            {
                intCsvFileCount++;
                strUseFile = dtRow.TestName + string.Format(DEF_PRINTER_MDF4_FILE_NAME, intCsvFileCount);//ファイル使用状況を書き込み

                //***MDF4開始***

                //***ファイルヘッダ作成***
                MDF4WriterAPI.CreateMDF4(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_MDF4_FILE_NAME, intCsvFileCount)), "RA3100", 410, strAppLanguage);
                // MDF4 setup runs in a fixed order: file, file history, header (stamped with
                // TestDate parsed as local time using the zone's standard UTC offset, in Unix
                // seconds), data group, then channel group with the record size intDataSize.
                MDF4WriterAPI.CreateFH(string.Format("<FHcomment><TX>created</TX><tool_id>RA3100 FileConverter</tool_id><tool_vendor>Example Instruments Co., Ltd.</tool_vendor><tool_version>{0}</tool_version></FHcomment>", strAppVersion));

                //***ヘッダ作成***
                MDF4WriterAPI.CreateHD("<HDcomment><TX></TX><common_properties><e name=\"author\"></e><e name=\"department\"></e><e name=\"project\"></e><e name=\"subject\"></e></common_properties></HDcomment>", (ulong)new DateTimeOffset(DateTime.Parse(dtRow.TestDate), TimeZoneInfo.Local.BaseUtcOffset).ToUnixTimeSeconds(), 1);

                //***データグループ作成***
                MDF4WriterAPI.CreateDG();

                //***チャンネルグループ作成***
                MDF4WriterAPI.CreateCG(dtRow.TestName, dtRow.TestName + "_RA3100_" + strCalPrintingNo, intDataSize);
                // One descriptor per entry in lstintAllChSize; they are filled below, passed by
                // ref during conversion, and turned into channels only at the end.
                stChInfoAll = new MDF4WriterAPI.stChannelInfo[lstintAllChSize.Count];

                lngCycleCount = 0;
                // Largest multiple of the record size not above 4194304 bytes, so every handover
                // contains whole records; intDataSize 24 gives 174762 × 24 = 4194288.
                intMdfWriteGet = (uint)(intDataSize * (4194304 / intDataSize));
                //外部サンプリングの情報出力（外部サンプリングPN2のデータは出力しない）
                if (!(dtRow.PrinterCycle == 63 && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingNONE))
                {
                    // Reached unless PrinterCycle is 63 with no external sampling type; in that
                    // case no sampling channel is made and no sampling value is written per
                    // record.
                    stChInfo_Smplng_work = new MDF4WriterAPI.stChannelInfo();

                    stChInfo_Smplng_work.intCNType = 2;
                    // When PrinterCycle is 63, the sync type follows gintExtSamplingType (time 1,
                    // angle 2, distance 3); any other cycle uses sync type 1 together with the
                    // TIME/sec name set below.
                    if (dtRow.PrinterCycle == 63 && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingTime)
                    {
                        stChInfo_Smplng_work.intCNSyncType = 1;
                    }
                    else if (dtRow.PrinterCycle == 63 && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingAngle)
                    {
                        stChInfo_Smplng_work.intCNSyncType = 2;
                    }
                    else if (dtRow.PrinterCycle == 63 && gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingDistance)
                    {
                        stChInfo_Smplng_work.intCNSyncType = 3;
                    }
                    else
                    {
                        stChInfo_Smplng_work.intCNSyncType = 1;
                    }
                    // Data type 4 is also what channels of size 8 receive below; the per-record
                    // sampling value is appended as an 8-byte double.
                    stChInfo_Smplng_work.intCNDataType = 4;
                    stChInfo_Smplng_work.intCNBitOffset = 0;
                    stChInfo_Smplng_work.intCNBitCount = 8;
                    stChInfo_Smplng_work.intCNFlags = 0;
                    stChInfo_Smplng_work.dblCNRangeMin = 0;
                    stChInfo_Smplng_work.dblCNRangeMax = 0;

                    if (dtRow.PrinterCycle == 63)
                    {
                        // With cycle 63, the name is looked up by gintExtSamplingType and the unit
                        // comes from GetSamplingCycleVal.
                        stChInfo_Smplng_work.chCNTXName = estrExtSamplingSignalName[gintExtSamplingType];
                        stChInfo_Smplng_work.chCNTXUnit = strExtSamplingUnit;
                    }
                    else
                    {
                        stChInfo_Smplng_work.chCNTXName = "TIME";
                        stChInfo_Smplng_work.chCNTXUnit = "sec";
                    }

                    stChInfo_Smplng_work.chCNTXComment = string.Empty;
                    stChInfo_Smplng_work.dblCCRangeMin = 0;
                    stChInfo_Smplng_work.dblCCRangeMax = 0;
                    stChInfo_Smplng_work.dblCCValOffset = 0;
                    // Offset 0 and gain 1 leave the stored sampling value unconverted.
                    stChInfo_Smplng_work.dblCCValGain = 1;
                    stChInfo_Smplng_work.chCCTXName = string.Empty;
                    stChInfo_Smplng_work.chCCTXUnit = string.Empty;
                    stChInfo_Smplng_work.chCCTXComment = string.Empty;

                    // This flag also makes the per-sample code and ExeMemoryMerge add the sampling
                    // value to each MDF4 record.
                    bolWriteSamplingInfo = true;
                }

                //チャンネル情報出力作成
                intWorkCount = intSamplingBitOffset;
                // Offsets are laid out back to back after intSamplingBitOffset; with an offset of
                // 8 and sizes 8, 2, 2 the channels start at 8, 16 and 18.
                for (int intChannelNum = 0; intChannelNum < stChInfoAll.Length; intChannelNum++)
                {
                    stChInfoAll[intChannelNum].intCNType = 0;
                    stChInfoAll[intChannelNum].intCNSyncType = 0;
                    // Size 8 maps to data type 4 and size 2 to data type 2; size 1 or any other
                    // size maps to data type 0.
                    if (lstintAllChSize[intChannelNum] == 8)
                    {
                        stChInfoAll[intChannelNum].intCNDataType = 4;
                    }
                    else if (lstintAllChSize[intChannelNum] == 2)
                    {
                        stChInfoAll[intChannelNum].intCNDataType = 2;
                    }
                    else if (lstintAllChSize[intChannelNum] == 1)
                    {
                        stChInfoAll[intChannelNum].intCNDataType = 0;
                    }
                    else
                    {
                        stChInfoAll[intChannelNum].intCNDataType = 0;
                    }
                    stChInfoAll[intChannelNum].intCNBitOffset = intWorkCount;
                    intWorkCount += lstintAllChSize[intChannelNum];
                    stChInfoAll[intChannelNum].intCNBitCount = lstintAllChSize[intChannelNum];
                    stChInfoAll[intChannelNum].intCNFlags = 0x8;
                    // Range fields start at the inverted extremes, the usual seed for a running
                    // minimum and maximum.
                    stChInfoAll[intChannelNum].dblCNRangeMin = double.MaxValue;
                    stChInfoAll[intChannelNum].dblCNRangeMax = double.MinValue;
                    stChInfoAll[intChannelNum].chCNTXName = lststrChInfo[intChannelNum][0];
                    // Square brackets around the display unit are removed for MDF4.
                    stChInfoAll[intChannelNum].chCNTXUnit = lststrChInfo[intChannelNum][1].Replace("[", string.Empty).Replace("]", string.Empty);
                    // The time channel has no sensor settings, so it gets an identity conversion
                    // (offset 0, gain 1) and an empty comment.
                    if (lstintAllChLocation[intChannelNum][0] == 99)    //センサ番号が99（時間）の時
                    {
                        stChInfoAll[intChannelNum].chCNTXComment = string.Empty;
                        stChInfoAll[intChannelNum].dblCCRangeMin = double.MaxValue;
                        stChInfoAll[intChannelNum].dblCCRangeMax = double.MinValue;
                        stChInfoAll[intChannelNum].dblCCValOffset = 0;
                        stChInfoAll[intChannelNum].dblCCValGain = 1;
                        stChInfoAll[intChannelNum].chCCTXName = stChInfoAll[intChannelNum].chCNTXName;
                        stChInfoAll[intChannelNum].chCCTXUnit = stChInfoAll[intChannelNum].chCNTXUnit;
                        stChInfoAll[intChannelNum].chCCTXComment = stChInfoAll[intChannelNum].chCNTXComment;
                    }
                    else
                    {
                        // Channel-info lines are indexed as one leading line followed by four per
                        // sensor; sensor 2, channel 1 uses entry 1 + 2*4 + 1 = 10.
                        stChInfoAll[intChannelNum].chCNTXComment = strChInfo[1 + (lstintAllChLocation[intChannelNum][0] * 4 + lstintAllChLocation[intChannelNum][1])];
                        stChInfoAll[intChannelNum].dblCCRangeMin = double.MaxValue;
                        stChInfoAll[intChannelNum].dblCCRangeMax = double.MinValue;

                        //MDF用の配列に入っている場合と、されていない場合で参照先を変える
                        if (psiSensor[lstintAllChLocation[intChannelNum][0]].intChModuleType == (int)enumModuleNameID.RA30_108)
                        {
                            // RA30_108 modules carry separate MDF offset and gain arrays, which
                            // are used as they are.
                            stChInfoAll[intChannelNum].dblCCValOffset = psiSensor[lstintAllChLocation[intChannelNum][0]].dblChOffsetMDFAry[lstintAllChLocation[intChannelNum][1]];
                            stChInfoAll[intChannelNum].dblCCValGain = psiSensor[lstintAllChLocation[intChannelNum][0]].dblChGainMDFAry[lstintAllChLocation[intChannelNum][1]];
                        }
                        else
                        {
                            stChInfoAll[intChannelNum].dblCCValOffset = psiSensor[lstintAllChLocation[intChannelNum][0]].dblChOffsetAry[lstintAllChLocation[intChannelNum][1]];
                            //0 == 力のチャンネルタイプ
                            if (psiSensor[lstintAllChLocation[intChannelNum][0]].intChTypeAry[lstintAllChLocation[intChannelNum][1]] != 0)
                            {
                                //それ以外の場合（電流等）は、物理量係数とゲインの積を使う
                                decWork = (decimal)psiSensor[lstintAllChLocation[intChannelNum][0]].dblChCoefPhysicalAry[lstintAllChLocation[intChannelNum][1]] * (decimal)psiSensor[lstintAllChLocation[intChannelNum][0]].dblChGainAry[lstintAllChLocation[intChannelNum][1]];
                                // The product is computed in decimal and negated when waveform
                                // inversion is set; a physical coefficient of 0.5 with a gain of 2
                                // gives 1.0, or -1.0 when inverted.
                                if (psiSensor[lstintAllChLocation[intChannelNum][0]].bolChWaveInversionAry[lstintAllChLocation[intChannelNum][1]] == true)
                                { decWork = decWork * -1.0m; }//波形反転オプション反映
                                stChInfoAll[intChannelNum].dblCCValGain = (double)decWork;
                            }
                            else
                            {
                                //力のチャンネルタイプの場合は戻したい単位が力のみなのでデジタル係数を戻せば良い
                                decWork = (decimal)psiSensor[lstintAllChLocation[intChannelNum][0]].dblChCoefAry[lstintAllChLocation[intChannelNum][1]];
                                // Force channels (type 0) use only the digital coefficient,
                                // negated in the same way.
                                if (psiSensor[lstintAllChLocation[intChannelNum][0]].bolChWaveInversionAry[lstintAllChLocation[intChannelNum][1]] == true)
                                { decWork = decWork * -1.0m; }//波形反転オプション反映
                                stChInfoAll[intChannelNum].dblCCValGain = (double)decWork;
                            }
                        }
                        // The conversion's name, unit and comment copy the channel's own.
                        stChInfoAll[intChannelNum].chCCTXName = stChInfoAll[intChannelNum].chCNTXName;
                        stChInfoAll[intChannelNum].chCCTXUnit = stChInfoAll[intChannelNum].chCNTXUnit;
                        stChInfoAll[intChannelNum].chCCTXComment = stChInfoAll[intChannelNum].chCNTXComment;
                    }
                }
            }
            //***印字データファイル名を繰返し＜昇順＞で取得し、下記処理繰り返す***
            foreach (string strPrintingFile in Directory.GetFiles(Path.Combine(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_PRINTER),
                                                String.Format(DEF_PRINTER_DATA_FILE_NAME, "*"), System.IO.SearchOption.TopDirectoryOnly).OrderBy(f => f.Length).ThenBy(f => f))
            {
                //終了要求がないか確認
                if (cToken.IsCancellationRequested == true)
                {
                    // On cancellation an MDF4 file is saved and closed before returning; rows and
                    // bytes still pending are not written.
                    if (gintOutputFileFormat == (int)enumOutputFileFormat.MDF4)
                    {
                        //***MDF変換クローズ***
                        MDF4WriterAPI.SaveMDF4();

                        MDF4WriterAPI.CloseMDF4();
                    }
                    return;     //押された場合は終了する
                }

                // Files are ordered by name length, then by name, so a file ending in 9 comes
                // before one ending in 10; lngSaveCount keeps counting across files.
                bolReadFlag = true;
                bolWriteFlag = false;
                strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_PRINTER;//ファイル使用状況を書き込み
                strUseFile = Path.GetFileName(strPrintingFile);//ファイル使用状況を書き込み

                //***ファイル終了チェック***
                if (glngPrinterEndPoint <= lngSaveCount)
                {
                    // Once the end point has been reached, the remaining files are not opened, but
                    // each still counts one progress step.
                    pbvvViewData.ProBarNameValue++;            //進捗バーに進捗を増やす

                    continue;
                }
                
                //*****読み込み処理*****
                //***ファイルオープン***
                fsPrinterReader = new FileStream(strPrintingFile, FileMode.Open, FileAccess.Read);//FileMode.Open：ファイルが存在していない場合はエラー発生する
                lngSavePrinterSize = fsPrinterReader.Length;
                // Recomputed for every buffer below; this first value is only a starting point.
                lngReadSize = lngSavePrinterSize / lngOneSampleSize;

                //[1つのファイル・データを読み込む]
                while (lngOneSampleSize <= lngSavePrinterSize)
                {
                    //終了要求がないか確認
                    if (cToken.IsCancellationRequested == true)
                    {
                        if (gintOutputFileFormat == (int)enumOutputFileFormat.MDF4)
                        {
                            //***MDF変換クローズ***
                            MDF4WriterAPI.SaveMDF4();

                            MDF4WriterAPI.CloseMDF4();
                        }
                        // Cancelling inside a file also closes its stream; the outer check needs
                        // no close because each file is closed before the next one opens.
                        fsPrinterReader.Close();
                        return;     //押された場合は終了する
                    }

                    //印字区間終了点が処理済みサンプル数以下の場合は処理を終了
                    if (glngPrinterEndPoint <= lngSaveCount)
                    {
                        // Leaving this loop leads to the end-of-file flush rather than returning.
                        break;
                    }

                    //***配列・バッファ割り当て***
                    if (lngOneSampleSize * DEF_READ_DATA_MAX_VALUE < lngSavePrinterSize)//100万サンプル分より残りが大きい場合は100万サンプル分を1度に処理する
                    {
                        //読み込むバイト配列を確保
                        bytReadAry = new byte[lngOneSampleSize * DEF_READ_DATA_MAX_VALUE];
                        // Full buffers hold DEF_READ_DATA_MAX_VALUE samples; the last buffer of a
                        // file takes all remaining bytes, while lngReadSize counts only whole
                        // samples.
                        lngReadSize = DEF_READ_DATA_MAX_VALUE;
                    }
                    else
                    {
                        bytReadAry = new byte[lngSavePrinterSize];
                        lngReadSize = lngSavePrinterSize / lngOneSampleSize;
                    }

                    // The whole buffer lies before the start point, so it is skipped by seeking
                    // without reading and counted as processed.
                    if (lngSaveCount + lngReadSize < glngPrinterStartPoint)
                    {//印字データ開始地点を超えていない場合
                        lngSaveCount += lngReadSize;               //読み飛ばしたサンプル数を処理済みにする

                        fsPrinterReader.Seek(lngOneSampleSize * lngReadSize, SeekOrigin.Current);//読み飛ばす分だけシークする

                        lngSavePrinterSize = lngSavePrinterSize - bytReadAry.Length;//ファイルの残りサイズを減らす
                        continue;
                    }

                    //***1つのファイル開始位置をセット***
                    fsPrinterReader.Read(bytReadAry, 0, bytReadAry.Length);

                    // From here lngSavePrinterSize counts only bytes after this buffer, so the
                    // while condition ends the file once less than one sample remains.
                    lngSavePrinterSize = lngSavePrinterSize - bytReadAry.Length; //ファイルの残りサイズ（まだ読んでいないサイズ）を減らす

                    //最初のメモリ開始点から開始する
                    if (isStartDataFind == true)
                    {//データ範囲内のみ抽出処理を行う（データの書き出しが必要）
                        // Because of thinning, a buffer that ends before the next sample to keep
                        // is consumed without any per-sample work.
                        if (lngSaveCount + lngReadSize <= lngSaveDataCount)    //次に保存するデータがこのバッファより後ろにある場合
                        {
                            lngSaveCount += lngReadSize;
                            continue;
                        }

                        // Converts the index to a buffer-relative one; with thinning 10, a last
                        // save at 999995 in a 1000000-sample first buffer gives 1000005, so the
                        // second buffer (lngSaveCount 1000000) starts at index 5.
                        lngSaveDataCount -= lngSaveCount;       //次に保存するデータのバッファ内の位置に変換する
                    }
                    else
                    {//最初のデータ読込時
                        // The start point is treated as 1-based: start 1 with nothing processed
                        // yet gives buffer index 0.
                        lngSaveDataCount = glngPrinterStartPoint - lngSaveCount - 1;
                        isStartDataFind = true;
                    }

                    //バッファ内のデータ数分ループ
                    for (long lngCount = lngSaveDataCount; lngCount < lngReadSize; lngCount++)
                    {
                        lststrCsvSaveData.Clear();

                        //***1データ情報分の配列を取得***
                        bytDataAry = new byte[lngOneSampleSize];
                        // Copies one sample's bytes out of the buffer so SetAdConvertData can
                        // decode them.
                        Array.Copy(bytReadAry, lngCount * lngOneSampleSize, bytDataAry, 0, lngOneSampleSize);

                        #region ***保存データ処理***

                        // Merges every memory block whose start time is at or before this sample's
                        // time (absolute index × dblExtSamplingVal); several blocks can be merged
                        // at one sample, and blocks are taken in list order.
                        while (true)
                        {
                            if (lstStartMemoryPoint.Count <= intPrintingNoMerge)
                            {
                                break;
                            }

                            if (lstStartMemoryPoint[intPrintingNoMerge].decStartPoint <= (decimal)((lngSaveCount + lngCount) * dblExtSamplingVal))
                            {
                                //メモリ結合処理
                                ExeMemoryMerge(cToken, pbvvViewData, dtRow, ref bolReadFlag, ref bolWriteFlag, ref intActiveChVal, Path.Combine(gstrSaveFolderPath, dtRow.CsvSubFolderName), psiSensor,
                                            strRecordInfo, strChInfo, strDataInfo, bolStatusFlag, bolPPFlag, strFileNameCount, ref intCsvFileCount, ref lngSaveData, ref lstSaveData, lstStartMemoryPoint[intPrintingNoMerge].intBlockIndex,
                                            DEF_PRINTER_CSV_FILE_NAME, lstStartMemoryPoint[intPrintingNoMerge], ref decMemoryEndPoint, intDataSize, ref stChInfoAll, ref lstbytMdfWriteData, ref lngCycleCount, bolWriteSamplingInfo, ref intMdfWriteGet);
                                // ExeMemoryMerge writes to the folder built from
                                // gstrSaveFolderPath and dtRow.CsvSubFolderName, and updates
                                // decMemoryEndPoint and the shared rows, bytes, file number and
                                // cycle count by ref.
                                intPrintingNoMerge++;
                            }
                            else
                            {
                                break;
                            }
                        }

                        //***保存処理（印字間引きのみ。メモリは都度保存済み）***
                        if ((decMemoryEndPoint < (decimal)((lngSaveCount + lngCount) * dblExtSamplingVal)) == true)
                        {
                            //保存リストに記録情報（年月日時分秒、拡張サンプリングデータ）を出力
                            lststrCsvSaveData.Add(((lngSaveCount + lngCount) * dblExtSamplingVal).ToString());
                            // In the MDF4 record, the sampling value is the time divided by
                            // dblSamplingSecRatio, stored as an 8-byte double; the CSV column
                            // keeps the time undivided.
                            if (bolWriteSamplingInfo == true)
                            {
                                //サンプリング時刻フォーマットは読み込んだ値をそのまま使う
                                lstbytMdfWriteData.AddRange(BitConverter.GetBytes(((lngSaveCount + lngCount) * dblExtSamplingVal) / dblSamplingSecRatio));
                            }

                            //配列の中から必要なデータを取得、ファイルの格納順番（センサ情報⇒データの順）に情報格納を行う
                            SetAdConvertData(dtRow.TestFolderPath, DEF_REC_DATA_FOLDER_NAME_PRINTER, intActiveChVal, psiSensor, bolStatusFlag, bolPPFlag, bytDataAry, ref lststrCsvSaveData,
                                             gintTriggerInfoOpt, false, -1, ref lstbytMdfWriteData, ref stChInfoAll);
                            // Counts the records reported to the MDF4 writer through
                            // SetCGCycleCount.
                            lngCycleCount++;

                            // Each field has estrDecimalSymbol[0] replaced by the selected decimal
                            // symbol, and the fields are joined with the selected list separator.
                            lstSaveData.Add(string.Join(estrListSeparator[gintListSeparator], lststrCsvSaveData.Select(s => s.Replace(estrDecimalSymbol[0], estrDecimalSymbol[gintDecimalSymbol])).ToArray()));
                        }

                        #endregion

                        // The next sample to keep is this one plus glngPrinterThinning; the next
                        // line makes the for loop land exactly on it, so a thinning of 1 keeps
                        // every sample.
                        lngSaveDataCount = lngSaveCount + lngCount + glngPrinterThinning;//処理中に保存したデータ数を更新
                        lngCount += glngPrinterThinning - 1;//ループで1を足すので、足し過剰分を引いておく
                        
                        if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)
                        {
                            // CSV rows are flushed only once more than DEF_WRITE_DATA_MAX_VALUE
                            // are pending, not at every buffer end.
                            if (DEF_WRITE_DATA_MAX_VALUE < lstSaveData.Count)
                            {
                                //念の為100万行貯めたら保存する
                                strUseFolder = Path.GetFileName(strOutputFolderPath);//ファイル使用状況を書き込み
                                bolReadFlag = false;
                                bolWriteFlag = true;
                                while (gintMaxSize < lngSaveData + lstSaveData.Count)
                                {
                                    //最大を超える場合は、指定数になるところまで保存して、ファイル番号をインクリメントして、保存処理続き
                                    strUseFile = dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount));//ファイル使用状況を書き込み

                                    // Starts a new file when the current one would overflow; with
                                    // gintMaxSize 1000, 900 rows already written and 350 pending,
                                    // 100 go to this file, a new file with headers is started, and
                                    // the remaining 250 are appended after the loop, leaving
                                    // lngSaveData at 250.
                                    intWorkCount = gintMaxSize - (int)lngSaveData;
                                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), lstSaveData.GetRange(0, intWorkCount).ToArray(), System.Text.Encoding.UTF8);
                                    lstSaveData.RemoveRange(0, intWorkCount);
                                    lngSaveData = 0;
                                    //続きのファイルを作る。
                                    intCsvFileCount++;
                                    strUseFile = dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount));//ファイル使用状況を書き込み

                                    // Each new file gets the same header lines as the first one.
                                    if (gbolHeaderOutput == true)
                                    {
                                        //***1行目にヘッダ情報を出力***
                                        File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strRecordInfo, Encoding.UTF8);
                                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strChInfo, Encoding.UTF8);
                                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strDataInfo, Encoding.UTF8);
                                    }
                                    else
                                    {
                                        //***1行目にデータ内容情報を出力した場合はヘッダーオプションではなく、データヘッダー読込の出力内容を出力する***
                                        File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strDataInfo, Encoding.UTF8);
                                    }
                                }

                                //***保存・追記モードで保存する***
                                File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), lstSaveData.ToArray(), System.Text.Encoding.UTF8);
                                //***保存したデータ分を保存・件数にプラス***
                                lngSaveData += lstSaveData.Count;
                                //***保存したので、指定数分removeする***
                                lstSaveData.Clear();
                                // Both pending lists are emptied and their capacity released
                                // before reading resumes.
                                lstSaveData.TrimExcess();
                                lstbytMdfWriteData.Clear();
                                lstbytMdfWriteData.TrimExcess();
                                bolWriteFlag = false;
                                bolReadFlag = true;
                                strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_PRINTER;//ファイル使用状況を書き込み
                                strUseFile = Path.GetFileName(strPrintingFile);//ファイル使用状況を書き込み
                            }
                        }
                        else
                        {
                            // MDF4 bytes are handed over as soon as at least intMdfWriteGet bytes
                            // are pending.
                            if (intMdfWriteGet <= lstbytMdfWriteData.Count)
                            {
                                //***MDF変換にデータを渡す***
                                strUseFolder = Path.GetFileName(strOutputFolderPath);//ファイル使用状況を書き込み
                                bolReadFlag = false;
                                bolWriteFlag = true;
                                strUseFile = dtRow.TestName + string.Format(DEF_PRINTER_MDF4_FILE_NAME, intCsvFileCount);//ファイル使用状況を書き込み
                                // The bytes are copied into a COM task memory block for the native
                                // writer, and the block is freed right after WriteData returns.
                                phbyteMdfWriteData = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * lstbytMdfWriteData.Count);
                                Marshal.Copy(lstbytMdfWriteData.ToArray(), 0, phbyteMdfWriteData, Marshal.SizeOf(typeof(byte)) * lstbytMdfWriteData.Count);
                                MDF4WriterAPI.WriteData(phbyteMdfWriteData, lstbytMdfWriteData.Count, intMdfWriteGet);
                                Marshal.FreeCoTaskMem(phbyteMdfWriteData);
                                lstbytMdfWriteData.Clear();
                                lstbytMdfWriteData.TrimExcess();

                                // Updates the channel group's record count after every handover.
                                MDF4WriterAPI.SetCGCycleCount(lngCycleCount);

                                // Row strings are not written in MDF4 mode, so they are discarded
                                // here to keep memory bounded.
                                lstSaveData.Clear();
                                lstSaveData.TrimExcess();
                                bolWriteFlag = false;
                                bolReadFlag = true;
                                strUseFolder = Path.GetFileName(dtRow.TestFolderPath) + "\\" + DEF_REC_DATA_FOLDER_NAME_PRINTER;//ファイル使用状況を書き込み
                                strUseFile = Path.GetFileName(strPrintingFile);//ファイル使用状況を書き込み
                            }
                        }

                        //終了地点に到達していた場合は処理終了
                        if (glngPrinterEndPoint - 1 <= lngSaveCount + lngCount)
                        {
                            // The end point is inclusive and 1-based: an end of 1000 stops after
                            // absolute index 999 has been handled.
                            break;
                        }
                    }

                    // Advances by the whole buffer even after an early break; the end check at the
                    // top of the loop then stops any further reads.
                    lngSaveCount += lngReadSize;//読み込んだサンプル数を処理済みにする
                }
                // Nothing is pending, so this file needs no flush. In MDF4 mode, pending bytes
                // fall through, but only the CSV branch below writes, so they carry over to the
                // next file or the final write.
                if (lstSaveData.Count == 0 && lstbytMdfWriteData.Count == 0)
                {
                    //***メモリの読み込み終了***  FileStream閉じる
                    if (fsPrinterReader != null)
                    {fsPrinterReader.Close();}

                    //***進捗バーに進捗を増やす***
                    pbvvViewData.ProBarNameValue++;
                    continue;
                }
                //***残り件数を保存する***
                bolReadFlag = false;
                // End-of-file flush: the rest of this file's CSV rows are written before the next
                // data file opens.
                bolWriteFlag = true;
                strUseFolder = Path.GetFileName(strOutputFolderPath);//ファイル使用状況を書き込み

                if (gintOutputFileFormat == (int)enumOutputFileFormat.CSV)//CSVのとき
                {
                    // Uses the same rollover as the batch flush, applied to everything still
                    // pending for this data file.
                    while (gintMaxSize < lngSaveData + lstSaveData.Count)
                    {
                        //最大を超える場合は、指定数になるところまで保存して、ファイル番号をインクリメントして、保存処理続き
                        strUseFile = dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount));//ファイル使用状況を書き込み
                        intWorkCount = gintMaxSize - (int)lngSaveData;
                        File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), lstSaveData.GetRange(0, intWorkCount).ToArray(), System.Text.Encoding.UTF8);
                        lstSaveData.RemoveRange(0, intWorkCount);
                        lngSaveData = 0;
                        //続きのファイルを作る。
                        intCsvFileCount++;
                        strUseFile = dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount));//ファイル使用状況を書き込み

                        if (gbolHeaderOutput == true)
                        {
                            //***1行目にヘッダ情報を出力***
                            File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strRecordInfo, Encoding.UTF8);
                            File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strChInfo, Encoding.UTF8);
                            File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strDataInfo, Encoding.UTF8);
                        }
                        else
                        {
                            //***1行目にデータ内容情報を出力した場合はヘッダーオプションではなく、データヘッダー読込の出力内容を出力する***
                            File.WriteAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), strDataInfo, Encoding.UTF8);
                        }
                    }
                    //***保存・追記モードで保存する***
                    File.AppendAllLines(Path.Combine(strOutputFolderPath, dtRow.TestName + string.Format(DEF_PRINTER_CSV_FILE_NAME, intCsvFileCount.ToString(strFileNameCount))), lstSaveData.ToArray(), System.Text.Encoding.UTF8);
                    //***保存したデータ分を保存・件数にプラス***
                    lngSaveData += lstSaveData.Count;
                    //***保存したので、指定数分removeする***
                    lstSaveData.Clear();
                    // The pending rows have been written; the lists are emptied so the next file
                    // starts clean.
                    lstSaveData.TrimExcess();
                    lstbytMdfWriteData.Clear();
                    lstbytMdfWriteData.TrimExcess();
                }

                //***メモリの読み込み終了＞FileStream閉じる***
                if (fsPrinterReader != null)
                { fsPrinterReader.Close(); }

                //***進捗バーに進捗を増やす***
                pbvvViewData.ProBarNameValue++;
            }

            // After all files, MDF4 output is finished in this order: remaining bytes, then
            // channel creation, then save and close.
            if (gintOutputFileFormat == (int)enumOutputFileFormat.MDF4)//MDF変換のとき
            {
                //***残り件数を保存する***
                if (lstbytMdfWriteData.Count != 0)
                {

                    strUseFile = dtRow.TestName + string.Format(DEF_PRINTER_MDF4_FILE_NAME, intCsvFileCount);//ファイル使用状況を書き込み
                    
                    // The last handover can be smaller than the usual threshold, so the limit is
                    // reduced to the pending size.
                    if ((long)intMdfWriteGet > lstbytMdfWriteData.Count)
                    {
                        intMdfWriteGet = (uint)lstbytMdfWriteData.Count;
                    }
                    // Same copy, write and free sequence as the in-loop handover.
                    phbyteMdfWriteData = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * lstbytMdfWriteData.Count);
                    Marshal.Copy(lstbytMdfWriteData.ToArray(), 0, phbyteMdfWriteData, Marshal.SizeOf(typeof(byte)) * lstbytMdfWriteData.Count);
                    MDF4WriterAPI.WriteData(phbyteMdfWriteData, lstbytMdfWriteData.Count, intMdfWriteGet);
                    Marshal.FreeCoTaskMem(phbyteMdfWriteData);
                    lstbytMdfWriteData.Clear();
                    lstbytMdfWriteData.TrimExcess();
                    
                    MDF4WriterAPI.SetCGCycleCount(lngCycleCount);

                    lstSaveData.Clear();
                    lstSaveData.TrimExcess();
                }

                //***外部サンプリングのチャンネルを最後に作成する***
                if (bolWriteSamplingInfo == true)
                {
                    // The sampling channel is created first, then one channel per stChInfoAll
                    // entry; each descriptor is marshalled to unmanaged memory that is freed right
                    // after CreateCN.
                    phbyteMdfWriteData = Marshal.AllocCoTaskMem(Marshal.SizeOf(stChInfo_Smplng_work));
                    Marshal.StructureToPtr(stChInfo_Smplng_work, phbyteMdfWriteData, false);
                    MDF4WriterAPI.CreateCN(phbyteMdfWriteData);
                    Marshal.FreeCoTaskMem(phbyteMdfWriteData);
                }

                //チャンネル情報をポイントして、MDF変換DLLに渡す。
                for (int intChannelNumA = 0; intChannelNumA < stChInfoAll.Length; intChannelNumA++)
                {
                    // When they are marshalled here, the entries hold any values set through the
                    // ref passes to SetAdConvertData and ExeMemoryMerge during conversion.
                    phbyteMdfWriteData = Marshal.AllocCoTaskMem(Marshal.SizeOf(stChInfoAll[intChannelNumA]));
                    Marshal.StructureToPtr(stChInfoAll[intChannelNumA], phbyteMdfWriteData, false);
                    MDF4WriterAPI.CreateCN(phbyteMdfWriteData);
                    Marshal.FreeCoTaskMem(phbyteMdfWriteData);
                }
            
                // Saving and closing here is the only normal completion of the MDF4 file; the
                // cancellation paths above do the same before returning.
                MDF4WriterAPI.SaveMDF4();
                MDF4WriterAPI.CloseMDF4();
            }
            //*** FileStream閉じる***
            if (fsPrinterReader != null)
                { fsPrinterReader.Dispose(); }
        }

    }
}
