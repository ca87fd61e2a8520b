/*
 * Checks the rules the conversion applies: start, end and thinning of samples, splitting by a
 * maximum row count, list separator and decimal symbol, header suppression, per-block memory
 * files, disabled sources, cancellation and error reporting. Each test resets the shared static
 * settings, builds recordings with ConversionKit and changes only the settings under test. Every
 * conversion run writes into a new output folder, so files from an earlier run in the same test
 * cannot satisfy a later assertion. Rows reads back just the data rows of one output file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace RA3100FileConverterWPF.Tests
{
    /// <summary>
    /// 変換パスが従う規則(切り出し・間引き・分割・区切り・ヘッダ・記憶ブロック・系統無効・中止・エラー)
    /// </summary>
    public class ConversionRuleTests
    {
        /// <summary>
        /// Returns the lines after the first line equal to strDataHeader. If the header text
        /// differs, the result is empty, so the caller's Equal fails instead of matching the wrong
        /// section.
        /// </summary>
        private static string[] Rows(string strOut, string strFile, string strDataHeader)
        {
            return File.ReadAllLines(Path.Combine(strOut, "Rec_rec", strFile)).SkipWhile(l => l != strDataHeader).Skip(1).ToArray();
        }

        /// <summary>
        /// Points are 1-based sample numbers. Storage start 2, end 8 and step 3 pick samples 2, 5
        /// and 8, at 1, 4 and 7 ms. The step carries across the boundary between the two
        /// five-record files, and the end sample is included.
        /// </summary>
        [Fact]
        public void StartEndAndThinning_TakeEveryNthSampleFromStartUpToEnd()
        {
            TestRecording.ResetSettings();
            string strPicked = TestRecording.NewTempFolder();
            // 保存10件を5件ずつ2ファイル、記憶1ブロック10件
            ConversionKit.Analog(strPicked, "rec").SetActive("Storage", 12).SetActive("Memory", 12)
                .WriteRecords("Storage", ConversionKit.StorageRecords(10), 5)
                .WriteMemoryBlocks(0, new long[] { 1 }, new long[] { 1 }, ConversionKit.MemoryRecords(10)).Save();

            // 間引きは2ファイル目へ続く。終了点の標本は含む
            Properties.Settings.Default.STORAGE_START_POINT = 2;
            Properties.Settings.Default.STORAGE_END_POINT = 8;
            Properties.Settings.Default.STORAGE_THINNING_VALUE = 3;
            // Memory start 3, end 5 and step 2 pick samples 3 and 5 of the block. Their times, 2
            // and 4 ms, count from the block's first sample.
            Properties.Settings.Default.MEMORY_START_POINT = 3;
            Properties.Settings.Default.MEMORY_END_POINT = 5;
            Properties.Settings.Default.MEMORY_THINNING_VALUE = 2;
            string strOut = TestRecording.NewTempFolder();
            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr), strErr);
            // The picked statuses are 1, 0 and 3 (n%4 for indexes 1, 4 and 7), giving Trigger/Mark
            // of 1,0, then 0,0, then 1,1.
            Assert.Equal(new[] { "1,2.00000E-01,1,0", "4,5.00000E-01,0,0", "7,8.00000E-01,1,1" }, Rows(strOut, "Rec_S1.csv", "TIME[ms],V1[V],Trigger,Mark"));
            Assert.Equal(new[] { "2,3.00000E+00", "4,5.00000E+00" }, Rows(strOut, "Rec_M1_1.csv", "TIME[ms],V1[V]"));

            // 開始点が2ファイル目にある時は1ファイル目を読み飛ばす
            Properties.Settings.Default.STORAGE_START_POINT = 7;
            // Start 7, end 9 and step 2 pick samples 7 and 9, both in the second storage file, at
            // 6 and 8 ms. Sample 7 has status 2, giving "0,1".
            Properties.Settings.Default.STORAGE_END_POINT = 9;
            Properties.Settings.Default.STORAGE_THINNING_VALUE = 2;
            Properties.Settings.Default.MEMORY_START_POINT = 9;
            // An end far past the ten memory samples only bounds nothing. Start 9 with step 5
            // yields sample 9 alone, because the next pick, 14, is beyond the data.
            Properties.Settings.Default.MEMORY_END_POINT = 2000000000;
            Properties.Settings.Default.MEMORY_THINNING_VALUE = 5;
            strOut = TestRecording.NewTempFolder();
            Assert.True(TestRecording.Convert(strPicked, strOut, out strErr), strErr);
            Assert.Equal(new[] { "6,7.00000E-01,0,1", "8,9.00000E-01,0,0" }, Rows(strOut, "Rec_S1.csv", "TIME[ms],V1[V],Trigger,Mark"));
            Assert.Equal(new[] { "8,9.00000E+00" }, Rows(strOut, "Rec_M1_1.csv", "TIME[ms],V1[V]"));
        }

        /// <summary>
        /// OUTPUT_DATA_MAXSIZE sets the rows per output file. Seven storage rows become 3+3+1 rows
        /// in S1 to S3, regardless of the 4+3 split of the input files, so row 3, from the first
        /// input file, opens S2.
        /// </summary>
        [Fact]
        public void MaxSize_SplitsIntoNumberedFilesEachWithTheFullHeader()
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.OUTPUT_DATA_MAXSIZE = 3;
            string strPicked = TestRecording.NewTempFolder(), strOut = TestRecording.NewTempFolder();
            // 保存7件(4件+3件の2ファイル)、記憶1ブロック5件(ブロックサイズ2000件: 2000/3=666で3桁の番号)
            ConversionKit.Analog(strPicked, "rec").SetActive("Storage", 12).SetActive("Memory", 12)
                .WriteRecords("Storage", ConversionKit.StorageRecords(7), 4)
                .WriteMemoryBlocks(0, new long[] { 1 }, new long[] { 1 }, ConversionKit.MemoryRecords(5)).Save();

            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr), strErr);

            // Memory part numbers are zero-padded (001, 002), while storage parts are numbered
            // plainly.
            Assert.Equal(new[] { "Rec_rec/Rec_M1_001.csv", "Rec_rec/Rec_M1_002.csv", "Rec_rec/Rec_S1.csv", "Rec_rec/Rec_S2.csv", "Rec_rec/Rec_S3.csv" },
                ConversionKit.OutputFiles(strOut));
            string[] strStorageInfoAry = ConversionKit.RecordInfo("SSD", "1ms", "Normal", "");
            string strStorageHeader = "TIME[ms],V1[V],Trigger,Mark";
            ConversionKit.AssertCsv(File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_S1.csv")), strStorageInfoAry, strStorageHeader,
                "0,1.00000E-01,0,0", "1,2.00000E-01,1,0", "2,3.00000E-01,0,1");
            ConversionKit.AssertCsv(File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_S2.csv")), strStorageInfoAry, strStorageHeader,
                "3,4.00000E-01,1,1", "4,5.00000E-01,0,0", "5,6.00000E-01,1,0");
            ConversionKit.AssertCsv(File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_S3.csv")), strStorageInfoAry, strStorageHeader,
                "6,7.00000E-01,0,1");
            // Every part repeats the full record info. For memory this includes TriggeredTime 0ms,
            // from trigger total 1: (1-1)×1 ms.
            string[] strMemoryInfoAry = ConversionKit.RecordInfo("MEMORY", "1ms", "Normal", "0ms");
            ConversionKit.AssertCsv(File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_M1_001.csv")), strMemoryInfoAry, "TIME[ms],V1[V]",
                "0,1.00000E+00", "1,2.00000E+00", "2,3.00000E+00");
            ConversionKit.AssertCsv(File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_M1_002.csv")), strMemoryInfoAry, "TIME[ms],V1[V]",
                "3,4.00000E+00", "4,5.00000E+00");
        }

        /// <summary>
        /// A value of 1 for both settings makes ';' the field separator and ',' the decimal mark.
        /// The 1.2 s storage period (sampling code 2) puts decimals in the times, so 1.2 and 2.4
        /// become "1,2" and "2,4", and the time unit becomes s.
        /// </summary>
        [Fact]
        public void ListSeparatorAndDecimalSymbol_ReplaceCommasAndPointsInHeadersAndRows()
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.LIST_SEPARATOR = 1;
            Properties.Settings.Default.DECIMAL_SYMBOL = 1;
            string strPicked = TestRecording.NewTempFolder(), strOut = TestRecording.NewTempFolder();
            // 保存は1.2s周期(時刻に小数点)、記憶は1ms周期
            ConversionKit.Analog(strPicked, "rec").SetActive("Storage", 2).SetActive("Memory", 12)
                .WriteRecords("Storage", ConversionKit.StorageRecords(3))
                .WriteMemoryBlocks(0, new long[] { 2 }, new long[] { 3 }, ConversionKit.MemoryRecords(2)).Save();

            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr), strErr);

            string[] strStorageAry = File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_S1.csv"));
            // The record-info lines use the chosen separator too.
            Assert.Equal("Name;RA3100-PC", strStorageAry[1]);
            // L.P.F.の点は小数点ではないので残る
            Assert.Equal("S1-CH1;RA30-102;V1;ON;[GAIN=1] [OFFSET=0] [WaveINV=OFF] [RANGE=10V] [COUPLING=DC] [L.P.F.=OFF]", strStorageAry[11]);
            Assert.Equal(new[] { "[DATA]", "TIME[s];V1[V];Trigger;Mark", "0;1,00000E-01;0;0", "1,2;2,00000E-01;1;0", "2,4;3,00000E-01;0;1" }, strStorageAry.Skip(47));
            string[] strMemoryAry = File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_M1_1.csv"));
            // Index 9 is the TriggeredTime line. Total sample 3 at 1 ms gives 2ms, and ';' follows
            // the label.
            Assert.Equal("TriggeredTime;2ms", strMemoryAry[9]);
            Assert.Equal(new[] { "[DATA]", "TIME[ms];V1[V]", "0;1,00000E+00", "1;2,00000E+00" }, strMemoryAry.Skip(47));
        }

        /// <summary>
        /// With the header turned off, each file holds only the data header line and its rows. The
        /// three-row split still applies, and every part repeats the data header.
        /// </summary>
        [Fact]
        public void HeaderOff_WritesOnlyTheDataHeaderLineAndRowsInEveryFile()
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.HEADER_OUTPUT_FLAG = false;
            Properties.Settings.Default.OUTPUT_DATA_MAXSIZE = 3;
            string strPicked = TestRecording.NewTempFolder(), strOut = TestRecording.NewTempFolder();
            ConversionKit.Analog(strPicked, "rec").SetActive("Storage", 12).SetActive("Memory", 12)
                .WriteRecords("Storage", ConversionKit.StorageRecords(6))
                .WriteMemoryBlocks(0, new long[] { 1 }, new long[] { 1 }, ConversionKit.MemoryRecords(3)).Save();

            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr), strErr);

            // 6件は3件ずつ2ファイル、記憶3件は1ファイル(空の続きファイルは作らない)
            Assert.Equal(new[] { "Rec_rec/Rec_M1_001.csv", "Rec_rec/Rec_S1.csv", "Rec_rec/Rec_S2.csv" }, ConversionKit.OutputFiles(strOut));
            Assert.Equal(new[] { "TIME[ms],V1[V],Trigger,Mark", "0,1.00000E-01,0,0", "1,2.00000E-01,1,0", "2,3.00000E-01,0,1" },
                File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_S1.csv")));
            Assert.Equal(new[] { "TIME[ms],V1[V],Trigger,Mark", "3,4.00000E-01,1,1", "4,5.00000E-01,0,0", "5,6.00000E-01,1,0" },
                File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_S2.csv")));
            // The memory part keeps its zero-padded 001 name even though it is the only part.
            Assert.Equal(new[] { "TIME[ms],V1[V]", "0,1.00000E+00", "1,2.00000E+00", "2,3.00000E+00" },
                File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_M1_001.csv")));
        }

        /// <summary>
        /// Two blocks have triggers at total samples 3 and 11, which give 2.4s and 12.0s. One
        /// decimal is kept even when it is 0. Each block gets its own Mn file, and its times
        /// restart at 0.
        /// </summary>
        [Fact]
        public void MemoryBlocks_EachGetsItsOwnFileTriggeredTimeAndTimesFromZero()
        {
            TestRecording.ResetSettings();
            string strPicked = TestRecording.NewTempFolder(), strOut = TestRecording.NewTempFolder();
            // 1.2s周期: トリガ時刻は(TotalSampleCountAtTriggerPoint-1)×1.2sを小数1桁で
            ConversionKit.Analog(strPicked, "rec").SetActive("Memory", 2)
                .WriteMemoryBlocks(0, new long[] { 2, 1 }, new long[] { 3, 11 }, ConversionKit.MemoryRecords(3), ConversionKit.MemoryRecords(2, -1)).Save();

            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr), strErr);

            Assert.Equal(new[] { "Rec_rec/Rec_M1_1.csv", "Rec_rec/Rec_M2_1.csv" }, ConversionKit.OutputFiles(strOut));
            ConversionKit.AssertCsv(File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_M1_1.csv")), ConversionKit.RecordInfo("MEMORY", "1.2s", "Normal", "2.4s"),
                "TIME[s],V1[V]", "0,1.00000E+00", "1.2,2.00000E+00", "2.4,3.00000E+00");
            ConversionKit.AssertCsv(File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_M2_1.csv")), ConversionKit.RecordInfo("MEMORY", "1.2s", "Normal", "12.0s"),
                "TIME[s],V1[V]", "0,-1.00000E+00", "1.2,-2.00000E+00");
        }

        /// <summary>
        /// Having data on disk is not enough; a source converts only when its RecordActive is set.
        /// Folder a therefore writes only M1 and folder b only S1.
        /// </summary>
        [Fact]
        public void SourceOff_ByRecordActiveOrCheckFlag_WritesNoFileForIt()
        {
            TestRecording.ResetSettings();
            string strPicked = TestRecording.NewTempFolder();
            // a: 保存データはあるが保存のRecordActive=0、b: 記憶データはあるが記憶のRecordActive=0
            ConversionKit.Analog(strPicked, "a").SetActive("Memory", 12)
                .WriteRecords("Storage", ConversionKit.StorageRecords(3))
                .WriteMemoryBlocks(0, new long[] { 1 }, new long[] { 1 }, ConversionKit.MemoryRecords(2)).Save();
            ConversionKit.Analog(strPicked, "b").SetActive("Storage", 12)
                .WriteRecords("Storage", ConversionKit.StorageRecords(3))
                .WriteMemoryBlocks(0, new long[] { 1 }, new long[] { 1 }, ConversionKit.MemoryRecords(2)).Save();

            // Each run uses a new output folder, so the second listing cannot include files from
            // the first.
            string strOut = TestRecording.NewTempFolder();
            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr), strErr);
            Assert.Equal(new[] { "Rec_a/Rec_M1_1.csv", "Rec_b/Rec_S1.csv" }, ConversionKit.OutputFiles(strOut));

            // 設定画面で保存データ変換を外すと、有効な保存データも変換しない
            Properties.Settings.Default.STORAGE_CHECK_FLAG = false;
            strOut = TestRecording.NewTempFolder();
            Assert.True(TestRecording.Convert(strPicked, strOut, out strErr), strErr);
            // With STORAGE_CHECK_FLAG off, folder b has nothing left to convert and produces no
            // file, while a's memory file is unaffected.
            Assert.Equal(new[] { "Rec_a/Rec_M1_1.csv" }, ConversionKit.OutputFiles(strOut));
        }

        /// <summary>
        /// Cancellation is not treated as an error: both runs must return true.
        /// </summary>
        [Fact]
        public void Cancel_ReturnsTrueAndWritesNothingMore()
        {
            TestRecording.ResetSettings();
            string strPicked = TestRecording.NewTempFolder();
            foreach (string strFolder in new[] { "a", "b" })
            {
                ConversionKit.Analog(strPicked, strFolder).SetActive("Storage", 12).SetActive("Memory", 12)
                    .WriteRecords("Storage", ConversionKit.StorageRecords(6), 3)
                    .WriteMemoryBlocks(0, new long[] { 1 }, new long[] { 1 }, ConversionKit.MemoryRecords(2)).Save();
            }

            // 最初から中止: 何も作らない
            string strOut = TestRecording.NewTempFolder();
            // A token that is already cancelled stops the run before anything is created, not even
            // a record subfolder.
            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr, new CancellationToken(true)), strErr);
            Assert.Empty(Directory.GetFileSystemEntries(strOut));

            // 最初の記録のS1.binを変換した所で中止(進捗が2になった時): S2.bin・記憶・次の記録は変換しない
            strOut = TestRecording.NewTempFolder();
            // ExeFileConvert is called directly so that a ProgressBarValView can be watched. It
            // writes under SAVE_FOLDER_PATH, so that setting is pointed at strOut.
            Properties.Settings.Default.SAVE_FOLDER_PATH = strOut;
            CancellationTokenSource ctsCancel = new CancellationTokenSource();
            ProgressBarValView pbvvViewData = new ProgressBarValView();
            // The handler runs on every property change and cancels once ProBarNameValue is 2.
            // Further Cancel calls on the same source have no effect.
            pbvvViewData.PropertyChanged += (s, e) => { if (pbvvViewData.ProBarNameValue == 2) ctsCancel.Cancel(); };
            string strErrMsg = string.Empty, strExMsg = string.Empty;
            Assert.True(CsvConverter.ExeFileConvert(ctsCancel.Token, TestRecording.ListTargets(strPicked), pbvvViewData, ref strErrMsg, ref strExMsg), strExMsg);
            // Single() fails if the second record's folder was also created.
            string strSubFolder = Directory.GetDirectories(strOut).Single();
            Assert.Equal(new[] { "Rec_S1.csv" }, Directory.GetFiles(strSubFolder).Select(Path.GetFileName));
            // Skip(49) passes the 47 header lines plus [DATA] and the data header. What remains
            // must be the three rows of the first input file.
            Assert.Equal(new[] { "0,1.00000E-01,0,0", "1,2.00000E-01,1,0", "2,3.00000E-01,0,1" },
                File.ReadAllLines(Path.Combine(strSubFolder, "Rec_S1.csv")).Skip(49));
        }

        /// <summary>
        /// Each case checks which message template is chosen and what strUseFile names. Read
        /// failures use ErrMsg03_1 with the source folder relative to the picked folder. Write
        /// failures use ErrMsg03_2 with the output subfolder. In both cases a newline follows the
        /// message.
        /// </summary>
        [Fact]
        public void Error_ReturnsFalseWithTheMessageItsReadOrWriteFlagChooses()
        {
            // 保存ヘッダにOneSampleSizeがない: 読込中(DataVal)、保存フォルダ
            TestRecording.ResetSettings();
            string strPicked = TestRecording.NewTempFolder(), strOut = TestRecording.NewTempFolder();
            TestRecording rec = ConversionKit.Analog(strPicked, "rec").SetActive("Storage", 12).WriteRecords("Storage", ConversionKit.StorageRecords(3));
            rec.Save();
            // Overwriting Header.txt keeps SampleCount but drops OneSampleSize, so reading the
            // storage source fails before any CSV is written.
            File.WriteAllText(Path.Combine(rec.FolderPath, "Storage", "Header.txt"), "[StorageRecordHeader]\r\nSampleCount=3\r\n");
            Assert.False(TestRecording.Convert(strPicked, strOut, out string strErr));
            // The folder is given relative to the picked folder, joined with a backslash.
            Assert.StartsWith(string.Format(Properties.Resources.ErrMsg03_1, "rec\\Storage") + "\n", strErr);
            Assert.Equal("Header.txt", CsvConverter.strUseFile);
            Assert.Empty(ConversionKit.OutputFiles(strOut));

            // 記憶ブロックにOneSampleSizeがない: CSVを作った後の読込で失敗(DataVal)、記憶フォルダ
            TestRecording.ResetSettings();
            strPicked = TestRecording.NewTempFolder();
            strOut = TestRecording.NewTempFolder();
            rec = ConversionKit.Analog(strPicked, "rec").SetActive("Memory", 12).WriteMemoryBlocks(0, new long[] { 1 }, new long[] { 1 }, ConversionKit.MemoryRecords(2));
            rec.Save();
            string strHeaderPath = Path.Combine(rec.FolderPath, "Memory", "Header.txt");
            // Only the OneSampleSize line is removed from the memory header. Unlike the storage
            // case, no assertion is made that the output folder is empty.
            File.WriteAllLines(strHeaderPath, File.ReadAllLines(strHeaderPath).Where(l => !l.StartsWith("OneSampleSize")));
            Assert.False(TestRecording.Convert(strPicked, strOut, out strErr));
            Assert.StartsWith(string.Format(Properties.Resources.ErrMsg03_1, "rec\\Memory") + "\n", strErr);
            Assert.Equal("Header.txt", CsvConverter.strUseFile);

            // 出力CSVが書けない(同名のフォルダがある): 書込中(FileVal)、出力先のサブフォルダ
            TestRecording.ResetSettings();
            strPicked = TestRecording.NewTempFolder();
            strOut = TestRecording.NewTempFolder();
            ConversionKit.Analog(strPicked, "rec").SetActive("Storage", 12).WriteRecords("Storage", ConversionKit.StorageRecords(3)).Save();
            // A folder named Rec_S1.csv makes creating the output file fail, which turns this case
            // into a write error.
            Directory.CreateDirectory(Path.Combine(strOut, "Rec_rec", "Rec_S1.csv"));
            Assert.False(TestRecording.Convert(strPicked, strOut, out strErr));
            Assert.StartsWith(string.Format(Properties.Resources.ErrMsg03_2, "Rec_rec") + "\n", strErr);
            Assert.Equal("Rec_S1.csv", CsvConverter.strUseFile);
        }
    }
}
