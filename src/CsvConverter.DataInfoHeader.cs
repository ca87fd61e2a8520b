/*
 * Builds the column header for a converted recording and, in the same pass, the per-column layout
 * used for binary output. It first decides from the folder key whether status columns and P-P
 * (Min/Max) columns are produced; for the storage folder it also reads the DataType value in the
 * recorder parameter file. It then writes the time or external-sampling column. Each active
 * channel gets its unit from the GUI module file, the recorder module file or the setting info,
 * and adds header columns by module type and P-P mode. The byte count and three ref lists grow in
 * step with those columns. Status columns come last, special characters are replaced, and the
 * comma is swapped for the selected separator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace RA3100FileConverterWPF
{
    /// <summary>
    /// CSVファイルの変換処理を行うクラス
    /// </summary>
    partial class CsvConverter
    {
        /// <summary>
        /// データフォルダ名に応じてヘッダー情報を取得する
        /// </summary>
        /// <param name="strDataFolderPath">データフォルダのフルパス</param>
        /// <param name="strDataFolderKey">データフォルダキー Memory or Printer</param>
        /// <param name="setInfoAry">設定情報配列</param>
        /// <param name="intSamplingCycle">サンプリング周期</param>
        /// <param name="strSamplingUnit">サンプリング単位</param>
        /// <param name="bolStatusFlag">出力ファイルにステータスフラグを追加するか</param>
        /// <param name="bolPPFlag">P-P値かどうか</param>
        /// <param name="intM4OneSampleBytes">バイナリーデータ作成用1サンプルのバイト数</param>
        /// <param name="intM4BitCountMaster">マスター(時間・外部)のビット数</param>
        /// <param name="lstM4BitCount">バイナリーデータ作成用ビットカウント</param>
        /// <param name="lstM4NameUnit">バイナリーデータ作成用名前と単位</param>
        /// <param name="lstM4ChCommentNum">バイナリーデータ作成用コメント番号 ステータスは99</param>
        /// <returns>データ種類毎のヘッダー情報配列</returns>
        private static string[] GetDataInfoHeader(string strDataFolderPath, string strDataFolderKey, CsvConverter.SettingInfo[] setInfoAry,
                                                    int intSamplingCycle, string strSamplingUnit, ref bool bolStatusFlag, ref bool bolPPFlag,
                                                    ref int intM4OneSampleBytes, ref int intM4BitCountMaster, ref List<int> lstM4BitCount, ref List<string[]> lstM4NameUnit, ref List<int[]> lstM4ChCommentNum)
        {
            // 戻り値
            List<string> lstHeaderAry = new List<string>();

            // 単位IDの一時保存
            int intUnitID = 0;

            // 単位文字列の一時保存
            string strUnit = string.Empty;

            // 一行文字列
            string strOneLineString = string.Empty;

            // 使用中のパラメータファイル名を記録機パラメータファイルにする
            strUseFile = DEF_REC_PARAM_FILE_NAME;

            // データフォルダ名に応じて判定
            switch (strDataFolderKey)
            {
                // Printerフォルダならステータスフラグ情報とP-P値フラグ
                case DEF_REC_DATA_FOLDER_NAME_PRINTER:
                    // Printer data always carries the Trigger/Mark status columns and is always
                    // treated as P-P, so every channel of the nine shared module types gets a Min
                    // and a Max column instead of one value.
                    bolStatusFlag = true;
                    bolPPFlag = true;
                    // Both ref flags are always assigned in every case of this switch, so their
                    // values on entry never reach the header logic below.
                    break;
                // StorageフォルダならDataTypeによってP-P値か判定する
                case DEF_REC_DATA_FOLDER_NAME_STORAGE:
                    // Storage data also always has status columns; only the P-P choice depends on
                    // the recorder parameter file in the data folder, which strUseFile already
                    // names.
                    bolStatusFlag = true;
                    // The DataType key is compared as text: "0" selects single values, "1" selects
                    // P-P, and any other text falls back to single values. The value is read a
                    // second time for the "1" test.
                    if (Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_PARAM_FILE_NAME), DEF_REC_PARAM_SECSION_STORAGEPARAMETERS, DEF_REC_PARAM_KEY_DATATYPE, new UTF8Encoding(false)).Equals("0"))
                    {
                        bolPPFlag = false;
                    }
                    else if (Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_PARAM_FILE_NAME), DEF_REC_PARAM_SECSION_STORAGEPARAMETERS, DEF_REC_PARAM_KEY_DATATYPE, new UTF8Encoding(false)).Equals("1"))
                    {
                        bolPPFlag = true;
                    }
                    else
                    {
                        bolPPFlag = false;
                    }
                    // After this switch bolPPFlag decides the column layout of every channel and
                    // bolStatusFlag decides whether Trigger and Mark close the header line.
                    break;
                // Memoryフォルダならステータスフラグはなし
                case DEF_REC_DATA_FOLDER_NAME_MEMORY:
                    // Memory data has neither status nor P-P columns, so each channel of the nine
                    // shared module types contributes exactly one column.
                    bolStatusFlag = false;
                    bolPPFlag = false;
                    break;
                // Any other folder key is handled the same way as Memory.
                default:
                    bolStatusFlag = false;
                    bolPPFlag = false;
                    break;
            }

            // データ種類毎の各ヘッダー情報の取得
            // ヘッダー部の開始                
            if (gbolHeaderOutput == true)
            {
                // ヘッダー開始文字
                lstHeaderAry.Add("[DATA]");
            }

            // サンプリング周期が63つまり外部サンプリングのとき
            if (intSamplingCycle == 63)
            {
                // 変数gintExtSamplingTypeのINDEXが0のとき
                if (gintExtSamplingType == (int)ExternalSampling.EnumExtSamplingNONE)
                {
                    // 短縮名保存 (例:"-")
                    strOneLineString = estrExtSamplingSignalName[gintExtSamplingType];
                }
                // 1か2のとき
                else
                {
                    // 短縮名保存 (例:"CH1[単位]")
                    strOneLineString = estrExtSamplingSignalName[gintExtSamplingType] + "[" + strSamplingUnit + "]";
                }

                // 外部サンプリング列があるときはマスター分を加算
                if (gintExtSamplingType != (int)ExternalSampling.EnumExtSamplingNONE)
                {
                    // The external-sampling column takes 8 bytes per sample, the same as the TIME
                    // column below. With type NONE the header still begins with the signal's short
                    // name, but no master bytes are counted and intM4BitCountMaster keeps the
                    // caller's value.
                    intM4OneSampleBytes = intM4OneSampleBytes + 8;
                    intM4BitCountMaster = 8;
                }
            }
            // サンプリング周期が外部サンプリング以外のとき
            else
            {
                // ヘッダーの先頭文字列はTIME[単位]列
                strOneLineString = "TIME[" + strSamplingUnit + "]";

                // Internal sampling always has a TIME column. intM4OneSampleBytes is only added to
                // and the three lists are only appended to, never reset, so whatever the caller
                // passes in carries into the result.
                intM4OneSampleBytes = intM4OneSampleBytes + 8;
                intM4BitCountMaster = 8;
            }

            // Slots are visited in index order and channels within each slot in order, so the
            // header columns and the entries of lstM4BitCount, lstM4NameUnit and lstM4ChCommentNum
            // all follow slot-then-channel order and stay parallel. Inactive channels add nothing.
            // setInfoAry needs at least DEF_SLOT_MAX_VALUE entries, and each flag array at least
            // DEF_CHANNEL_MAX_VALUE.
            for (int intSlotCount = 0; intSlotCount < DEF_SLOT_MAX_VALUE; intSlotCount++)
            {
                // Ch分のループ
                for (int intChCount = 0; intChCount < DEF_CHANNEL_MAX_VALUE; intChCount++)
                {
                    // 初期化
                    intUnitID = 0;

                    // 記録CHが動作中のchがあれば
                    if (setInfoAry[intSlotCount].bolChActiveFlagAry[intChCount])
                    {
                        // 使用中のパラメータファイル名を切り替える
                        strUseFile = DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;

                        // GUIモジュールパラメータファイルから「ConversionUnitIndex[ch]」の単位IDを取得する
                        int.TryParse((Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotCount, DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONUNITINDEX + intChCount, new UTF8Encoding(true))), out intUnitID);

                        // 単位IDが0より大きく、チャンネル種類が1のときはカスタム単位を使用する
                        if (0 < intUnitID && setInfoAry[intSlotCount].intChTypeAry[intChCount] == 1)
                        {
                            // [ConversionUnitsCustom]セクションの「Unit(ID-1)」から単位文字列を取得する
                            strUnit = "[" + Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), DEF_REC_GUI_MODULE_PARAM_INFO_SECSION_CONVERSIONUNITSCUSTOM, CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_KEY_UNIT + (intUnitID - 1), new UTF8Encoding(true)) + "]";
                        }
                        else
                        {
                            // This branch runs when no custom unit applies: unit ID 0, a value
                            // that failed to parse, or a channel type other than 1. strUseFile
                            // switches to the recorder module file, which the RA30_101 and
                            // RA30_103 branches read.
                            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;

                            // モジュール種類に応じて単位を決定する
                            if (setInfoAry[intSlotCount].intChModuleType == (int)enumModuleNameID.RA30_101)
                            {
                                // Channel 0 reads its range ID from Parameter1 and every other
                                // channel from Parameter2, in section "Slot" + (slot + 1); this
                                // file numbers slots from 1, while the GUI module lookup above
                                // uses "Slot" + slot from 0. int.Parse throws on non-numeric text,
                                // and the ID indexes estrRA30_101RangeInfo directly. The \d
                                // pattern strips only digits, so any other characters stay in the
                                // unit: a text such as "5V" would give "[V]".
                                if (intChCount == 0)
                                {
                                    // 記録機モジュールパラメータファイルの「Parameter1」からレンジIDを取得し、レンジ情報から数字を除いた単位を取得する
                                    strUnit = "[" + Regex.Replace(estrRA30_101RangeInfo[int.Parse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotCount + 1), "Parameter1", new UTF8Encoding(false)))], @"\d", "") + "]";
                                }

                                else
                                {
                                    // 記録機モジュールパラメータファイルの「Parameter2」からレンジIDを取得し、レンジ情報から数字を除いた単位を取得する
                                    strUnit = "[" + Regex.Replace(estrRA30_101RangeInfo[int.Parse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotCount + 1), "Parameter2", new UTF8Encoding(false)))], @"\d", "") + "]";
                                }
                            }
                            else if (setInfoAry[intSlotCount].intChModuleType == (int)enumModuleNameID.RA30_103)
                            {
                                // Same lookup as the RA30_101 branch, including the 1-based
                                // section name and the digit stripping, but the range ID indexes
                                // estrRA30_103RangeInfo.
                                if (intChCount == 0)
                                {
                                    // 記録機モジュールパラメータファイルの「Parameter1」からレンジIDを取得し、レンジ情報から数字を除いた単位を取得する
                                    strUnit = "[" + Regex.Replace(estrRA30_103RangeInfo[int.Parse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotCount + 1), "Parameter1", new UTF8Encoding(false)))], @"\d", "") + "]";
                                }

                                else
                                {
                                    // 記録機モジュールパラメータファイルの「Parameter2」からレンジIDを取得し、レンジ情報から数字を除いた単位を取得する
                                    strUnit = "[" + Regex.Replace(estrRA30_103RangeInfo[int.Parse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotCount + 1), "Parameter2", new UTF8Encoding(false)))], @"\d", "") + "]";
                                }
                            }
                            else if (setInfoAry[intSlotCount].intChModuleType == (int)enumModuleNameID.RA30_104)
                            {
                                // The unit comes straight from this channel's strChUnitAry entry
                                // in the setting info, with no file read and no digit stripping.
                                strUnit = "[" + setInfoAry[intSlotCount].strChUnitAry[intChCount] + "]";
                            }
                            else if (setInfoAry[intSlotCount].intChModuleType == (int)enumModuleNameID.RA30_106)
                            {
                                // This module type always gets the fixed unit "[°C]", whatever the
                                // channel settings say.
                                strUnit = "[°C]";
                            }
                            else if (setInfoAry[intSlotCount].intChModuleType == (int)enumModuleNameID.RA30_107)
                            {
                                // Same as RA30_104: the unit is the setting info's own text for
                                // this channel.
                                strUnit = "[" + setInfoAry[intSlotCount].strChUnitAry[intChCount] + "]";
                            }
                            else if (setInfoAry[intSlotCount].intChModuleType == (int)enumModuleNameID.RA30_108)
                            {
                                // Same rule again: the setting info's unit text wrapped in
                                // brackets.
                                strUnit = "[" + setInfoAry[intSlotCount].strChUnitAry[intChCount] + "]";
                            }
                            else if (setInfoAry[intSlotCount].intChModuleType == (int)enumModuleNameID.RA30_109)
                            {
                                // Same rule again for this module type.
                                strUnit = "[" + setInfoAry[intSlotCount].strChUnitAry[intChCount] + "]";
                            }
                            else
                            {
                                // Every other module type falls back to "[V]", including RA30_102,
                                // RA30_105 and RA30_113. The RA30_105 columns below never use
                                // strUnit.
                                strUnit = "[V]";
                            }
                        }

                        // The column layout depends only on module type and bolPPFlag. This switch
                        // has no default, so an active channel of an unlisted type adds no header
                        // column and no binary metadata, although its unit was still looked up
                        // above.
                        switch (setInfoAry[intSlotCount].intChModuleType)
                        {
                            // These nine module types share one layout in which every column is
                            // one value counted as 2 bytes.
                            case (int)enumModuleNameID.RA30_101:
                            case (int)enumModuleNameID.RA30_102:
                            case (int)enumModuleNameID.RA30_103:
                            case (int)enumModuleNameID.RA30_104:
                            case (int)enumModuleNameID.RA30_106:
                            case (int)enumModuleNameID.RA30_107:
                            case (int)enumModuleNameID.RA30_108:
                            case (int)enumModuleNameID.RA30_109:
                            case (int)enumModuleNameID.RA30_113:
                                // P-P値なら
                                if (bolPPFlag == true)
                                {
                                    // ヘッダーの追加文字列はＣＨ名-MinやＣＨ名-Max(単位)列
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "-Min" + strUnit
                                                                        + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "-Max" + strUnit;

                                    // In P-P mode the channel gets two columns, Min then Max. For
                                    // a channel named CH1 with unit [V] the header gains
                                    // ",CH1-Min[V],CH1-Max[V]". The bytes added here always equal
                                    // the sum of the values added to lstM4BitCount at the same
                                    // step: here 4 = 2 + 2, and the same holds for every branch
                                    // below. A change to one must be made to the other.
                                    intM4OneSampleBytes = intM4OneSampleBytes + 4;

                                    // バイナリーデータ作成用ビットカウント
                                    lstM4BitCount.AddRange(new int[] { 2, 2 });
                                    // バイナリーデータ作成用名前と単位
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "-Min", strUnit });
                                    // Min and Max both keep the channel's unit, so the name/unit
                                    // list has one entry per header column in the same order.
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "-Max", strUnit });
                                    // バイナリーデータ作成用コメント番号 ステータスは99
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    // Both columns carry the same slot/channel pair, so each of
                                    // the three lists has one entry per column.
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });

                                    // continue ends this switch section and moves straight to the
                                    // next channel, because C# does not allow falling through into
                                    // the RA30_105 case.
                                    continue;
                                }
                                else
                                {
                                    // ヘッダーの追加文字列はＣＨ名[単位]列
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + strUnit;

                                    // In single-value mode the channel gets one 2-byte column and
                                    // one entry in each list. For example, CH1 with unit [V] adds
                                    // ",CH1[V]".
                                    intM4OneSampleBytes = intM4OneSampleBytes + 2;

                                    // バイナリーデータ作成用ビットカウント
                                    lstM4BitCount.AddRange(new int[] { 2 });
                                    // バイナリーデータ作成用名前と単位
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount], strUnit });
                                    // バイナリーデータ作成用コメント番号 ステータスは99
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    // As in the P-P branch, continue moves on to the next channel.
                                    continue;
                                }

                            // RA30_105 writes two groups at once. Eight A columns are named from
                            // this channel and eight B columns from the next name entry
                            // (intChCount + 1), so strChNameAry must have an entry at intChCount +
                            // 1. No unit is written for these columns.
                            case (int)enumModuleNameID.RA30_105:
                                // P-P値なら
                                if (bolPPFlag == true)
                                {
                                    // ヘッダーの追加文字列はＣＨ名A[１]，ＣＨ名A-Flag[１]列
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[1]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[1]";
                                    // In P-P mode each A value is followed by its A-Flag column,
                                    // giving the order A[1], A-Flag[1], A[2], … A-Flag[8]: 16
                                    // columns for group A.
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[2]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[2]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[3]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[3]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[4]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[4]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[5]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[5]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[6]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[6]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[7]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[7]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[8]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[8]";

                                    // Group B repeats the same interleaved pattern with the name
                                    // at intChCount + 1, bringing this channel to 32 columns in
                                    // all.
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[1]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[1]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[2]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[2]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[3]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[3]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[4]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[4]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[5]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[5]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[6]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[6]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[7]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[7]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[8]" + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[8]";

                                    // 32 columns at 2 bytes each: 32 bytes for group A plus 32 for
                                    // group B, 64 bytes per sample.
                                    intM4OneSampleBytes = intM4OneSampleBytes + 32 + 32;

                                    // バイナリーデータ作成用ビットカウント
                                    lstM4BitCount.AddRange(new int[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 });
                                    // The second block of sixteen 2s covers group B. The two
                                    // blocks sum to the 64 bytes counted above.
                                    lstM4BitCount.AddRange(new int[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 });
                                    // バイナリーデータ作成用名前と単位
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[1]", string.Empty });
                                    // Names are added in the same interleaved order as the header
                                    // line. Each unit is empty because these columns carry no
                                    // unit.
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[1]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[2]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[2]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[3]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[3]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[4]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[4]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[5]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[5]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[6]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[6]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[7]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[7]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[8]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A-Flag[8]", string.Empty });

                                    // Group B entries use the next channel's name, matching the B
                                    // columns of the header line.
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[1]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[1]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[2]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[2]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[3]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[3]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[4]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[4]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[5]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[5]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[6]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[6]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[7]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[7]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[8]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B-Flag[8]", string.Empty });

                                    // バイナリーデータ作成用コメント番号 ステータスは99
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    // The first 16 comment entries cover the A and A-Flag columns
                                    // and point to this channel.
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    // The last 16 cover the B and B-Flag columns and point to
                                    // channel intChCount + 1, so entry i still describes column i
                                    // of this block.
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                }
                                else
                                {
                                    // ヘッダーの追加文字列はＣＨ名A[１]列
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[1]";
                                    // In single-value mode only the eight A values are written,
                                    // without flag columns.
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[2]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[3]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[4]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[5]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[6]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[7]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[8]";

                                    // The eight B values follow, named from the next channel
                                    // entry.
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[1]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[2]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[3]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[4]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[5]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[6]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[7]";
                                    strOneLineString = strOneLineString + "," + setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[8]";

                                    // 16 columns at 1 byte each give 16 bytes per sample, matching
                                    // the sixteen 1s added to lstM4BitCount.
                                    intM4OneSampleBytes = intM4OneSampleBytes + 16;

                                    // バイナリーデータ作成用ビットカウント
                                    lstM4BitCount.AddRange(new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 });
                                    // バイナリーデータ作成用名前と単位
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[1]", string.Empty });
                                    // One name entry per column in header order, all with an empty
                                    // unit.
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[2]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[3]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[4]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[5]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[6]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[7]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount] + "A[8]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[1]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[2]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[3]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[4]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[5]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[6]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[7]", string.Empty });
                                    lstM4NameUnit.Add(new string[] { setInfoAry[intSlotCount].strChNameAry[intChCount + 1] + "B[8]", string.Empty });

                                    // バイナリーデータ作成用コメント番号 ステータスは99
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    // The first 8 comment entries point to this channel, for the A
                                    // columns.
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount });
                                    // The remaining 8 point to channel intChCount + 1, for the B
                                    // columns.
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                    lstM4ChCommentNum.Add(new int[] { intSlotCount, intChCount + 1 });
                                }

                                // This continue is reached after either RA30_105 branch and moves
                                // on to the next channel.
                                continue;
                        }
                    }

                }
            }

            // Status columns are added after every channel column, so when present they are always
            // the last two header columns and the last two entries of each list.
            if (bolStatusFlag == true)
            {
                // ヘッダーの追加文字列は,Trigger,Mark列
                strOneLineString = strOneLineString + "," + "Trigger" + "," + "Mark";
                // Trigger counts 1 byte and Mark 2, which matches the {1, 2} added to
                // lstM4BitCount. For example, Printer data with internal sampling and two active
                // RA30_101 channels gives 8 + 4 + 4 + 3 = 19 bytes per sample and lstM4BitCount
                // {2, 2, 2, 2, 1, 2}, if the caller starts at 0 with empty lists.
                intM4OneSampleBytes = intM4OneSampleBytes + 3;

                // バイナリーデータ作成用ビットカウント
                lstM4BitCount.AddRange(new int[] { 1, 2 });
                // バイナリーデータ作成用名前と単位
                lstM4NameUnit.Add(new string[] { "Trigger", string.Empty });
                // The status columns carry no unit.
                lstM4NameUnit.Add(new string[] { "Mark", string.Empty });
                // バイナリーデータ作成用コメント番号 ステータスは99
                lstM4ChCommentNum.Add(new int[] { 99, 99 });
                // The pair {99, 99} marks these entries as status columns rather than a
                // slot/channel pair.
                lstM4ChCommentNum.Add(new int[] { 99, 99 });
            }

            // 特殊文字変換
            strOneLineString = CsvConverter.SetSpecialStringReplace(strOneLineString);

            // Every name/unit pair goes through the same special-character replacement as the
            // header line. After this loop the header line is added after the optional "[DATA]"
            // line, and in each returned line estrListSeparator[0] is replaced by the entry at
            // gintListSeparator; index 0 leaves the text unchanged.
            for (int iCount = 0; iCount < lstM4NameUnit.Count; iCount++)
            {
                // Each pair is overwritten in place with the array returned by the replacement
                // call, so the caller's list sees the replaced names.
                lstM4NameUnit[iCount] = CsvConverter.SetSpecialStringReplace(lstM4NameUnit[iCount]);
            }

            // ヘッダー行を追加
            lstHeaderAry.Add(strOneLineString);
            // コンマを選択された区切り文字に置換して返す
            return lstHeaderAry.Select(s => s.Replace(estrListSeparator[0], estrListSeparator[gintListSeparator])).ToArray();
        }
    }
}
