/*
 * Builds the per-channel header rows of the CSV output for RA30_101, RA30_102 and RA30_103
 * modules, and fills the per-channel arrays of a SettingInfo as it goes. Each method first calls
 * GetConvert2IntToOnOff for the active-channel text. It then reads the slot's module parameters
 * once from the module parameter INI file and loops over channels 1 to DEF_CHANNEL_MAX_VALUE,
 * reading each channel's name, conversion and wave-inversion keys from the GUI parameter INI file.
 * A row joins item name, module type, escaped name and on/off text with commas, then appends
 * bracketed attributes taken from this class's lookup tables, indexed by the stored parameter
 * numbers. The shared field strUseFile is set to the INI file about to be read.
 */
using System;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using System.Text;
using System.Globalization;


namespace RA3100FileConverterWPF
{
    partial class CsvConverter
    {
        /// <summary>
        /// Returns one header row per channel for an RA30_101 module in slot intSlotNum; channels 3
        /// and 4 get an empty placeholder row, and only the others get full rows and SettingInfo
        /// entries. Module parameters come in pairs: Parameter1/2 range, 3/4 coupling, 5/6 L.P.F.
        /// and 7/8 A.A.F., with the first of each pair for channel 1 and the second for the other
        /// full-row channels. setInfo is passed by ref, so the caller's instance keeps every write
        /// even if SettingInfo is a value type.
        /// </summary>
        private static string[] GetChInfoHeaderRA30_101(string strDataFolderPath,
                                                        int intSlotNum,
                                                        string strModuleType,
                                                        int intActiveCh,
                                                        ref int intActiveChVal,
                                                        ref SettingInfo setInfo)
        {
            // Rows are added in channel order, exactly one per loop pass, so the returned array
            // has DEF_CHANNEL_MAX_VALUE entries.
            List<string> stlstrVal = new List<string>();
            string[] chInfoVal;
            string strConvTypeVal, strConvGainVal, strConvOffsetVal, strConvWaveInvVal;
            string strRA30_101Range1, strRA30_101Range2,
                   strRA30_101Coupling1, strRA30_101Coupling2,
                   strRA30_101LPF1, strRA30_101LPF2,
                   strRA30_101AAF1, strRA30_101AAF2;
            string strChName = string.Empty; //書き込む前のチャンネル情報
            // Receives the bool.TryParse output; TryParse sets it to false whenever parsing fails,
            // so its initial value never reaches setInfo.
            bool blTemp = false;

            // Runs before any INI read. chInfoVal is indexed with intChNum - 1 below, so it must
            // hold an entry for every channel that gets a full row; intActiveChVal and setInfo may
            // also be changed by this call.
            chInfoVal = CsvConverter.GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);

            // strUseFile names the module parameter file while the eight reads below run; inside
            // the loop it is switched to the GUI file.
            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;
            // Module parameters are read from section "Slot" + intSlotNum with no -1, unlike the
            // GUI reads. For example, slot 3 reads section "Slot3". The reads pass a UTF-8
            // encoding without a BOM, and each value stays as text until int.Parse turns it into a
            // table index.
            strRA30_101Range1 = Utility.GetIniValueString(
                                                        Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                         "Slot" + intSlotNum.ToString(), "Parameter1",
                                                         new System.Text.UTF8Encoding(false));

            strRA30_101Range2 = Utility.GetIniValueString(
                                                        Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                         "Slot" + intSlotNum.ToString(), "Parameter2",
                                                         new System.Text.UTF8Encoding(false));

            // Parameter3 holds channel 1's coupling index and Parameter4 the index shared by the
            // other full-row channels.
            strRA30_101Coupling1 = Utility.GetIniValueString(
                                                        Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                         "Slot" + intSlotNum.ToString(), "Parameter3",
                                                         new System.Text.UTF8Encoding(false));

            strRA30_101Coupling2 = Utility.GetIniValueString(
                                                        Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                         "Slot" + intSlotNum.ToString(), "Parameter4",
                                                         new System.Text.UTF8Encoding(false));

            // Parameter5 and Parameter6 give the L.P.F. indices for channel 1 and the other
            // full-row channels.
            strRA30_101LPF1 = Utility.GetIniValueString(
                                                        Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                         "Slot" + intSlotNum.ToString(), "Parameter5",
                                                         new System.Text.UTF8Encoding(false));

            strRA30_101LPF2 = Utility.GetIniValueString(
                                                        Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                         "Slot" + intSlotNum.ToString(), "Parameter6",
                                                         new System.Text.UTF8Encoding(false));

            // Parameter7 and Parameter8 give the A.A.F. indices, an attribute written only by this
            // RA30_101 method.
            strRA30_101AAF1 = Utility.GetIniValueString(
                                                        Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                         "Slot" + intSlotNum.ToString(), "Parameter7",
                                                         new System.Text.UTF8Encoding(false));

            strRA30_101AAF2 = Utility.GetIniValueString(
                                                        Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                         "Slot" + intSlotNum.ToString(), "Parameter8",
                                                         new System.Text.UTF8Encoding(false));

