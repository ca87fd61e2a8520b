/*
 * Builds the per-channel header lines that describe one recorder slot's module settings in the CSV
 * output, for two module kinds, and fills the matching per-channel slots of the caller's
 * SettingInfo that later conversion reads. Both header builders first decode the active-channel
 * bit mask through GetConvert2IntToOnOff, then read slot-wide settings from the module parameter
 * INI and per-channel names and conversions from the GUI parameter INI. The two INI files number
 * slots differently: the module file uses the slot number as given and the GUI file uses it minus
 * one, with zero-based channel keys. The shared static strUseFile is set to the file name just
 * before each group of reads from that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;

namespace RA3100FileConverterWPF
{
    internal partial class CsvConverter
    {
        /// <summary>
        /// Returns one CSV header line per channel. Only channel 1 and channels above 4 get full
        /// settings; channels 2 to 4 are placeholders. The module settings are read once, before
        /// the loop, because they apply to the whole slot, and each one is an integer index into a
        /// display-text table.
        /// </summary>
        private static string[] GetChInfoHeaderRA30_112(string strDataFolderPath, int intSlotNum, string strModuleType, int intActiveCh, ref int intActiveChVal, ref CsvConverter.SettingInfo setInfo)
        {
            List<string> lstHeader = new List<string>();
            // Decodes the active-channel mask into "ON"/"OFF" texts and also updates
            // intActiveChVal and setInfo's active flags as a side effect.
            string[] strOnOffAry = GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);
            // Records which INI file the following reads come from.
            strUseFile = CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME;
            // Reads from section "Slot<n>" of the module parameter file; for slot 3 this is
            // [Slot3], Parameter1 through Parameter8.
            string strResponseSpeed = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter1", new UTF8Encoding(false));
            string strSamplingLimit = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter2", new UTF8Encoding(false));
            string strOsc = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter3", new UTF8Encoding(false));
            string strTrig = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter4", new UTF8Encoding(false));
            string strTrigExt = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter5", new UTF8Encoding(false));
            string strOscExt = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter6", new UTF8Encoding(false));
            string strExt1Value = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter7", new UTF8Encoding(false));
            string strExt2Value = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter8", new UTF8Encoding(false));
            // For channels 2, 3 and 4 no name is read and no setInfo slot is written, so those
            // entries keep whatever they held before.
            for (int i = 1; i <= DEF_CHANNEL_MAX_VALUE; i++)
            {
                if (i == 2 || i == 3 || i == 4)
                {
                    // The four trailing commas give four empty fields, matching the module type,
                    // name, on/off and settings fields of a full line, so every header line has
                    // the same column count.
                    lstHeader.Add(string.Format(CsvConverter.DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), i.ToString()) + ",,,,");
                }
                else
                {
                    strUseFile = CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;
                    // The GUI file is keyed one lower on both counts: slot 3, channel 1 reads key
                    // "Name0" from section [Slot2].
                    string strChName = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), "Name" + (i - 1).ToString(), new UTF8Encoding(true));
                    // The name is stored with the same special-string replacement as the text
                    // written to the header, so the two stay identical.
                    setInfo.strChNameAry[i - 1] = SetSpecialStringReplace(strChName);
                    string strLine = string.Format(CsvConverter.DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), i.ToString()) + ",";
                    strLine = strLine + strModuleType + ",";
                    strLine = strLine + SetSpecialStringReplace(strChName) + ",";
                    strLine = strLine + strOnOffAry[i - 1] + ",";
                    // Each setting string is parsed with int.Parse, which throws if the INI value
                    // is not an integer. The result indexes its display table directly, so a value
                    // outside the table's range throws too.
                    strLine = strLine + "[RESP=" + CsvConverter.estrRA30_112ResponseSpeedInfo[int.Parse(strResponseSpeed)] + "]";
                    strLine = strLine + " [LIMIT=" + CsvConverter.estrRA30_112SamplingLimitInfo[int.Parse(strSamplingLimit)] + "]";
                    strLine = strLine + " [OSC=" + CsvConverter.estrRA30_112OSCInfo[int.Parse(strOsc)] + "]";
                    strLine = strLine + " [TRIG=" + CsvConverter.estrRA30_112TRIGInfo[int.Parse(strTrig)] + "]";
                    strLine = strLine + " [TRIG/EXT.1=" + CsvConverter.estrRA30_112TRIGExtInfo[int.Parse(strTrigExt)] + "]";
                    strLine = strLine + " [OSC/EXT.2=" + CsvConverter.estrRA30_112OSCExtInfo[int.Parse(strOscExt)] + "]";
                    // The EXT.1 value is printed only when the TRIG/EXT.1 selection is 1. Any
                    // other selection writes "---", although the value was read anyway.
                    if (int.Parse(strTrigExt) == 1)
                    {
                        strLine = strLine + " [EXT.1=" + strExt1Value + "]";
                    }
                    else
                    {
                        strLine += " [EXT.1=---]";
                    }
                    if (int.Parse(strOscExt) == 1)
                    {
                        strLine = strLine + " [EXT.2=" + strExt2Value + "]";
                    }
                    else
                    {
                        strLine += " [EXT.2=---]";
                    }
                    // This module applies no scaling: type 0, gain 1, offset 0 and both
                    // coefficients 1, so raw values pass through unchanged.
                    setInfo.intChTypeAry[i - 1] = 0;
                    setInfo.dblChGainAry[i - 1] = 1.0;
                    setInfo.dblChOffsetAry[i - 1] = 0.0;
                    setInfo.dblChCoefAry[i - 1] = 1.0;
                    setInfo.dblChCoefPhysicalAry[i - 1] = 1.0;
                    lstHeader.Add(strLine);
                }
            }
            return lstHeader.ToArray();
        }

        /// <summary>
        /// Every channel gets a full line. Range, coupling and low-pass filter are held per channel
        /// in the module file as four consecutive groups: Parameter1 to 4, 5 to 8 and 9 to 12.
        /// Name, conversion and wave inversion come from the GUI file for each channel.
        /// </summary>
        private static string[] GetChInfoHeaderRA30_113(string strDataFolderPath, int intSlotNum, string strModuleType, int intActiveCh, ref int intActiveChVal, ref CsvConverter.SettingInfo setInfo)
        {
            List<string> lstHeader = new List<string>();
            // Also increments intActiveChVal and sets the active flags, exactly as for the other
            // module.
            string[] strOnOffAry = GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);
            bool bolWaveInversion = false;
            strUseFile = CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME;
            // Parameter1 to 4 hold the range index for channels 1 to 4.
            string strRange1 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter1", new UTF8Encoding(false));
            string strRange2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter2", new UTF8Encoding(false));
            string strRange3 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter3", new UTF8Encoding(false));
            string strRange4 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter4", new UTF8Encoding(false));
            string strCoupling1 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter5", new UTF8Encoding(false));
            string strCoupling2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter6", new UTF8Encoding(false));
            string strCoupling3 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter7", new UTF8Encoding(false));
            string strCoupling4 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter8", new UTF8Encoding(false));
            // Parameter9 to 12 hold the low-pass filter index for channels 1 to 4.
            string strLpf1 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter9", new UTF8Encoding(false));
            string strLpf2 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter10", new UTF8Encoding(false));
            string strLpf3 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter11", new UTF8Encoding(false));
            string strLpf4 = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter12", new UTF8Encoding(false));
            for (int i = 1; i <= DEF_CHANNEL_MAX_VALUE; i++)
            {
                strUseFile = CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;
                // Each per-channel key is its prefix plus the zero-based channel index, in section
                // "Slot<n-1>".
                string strChName = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), "Name" + (i - 1).ToString(), new UTF8Encoding(true));
                string strConversionType = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONTYPE + (i - 1).ToString(), new UTF8Encoding(true));
                string strConversionGain = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONGAIN + (i - 1).ToString(), new UTF8Encoding(true));
                string strConversionOffset = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONOFFSET + (i - 1).ToString(), new UTF8Encoding(true));
                string strWaveInversion = Utility.GetIniValueString(Path.Combine(strDataFolderPath, CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_KEY_WAVEINVERSION + (i - 1).ToString(), new UTF8Encoding(true));
                setInfo.strChNameAry[i - 1] = SetSpecialStringReplace(strChName);
                // An empty or unparseable value counts as "not inverted". bool.TryParse accepts
                // "True" or "false" in any letter case, so "TRUE" gives true and "1" gives false.
                if (strWaveInversion.Equals(string.Empty))
                {
                    setInfo.bolChWaveInversionAry[i - 1] = false;
                }
                else if (bool.TryParse(strWaveInversion, out bolWaveInversion))
                {
                    setInfo.bolChWaveInversionAry[i - 1] = bolWaveInversion;
                }
                else
                {
                    setInfo.bolChWaveInversionAry[i - 1] = false;
                }
                string strLine = string.Format(CsvConverter.DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), i.ToString()) + ",";
                strLine = strLine + strModuleType + ",";
                strLine = strLine + SetSpecialStringReplace(strChName) + ",";
                strLine = strLine + strOnOffAry[i - 1] + ",";
                // Conversion type "0" forces gain 1 and offset 0 and ignores the stored gain and
                // offset. Any other value, including an empty one, uses them.
                if (strConversionType.Equals("0"))
                {
                    strLine += "[GAIN=1]";
                    strLine += " [OFFSET=0]";
                    // Convert.ToInt32 turns the inversion flag into 0 or 1, which selects the
                    // display text for "off" or "on".
                    strLine = strLine + " [WaveINV=" + CsvConverter.estrRA30_113WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[i - 1])] + "]";
                    setInfo.intChTypeAry[i - 1] = 0;
                    setInfo.dblChGainAry[i - 1] = 1.0;
                    setInfo.dblChOffsetAry[i - 1] = 0.0;
                }
                else
                {
                    // The header shows the gain and offset text exactly as stored. The numeric
                    // values below are parsed separately.
                    strLine = strLine + "[GAIN=" + strConversionGain + "]";
                    strLine = strLine + " [OFFSET=" + strConversionOffset + "]";
                    strLine = strLine + " [WaveINV=" + CsvConverter.estrRA30_113WaveInversionInfo[Convert.ToInt32(setInfo.bolChWaveInversionAry[i - 1])] + "]";
                    setInfo.intChTypeAry[i - 1] = 1;
                    // Parsing uses the invariant culture, so "1.5" reads as 1.5 whatever the
                    // machine locale is. A comma decimal or empty text makes double.Parse throw
                    // here, after the header text for this channel has already been built.
                    setInfo.dblChGainAry[i - 1] = double.Parse(strConversionGain, CultureInfo.InvariantCulture);
                    setInfo.dblChOffsetAry[i - 1] = double.Parse(strConversionOffset, CultureInfo.InvariantCulture);
                }
                // Chooses the parameter group for this channel. Channel 1 uses the first of each
                // group of four.
                if (i == 1)
                {
                    strLine = strLine + " [RANGE=" + CsvConverter.estrRA30_113RangeInfo[int.Parse(strRange1)] + "]";
                    strLine = strLine + " [COUPLING=" + CsvConverter.estrRA30_113InputCouplingInfo[int.Parse(strCoupling1)] + "]";
                    strLine = strLine + " [L.P.F.=" + CsvConverter.estrRA30_113LowPassFilterInfo[int.Parse(strLpf1)] + "]";
                    // The scaling coefficient is the selected range value divided by the
                    // full-scale constant. If the range entry were 10 and full scale 20000, the
                    // coefficient would be 0.0005. The plain and physical coefficients are given
                    // the same value.
                    setInfo.dblChCoefAry[i - 1] = CsvConverter.dblRA30_113RangeAry[int.Parse(strRange1)] / CsvConverter.dblRA30_113FullScale;
                    setInfo.dblChCoefPhysicalAry[i - 1] = CsvConverter.dblRA30_113RangeAry[int.Parse(strRange1)] / CsvConverter.dblRA30_113FullScale;
                }
                else if (i == 2)
                {
                    strLine = strLine + " [RANGE=" + CsvConverter.estrRA30_113RangeInfo[int.Parse(strRange2)] + "]";
                    strLine = strLine + " [COUPLING=" + CsvConverter.estrRA30_113InputCouplingInfo[int.Parse(strCoupling2)] + "]";
                    strLine = strLine + " [L.P.F.=" + CsvConverter.estrRA30_113LowPassFilterInfo[int.Parse(strLpf2)] + "]";
                    setInfo.dblChCoefAry[i - 1] = CsvConverter.dblRA30_113RangeAry[int.Parse(strRange2)] / CsvConverter.dblRA30_113FullScale;
                    setInfo.dblChCoefPhysicalAry[i - 1] = CsvConverter.dblRA30_113RangeAry[int.Parse(strRange2)] / CsvConverter.dblRA30_113FullScale;
                }
                else if (i == 3)
                {
                    strLine = strLine + " [RANGE=" + CsvConverter.estrRA30_113RangeInfo[int.Parse(strRange3)] + "]";
                    strLine = strLine + " [COUPLING=" + CsvConverter.estrRA30_113InputCouplingInfo[int.Parse(strCoupling3)] + "]";
                    strLine = strLine + " [L.P.F.=" + CsvConverter.estrRA30_113LowPassFilterInfo[int.Parse(strLpf3)] + "]";
                    setInfo.dblChCoefAry[i - 1] = CsvConverter.dblRA30_113RangeAry[int.Parse(strRange3)] / CsvConverter.dblRA30_113FullScale;
                    setInfo.dblChCoefPhysicalAry[i - 1] = CsvConverter.dblRA30_113RangeAry[int.Parse(strRange3)] / CsvConverter.dblRA30_113FullScale;
                }
                else
                {
                    // This branch serves channel 4 and any higher channel, which all reuse the
                    // fourth group's settings.
                    strLine = strLine + " [RANGE=" + CsvConverter.estrRA30_113RangeInfo[int.Parse(strRange4)] + "]";
                    strLine = strLine + " [COUPLING=" + CsvConverter.estrRA30_113InputCouplingInfo[int.Parse(strCoupling4)] + "]";
                    strLine = strLine + " [L.P.F.=" + CsvConverter.estrRA30_113LowPassFilterInfo[int.Parse(strLpf4)] + "]";
                    setInfo.dblChCoefAry[i - 1] = CsvConverter.dblRA30_113RangeAry[int.Parse(strRange4)] / CsvConverter.dblRA30_113FullScale;
                    setInfo.dblChCoefPhysicalAry[i - 1] = CsvConverter.dblRA30_113RangeAry[int.Parse(strRange4)] / CsvConverter.dblRA30_113FullScale;
                }
                lstHeader.Add(strLine);
            }
            return lstHeader.ToArray();
        }

        /// <summary>
        /// Turns the active-channel bit mask into four "ON"/"OFF" texts, lowest bit first. For each
        /// set bit it adds one to intActiveChVal and marks that channel active in setInfo. It only
        /// ever sets flags to true, so flags already set remain set, and it adds to the caller's
        /// count without resetting it.
        /// </summary>
        private static string[] GetConvert2IntToOnOff(int intActiveCh, ref int intActiveChVal, ref CsvConverter.SettingInfo setInfo)
        {
            string[] strOnOffAry = new string[]
            {
                "OFF",
                "OFF",
                "OFF",
                "OFF"
            };
            int intChIndex = 0;
            // Convert.ToString with base 2 gives the binary digits with the most significant bit
            // first. 5 becomes "101".
            string strBinary = Convert.ToString(intActiveCh, 2);
            // Walks the digits from the right, so the lowest bit maps to channel index 0. For
            // "101", indexes 0 and 2 become "ON", index 1 stays "OFF", and intActiveChVal rises by
            // 2.
            for (int i = strBinary.Length; i > 0; i--)
            {
                if (strBinary.Substring(i - 1, 1).Equals("1"))
                {
                    strOnOffAry[intChIndex] = "ON";
                    // Counts active channels on top of whatever value the caller passed in.
                    intActiveChVal++;
                    setInfo.bolChActiveFlagAry[intChIndex] = true;
                }
                intChIndex++;
            }
            return strOnOffAry;
        }
    }
}
