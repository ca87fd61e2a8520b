/*
 * Holds a typed list of tests in a DataSet. One DataTable subclass creates fifteen columns with
 * defaults in its constructor and keeps each DataColumn in a public field. One DataRow subclass
 * exposes each column as a property that reads and writes it with a cast. The table overrides
 * NewRowFromBuilder and GetRowType, so NewRow, Select and the row builder all produce
 * TestDataTableRow objects. Each row caches its owning table to reach those column fields. Create
 * a row with NewTestDataTableRow, fill it, then add it with AddTestDataTableRow.
 */
using System;
using System.Data;

namespace RA3100FileConverterWPF
{
    /// <summary>
    /// テスト一覧の型付きデータセット
    /// </summary>
    public partial class DataSetTestData : DataSet
    {
        /// <summary>
        /// テスト一覧テーブル
        /// </summary>
        public class TestDataTableDataTable : DataTable
        {
            /// <summary>
            /// These fields are assigned once in the constructor, and the row properties index
            /// cells by these DataColumn objects rather than by name, so renaming a column string
            /// does not break the row accessors.
            /// </summary>
            public DataColumn TargetColumn, TestNameColumn, TestDateColumn, TestFolderPathColumn, CsvSubFolderNameColumn, MemoryFileColumn;
            public DataColumn PrinterColumn, StorageColumn, MemoryColumn;
            public DataColumn MemoryRecBlockNumColumn, MemoryBlockNumColumn, MemoryStartBlockNoColumn, PrinterCycleColumn, StorageCycleColumn, MemoryCycleColumn;

            public TestDataTableDataTable()
            {
                // DataView sorting, filtering or serialization that refers to the table uses this
                // name.
                TableName = "TestDataTable";
                // 列の作成(Targetは0列目)
                TargetColumn = AddColumn("Target", typeof(bool), false);
                // Every column gets a non-null default, so a freshly created row's getters cast
                // without error; a cell explicitly set to DBNull would make the matching cast
                // throw InvalidCastException.
                TestNameColumn = AddColumn("TestName", typeof(string), string.Empty);
                TestDateColumn = AddColumn("TestDate", typeof(string), string.Empty);
                TestFolderPathColumn = AddColumn("TestFolderPath", typeof(string), string.Empty);
                CsvSubFolderNameColumn = AddColumn("CsvSubFolderName", typeof(string), string.Empty);
                MemoryFileColumn = AddColumn("MemoryFile", typeof(string), string.Empty);
                // These three count columns are long while the block and cycle columns below are
                // int, and the row getters unbox to exactly these types, so a column type and its
                // getter must change together.
                PrinterColumn = AddColumn("Printer", typeof(long), 0L);
                StorageColumn = AddColumn("Storage", typeof(long), 0L);
                MemoryColumn = AddColumn("Memory", typeof(long), 0L);
                MemoryRecBlockNumColumn = AddColumn("MemoryRecBlockNum", typeof(int), 0);
                MemoryBlockNumColumn = AddColumn("MemoryBlockNum", typeof(int), 0);
                MemoryStartBlockNoColumn = AddColumn("MemoryStartBlockNo", typeof(int), 0);
                PrinterCycleColumn = AddColumn("PrinterCycle", typeof(int), 0);
                StorageCycleColumn = AddColumn("StorageCycle", typeof(int), 0);
                MemoryCycleColumn = AddColumn("MemoryCycle", typeof(int), 0);
            }

            /// <summary>
            /// Columns are appended in call order, so the ordinal of each column follows the
            /// constructor sequence, with Target at ordinal 0.
            /// </summary>
            private DataColumn AddColumn(string strName, Type typColumn, object objDefault)
            {
                DataColumn dcColumn = new DataColumn(strName, typColumn);
                dcColumn.DefaultValue = objDefault;
                Columns.Add(dcColumn);
                return dcColumn;
            }

