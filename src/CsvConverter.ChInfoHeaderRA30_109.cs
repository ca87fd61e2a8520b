/*
 * Builds the per-channel header lines for one RA30-109 module slot. At the same time it fills the
 * per-channel name, inversion, conversion, coefficient and unit arrays of the SettingInfo passed
 * by reference. Hardware settings are read once from the module parameter INI file, in section
 * "Slot" plus the slot number under keys Parameter1 to Parameter24. A loop over every channel then
 * reads name, conversion and wave-inversion values from the GUI parameter INI file, in section
 * "Slot" plus the slot number minus one. Channels 3 and 4 get a placeholder line, while channels 1
 * and 2 get a bracketed description chosen by their own measure-mode value. The returned array
 * holds one line per channel in channel order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace RA3100FileConverterWPF
{
    partial class CsvConverter
    {
        #region Private processing

        /// <summary>
        /// ChのInfo値を各モジュール毎にHeaderを作成する
        /// RA30-109用
        /// </summary>
        /// <param name="strDataFolderPath">データフォルダPATH</param>
        /// <param name="intSlotNum">スロット番号</param>
        /// <param name="strModuleType">ComboBoxで選択中の機種コード</param>
        /// <param name="intActiveCh">有効Ch値</param>
        /// <param name="intActiveChVal">返却用</param>
        /// <param name="setInfo">settingクラス情報</param>
        private static string[] GetChInfoHeaderRA30_109(string strDataFolderPath, int intSlotNum, string strModuleType, int intActiveCh, ref int intActiveChVal, ref SettingInfo setInfo)
        {
            // Filled in channel order, so list index 0 is channel 1. ToArray at the end turns it
            // into the returned array.
            List<string> arrChInfoHeader = new List<string>();
            // 設定情報ファイルより取得した文字列より "ch1:on,ch2:on, ..." というフォーマットのデータを生成する
            string[] estrActiveChX_ON_OFF5Ary;
            // Per-channel working value, overwritten on each pass of the loop.
            string strChName = string.Empty;
            // Variables ending in 5 hold channel 1's raw INI strings and those ending in 6 hold
            // channel 2's. Later code turns most of them into table indexes with int.Parse.
            string strRangeVal_Moti5 = string.Empty;
            string strRangeVal_Moti6 = string.Empty;
            string strIEPE_CHARGE5 = string.Empty;
            string strIEPE_CHARGE6 = string.Empty;
            string strInputcoupling5 = string.Empty;
            string strInputcoupling6 = string.Empty;
            string strWaveform_Measuremode5 = string.Empty;
            string strWaveform_Measuremode6 = string.Empty;
            string strLowPass_Cutoff5 = string.Empty;
            string strLowPass_Cutoff6 = string.Empty;
            string strRange_Sense5 = string.Empty;
            string strRange_Sense6 = string.Empty;
            string strChargeAmp_Gain5 = string.Empty;
            string strChargeAmp_Gain6 = string.Empty;
            string strCalc_Mode5 = string.Empty;
            string strCalc_Mode6 = string.Empty;
            string strAntiAliasing_Filter5 = string.Empty;
            string strAntiAliasing_Filter6 = string.Empty;
            // Conversion settings are re-read inside the loop, so these hold only the current
            // channel's values.
            string strConversionType = string.Empty;
            string strConversionGain = string.Empty;
            string strConversionOffset = string.Empty;
            string strWaveInversion = string.Empty;
            // Assembled piece by piece for one channel, then added to the list.
            string strItemChLine = string.Empty;

            // Receives bool.TryParse's result; TryParse sets it to false when parsing fails.
            bool bolWaveInversion = false;


            // アクティブChなどの設定情報の取得
            estrActiveChX_ON_OFF5Ary = GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);

            // strUseFile is a class-level field, assigned the name of the file about to be read.
            // The on/off array returned just above is indexed by channel minus one when each
            // line's ON/OFF column is written.
            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;

            // ３．モジュールの設定情報の取得
            // ch1 レンジ
            strRangeVal_Moti5 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter1", new System.Text.UTF8Encoding(false));
            // ch2 レンジ
            strRangeVal_Moti6 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter2", new System.Text.UTF8Encoding(false));
            // ch1 カップリング
            strInputcoupling5 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter3", new System.Text.UTF8Encoding(false));
            // ch2 カップリング
            strInputcoupling6 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter4", new System.Text.UTF8Encoding(false));
            // ch1 LPF
            strLowPass_Cutoff5 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter5", new System.Text.UTF8Encoding(false));
            // ch2 LPF
            strLowPass_Cutoff6 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter6", new System.Text.UTF8Encoding(false));
            // 未使用
            Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter7", new System.Text.UTF8Encoding(false));
            // Parameter7 and Parameter8 are read and their results discarded, so nothing below
            // depends on them. The kept keys come in pairs, with the odd key for channel 1 and the
            // even key for channel 2.
            Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter8", new System.Text.UTF8Encoding(false));
            // ch1 測定モード
            strWaveform_Measuremode5 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter9", new System.Text.UTF8Encoding(false));
            // ch2 測定モード
            strWaveform_Measuremode6 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter10", new System.Text.UTF8Encoding(false));
            // ch1 センサ種別
            strIEPE_CHARGE5 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter11", new System.Text.UTF8Encoding(false));
            // ch2 センサ種別
            strIEPE_CHARGE6 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter12", new System.Text.UTF8Encoding(false));
            // ch1 感度
            strRange_Sense5 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter13", new System.Text.UTF8Encoding(false));
            // ch2 感度
            strRange_Sense6 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter14", new System.Text.UTF8Encoding(false));
            // ch1 Chargeアンプゲイン
            strChargeAmp_Gain5 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter15", new System.Text.UTF8Encoding(false));
            // ch2 Chargeアンプゲイン
            strChargeAmp_Gain6 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter16", new System.Text.UTF8Encoding(false));
            // 未使用
            Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter17", new System.Text.UTF8Encoding(false));
            // Parameter17 and Parameter18 are likewise read and dropped.
            Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter18", new System.Text.UTF8Encoding(false));
            // ch1 演算モード
            strCalc_Mode5 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter19", new System.Text.UTF8Encoding(false));
            // ch2 演算モード
            strCalc_Mode6 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter20", new System.Text.UTF8Encoding(false));
            // 未使用
            Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter21", new System.Text.UTF8Encoding(false));
            // Parameter21 and Parameter22 are also read and dropped. Anti-aliasing filter values
            // follow in Parameter23 and Parameter24.
            Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter22", new System.Text.UTF8Encoding(false));
            // ch1 AAF
            strAntiAliasing_Filter5 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter23", new System.Text.UTF8Encoding(false));
            // ch2 AAF
            strAntiAliasing_Filter6 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter24", new System.Text.UTF8Encoding(false));

            // ３．モジュールの設定情報の取得 ===おわり

            // 各Chの必要項目の取得を行い、ヘッダー文字列を生成する
            for (int intI = 1; intI <= DEF_CHANNEL_MAX_VALUE; intI++)
            {
                // ch3,4は固定値
                if (intI == 3 || intI == 4)
                {
                    // Channels 3 and 4 produce only the channel label followed by four empty
                    // columns. This matches the five comma-separated columns (Ch, Module, name,
                    // ON/OFF, details) of a full line. Their SettingInfo entries are not written
                    // here.
                    arrChInfoHeader.Add(string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intI.ToString()) + ",,,,");
                }
                else
                {
                    // Every channel other than 3 and 4 reaches this branch, including any above 4
                    // if DEF_CHANNEL_MAX_VALUE is larger. Only channels 1 and 2 receive the
                    // measurement details further down.
                    strUseFile = DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;

                    // ｃｈの名前
                    strChName = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), "Name" + (intI - 1).ToString(), new System.Text.UTF8Encoding(true));

                    // The GUI file uses zero-based section and key suffixes. For slot 3, channel
                    // 2, the section is "Slot2" and the key suffix is 1, whereas the module
                    // parameter file above uses "Slot3".
                    strConversionType = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONTYPE + (intI - 1).ToString(), new System.Text.UTF8Encoding(true));
                    strConversionGain = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONGAIN + (intI - 1).ToString(), new System.Text.UTF8Encoding(true));
                    strConversionOffset = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONOFFSET + (intI - 1).ToString(), new System.Text.UTF8Encoding(true));
                    strWaveInversion = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_WAVEINVERSION + (intI - 1).ToString(), new System.Text.UTF8Encoding(true));

                    // The stored name passes through the same SetSpecialStringReplace as the name
                    // written into the header line, so the two stay identical.
                    setInfo.strChNameAry[intI - 1] = SetSpecialStringReplace(strChName);
                    // Only a string that bool.TryParse accepts, such as True or false in any
                    // letter case, sets the inversion flag. An empty, missing or other value
                    // leaves the channel non-inverted.
                    if (!strWaveInversion.Equals(string.Empty) && bool.TryParse(strWaveInversion, out bolWaveInversion))
                        setInfo.bolChWaveInversionAry[(intI - 1)] = bolWaveInversion;
                    else
                        setInfo.bolChWaveInversionAry[(intI - 1)] = false;


                    // Ch
                    strItemChLine = string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intI.ToString()) + ",";

                    // Module
                    strItemChLine = strItemChLine + strModuleType + ",";

                    // チャンネル名
                    strItemChLine = strItemChLine + SetSpecialStringReplace(strChName) + ",";

                    // ON/OFF
                    strItemChLine = strItemChLine + estrActiveChX_ON_OFF5Ary[intI - 1] + ",";

                    // Conversion type "0" ignores the stored gain and offset: the header shows
                    // GAIN=1 and OFFSET=0, and SettingInfo gets type 0, gain 1 and offset 0. Any
                    // other value, including an empty string, takes the default branch.
                    switch (strConversionType)
                    {
                        case "0"://  "Voltage -> Physical"
                            strItemChLine = strItemChLine + "[GAIN=1]";
                            strItemChLine = strItemChLine + " [OFFSET=0]";
                            // Convert.ToInt32 maps false to 0 and true to 1, which selects the
                            // entry of estrRA30_109WaveInversionInfo to print.
                            strItemChLine = strItemChLine + " [WaveINV=" + estrRA30_109WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intI - 1])] + "]";
                            setInfo.intChTypeAry[(intI - 1)] = 0;
                            setInfo.dblChGainAry[(intI - 1)] = 1;
                            setInfo.dblChOffsetAry[(intI - 1)] = 0;
                            break;
                        default://GAIN部分は切り替えた値を載せる
                            // Gain and offset are written into the header as the raw INI text,
                            // while SettingInfo receives their parsed double values.
                            strItemChLine = strItemChLine + "[GAIN=" + strConversionGain + "]";
                            strItemChLine = strItemChLine + " [OFFSET=" + strConversionOffset + "]";
                            strItemChLine = strItemChLine + " [WaveINV=" + estrRA30_109WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intI - 1])] + "]";
                            setInfo.intChTypeAry[(intI - 1)] = 1;
                            // Parsing uses the invariant culture, so a period is the decimal
                            // separator whatever the system locale. An empty or non-numeric gain
                            // or offset makes double.Parse throw, which ends the whole header
                            // build.
                            setInfo.dblChGainAry[(intI - 1)] = double.Parse(strConversionGain, CultureInfo.InvariantCulture);
                            setInfo.dblChOffsetAry[(intI - 1)] = double.Parse(strConversionOffset, CultureInfo.InvariantCulture);
                            break;
                    }


                    // Channel 1 uses the variables ending in 5 and channel 2 those ending in 6. A
                    // measure-mode value outside 0 to 2 matches no case, so the line gets no
                    // details and that channel's coefficient and unit entries are left as they
                    // were.
                    if(intI == 1)
                    {
                        // int.Parse throws on an empty or non-numeric measure-mode string. The
                        // same value also indexes estrRA30_109MeasModeInfo when the mode is
                        // printed.
                        switch (int.Parse(strWaveform_Measuremode5))
                        {
                            // Acceleration: range, physical range and unit all come from the
                            // acceleration tables, indexed by channel 1's range value.
                            case 0://Accel

                                // MeasMode is printed only when the coupling value is 2; any other
                                // coupling writes "---".
                                if (int.Parse(strInputcoupling5) != 2)
                                    strItemChLine += " [MeasMode=---]";
                                else
                                    strItemChLine = strItemChLine + " [MeasMode=" + estrRA30_109MeasModeInfo[int.Parse(strWaveform_Measuremode5)] + "]";

                                // One range index selects both the range value and its unit, so
                                // the two acceleration tables must line up entry for entry. An
                                // index past their end throws.
                                strItemChLine = strItemChLine + " [RANGE=" + dblRA30_109AcclRangeAry[int.Parse(strRangeVal_Moti5)].ToString() + strRA30_109AcclUnitAry[int.Parse(strRangeVal_Moti5)] + "]";
                                strItemChLine = strItemChLine + " [COUPLING=" + estrRA30_109InputCouplingInfo[int.Parse(strInputcoupling5)] + "]";
                                strItemChLine = strItemChLine + " [L.P.F.=" + estrRA30_109LowPassFilterInfo[int.Parse(strLowPass_Cutoff5)] + "]";
                                strItemChLine = strItemChLine + " [A.A.F.=" + estrRA30_109AntiAliasingFilterInfo[int.Parse(strAntiAliasing_Filter5)] + "]";
                                // The sensor value picks the label here and, below, both the
                                // sensitivity formula and the sensitivity unit entry.
                                strItemChLine = strItemChLine + " [Senser=" + estrRA30_109SenserInfo[int.Parse(strIEPE_CHARGE5)] + "]";
                                // Sensor value 1 divides the sensitivity by the selected charge
                                // amplifier gain entry times 1000. For example, 5000 with a gain
                                // entry of 10 gives 5000 / 10000 = 0.5, and the gain label is
                                // printed too.
                                if (int.Parse(strIEPE_CHARGE5) == 1)
                                {
                                    // 「EU」とか考えるのが大変なので、ここは mV/m/s^2 表記に統一する
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense5) / (edblRA30_109ChargeConvGainValInfo[int.Parse(strChargeAmp_Gain5)] * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE5)] + "]";

                                    // 単位は EU を使うので、そっちにする
                                    strItemChLine = strItemChLine + " [ChargeConvGain=" + estrRA30_109ChargeConvGainInfo[int.Parse(strChargeAmp_Gain5)] + "]";
                                }
                                else
                                {
                                    // こっちは IEPE の場合
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense5) / (1.0 * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE5)] + "]";
                                    // Any sensor value other than 1 prints no gain label, only
                                    // "---".
                                    strItemChLine += " [ChargeConvGain=---]";
                                }

                                // 演算モード
                                strItemChLine = strItemChLine + " [CalcMode=" + estrRA30_109CalcModeInfo[int.Parse(strCalc_Mode5)] + "]";
                                // The display coefficient is the selected range over
                                // dblRA30_109FullScale. The physical coefficient is the
                                // physical-range entry over dblRA30_109FullScalePhysical. A range
                                // entry of 50 over a full scale of 25 would give 2.
                                setInfo.dblChCoefAry[(intI - 1)] = dblRA30_109AcclRangeAry[int.Parse(strRangeVal_Moti5)] / dblRA30_109FullScale;
                                setInfo.dblChCoefPhysicalAry[(intI - 1)] = dblRA30_109AcclRangePhysicalAry[int.Parse(strRangeVal_Moti5)] / dblRA30_109FullScalePhysical;
                                // With conversion type "0" the unit is taken from the table as is.
                                // Otherwise it goes through SetRangePrefixReplace for RA30_109,
                                // matching the gain/offset choice made in the switch above.
                                if (strConversionType.Equals("0"))
                                    setInfo.strChUnitAry[(intI - 1)] = strRA30_109AcclUnitAry[int.Parse(strRangeVal_Moti5)];
                                else
                                    setInfo.strChUnitAry[(intI - 1)] = SetRangePrefixReplace(strRA30_109AcclUnitAry[int.Parse(strRangeVal_Moti5)], enumModuleNameID.RA30_109);
                                break;
                            // Velocity repeats the acceleration steps with the velocity range,
                            // physical range and unit tables.
                            case 1://Velo

                                // Same coupling rule: only coupling value 2 prints the
                                // measure-mode label.
                                if (int.Parse(strInputcoupling5) != 2)
                                    strItemChLine += " [MeasMode=---]";
                                else
                                    strItemChLine = strItemChLine + " [MeasMode=" + estrRA30_109MeasModeInfo[int.Parse(strWaveform_Measuremode5)] + "]";

                                // The range index is channel 1's Parameter1 value, as in the
                                // acceleration case, but it indexes the velocity tables.
                                strItemChLine = strItemChLine + " [RANGE=" + dblRA30_109VeloRangeAry[int.Parse(strRangeVal_Moti5)].ToString() + strRA30_109VeloUnitAry[int.Parse(strRangeVal_Moti5)] + "]";
                                strItemChLine = strItemChLine + " [COUPLING=" + estrRA30_109InputCouplingInfo[int.Parse(strInputcoupling5)] + "]";
                                strItemChLine = strItemChLine + " [L.P.F.=" + estrRA30_109LowPassFilterInfo[int.Parse(strLowPass_Cutoff5)] + "]";
                                strItemChLine = strItemChLine + " [A.A.F.=" + estrRA30_109AntiAliasingFilterInfo[int.Parse(strAntiAliasing_Filter5)] + "]";
                                strItemChLine = strItemChLine + " [Senser=" + estrRA30_109SenserInfo[int.Parse(strIEPE_CHARGE5)] + "]";
                                if (int.Parse(strIEPE_CHARGE5) == 1)
                                {
                                    // 「EU」とか考えるのが大変なので、ここは mV/m/s^2 表記に統一する
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense5) / (edblRA30_109ChargeConvGainValInfo[int.Parse(strChargeAmp_Gain5)] * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE5)] + "]";

                                    // 単位は EU を使うので、そっちにする
                                    strItemChLine = strItemChLine + " [ChargeConvGain=" + estrRA30_109ChargeConvGainInfo[int.Parse(strChargeAmp_Gain5)] + "]";
                                }
                                else
                                {
                                    // A sensor value other than 1 divides by 1000 alone, so a
                                    // sensitivity of 2500 prints as 2.5. The number is parsed and
                                    // formatted with the current culture.
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense5) / (1.0 * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE5)] + "]";
                                    strItemChLine += " [ChargeConvGain=---]";
                                }
                                // 演算モード
                                strItemChLine = strItemChLine + " [CalcMode=" + estrRA30_109CalcModeInfo[int.Parse(strCalc_Mode5)] + "]";
                                // The same full-scale divisors as acceleration are used; only the
                                // range tables differ.
                                setInfo.dblChCoefAry[(intI - 1)] = dblRA30_109VeloRangeAry[int.Parse(strRangeVal_Moti5)] / dblRA30_109FullScale;
                                setInfo.dblChCoefPhysicalAry[(intI - 1)] = dblRA30_109VeloRangePhysicalAry[int.Parse(strRangeVal_Moti5)] / dblRA30_109FullScalePhysical;
                                if (strConversionType.Equals("0"))
                                    setInfo.strChUnitAry[(intI - 1)] = strRA30_109VeloUnitAry[int.Parse(strRangeVal_Moti5)];
                                else
                                    setInfo.strChUnitAry[(intI - 1)] = SetRangePrefixReplace(strRA30_109VeloUnitAry[int.Parse(strRangeVal_Moti5)], enumModuleNameID.RA30_109);
                                break;

                            // Displacement follows the same steps with the displacement range,
                            // physical range and unit tables.
                            case 2://Disp

                                if (int.Parse(strInputcoupling5) != 2)
                                    strItemChLine += " [MeasMode=---]";
                                else
                                    strItemChLine = strItemChLine + " [MeasMode=" + estrRA30_109MeasModeInfo[int.Parse(strWaveform_Measuremode5)] + "]";

                                // A range index that is valid for the acceleration tables may
                                // still be out of range here if the displacement tables are
                                // shorter.
                                strItemChLine = strItemChLine + " [RANGE=" + dblRA30_109DispRangeAry[int.Parse(strRangeVal_Moti5)].ToString() + strRA30_109DispUnitAry[int.Parse(strRangeVal_Moti5)] + "]";
                                strItemChLine = strItemChLine + " [COUPLING=" + estrRA30_109InputCouplingInfo[int.Parse(strInputcoupling5)] + "]";
                                strItemChLine = strItemChLine + " [L.P.F.=" + estrRA30_109LowPassFilterInfo[int.Parse(strLowPass_Cutoff5)] + "]";
                                strItemChLine = strItemChLine + " [A.A.F.=" + estrRA30_109AntiAliasingFilterInfo[int.Parse(strAntiAliasing_Filter5)] + "]";
                                strItemChLine = strItemChLine + " [Senser=" + estrRA30_109SenserInfo[int.Parse(strIEPE_CHARGE5)] + "]";
                                if (int.Parse(strIEPE_CHARGE5) == 1)
                                {
                                    // 「EU」とか考えるのが大変なので、ここは mV/m/s^2 表記に統一する
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense5) / (edblRA30_109ChargeConvGainValInfo[int.Parse(strChargeAmp_Gain5)] * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE5)] + "]";

                                    // 単位は EU を使うので、そっちにする
                                    strItemChLine = strItemChLine + " [ChargeConvGain=" + estrRA30_109ChargeConvGainInfo[int.Parse(strChargeAmp_Gain5)] + "]";
                                }
                                else
                                {
                                    // Non-charge sensor path, identical to the other modes:
                                    // sensitivity divided by 1000 and "---" for the gain.
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense5) / (1.0 * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE5)] + "]";
                                    strItemChLine += " [ChargeConvGain=---]";
                                }
                                // 演算モード
                                strItemChLine = strItemChLine + " [CalcMode=" + estrRA30_109CalcModeInfo[int.Parse(strCalc_Mode5)] + "]";
                                // The coefficient and unit are derived as in the other modes, from
                                // the displacement tables.
                                setInfo.dblChCoefAry[(intI - 1)] = dblRA30_109DispRangeAry[int.Parse(strRangeVal_Moti5)] / dblRA30_109FullScale;
                                setInfo.dblChCoefPhysicalAry[(intI - 1)] = dblRA30_109DispRangePhysicalAry[int.Parse(strRangeVal_Moti5)] / dblRA30_109FullScalePhysical;
                                if (strConversionType.Equals("0"))
                                    setInfo.strChUnitAry[(intI - 1)] = strRA30_109DispUnitAry[int.Parse(strRangeVal_Moti5)];
                                else
                                    setInfo.strChUnitAry[(intI - 1)] = SetRangePrefixReplace(strRA30_109DispUnitAry[int.Parse(strRangeVal_Moti5)], enumModuleNameID.RA30_109);
                                break;
                        }
                    }
                    else if (intI == 2)
                    {
                        // Channel 2 repeats channel 1's three cases field for field, but reads
                        // every setting from the variables ending in 6 (the even Parameter keys).
                        // A change to one channel's line format needs the same change in the other
                        // to keep the two lines alike.
                        switch (int.Parse(strWaveform_Measuremode6))
                        {
                            // Acceleration for channel 2, using channel 2's range value as the
                            // table index.
                            case 0://Accel
                                // MeasMode for channel 2 depends on channel 2's coupling value,
                                // which must equal 2 to print the label.
                                if (int.Parse(strInputcoupling6) != 2)
                                    strItemChLine += " [MeasMode=---]";
                                else
                                    strItemChLine = strItemChLine + " [MeasMode=" + estrRA30_109MeasModeInfo[int.Parse(strWaveform_Measuremode6)] + "]";

                                // Channel 2's range index selects the acceleration range and unit,
                                // just as channel 1's does in its branch.
                                strItemChLine = strItemChLine + " [RANGE=" + dblRA30_109AcclRangeAry[int.Parse(strRangeVal_Moti6)].ToString() + strRA30_109AcclUnitAry[int.Parse(strRangeVal_Moti6)] + "]";
                                strItemChLine = strItemChLine + " [COUPLING=" + estrRA30_109InputCouplingInfo[int.Parse(strInputcoupling6)] + "]";
                                strItemChLine = strItemChLine + " [L.P.F.=" + estrRA30_109LowPassFilterInfo[int.Parse(strLowPass_Cutoff6)] + "]";
                                strItemChLine = strItemChLine + " [A.A.F.=" + estrRA30_109AntiAliasingFilterInfo[int.Parse(strAntiAliasing_Filter6)] + "]";
                                strItemChLine = strItemChLine + " [Senser=" + estrRA30_109SenserInfo[int.Parse(strIEPE_CHARGE6)] + "]";
                                if (int.Parse(strIEPE_CHARGE6) == 1)
                                {
                                    // 「EU」とか考えるのが大変なので、ここは mV/m/s^2 表記に統一する
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense6) / (edblRA30_109ChargeConvGainValInfo[int.Parse(strChargeAmp_Gain6)] * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE6)] + "]";

                                    // 単位は EU を使うので、そっちにする
                                    strItemChLine = strItemChLine + " [ChargeConvGain=" + estrRA30_109ChargeConvGainInfo[int.Parse(strChargeAmp_Gain6)] + "]";
                                }
                                else
                                {
                                    // Sensor values other than 1 for channel 2 divide the
                                    // sensitivity by 1000 and print "---" for the gain.
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense6) / (1.0 * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE6)] + "]";
                                    strItemChLine += " [ChargeConvGain=---]";
                                }
                                // 演算モード
                                strItemChLine = strItemChLine + " [CalcMode=" + estrRA30_109CalcModeInfo[int.Parse(strCalc_Mode6)] + "]";
                                // Channel 2's coefficients land at array index 1.
                                setInfo.dblChCoefAry[(intI - 1)] = dblRA30_109AcclRangeAry[int.Parse(strRangeVal_Moti6)] / dblRA30_109FullScale;
                                setInfo.dblChCoefPhysicalAry[(intI - 1)] = dblRA30_109AcclRangePhysicalAry[int.Parse(strRangeVal_Moti6)] / dblRA30_109FullScalePhysical;
                                if (strConversionType.Equals("0"))
                                    setInfo.strChUnitAry[(intI - 1)] = strRA30_109AcclUnitAry[int.Parse(strRangeVal_Moti6)];
                                else
                                    setInfo.strChUnitAry[(intI - 1)] = SetRangePrefixReplace(strRA30_109AcclUnitAry[int.Parse(strRangeVal_Moti6)], enumModuleNameID.RA30_109);
                                break;
                            // Velocity for channel 2, mirroring channel 1's velocity case.
                            case 1://Velo
                                if (int.Parse(strInputcoupling6) != 2)
                                    strItemChLine += " [MeasMode=---]";
                                else
                                    strItemChLine = strItemChLine + " [MeasMode=" + estrRA30_109MeasModeInfo[int.Parse(strWaveform_Measuremode6)] + "]";

                                // Channel 2's range index selects the velocity range and unit
                                // entries.
                                strItemChLine = strItemChLine + " [RANGE=" + dblRA30_109VeloRangeAry[int.Parse(strRangeVal_Moti6)].ToString() + strRA30_109VeloUnitAry[int.Parse(strRangeVal_Moti6)] + "]";
                                strItemChLine = strItemChLine + " [COUPLING=" + estrRA30_109InputCouplingInfo[int.Parse(strInputcoupling6)] + "]";
                                strItemChLine = strItemChLine + " [L.P.F.=" + estrRA30_109LowPassFilterInfo[int.Parse(strLowPass_Cutoff6)] + "]";
                                strItemChLine = strItemChLine + " [A.A.F.=" + estrRA30_109AntiAliasingFilterInfo[int.Parse(strAntiAliasing_Filter6)] + "]";
                                strItemChLine = strItemChLine + " [Senser=" + estrRA30_109SenserInfo[int.Parse(strIEPE_CHARGE6)] + "]";
                                if (int.Parse(strIEPE_CHARGE6) == 1)
                                {
                                    // 「EU」とか考えるのが大変なので、ここは mV/m/s^2 表記に統一する
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense6) / (edblRA30_109ChargeConvGainValInfo[int.Parse(strChargeAmp_Gain6)] * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE6)] + "]";

                                    // 単位は EU を使うので、そっちにする
                                    strItemChLine = strItemChLine + " [ChargeConvGain=" + estrRA30_109ChargeConvGainInfo[int.Parse(strChargeAmp_Gain6)] + "]";
                                }
                                else
                                {
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense6) / (1.0 * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE6)] + "]";
                                    strItemChLine += " [ChargeConvGain=---]";
                                }
                                // 演算モード
                                strItemChLine = strItemChLine + " [CalcMode=" + estrRA30_109CalcModeInfo[int.Parse(strCalc_Mode6)] + "]";
                                // Coefficients use the velocity tables over the same full-scale
                                // divisors as the other modes.
                                setInfo.dblChCoefAry[(intI - 1)] = dblRA30_109VeloRangeAry[int.Parse(strRangeVal_Moti6)] / dblRA30_109FullScale;
                                setInfo.dblChCoefPhysicalAry[(intI - 1)] = dblRA30_109VeloRangePhysicalAry[int.Parse(strRangeVal_Moti6)] / dblRA30_109FullScalePhysical;
                                if (strConversionType.Equals("0"))
                                    setInfo.strChUnitAry[(intI - 1)] = strRA30_109VeloUnitAry[int.Parse(strRangeVal_Moti6)];
                                else
                                    setInfo.strChUnitAry[(intI - 1)] = SetRangePrefixReplace(strRA30_109VeloUnitAry[int.Parse(strRangeVal_Moti6)], enumModuleNameID.RA30_109);
                                break;

                            // Displacement for channel 2, mirroring channel 1's displacement case.
                            case 2://Disp
                                if (int.Parse(strInputcoupling6) != 2)
                                    strItemChLine += " [MeasMode=---]";
                                else
                                    strItemChLine = strItemChLine + " [MeasMode=" + estrRA30_109MeasModeInfo[int.Parse(strWaveform_Measuremode6)] + "]";

                                // Channel 2's range index selects the displacement range and unit
                                // entries.
                                strItemChLine = strItemChLine + " [RANGE=" + dblRA30_109DispRangeAry[int.Parse(strRangeVal_Moti6)].ToString() + strRA30_109DispUnitAry[int.Parse(strRangeVal_Moti6)] + "]";
                                strItemChLine = strItemChLine + " [COUPLING=" + estrRA30_109InputCouplingInfo[int.Parse(strInputcoupling6)] + "]";
                                strItemChLine = strItemChLine + " [L.P.F.=" + estrRA30_109LowPassFilterInfo[int.Parse(strLowPass_Cutoff6)] + "]";
                                strItemChLine = strItemChLine + " [A.A.F.=" + estrRA30_109AntiAliasingFilterInfo[int.Parse(strAntiAliasing_Filter6)] + "]";
                                strItemChLine = strItemChLine + " [Senser=" + estrRA30_109SenserInfo[int.Parse(strIEPE_CHARGE6)] + "]";
                                if (int.Parse(strIEPE_CHARGE6) == 1)
                                {
                                    // 「EU」とか考えるのが大変なので、ここは mV/m/s^2 表記に統一する
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense6) / (edblRA30_109ChargeConvGainValInfo[int.Parse(strChargeAmp_Gain6)] * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE6)] + "]";

                                    // 単位は EU を使うので、そっちにする
                                    strItemChLine = strItemChLine + " [ChargeConvGain=" + estrRA30_109ChargeConvGainInfo[int.Parse(strChargeAmp_Gain6)] + "]";
                                }
                                else
                                {
                                    strItemChLine = strItemChLine + " [Sensitivity=" + (double.Parse(strRange_Sense6) / (1.0 * 1000)).ToString() + estrRA30_109SenserSensitivityUnitInfo[int.Parse(strIEPE_CHARGE6)] + "]";
                                    strItemChLine += " [ChargeConvGain=---]";
                                }
                                // 演算モード
                                strItemChLine = strItemChLine + " [CalcMode=" + estrRA30_109CalcModeInfo[int.Parse(strCalc_Mode6)] + "]";
                                // The coefficient and unit for channel 2 come from the
                                // displacement tables, stored at index 1.
                                setInfo.dblChCoefAry[(intI - 1)] = dblRA30_109DispRangeAry[int.Parse(strRangeVal_Moti6)] / dblRA30_109FullScale;
                                setInfo.dblChCoefPhysicalAry[(intI - 1)] = dblRA30_109DispRangePhysicalAry[int.Parse(strRangeVal_Moti6)] / dblRA30_109FullScalePhysical;
                                if (strConversionType.Equals("0"))
                                    setInfo.strChUnitAry[(intI - 1)] = strRA30_109DispUnitAry[int.Parse(strRangeVal_Moti6)];
                                else
                                    setInfo.strChUnitAry[(intI - 1)] = SetRangePrefixReplace(strRA30_109DispUnitAry[int.Parse(strRangeVal_Moti6)], enumModuleNameID.RA30_109);
                                break;
                        }
                    }
                    // Add 計測モード別に設定した単位内容が反映されていないため、修正 20070319
                    arrChInfoHeader.Add(strItemChLine);
                }
            }

            // The array length equals DEF_CHANNEL_MAX_VALUE, one line per channel, including the
            // placeholder lines for channels 3 and 4.
            return arrChInfoHeader.ToArray();
        }


        #endregion
    }
}
