using System;
using System.IO;
using System.Linq;
using Xunit;

namespace RA3100FileConverterWPF.Tests
{
    /// <summary>
    /// 変換処理の小さな誤り(間引きのチャンク判定、結合時のメモリ範囲、MDF4の時間チャンネル、
    /// MDF4選択時の区切り文字、結合MDF4のファイル名書式)を作成した記録で確かめる
    /// </summary>
    public class SlipTests
    {
        /// <summary>
        /// スロット1にRA30-102のCH1(名前A、1 ms周期)だけを置いた記録。印字1レコード3語、保存2語、記憶1語
        /// </summary>
        private static TestRecording NewRecording(string strPicked, int intPrinterCycle = 12, int intStorageCycle = 12, int intMemoryCycle = 12)
        {
            TestRecording rec = new TestRecording(strPicked, "rec");
            rec.SetModule(1, 2, 1, new int[12])
               .Set(CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME, "Slot0", "Name0", "A");
            for (int i = 0; i < 4; i++)
            {
                rec.Set(CsvConverter.DEF_REC_GUI_MODULE_PARAM_INFO_FILE_NAME, "Slot0", "ConversionType" + i, "0");
            }
            foreach (var kc in new[] { ("Printer", intPrinterCycle), ("Storage", intStorageCycle), ("Memory", intMemoryCycle) })
            {
                rec.Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, kc.Item1 + "Parameters", "SamplingCycleSel", kc.Item2.ToString());
            }
            return rec;
        }

        /// <summary>
        /// 記憶データ1ブロック(値は-(番号+1)、保存・印字の値は番号+1)。先頭サンプルの時刻はlngStartTime(周期単位)
        /// </summary>
        private static TestRecording WriteMemory(TestRecording rec, int intCount, long lngStartTime)
        {
            return rec.Set(CsvConverter.DEF_REC_PARAM_FILE_NAME, "MemoryParameters", "RecordActive", "1")
                      .WriteMemoryBlocks(0, new long[] { 1 }, new long[] { lngStartTime + 1 }, TestRecording.Records(intCount, 1, (i, w) => -(i + 1)));
        }

        /// <summary>
        /// 出力されたCSV(ヘッダーなし)のデータ行の時刻。bolMemoryOnlyなら記憶データ(値が負)の行だけ
        /// </summary>
        private static string[] CsvTimes(string strOut, string strPattern, bool bolMemoryOnly = false)
        {
            string strFile = Directory.GetFiles(strOut, strPattern, SearchOption.AllDirectories).Single();
            return File.ReadAllLines(strFile).Skip(1).Select(s => s.Split(',')).Where(r => !bolMemoryOnly || r[1].StartsWith("-")).Select(r => r[0]).ToArray();
        }

        private static void ConvertOk(string strPicked, string strOut)
        {
            string strErr;
            Assert.True(TestRecording.Convert(strPicked, strOut, out strErr), strErr);
        }

        /// <summary>
        /// 間引きの次のサンプルがちょうどチャンク(ファイル)の終わりに当たっても、後のチャンクで
        /// 正しいサンプル(1, 16, 31 …)を取り出す
        /// </summary>
        [Theory]
        [InlineData("Storage", false)]
        [InlineData("Printer", false)]
        [InlineData("Storage", true)]
        [InlineData("Printer", true)]
        public void Thinning_NextSampleOnAFileEnd_KeepsTakingEveryNthSample(string strKind, bool bolJoin)
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.HEADER_OUTPUT_FLAG = false;
            Properties.Settings.Default.PRINTER_THINNING_VALUE = 15;
            Properties.Settings.Default.STORAGE_THINNING_VALUE = 15;
            Properties.Settings.Default.DATA_JOIN_PRINTER_MEMORY = bolJoin;
            Properties.Settings.Default.DATA_JOIN_STORAGE_MEMORY = bolJoin;
            string strPicked = TestRecording.NewTempFolder();
            TestRecording rec = NewRecording(strPicked).SetActive(strKind, 12);
            rec.WriteRecords(strKind, TestRecording.Records(40, strKind == "Printer" ? 3 : 2, (i, w) => i + 1), 10);
            if (bolJoin)
            {
                WriteMemory(rec, 4, 1000);  // 記録の後ろ(結合はされない)
            }
            rec.Save();
            string strOut = TestRecording.NewTempFolder();