            // Channel numbers are 1-based while every array index uses intChNum - 1, so each
            // SettingInfo array needs at least DEF_CHANNEL_MAX_VALUE entries.
            for (int intChNum = 1; intChNum <= DEF_CHANNEL_MAX_VALUE; intChNum++)
            {
                // Channels 3 and 4 skip all GUI reads, and their SettingInfo array entries keep
                // whatever values they already had.
                if (intChNum == 3 || intChNum == 4)
                {
                    // The item name plus four commas makes five comma-separated fields, the same
                    // count as a full row (item, module type, name, on/off, attributes), so the
                    // CSV columns stay aligned.
                    stlstrVal.Add(string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intChNum.ToString()) + ",,,,");
                }
                else
                {
                    // GUI values sit under section "Slot" + (intSlotNum - 1), with keys suffixed
                    // by intChNum - 1. For example, slot 2, channel 2 reads section "Slot1", key
                    // "Name1". These reads pass UTF8Encoding(true), unlike the module file reads.
                    strUseFile = DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;

                    /*設定に使用した1番目のレコーダーの機能変換に対応するスロット番号 と使用モジュール基準のチャンネル数は -1 する*/
                    strChName = Utility.GetIniValueString(Path.Combine(strDataFolderPath,
                                                                                           DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                              "Slot" + (intSlotNum - 1).ToString(),
                                                                              "Name" + (intChNum - 1).ToString(),
                                                                              new System.Text.UTF8Encoding(true));

                    // The conversion type is later compared only with the exact text "0"; any
                    // other value, including an empty one, selects the user-set gain and offset
                    // branch.
                    strConvTypeVal = Utility.GetIniValueString(
                                                                      Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + (intSlotNum - 1).ToString(),
                                                                        DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONTYPE + (intChNum - 1).ToString(),
                                                                        new System.Text.UTF8Encoding(true));

                    // Gain and offset are read for every full-row channel but used only when the
                    // conversion type is not "0".
                    strConvGainVal = Utility.GetIniValueString(
                                                                      Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + (intSlotNum - 1).ToString(),
                                                                        DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONGAIN + (intChNum - 1).ToString(),
                                                                        new System.Text.UTF8Encoding(true));

                    strConvOffsetVal = Utility.GetIniValueString(
                                                                      Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + (intSlotNum - 1).ToString(),
                                                                        DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONOFFSET + (intChNum - 1).ToString(),
                                                                        new System.Text.UTF8Encoding(true));

                    strConvWaveInvVal = Utility.GetIniValueString(
                                                                      Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + (intSlotNum - 1).ToString(),
                                                                        DEF_REC_GUI_MODULE_PARAM_INFO_KEY_WAVEINVERSION + (intChNum - 1).ToString(),
                                                                        new System.Text.UTF8Encoding(true));

                    /*Csvファイルのよって生成されたファイルが開けないバグ回避*/
                    //chName[0~3] から'例strWriteCh1InfoVal'を格納します
                    setInfo.strChNameAry[intChNum - 1] = CsvConverter.SetSpecialStringReplace(strChName);

                    // An empty value, or one bool.TryParse rejects such as "1" or "yes", counts as
                    // no inversion. TryParse accepts "True" or "false" in any letter case, with
                    // surrounding spaces.
                    if (strConvWaveInvVal.Equals(string.Empty) || !bool.TryParse(strConvWaveInvVal, out blTemp))
                    {
                        //存在しない場合はfalseとする
                        setInfo.bolChWaveInversionAry[intChNum - 1] = false;
                    }
                    else
                    {
                        setInfo.bolChWaveInversionAry[intChNum - 1] = blTemp;
                    }

                    /* GUIのチャンネル情報から確認する場合*/
                    string strWriteChInfoVal = string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intChNum.ToString()) + ",";
                    // After item and module type come the escaped name and the on/off text. The
                    // attributes follow as one field of space-separated brackets with no commas
                    // between them.
                    strWriteChInfoVal = strWriteChInfoVal + strModuleType + ",";
                    // The name goes through the same escaping call used for strChNameAry, so the
                    // row text and the stored name agree.
                    strWriteChInfoVal = strWriteChInfoVal + SetSpecialStringReplace(strChName) + ",";
                    // The on/off text comes from GetConvert2IntToOnOff's result for this channel.
                    strWriteChInfoVal = strWriteChInfoVal + chInfoVal[intChNum - 1] + ",";

                    // Exact string match only; " 0" or "00" would take the user-set branch and
                    // then be parsed as numbers.
                    if (strConvTypeVal.Equals("0"))
                    {
                        //代表値から設定
                        strWriteChInfoVal += "[GAIN=1]";
                        // These fixed texts match the gain 1 and offset 0 stored in setInfo below.
                        strWriteChInfoVal += " [OFFSET=0]";
                        // Convert.ToInt32 maps false to 0 and true to 1, so the wave-inversion
                        // table is indexed by 0 or 1 and must hold at least two entries.
                        strWriteChInfoVal = strWriteChInfoVal + " [WaveINV=" + estrRA30_101WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intChNum - 1])] + "]";

