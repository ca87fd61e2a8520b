/*
 * Builds the "[CH Info]" header block. For each slot it reads the module ID and active-channel
 * value from the module parameter INI file in the data folder, then hands off to a per-module
 * builder for that slot's rows. It stores each slot's module type in setInfoAry, which
 * SetAdConvertData later reads to decide how many bytes each channel consumes. The per-module
 * builders update intActiveChVal and the slot's SettingInfo by reference. Finally every row is
 * rewritten for the selected list separator and decimal symbol, with "L.P.F." and "A.A.F."
 * shielded from the decimal step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;


namespace RA3100FileConverterWPF
{
    internal partial class CsvConverter
    {
        /// <summary>
        /// 取得Title列表
        /// </summary>
        private static string[] GetChInfoHeader(string strDataFolderPath, string strDataFolderKey, ref int intActiveChVal, ref SettingInfo[] setInfoAry)
        {
            // Collects header rows in output order: the title row first, then each slot's rows.
            List<string> items = new List<string>();

            int intModuleID = 0;
            int intActiveCh = 0;
            // Records the INI file name in the shared static strUseFile.
            strUseFile = DEF_REC_MODULE_PARAM_INFO_FILE_NAME;

            // The block title is always the first row, even when no slot holds a module.
            items.Add("[CH Info]");

            // Slots are numbered from 1 in the INI section names ("Slot1", "Slot2", …), while
            // setInfoAry is indexed by i-1, so it must hold at least DEF_SLOT_MAX_VALUE entries.
            for (int i = 1; i <= DEF_SLOT_MAX_VALUE; i++)
            {
                // Both values are reset for each slot; int.TryParse also yields 0 when the INI
                // value is missing or not a number.
                intModuleID = 0;
                intActiveCh = 0;

                // The INI file is read as UTF-8 without a byte-order mark.
                int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ID,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intModuleID);

                // The ID is stored before the switch, so a slot handled by the default branch
                // still keeps its raw ID.
                setInfoAry[i - 1].intChModuleType = intModuleID;
                switch (intModuleID)
                {
                    case (int)enumModuleNameID.RA30_101:
                        // The active-channel value is read only for recognised modules and passed
                        // to the builder unchanged.
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        // The display name comes from the enum name with "_" turned into "-", for
                        // example RA30_101 becomes "RA30-101". The builder receives the 1-based
                        // slot number.
                        items.AddRange(GetChInfoHeaderRA30_101(strDataFolderPath, i, enumModuleNameID.RA30_101.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    case (int)enumModuleNameID.RA30_102:
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        items.AddRange(GetChInfoHeaderRA30_102(strDataFolderPath, i, enumModuleNameID.RA30_102.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    case (int)enumModuleNameID.RA30_103:
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        items.AddRange(GetChInfoHeaderRA30_103(strDataFolderPath, i, enumModuleNameID.RA30_103.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    case (int)enumModuleNameID.RA30_104:
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        items.AddRange(GetChInfoHeaderRA30_104(strDataFolderPath, i, enumModuleNameID.RA30_104.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    case (int)enumModuleNameID.RA30_105:
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        items.AddRange(GetChInfoHeaderRA30_105(strDataFolderPath, i, enumModuleNameID.RA30_105.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    case (int)enumModuleNameID.RA30_106:
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        items.AddRange(GetChInfoHeaderRA30_106(strDataFolderPath, i, enumModuleNameID.RA30_106.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    case (int)enumModuleNameID.RA30_107:
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        items.AddRange(GetChInfoHeaderRA30_107(strDataFolderPath, i, enumModuleNameID.RA30_107.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    case (int)enumModuleNameID.RA30_108:
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        items.AddRange(GetChInfoHeaderRA30_108(strDataFolderPath, i, enumModuleNameID.RA30_108.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    case (int)enumModuleNameID.RA30_109:
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        items.AddRange(GetChInfoHeaderRA30_109(strDataFolderPath, i, enumModuleNameID.RA30_109.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    // RA30_112 has a header builder here, whereas in SetAdConvertData it falls to
                    // the default branch and emits no values.
                    case (int)enumModuleNameID.RA30_112:
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        items.AddRange(GetChInfoHeaderRA30_112(strDataFolderPath, i, enumModuleNameID.RA30_112.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    case (int)enumModuleNameID.RA30_113:
                        int.TryParse(Utility.GetIniValueString(Path.Combine(strDataFolderPath, DEF_REC_MODULE_PARAM_INFO_FILE_NAME),
                                                            "Slot" + i.ToString(),
                                                            DEF_REC_MODULE_PARAM_INFO_KEY_ACTIVECH,
                                                            new System.Text.UTF8Encoding(false)),
                                                            out intActiveCh);

                        items.AddRange(GetChInfoHeaderRA30_113(strDataFolderPath, i, enumModuleNameID.RA30_113.ToString().Replace("_", "-"), intActiveCh, ref intActiveChVal, ref setInfoAry[i - 1]));
                        break;

                    default:
                        // An unrecognised ID still produces four rows, named from
                        // DEF_CHANNEL_ITEM_NAME with the slot number and channels 1 to 4, each
                        // followed by four empty fields.
                        items.Add(string.Format(DEF_CHANNEL_ITEM_NAME, i.ToString(), "1") + ",,,,");
                        items.Add(string.Format(DEF_CHANNEL_ITEM_NAME, i.ToString(), "2") + ",,,,");
                        items.Add(string.Format(DEF_CHANNEL_ITEM_NAME, i.ToString(), "3") + ",,,,");
                        items.Add(string.Format(DEF_CHANNEL_ITEM_NAME, i.ToString(), "4") + ",,,,");
                        break;
                }
            }
            // The list separator is swapped first, so characters introduced by the later
            // decimal-symbol step are not touched by it. "L.P.F." and "A.A.F." are swapped out for
            // placeholders before the decimal-symbol replacement and restored afterwards, which
            // keeps their dots intact.
            return items.ToArray()
                        .Select(s => s.Replace(estrListSeparator[0], estrListSeparator[gintListSeparator]))
                        .Select(s => s.Replace("L.P.F.", "######"))
                        .Select(s => s.Replace("A.A.F.", "$$$$$$"))
                        .Select(s => s.Replace(estrDecimalSymbol[0], estrDecimalSymbol[gintDecimalSymbol]))
                        .Select(s => s.Replace("######", "L.P.F."))
                        .Select(s => s.Replace("$$$$$$", "A.A.F."))
                        .ToArray();
        }
    }
}
