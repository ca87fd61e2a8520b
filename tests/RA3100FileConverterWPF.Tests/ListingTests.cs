using System.IO;
using System.Linq;
using Xunit;

namespace RA3100FileConverterWPF.Tests
{
    public class ListingTests
    {
        [Fact]
        public void GetListDataInfo_ListsEachCompleteRecordingWithItsCountsAndSubFolderName()
        {
            TestRecording.ResetSettings();
            string strPicked = TestRecording.NewTempFolder();

            TestRecording recAuto = new TestRecording(strPicked, "202401020304050001", "Line:A");
            recAuto.Set(CsvConverter.DEF_REC_GUI_INFO_FILE_NAME, "RecordName", "Auto", "True")
                   .SetModule(1, 2, 3).SetActive("Printer", 12).SetActive("Storage", 9).SetActive("Memory", 15);
            recAuto.WriteRecords("Printer", TestRecording.Records(5, 5))
                   .WriteRecords("Storage", TestRecording.Records(7, 3))
                   .WriteMemoryBlocks(1, new long[] { 10, 20 }, new long[] { 900, 300 }, TestRecording.Records(4, 2), TestRecording.Records(4, 2))
                   .Save();
            new TestRecording(strPicked, "plain", "Plain");
            TestRecording recBroken = new TestRecording(strPicked, "broken", "Broken");
            File.Delete(Path.Combine(recBroken.FolderPath, CsvConverter.DEF_REC_PARAM_FILE_NAME));

            DataSetTestData.TestDataTableDataTable dtTestDataTable = new DataSetTestData.TestDataTableDataTable();
            Assert.True(CsvConverter.GetListDataInfo(Path.Combine(strPicked, "record"), ref dtTestDataTable));

            Assert.Equal(2, dtTestDataTable.Rows.Count);
            DataSetTestData.TestDataTableRow rowAuto = dtTestDataTable.Select("TestFolderPath LIKE '*0001'").Cast<DataSetTestData.TestDataTableRow>().Single();
            // 使用不可文字は全角に置換され、自動命名の番号が付く
            Assert.Equal("Line：A001", rowAuto.TestName);
            Assert.Equal("2024/01/02 03:04:05", rowAuto.TestDate);
            Assert.Equal(5, rowAuto.Printer);
            Assert.Equal(7, rowAuto.Storage);
            Assert.Equal(5000, rowAuto.Memory);
            Assert.Equal("2/2", rowAuto.MemoryFile);
            Assert.Equal(2, rowAuto.MemoryStartBlockNo);
            Assert.Equal(new[] { 12, 9, 15 }, new[] { rowAuto.PrinterCycle, rowAuto.StorageCycle, rowAuto.MemoryCycle });
            Assert.Equal("Line：A001_20240102-030405-0001", rowAuto.CsvSubFolderName);
            Assert.False(rowAuto.Target);

            DataSetTestData.TestDataTableRow rowPlain = dtTestDataTable.Select("TestName = 'Plain'").Cast<DataSetTestData.TestDataTableRow>().Single();
            Assert.Equal("Plain_plain", rowPlain.CsvSubFolderName);
            Assert.Equal("0/0", rowPlain.MemoryFile);
            Assert.Equal(0, rowPlain.Printer + rowPlain.Storage + rowPlain.Memory);
        }
    }
}