            ConvertOk(strPicked, strOut);

            Assert.Equal(new[] { "0", "15", "30" }, CsvTimes(strOut, "*_" + strKind.Substring(0, 1) + "*.csv"));
        }

        /// <summary>
        /// 記憶データの1ブロック内のチャンク(100万サンプル)でも同じ(単独変換と、保存との結合)
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Thinning_NextMemorySampleOnAChunkEnd_KeepsTakingEveryNthSample(bool bolJoin)
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.HEADER_OUTPUT_FLAG = false;
            Properties.Settings.Default.MEMORY_THINNING_VALUE = 2000000;
            Properties.Settings.Default.DATA_JOIN_STORAGE_MEMORY = bolJoin;
            string strPicked = TestRecording.NewTempFolder();
            TestRecording rec = NewRecording(strPicked);
            WriteMemory(rec, 2000001, 5);
            if (bolJoin)
            {
                rec.SetActive("Storage", 12).WriteRecords("Storage", TestRecording.Records(10, 2, (i, w) => i + 1));
            }
            rec.Save();
            string strOut = TestRecording.NewTempFolder();

            ConvertOk(strPicked, strOut);

            Assert.Equal(bolJoin ? new[] { "0", "1", "2", "3", "4", "5", "2000005" } : new[] { "0", "2000000" },
                         CsvTimes(strOut, bolJoin ? "*_S*.csv" : "*_M*.csv"));
        }

        /// <summary>
        /// 結合変換の開始時刻(保存10001番目、100 ms周期で1000000 ms)が記憶データの最初のチャンク(1000000件)より後でも、
        /// その時刻からの記憶データを取り出す
        /// </summary>
        [Fact]
        public void Join_WindowPastTheFirstMemoryChunk_TakesTheMemoryRowsOfThatWindow()
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.HEADER_OUTPUT_FLAG = false;
            Properties.Settings.Default.STORAGE_START_POINT = 10001;
            Properties.Settings.Default.STORAGE_END_POINT = 10002;
            Properties.Settings.Default.DATA_JOIN_STORAGE_MEMORY = true;
            string strPicked = TestRecording.NewTempFolder();
            TestRecording rec = NewRecording(strPicked, 12, 6).SetActive("Storage", 6);
            rec.WriteRecords("Storage", TestRecording.Records(10010, 2, (i, w) => i + 1));
            WriteMemory(rec, 1000010, 0).Save();
            string strOut = TestRecording.NewTempFolder();

            ConvertOk(strPicked, strOut);

            // 記憶 1000000～1000009 ms、続いて保存10002番目(1000100 ms)
            string[] strMemoryTimeAry = Enumerable.Range(1000000, 10).Select(t => t.ToString()).ToArray();
            Assert.Equal(strMemoryTimeAry.Concat(new[] { "1000100" }).ToArray(), CsvTimes(strOut, "*_S*.csv"));
            Assert.Equal(strMemoryTimeAry, CsvTimes(strOut, "*_S*.csv", true));
        }

        /// <summary>
        /// 結合変換の開始点・終了点(3～7番目、2～6 ms)で、記憶データも保存・印字の時刻(番号×周期)の範囲から取る
        /// </summary>
        [Theory]
        [InlineData("Storage")]
        [InlineData("Printer")]
        public void Join_StartAndEndPoints_TakeTheMemoryRowsOfThatTimeWindow(string strKind)
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.HEADER_OUTPUT_FLAG = false;
            Properties.Settings.Default.STORAGE_START_POINT = 3;
            Properties.Settings.Default.PRINTER_START_POINT = 3;
            Properties.Settings.Default.STORAGE_END_POINT = 7;
            Properties.Settings.Default.PRINTER_END_POINT = 7;
            Properties.Settings.Default.DATA_JOIN_PRINTER_MEMORY = true;
            Properties.Settings.Default.DATA_JOIN_STORAGE_MEMORY = true;
            string strPicked = TestRecording.NewTempFolder();
            TestRecording rec = NewRecording(strPicked).SetActive(strKind, 12);
            rec.WriteRecords(strKind, TestRecording.Records(10, strKind == "Printer" ? 3 : 2, (i, w) => i + 1));
            WriteMemory(rec, 4, 4);
            rec.Save();
            string strOut = TestRecording.NewTempFolder();

            ConvertOk(strPicked, strOut);

            // 保存・印字 2,3 ms、記憶(4～7 msのうち範囲内の)4～6 ms
            string strPattern = "*_" + strKind.Substring(0, 1) + "*.csv";
            Assert.Equal(new[] { "2", "3", "4", "5", "6" }, CsvTimes(strOut, strPattern));
            Assert.Equal(new[] { "4", "5", "6" }, CsvTimes(strOut, strPattern, true));
        }

        /// <summary>
        /// 結合変換の終了点(6番目、5 ms)が100万件を超える記憶データの最初のチャンクにあっても、後のチャンクを読まずに
        /// 記憶データはその時刻で終わる
        /// </summary>
        [Fact]
        public void Join_EndPointInTheFirstChunkOfALongMemoryBlock_EndsTheMemoryRowsThere()
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.HEADER_OUTPUT_FLAG = false;
            Properties.Settings.Default.STORAGE_END_POINT = 6;
            Properties.Settings.Default.DATA_JOIN_STORAGE_MEMORY = true;
            string strPicked = TestRecording.NewTempFolder();
            TestRecording rec = NewRecording(strPicked).SetActive("Storage", 12);
            rec.WriteRecords("Storage", TestRecording.Records(10, 2, (i, w) => i + 1));
            WriteMemory(rec, 1000005, 3).Save();
            string strOut = TestRecording.NewTempFolder();

            ConvertOk(strPicked, strOut);

            // 保存0～2 ms、記憶3～5 ms
            Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, CsvTimes(strOut, "*_S*.csv"));
            Assert.Equal(new[] { "3", "4", "5" }, CsvTimes(strOut, "*_S*.csv", true));
        }

        /// <summary>
        /// 保存(S)・記憶(M)・保存と記憶の結合(J: 保存0～4、記憶5～8、保存9)をMDF4にする。bolExternalなら変換する系統が
        /// 外部サンプリング(63、種別0: 時間チャンネルなし)で印字は1 ms、そうでなければ変換する系統が1 msで印字が63
        /// </summary>
        private static Mdf4TestReader ConvertMdf4(string strKind, bool bolExternal, string strOutName = "out")
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.OUTPUT_FILE_FORMAT = 1;
            Properties.Settings.Default.DATA_JOIN_STORAGE_MEMORY = true;
            string strPicked = TestRecording.NewTempFolder();
            int intCycle = bolExternal ? 63 : 12;
            TestRecording rec = NewRecording(strPicked, bolExternal ? 12 : 63, intCycle, intCycle);
            if (strKind != "M")
            {
                rec.SetActive("Storage", intCycle).WriteRecords("Storage", TestRecording.Records(10, 2, (i, w) => w == 0 ? i + 1 : 0));
            }
            if (strKind != "S")
            {
                WriteMemory(rec, strKind == "M" ? 10 : 4, strKind == "M" ? 0 : 5);
            }
            rec.Save();
            string strOut = Path.Combine(TestRecording.NewTempFolder(), strOutName);

            ConvertOk(strPicked, strOut);

            return new Mdf4TestReader(Directory.GetFiles(strOut, "*.mf4", SearchOption.AllDirectories).Single());
        }

        /// <summary>
        /// MDF4の時間チャンネルは、印字ではなく変換する系統の周期(レコードの形を決めるもの)で決まる
        /// </summary>
        [Theory]
        [InlineData("S", false)]
        [InlineData("S", true)]
        [InlineData("M", false)]
        [InlineData("M", true)]
        [InlineData("J", false)]
        [InlineData("J", true)]
        public void Mdf4_TimeChannelFollowsTheConvertedSourcesCycleNotThePrinters(string strKind, bool bolExternal)
        {
            Mdf4TestReader mdfFile = ConvertMdf4(strKind, bolExternal);

            int[] intRawAry = strKind == "S" ? new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }
                            : strKind == "M" ? new[] { -1, -2, -3, -4, -5, -6, -7, -8, -9, -10 }
                            : new[] { 1, 2, 3, 4, 5, -1, -2, -3, -4, 10 };
            Assert.Equal(mdfFile.lstChannels.Sum(c => c.intBitCount / 8), mdfFile.intDataBytes);
            Assert.Equal(intRawAry.Select(i => (double)i), mdfFile.GetRawValues(mdfFile.GetChannel("A")));
            Assert.Equal(bolExternal ? new string[0] : new[] { "TIME" }, mdfFile.lstChannels.Where(c => c.intType == 2).Select(c => c.strName));
            if (!bolExternal)
            {
                Assert.Equal(Enumerable.Range(0, 10).Select(i => Math.Round(i * 0.001, 9)), mdfFile.GetRawValues(mdfFile.lstChannels[0]).Select(d => Math.Round(d, 9)));
            }
        }

        /// <summary>
        /// MDF4では区切り文字はタブ(コメントに入るCH情報の欄の区切り)
        /// </summary>
        [Fact]
        public void Mdf4_ChannelCommentFromChInfoIsTabSeparated()
        {
            Mdf4TestReader mdfFile = ConvertMdf4("S", false);

            Assert.StartsWith("S1-CH1\tRA30-102\tA\t", mdfFile.GetChannel("A").strComment);
        }

        /// <summary>
        /// 記憶データのMDF4で最後のレコードがちょうど書込み単位(1レコード10バイト、4194300バイト=419430件)を満たしても、
        /// チャンネルを作って保存する
        /// </summary>
        [Fact]
        public void Mdf4_MemoryRecordsExactlyFillingAWriteBlock_SavesTheChannels()
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.OUTPUT_FILE_FORMAT = 1;
            string strPicked = TestRecording.NewTempFolder();
            WriteMemory(NewRecording(strPicked), 419430, 0).Save();
            string strOut = TestRecording.NewTempFolder();

            ConvertOk(strPicked, strOut);

            Mdf4TestReader mdfFile = new Mdf4TestReader(Directory.GetFiles(strOut, "*.mf4", SearchOption.AllDirectories).Single());
            Assert.Equal(new[] { "TIME", "A" }, mdfFile.lstChannels.Select(c => c.strName));
            Assert.Equal(419430, mdfFile.lngCycleCount);
        }

        /// <summary>
        /// 結合MDF4で記憶データが書込み単位(約4 MB)を超えても、出力フォルダのパスに「{」があって変換できる
        /// </summary>
        [Fact]
        public void Mdf4_JoinedMemoryPastOneWriteBlock_ConvertsIntoAFolderWithABrace()
        {
            TestRecording.ResetSettings();
            Properties.Settings.Default.OUTPUT_FILE_FORMAT = 1;
            Properties.Settings.Default.DATA_JOIN_STORAGE_MEMORY = true;
            string strPicked = TestRecording.NewTempFolder();
            TestRecording rec = NewRecording(strPicked).SetActive("Storage", 12);
            rec.WriteRecords("Storage", TestRecording.Records(10, 2, (i, w) => i + 1));
            WriteMemory(rec, 330000, 5).Save();
            string strOut = Path.Combine(TestRecording.NewTempFolder(), "out{");

            ConvertOk(strPicked, strOut);

            // 保存0～4、記憶330000件(1レコード13バイト、書込み単位は4194300バイト=322638件)
            Assert.Equal(330005, new Mdf4TestReader(Directory.GetFiles(strOut, "*.mf4", SearchOption.AllDirectories).Single()).lngCycleCount);
        }
    }
}
