/*
 * Builds the header rows for each channel of one slot of an RA30_108 module, and fills the
 * matching name, scaling, unit and MDF gain/offset entries in the shared SettingInfo. Channels 1
 * and 2 choose their fields with a measurement-mode number from 1 to 9. Channels 3 and 4 always
 * use range, coupling, filter, threshold and hysteresis fields. The slot-wide settings are read
 * once from the module parameter file into the tagInfoParameter strings. Then, for each channel,
 * the name and conversion settings are read from the GUI parameter file and a row is assembled.
 * Each row has five comma-separated columns, the last holding fields in brackets separated by
 * spaces; no channel is blanked out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Schema;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Globalization;
using Microsoft.Win32;

/// <summary>
/// Csvコンバータ
/// 2016.08.09 ｺﾝﾊﾞｰﾀ生成処理見直し.
/// </summary>
namespace RA3100FileConverterWPF
{
    partial class CsvConverter
    {
        // 2016.08.29 Ver1.3.2.0 RA30-108 start
        static private string[] GetChInfoHeaderRA30_108(string strDataFolderPath
                                                        ,int intSlotNum
                                                        ,string strModuleType
                                                        ,int intActiveCh
                                                        ,ref int intActiveChVal
                                                        ,ref SettingInfo setInfo)
        {
            // Holds one row per channel in loop order. The returned array therefore has
            // DEF_CHANNEL_MAX_VALUE entries, and entry k belongs to channel k+1.
            List<string> ret = new List<string>();

            // ON/OFF strings from GetConvert2IntToOnOff, one per channel, indexed by channel minus
            // 1 when column 4 is written.
            string[] actCh;
            // This row buffer is reset at the top of every loop pass by the item-name assignment,
            // so text from one channel never carries into the next.
            string strChAllInfo = string.Empty;
            // AcitveCh値変換処理
            actCh = GetConvert2IntToOnOff(intActiveCh, ref intActiveChVal, ref setInfo);

            //モジュールパラメータI/F定義ファイル
            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;
            //Parameter1: RANGE(CH3 Voltage)
            string tagInfoParameter1 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter1", new UTF8Encoding(false));
            //Parameter2: RANGE(CH4 Voltage)
            string tagInfoParameter2 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter2", new UTF8Encoding(false));
            //Parameter3: COUPLING(CH3 Voltage)
            string tagInfoParameter3 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter3", new UTF8Encoding(false));
            //Parameter4: COUPLING(CH4 Voltage)
            string tagInfoParameter4 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter4", new UTF8Encoding(false));
            //Parameter5: L.P.F.(CH3 Voltage)
            string tagInfoParameter5 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter5", new UTF8Encoding(false));
            //Parameter6: L.P.F.(CH4 Voltage)
            string tagInfoParameter6 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter6", new UTF8Encoding(false));
            //Parameter7: RESP(ms)(CH1)
            string tagInfoParameter7 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter7", new UTF8Encoding(false));
            //Parameter8: RESP(ms)(CH2)
            string tagInfoParameter8 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter8", new UTF8Encoding(false));
            //Parameter9: RANGE(CH1 Pulse Period)
            string tagInfoParameter9 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter9", new UTF8Encoding(false));
            //Parameter10: RANGE(CH2 Pulse Period)
            string tagInfoParameter10 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter10", new UTF8Encoding(false));
            //Parameter11: RANGE(CH1 Pulse Frequency)
            string tagInfoParameter11 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter11", new UTF8Encoding(false));
            //Parameter12: RANGE(CH2 Pulse Frequency)
            string tagInfoParameter12 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter12", new UTF8Encoding(false));
            //Parameter13: RANGE(CH1 Pulse RPM)
            string tagInfoParameter13 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter13", new UTF8Encoding(false));
            //Parameter14: RANGE(CH2 Pulse RPM)
            string tagInfoParameter14 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter14", new UTF8Encoding(false));
            //Parameter15: RANGE(CH1 Pulse Width)
            string tagInfoParameter15 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter15", new UTF8Encoding(false));
            //Parameter16: RANGE(CH2 Pulse Width)
            string tagInfoParameter16 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter16", new UTF8Encoding(false));
            //Parameter17: RANGE(CH1 Pulse Duty)
            string tagInfoParameter17 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter17", new UTF8Encoding(false));
            //Parameter18: RANGE(CH2 Pulse Duty)
            string tagInfoParameter18 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter18", new UTF8Encoding(false));
            //Parameter19: RANGE(CH1 Power Freq)
            string tagInfoParameter19 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter19", new UTF8Encoding(false));
            //Parameter20: RANGE(CH2 Power Freq)
            string tagInfoParameter20 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter20", new UTF8Encoding(false));
            Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter21", new UTF8Encoding(false));
            Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter22", new UTF8Encoding(false));
            //Parameter23: RANGE(CH1 Pulse Integ)
            string tagInfoParameter23 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter23", new UTF8Encoding(false));
            //Parameter24: RANGE(CH2 Pulse Integ)
            string tagInfoParameter24 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter24", new UTF8Encoding(false));
            //Parameter25: Pulse/rev(CH1 Pulse RPM)
            string tagInfoParameter25 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter25", new UTF8Encoding(false));
            //Parameter26: Pulse/rev(CH2 Pulse RPM)
            string tagInfoParameter26 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter26", new UTF8Encoding(false));
            //Parameter27: Polarity(CH1 Pulse Width)
            string tagInfoParameter27 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter27", new UTF8Encoding(false));
            //Parameter28: Polarity(CH2 Pulse Width)
            string tagInfoParameter28 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter28", new UTF8Encoding(false));
            //Parameter29: Polarity(CH1 Pulse Duty)
            string tagInfoParameter29 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter29", new UTF8Encoding(false));
            //Parameter30: Polarity(CH2 Pulse Duty)
            string tagInfoParameter30 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter30", new UTF8Encoding(false));
            //Parameter31: Polarity(CH1 Pulse Count)
            string tagInfoParameter31 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter31", new UTF8Encoding(false));
            //Parameter32: Polarity(CH2 Pulse Count)
            string tagInfoParameter32 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter32", new UTF8Encoding(false));
            //Parameter33: Polarity(CH1 Pulse Integ)
            string tagInfoParameter33 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter33", new UTF8Encoding(false));
            //Parameter34: Polarity(CH2 Pulse Integ)
            string tagInfoParameter34 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter34", new UTF8Encoding(false));
            //Parameter35: PC Restart(CH1 Pulse Integ)
            string tagInfoParameter35 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter35", new UTF8Encoding(false));
            //Parameter36: PC Restart(CH2 Pulse Integ)
            string tagInfoParameter36 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter36", new UTF8Encoding(false));
            //Parameter37: Smoothing(CH1)
            string tagInfoParameter37 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter37", new UTF8Encoding(false));
            //Parameter38: Smoothing(CH2)
            string tagInfoParameter38 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter38", new UTF8Encoding(false));
            //Parameter39: Smoothing value(CH1)
            string tagInfoParameter39 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter39", new UTF8Encoding(false));
            //Parameter40: Smoothing value(CH2)
            string tagInfoParameter40 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter40", new UTF8Encoding(false));
            //Parameter41: PulseAve(CH1)
            string tagInfoParameter41 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter41", new UTF8Encoding(false));
            //Parameter42: PulseAve(CH2)
            string tagInfoParameter42 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter42", new UTF8Encoding(false));
            //Parameter43: PulseAve value(CH1)
            string tagInfoParameter43 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter43", new UTF8Encoding(false));
            //Parameter44: PulseAve value(CH2)
            string tagInfoParameter44 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter44", new UTF8Encoding(false));
            //Parameter45: Threshold(CH3 Voltage)
            string tagInfoParameter45 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter45", new UTF8Encoding(false));
            //Parameter46: Threshold(CH4 Voltage)
            string tagInfoParameter46 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter46", new UTF8Encoding(false));
            //Parameter47: Hysteresis(CH3 Voltage)
            string tagInfoParameter47 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter47", new UTF8Encoding(false));
            //Parameter48: Hysteresis(CH4 Voltage)
            string tagInfoParameter48 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter48", new UTF8Encoding(false));
            //Parameter49: MeasMode(CH1)
            string tagInfoParameter49 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter49", new UTF8Encoding(false));
            //Parameter50: MeasMode(CH2)
            string tagInfoParameter50 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter50", new UTF8Encoding(false));
            //Parameter51: MeasMode(CH3)
            string tagInfoParameter51 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter51", new UTF8Encoding(false));
            //Parameter52: MeasMode(CH4)
            string tagInfoParameter52 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter52", new UTF8Encoding(false));
            //Parameter53: GateTime(CH1 Pulse Count)
            string tagInfoParameter53 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter53", new UTF8Encoding(false));
            //Parameter54: GateTime(CH2 Pulse Count)
            string tagInfoParameter54 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter54", new UTF8Encoding(false));
            //Parameter55: CenterFrequency(CH1 Freq Deviation)
            string tagInfoParameter55 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter55", new UTF8Encoding(false));
            //Parameter56: CenterFrequency(CH2 Freq Deviation)
            string tagInfoParameter56 = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME), "Slot" + intSlotNum.ToString(), "Parameter56", new UTF8Encoding(false));


            // Every setInfo array is indexed by i - 1, so each one must hold at least
            // DEF_CHANNEL_MAX_VALUE entries. Any index above 4 matches none of the channel
            // branches and gets only the common columns and conversion fields.
            for (int i = 1; i <= DEF_CHANNEL_MAX_VALUE; i++)
            {
                // The shared strUseFile field is switched to the GUI file's name for the reads
                // below. It stays that way after the loop ends.
                strUseFile = DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME;
                // The GUI file is addressed from 0: slot n and channel i read section "Slot{n-1}"
                // and key suffix i-1. For example, slot 3, channel 2 reads "Slot2" / "Name1". The
                // module file above uses the slot number unchanged.
                string tagInfoName = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), "Name" + (i - 1).ToString(), new UTF8Encoding(true));
                string tagConversionType = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONTYPE + (i - 1).ToString(), new UTF8Encoding(true));
                string tagConversionGain = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONGAIN + (i - 1).ToString(), new UTF8Encoding(true));
                string tagConversionOffset = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_CONVERSIONOFFSET + (i - 1).ToString(), new UTF8Encoding(true));
                string tagWaveInversion = Utility.GetIniValueString(System.IO.Path.Combine(strDataFolderPath, DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME), "Slot" + (intSlotNum - 1).ToString(), DEF_REC_GUI_MODULE_PARAM_INFO_KEY_WAVEINVERSION + (i - 1).ToString(), new UTF8Encoding(true));
                // The cleaned-up name is stored here, and the same cleaning is applied again for
                // column 3 of the row.
                setInfo.strChNameAry[i - 1] = SetSpecialStringReplace(tagInfoName);

                // 項目名
                strChAllInfo = string.Format(DEF_CHANNEL_ITEM_NAME, intSlotNum.ToString(), i.ToString()) + ",";
                // モジュール名
                strChAllInfo += strModuleType + ",";
                // チャンネル名
                strChAllInfo += SetSpecialStringReplace(tagInfoName) + ",";
                // Active CH
                strChAllInfo += actCh[i - 1] + ",";

                // コンバータ変換係数
                if (tagConversionType.Equals("0"))
                {
                    // A conversion type of exactly "0" puts fixed text in the header, and the
                    // stored gain and offset strings are not parsed. Unlike RA30_107, this
                    // module's header has no WaveINV field.
                    strChAllInfo += "[GAIN=1]";
                    strChAllInfo += " [OFFSET=0]";

                    // The type flag 0 or 1 written here matches the test repeated in each mode
                    // branch below. Those branches pick the unit and MDF values by the same "0"
                    // comparison.
                    setInfo.intChTypeAry[i - 1] = 0;
                    setInfo.dblChGainAry[i - 1] = 1d;
                    setInfo.dblChOffsetAry[i - 1] = 0d;
                }
                else
                {
                    // Any type other than "0", including an empty string, copies the stored gain
                    // and offset text into the header as-is.
                    strChAllInfo += "[GAIN=" + tagConversionGain + "]";
                    strChAllInfo += " [OFFSET=" + tagConversionOffset + "]";

                    // double.Parse with the invariant culture throws FormatException on an empty
                    // or non-numeric gain or offset. The row is then never added, and the method
                    // ends with an exception.
                    setInfo.intChTypeAry[i - 1] = 1;
                    setInfo.dblChGainAry[i - 1] = double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                    setInfo.dblChOffsetAry[i - 1] = double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                }

                // CH1 Pulse Setting
                if (i == 1)
                {
                    // The mode label is added before the switch for every mode value, including
                    // ones the switch does not handle. A mode past the end of
                    // estrRA30_108MeasModeInfo throws here, before anything else is appended.
                    strChAllInfo += " [MeasMode=" + estrRA30_108MeasModeInfo[int.Parse(tagInfoParameter49)] + "]";
                    // Channel 1 reads the odd-numbered parameter of each pair: 7 for RESP, 9 to 23
                    // for ranges, 25 to 35 for options, 37/39 for smoothing, 41/43 for averaging,
                    // 53 for gate time and 55 for centre frequency.
                    switch (int.Parse(tagInfoParameter49))
                    {
                        // Pulse Period
                        case 1:
                            // The period range index selects both the number and its unit from
                            // parallel tables. For example, index 2 prints
                            // dblRA30_108PeriodRangeAry[2] followed by
                            // strRA30_108PeriodUnitAry[2].
                            strChAllInfo += " [RANGE=" + dblRA30_108PeriodRangeAry[int.Parse(tagInfoParameter9)].ToString() + strRA30_108PeriodUnitAry[int.Parse(tagInfoParameter9)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter37) == 1)
                            {
                                // A smoothing setting of 1 shows the raw smoothing value from
                                // Parameter39.
                                strChAllInfo += " [Smoothing=" + tagInfoParameter39 + "]";
                            }
                            else
                            {
                                // Any other smoothing setting is used as an index into the label
                                // table, so a value past the table's end throws.
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter37)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter41) == 1)
                            {
                                // A PulseAve setting of 1 shows the raw count from Parameter43
                                // rather than a label. This follows the same rule as Smoothing.
                                strChAllInfo += " [PulseAve=" + tagInfoParameter43 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter41)] + "]";
                            }
                            // The response value is printed as stored, followed by "ms"; it is not
                            // parsed.
                            strChAllInfo += " [RESP=" + tagInfoParameter7 + "ms]";
                            // Both coefficients divide a range by 64000. For example, a range
                            // entry of 100 gives 100 / 64000 = 0.0015625. The physical variant
                            // uses the physical range table with the same divisor.
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108PeriodRangeAry[int.Parse(tagInfoParameter9)] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108PeriodRangePhysicalAry[int.Parse(tagInfoParameter9)] / 64000d;
                            // dblCalcParameter1Ary gets 32000 for modes 1 to 5, 8 and 9. Modes 6
                            // and 7 and the voltage channels leave it as it was.
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108PeriodUnitAry[int.Parse(tagInfoParameter9)];
                            }
                            else
                            {
                                // With a conversion, the table unit is passed through
                                // SetRangePrefixReplace for this module instead of being used
                                // unchanged.
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108PeriodUnitAry[int.Parse(tagInfoParameter9)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                // Without a conversion, the MDF gain equals the coefficient and
                                // the MDF offset is half the range. This is the same as gain ×
                                // 32000. For example, range 100 gives gain 0.0015625 and offset
                                // 50.
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PeriodRangeAry[int.Parse(tagInfoParameter9)] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PeriodRangeAry[int.Parse(tagInfoParameter9)] / 2d;
                            }
                            else
                            {
                                // With a conversion, the MDF gain and offset use the physical
                                // range and the user's gain. For example, a physical range of 0.1
                                // with gain 2 gives 0.1 / 64000 × 2 = 0.000003125.
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PeriodRangePhysicalAry[int.Parse(tagInfoParameter9)] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                // The offset keeps the relation offset = MDF gain × 32000 + user
                                // offset. For example, a physical range of 0.1, gain 2 and offset
                                // 5 give 0.1 / 2 × 2 + 5 = 5.1.
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PeriodRangePhysicalAry[int.Parse(tagInfoParameter9)] / 2d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Pulse Freq
                        case 2:
                            // Pulse Freq follows the same steps as Pulse Period, with Parameter11
                            // as the range index into the frequency tables.
                            strChAllInfo += " [RANGE=" + dblRA30_108FreqRangeAry[int.Parse(tagInfoParameter11)].ToString() + strRA30_108FreqUnitAry[int.Parse(tagInfoParameter11)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter37) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter39 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter37)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter41) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter43 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter41)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter7 + "ms]";
                            // The same 64000 divisor and the same offset = gain × 32000 relation
                            // apply here as in Pulse Period.
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108FreqRangeAry[int.Parse(tagInfoParameter11)] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108FreqRangePhysicalAry[int.Parse(tagInfoParameter11)] / 64000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108FreqUnitAry[int.Parse(tagInfoParameter11)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108FreqUnitAry[int.Parse(tagInfoParameter11)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108FreqRangeAry[int.Parse(tagInfoParameter11)] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108FreqRangeAry[int.Parse(tagInfoParameter11)] / 2d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108FreqRangePhysicalAry[int.Parse(tagInfoParameter11)] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108FreqRangePhysicalAry[int.Parse(tagInfoParameter11)] / 2d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Pulse RPM
                        case 3:
                            // Pulse RPM uses Parameter13 as its range index and adds one field the
                            // other modes lack.
                            strChAllInfo += " [RANGE=" + dblRA30_108RpmRangeAry[int.Parse(tagInfoParameter13)].ToString() + strRA30_108RpmUnitAry[int.Parse(tagInfoParameter13)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter37) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter39 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter37)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter41) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter43 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter41)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter7 + "ms]";
                            // The pulses-per-revolution text from Parameter25 is printed as stored
                            // and is not used in any coefficient.
                            strChAllInfo += " [Pulse/rev=" + tagInfoParameter25 + "]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108RpmRangeAry[int.Parse(tagInfoParameter13)] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108RpmRangePhysicalAry[int.Parse(tagInfoParameter13)] / 64000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108RpmUnitAry[int.Parse(tagInfoParameter13)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108RpmUnitAry[int.Parse(tagInfoParameter13)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108RpmRangeAry[int.Parse(tagInfoParameter13)] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108RpmRangeAry[int.Parse(tagInfoParameter13)] / 2d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108RpmRangePhysicalAry[int.Parse(tagInfoParameter13)] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108RpmRangePhysicalAry[int.Parse(tagInfoParameter13)] / 2d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Pulse Width
                        case 4:
                            // Pulse Width uses Parameter15 as its range index and adds a polarity
                            // label chosen by Parameter27.
                            strChAllInfo += " [RANGE=" + dblRA30_108PulseWidthRangeAry[int.Parse(tagInfoParameter15)].ToString() + strRA30_108PulseWidthUnitAry[int.Parse(tagInfoParameter15)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter37) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter39 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter37)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter41) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter43 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter41)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter7 + "ms]";
                            // Parameter27 indexes the pulse-width polarity table. Duty, count and
                            // integration each use their own polarity table further down.
                            strChAllInfo += " [PulsePolarity=" + estrRA30_108PulsePolarityInfo[int.Parse(tagInfoParameter27)] + "]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108PulseWidthRangeAry[int.Parse(tagInfoParameter15)] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108PulseWidthRangePhysicalAry[int.Parse(tagInfoParameter15)] / 64000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108PulseWidthUnitAry[int.Parse(tagInfoParameter15)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108PulseWidthUnitAry[int.Parse(tagInfoParameter15)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PulseWidthRangeAry[int.Parse(tagInfoParameter15)] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PulseWidthRangeAry[int.Parse(tagInfoParameter15)] / 2d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PulseWidthRangePhysicalAry[int.Parse(tagInfoParameter15)] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PulseWidthRangePhysicalAry[int.Parse(tagInfoParameter15)] / 2d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Pulse Duty
                        case 5:
                            // For Duty, Parameter17 only selects the printed range label. The
                            // coefficients, unit and MDF values below always use entry 0 of the
                            // duty tables, whatever the label index is.
                            strChAllInfo += " [RANGE=" + strRA30_108DutyLabelAry[int.Parse(tagInfoParameter17)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter37) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter39 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter37)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter41) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter43 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter41)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter7 + "ms]";
                            strChAllInfo += " [PulsePolarity=" + estrRA30_108DutyPolarityInfo[int.Parse(tagInfoParameter29)] + "]";
                            // The duty scaling uses a fixed table entry with the same 64000
                            // divisor, so changing Parameter17 alters the header only.
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108DutyRangeAry[0] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108DutyRangePhysicalAry[0] / 64000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108DutyUnitAry[0];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108DutyUnitAry[0], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108DutyRangeAry[0] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108DutyRangeAry[0] / 2d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108DutyRangePhysicalAry[0] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108DutyRangePhysicalAry[0] / 2d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Power Freq
                        case 6:
                            // Power Freq prints its range from Parameter19, but scales by a
                            // separate deviation table and writes nothing to dblCalcParameter1Ary.
                            strChAllInfo += " [RANGE=" + dblRA30_108PowerFreqRangeAry[int.Parse(tagInfoParameter19)].ToString() + strRA30_108PowerFreqUnitAry[int.Parse(tagInfoParameter19)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter37) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter39 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter37)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter41) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter43 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter41)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter7 + "ms]";
                            // The deviation table holds strings, which are parsed with the
                            // invariant culture and divided by 32000, not 64000. For example, "5"
                            // gives 5 / 32000 = 0.00015625.
                            setInfo.dblChCoefAry[i - 1] = double.Parse(strRA30_108PowerFreqDeviationAry[int.Parse(tagInfoParameter19)], CultureInfo.InvariantCulture) / 32000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = double.Parse(strRA30_108PowerFreqDeviationAry[int.Parse(tagInfoParameter19)], CultureInfo.InvariantCulture) / 32000d;
                            // The plain range value is kept in dblCalcParameter2Ary; no other mode
                            // writes this array here.
                            setInfo.dblCalcParameter2Ary[i - 1] = dblRA30_108PowerFreqRangeAry[int.Parse(tagInfoParameter19)];
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108PowerFreqUnitAry[int.Parse(tagInfoParameter19)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108PowerFreqUnitAry[int.Parse(tagInfoParameter19)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = double.Parse(strRA30_108PowerFreqDeviationAry[int.Parse(tagInfoParameter19)], CultureInfo.InvariantCulture) / 32000d;
                                // Here the MDF offset is the full range value itself, not half of
                                // it. For example, a range entry of 50 gives offset 50 next to
                                // gain deviation / 32000.
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PowerFreqRangeAry[int.Parse(tagInfoParameter19)];
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = double.Parse(strRA30_108PowerFreqDeviationAry[int.Parse(tagInfoParameter19)], CultureInfo.InvariantCulture) / 32000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                // With a conversion, the offset is the physical range × user gain
                                // + user offset. For example, a physical range of 50 with gain 2
                                // and offset 1 gives 101.
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PowerFreqRangePhysicalAry[int.Parse(tagInfoParameter19)] * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Freq Deviation
                        case 7:
                            // Freq Deviation always prints label entry 0 and reads no range index.
                            // Its extra field is the centre frequency.
                            strChAllInfo += " [RANGE=" + strRA30_108FreqDeviationLabelAry[0] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter37) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter39 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter37)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter41) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter43 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter41)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter7 + "ms]";
                            // The stored centre frequency is truncated to a whole number, divided
                            // by 10 and printed with one decimal. For example, "503.7" becomes
                            // 503, then 50.3, then "50.3Hz". This double.Parse call passes no
                            // culture.
                            strChAllInfo += " [CenterFreq=" + (Math.Truncate(double.Parse(tagInfoParameter55)) / 10).ToString("0.0") + "Hz]";
                            // The coefficients come from entry 0 of the deviation tables over
                            // 64000. Like Power Freq, this mode leaves dblCalcParameter1Ary
                            // unchanged.
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108FreqDeviationRangeAry[0] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108FreqDeviationRangePhysicalAry[0] / 64000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108FreqDeviationUnitAry[0];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108FreqDeviationUnitAry[0], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108FreqDeviationRangeAry[0] / 64000d;
                                // Without a conversion, the MDF offset is 0, so it does not follow
                                // the gain × 32000 relation.
                                setInfo.dblChOffsetMDFAry[i - 1] = 0d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108FreqDeviationRangePhysicalAry[0] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                // With a conversion, the MDF offset is just the user's offset and
                                // is not scaled by the user gain.
                                setInfo.dblChOffsetMDFAry[i - 1] = double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Pulse Count
                        case 8:
                            // Pulse Count always uses entry 0 of its range and unit tables. Its
                            // header has no Smoothing or PulseAve fields.
                            strChAllInfo += " [RANGE=" + dblRA30_108PulseCountRangeAry[0].ToString() + strRA30_108PulseCountUnitAry[0] + "]";
                            strChAllInfo += " [RESP=" + tagInfoParameter7 + "ms]";
                            strChAllInfo += " [PulsePolarity=" + estrRA30_108PulseCountPolarityInfo[int.Parse(tagInfoParameter31)] + "]";
                            // Parameter53 indexes the gate-time label table; a value past the end
                            // throws.
                            strChAllInfo += " [GateTime=" + estrRA30_108GateTimeInfo[int.Parse(tagInfoParameter53)] + "]";
                            // Counts are not rescaled, so both coefficients are 1.
                            setInfo.dblChCoefAry[i - 1] = 1d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = 1d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108PulseCountUnitAry[0];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108PulseCountUnitAry[0], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = 1d;
                                // Without a conversion, the MDF pair is gain 1 and offset 32000,
                                // which matches offset = gain × 32000.
                                setInfo.dblChOffsetMDFAry[i - 1] = 32000d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                // With a conversion, for example gain 0.5 and offset 10, the MDF
                                // gain is 0.5 and the offset is 32000 × 0.5 + 10 = 16010.
                                setInfo.dblChOffsetMDFAry[i - 1] = 32000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Pulse Integ
                        case 9:
                            // Pulse Integ uses Parameter23 as its range index. Its header adds a
                            // polarity label from Parameter33 and a restart label from
                            // Parameter35, with no Smoothing or PulseAve fields.
                            strChAllInfo += " [RANGE=" + dblRA30_108PulseIntegRangeAry[int.Parse(tagInfoParameter23)].ToString() + strRA30_108PulseIntegUnitAry[int.Parse(tagInfoParameter23)] + "]";
                            strChAllInfo += " [RESP=" + tagInfoParameter7 + "ms]";
                            strChAllInfo += " [PulsePolarity=" + estrRA30_108PulseIntegPolarityInfo[int.Parse(tagInfoParameter33)] + "]";
                            // Parameter35 indexes the restart table; a value past the end throws
                            // before the coefficients are set.
                            strChAllInfo += " [PulseCountRestart=" + estrRA30_108PulseCountRestartPolarityInfo[int.Parse(tagInfoParameter35)] + "]";
                            // Integration divides by 50000 instead of 64000. For example, a range
                            // entry of 1000 gives 1000 / 50000 = 0.02.
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108PulseIntegRangeAry[int.Parse(tagInfoParameter23)] / 50000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108PulseIntegRangePhysicalAry[int.Parse(tagInfoParameter23)] / 50000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108PulseIntegUnitAry[int.Parse(tagInfoParameter23)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108PulseIntegUnitAry[int.Parse(tagInfoParameter23)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PulseIntegRangeAry[int.Parse(tagInfoParameter23)] / 50000d;
                                // 0.64 × range equals (range / 50000) × 32000, so offset = gain ×
                                // 32000 holds here too. For example, range 1000 gives offset 640.
                                setInfo.dblChOffsetMDFAry[i - 1] = 0.64 * dblRA30_108PulseIntegRangeAry[int.Parse(tagInfoParameter23)];
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PulseIntegRangePhysicalAry[int.Parse(tagInfoParameter23)] / 50000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                // With a conversion, the physical range replaces the plain range
                                // and the result becomes 0.64 × physical range × user gain + user
                                // offset.
                                setInfo.dblChOffsetMDFAry[i - 1] = 0.64 * dblRA30_108PulseIntegRangePhysicalAry[int.Parse(tagInfoParameter23)] * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // A mode outside 1 to 9, including 0, leaves only the MeasMode label after
                        // the conversion fields. All of this channel's scaling, unit and MDF
                        // entries keep their earlier values.
                        default:
                            break;
                    }
                }
                // CH2 Pulse Setting
                else if (i == 2)
                {
                    // The channel-2 branch mirrors channel 1 with the even-numbered parameters: 8,
                    // 10 to 24, 26 to 36, 38/40, 42/44, 54 and 56.
                    strChAllInfo += " [MeasMode=" + estrRA30_108MeasModeInfo[int.Parse(tagInfoParameter50)] + "]";
                    // The case numbers and their meanings are the same as for channel 1. Only the
                    // parameter each case reads differs.
                    switch (int.Parse(tagInfoParameter50))
                    {
                        // Pulse Period
                        case 1:
                            // Parameter10 is channel 2's period range index. Smoothing uses
                            // Parameter38/40 and PulseAve uses Parameter42/44 throughout this
                            // branch.
                            strChAllInfo += " [RANGE=" + dblRA30_108PeriodRangeAry[int.Parse(tagInfoParameter10)].ToString() + strRA30_108PeriodUnitAry[int.Parse(tagInfoParameter10)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter38) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter40 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter38)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter42) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter44 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter42)] + "]";
                            }
                            // Channel 2's response value comes from Parameter8 in every mode of
                            // this branch.
                            strChAllInfo += " [RESP=" + tagInfoParameter8 + "ms]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108PeriodRangeAry[int.Parse(tagInfoParameter10)] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108PeriodRangePhysicalAry[int.Parse(tagInfoParameter10)] / 64000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108PeriodUnitAry[int.Parse(tagInfoParameter10)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108PeriodUnitAry[int.Parse(tagInfoParameter10)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PeriodRangeAry[int.Parse(tagInfoParameter10)] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PeriodRangeAry[int.Parse(tagInfoParameter10)] / 2d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PeriodRangePhysicalAry[int.Parse(tagInfoParameter10)] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PeriodRangePhysicalAry[int.Parse(tagInfoParameter10)] / 2d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }

                            break;
                        // Pulse Freq
                        case 2:
                            // Channel 2's frequency range index is Parameter12, with the same
                            // scaling as channel 1's Pulse Freq.
                            strChAllInfo += " [RANGE=" + dblRA30_108FreqRangeAry[int.Parse(tagInfoParameter12)].ToString() + strRA30_108FreqUnitAry[int.Parse(tagInfoParameter12)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter38) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter40 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter38)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter42) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter44 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter42)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter8 + "ms]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108FreqRangeAry[int.Parse(tagInfoParameter12)] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108FreqRangePhysicalAry[int.Parse(tagInfoParameter12)] / 64000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108FreqUnitAry[int.Parse(tagInfoParameter12)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108FreqUnitAry[int.Parse(tagInfoParameter12)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108FreqRangeAry[int.Parse(tagInfoParameter12)] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108FreqRangeAry[int.Parse(tagInfoParameter12)] / 2d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108FreqRangePhysicalAry[int.Parse(tagInfoParameter12)] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108FreqRangePhysicalAry[int.Parse(tagInfoParameter12)] / 2d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Pulse RPM
                        case 3:
                            // Channel 2's RPM range index is Parameter14.
                            strChAllInfo += " [RANGE=" + dblRA30_108RpmRangeAry[int.Parse(tagInfoParameter14)].ToString() + strRA30_108RpmUnitAry[int.Parse(tagInfoParameter14)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter38) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter40 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter38)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter42) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter44 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter42)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter8 + "ms]";
                            // Channel 2's pulses-per-revolution text comes from Parameter26 and,
                            // as for channel 1, is printed only.
                            strChAllInfo += " [Pulse/rev=" + tagInfoParameter26 + "]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108RpmRangeAry[int.Parse(tagInfoParameter14)] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108RpmRangePhysicalAry[int.Parse(tagInfoParameter14)] / 64000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108RpmUnitAry[int.Parse(tagInfoParameter14)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108RpmUnitAry[int.Parse(tagInfoParameter14)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108RpmRangeAry[int.Parse(tagInfoParameter14)] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108RpmRangeAry[int.Parse(tagInfoParameter14)] / 2d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108RpmRangePhysicalAry[int.Parse(tagInfoParameter14)] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108RpmRangePhysicalAry[int.Parse(tagInfoParameter14)] / 2d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                           break;
                        // Pulse Width
                        case 4:
                            // Channel 2's pulse-width range index is Parameter16.
                            strChAllInfo += " [RANGE=" + dblRA30_108PulseWidthRangeAry[int.Parse(tagInfoParameter16)].ToString() + strRA30_108PulseWidthUnitAry[int.Parse(tagInfoParameter16)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter38) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter40 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter38)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter42) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter44 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter42)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter8 + "ms]";
                            // Parameter28 selects channel 2's pulse-width polarity label.
                            strChAllInfo += " [PulsePolarity=" + estrRA30_108PulsePolarityInfo[int.Parse(tagInfoParameter28)] + "]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108PulseWidthRangeAry[int.Parse(tagInfoParameter16)] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108PulseWidthRangePhysicalAry[int.Parse(tagInfoParameter16)] / 64000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108PulseWidthUnitAry[int.Parse(tagInfoParameter16)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108PulseWidthUnitAry[int.Parse(tagInfoParameter16)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PulseWidthRangeAry[int.Parse(tagInfoParameter16)] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PulseWidthRangeAry[int.Parse(tagInfoParameter16)] / 2d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PulseWidthRangePhysicalAry[int.Parse(tagInfoParameter16)] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PulseWidthRangePhysicalAry[int.Parse(tagInfoParameter16)] / 2d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Pulse Duty
                        case 5:
                            // Parameter18 selects only channel 2's duty label. The scaling below
                            // stays fixed at entry 0, as it does for channel 1.
                            strChAllInfo += " [RANGE=" + strRA30_108DutyLabelAry[int.Parse(tagInfoParameter18)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter38) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter40 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter38)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter42) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter44 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter42)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter8 + "ms]";
                            // Parameter30 selects channel 2's duty polarity label from the duty
                            // polarity table.
                            strChAllInfo += " [PulsePolarity=" + estrRA30_108DutyPolarityInfo[int.Parse(tagInfoParameter30)] + "]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108DutyRangeAry[0] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108DutyRangePhysicalAry[0] / 64000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108DutyUnitAry[0];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108DutyUnitAry[0], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108DutyRangeAry[0] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108DutyRangeAry[0] / 2d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108DutyRangePhysicalAry[0] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108DutyRangePhysicalAry[0] / 2d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Power Freq
                        case 6:
                            // Channel 2's power-frequency index is Parameter20. It drives the
                            // range text, the deviation divisor and dblCalcParameter2Ary.
                            strChAllInfo += " [RANGE=" + dblRA30_108PowerFreqRangeAry[int.Parse(tagInfoParameter20)].ToString() + strRA30_108PowerFreqUnitAry[int.Parse(tagInfoParameter20)] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter38) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter40 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter38)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter42) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter44 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter42)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter8 + "ms]";
                            setInfo.dblChCoefAry[i - 1] = double.Parse(strRA30_108PowerFreqDeviationAry[int.Parse(tagInfoParameter20)], CultureInfo.InvariantCulture) / 32000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = double.Parse(strRA30_108PowerFreqDeviationAry[int.Parse(tagInfoParameter20)], CultureInfo.InvariantCulture) / 32000d;
                            // The raw range entry stored here is also the MDF offset when there is
                            // no conversion.
                            setInfo.dblCalcParameter2Ary[i - 1] = dblRA30_108PowerFreqRangeAry[int.Parse(tagInfoParameter20)];
                           if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108PowerFreqUnitAry[int.Parse(tagInfoParameter20)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108PowerFreqUnitAry[int.Parse(tagInfoParameter20)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = double.Parse(strRA30_108PowerFreqDeviationAry[int.Parse(tagInfoParameter20)], CultureInfo.InvariantCulture) / 32000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PowerFreqRangeAry[int.Parse(tagInfoParameter20)];
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = double.Parse(strRA30_108PowerFreqDeviationAry[int.Parse(tagInfoParameter20)], CultureInfo.InvariantCulture) / 32000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = dblRA30_108PowerFreqRangePhysicalAry[int.Parse(tagInfoParameter20)] * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Freq Deviation
                        case 7:
                            // Channel 2's deviation mode also prints label entry 0 and reads its
                            // centre frequency from Parameter56.
                            strChAllInfo += " [RANGE=" + strRA30_108FreqDeviationLabelAry[0] + "]";
                            // Smoothing
                            if (int.Parse(tagInfoParameter38) == 1)
                            {
                                strChAllInfo += " [Smoothing=" + tagInfoParameter40 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [Smoothing=" + estrRA30_108SmoothingInfo[int.Parse(tagInfoParameter38)] + "]";
                            }
                            // Pulse Ave
                            if (int.Parse(tagInfoParameter42) == 1)
                            {
                                strChAllInfo += " [PulseAve=" + tagInfoParameter44 + "]";
                            }
                            else
                            {
                                strChAllInfo += " [PulseAve=" + estrRA30_108PulseAveInfo[int.Parse(tagInfoParameter42)] + "]";
                            }
                            strChAllInfo += " [RESP=" + tagInfoParameter8 + "ms]";
                            // The conversion is the same as for channel 1: "600" prints as
                            // "60.0Hz", and "599.9" truncates to 599 and prints "59.9Hz".
                            strChAllInfo += " [CenterFreq=" + (Math.Truncate(double.Parse(tagInfoParameter56)) / 10).ToString("0.0") + "Hz]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108FreqDeviationRangeAry[0] / 64000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108FreqDeviationRangePhysicalAry[0] / 64000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108FreqDeviationUnitAry[0];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108FreqDeviationUnitAry[0], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108FreqDeviationRangeAry[0] / 64000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = 0d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108FreqDeviationRangePhysicalAry[0] / 64000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                           break;
                        // Pulse Count
                        case 8:
                            // Channel 2's count mode reads polarity from Parameter32 and gate time
                            // from Parameter54, with fixed entry-0 range and unit.
                            strChAllInfo += " [RANGE=" + dblRA30_108PulseCountRangeAry[0].ToString() + strRA30_108PulseCountUnitAry[0] + "]";
                            strChAllInfo += " [RESP=" + tagInfoParameter8 + "ms]";
                            strChAllInfo += " [PulsePolarity=" + estrRA30_108PulseCountPolarityInfo[int.Parse(tagInfoParameter32)] + "]";
                            // Parameter54 is channel 2's gate-time index into the same table as
                            // channel 1.
                            strChAllInfo += " [GateTime=" + estrRA30_108GateTimeInfo[int.Parse(tagInfoParameter54)] + "]";
                            setInfo.dblChCoefAry[i - 1] = 1d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = 1d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                           if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108PulseCountUnitAry[0];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108PulseCountUnitAry[0], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = 1d;
                                setInfo.dblChOffsetMDFAry[i - 1] = 32000d;
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = 32000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // Pulse Integ
                        case 9:
                            // Channel 2's integration range index is Parameter24, with polarity
                            // from Parameter34 and restart from Parameter36.
                            strChAllInfo += " [RANGE=" + dblRA30_108PulseIntegRangeAry[int.Parse(tagInfoParameter24)].ToString() + strRA30_108PulseIntegUnitAry[int.Parse(tagInfoParameter24)] + "]";
                            strChAllInfo += " [RESP=" + tagInfoParameter8 + "ms]";
                            strChAllInfo += " [PulsePolarity=" + estrRA30_108PulseIntegPolarityInfo[int.Parse(tagInfoParameter34)] + "]";
                            // Parameter36 indexes the same restart table as channel 1's
                            // Parameter35.
                            strChAllInfo += " [PulseCountRestart=" + estrRA30_108PulseCountRestartPolarityInfo[int.Parse(tagInfoParameter36)] + "]";
                            setInfo.dblChCoefAry[i - 1] = dblRA30_108PulseIntegRangeAry[int.Parse(tagInfoParameter24)] / 50000d;
                            setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108PulseIntegRangePhysicalAry[int.Parse(tagInfoParameter24)] / 50000d;
                            setInfo.dblCalcParameter1Ary[i - 1] = 32000d;
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.strChUnitAry[i - 1] = strRA30_108PulseIntegUnitAry[int.Parse(tagInfoParameter24)];
                            }
                            else
                            {
                                setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108PulseIntegUnitAry[int.Parse(tagInfoParameter24)], enumModuleNameID.RA30_108);
                            }
                            if (tagConversionType.Equals("0"))
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PulseIntegRangeAry[int.Parse(tagInfoParameter24)] / 50000d;
                                setInfo.dblChOffsetMDFAry[i - 1] = 0.64 * dblRA30_108PulseIntegRangeAry[int.Parse(tagInfoParameter24)];
                            }
                            else
                            {
                                setInfo.dblChGainMDFAry[i - 1] = dblRA30_108PulseIntegRangePhysicalAry[int.Parse(tagInfoParameter24)] / 50000d * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                                setInfo.dblChOffsetMDFAry[i - 1] = 0.64 * dblRA30_108PulseIntegRangePhysicalAry[int.Parse(tagInfoParameter24)] * double.Parse(tagConversionGain, CultureInfo.InvariantCulture) + double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                            }
                            break;
                        // As for channel 1, an unhandled mode leaves all of channel 2's scaling
                        // entries unchanged.
                        default:
                            break;
                    }
                }

                // Voltage Setting
                else if (i == 3)
                {
                    // Channel 3 does not branch on its mode. Parameter51 only picks the printed
                    // label, and the voltage fields follow whatever its value is.
                    strChAllInfo += " [MeasMode=" + estrRA30_108MeasModeInfo[int.Parse(tagInfoParameter51)] + "]";
                    // Parameter1 selects both the range number and its unit from parallel voltage
                    // tables. Parameter3 and Parameter5 select the coupling and filter labels.
                    strChAllInfo += " [RANGE=" + dblRA30_108VoltRangeAry[int.Parse(tagInfoParameter1)].ToString() + strRA30_108VoltUnitAry[int.Parse(tagInfoParameter1)] + "]";
                    strChAllInfo += " [COUPLING=" + estrRA30_108InputCouplingInfo[int.Parse(tagInfoParameter3)] + "]";
                    strChAllInfo += " [L.P.F.=" + estrRA30_108LowPassFilterInfo[int.Parse(tagInfoParameter5)] + "]";
                    // The threshold is stored as a percentage of the range. For example,
                    // Parameter45 = "25" with a range entry of 10 gives 0.25 × 10 = 2.5, printed
                    // as "2.5" plus the range unit. This double.Parse call passes no culture.
                    strChAllInfo += " [THRESHOLD=" + ((double.Parse(tagInfoParameter45) / 100d) * dblRA30_108VoltRangeAry[int.Parse(tagInfoParameter1)]).ToString() + strRA30_108VoltUnitAry[int.Parse(tagInfoParameter1)] + "]";
                    // Hysteresis is printed as the stored text with a percent sign; it is not
                    // parsed or scaled.
                    strChAllInfo += " [HYSTERESIS=" + tagInfoParameter47 + "%]";
                    // Voltage channels divide by 32000, half the pulse modes' 64000. For example,
                    // a range entry of 10 gives 10 / 32000 = 0.0003125. The physical coefficient
                    // uses the physical voltage table.
                    setInfo.dblChCoefAry[i - 1] = dblRA30_108VoltRangeAry[int.Parse(tagInfoParameter1)] / 32000d;
                    setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108VoltRangePhysicalAry[int.Parse(tagInfoParameter1)] / 32000d;
                    // Voltage channels do not set dblCalcParameter1Ary or dblCalcParameter2Ary, so
                    // those entries keep their earlier values.
                    if (tagConversionType.Equals("0"))
                    {
                        setInfo.strChUnitAry[i - 1] = strRA30_108VoltUnitAry[int.Parse(tagInfoParameter1)];
                    }
                    else
                    {
                        setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108VoltUnitAry[int.Parse(tagInfoParameter1)], enumModuleNameID.RA30_108);
                    }
                    if (tagConversionType.Equals("0"))
                    {
                        // Without a conversion, the MDF gain equals the coefficient and the offset
                        // is 0, so it does not follow the pulse modes' gain × 32000 relation.
                        setInfo.dblChGainMDFAry[i - 1] = dblRA30_108VoltRangeAry[int.Parse(tagInfoParameter1)] / 32000d;
                        setInfo.dblChOffsetMDFAry[i - 1] = 0d;
                    }
                    else
                    {
                        // With a conversion, the MDF gain is the physical range / 32000 × user
                        // gain. The offset is the user's offset unchanged, with no range term.
                        setInfo.dblChGainMDFAry[i - 1] = (dblRA30_108VoltRangePhysicalAry[int.Parse(tagInfoParameter1)] / 32000d) * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                        setInfo.dblChOffsetMDFAry[i - 1] = double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                    }


                }
                // Voltage Setting
                else if (i == 4)
                {
                    // Channel 4 repeats channel 3 with the even parameters: 52 for mode, 2 for
                    // range, 4 for coupling, 6 for filter, 46 for threshold and 48 for hysteresis.
                    strChAllInfo += " [MeasMode=" + estrRA30_108MeasModeInfo[int.Parse(tagInfoParameter52)] + "]";
                    strChAllInfo += " [RANGE=" + dblRA30_108VoltRangeAry[int.Parse(tagInfoParameter2)].ToString() + strRA30_108VoltUnitAry[int.Parse(tagInfoParameter2)] + "]";
                    strChAllInfo += " [COUPLING=" + estrRA30_108InputCouplingInfo[int.Parse(tagInfoParameter4)] + "]";
                    strChAllInfo += " [L.P.F.=" + estrRA30_108LowPassFilterInfo[int.Parse(tagInfoParameter6)] + "]";
                    // Same percentage rule as channel 3. For example, Parameter46 = "50" with a
                    // range entry of 5 prints 2.5 plus the unit.
                    strChAllInfo += " [THRESHOLD=" + ((double.Parse(tagInfoParameter46) / 100d) * dblRA30_108VoltRangeAry[int.Parse(tagInfoParameter2)]).ToString() + strRA30_108VoltUnitAry[int.Parse(tagInfoParameter2)] + "]";
                    strChAllInfo += " [HYSTERESIS=" + tagInfoParameter48 + "%]";
                    // Channel 4 uses the same 32000 divisor and the same voltage tables as channel
                    // 3, indexed by Parameter2.
                    setInfo.dblChCoefAry[i - 1] = dblRA30_108VoltRangeAry[int.Parse(tagInfoParameter2)] / 32000d;
                    setInfo.dblChCoefPhysicalAry[i - 1] = dblRA30_108VoltRangePhysicalAry[int.Parse(tagInfoParameter2)] / 32000d;
                    if (tagConversionType.Equals("0"))
                    {
                        setInfo.strChUnitAry[i - 1] = strRA30_108VoltUnitAry[int.Parse(tagInfoParameter2)];
                    }
                    else
                    {
                        setInfo.strChUnitAry[i - 1] = SetRangePrefixReplace(strRA30_108VoltUnitAry[int.Parse(tagInfoParameter2)], enumModuleNameID.RA30_108);
                    }
                    if (tagConversionType.Equals("0"))
                    {
                        setInfo.dblChGainMDFAry[i - 1] = dblRA30_108VoltRangeAry[int.Parse(tagInfoParameter2)] / 32000d;
                        setInfo.dblChOffsetMDFAry[i - 1] = 0d;
                    }
                    else
                    {
                        // The conversion step matches channel 3: scaled physical range times the
                        // user gain, with the user's offset unchanged.
                        setInfo.dblChGainMDFAry[i - 1] = (dblRA30_108VoltRangePhysicalAry[int.Parse(tagInfoParameter2)] / 32000d) * double.Parse(tagConversionGain, CultureInfo.InvariantCulture);
                        setInfo.dblChOffsetMDFAry[i - 1] = double.Parse(tagConversionOffset, CultureInfo.InvariantCulture);
                    }
                }

                // Each pass adds exactly one row, whether or not a mode branch ran, so the row
                // count always matches the channel count.
                ret.Add(strChAllInfo);
            }

            // The rows are returned only after all channels succeed. Any parse or index exception
            // leaves setInfo holding entries for the channels already processed, with no rows
            // returned.
            return ret.ToArray();
        }
        // 2016.08.29 Ver1.3.2.0 RA30-108 end
    }
}
