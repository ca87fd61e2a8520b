/*
 * Loads per-module scaling tables from definition files into static fields, reads a memory trigger
 * point for a numbered block, and maps a sampling-cycle ID to a cycle length, unit, display text
 * and per-second ratio. GetFullScaleInfo walks every enumModuleNameID value and builds a file path
 * from the definition folder and the module name. For each file that exists, it fills that
 * module's static arrays through SetFullScaleRead and SetOthersRead, and all reads go through
 * Utility.GetIniValueString with UTF-8 without a byte order mark. The filled arrays and full-scale
 * values are shared state of the partial class, so code that relies on them needs GetFullScaleInfo
 * to have run first. GetMemoryTriggerPoint and GetSamplingCycleVal stand apart from that state;
 * case 63 of GetSamplingCycleVal reads gdblExtSamplingDelta and gstrExtSamplingUnit, which must
 * already hold their values.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;

namespace RA3100FileConverterWPF
{
    partial class CsvConverter
    {
        /// <summary>
        /// Reads the scale file of each module found in strDefPath and stores its full-scale
        /// values, range tables and text tables in the module's static fields. A module whose file
        /// is absent is skipped, and its fields keep whatever they held before. An enum value with
        /// no case below is ignored even if its file exists. A parse failure inside the helpers
        /// propagates out of this method and stops the loop, so modules later in the enumeration
        /// are not loaded.
        /// </summary>
        public static void GetFullScaleInfo(string strDefPath)
        {
            // Enum.GetValues returns the values ordered by their underlying numbers, so modules
            // load in that order; the order only matters when an exception cuts the loop short.
            foreach (enumModuleNameID eModuleNameId in Enum.GetValues(typeof(enumModuleNameID)))
            {
                // The file looked for is the enum member's name as text followed by the
                // DEF_REC_DATA_SCALE_FILE_NAME suffix, so renaming a member changes which file is
                // read. The same path is rebuilt in every call below.
                if (File.Exists(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME)))
                {
                    switch (eModuleNameId)
                    {
                        // Each section holds its own full-scale value and range table, so the AD
                        // and physical reads fill separate fields even though they share the file.
                        case enumModuleNameID.RA30_101:
                            //Input-AD
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_101RangeKey, ref CsvConverter.dblRA30_101FullScale, ref CsvConverter.dblRA30_101RangeAry);
                            //Input-Physical
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_101RangePhysicalKey, ref CsvConverter.dblRA30_101FullScalePhysical, ref CsvConverter.dblRA30_101RangePhysicalAry);
                            break;
                        // Only the AD section is read here, so no physical range table or unit
                        // table is filled for this module.
                        case enumModuleNameID.RA30_102:
                            //Input-AD
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_102RangeKey, ref CsvConverter.dblRA30_102FullScale, ref CsvConverter.dblRA30_102RangeAry);
                            break;
                        case enumModuleNameID.RA30_103:
                            //Input-AD
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_103RangeKey, ref CsvConverter.dblRA30_103FullScale, ref CsvConverter.dblRA30_103RangeAry);
                            //Input-Physical
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_103RangePhysicalKey, ref CsvConverter.dblRA30_103FullScalePhysical, ref CsvConverter.dblRA30_103RangePhysicalAry);
                            break;
                        // Besides both range tables, this module also gets a string table. Its
                        // entries are read from the AD section and index-aligned with
                        // estrRA30_104UnitRangeKey.
                        case enumModuleNameID.RA30_104:
                            //Input-AD
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_104RangeKey, ref CsvConverter.dblRA30_104FullScale, ref CsvConverter.dblRA30_104RangeAry);
                            //Input-Physical
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_104RangePhysicalKey, ref CsvConverter.dblRA30_104FullScalePhysical, ref CsvConverter.dblRA30_104RangePhysicalAry);
                            //ConvertUnit
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_104UnitRangeKey, ref CsvConverter.strRA30_104UnitAry);
                            break;
                        // The Tc and Rtd key arrays each fill their own full-scale and range
                        // fields. Both full-scale reads use the same file, section and full-scale
                        // key, so the two full-scale fields end up holding the same number.
                        case enumModuleNameID.RA30_106:
                            //Input-AD
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_106TcRangeKey, ref CsvConverter.dblRA30_106TcFullScale, ref CsvConverter.dblRA30_106TcRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_106RtdRangeKey, ref CsvConverter.dblRA30_106RtdFullScale, ref CsvConverter.dblRA30_106RtdRangeAry);
                            break;
                        // Both calls in each section pass the same full-scale field, so the second
                        // call overwrites the first. Because file, section and key are identical,
                        // the stored value is the same either way.
                        case enumModuleNameID.RA30_107:
                            //Input-AD
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_107DcRangeKey, ref CsvConverter.dblRA30_107FullScale, ref CsvConverter.dblRA30_107DcRangeAry);
                            // This call re-reads dblRA30_107FullScale from the same key as the
                            // previous call, then fills the separate Rms range table.
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_107RmsRangeKey, ref CsvConverter.dblRA30_107FullScale, ref CsvConverter.dblRA30_107RmsRangeAry);
                            //Input-Physical
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_107DcRangePhysicalKey, ref CsvConverter.dblRA30_107FullScalePhysical, ref CsvConverter.dblRA30_107DcRangePhysicalAry);
                            // As in the AD section, the Dc and Rms physical reads share
                            // dblRA30_107FullScalePhysical, and the second read writes the same
                            // value again.
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_107RmsRangePhysicalKey, ref CsvConverter.dblRA30_107FullScalePhysical, ref CsvConverter.dblRA30_107RmsRangePhysicalAry);
                            //ConvertUnit
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_107UnitRangeKey, ref CsvConverter.strRA30_107UnitAry);
                            break;
                        // This module uses the overload that has no full-scale parameter, so only
                        // range tables are filled. There is one table per measurement kind, ten
                        // kinds in each section, and each table is index-aligned with its own key
                        // array.
                        case enumModuleNameID.RA30_108:
                            //Input-AD
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108VoltRangeKey, ref CsvConverter.dblRA30_108VoltRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PeriodRangeKey, ref CsvConverter.dblRA30_108PeriodRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108FreqRangeKey, ref CsvConverter.dblRA30_108FreqRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108RpmRangeKey, ref CsvConverter.dblRA30_108RpmRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PulseWidthRangeKey, ref CsvConverter.dblRA30_108PulseWidthRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108DutyRangeKey, ref CsvConverter.dblRA30_108DutyRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PowerFreqRangeKey, ref CsvConverter.dblRA30_108PowerFreqRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108FreqDeviationRangeKey, ref CsvConverter.dblRA30_108FreqDeviationRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PulseIntegRangeKey, ref CsvConverter.dblRA30_108PulseIntegRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PulseCountRangeKey, ref CsvConverter.dblRA30_108PulseCountRangeAry);

                            //Input-Physical
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_108VoltRangePhysicalKey, ref CsvConverter.dblRA30_108VoltRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_108PeriodRangePhysicalKey, ref CsvConverter.dblRA30_108PeriodRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_108FreqRangePhysicalKey, ref CsvConverter.dblRA30_108FreqRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_108RpmRangePhysicalKey, ref CsvConverter.dblRA30_108RpmRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_108PulseWidthRangePhysicalKey, ref CsvConverter.dblRA30_108PulseWidthRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_108DutyRangePhysicalKey, ref CsvConverter.dblRA30_108DutyRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_108PowerFreqRangePhysicalKey, ref CsvConverter.dblRA30_108PowerFreqRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_108FreqDeviationRangePhysicalKey, ref CsvConverter.dblRA30_108FreqDeviationRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_108PulseIntegRangePhysicalKey, ref CsvConverter.dblRA30_108PulseIntegRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_108PulseCountRangePhysicalKey, ref CsvConverter.dblRA30_108PulseCountRangePhysicalAry);
                            //ConvertUnit
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108VoltUnitKey, ref CsvConverter.strRA30_108VoltUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PeriodUnitKey, ref CsvConverter.strRA30_108PeriodUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108FreqUnitKey, ref CsvConverter.strRA30_108FreqUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108RpmUnitKey, ref CsvConverter.strRA30_108RpmUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PulseWidthUnitKey, ref CsvConverter.strRA30_108PulseWidthUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108DutyUnitKey, ref CsvConverter.strRA30_108DutyUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PowerFreqUnitKey, ref CsvConverter.strRA30_108PowerFreqUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108FreqDeviationUnitKey, ref CsvConverter.strRA30_108FreqDeviationUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PulseIntegUnitKey, ref CsvConverter.strRA30_108PulseIntegUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PulseCountUnitKey, ref CsvConverter.strRA30_108PulseCountUnitAry);

                            // These three string tables hold further per-index text, read the same
                            // way from the AD section; they are filled only when this module's
                            // file exists.
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108PowerFreqDeviationKey, ref CsvConverter.strRA30_108PowerFreqDeviationAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108DutyLabelKey, ref CsvConverter.strRA30_108DutyLabelAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_108FreqDeviationLabelKey, ref CsvConverter.strRA30_108FreqDeviationLabelAry);
                            break;
                        // The acceleration, velocity and displacement reads share
                        // dblRA30_109FullScale, and later reads overwrite it with the value of the
                        // same key. The same applies to dblRA30_109FullScalePhysical.
                        case enumModuleNameID.RA30_109:
                            //Input-AD
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_109AcclRangeKey, ref CsvConverter.dblRA30_109FullScale, ref CsvConverter.dblRA30_109AcclRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_109VeloRangeKey, ref CsvConverter.dblRA30_109FullScale, ref CsvConverter.dblRA30_109VeloRangeAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_109DispRangeKey, ref CsvConverter.dblRA30_109FullScale, ref CsvConverter.dblRA30_109DispRangeAry);
                            //Input-Physical
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_109AcclRangePhysicalKey, ref CsvConverter.dblRA30_109FullScalePhysical, ref CsvConverter.dblRA30_109AcclRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_109VeloRangePhysicalKey, ref CsvConverter.dblRA30_109FullScalePhysical, ref CsvConverter.dblRA30_109VeloRangePhysicalAry);
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE_PHYSICAL, CsvConverter.estrRA30_109DispRangePhysicalKey, ref CsvConverter.dblRA30_109FullScalePhysical, ref CsvConverter.dblRA30_109DispRangePhysicalAry);

                            // The three unit tables come from the AD section and are index-aligned
                            // with their key arrays.
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_109AcclUnitRangeKey, ref CsvConverter.strRA30_109AcclUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_109VeloUnitRangeKey, ref CsvConverter.strRA30_109VeloUnitAry);
                            CsvConverter.SetOthersRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_109DispUnitRangeKey, ref CsvConverter.strRA30_109DispUnitAry);
                            break;
                        // Only the AD section is read for this module, as with RA30_102.
                        case enumModuleNameID.RA30_113:
                            //Input-AD
                            CsvConverter.SetFullScaleRead(Path.Combine(strDefPath, eModuleNameId.ToString() + CsvConverter.DEF_REC_DATA_SCALE_FILE_NAME), CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_FULLSCALE, CsvConverter.estrRA30_113RangeKey, ref CsvConverter.dblRA30_113FullScale, ref CsvConverter.dblRA30_113RangeAry);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces dblRangeAry with a new array the length of strKeyAry, reads the section's
        /// full-scale value from the AD key, then parses one range value per non-empty key. Slots
        /// whose key is empty are skipped and stay 0, so result indexes match key indexes. For
        /// example, keys {"A", "", "C"} give {value of A, 0, value of C}. An empty key array yields
        /// an empty array, but the full-scale value is still read.
        /// </summary>
        private static void SetFullScaleRead(string strFilePath, string strSecsion, string[] strKeyAry, ref double dblFullScale, ref double[] dblRangeAry)
        {
            // The caller's field is a ref, so it is replaced here before any read. If a later
            // parse throws, the field holds a partly filled array rather than its previous
            // contents.
            dblRangeAry = new double[strKeyAry.Length];

            // The invariant culture means the file must use a period as the decimal separator
            // whatever the system locale is. Text that is not a number makes double.Parse throw,
            // and nothing in this method catches it.
            dblFullScale = double.Parse(Utility.GetIniValueString(strFilePath, strSecsion, CsvConverter.DEF_REC_DATA_SCALE_FILE_SECSION_KEY_AD, new System.Text.UTF8Encoding(false)), CultureInfo.InvariantCulture);

            for (int i = 0; i < strKeyAry.Length; i++)
            {
                // Equals is called on the entry itself, so a null entry throws
                // NullReferenceException. Unused slots in key arrays must be empty strings, not
                // null.
                if (!strKeyAry[i].Equals(string.Empty))
                {
                    // Each key is looked up separately, so the file is accessed once per key.
                    dblRangeAry[i] = double.Parse(Utility.GetIniValueString(strFilePath, strSecsion, strKeyAry[i], new System.Text.UTF8Encoding(false)), CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Works the same way as the overload above but reads no full-scale value. This version
        /// serves the range tables whose module has no full-scale field. Empty keys leave 0 in
        /// their slot, and the array is replaced before the first read.
        /// </summary>
        private static void SetFullScaleRead(string strFilePath, string strSecsion, string[] strKeyAry, ref double[] dblRangeAry)
        {
            dblRangeAry = new double[strKeyAry.Length];

            for (int i = 0; i < strKeyAry.Length; i++)
            {
                if (!strKeyAry[i].Equals(string.Empty))
                {
                    // Same invariant-culture parse as above; a non-numeric value throws and leaves
                    // the remaining slots at 0.
                    dblRangeAry[i] = double.Parse(Utility.GetIniValueString(strFilePath, strSecsion, strKeyAry[i], new System.Text.UTF8Encoding(false)), CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Fills a string table index-aligned with strKeyAry, storing the values exactly as the INI
        /// lookup returns them, with no parsing. Slots with an empty key are left null because a
        /// new string array starts out all null. Code reading these tables must allow for null at
        /// those indexes.
        /// </summary>
        private static void SetOthersRead(string strFilePath, string strSecsion, string[] strKeyAry, ref string[] strOthersAry)
        {
            // The array is replaced before reading, so any earlier table for this module is
            // discarded even if a later lookup fails.
            strOthersAry = new string[strKeyAry.Length];

            for (int i = 0; i < strKeyAry.Length; i++)
            {
                if (!strKeyAry[i].Equals(string.Empty))
                {
                    strOthersAry[i] = Utility.GetIniValueString(strFilePath, strSecsion, strKeyAry[i], new System.Text.UTF8Encoding(false));
                }
            }
        }

        /// <summary>
        /// Returns the trigger point stored for one block in the info file under the memory
        /// subfolder, or 0 when that file does not exist. intBlockNo counts from 1 while section
        /// names count from 0. Block 1 reads the section named
        /// DEF_REC_DATA_INFO_MEMORY_SECSION_BLOCK followed by "0", and block 3 the one followed by
        /// "2".
        /// </summary>
        public static long GetMemoryTriggerPoint(string strFolderPath, int intBlockNo)
        {
            // 0 is the result when the info file is missing, so a caller cannot tell a missing
            // file from a stored trigger point of 0.
            long lngTriggerPoint = 0;
            if (File.Exists(Path.Combine(strFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY, DEF_REC_DATA_INFO_FILE_NAME)))
            {
                // long.Parse is given no culture here, so it follows the current culture. A value
                // that is not an integer, or that is out of range for long, makes it throw.
                lngTriggerPoint = long.Parse(Utility.GetIniValueString(Path.Combine(strFolderPath, DEF_REC_DATA_FOLDER_NAME_MEMORY, DEF_REC_DATA_INFO_FILE_NAME), DEF_REC_DATA_INFO_MEMORY_SECSION_BLOCK + (intBlockNo - 1).ToString(), DEF_REC_DATA_INFO_MEMORY_KEY_TRIGGERPOINT, new System.Text.UTF8Encoding(false)));
            }
            return lngTriggerPoint;
        }

        /// <summary>
        /// Translates a sampling ID into the cycle length, its unit, a display string and the
        /// number of those units per second. Seconds per sample are dblSamplingCycle /
        /// dblSamplingSecRatio; for example, ID 5 gives 200 ms with ratio 1000, which is 0.2 s. It
        /// returns true for a known ID. For any other ID it returns false at once and leaves all
        /// four ref arguments as they were, so callers should check the result first.
        /// intExtSamplingType is used only for ID 63.
        /// </summary>
        public static bool GetSamplingCycleVal(int intId, int intExtSamplingType, ref double dblSamplingCycle, ref string strSamplingUnit, ref string strSamplingText, ref double dblSamplingSecRatio)
        {
            // Stays false only on the default path; every listed case reaches the assignment after
            // the switch.
            bool blSuccess = false;

            switch (intId)
            {
                // IDs 0–3 are in seconds with ratio 1, 4–12 in ms with ratio 1000, 13–21 in us
                // with ratio 1,000,000 and 22–25 in ns with ratio 1,000,000,000. Inside each unit
                // the cycle shrinks as the ID grows, so a larger ID means faster sampling up to ID
                // 25.
                case 0:
                    dblSamplingCycle = 6;
                    strSamplingUnit = "s";
                    // "#,##0" rounds to a whole number and would insert the current culture's
                    // group separator; every cycle here is below 1000, so only the rounding
                    // applies. ID 0 becomes "6s".
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1;
                    break;
                case 1:
                    dblSamplingCycle = 3;
                    strSamplingUnit = "s";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1;
                    break;
                // This is the only entry with a fractional cycle, which is why it gets its own
                // format below.
                case 2:
                    dblSamplingCycle = 1.2;
                    strSamplingUnit = "s";
                    // 1.2 needs the one-decimal pattern, because "#,##0" would round it to "1" and
                    // make the text read like ID 3. The decimal separator comes from the current
                    // culture, so the text can differ by locale.
                    strSamplingText = dblSamplingCycle.ToString("#,##0.0") + strSamplingUnit;
                    dblSamplingSecRatio = 1;
                    break;
                case 3:
                    dblSamplingCycle = 1;
                    strSamplingUnit = "s";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1;
                    break;
                // From here on, the ratio converts milliseconds to seconds: 500 / 1000 gives 0.5 s
                // per sample.
                case 4:
                    dblSamplingCycle = 500;
                    strSamplingUnit = "ms";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000;
                    break;
                case 5:
                    dblSamplingCycle = 200;
                    strSamplingUnit = "ms";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000;
                    break;
                case 6:
                    dblSamplingCycle = 100;
                    strSamplingUnit = "ms";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000;
                    break;
                case 7:
                    dblSamplingCycle = 50;
                    strSamplingUnit = "ms";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000;
                    break;
                case 8:
                    dblSamplingCycle = 20;
                    strSamplingUnit = "ms";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000;
                    break;
                case 9:
                    dblSamplingCycle = 10;
                    strSamplingUnit = "ms";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000;
                    break;
                case 10:
                    dblSamplingCycle = 5;
                    strSamplingUnit = "ms";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000;
                    break;
                case 11:
                    dblSamplingCycle = 2;
                    strSamplingUnit = "ms";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000;
                    break;
                case 12:
                    dblSamplingCycle = 1;
                    strSamplingUnit = "ms";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000;
                    break;
                // The unit is written with a plain "u", and the ratio of 1,000,000 converts it to
                // seconds: 500 / 1,000,000 gives 0.0005 s.
                case 13:
                    dblSamplingCycle = 500;
                    strSamplingUnit = "us";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000;
                    break;
                case 14:
                    dblSamplingCycle = 200;
                    strSamplingUnit = "us";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000;
                    break;
                case 15:
                    dblSamplingCycle = 100;
                    strSamplingUnit = "us";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000;
                    break;
                case 16:
                    dblSamplingCycle = 50;
                    strSamplingUnit = "us";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000;
                    break;
                case 17:
                    dblSamplingCycle = 20;
                    strSamplingUnit = "us";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000;
                    break;
                case 18:
                    dblSamplingCycle = 10;
                    strSamplingUnit = "us";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000;
                    break;
                case 19:
                    dblSamplingCycle = 5;
                    strSamplingUnit = "us";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000;
                    break;
                case 20:
                    dblSamplingCycle = 2;
                    strSamplingUnit = "us";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000;
                    break;
                case 21:
                    dblSamplingCycle = 1;
                    strSamplingUnit = "us";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000;
                    break;
                // For the nanosecond IDs, 50 / 1,000,000,000 gives 0.00000005 s, the shortest
                // cycle in this table. Any ratio arithmetic by callers stays within double
                // precision.
                case 22:
                    dblSamplingCycle = 500;
                    strSamplingUnit = "ns";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000000;
                    break;
                case 23:
                    dblSamplingCycle = 200;
                    strSamplingUnit = "ns";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000000;
                    break;
                case 24:
                    dblSamplingCycle = 100;
                    strSamplingUnit = "ns";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000000;
                    break;
                case 25:
                    dblSamplingCycle = 50;
                    strSamplingUnit = "ns";
                    strSamplingText = dblSamplingCycle.ToString("#,##0") + strSamplingUnit;
                    dblSamplingSecRatio = 1000000000;
                    break;
                // The cycle and ratio are both 1 and the unit is empty, so only the resource text
                // distinguishes this ID from the others. IDs 26–47 and 49–62 are not listed and
                // fall to the default branch.
                case 48:
                    dblSamplingCycle = 1;
                    strSamplingUnit = "";
                    strSamplingText = RA3100FileConverterWPF.Properties.Resources.TextMsgUserFrequency;
                    dblSamplingSecRatio = 1;
                    break;
                // External sampling: the cycle comes from intExtSamplingType and the globals
                // rather than from this table.
                case 63:
                    // The parameter is an int, so the enum member is cast for the comparison.
                    // Without external sampling, the values match ID 48's: cycle 1 and an empty
                    // unit.
                    if (intExtSamplingType == (int)ExternalSampling.EnumExtSamplingNONE)
                    {
                        dblSamplingCycle = 1;
                        strSamplingUnit = "";
                    }
                    else
                    {
                        // The delta and unit are taken from globals set elsewhere. If they have
                        // not been assigned yet, this returns whatever they hold, while still
                        // returning true.
                        dblSamplingCycle = gdblExtSamplingDelta;
                        strSamplingUnit = gstrExtSamplingUnit;
                    }
                    // The display text is the same resource string in both branches, so it does
                    // not show the external delta or its unit.
                    strSamplingText = RA3100FileConverterWPF.Properties.Resources.TextMsgExtSampling;
                    // The ratio stays 1 even when an external unit is supplied, so the delta
                    // passes through unchanged in its own unit rather than being converted to
                    // seconds.
                    dblSamplingSecRatio = 1;
                    break;
                default:
                    // Unknown IDs leave before any ref argument is written, so the caller's
                    // previous values survive.
                    return blSuccess;
            }
            // Reached by every listed case after all four outputs have been set.
            blSuccess = true;

            return blSuccess;
        }
    }

}
