/*
 * Settings dialog. The constructor copies each Properties.Settings.Default value into svvViewData.
 * Window_Loaded fills the sampling-type list, binds the window to svvViewData, derives the trigger
 * controls from TriggerInfoOpt, and lists the tests from dtTestDataTable. The opener must set
 * dtTestDataTable and intTestNameSelectNum before the window loads. Choosing a test fills the info
 * labels through CsvConverter, and OK records the chosen index and raises bolSettingChangeFlag.
 * Nothing here writes back to Settings; the results stay in svvViewData and the public fields
 * after Close.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using RA3100FileConverterWPF.Properties;

namespace RA3100FileConverterWPF
{
    // SettingWindow.xamlの相互作用ロジック
    public partial class SettingWindow : Window
    {
        // グローバル変数
        public DataSetTestData.TestDataTableDataTable dtTestDataTable;
        /// <summary>
        /// Used both ways: read on load to preselect a test, and overwritten by OK with the chosen
        /// index.
        /// </summary>
        public int intTestNameSelectNum;
        /// <summary>
        /// Starts false and only Btn_OK_Click sets it, so Cancel or the title-bar close leave it
        /// false.
        /// </summary>
        public bool bolSettingChangeFlag;
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body fills it.
        /// </summary>
        public SettingValView svvViewData = new SettingValView();

        public SettingWindow()
        {
            // Values loaded after this are not shown until Window_Loaded assigns DataContext.
            InitializeComponent();

            // 現在の設定値を画面表示用データに読み込む
            svvViewData.MaxSize = Settings.Default.OUTPUT_DATA_MAXSIZE;
            svvViewData.Printer = Settings.Default.PRINTER_CHECK_FLAG;
            svvViewData.PrinterStartPoint = Settings.Default.PRINTER_START_POINT;
            svvViewData.PrinterEndPoint = Settings.Default.PRINTER_END_POINT;
            svvViewData.PrinterThinning = Settings.Default.PRINTER_THINNING_VALUE;
            svvViewData.Storage = Settings.Default.STORAGE_CHECK_FLAG;
            svvViewData.StorageStartPoint = Settings.Default.STORAGE_START_POINT;
            svvViewData.StorageEndPoint = Settings.Default.STORAGE_END_POINT;
            svvViewData.StorageThinning = Settings.Default.STORAGE_THINNING_VALUE;
            svvViewData.Memory = Settings.Default.MEMORY_CHECK_FLAG;
            svvViewData.MemoryStartPoint = Settings.Default.MEMORY_START_POINT;
            svvViewData.MemoryEndPoint = Settings.Default.MEMORY_END_POINT;
            svvViewData.MemoryThinning = Settings.Default.MEMORY_THINNING_VALUE;

            // 出力ファイル形式(CSV:0,MDF4:1)
            svvViewData.OutputFileFormat = Settings.Default.OUTPUT_FILE_FORMAT;

            // 印字・記憶データ連結出力、保存・記憶データ連結出力
            svvViewData.DataJoinPM = Settings.Default.DATA_JOIN_PRINTER_MEMORY;
            svvViewData.DataJoinSM = Settings.Default.DATA_JOIN_STORAGE_MEMORY;

            // トリガ情報オプション(なし:-1,記憶:0,印字/保存:1)
            svvViewData.TriggerInfoOpt = Settings.Default.TRIGGER_INFO_OPTION;

            // 外部サンプリング情報
            svvViewData.ExtSamplingDelta = Settings.Default.EXTERNAL_SAMPLING_DELTA;
            svvViewData.ExtSamplingUnit = Settings.Default.EXTERNAL_SAMPLING_UNIT;
            // GetSamplingText later reads this type when a test is selected, so the sampling
            // labels use the dialog's current value.
            svvViewData.ExtSamplingType = Settings.Default.EXTERNAL_SAMPLING_TYPE;

            // 使用不可文字置換え選択
            svvViewData.InvalidCharsMode = Settings.Default.INVALID_CHARS_MODE;

            // リストセパレータ、小数点記号
            svvViewData.ListSeparator = Settings.Default.LIST_SEPARATOR;
            svvViewData.DecimalSymbol = Settings.Default.DECIMAL_SYMBOL;

            // ヘッダ項目出力ON/OFF
            svvViewData.HeaderOutput = Settings.Default.HEADER_OUTPUT_FLAG;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 外部サンプリング種別の選択肢（バインディング前に設定して選択番号を保つ）
            cmb_ExtSamplingType.ItemsSource = CsvConverter.estrExtSamplingSignalName;

            // バインディング
            this.DataContext = svvViewData;

            // トリガ情報オプションの表示
            chkb_TriggerInfoOpt.IsChecked = (svvViewData.TriggerInfoOpt == (int)CsvConverter.enumTriggerInfoOpt.OptionNone);
            rdb_TriggerPrinterSSD.IsChecked = (svvViewData.TriggerInfoOpt == (int)CsvConverter.enumTriggerInfoOpt.OptionPS);
            // The memory radio is checked for any value other than OptionPS, including OptionNone,
            // so unticking the checkbox later falls back to memory.
            rdb_TriggerMemory.IsChecked = (svvViewData.TriggerInfoOpt != (int)CsvConverter.enumTriggerInfoOpt.OptionPS);
            // Writes the derived value back into svvViewData. For example, a stored value that is
            // neither OptionNone nor OptionPS becomes OptionM, and for OptionNone both radios end
            // disabled.
            SetTriggerInfoOpt();

            // テスト名の一覧（一覧が空の時は何も表示しない）
            if (dtTestDataTable != null)
            {
                // DefaultView makes each item a DataRowView, which Cmb_TestName_SelectionChanged
                // relies on.
                cmb_TestName.ItemsSource = dtTestDataTable.DefaultView;
                // An out-of-range index leaves nothing selected and the labels empty; a valid one
                // raises SelectionChanged and fills them.
                if ((intTestNameSelectNum >= 0) && (intTestNameSelectNum < cmb_TestName.Items.Count))
                {
                    cmb_TestName.SelectedIndex = intTestNameSelectNum;
                }
                else { }
            }
            else { }
        }

        private void Cmb_TestName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 選択されたテストの情報を表示する
            DataRowView drvTmpItem = cmb_TestName.SelectedItem as DataRowView;
            // Null when nothing is selected, for example when the list is empty.
            if (drvTmpItem == null)
            {
                return;
            }
            // Safe to cast because the table creates only TestDataTableRow rows.
            DataSetTestData.TestDataTableRow rowTestData = (DataSetTestData.TestDataTableRow)drvTmpItem.Row;

            lbl_TestDate.Content = rowTestData.TestDate;
            lbl_PrinterDataValue.Content = rowTestData.Printer.ToString();
            lbl_StorageDataValue.Content = rowTestData.Storage.ToString();
            lbl_MemoryDataValue.Content = rowTestData.Memory.ToString();

            // サンプリング周波数
            lbl_PrinterSampling.Content = GetSamplingText(rowTestData.PrinterCycle);
            lbl_StorageSampling.Content = GetSamplingText(rowTestData.StorageCycle);
            lbl_MemorySampling.Content = GetSamplingText(rowTestData.MemoryCycle);

            // 記憶データの開始ブロックとトリガ位置（記憶データのブロックがある時だけ）
            if (rowTestData.MemoryRecBlockNum != 0)
            {
                lbl_MemoryBlockNo.Content = rowTestData.MemoryStartBlockNo.ToString();
                lbl_MemoryTriggerPoint.Content = CsvConverter.GetMemoryTriggerPoint(rowTestData.TestFolderPath, rowTestData.MemoryStartBlockNo).ToString();
            }
            else
            {
                lbl_MemoryBlockNo.Content = string.Empty;
                lbl_MemoryTriggerPoint.Content = string.Empty;
            }
        }

        /// <summary>
        /// Only the text output is kept; the cycle value, unit and seconds ratio returned by
        /// reference are discarded.
        /// </summary>
        private string GetSamplingText(int intSamplingCycle)
        {
            // サンプリング周期の表示文字列を取得する
            double dblTmpSamplingCycle = 0;
            string strTmpSamplingUnit = string.Empty;
            string strTmpSamplingText = string.Empty;
            double dblTmpSamplingSecRatio = 0;

            CsvConverter.GetSamplingCycleVal(intSamplingCycle, svvViewData.ExtSamplingType, ref dblTmpSamplingCycle, ref strTmpSamplingUnit, ref strTmpSamplingText, ref dblTmpSamplingSecRatio);

            return strTmpSamplingText;
        }

        private void TriggerInfoOpt_Click(object sender, RoutedEventArgs e)
        {
            // トリガ情報オプションの操作
            SetTriggerInfoOpt();
        }

        /// <summary>
        /// The checkbox takes precedence over the radios. Ticked gives OptionNone; otherwise the PS
        /// radio gives OptionPS, and anything else gives OptionM.
        /// </summary>
        private void SetTriggerInfoOpt()
        {
            // チェックボックスとラジオボタンからトリガ情報オプションの値を決める
            if (chkb_TriggerInfoOpt.IsChecked == true)
            {
                svvViewData.TriggerInfoOpt = (int)CsvConverter.enumTriggerInfoOpt.OptionNone;
            }
            else if (rdb_TriggerPrinterSSD.IsChecked == true)
            {
                svvViewData.TriggerInfoOpt = (int)CsvConverter.enumTriggerInfoOpt.OptionPS;
            }
            else
            {
                svvViewData.TriggerInfoOpt = (int)CsvConverter.enumTriggerInfoOpt.OptionM;
            }

            // 変換しない時はラジオボタンを選べなくする
            rdb_TriggerMemory.IsEnabled = (chkb_TriggerInfoOpt.IsChecked != true);
            rdb_TriggerPrinterSSD.IsEnabled = (chkb_TriggerInfoOpt.IsChecked != true);
        }

        /// <summary>
        /// SelectedIndex is -1 when the list is empty or unselected, and then the incoming index is
        /// kept.
        /// </summary>
        private void Btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // 選択中のテスト名の番号を戻す（一覧が空の時は元のまま）
            if (cmb_TestName.SelectedIndex >= 0)
            {
                intTestNameSelectNum = cmb_TestName.SelectedIndex;
            }
            else { }

            // 設定変更あり
            bolSettingChangeFlag = true;

            // ウィンドウを閉じる
            this.Close();
        }

        /// <summary>
        /// svvViewData may already differ from Settings, since SetTriggerInfoOpt writes it on every
        /// trigger click, so only bolSettingChangeFlag tells OK from Cancel.
        /// </summary>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // 設定を変更せずにウィンドウを閉じる
            this.Close();
        }
    }
}