                        // Type 0 records the fixed conversion, gain 1.0 and offset 0.0, whatever
                        // the gain and offset keys contain.
                        setInfo.intChTypeAry[intChNum - 1] = 0;
                        setInfo.dblChGainAry[intChNum - 1] = 1.0f;
                        setInfo.dblChOffsetAry[intChNum - 1] = 0.0f;
                    }
                    else
                    {
                        //任意で設定の設定
                        strWriteChInfoVal = strWriteChInfoVal + "[GAIN=" + strConvGainVal + "]";
                        // The row shows gain and offset exactly as read from the INI file.
                        strWriteChInfoVal = strWriteChInfoVal + " [OFFSET=" + strConvOffsetVal + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [WaveINV=" + estrRA30_101WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intChNum - 1])] + "]";

                        // Type 1 stores the parsed values: a gain text of "2.50" is written to the
                        // row as "2.50" but stored as 2.5.
                        setInfo.intChTypeAry[intChNum - 1] = 1;
                        // The invariant culture makes "0.5" mean one half under any system locale.
                        // Double.Parse throws on an empty or non-numeric value, so a conversion
                        // type other than "0" needs both gain and offset keys to hold numbers.
                        setInfo.dblChGainAry[intChNum - 1] = Double.Parse(strConvGainVal, CultureInfo.InvariantCulture);
                        setInfo.dblChOffsetAry[intChNum - 1] = Double.Parse(strConvOffsetVal, CultureInfo.InvariantCulture);
                    }

                    // Channel 1 takes the first value of each parameter pair; every other full-row
                    // channel takes the second.
                    if (intChNum == 1)
                    {
                        // int.Parse turns the stored text into a table index. Non-integer text
                        // throws FormatException, and an index past the table's end throws
                        // IndexOutOfRangeException.
                        strWriteChInfoVal = strWriteChInfoVal + " [RANGE=" + estrRA30_101RangeInfo[int.Parse(strRA30_101Range1)] + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [COUPLING=" + estrRA30_101InputCouplingInfo[int.Parse(strRA30_101Coupling1)] + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [L.P.F.=" + estrRA30_101LowPassFilterInfo[int.Parse(strRA30_101LPF1)] + "]";
                        // The A.A.F. attribute appears only in RA30_101 rows.
                        strWriteChInfoVal = strWriteChInfoVal + " [A.A.F.=" + estrRA30_101AntiAliasingFilterInfo[int.Parse(strRA30_101AAF1)] + "]";

                        // The coefficient is the range table entry divided by the full-scale
                        // constant; for example, an entry of 10 over a full scale of 20000 would
                        // give 0.0005.
                        setInfo.dblChCoefAry[intChNum - 1] = dblRA30_101RangeAry[int.Parse(strRA30_101Range1)] / dblRA30_101FullScale;
                        // The physical coefficient uses separate physical range and full-scale
                        // values, so it can differ from dblChCoefAry for the same range index.
                        setInfo.dblChCoefPhysicalAry[intChNum - 1] = dblRA30_101RangePhysicalAry[int.Parse(strRA30_101Range1)] / dblRA30_101FullScalePhysical;
                    }
                    else
                    {
                        // Reached by channel 2 and, if DEF_CHANNEL_MAX_VALUE is above 4, by every
                        // channel past 4, all sharing the second parameter of each pair.
                        strWriteChInfoVal = strWriteChInfoVal + " [RANGE=" + estrRA30_101RangeInfo[int.Parse(strRA30_101Range2)] + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [COUPLING=" + estrRA30_101InputCouplingInfo[int.Parse(strRA30_101Coupling2)] + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [L.P.F.=" + estrRA30_101LowPassFilterInfo[int.Parse(strRA30_101LPF2)] + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [A.A.F.=" + estrRA30_101AntiAliasingFilterInfo[int.Parse(strRA30_101AAF2)] + "]";

                        setInfo.dblChCoefAry[intChNum - 1] = dblRA30_101RangeAry[int.Parse(strRA30_101Range2)] / dblRA30_101FullScale;
                        setInfo.dblChCoefPhysicalAry[intChNum - 1] = dblRA30_101RangePhysicalAry[int.Parse(strRA30_101Range2)] / dblRA30_101FullScalePhysical;
                    }
                    // Only full rows are added here; placeholder rows are added in the channel 3/4
                    // branch.
                    stlstrVal.Add(strWriteChInfoVal);
                }
            }

            // Rows come back in channel order, placeholders included, so position n - 1 holds
            // channel n.
            return stlstrVal.ToArray();
        }

        /// <summary>
        /// Returns one header row per channel for an RA30_102 module. Every channel gets a full row
        /// and SettingInfo entries: there is no placeholder branch and no A.A.F. attribute.
        /// Parameters come in groups of four, one per channel 1 to 4: Parameter1-4 range, 5-8
        /// coupling and 9-12 L.P.F.
        /// </summary>
        private static string[] GetChInfoHeaderRA30_102(string strDataFolderPath,
                                                        int intSlotNum,
                                                        string strModuleType,
                                                        int intActiveCh,
                                                        ref int intActiveChVal,
                                                        ref SettingInfo setInfo)
        {
            // One entry is added per loop pass, so the result length equals DEF_CHANNEL_MAX_VALUE.
            List<string> stlstrVal = new List<string>();
            string[] chInfoVal;
            string strConvTypeVal, strConvGainVal, strConvOffsetVal, strConvWaveInvVal;

            string strRA30_102Range1, strRA30_102Range2, strRA30_102Range3, strRA30_102Range4,
                   strRA30_102Coupling1, strRA30_102Coupling2, strRA30_102Coupling3, strRA30_102Coupling4,
                   strRA30_102LPF1, strRA30_102LPF2, strRA30_102LPF3, strRA30_102LPF4;

            string strChName = string.Empty; //書き込む前のチャンネル情報

            // Overwritten by every bool.TryParse call, which sets it to false on failure.
            bool blTemp = false;

            // Runs before the INI reads; chInfoVal[intChNum - 1] is used for every channel here,
            // so it needs an entry for each of them.
            chInfoVal = CsvConverter.GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);

            // strUseFile names the module parameter file for the twelve reads that follow.
            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;
            // Read once per call from section "Slot" + intSlotNum without the -1 used for the GUI
            // file; Parameter1 to Parameter4 are the range indices for channels 1 to 4.
            strRA30_102Range1 = Utility.GetIniValueString(
                                                                  Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                   "Slot" + intSlotNum.ToString(), "Parameter1",
                                                                   new System.Text.UTF8Encoding(false));

            strRA30_102Range2 = Utility.GetIniValueString(
                                                                  Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                   "Slot" + intSlotNum.ToString(), "Parameter2",
                                                                   new System.Text.UTF8Encoding(false));

            strRA30_102Range3 = Utility.GetIniValueString(
                                                                   Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                    "Slot" + intSlotNum.ToString(), "Parameter3",
                                                                    new System.Text.UTF8Encoding(false));

            strRA30_102Range4 = Utility.GetIniValueString(
                                                                   Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                    "Slot" + intSlotNum.ToString(), "Parameter4",
                                                                    new System.Text.UTF8Encoding(false));

            // Parameter5 to Parameter8 hold the coupling indices for channels 1 to 4 in order.
            strRA30_102Coupling1 = Utility.GetIniValueString(
                                                                       Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + intSlotNum.ToString(), "Parameter5",
                                                                        new System.Text.UTF8Encoding(false));

            strRA30_102Coupling2 = Utility.GetIniValueString(
                                                                      Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                       "Slot" + intSlotNum.ToString(), "Parameter6",
                                                                       new System.Text.UTF8Encoding(false));

            strRA30_102Coupling3 = Utility.GetIniValueString(
                                                                       Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + intSlotNum.ToString(), "Parameter7",
                                                                        new System.Text.UTF8Encoding(false));

            strRA30_102Coupling4 = Utility.GetIniValueString(
                                                                       Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + intSlotNum.ToString(), "Parameter8",
                                                                        new System.Text.UTF8Encoding(false));

            // Parameter9 to Parameter12 hold the L.P.F. indices for channels 1 to 4 in order.
            strRA30_102LPF1 = Utility.GetIniValueString(
                                                                      Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                       "Slot" + intSlotNum.ToString(), "Parameter9",
                                                                       new System.Text.UTF8Encoding(false));

            strRA30_102LPF2 = Utility.GetIniValueString(
                                                                      Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                       "Slot" + intSlotNum.ToString(), "Parameter10",
                                                                       new System.Text.UTF8Encoding(false));

            strRA30_102LPF3 = Utility.GetIniValueString(
                                                                       Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + intSlotNum.ToString(), "Parameter11",
                                                                        new System.Text.UTF8Encoding(false));

            strRA30_102LPF4 = Utility.GetIniValueString(
                                                                       Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + intSlotNum.ToString(), "Parameter12",
                                                                        new System.Text.UTF8Encoding(false));

            // Every channel takes the full path, so all SettingInfo arrays are written for indices
            // 0 to DEF_CHANNEL_MAX_VALUE - 1.
            for (int intChNum = 1; intChNum <= DEF_CHANNEL_MAX_VALUE; intChNum++)
            {
                // Switched to the GUI parameter file for the per-channel reads; it keeps that
                // value after the method returns.
                strUseFile = DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;

                /*設定に使用した1番目のレコーダーの機能変換に対応するスロット番号 と使用モジュール基準のチャンネル数は -1 する*/
                strChName = Utility.GetIniValueString(Path.Combine(strDataFolderPath,
                                                                                       DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                          "Slot" + (intSlotNum - 1).ToString(),
                                                                          "Name" + (intChNum - 1).ToString(),
                                                                          new System.Text.UTF8Encoding(true));

                // Like the other methods, these reads use section "Slot" + (intSlotNum - 1) and
                // key suffix intChNum - 1; for example, slot 1, channel 4 reads section "Slot0",
                // key suffix "3".
                strConvTypeVal = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                            "Slot" + (intSlotNum - 1).ToString(),
                                                                            DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONTYPE + (intChNum - 1).ToString(),
                                                                            new System.Text.UTF8Encoding(true));

                strConvGainVal = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                            "Slot" + (intSlotNum - 1).ToString(),
                                                                            DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONGAIN + (intChNum - 1).ToString(),
                                                                            new System.Text.UTF8Encoding(true));

                strConvOffsetVal = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                            "Slot" + (intSlotNum - 1).ToString(),
                                                                            DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONOFFSET + (intChNum - 1).ToString(),
                                                                            new System.Text.UTF8Encoding(true));

                strConvWaveInvVal = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                            "Slot" + (intSlotNum - 1).ToString(),
                                                                            DEF_REC_GUI_MODULE_PARAM_INFO_KEY_WAVEINVERSION + (intChNum - 1).ToString(),
                                                                            new System.Text.UTF8Encoding(true));

                /*Csvファイルのよって生成されたファイルが開けないバグ回避*/
                //chName[0~3] から'例strWriteCh1InfoVal'を格納します
                setInfo.strChNameAry[intChNum - 1] = CsvConverter.SetSpecialStringReplace(strChName);

                // An empty or unparsable value stores false; a value bool.TryParse accepts, in any
                // letter case, stores the parsed flag.
                if (strConvWaveInvVal.Equals(string.Empty) || !bool.TryParse(strConvWaveInvVal, out blTemp))
                {
                    //存在しない場合はfalseとする
                    setInfo.bolChWaveInversionAry[intChNum - 1] = false;
                }
                else
                {
                    setInfo.bolChWaveInversionAry[intChNum - 1] = blTemp;
                }

                /* GUIのチャンネル情報から確認する場合*/
                string strWriteChInfoVal = string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intChNum.ToString()) + ",";
                // Same column layout as the other modules: item, module type, escaped name,
                // on/off, then the attribute field.
                strWriteChInfoVal = strWriteChInfoVal + strModuleType + ",";
                strWriteChInfoVal = strWriteChInfoVal + SetSpecialStringReplace(strChName) + ",";
                strWriteChInfoVal = strWriteChInfoVal + chInfoVal[intChNum - 1] + ",";

                // Only the exact text "0" selects the fixed gain and offset; an empty type value
                // falls to the parsing branch.
                if (strConvTypeVal.Equals("0"))
                {
                    //代表値から設定
                    strWriteChInfoVal += "[GAIN=1]";
                    strWriteChInfoVal += " [OFFSET=0]";
                    // The inversion flag becomes index 0 or 1 of the RA30_102 wave-inversion
                    // table.
                    strWriteChInfoVal = strWriteChInfoVal + " [WaveINV=" + estrRA30_102WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intChNum - 1])] + "]";

                    // Fixed conversion: type 0 with gain 1.0 and offset 0.0, matching the row
                    // text.
                    setInfo.intChTypeAry[intChNum - 1] = 0;
                    setInfo.dblChGainAry[intChNum - 1] = 1.0f;
                    setInfo.dblChOffsetAry[intChNum - 1] = 0.0f;
                }
                else
                {
                    //任意で設定の設定
                    strWriteChInfoVal = strWriteChInfoVal + "[GAIN=" + strConvGainVal + "]";
                    strWriteChInfoVal = strWriteChInfoVal + " [OFFSET=" + strConvOffsetVal + "]";
                    strWriteChInfoVal = strWriteChInfoVal + " [WaveINV=" + estrRA30_102WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intChNum - 1])] + "]";

                    // Type 1 keeps the raw text in the row and the parsed doubles in setInfo.
                    setInfo.intChTypeAry[intChNum - 1] = 1;
                    // Invariant-culture parsing throws on empty or non-numeric text, so a non-"0"
                    // type needs numeric gain and offset keys.
                    setInfo.dblChGainAry[intChNum - 1] = Double.Parse(strConvGainVal, CultureInfo.InvariantCulture);
                    setInfo.dblChOffsetAry[intChNum - 1] = Double.Parse(strConvOffsetVal, CultureInfo.InvariantCulture);
                }

                // Each of channels 1 to 3 uses its own parameter from each group of four.
                if (intChNum == 1)
                {
                    // int.Parse throws on non-integer text, and an index past the table's end
                    // throws IndexOutOfRangeException.
                    strWriteChInfoVal = strWriteChInfoVal + " [RANGE=" + estrRA30_102RangeInfo[int.Parse(strRA30_102Range1)] + "]";
                    strWriteChInfoVal = strWriteChInfoVal + " [COUPLING=" + estrRA30_102InputCouplingInfo[int.Parse(strRA30_102Coupling1)] + "]";
                    strWriteChInfoVal = strWriteChInfoVal + " [L.P.F.=" + estrRA30_102LowPassFilterInfo[int.Parse(strRA30_102LPF1)] + "]";

                    // The coefficient is the range entry divided by the full-scale constant, the
                    // same formula as the other modules.
                    setInfo.dblChCoefAry[intChNum - 1] = dblRA30_102RangeAry[int.Parse(strRA30_102Range1)] / dblRA30_102FullScale;
                    // For this module the physical coefficient uses the same range table and full
                    // scale, so both arrays get the same quotient.
                    setInfo.dblChCoefPhysicalAry[intChNum - 1] = dblRA30_102RangeAry[int.Parse(strRA30_102Range1)] / dblRA30_102FullScale;
                }
                else if (intChNum == 2)
                {
                    // Channel 2 uses Parameter2, Parameter6 and Parameter10.
                    strWriteChInfoVal = strWriteChInfoVal + " [RANGE=" + estrRA30_102RangeInfo[int.Parse(strRA30_102Range2)] + "]";
                    strWriteChInfoVal = strWriteChInfoVal + " [COUPLING=" + estrRA30_102InputCouplingInfo[int.Parse(strRA30_102Coupling2)] + "]";
                    strWriteChInfoVal = strWriteChInfoVal + " [L.P.F.=" + estrRA30_102LowPassFilterInfo[int.Parse(strRA30_102LPF2)] + "]";

                    setInfo.dblChCoefAry[intChNum - 1] = dblRA30_102RangeAry[int.Parse(strRA30_102Range2)] / dblRA30_102FullScale;
                    setInfo.dblChCoefPhysicalAry[intChNum - 1] = dblRA30_102RangeAry[int.Parse(strRA30_102Range2)] / dblRA30_102FullScale;
                }
                else if (intChNum == 3)
                {
                    // Channel 3 uses Parameter3, Parameter7 and Parameter11.
                    strWriteChInfoVal = strWriteChInfoVal + " [RANGE=" + estrRA30_102RangeInfo[int.Parse(strRA30_102Range3)] + "]";
                    strWriteChInfoVal = strWriteChInfoVal + " [COUPLING=" + estrRA30_102InputCouplingInfo[int.Parse(strRA30_102Coupling3)] + "]";
                    strWriteChInfoVal = strWriteChInfoVal + " [L.P.F.=" + estrRA30_102LowPassFilterInfo[int.Parse(strRA30_102LPF3)] + "]";

                    setInfo.dblChCoefAry[intChNum - 1] = dblRA30_102RangeAry[int.Parse(strRA30_102Range3)] / dblRA30_102FullScale;
                    setInfo.dblChCoefPhysicalAry[intChNum - 1] = dblRA30_102RangeAry[int.Parse(strRA30_102Range3)] / dblRA30_102FullScale;
                }
                else
                {
                    // Channel 4 and, if DEF_CHANNEL_MAX_VALUE is above 4, every later channel use
                    // the fourth parameter of each group.
                    strWriteChInfoVal = strWriteChInfoVal + " [RANGE=" + estrRA30_102RangeInfo[int.Parse(strRA30_102Range4)] + "]";
                    strWriteChInfoVal = strWriteChInfoVal + " [COUPLING=" + estrRA30_102InputCouplingInfo[int.Parse(strRA30_102Coupling4)] + "]";
                    strWriteChInfoVal = strWriteChInfoVal + " [L.P.F.=" + estrRA30_102LowPassFilterInfo[int.Parse(strRA30_102LPF4)] + "]";

                    setInfo.dblChCoefAry[intChNum - 1] = dblRA30_102RangeAry[int.Parse(strRA30_102Range4)] / dblRA30_102FullScale;
                    setInfo.dblChCoefPhysicalAry[intChNum - 1] = dblRA30_102RangeAry[int.Parse(strRA30_102Range4)] / dblRA30_102FullScale;
                }

                // One full row is added for every channel.
                stlstrVal.Add(strWriteChInfoVal);
            }

            // The array follows channel order, so index n - 1 holds channel n.
            return stlstrVal.ToArray();
        }

        /// <summary>
        /// Returns one header row per channel for an RA30_103 module, with the same structure as
        /// the RA30_101 method but without the A.A.F. attribute. Channels 3 and 4 get placeholder
        /// rows; the others get full rows and SettingInfo entries. Parameter1/2 are range, 3/4
        /// coupling and 5/6 L.P.F.: the first of each pair is for channel 1, the second for the
        /// other full-row channels.
        /// </summary>
        private static string[] GetChInfoHeaderRA30_103(string strDataFolderPath,
                                                        int intSlotNum,
                                                        string strModuleType,
                                                        int intActiveCh,
                                                        ref int intActiveChVal,
                                                        ref SettingInfo setInfo)
        {
            // One entry is added per loop pass, placeholders included, giving
            // DEF_CHANNEL_MAX_VALUE rows.
            List<string> stlstrVal = new List<string>();
            string[] chInfoVal;
            string strConvTypeVal, strConvGainVal, strConvOffsetVal, strConvWaveInvVal;
            string strRA30_103Range1, strRA30_103Range2,
                   strRA30_103Coupling1, strRA30_103Coupling2,
                   strRA30_103LPF1, strRA30_103LPF2;
            string strChName = string.Empty; //書き込む前のチャンネル情報
            // Set by bool.TryParse, which writes false whenever parsing fails.
            bool blTemp = false;

            // Called before the INI reads; chInfoVal is indexed by intChNum - 1 for the full-row
            // channels.
            chInfoVal = CsvConverter.GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);

            // strUseFile names the module parameter file for the six reads below.
            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;
            // Read once from section "Slot" + intSlotNum with no -1; the texts become table
            // indices later through int.Parse.
            strRA30_103Range1 = Utility.GetIniValueString(
                                                                  Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                   "Slot" + intSlotNum.ToString(), "Parameter1",
                                                                   new System.Text.UTF8Encoding(false));

            strRA30_103Range2 = Utility.GetIniValueString(
                                                                  Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                   "Slot" + intSlotNum.ToString(), "Parameter2",
                                                                   new System.Text.UTF8Encoding(false));

            // Parameter3 is channel 1's coupling index; Parameter4 serves the other full-row
            // channels.
            strRA30_103Coupling1 = Utility.GetIniValueString(
                                                                       Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + intSlotNum.ToString(), "Parameter3",
                                                                        new System.Text.UTF8Encoding(false));

            strRA30_103Coupling2 = Utility.GetIniValueString(
                                                                       Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                        "Slot" + intSlotNum.ToString(), "Parameter4",
                                                                        new System.Text.UTF8Encoding(false));

            // Parameter5 and Parameter6 are the L.P.F. indices; this module reads no Parameter7 or
            // Parameter8.
            strRA30_103LPF1 = Utility.GetIniValueString(
                                                                      Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                       "Slot" + intSlotNum.ToString(), "Parameter5",
                                                                       new System.Text.UTF8Encoding(false));

            strRA30_103LPF2 = Utility.GetIniValueString(
                                                                      Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                                       "Slot" + intSlotNum.ToString(), "Parameter6",
                                                                       new System.Text.UTF8Encoding(false));

            // Array indices use intChNum - 1, so SettingInfo arrays need DEF_CHANNEL_MAX_VALUE
            // entries.
            for (int intChNum = 1; intChNum <= DEF_CHANNEL_MAX_VALUE; intChNum++)
            {
                // Channels 3 and 4 skip the GUI reads and leave their SettingInfo entries
                // unchanged.
                if (intChNum == 3 || intChNum == 4)
                {
                    // The four trailing commas give the placeholder the same five fields as a full
                    // row.
                    stlstrVal.Add(string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intChNum.ToString()) + ",,,,");
                }
                else
                {
                    // Switched to the GUI file before the per-channel reads; sections use
                    // intSlotNum - 1 and key suffixes use intChNum - 1.
                    strUseFile = DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;

                    /*設定に使用した1番目のレコーダーの機能変換に対応するスロット番号 と使用モジュール基準のチャンネル数は -1 する*/
                    strChName = Utility.GetIniValueString(Path.Combine(strDataFolderPath,
                                                                                           DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                              "Slot" + (intSlotNum - 1).ToString(),
                                                                              "Name" + (intChNum - 1).ToString(),
                                                                              new System.Text.UTF8Encoding(true));

                    // Only the exact text "0" counts as the fixed conversion type; anything else,
                    // including an empty value, leads to numeric parsing of gain and offset.
                    strConvTypeVal = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                            "Slot" + (intSlotNum - 1).ToString(),
                                                                            DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONTYPE + (intChNum - 1).ToString(),
                                                                            new System.Text.UTF8Encoding(true));

                    strConvGainVal = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                            "Slot" + (intSlotNum - 1).ToString(),
                                                                            DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONGAIN + (intChNum - 1).ToString(),
                                                                            new System.Text.UTF8Encoding(true));

                    strConvOffsetVal = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                            "Slot" + (intSlotNum - 1).ToString(),
                                                                            DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONOFFSET + (intChNum - 1).ToString(),
                                                                            new System.Text.UTF8Encoding(true));

                    strConvWaveInvVal = Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME),
                                                                            "Slot" + (intSlotNum - 1).ToString(),
                                                                            DEF_REC_GUI_MODULE_PARAM_INFO_KEY_WAVEINVERSION + (intChNum - 1).ToString(),
                                                                            new System.Text.UTF8Encoding(true));

                    /*Csvファイルのよって生成されたファイルが開けないバグ回避*/
                    //chName[0~3] から'例strWriteCh1InfoVal'を格納します
                    setInfo.strChNameAry[intChNum - 1] = CsvConverter.SetSpecialStringReplace(strChName);

                    // An empty or rejected value means no inversion; an accepted "true"/"false"
                    // text in any letter case is stored as parsed.
                    if (strConvWaveInvVal.Equals(string.Empty) || !bool.TryParse(strConvWaveInvVal, out blTemp))
                    {
                        //存在しない場合はfalseとする
                        setInfo.bolChWaveInversionAry[intChNum - 1] = false;
                    }
                    else
                    {
                        setInfo.bolChWaveInversionAry[intChNum - 1] = blTemp;
                    }

                    /* GUIのチャンネル情報から確認する場合*/
                    string strWriteChInfoVal = string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), intChNum.ToString()) + ",";
                    strWriteChInfoVal = strWriteChInfoVal + strModuleType + ",";
                    strWriteChInfoVal = strWriteChInfoVal + SetSpecialStringReplace(strChName) + ",";
                    // Appends the on/off text GetConvert2IntToOnOff gave for this channel.
                    strWriteChInfoVal = strWriteChInfoVal + chInfoVal[intChNum - 1] + ",";

                    // The fixed branch ignores the gain and offset keys entirely.
                    if (strConvTypeVal.Equals("0"))
                    {
                        //代表値から設定
                        strWriteChInfoVal += "[GAIN=1]";
                        strWriteChInfoVal += " [OFFSET=0]";
                        // The flag is converted to 0 or 1 to index the RA30_103 wave-inversion
                        // table.
                        strWriteChInfoVal = strWriteChInfoVal + " [WaveINV=" + estrRA30_103WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intChNum - 1])] + "]";

                        // Type 0 stores gain 1.0 and offset 0.0, the same values written into the
                        // row text.
                        setInfo.intChTypeAry[intChNum - 1] = 0;
                        setInfo.dblChGainAry[intChNum - 1] = 1.0f;
                        setInfo.dblChOffsetAry[intChNum - 1] = 0.0f;
                    }
                    else
                    {
                        //任意で設定の設定
                        strWriteChInfoVal = strWriteChInfoVal + "[GAIN=" + strConvGainVal + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [OFFSET=" + strConvOffsetVal + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [WaveINV=" + estrRA30_103WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[intChNum - 1])] + "]";

                        // Type 1 shows the raw gain and offset text in the row and stores the
                        // parsed doubles.
                        setInfo.intChTypeAry[intChNum - 1] = 1;
                        // Invariant-culture parsing throws on empty or non-numeric gain or offset
                        // text.
                        setInfo.dblChGainAry[intChNum - 1] = Double.Parse(strConvGainVal, CultureInfo.InvariantCulture);
                        setInfo.dblChOffsetAry[intChNum - 1] = Double.Parse(strConvOffsetVal, CultureInfo.InvariantCulture);
                    }

                    // Channel 1 takes the first parameter of each pair; other full-row channels
                    // take the second.
                    if (intChNum == 1)
                    {
                        strWriteChInfoVal = strWriteChInfoVal + " [RANGE=" + estrRA30_103RangeInfo[int.Parse(strRA30_103Range1)] + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [COUPLING=" + estrRA30_103InputCouplingInfo[int.Parse(strRA30_103Coupling1)] + "]";
                        // No A.A.F. attribute is written for this module.
                        strWriteChInfoVal = strWriteChInfoVal + " [L.P.F.=" + estrRA30_103LowPassFilterInfo[int.Parse(strRA30_103LPF1)] + "]";

                        // Range entry divided by the full-scale constant, indexed by the parsed
                        // Parameter1.
                        setInfo.dblChCoefAry[intChNum - 1] = dblRA30_103RangeAry[int.Parse(strRA30_103Range1)] / dblRA30_103FullScale;
                        // The physical coefficient uses the separate physical range table and
                        // physical full scale.
                        setInfo.dblChCoefPhysicalAry[intChNum - 1] = dblRA30_103RangePhysicalAry[int.Parse(strRA30_103Range1)] / dblRA30_103FullScalePhysical;
                    }
                    else
                    {
                        // Reached by channel 2 and, if DEF_CHANNEL_MAX_VALUE is above 4, by every
                        // channel past 4.
                        strWriteChInfoVal = strWriteChInfoVal + " [RANGE=" + estrRA30_103RangeInfo[int.Parse(strRA30_103Range2)] + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [COUPLING=" + estrRA30_103InputCouplingInfo[int.Parse(strRA30_103Coupling2)] + "]";
                        strWriteChInfoVal = strWriteChInfoVal + " [L.P.F.=" + estrRA30_103LowPassFilterInfo[int.Parse(strRA30_103LPF2)] + "]";

                        setInfo.dblChCoefAry[intChNum - 1] = dblRA30_103RangeAry[int.Parse(strRA30_103Range2)] / dblRA30_103FullScale;
                        setInfo.dblChCoefPhysicalAry[intChNum - 1] = dblRA30_103RangePhysicalAry[int.Parse(strRA30_103Range2)] / dblRA30_103FullScalePhysical;
                    }
                    // Full rows are added here; placeholders are added in the channel 3/4 branch.
                    stlstrVal.Add(strWriteChInfoVal);
                }
            }

            // Rows come back in channel order, with placeholders kept in place for channels 3 and
            // 4.
            return stlstrVal.ToArray();
        }
    }
}
