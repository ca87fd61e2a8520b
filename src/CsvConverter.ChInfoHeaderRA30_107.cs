/*
 * Builds the header rows for each channel of one slot of a two-channel RA30_107 module, and fills
 * that channel's name, wave-inversion, conversion, scaling and unit entries in the shared
 * SettingInfo as it goes. Slot-wide range, coupling, filter, measurement-mode and response-speed
 * settings come from the module parameter file, under a "Slot" section numbered from 1. Each
 * channel's name and conversion settings come from the GUI parameter file, under a section and key
 * suffix numbered from 0. Channels 3 and 4 get a placeholder row with empty columns. Every other
 * channel gets five comma-separated columns, and the last column holds fields in brackets
 * separated by spaces.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

using Microsoft.Win32;

namespace RA3100FileConverterWPF
{
    partial class CsvConverter
    {

        #region パラメータファイルからチャンネル情報取得メソッド (RA30-107)

        /// <summary>
        /// パラメータファイルからチャンネル情報取得メソッド (RA30-107)
        /// </summary>
        /// <param name="strDataFolderPath">データフォルダの絶対パス</param>
        /// <param name="intSlotNum">ユニットナンバー</param>
        /// <param name="strModuleType">モジュールタイプ</param>
        /// <param name="intActiveCh">アクティブチャンネル数</param>
        /// <param name="intActiveChVal">アクティブチャンネル設定値</param>
        /// <param name="setInfo">設定情報</param>
        /// <returns>チャンネル情報</returns>
        private static string[] GetChInfoHeaderRA30_107(
            string strDataFolderPath, int intSlotNum, string strModuleType, int intActiveCh, ref int intActiveChVal, ref SettingInfo setInfo)
        {
            #region 処理

            // Rows are added in loop order, so entry k of the returned array belongs to channel
            // k+1. The array always has DEF_CHANNEL_MAX_VALUE entries.
            var strresult = new List<string>();         // 処理結果返却用
            // GetConvert2IntToOnOff turns the active-channel value into one ON/OFF string per
            // channel, read below as strUseCh[i - 1]. It also receives intActiveChVal and setInfo
            // by ref, so it runs before any per-channel entries are written.
            string[] strUseCh = GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);    // ON/OFFアクティブチャンネル

            string strConversionGain = "";          // コンバージョンゲイン
            string strConversionOffset = "";        // コンバージョンオフセット
            string strWaveInversion = "";           // 波形反転
            // TryParse sets boolInversion to false when it fails, but the failure branch below
            // assigns false directly and does not read it.
            bool boolInversion = false;

            // The shared strUseFile field is set to the module parameter file's name before the
            // ten reads from that file. Inside the loop it is switched to the GUI file's name
            // before those reads.
            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;
            // Parameter1 to Parameter10 come in pairs, with the odd key for channel 1 and the even
            // key for channel 2. They are read once because the section depends only on the slot.
            // They stay strings and are parsed with int.Parse where used, which throws
            // FormatException on empty or non-numeric text.
            string strCh1Range = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter1", new UTF8Encoding(false));          // チャンネル1フルスケール情報
            string strCh2Range = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter2", new UTF8Encoding(false));          // チャンネル2フルスケール情報
            string strCh1InputCoupling = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter3", new UTF8Encoding(false));    // チャンネル1入力結合情報
            string strCh2InputCoupling = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter4", new UTF8Encoding(false));    // チャンネル2入力結合情報
            string strCh1Lpf = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter5", new UTF8Encoding(false));            // チャンネル1遮断周波数情報
            string strCh2Lpf = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter6", new UTF8Encoding(false));            // チャンネル2遮断周波数情報
            string strCh1MeasMode = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter7", new UTF8Encoding(false));        // チャンネル1測定モード情報
            string strCh2MeasMode = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter8", new UTF8Encoding(false));        // チャンネル2測定モード情報
            string strCh1ResponseSpeed = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter9", new UTF8Encoding(false)); // チャンネル1RMS応答速度情報
            string strCh2ResponseSpeed = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter10", new UTF8Encoding(false)); // チャンネル2RMS応答速度情報

            // Only 3 and 4 are blanked and only 1 takes the channel-1 settings. Every other index,
            // including any above 4, takes the channel-2 branch further down.
            for (int i = 1; i <= DEF_CHANNEL_MAX_VALUE; i++)
            {
                // OFFチャンネル処理
                if (i == 3 || i == 4)
                {
                    // Item name plus four commas gives the same five columns as a full row, so the
                    // CSV columns stay aligned. No SettingInfo entry is written for these
                    // channels.
                    strresult.Add(string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), i.ToString()) + ",,,,");
                    continue;
                }
                else
                {
                    strUseFile = DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;
                    // The GUI file is addressed from 0 while the module file is addressed from 1.
                    // For example, slot 2, channel 1 reads section "Slot1", key "Name0" here, but
                    // section "Slot2" above.
                    string strChName = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), "Name" + (i - 1).ToString(), new UTF8Encoding(true));                                    // チャンネルごとの名前情報
                    string strConvType = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONTYPE + (i - 1).ToString(), new UTF8Encoding(true));        // チャンネルごとのコンバージョンタイプ
                    strConversionGain = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONGAIN + (i - 1).ToString(), new UTF8Encoding(true));      // チャンネルごとのコンバージョンゲイン
                    strConversionOffset = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONOFFSET + (i - 1).ToString(), new UTF8Encoding(true)); // チャンネルごとのコンバージョンオフセット
                    strWaveInversion = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_WAVEINVERSION + (i - 1).ToString(), new UTF8Encoding(true));       // チャンネルごとの波形反転情報
                    // The cleaned-up name goes into setInfo here and into column 3 of the row
                    // below. Both come from the same SetSpecialStringReplace call on strChName.
                    setInfo.strChNameAry[i - 1] = SetSpecialStringReplace(strChName);
                    // An empty value, or text that bool.TryParse rejects (it accepts
                    // "true"/"false" in any case), counts as no inversion.
                    if (strWaveInversion.Equals(string.Empty) || !(bool.TryParse(strWaveInversion, out boolInversion)))
                    {
                        setInfo.bolChWaveInversionAry[i - 1] = false;
                    }
                    else
                    {
                        setInfo.bolChWaveInversionAry[i - 1] = boolInversion;
                    }
                    // Column 1 is the item name formatted from the slot and channel numbers.
                    // Columns 2 to 4 follow: module type, channel name and the ON/OFF value for
                    // this channel.
                    string strChInfoHeader = string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), i.ToString()) + ",";    // チャンネル1(チャンネル名)
                    strChInfoHeader = strChInfoHeader + strModuleType + ",";                                                    // チャンネル2(モジュール名)
                    strChInfoHeader = strChInfoHeader + SetSpecialStringReplace(strChName) + ",";                               // チャンネル3(入力情報)
                    strChInfoHeader = strChInfoHeader + strUseCh[i - 1] + ",";                                                   // チャンネル4(使用情報)

                    // A conversion type of exactly "0" forces gain 1 and offset 0 and ignores the
                    // stored gain and offset strings. Any other value, including an empty string,
                    // sends those strings to double.Parse, which throws on empty or non-numeric
                    // text.
                    if (strConvType.Equals("0"))
                    {
                        strChInfoHeader = strChInfoHeader + "[GAIN=1]";                                                          // チャンネル5
                        strChInfoHeader = strChInfoHeader + " [OFFSET=0]";                                                       // チャンネル5
                        // Convert.ToInt32 maps false to 0 and true to 1, which selects one of the
                        // two entries in estrRA30_107WaveInversionInfo.
                        strChInfoHeader = strChInfoHeader + " [WaveINV=" + estrRA30_107WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[i - 1])] + "]";    // チャンネル5
                        setInfo.intChTypeAry[i - 1] = 0;
                        setInfo.dblChGainAry[i - 1] = 1;
                        setInfo.dblChOffsetAry[i - 1] = 0;
                    }
                    else
                    {
                        // The header shows the gain and offset text exactly as stored, while
                        // setInfo receives the numbers parsed with the invariant culture. For
                        // example, "1.5" shows as "[GAIN=1.5]" and is stored as 1.5.
                        strChInfoHeader = strChInfoHeader + "[GAIN=" + strConversionGain + "]";                                 // チャンネル5
                        strChInfoHeader = strChInfoHeader + " [OFFSET=" + strConversionOffset + "]";                            // チャンネル5
                        strChInfoHeader = strChInfoHeader + " [WaveINV=" + estrRA30_107WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[i - 1])] + "]";    // チャンネル5
                        setInfo.intChTypeAry[i - 1] = 1;
                        setInfo.dblChGainAry[i - 1] = double.Parse(strConversionGain, CultureInfo.InvariantCulture);
                        setInfo.dblChOffsetAry[i - 1] = double.Parse(strConversionOffset, CultureInfo.InvariantCulture);
                    }
                    if (i == 1)
                    {
                        // Measurement mode 0 uses the DC range tables and prints "---" for RMS.
                        // Mode 1 uses the RMS range tables and the response-speed label. Any other
                        // mode adds no range fields and leaves this channel's coefficient and unit
                        // entries unchanged. A range or setting index past the end of its table
                        // throws IndexOutOfRangeException.
                        if (int.Parse(strCh1MeasMode) == 0)
                        {
                            strChInfoHeader = strChInfoHeader + " [RANGE=" + dblRA30_107DcRangeAry[int.Parse(strCh1Range)].ToString() + strRA30_107UnitAry[int.Parse(strCh1MeasMode)] + "]";
                            strChInfoHeader = strChInfoHeader + " [COUPLING=" + estrRA30_107InputCouplingInfo[int.Parse(strCh1InputCoupling)] + "]";
                            strChInfoHeader = strChInfoHeader + " [L.P.F.=" + estrRA30_107LowPassFilterInfo[int.Parse(strCh1Lpf)] + "]";
                            strChInfoHeader = strChInfoHeader + " [MeasMode=" + estrRA30_107MeasModeInfo[int.Parse(strCh1MeasMode)] + "]";
                            strChInfoHeader = strChInfoHeader + " [RMS=---]";
                            // The coefficient is the table range divided by a fixed full-scale
                            // value. For example, a range entry of 10 over a full-scale value of
                            // 20000 gives 0.0005. The physical coefficient on the next line uses
                            // its own pair of tables.
                            setInfo.dblChCoefAry[i - 1] = dblRA30_107DcRangeAry[int.Parse(strCh1Range)] / dblRA30_107FullScale;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_107DcRangePhysicalAry[int.Parse(strCh1Range)] / dblRA30_107FullScalePhysical;
                            // The unit is chosen by the measurement mode, not by the range index.
                            // The same index also sets the unit text that follows the range in the
                            // header.
                            setInfo.strChUnitAry[i - 1] = strRA30_107UnitAry[int.Parse(strCh1MeasMode)];
                        }
                        else if (int.Parse(strCh1MeasMode) == 1)
                        {
                            // Same layout as the DC branch, but the range and coefficients come
                            // from the RMS range tables.
                            strChInfoHeader = strChInfoHeader + " [RANGE=" + dblRA30_107RmsRangeAry[int.Parse(strCh1Range)].ToString() + strRA30_107UnitAry[int.Parse(strCh1MeasMode)] + "]";
                            strChInfoHeader = strChInfoHeader + " [COUPLING=" + estrRA30_107InputCouplingInfo[int.Parse(strCh1InputCoupling)] + "]";
                            strChInfoHeader = strChInfoHeader + " [L.P.F.=" + estrRA30_107LowPassFilterInfo[int.Parse(strCh1Lpf)] + "]";
                            strChInfoHeader = strChInfoHeader + " [MeasMode=" + estrRA30_107MeasModeInfo[int.Parse(strCh1MeasMode)] + "]";
                            // Only mode 1 shows an actual response-speed label, taken from
                            // Parameter9 for channel 1.
                            strChInfoHeader = strChInfoHeader + " [RMS=" + estrRA30_107ResponseSpeedInfo[int.Parse(strCh1ResponseSpeed)] + "]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_107RmsRangeAry[int.Parse(strCh1Range)] / dblRA30_107FullScale;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_107RmsRangePhysicalAry[int.Parse(strCh1Range)] / dblRA30_107FullScalePhysical;
                            setInfo.strChUnitAry[i - 1] = strRA30_107UnitAry[int.Parse(strCh1MeasMode)];
                        }
                    }
                    else
                    {
                        // This mirrors the channel-1 branch but reads the even-numbered
                        // parameters: 2 for range, 4 for coupling, 6 for filter, 8 for mode and 10
                        // for response speed.
                        if (int.Parse(strCh2MeasMode) == 0)
                        {
                            strChInfoHeader = strChInfoHeader + " [RANGE=" + dblRA30_107DcRangeAry[int.Parse(strCh2Range)].ToString() + strRA30_107UnitAry[int.Parse(strCh2MeasMode)] + "]";
                            strChInfoHeader = strChInfoHeader + " [COUPLING=" + estrRA30_107InputCouplingInfo[int.Parse(strCh2InputCoupling)] + "]";
                            strChInfoHeader = strChInfoHeader + " [L.P.F.=" + estrRA30_107LowPassFilterInfo[int.Parse(strCh2Lpf)] + "]";
                            strChInfoHeader = strChInfoHeader + " [MeasMode=" + estrRA30_107MeasModeInfo[int.Parse(strCh2MeasMode)] + "]";
                            strChInfoHeader = strChInfoHeader + " [RMS=---]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_107DcRangeAry[int.Parse(strCh2Range)] / dblRA30_107FullScale;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_107DcRangePhysicalAry[int.Parse(strCh2Range)] / dblRA30_107FullScalePhysical;
                            setInfo.strChUnitAry[i - 1] = strRA30_107UnitAry[int.Parse(strCh2MeasMode)];
                        }
                        else if (int.Parse(strCh2MeasMode) == 1)
                        {
                            strChInfoHeader = strChInfoHeader + " [RANGE=" + dblRA30_107RmsRangeAry[int.Parse(strCh2Range)].ToString() + strRA30_107UnitAry[int.Parse(strCh2MeasMode)] + "]";
                            strChInfoHeader = strChInfoHeader + " [COUPLING=" + estrRA30_107InputCouplingInfo[int.Parse(strCh2InputCoupling)] + "]";
                            strChInfoHeader = strChInfoHeader + " [L.P.F.=" + estrRA30_107LowPassFilterInfo[int.Parse(strCh2Lpf)] + "]";
                            strChInfoHeader = strChInfoHeader + " [MeasMode=" + estrRA30_107MeasModeInfo[int.Parse(strCh2MeasMode)] + "]";
                            strChInfoHeader = strChInfoHeader + " [RMS=" + estrRA30_107ResponseSpeedInfo[int.Parse(strCh2ResponseSpeed)] + "]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_107RmsRangeAry[int.Parse(strCh2Range)] / dblRA30_107FullScale;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_107RmsRangePhysicalAry[int.Parse(strCh2Range)] / dblRA30_107FullScalePhysical;
                            setInfo.strChUnitAry[i - 1] = strRA30_107UnitAry[int.Parse(strCh2MeasMode)];
                        }
                    }
                    // Only channels that took the full branch reach this line. Blanked channels
                    // were added earlier and skipped ahead with continue.
                    strresult.Add(strChInfoHeader);
                }
            }
            // The rows are returned only when every channel has been processed. A parse or index
            // exception ends the method without a result, although setInfo may already hold
            // entries for earlier channels.
            return strresult.ToArray();

            #endregion
        }

        #endregion
    }
}
