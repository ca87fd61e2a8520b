/*
 * Builds recording folders on disk, runs the whole conversion into a fresh output folder and
 * compares the produced CSV files line by line. Each test first resets the settings, which are
 * shared static state, and then turns on only the join flag it exercises. ConversionKit builds the
 * common one-channel analog recording and generates sample and status arrays whose voltages are
 * easy to compute. It also checks the fixed CSV layout: ten record-info lines, the channel-info
 * section, then [DATA] from index 47.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace RA3100FileConverterWPF.Tests
{
    /// <summary>
    /// 変換パス(保存・記憶・印字+記憶結合・保存+記憶結合)をExeFileConvertで通す
    /// </summary>
    public class ConversionPathTests
    {
        /// <summary>
        /// Four storage records are written. Record n holds 320×(n+1) counts, which at 10/32000 V
        /// per count reads as 0.1 V, 0.2 V, and so on. Status n%4 fills Trigger and Mark, so n=3
        /// gives "3,4.00000E-01,1,1". Sampling code 12 appears as "1ms".
        /// </summary>
        [Fact]
        public void StoragePath_WritesOneCsvWithRecordInfoChInfoAndScaledRows()
        {
            TestRecording.ResetSettings();
            string strPicked = TestRecording.NewTempFolder(), strOut = TestRecording.NewTempFolder();
            ConversionKit.Analog(strPicked, "rec").SetActive("Storage", 12)
                .WriteRecords("Storage", ConversionKit.StorageRecords(4)).Save();

            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr), strErr);

            // Only one file is expected, named from the record title and the source, inside a
            // subfolder named from the title and the picked folder.
            Assert.Equal(new[] { "Rec_rec/Rec_S1.csv" }, ConversionKit.OutputFiles(strOut));
            string[] strLineAry = File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_S1.csv"));
            ConversionKit.AssertCsv(strLineAry, ConversionKit.RecordInfo("SSD", "1ms", "Normal", ""), "TIME[ms],V1[V],Trigger,Mark",
                "0,1.00000E-01,0,0", "1,2.00000E-01,1,0", "2,3.00000E-01,0,1", "3,4.00000E-01,1,1");
            // Index 11 is the first channel-info line, slot 1 channel 1, with the V1 name and its
            // settings. Index 15, four lines on, is slot 2 channel 1, which is empty apart from
            // its label.
            Assert.Equal("S1-CH1,RA30-102,V1,ON,[GAIN=1] [OFFSET=0] [WaveINV=OFF] [RANGE=10V] [COUPLING=DC] [L.P.F.=OFF]", strLineAry[11]);
            Assert.Equal("S2-CH1,,,,", strLineAry[15]);
        }

        /// <summary>
        /// The block's trigger is at total sample 3, and sampling code 15 is 100us. That gives
        /// TriggeredTime (3-1)×100us = 200us, while the row times restart at 0 for the block.
        /// Memory values of 3200, 6400 and 9600 counts read as 1 V, 2 V and 3 V.
        /// </summary>
        [Fact]
        public void MemoryPath_WritesOneCsvPerBlockWithTriggeredTimeAndBlockRelativeTimes()
        {
            TestRecording.ResetSettings();
            string strPicked = TestRecording.NewTempFolder(), strOut = TestRecording.NewTempFolder();
            ConversionKit.Analog(strPicked, "rec").SetActive("Memory", 15)
                .WriteMemoryBlocks(0, new long[] { 2 }, new long[] { 3 }, ConversionKit.MemoryRecords(3)).Save();

            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr), strErr);

            Assert.Equal(new[] { "Rec_rec/Rec_M1_1.csv" }, ConversionKit.OutputFiles(strOut));
            ConversionKit.AssertCsv(File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_M1_1.csv")),
                ConversionKit.RecordInfo("MEMORY", "100us", "Normal", "200us"), "TIME[us],V1[V]",
                "0,1.00000E+00", "100,2.00000E+00", "200,3.00000E+00");
        }

        /// <summary>
        /// The block's trigger is its second sample and also overall sample 3, so it lands at 2 ms
        /// and covers 1–3 ms. Those printer rows take the memory value as both Min and Max, Mark
        /// becomes -1, and Trigger is 1 only on the 2 ms row. The printer rows outside the block
        /// keep their Min/Max pair but show Trigger 0, even row 5, whose status n%4 is 1.
        /// </summary>
        [Fact]
        public void PrinterMemoryJoin_PutsTheMemoryBlockIntoThePrinterCsvAtItsTime()
        {
            TestRecording.ResetSettings();
            // The settings are static, so ResetSettings must run first for this flag to be the
            // only change.
            Properties.Settings.Default.DATA_JOIN_PRINTER_MEMORY = true;
            string strPicked = TestRecording.NewTempFolder(), strOut = TestRecording.NewTempFolder();
            // 記憶ブロックはトリガ点(2番目)が全体の3番目: 1ms～3msを占める
            ConversionKit.Analog(strPicked, "rec").SetActive("Printer", 12).SetActive("Memory", 12)
                .WriteRecords("Printer", ConversionKit.PrinterRecords(6))
                .WriteMemoryBlocks(0, new long[] { 2 }, new long[] { 3 }, ConversionKit.MemoryRecords(3)).Save();

            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr), strErr);

            // 記憶データは別ファイルにならない
            Assert.Equal(new[] { "Rec_rec/Rec_P1.csv" }, ConversionKit.OutputFiles(strOut));
            ConversionKit.AssertCsv(File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_P1.csv")),
                ConversionKit.RecordInfo("PRINTER+MEMORY", "1ms", "P-P", ""), "TIME[ms],V1-Min[V],V1-Max[V],Trigger,Mark",
                "0,-1.00000E-01,1.00000E-01,0,0",
                "1,1.00000E+00,1.00000E+00,0,-1", "2,2.00000E+00,2.00000E+00,1,-1", "3,3.00000E+00,3.00000E+00,0,-1",
                "4,-5.00000E-01,5.00000E-01,0,0", "5,-6.00000E-01,6.00000E-01,0,0");
        }

        /// <summary>
        /// Block 1 covers 1–3 ms. Block 2 has its trigger at overall sample 6, which is 5 ms, so it
        /// covers 4–6 ms with the values negated. Six of the eight storage rows are therefore
        /// overwritten, and only rows 0 and 7 keep storage data. Row 7 (status 3) keeps its Mark
        /// bit but shows Trigger 0.
        /// </summary>
        [Fact]
        public void StorageMemoryJoin_ReplacesTheStorageRowsEachMemoryBlockCovers()
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.DATA_JOIN_STORAGE_MEMORY = true;
            string strPicked = TestRecording.NewTempFolder(), strOut = TestRecording.NewTempFolder();
            // ブロック1は1ms～3ms、ブロック2は4ms～6ms
            ConversionKit.Analog(strPicked, "rec").SetActive("Storage", 12).SetActive("Memory", 12)
                .WriteRecords("Storage", ConversionKit.StorageRecords(8))
                .WriteMemoryBlocks(0, new long[] { 2, 2 }, new long[] { 3, 6 }, ConversionKit.MemoryRecords(3), ConversionKit.MemoryRecords(3, -1)).Save();

            Assert.True(TestRecording.Convert(strPicked, strOut, out string strErr), strErr);

            Assert.Equal(new[] { "Rec_rec/Rec_S1.csv" }, ConversionKit.OutputFiles(strOut));
            ConversionKit.AssertCsv(File.ReadAllLines(Path.Combine(strOut, "Rec_rec", "Rec_S1.csv")),
                ConversionKit.RecordInfo("SSD+MEMORY", "1ms", "Normal", ""), "TIME[ms],V1[V],Trigger,Mark",
                "0,1.00000E-01,0,0",
                "1,1.00000E+00,0,-1", "2,2.00000E+00,1,-1", "3,3.00000E+00,0,-1",
                "4,-1.00000E+00,0,-1", "5,-2.00000E+00,1,-1", "6,-3.00000E+00,0,-1",
                "7,8.00000E-01,0,1");
        }
    }

    /// <summary>
    /// 変換テスト用の記録と出力の読み取り
    /// </summary>
    internal static class ConversionKit
    {
        /// <summary>
        /// 名前Recの記録: スロット1にRA30-102(ID 2)、CH1だけ有効、10Vレンジ(1カウント=10/32000V)、CH名V1
        /// </summary>
        public static TestRecording Analog(string strPicked, string strFolder)
        {
            // Name0 under Slot0 supplies the V1 column name seen in every expected data header and
            // the S1-CH1 info line.
            TestRecording rec = new TestRecording(strPicked, strFolder, "Rec").SetModule(1, 2, 1, 4, 4, 4, 4, 1, 1, 1, 1, 0, 0, 0, 0);
            rec.Set(CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME, "Slot0", "Name0", "V1");
            for (int i = 0; i < 4; i++)
            {
                rec.Set(CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME, "Slot0", "ConversionType" + i, "0");
            }
            return rec;
        }

        /// <summary>保存レコード: CH1=0.1V×(n+1)、ステータス=n%4(bit0トリガ、bit1マーク)</summary>
        public static short[][] StorageRecords(int intCount)
        {
            // The lambda gets the record index i and the word index w. Word 0 is the CH1 count and
            // word 1 the status, so i=2 gives 640 counts (0.2 V) and status 2, which is Mark only.
            return TestRecording.Records(intCount, 2, (i, w) => w == 0 ? 320 * (i + 1) : i % 4);
        }

        /// <summary>印字レコード: CH1 Min=-0.1V×(n+1)、Max=0.1V×(n+1)、ステータス=n%4</summary>
        public static short[][] PrinterRecords(int intCount)
        {
            // Each record has three words: min, max and status. For example, i=0 gives -320 and
            // 320 counts, which is ±0.1 V.
            return TestRecording.Records(intCount, 3, (i, w) => w == 0 ? -320 * (i + 1) : w == 1 ? 320 * (i + 1) : i % 4);
        }

        /// <summary>記憶レコード: CH1=intSign×1V×(n+1)</summary>
        public static short[][] MemoryRecords(int intCount, int intSign = 1)
        {
            // Each record has one word and no status word. Setting intSign to -1 yields -1 V, -2
            // V, and so on.
            return TestRecording.Records(intCount, 1, (i, w) => intSign * 3200 * (i + 1));
        }

        public static string[] RecordInfo(string strType, string strSampling, string strDataType, string strTriggered)
        {
            // Only the record type, sampling, data type and triggered time vary between sources.
            // An empty strTriggered gives "TriggeredTime,", as the storage and printer files
            // expect.
            return new[] { "[Record Info]", "Name,RA3100-PC", "S/N,SN0001", "Version,1.2.3", "Record Title,Rec", "Record Time,2024/01/02 03:04:05",
                "Record Type," + strType, "Sampling," + strSampling, "Data Type," + strDataType, "TriggeredTime," + strTriggered };
        }

        /// <summary>出力フォルダ内の全ファイル(相対パス、/区切り、昇順)</summary>
        public static string[] OutputFiles(string strOut)
        {
            // Relative paths with '/' and ordinal order keep the comparison independent of the
            // platform's separator and culture. Ordinal order puts Rec_M… before Rec_S….
            return Directory.GetFiles(strOut, "*", SearchOption.AllDirectories)
                .Select(f => Path.GetRelativePath(strOut, f).Replace('\\', '/')).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// ヘッダ付きCSV: 記録情報10行、[CH Info]と36行、[DATA]、データヘッダ行、データ行
        /// </summary>
        public static void AssertCsv(string[] strLineAry, string[] strRecordInfoAry, string strDataHeader, params string[] strRowAry)
        {
            // Indexes 11 to 46, the channel-info body, are left to individual tests. Skip(47)
            // requires [DATA] and the data header to follow directly. Equal on the remainder fails
            // on any extra or missing row.
            Assert.Equal(strRecordInfoAry, strLineAry.Take(10));
            Assert.Equal("[CH Info]", strLineAry[10]);
            Assert.Equal(new[] { "[DATA]", strDataHeader }.Concat(strRowAry), strLineAry.Skip(47));
        }
    }
}
