using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RA3100FileConverterWPF.Tests
{
    /// <summary>
    /// テスト用の記録フォルダ(選択フォルダ/record/テストフォルダ)を作成する
    /// </summary>
    internal sealed class TestRecording
    {
        public static readonly string DefFolderPath = Path.Combine(AppContext.BaseDirectory, "def");

        public readonly string FolderPath;
        private readonly Dictionary<string, Dictionary<string, Dictionary<string, string>>> dicIniFiles = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();

        /// <summary>
        /// 5つの設定ファイルを既定値で作成する(印字・保存・記憶はすべて無効、スロットは空)
        /// </summary>
        public TestRecording(string strPickedFolder, string strFolderName, string strName = "Test")
        {
            FolderPath = Path.Combine(strPickedFolder, CsvConverter.DEF_DATA_FOLDER_NAME, strFolderName);
            Directory.CreateDirectory(FolderPath);
            Set(CsvConverter.DEF_REC_INFO_FILE_NAME, "Record", "RecStartTime", "2024/01/02 03:04:05");
            Set(CsvConverter.DEF_REC_INFO_FILE_NAME, "ComputerName", "ComputerName", "RA3100-PC");
            Set(CsvConverter.DEF_REC_INFO_FILE_NAME, "SerialNumber", "SerialNumber", "SN0001");
            Set(CsvConverter.DEF_REC_INFO_FILE_NAME, "Version", "Major", "1");
            Set(CsvConverter.DEF_REC_INFO_FILE_NAME, "Version", "Minor", "2");
            Set(CsvConverter.DEF_REC_INFO_FILE_NAME, "Version", "Revision", "3");
            Set(CsvConverter.DEF_REC_GUI_INFO_FILE_NAME, "RecordName", "Name", strName);
            Set(CsvConverter.DEF_REC_GUI_INFO_FILE_NAME, "RecordName", "Auto", "False");
            Set(CsvConverter.DEF_REC_GUI_INFO_FILE_NAME, "RecordName", "No", "001");
            foreach (string strSection in new[] { "PrinterParameters", "StorageParameters", "MemoryParameters" })
            {
                Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, strSection, "RecordActive", "0");
                Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, strSection, "SamplingCycleSel", "12");
            }
            Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, "StorageParameters", "DataType", "0");
            Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, "MemoryParameters", "BlockNumber", "0");
            Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, "MemoryParameters", "BlockSamlpeSize", "0");
            Set(CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME, "Slot1", "ID", "0");
            Set(CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME, "Slot0", "Name0", string.Empty);
            Save();
        }

        /// <summary>
        /// INIファイルの値を設定する(Saveで書き込む)
        /// </summary>
        public TestRecording Set(string strFile, string strSection, string strKey, string strValue)
        {
            if (!dicIniFiles.ContainsKey(strFile)) dicIniFiles[strFile] = new Dictionary<string, Dictionary<string, string>>();
            if (!dicIniFiles[strFile].ContainsKey(strSection)) dicIniFiles[strFile][strSection] = new Dictionary<string, string>();
            dicIniFiles[strFile][strSection][strKey] = strValue;
            return this;
        }

        /// <summary>
        /// スロット(1～9)にモジュールを設定する。パラメータはParameter1から順に設定する
        /// </summary>
        public TestRecording SetModule(int intSlot, int intId, int intActiveCh, params int[] intParameterAry)
        {
            Set(CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME, "Slot" + intSlot, "ID", intId.ToString());
            Set(CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME, "Slot" + intSlot, "ActiveCh", intActiveCh.ToString());
            for (int i = 0; i < intParameterAry.Length; i++)
            {
                Set(CsvConverter.DEF_REC_MODULE_PARAM_INFO_FILE_NAME, "Slot" + intSlot, "Parameter" + (i + 1), intParameterAry[i].ToString());
            }
            return this;
        }

        /// <summary>
        /// 記録系統(Printer/Storage/Memory)を有効にする
        /// </summary>
        public TestRecording SetActive(string strKind, int intCycleSel)
        {
            Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, strKind + "Parameters", "RecordActive", "1");
            Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, strKind + "Parameters", "SamplingCycleSel", intCycleSel.ToString());
            return this;
        }

        public void Save()
        {
            foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, string>>> kvpFile in dicIniFiles)
            {
                StringBuilder sbText = new StringBuilder();
                foreach (KeyValuePair<string, Dictionary<string, string>> kvpSection in kvpFile.Value)
                {
                    sbText.AppendLine("[" + kvpSection.Key + "]");
                    foreach (KeyValuePair<string, string> kvpKey in kvpSection.Value)
                    {
                        sbText.AppendLine(kvpKey.Key + "=" + kvpKey.Value);
                    }
                }
                File.WriteAllText(Path.Combine(FolderPath, kvpFile.Key), sbText.ToString(), new UTF8Encoding(false));
            }
        }

        /// <summary>
        /// 印字・保存データ(Printer/Storage)を書き込む。1レコードはInt16のワード列
        /// </summary>
        public TestRecording WriteRecords(string strKind, short[][] shtRecordAry, int intRecordsPerFile = int.MaxValue)
        {
            string strDir = Path.Combine(FolderPath, strKind);
            Directory.CreateDirectory(strDir);
            int intFileNo = 0;
            for (int i = 0; i < shtRecordAry.Length; i += intRecordsPerFile)
            {
                intFileNo++;
                File.WriteAllBytes(Path.Combine(strDir, strKind.Substring(0, 1) + intFileNo + ".bin"), ToBytes(shtRecordAry.Skip(i).Take(intRecordsPerFile)));
            }
            File.WriteAllText(Path.Combine(strDir, CsvConverter.DEF_REC_DATA_INFO_FILE_NAME),
                "[" + strKind + "RecordHeader]\r\nOneSampleSize=" + (shtRecordAry[0].Length * 2) + "\r\nSampleCount=" + shtRecordAry.Length + "\r\n");
            return this;
        }

        /// <summary>
        /// 記憶データを1ブロック1ファイルで書き込む
        /// </summary>
        public TestRecording WriteMemoryBlocks(int intBlockSampleSizeIndex, long[] lngTriggerPointAry, long[] lngTotalAtTriggerAry, params short[][][] shtBlockAry)
        {
            string strDir = Path.Combine(FolderPath, CsvConverter.DEF_REC_DATA_FOLDER_NAME_MEMORY);
            Directory.CreateDirectory(strDir);
            StringBuilder sbText = new StringBuilder("[MemoryRecordHeader]\r\nRecordBlockNumber=" + shtBlockAry.Length + "\r\n");
            for (int i = 0; i < shtBlockAry.Length; i++)
            {
                File.WriteAllBytes(Path.Combine(strDir, "M" + (i + 1) + ".bin"), ToBytes(shtBlockAry[i]));
                sbText.Append("[Block" + i + "]\r\nOneSampleSize=" + (shtBlockAry[i][0].Length * 2) + "\r\nSamplingCount=" + shtBlockAry[i].Length
                    + "\r\nTriggerPoint=" + lngTriggerPointAry[i] + "\r\nTotalSampleCountAtTriggerPoint=" + lngTotalAtTriggerAry[i] + "\r\n");
            }
            File.WriteAllText(Path.Combine(strDir, CsvConverter.DEF_REC_DATA_INFO_FILE_NAME), sbText.ToString());
            Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, "MemoryParameters", "BlockNumber", shtBlockAry.Length.ToString());
            Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, "MemoryParameters", "BlockSamlpeSize", intBlockSampleSizeIndex.ToString());
            return this;
        }

        /// <summary>
        /// レコード列を作る(intWords語×intCount件、値はfncValue(サンプル番号, 語番号))
        /// </summary>
        public static short[][] Records(int intCount, int intWords, Func<int, int, int> fncValue = null)
        {
            return Enumerable.Range(0, intCount).Select(i => Enumerable.Range(0, intWords).Select(w => (short)(fncValue == null ? 0 : fncValue(i, w))).ToArray()).ToArray();
        }

        private static byte[] ToBytes(IEnumerable<short[]> shtRecords)
        {
            return shtRecords.SelectMany(r => r).SelectMany(s => BitConverter.GetBytes(s)).ToArray();
        }

        /// <summary>
        /// MainWindowと同じく一覧を作成し、全行をターゲットにする
        /// </summary>
        public static DataSetTestData.TestDataTableRow[] ListTargets(string strPickedFolder)
        {
            DataSetTestData.TestDataTableDataTable dtTestDataTable = new DataSetTestData.TestDataTableDataTable();
            CsvConverter.GetListDataInfo(Path.Combine(strPickedFolder, CsvConverter.DEF_DATA_FOLDER_NAME), ref dtTestDataTable);
            for (int i = 0; i < dtTestDataTable.Rows.Count; i++)
            {
                dtTestDataTable.Rows[i][0] = true;
            }
            return (DataSetTestData.TestDataTableRow[])dtTestDataTable.Select("Target = TRUE");
        }

        /// <summary>
        /// ProgressBarWindowと同じく変換を実行する(結果と、失敗時のメッセージ)
        /// </summary>
        public static bool Convert(string strPickedFolder, string strOutputFolder, out string strErrMsg, CancellationToken cToken = default(CancellationToken))
        {
            string strTmpConvertTargetStr = string.Empty;
            string strTmpExceptionStr = string.Empty;
            Properties.Settings.Default.SAVE_FOLDER_PATH = strOutputFolder;
            bool bolResult = CsvConverter.ExeFileConvert(cToken, ListTargets(strPickedFolder), new ProgressBarValView(), ref strTmpConvertTargetStr, ref strTmpExceptionStr);
            strErrMsg = strTmpConvertTargetStr + "\n" + strTmpExceptionStr;
            return bolResult;
        }

        /// <summary>
        /// 設定を既定値に戻す(各テストの最初に呼ぶ)
        /// </summary>
        public static void ResetSettings()
        {
            Properties.Settings.Default.Reset();
            CsvConverter.GetFullScaleInfo(DefFolderPath);
        }

        // テストの作業フォルダ(前回の実行で残ったものは最初に削除する)
        private static readonly string strTempRoot = CreateTempRoot();

        private static string CreateTempRoot()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "ra3100test");
            if (Directory.Exists(strPath))
            {
                Directory.Delete(strPath, true);
            }
            return strPath;
        }

        public static string NewTempFolder()
        {
            string strPath = Path.Combine(strTempRoot, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strPath);
            return strPath;
        }
    }
}