            /// <summary>
            /// NewRow calls the overridden NewRowFromBuilder, which is why this cast succeeds; the
            /// row stays detached until it is added to Rows.
            /// </summary>
            public TestDataTableRow NewTestDataTableRow()
            {
                return (TestDataTableRow)NewRow();
            }

            public void AddTestDataTableRow(TestDataTableRow rowTestData)
            {
                // Rows.Add throws ArgumentException if the row is already in this table or belongs
                // to another table.
                Rows.Add(rowTestData);
            }

            /// <summary>
            /// Called by NewRow and by internal row creation such as loading data, so every row in
            /// this table is a TestDataTableRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TestDataTableRow(builder);
            }

            // Select()の戻り値をTestDataTableRow[]にする
            protected override Type GetRowType()
            {
                // Lets Select() return an array typed as TestDataTableRow[].
                return typeof(TestDataTableRow);
            }
        }

        /// <summary>
        /// テスト一覧の行
        /// </summary>
        public class TestDataTableRow : DataRow
        {
            /// <summary>
            /// Cached once so each property reaches its column field without recasting Table on
            /// every access.
            /// </summary>
            private readonly TestDataTableDataTable tableTestData;

            internal TestDataTableRow(DataRowBuilder builder) : base(builder)
            {
                // This cast holds because rows are built only through the table's
                // NewRowFromBuilder override.
                tableTestData = (TestDataTableDataTable)Table;
            }

            /// <summary>
            /// Each getter unboxes the stored object directly, so the cell must hold exactly the
            /// column's type.
            /// </summary>
            public bool Target { get { return (bool)this[tableTestData.TargetColumn]; } set { this[tableTestData.TargetColumn] = value; } }
            public string TestName { get { return (string)this[tableTestData.TestNameColumn]; } set { this[tableTestData.TestNameColumn] = value; } }
            public string TestDate { get { return (string)this[tableTestData.TestDateColumn]; } set { this[tableTestData.TestDateColumn] = value; } }
            public string TestFolderPath { get { return (string)this[tableTestData.TestFolderPathColumn]; } set { this[tableTestData.TestFolderPathColumn] = value; } }
            public string CsvSubFolderName { get { return (string)this[tableTestData.CsvSubFolderNameColumn]; } set { this[tableTestData.CsvSubFolderNameColumn] = value; } }
            public string MemoryFile { get { return (string)this[tableTestData.MemoryFileColumn]; } set { this[tableTestData.MemoryFileColumn] = value; } }
            public long Printer { get { return (long)this[tableTestData.PrinterColumn]; } set { this[tableTestData.PrinterColumn] = value; } }
            public long Storage { get { return (long)this[tableTestData.StorageColumn]; } set { this[tableTestData.StorageColumn] = value; } }
            public long Memory { get { return (long)this[tableTestData.MemoryColumn]; } set { this[tableTestData.MemoryColumn] = value; } }
            public int MemoryRecBlockNum { get { return (int)this[tableTestData.MemoryRecBlockNumColumn]; } set { this[tableTestData.MemoryRecBlockNumColumn] = value; } }
            public int MemoryBlockNum { get { return (int)this[tableTestData.MemoryBlockNumColumn]; } set { this[tableTestData.MemoryBlockNumColumn] = value; } }
            public int MemoryStartBlockNo { get { return (int)this[tableTestData.MemoryStartBlockNoColumn]; } set { this[tableTestData.MemoryStartBlockNoColumn] = value; } }
            public int PrinterCycle { get { return (int)this[tableTestData.PrinterCycleColumn]; } set { this[tableTestData.PrinterCycleColumn] = value; } }
            public int StorageCycle { get { return (int)this[tableTestData.StorageCycleColumn]; } set { this[tableTestData.StorageCycleColumn] = value; } }
            public int MemoryCycle { get { return (int)this[tableTestData.MemoryCycleColumn]; } set { this[tableTestData.MemoryCycleColumn] = value; } }
        }
    }
}
