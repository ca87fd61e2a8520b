/*
 * Builds the per-channel CSV header rows for three module types and fills the channel settings in
 * setInfo along the way. Each method first calls GetConvert2IntToOnOff, which updates
 * intActiveChVal and setInfo. It then reads slot-level settings from the module parameter INI file
 * under section "Slot"+slot and per-channel name and conversion keys from the GUI INI file under
 * section "Slot"+(slot-1). Each row joins the item name, module type, channel name and on/off
 * state with commas, then appends bracketed settings. Channels 3 and 4 always get empty rows.
 * Every method overwrites the shared strUseFile field as it switches files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;

namespace RA3100FileConverterWPF
{
    /// <summary>
    /// WAVファイルをCSVに変換
    /// </summary>
    partial class CsvConverter
    {
        #region CSVヘッダ取得メソッド
        /// <summary>
        /// RA30-104CSVヘッダ作成メソッド
        /// </summary>
        /// <param name="strDataFolderPath">データフォルダパス</param>
        /// <param name="intSlotNum">スロット番号</param>
        /// <param name="strModuleType">モジュールタイプ</param>
        /// <param name="intActiveCh">有効チャンネル数</param>
        /// <param name="intActiveChVal">有効チャンネルビット情報</param>
        /// <returns>CSVヘッダ</returns>
        static private string[] GetChInfoHeaderRA30_104(string strDataFolderPath, int intSlotNum, string strModuleType, int intActiveCh,
                                                        ref int intActiveChVal, ref SettingInfo setInfo)
        {
            // Collects one row per channel from 1 to DEF_CHANNEL_MAX_VALUE in channel order, so
            // the returned array length always equals that constant.
            List<string> elstReturn = new List<string>();
            string[] eastrActiveCh;

            string strChName = string.Empty;
            string strConvertType = string.Empty;
            string strConvertGain = string.Empty;
            string strConvertOffset = string.Empty;
            string strWaveInversion = string.Empty;
            string strRangeSet1 = string.Empty;
            string strRangeSet2 = string.Empty;
            string strInputCoupling = string.Empty;
            string strInputCoupling2 = string.Empty;
            string strFilterSet = string.Empty;
            string strFilterSet2 = string.Empty;
            string strCalibration = string.Empty;
            string strCalibration2 = string.Empty;

            string strData = string.Empty;
            bool bolData = false;


            // 有効チャンネル数を取得
            eastrActiveCh = GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);

            // strUseFile is class-level state, not a local; it names the module parameter file
            // here and is switched to the GUI file inside the loop.
            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;

            // Slot settings come in pairs: the odd parameter (1, 3, 5, 9) applies to channel 1 and
            // the even one (2, 4, 6, 10) to every other channel. The section uses the slot number
            // as passed, while the GUI file below uses slot-1.
            strRangeSet1 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter1", new UTF8Encoding(false));
            strRangeSet2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter2", new UTF8Encoding(false));
            strFilterSet = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter3", new UTF8Encoding(false));
            strFilterSet2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter4", new UTF8Encoding(false));
            strInputCoupling = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter5", new UTF8Encoding(false));
            strInputCoupling2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter6", new UTF8Encoding(false));
            strCalibration = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter9", new UTF8Encoding(false));
            strCalibration2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter10", new UTF8Encoding(false));

            for (int intCount = 1; intCount <= DEF_CHANNEL_MAX_VALUE; intCount++)
            {
                // Channels 3 and 4 get only the item name and four commas, giving the same
                // five-column shape with empty fields; none of their setInfo entries are written.
                if (intCount == 3 || intCount == 4)
                {
                    elstReturn.Add(string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intCount.ToString()) + ",,,,");
                    continue;
                }
                // 使用ファイルを設定
                strUseFile = DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;

                // パラメータを取得
                strChName = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), "Name" + (intCount - 1).ToString(), new UTF8Encoding(true));
                // Key suffixes are the zero-based channel index, so channel 2 reads keys ending in
                // "1". These GUI-file reads use an encoding object built with the BOM flag true,
                // unlike the slot reads.
                strConvertType = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONTYPE + (intCount - 1).ToString(), new UTF8Encoding(true));
                strConvertGain = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONGAIN + (intCount - 1).ToString(), new UTF8Encoding(true));
                strConvertOffset = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONOFFSET + (intCount - 1).ToString(), new UTF8Encoding(true));
                strWaveInversion = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_WAVEINVERSION + (intCount - 1).ToString(), new UTF8Encoding(true));

                #region 設定情報
                // The same SetSpecialStringReplace result is stored here and written to the name
                // column, so setInfo and the CSV always agree.
                setInfo.strChNameAry[intCount - 1] = SetSpecialStringReplace(strChName);
                // A missing key (empty string) or text that bool.TryParse rejects falls back to
                // false. TryParse accepts "True" or "false" in any letter case.
                if (strWaveInversion.Equals(string.Empty) || bool.TryParse(strWaveInversion, out bolData) == false)
                {
                    // 該当するiniファイルまたはEEPROMがない場合は、規定値を設定
                    setInfo.bolChWaveInversionAry[intCount - 1] = false;
                }
                else
                {
                    setInfo.bolChWaveInversionAry[intCount - 1] = bolData;
                }
                #endregion

                // データ作成
                strData = string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intCount.ToString()) + ",";
                strData = strData + strModuleType + ",";
                strData = strData + SetSpecialStringReplace(strChName) + ",";
                // The on/off array from GetConvert2IntToOnOff is indexed by channel-1, so it must
                // hold at least DEF_CHANNEL_MAX_VALUE entries.
                strData = strData + eastrActiveCh[intCount - 1] + ",";
                // Only the exact string "0" selects the fixed gain 1 and offset 0; any other
                // value, including an empty one, takes the stored gain and offset from the GUI
                // file.
                if (strConvertType.Equals("0"))
                {
                    strData += "[GAIN=1]";
                    strData += " [OFFSET=0]";
                    // Convert.ToInt32 maps false to 0 and true to 1, which is the index into the
                    // inversion label table.
                    strData = strData + " [WaveINV=" + estrRA30_104WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intCount - 1])] + "]";
                    // convert type gain offset
                    setInfo.intChTypeAry[intCount - 1] = 0;
                    setInfo.dblChGainAry[intCount - 1] = 1;
                    setInfo.dblChOffsetAry[intCount - 1] = 0;
                }
                else
                {
                    // The header shows the gain and offset text exactly as stored, while setInfo
                    // gets the parsed doubles below.
                    strData = strData + "[GAIN=" + strConvertGain + "]";
                    strData = strData + " [OFFSET=" + strConvertOffset + "]";
                    strData = strData + " [WaveINV=" + estrRA30_104WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intCount - 1])] + "]";
                    // convert type gain offset
                    setInfo.intChTypeAry[intCount - 1] = 1;
                    // Parsing uses the invariant culture, so "1.5" works in any locale. An empty
                    // or malformed gain or offset throws FormatException and aborts the whole
                    // header.
                    setInfo.dblChGainAry[intCount - 1] = double.Parse(strConvertGain, CultureInfo.InvariantCulture);
                    setInfo.dblChOffsetAry[intCount - 1] = double.Parse(strConvertOffset, CultureInfo.InvariantCulture);
                }
                // Channel 1 uses the odd-numbered slot parameters; every other non-blank channel
                // falls to the else branch and shares the even-numbered ones.
                if (intCount == 1)
                {
                    strData = strData + " [RANGE=" + dblRA30_104RangeAry[int.Parse(strRangeSet1)].ToString() + strRA30_104UnitAry[0] + "]";
                    // The bridge-voltage index is the range index divided by half the range table
                    // length. For an 8-entry table, indices 0–3 give 0 and 4–7 give 1, so the
                    // range table is laid out as two halves, one per bridge voltage.
                    strData = strData + " [B.V.=" + estrRA30_104BridgeVoltInfo[(int.Parse(strRangeSet1) / (dblRA30_104RangeAry.Length / 2))] + "]";
                    strData = strData + " [COUPLING=" + estrRA30_104InputCouplingInfo[int.Parse(strInputCoupling)] + "]";
                    strData = strData + " [L.P.F.=" + estrRA30_104LowPassFilterInfo[int.Parse(strFilterSet)] + "]";
                    // Calibration is stored in tenths: "25" becomes 2.5. ToString here uses the
                    // current culture, so the decimal separator may differ from the invariant
                    // parsing above.
                    strData = strData + " [CAL=" + (int.Parse(strCalibration) / 10.0).ToString() + strRA30_104UnitAry[0] + "]";
                    // calibration coef
                    setInfo.dblChCoefAry[intCount - 1] = dblRA30_104RangeAry[int.Parse(strRangeSet1)] / dblRA30_104FullScale;
                    // Each coefficient is the selected range value divided by its full-scale
                    // constant; for example, 1000 over 25000 gives 0.04. The electrical and
                    // physical coefficients use separate tables.
                    setInfo.dblChCoefPhysicalAry[intCount - 1] = dblRA30_104RangePhysicalAry[int.Parse(strRangeSet1)] / dblRA30_104FullScalePhysical;
                    setInfo.strChUnitAry[intCount - 1] = strRA30_104UnitAry[0];
                }
                else
                {
                    // Same layout as channel 1 but built from Parameter2, 4, 6 and 10. A
                    // non-numeric value makes int.Parse throw, and an index beyond a table throws
                    // IndexOutOfRangeException.
                    strData = strData + " [RANGE=" + dblRA30_104RangeAry[int.Parse(strRangeSet2)].ToString() + strRA30_104UnitAry[0] + "]";
                    strData = strData + " [B.V.=" + estrRA30_104BridgeVoltInfo[(int.Parse(strRangeSet2) / (dblRA30_104RangeAry.Length / 2))] + "]";
                    strData = strData + " [COUPLING=" + estrRA30_104InputCouplingInfo[int.Parse(strInputCoupling2)] + "]";
                    strData = strData + " [L.P.F.=" + estrRA30_104LowPassFilterInfo[int.Parse(strFilterSet2)] + "]";
                    strData = strData + " [CAL=" + (int.Parse(strCalibration2) / 10.0).ToString() + strRA30_104UnitAry[0] + "]";
                    // calibration coef
                    setInfo.dblChCoefAry[intCount - 1] = dblRA30_104RangeAry[int.Parse(strRangeSet2)] / dblRA30_104FullScale;
                    setInfo.dblChCoefPhysicalAry[intCount - 1] = dblRA30_104RangePhysicalAry[int.Parse(strRangeSet2)] / dblRA30_104FullScalePhysical;
                    setInfo.strChUnitAry[intCount - 1] = strRA30_104UnitAry[0];
                }
                elstReturn.Add(strData);
            }

            // Blank channels contribute rows too, so the row for channel N is always at index N-1.
            return elstReturn.ToArray();
        }

        /// <summary>
        /// RA30-105CSVヘッダ作成メソッド
        /// </summary>
        /// <param name="strDataFolderPath">データフォルダパス</param>
        /// <param name="intSlotNum">スロット番号</param>
        /// <param name="strModuleType">モジュールタイプ</param>
        /// <param name="intActiveCh">有効チャンネル数</param>
        /// <param name="intActiveChVal">有効チャンネルビット情報</param>
        /// <returns>CSVヘッダ</returns>
        static private string[] GetChInfoHeaderRA30_105(string strDataFolderPath, int intSlotNum, string strModuleType, int intActiveCh,
                                                       ref int intActiveChVal, ref SettingInfo setInfo)
        {
            // Same row layout as the other methods, but the on/off column and the threshold fields
            // are decoded from bit-packed slot parameters.
            List<string> elstReturn = new List<string>();

            string strChName = string.Empty;
            string strChOnOff = string.Empty;
            string strInputSetting = string.Empty;
            string strInputSetting2 = string.Empty;

            string strData = string.Empty;
            string strData2 = string.Empty;
            int intData = 0;

            // 有効チャンネル数を取得
            GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);

            // strUseFile is again pointed at the module parameter file before the slot reads.
            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;

            // Parameter1 is a channel on/off bitmask, Parameter2 holds the input setting for
            // channel 1 and Parameter10 holds it for every other channel.
            strChOnOff = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter1", new UTF8Encoding(false));
            strInputSetting = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter2", new UTF8Encoding(false));
            strInputSetting2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter10", new UTF8Encoding(false));

            for (int intCount = 1; intCount <= DEF_CHANNEL_MAX_VALUE; intCount++)
            {
                if (intCount == 3 || intCount == 4)
                {
                    elstReturn.Add(string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intCount.ToString()) + ",,,,");
                    continue;
                }

                // 使用ファイルを設定
                strUseFile = DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;

                // パラメータを取得
                strChName = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), "Name" + (intCount - 1).ToString(), new UTF8Encoding(true));

                #region 設定情報
                setInfo.strChNameAry[intCount - 1] = SetSpecialStringReplace(strChName);
                #endregion

                // データ作成
                strData = string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intCount.ToString()) + ",";
                strData = strData + strModuleType + ",";
                strData = strData + SetSpecialStringReplace(strChName) + ",";
                // The bitmask is re-parsed on every pass because intData is reused for the input
                // setting below.
                intData = int.Parse(strChOnOff);

                // Tests bit intCount-1 of the mask; for example, 5 (binary 101) gives channel 1 ON
                // and channel 2 OFF. Unlike the other methods, this ignores the array returned by
                // GetConvert2IntToOnOff.
                if ((intData & (int)Math.Pow(2, intCount - 1)) == (int)Math.Pow(2, intCount - 1))
                {
                    strData = strData + "ON,";
                }
                else
                {
                    strData = strData + "OFF,";
                }

                if (intCount == 1)
                {
                    // The last character of the base-2 string is the lowest bit, which selects the
                    // input form: 1 uses contact thresholds and 0 uses voltage thresholds.
                    strData2 = Convert.ToString(int.Parse(strInputSetting), 2);
                    intData = int.Parse(strInputSetting);

                    if (strData2.Substring(strData2.Length - 1, 1).Equals("1"))
                    {
                        // A right shift by 24 keeps the top byte as the contact threshold index;
                        // for example, 0x02000001 gives 2.
                        intData >>= 24;
                        strData = strData + "[FORM=" + estrRA30_105FormatInfo[1] + "]";
                        strData = strData + " [THRESHOLD=" + estrRA30_105ThresholdContactInfo[intData] + "]";
                    }
                    else
                    {
                        // A left shift by 8 then a right shift by 24 isolates bits 16–23 as the
                        // voltage threshold index; for example, 0x00030000 gives 3.
                        intData <<= 8;
                        intData >>= 24;
                        strData = strData + "[FORM=" + estrRA30_105FormatInfo[0] + "]";
                        strData = strData + " [THRESHOLD=" + estrRA30_105ThresholdVoltInfo[intData] + "]";
                    }
                }
                else
                {
                    // Channels other than 1 decode Parameter10 with the same bit layout.
                    strData2 = Convert.ToString(int.Parse(strInputSetting2), 2);
                    intData = int.Parse(strInputSetting2);

                    if (strData2.Substring(strData2.Length - 1, 1).Equals("1"))
                    {
                        intData >>= 24;
                        strData = strData + "[FORM=" + estrRA30_105FormatInfo[1] + "]";
                        strData = strData + " [THRESHOLD=" + estrRA30_105ThresholdContactInfo[intData] + "]";
                    }
                    else
                    {
                        intData <<= 8;
                        intData >>= 24;
                        strData = strData + "[FORM=" + estrRA30_105FormatInfo[0] + "]";
                        strData = strData + " [THRESHOLD=" + estrRA30_105ThresholdVoltInfo[intData] + "]";
                    }
                }
                // convert type gain offset
                setInfo.intChTypeAry[intCount - 1] = 0;
                // Digital channels always get an identity conversion: type 0, gain 1, offset 0 and
                // both coefficients 1. No unit or inversion flag is written for them here.
                setInfo.dblChGainAry[intCount - 1] = 1;
                setInfo.dblChOffsetAry[intCount - 1] = 0;
                // calibration coef
                setInfo.dblChCoefAry[intCount - 1] = 1;
                setInfo.dblChCoefPhysicalAry[intCount - 1] = 1;
                // リストに要素追加
                elstReturn.Add(strData);
            }

            return elstReturn.ToArray();
        }

        /// <summary>
        /// RA30-106CSVヘッダ作成メソッド
        /// </summary>
        /// <param name="strDataFolderPath">データフォルダパス</param>
        /// <param name="intSlotNum">スロット番号</param>
        /// <param name="strModuleType">モジュールタイプ</param>
        /// <param name="intActiveCh">有効チャンネル数</param>
        /// <param name="intActiveChVal">有効チャンネルビット情報</param>
        /// <returns>CSVヘッダ</returns>
        static private string[] GetChInfoHeaderRA30_106(string strDataFolderPath, int intSlotNum, string strModuleType, int intActiveCh,
                                                        ref int intActiveChVal, ref SettingInfo setInfo)
        {
            // Same flow as the RA30-104 method, but the settings depend on whether the sensor type
            // is thermocouple or resistance thermometer.
            List<string> elstReturn = new List<string>();
            string[] eastrActiveCh;

            string strChName = string.Empty;
            string strConvertType = string.Empty;
            string strConvertGain = string.Empty;
            string strConvertOffset = string.Empty;
            string strType = string.Empty;
            string strType2 = string.Empty;
            string strRangeTc = string.Empty;
            string strRangeTc2 = string.Empty;
            string strRangeRtd = string.Empty;
            string strRangeRtd2 = string.Empty;
            string strDataUpdate = string.Empty;
            string strDataUpdate2 = string.Empty;
            string strReferenceJunctionCompensation = string.Empty;
            string strReferenceJunctionCompensation2 = string.Empty;
            string strOpenDetect = string.Empty;
            string strOpenDetect2 = string.Empty;
            string strWaveInversion = string.Empty;
            string strTypeTc = string.Empty;
            string strTypeTc2 = string.Empty;
            string strTypeRtd = string.Empty;
            string strTypeRtd2 = string.Empty;


            string strData = string.Empty;
            bool bolData = false;

            // 有効チャンネル数を取得
            eastrActiveCh = GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);

            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;

            // Parameters come in channel-1 and other-channel pairs: update 1/2, sensor type 3/4,
            // thermocouple range 5/6, thermocouple type 7/8, RJC 9/10, open detect 11/12, RTD
            // range 13/14 and RTD type 15/16.
            strDataUpdate = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter1", new UTF8Encoding(false));
            strDataUpdate2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter2", new UTF8Encoding(false));
            strType = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter3", new UTF8Encoding(false));
            strType2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter4", new UTF8Encoding(false));
            strRangeTc = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter5", new UTF8Encoding(false));
            strRangeTc2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter6", new UTF8Encoding(false));
            strTypeTc = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter7", new UTF8Encoding(false));
            strTypeTc2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter8", new UTF8Encoding(false));
            strReferenceJunctionCompensation = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter9", new UTF8Encoding(false));
            strReferenceJunctionCompensation2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter10", new UTF8Encoding(false));
            strOpenDetect = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter11", new UTF8Encoding(false));
            strOpenDetect2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter12", new UTF8Encoding(false));
            strRangeRtd = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter13", new UTF8Encoding(false));
            strRangeRtd2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter14", new UTF8Encoding(false));
            strTypeRtd = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter15", new UTF8Encoding(false));
            strTypeRtd2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter16", new UTF8Encoding(false));

            for (int intCount = 1; intCount <= DEF_CHANNEL_MAX_VALUE; intCount++)
            {
                if (intCount == 3 || intCount == 4)
                {
                    elstReturn.Add(string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intCount.ToString()) + ",,,,");
                    continue;
                }
                // 使用ファイルを設定
                strUseFile = DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;

                strChName = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), "Name" + (intCount - 1).ToString(), new UTF8Encoding(true));
                strConvertType = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONTYPE + (intCount - 1).ToString(), new UTF8Encoding(true));
                strConvertGain = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONGAIN + (intCount - 1).ToString(), new UTF8Encoding(true));
                strConvertOffset = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONOFFSET + (intCount - 1).ToString(), new UTF8Encoding(true));
                strWaveInversion = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_WAVEINVERSION + (intCount - 1).ToString(), new UTF8Encoding(true));

                #region 設定情報
                setInfo.strChNameAry[intCount - 1] = SetSpecialStringReplace(strChName);
                // An empty key or text that TryParse rejects sets inversion to false, the same
                // rule as in the RA30-104 method.
                if ((strWaveInversion.Length == 0) || (bool.TryParse(strWaveInversion, out bolData) == false))
                {
                    // 該当するiniファイルまたはEEPROMがない場合は、規定値を設定
                    setInfo.bolChWaveInversionAry[intCount - 1] = false;
                }
                else
                {
                    setInfo.bolChWaveInversionAry[intCount - 1] = bolData;
                }
                #endregion

                #region データ作成
                strData = string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intCount.ToString()) + ",";
                strData = strData + strModuleType + ",";
                strData = strData + SetSpecialStringReplace(strChName) + ",";
                strData = strData + eastrActiveCh[intCount - 1] + ",";
                // Only "0" selects fixed gain 1 and offset 0; otherwise the stored values are
                // parsed with the invariant culture and throw on empty or bad text.
                if (strConvertType.Equals("0"))
                {
                    strData += "[GAIN=1]";
                    strData += " [OFFSET=0]";
                    strData = strData + " [WaveINV=" + estrRA30_106WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intCount - 1])] + "]";
                    // convert type gain offset
                    setInfo.intChTypeAry[intCount - 1] = 0;
                    setInfo.dblChGainAry[intCount - 1] = 1;
                    setInfo.dblChOffsetAry[intCount - 1] = 0;
                }
                else
                {
                    strData = strData + "[GAIN=" + strConvertGain + "]";
                    strData = strData + " [OFFSET=" + strConvertOffset + "]";
                    strData = strData + " [WaveINV=" + estrRA30_106WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intCount - 1])] + "]";
                    // convert type gain offset
                    setInfo.intChTypeAry[intCount - 1] = 1;
                    setInfo.dblChGainAry[intCount - 1] = double.Parse(strConvertGain, CultureInfo.InvariantCulture);
                    setInfo.dblChOffsetAry[intCount - 1] = double.Parse(strConvertOffset, CultureInfo.InvariantCulture);
                }

                // Unlike the RA30-104 method, each setting here starts with a leading space,
                // giving "] [TYPE=" after the WaveINV field.
                if (intCount == 1)
                {
                    // A sensor type of "0" selects the thermocouple settings; any other value,
                    // even an empty one, takes the RTD branch, which has no RJC or OpenDetect
                    // fields.
                    if (strType.Equals("0"))
                    {
                        strData = strData + " [TYPE=" + estrRA30_106TypeTcInfo[int.Parse(strTypeTc)] + "]";
                        // The range label table is shared by the thermocouple and RTD branches,
                        // indexed by the matching range parameter.
                        strData = strData + " [RANGE=" + estrRA30_106RangeInfo[int.Parse(strRangeTc)] + "]";
                        strData = strData + " [UPDATE=" + estrRA30_106DataUpdateInfo[int.Parse(strDataUpdate)] + "]";
                        strData = strData + " [RJC=" + estrRA30_106ReferenceJunctionCompensationInfo[int.Parse(strReferenceJunctionCompensation)] + "]";
                        strData = strData + " [OpenDetect=" + estrRA30_106OpenDetectInfo[int.Parse(strOpenDetect)] + "]";
                        // calibration coef
                        setInfo.dblChCoefAry[intCount - 1] = dblRA30_106TcRangeAry[int.Parse(strTypeTc) * 3 + int.Parse(strRangeTc)] / dblRA30_106TcFullScale;
                        // The coefficient table index is type*3+range, so the table holds three
                        // ranges per type; type 2 with range 1 reads index 7. Both coefficient
                        // arrays get the same value, and no unit is set.
                        setInfo.dblChCoefPhysicalAry[intCount - 1] = dblRA30_106TcRangeAry[int.Parse(strTypeTc) * 3 + int.Parse(strRangeTc)] / dblRA30_106TcFullScale;
                    }
                    else
                    {
                        strData = strData + " [TYPE=" + estrRA30_106TypeRtdInfo[int.Parse(strTypeRtd)] + "]";
                        strData = strData + " [RANGE=" + estrRA30_106RangeInfo[int.Parse(strRangeRtd)] + "]";
                        strData = strData + " [UPDATE=" + estrRA30_106DataUpdateInfo[int.Parse(strDataUpdate)] + "]";
                        // calibration coef
                        setInfo.dblChCoefAry[intCount - 1] = dblRA30_106RtdRangeAry[int.Parse(strTypeRtd) * 3 + int.Parse(strRangeRtd)] / dblRA30_106RtdFullScale;
                        // The RTD table uses the same type*3+range layout with its own full-scale
                        // constant.
                        setInfo.dblChCoefPhysicalAry[intCount - 1] = dblRA30_106RtdRangeAry[int.Parse(strTypeRtd) * 3 + int.Parse(strRangeRtd)] / dblRA30_106RtdFullScale;
                    }
                }
                else
                {
                    // Channels other than 1 repeat the same choice using the even-numbered
                    // parameters.
                    if (strType2.Equals("0"))
                    {
                        strData = strData + " [TYPE=" + estrRA30_106TypeTcInfo[int.Parse(strTypeTc2)] + "]";
                        strData = strData + " [RANGE=" + estrRA30_106RangeInfo[int.Parse(strRangeTc2)] + "]";
                        strData = strData + " [UPDATE=" + estrRA30_106DataUpdateInfo[int.Parse(strDataUpdate2)] + "]";
                        strData = strData + " [RJC=" + estrRA30_106ReferenceJunctionCompensationInfo[int.Parse(strReferenceJunctionCompensation2)] + "]";
                        strData = strData + " [OpenDetect=" + estrRA30_106OpenDetectInfo[int.Parse(strOpenDetect2)] + "]";
                        // calibration coef
                        setInfo.dblChCoefAry[intCount - 1] = dblRA30_106TcRangeAry[int.Parse(strTypeTc2) * 3 + int.Parse(strRangeTc2)] / dblRA30_106TcFullScale;
                        setInfo.dblChCoefPhysicalAry[intCount - 1] = dblRA30_106TcRangeAry[int.Parse(strTypeTc2) * 3 + int.Parse(strRangeTc2)] / dblRA30_106TcFullScale;
                    }
                    else
                    {
                        strData = strData + " [TYPE=" + estrRA30_106TypeRtdInfo[int.Parse(strTypeRtd2)] + "]";
                        strData = strData + " [RANGE=" + estrRA30_106RangeInfo[int.Parse(strRangeRtd2)] + "]";
                        strData = strData + " [UPDATE=" + estrRA30_106DataUpdateInfo[int.Parse(strDataUpdate2)] + "]";
                        // calibration coef
                        setInfo.dblChCoefAry[intCount - 1] = dblRA30_106RtdRangeAry[int.Parse(strTypeRtd2) * 3 + int.Parse(strRangeRtd2)] / dblRA30_106RtdFullScale;
                        setInfo.dblChCoefPhysicalAry[intCount - 1] = dblRA30_106RtdRangeAry[int.Parse(strTypeRtd2) * 3 + int.Parse(strRangeRtd2)] / dblRA30_106RtdFullScale;
                    }
                }
                #endregion

                elstReturn.Add(strData);
            }

            // Returns one row per channel, with empty rows for channels 3 and 4, after setInfo has
            // been filled for the remaining channels.
            return elstReturn.ToArray();
        }
        #endregion
    }
}
