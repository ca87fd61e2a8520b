/*
 * Main window that lists recordings found under the record subfolder of a chosen folder and lets
 * the user mark, configure and convert them. One TestDataTableDataTable instance is kept for the
 * window's lifetime and is handed by reference to SettingWindow and ProgressBarWindow.
 * SetListUpdate clears and refills that table through CsvConverter.GetListDataInfo, and is called
 * at load, after a folder choice, on the refresh button and when the invalid-character mode
 * changes. A second, one-row grid sits above the list as a split header; its row is hidden, its
 * column widths are summed from the list's columns, and the two grids are scrolled horizontally
 * together. Settings changed in dialogs are written to Settings.Default and saved when the window
 * closes.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RA3100FileConverterWPF.Properties;
using System.Globalization;
using System.Collections.Generic;

namespace RA3100FileConverterWPF
{
    // MainWindow.xamlの相互作用ロジック
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Kept for the window's lifetime once created in Window_ContentRendered.
        /// </summary>
        private DataGridScrollSynchronizer ScrollSynchronizer;
        /// <summary>
        /// Both folder dialogs are kept as fields, so a path chosen in one opening is still set the
        /// next time that dialog opens in the same session.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog fdgRecFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
        private System.Windows.Forms.FolderBrowserDialog fdgCsvFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
        /// <summary>
        /// Cleared and refilled in place by SetListUpdate rather than replaced, so references held
        /// by the child windows stay valid.
        /// </summary>
        private DataSetTestData.TestDataTableDataTable dtTestDataTable = new DataSetTestData.TestDataTableDataTable();

        /// <summary>
        /// Parameterless delegate type used to wrap the lambda passed to Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void dgtDataGrid();   // 非同期処理用

        public MainWindow()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Title gets " Ver" plus major.minor.build from the executable's file version; the
            // revision part is left out.
            string strTmpVerInfo = string.Empty;
            // バージョン情報を取得
            FileVersionInfo myFinfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            strTmpVerInfo = " Ver";
            strTmpVerInfo += " " + myFinfo.FileMajorPart.ToString();
            strTmpVerInfo += "." + myFinfo.FileMinorPart.ToString();
            strTmpVerInfo += "." + myFinfo.FileBuildPart.ToString();
            Title += strTmpVerInfo;

            // Ver:1.0.1 : アプリバージョン情報の変数セット
            CsvConverter.strAppVersion = myFinfo.FileMajorPart.ToString() + "." + myFinfo.FileMinorPart.ToString() + "." + myFinfo.FileBuildPart.ToString();

            // Ver:1.0.1 : 現在環境の言語種別セット
            CsvConverter.strAppLanguage = CultureInfo.CurrentUICulture.Name;

            // Ver1.4.2 アプリ起動時にフルスケール情報登録
            if (Directory.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), CsvConverter.DEF_DEFINITION_FILE_FOLDER_NAME)))
            {
                // Full-scale data is loaded only when a def folder exists beside the executable;
                // otherwise no load is attempted.
                CsvConverter.GetFullScaleInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), CsvConverter.DEF_DEFINITION_FILE_FOLDER_NAME));
            }

            // Lists the last used folder right away, so the grid is filled when the window first
            // appears.
            SetListUpdate();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Persists every setting written during the session, including the last record and
            // save folders.
            Settings.Default.Save();
        }
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // クリックポイントからエラー回避用、内部的にはFALSEでないと分割した画面の表示がリサイズできない
            GetDataGridRow(dgv_TestListDummy, 0).Height = 0;

            // 表ヘッダの分割コントロールと表内容の分割コントロールの同期スクロールを設定
            List<DataGrid> listGrid = new List<DataGrid>();
            // The main list grid and the one-row header grid are passed together with Horizontal
            // so that their horizontal positions are kept together.
            listGrid.Add(dgv_TestList);
            listGrid.Add(dgv_TestListDummy);

            // Built here rather than in the constructor because both grids must already be
            // rendered.
            this.ScrollSynchronizer = new DataGridScrollSynchronizer(listGrid, SynchronizeDirection.Horizontal);

        }
        private void Btn_FolderSelect_Click(object sender, RoutedEventArgs e)
        {
            // 計測DATAフォルダの選択
            fdgRecFolderDialog.Description = Properties.Resources.InfoMsg02;
            // Opens at the last record folder when it still exists; otherwise the dialog keeps its
            // own starting path.
            fdgRecFolderDialog.ShowNewFolderButton = false;
            fdgRecFolderDialog.RootFolder = System.Environment.SpecialFolder.Desktop;
            if (Directory.Exists(Settings.Default.INITIAL_FOLDER_PATH) == true)
            {
                fdgRecFolderDialog.SelectedPath = Settings.Default.INITIAL_FOLDER_PATH;
            }

            // Cancelling leaves both the stored path and the current list unchanged.
            if (fdgRecFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Settings.Default.INITIAL_FOLDER_PATH = fdgRecFolderDialog.SelectedPath;
                // The chosen folder is saved before relisting because SetListUpdate reads it from
                // Settings.Default.
                SetListUpdate();
            }
        }
        private void Btn_ListUpdate_Click(object sender, RoutedEventArgs e)
        {
            // データグリッドビューをユーザ指定の表示にリフレッシュする。
            SetListUpdate();
        }
        private void Btn_Setting_Click(object sender, RoutedEventArgs e)
        {
            // Set only when the invalid-character mode changes, because that mode shapes TestName
            // and CsvSubFolderName when the list is built.
            bool bolCsvListRead = false;
            // 設定画面を開く
            SettingWindow subWin = new SettingWindow();
            // 設定画面の表示
            subWin.dtTestDataTable = this.dtTestDataTable;

            // The selected row's index is passed in, and the dialog's intTestNameSelectNum is used
            // afterwards to restore the selection.
            if (dgv_TestList.SelectedItem != null)
                subWin.intTestNameSelectNum = dgv_TestList.Items.IndexOf(dgv_TestList.SelectedItem);

            // 設定画面を表示する
            subWin.ShowDialog();

            // 設定画面から戻ってきた時の処理
            if (subWin.bolSettingChangeFlag == true)
            {
                // 設定変更時の処理
                if (Settings.Default.INVALID_CHARS_MODE != subWin.svvViewData.InvalidCharsMode)
                {
                    // The comparison must run before INVALID_CHARS_MODE is overwritten below, or
                    // the change could never be seen.
                    bolCsvListRead = true;
                }
                else { }
                // All values from the dialog are copied whenever it reports a change, even those
                // the user did not touch.
                Settings.Default.OUTPUT_DATA_MAXSIZE = subWin.svvViewData.MaxSize;
                Settings.Default.PRINTER_CHECK_FLAG = subWin.svvViewData.Printer;
                Settings.Default.PRINTER_START_POINT = subWin.svvViewData.PrinterStartPoint;
                Settings.Default.PRINTER_END_POINT = subWin.svvViewData.PrinterEndPoint;
                Settings.Default.PRINTER_THINNING_VALUE = subWin.svvViewData.PrinterThinning;
                Settings.Default.STORAGE_CHECK_FLAG = subWin.svvViewData.Storage;
                Settings.Default.STORAGE_START_POINT = subWin.svvViewData.StorageStartPoint;
                Settings.Default.STORAGE_END_POINT = subWin.svvViewData.StorageEndPoint;
                Settings.Default.STORAGE_THINNING_VALUE = subWin.svvViewData.StorageThinning;
                Settings.Default.MEMORY_CHECK_FLAG = subWin.svvViewData.Memory;
                Settings.Default.MEMORY_START_POINT = subWin.svvViewData.MemoryStartPoint;
                Settings.Default.MEMORY_END_POINT = subWin.svvViewData.MemoryEndPoint;
                Settings.Default.MEMORY_THINNING_VALUE = subWin.svvViewData.MemoryThinning;

                // [V1.0.3] 2023/0712 出力ファイル形式(CSV:0,EXCEL:1)
                Settings.Default.OUTPUT_FILE_FORMAT = subWin.svvViewData.OutputFileFormat;

                // [V1.0.7] 2023/0719 出力ファイル印字・記憶データ連結出力
                Settings.Default.DATA_JOIN_PRINTER_MEMORY = subWin.svvViewData.DataJoinPM;

                // [V1.1.16] 2023/0725 出力ファイル保存データ・記憶データ連続はしご読出し出力
                Settings.Default.DATA_JOIN_STORAGE_MEMORY = subWin.svvViewData.DataJoinSM;

                // Ver 1.2.1 2023.07.25 トリガ情報オプション追加
                Settings.Default.TRIGGER_INFO_OPTION = subWin.svvViewData.TriggerInfoOpt;

                // Ver 1.2.2 2023.07.25 追加サンプリング情報
                Settings.Default.EXTERNAL_SAMPLING_DELTA = subWin.svvViewData.ExtSamplingDelta;
                // The external sampling unit and type are stored together with the delta.
                Settings.Default.EXTERNAL_SAMPLING_UNIT = subWin.svvViewData.ExtSamplingUnit;
                Settings.Default.EXTERNAL_SAMPLING_TYPE = subWin.svvViewData.ExtSamplingType;

                // Ver 1.3.0　使用不可文字置換え選択
                Settings.Default.INVALID_CHARS_MODE = subWin.svvViewData.InvalidCharsMode;

                // Ver 1.3.4
                Settings.Default.LIST_SEPARATOR = subWin.svvViewData.ListSeparator;
                // The list separator and decimal symbol are stored as a pair.
                Settings.Default.DECIMAL_SYMBOL = subWin.svvViewData.DecimalSymbol;

                // Ver 1.4.2 ヘッダ項目出力ON/OFF
                Settings.Default.HEADER_OUTPUT_FLAG = subWin.svvViewData.HeaderOutput;

                // 出力可能な一覧の更新
                if (bolCsvListRead == true)
                {
                    // Relisting rebuilds every row with Target false, which is why the row at the
                    // stored index is marked again below.
                    SetListUpdate();
                }

                // テスト名の選択状態をライストに戻し処理
                ((DataSetTestData.TestDataTableRow)((System.Data.DataRowView)dgv_TestList.Items[subWin.intTestNameSelectNum]).Row).Target = true;

                // The row at the dialog's index is marked as a target and reselected, whether or
                // not the list was rebuilt.
                dgv_TestList.SelectedIndex = subWin.intTestNameSelectNum;
            }
            else { }
        }

        private void Btn_Convert_Click(object sender, RoutedEventArgs e)
        {
            // Rows are chosen by a DataTable filter on the Target column, so only rows marked true
            // are converted.
            DataSetTestData.TestDataTableRow[] dtTestRowAry;

            // 変換実行ターゲットの数量チェック
            dtTestRowAry = (DataSetTestData.TestDataTableRow[])this.dtTestDataTable.Select("Target = TRUE");

            if (dtTestRowAry.Length == 0)
            {
                // With no target rows, a warning is shown and no folder dialog opens.
                MessageBox.Show(Properties.Resources.ErrMsg05, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // 変換先フォルダ選択ダイアログ
            fdgCsvFolderDialog.Description = Properties.Resources.InfoMsg03;
            // Unlike the record folder dialog, this one lets the user create a new folder.
            fdgCsvFolderDialog.ShowNewFolderButton = true;
            fdgCsvFolderDialog.RootFolder = System.Environment.SpecialFolder.Desktop;
            // Opens at the last save folder when it still exists.
            if (Directory.Exists(Settings.Default.SAVE_FOLDER_PATH) == true)
            {
                fdgCsvFolderDialog.SelectedPath = Settings.Default.SAVE_FOLDER_PATH;
            }

            if (fdgCsvFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // フォルダの存在確認
                // Ver:1.2.1 出力フォルダ・データファイル名の文字列を引数でもたせて混合チェックする
                for (int cnt = 0; cnt < dtTestRowAry.Length; cnt++)
                {
                    // Each target's output subfolder is checked in turn, and at most one overwrite
                    // prompt appears.
                    if (Directory.Exists(Path.Combine(fdgCsvFolderDialog.SelectedPath, dtTestRowAry[cnt].CsvSubFolderName)) == true)
                    {
                        // 同じフォルダがあれば上書き確認
                        if (MessageBox.Show(Properties.Resources.InfoMsg01, Title, MessageBoxButton.OKCancel, MessageBoxImage.Warning) != MessageBoxResult.Cancel)
                        {
                            // OK ends the check, so later targets with existing folders are not
                            // asked about again.
                            break;
                        }
                        else
                        {
                            // 上書きしない場合はリターン
                            return;
                        }
                    }
                    else { };
                }
            }
            else
            {
                // Cancelling the folder dialog ends the conversion before any setting changes.
                return;
            }

            // 選択フォルダ保持
            Settings.Default.SAVE_FOLDER_PATH = fdgCsvFolderDialog.SelectedPath;

            // The save folder is stored before the progress window opens, and the same path is
            // opened once conversion completes.
            ProgressBarWindow SubProBarWin = new ProgressBarWindow();

            // プログレッシブバーウィンドウの表示開始
            SubProBarWin.dtTestDataTable = this.dtTestDataTable;
            // ShowDialog blocks until the progress window closes, and bolConvertCompletionFlag is
            // read afterwards.
            SubProBarWin.ShowDialog();

            // プログレッシブバーウィンドウ終了後
            if (SubProBarWin.bolConvertCompletionFlag == true)
            {
                // 変換終了され場合は、フォルダ移動
                Process.Start(Settings.Default.SAVE_FOLDER_PATH);
            }
            else { }

        }
        /// <summary>
        /// Closing the window goes through Window_Closing, so settings are saved here as well.
        /// </summary>
        private void Btn_End_Click(object sender, RoutedEventArgs e)
        {
            // アプリケーションの終了
            Close();
        }
        private void Btn_AllSelect_Click(object sender, RoutedEventArgs e)
        {
            // Nothing to change on an empty list.
            if (this.dtTestDataTable.Rows.Count == 0) return;

            for (int intCnt = 0; intCnt < dtTestDataTable.Rows.Count; intCnt++)
            {
                // Writes true to the first column of every row by index.
                dtTestDataTable.Rows[intCnt][0] = true;
            }
        }
        private void Btn_AllClear_Click(object sender, RoutedEventArgs e)
        {
            // Same early return as the select-all handler.
            if (this.dtTestDataTable.Rows.Count == 0) return;

            for (int intCnt = 0; intCnt < dtTestDataTable.Rows.Count; intCnt++)
            {
                // Writes false to the first column of every row by index.
                dtTestDataTable.Rows[intCnt][0] = false;
            }
        }
        /// <summary>
        /// A click toggles Target only when the current cell sits in the column shown first.
        /// DisplayIndex is checked, so reordering columns changes which column toggles.
        /// </summary>
        private void Dgv_TestList_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // ターゲットセルにチェック借りを追加する処理
            if (dgv_TestList.SelectedItem != null)
            {
                // Both a selected item and a current column are needed before the row is cast and
                // changed.
                if (dgv_TestList.CurrentCell.Column != null)
                {
                    if (dgv_TestList.CurrentCell.Column.DisplayIndex == 0)
                    {
                        // ターゲット変更
                        System.Data.DataRowView drv = (System.Data.DataRowView)dgv_TestList.SelectedItem;

                        ((DataSetTestData.TestDataTableRow)(drv.Row)).Target = !((DataSetTestData.TestDataTableRow)(drv.Row)).Target;
                    }
                }
            }
        }
        /// <summary>
        /// Custom Tab movement: Shift+Tab moves up a row and plain Tab moves down. e.Handled is
        /// never set, so the grid's own Tab handling still runs after these changes.
        /// </summary>
        private void Dgv_TestList_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Holds the cell made current by each branch below.
            DataGridCellInfo newCellInfo;
            // Set from the selected item's position in the grid's item list.
            int iSelectIndex = 0;

            // Only Tab is handled; any other key passes through untouched.
            if (e.Key == Key.Tab)
            {
                // With no row selected there is no position to move from, so Tab is left to the
                // grid.
                if (dgv_TestList.SelectedItem != null)
                {
                    // All moves below are computed from this index.
                    iSelectIndex = dgv_TestList.Items.IndexOf(dgv_TestList.SelectedItem);

                    // Any modifier combination other than exactly Shift falls into the downward
                    // branch.
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                    {
                        // 一行上に移動
                        // 先頭行の場合の処理
                        if (iSelectIndex == 0)
                        {
                            // On the first row, Shift+Tab keeps the selection and makes column 0
                            // of that row current.
                            newCellInfo = new DataGridCellInfo(dgv_TestList.Items[iSelectIndex], dgv_TestList.Columns[0]);
                            dgv_TestList.CurrentCell = newCellInfo;
                            return;
                        }
                        else { }

                        // Otherwise the row above is selected and its column 1 becomes current.
                        newCellInfo = new DataGridCellInfo(dgv_TestList.Items[iSelectIndex - 1], dgv_TestList.Columns[1]);
                        dgv_TestList.SelectedIndex = iSelectIndex - 1;
                        dgv_TestList.CurrentCell = newCellInfo;
                    }
                    else
                    {
                        // 一行下に移動
                        // 最下行の場合の処理
                        if (iSelectIndex + 1 == dgv_TestList.Items.Count)
                        {
                            // On the last row, Tab keeps the selection and makes column 6 current.
                            newCellInfo = new DataGridCellInfo(dgv_TestList.Items[iSelectIndex], dgv_TestList.Columns[6]);
                            dgv_TestList.CurrentCell = newCellInfo;
                            return;
                        }
                        else { }

                        // Otherwise selection moves down one row while the current cell is set to
                        // column 6 of the row being left.
                        newCellInfo = new DataGridCellInfo(dgv_TestList.Items[iSelectIndex], dgv_TestList.Columns[6]);
                        dgv_TestList.SelectedIndex = iSelectIndex + 1;
                        dgv_TestList.CurrentCell = newCellInfo;
                    }
                }
            }
        }
        /// <summary>
        /// Focus landing on the header grid is passed on to the list grid, with row 0 selected.
        /// </summary>
        private void Dgv_TestListDummy_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus is moved before the selection and current cell are set.
            dgv_TestList.Focus();
            // Row 0 is selected even when the list is empty.
            dgv_TestList.SelectedIndex = 0;
            // The current cell is set only when a row exists, because Items[0] would fail on an
            // empty list.
            if (dgv_TestList.Items.Count != 0)
            {
                // Column 0 of the first row becomes current.
                DataGridCellInfo newCellInfo = new DataGridCellInfo(dgv_TestList.Items[0], dgv_TestList.Columns[0]);

                dgv_TestList.CurrentCell = newCellInfo;
            }
            else { }
        }
        /// <summary>
        /// Rebuilds the list from Settings.Default.INITIAL_FOLDER_PATH/record. Refresh, settings
        /// and convert are disabled first and re-enabled only when at least one recording is found,
        /// so every early return leaves them disabled. The folder button stays enabled so another
        /// folder can be chosen.
        /// </summary>
        private void SetListUpdate()
        {
            // These three buttons stay off unless GetListDataInfo returns true.
            btn_ListUpdate.IsEnabled = false;
            btn_Setting.IsEnabled = false;
            btn_Convert.IsEnabled = false;

            // データをクリア
            this.dgv_TestListDummy.Items.Clear();
            // One empty item gives the header grid the single row that Window_ContentRendered
            // hides and that GetDataGridRow(…, 0) needs.
            this.dgv_TestListDummy.Items.Add(string.Empty);
            // Cleared in place, so the child windows holding this same table also see it emptied.
            this.dtTestDataTable.Clear();

            // レコードフォルダの有無を確認
            if (Directory.Exists(Settings.Default.INITIAL_FOLDER_PATH))
            {
                // The label's text then serves as the base path for the record folder lookup
                // below.
                lbl_FoldrePath.Content = Settings.Default.INITIAL_FOLDER_PATH;
            }
            else
            {
                // A missing folder blanks the label and stops silently, with no message.
                lbl_FoldrePath.Content = string.Empty;
                // This return, like the next one, skips the DataContext binding and column-width
                // update at the end.
                return;
            }

            // 選択フォルダ配下にrecordフォルダが存在するかで対象フォルダ位置を判断する
            if (Directory.Exists(Path.Combine(lbl_FoldrePath.Content.ToString(), CsvConverter.DEF_DATA_FOLDER_NAME)) == false)
            {
                // 計測ファイルの存在確認
                MessageBox.Show(Properties.Resources.ErrMsg06, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                // A folder without a record subfolder gets a warning and an empty, disabled list.
                return;
            }
            else
            {
                // The table is passed by ref, but GetListDataInfo only adds rows to it.
                if (CsvConverter.GetListDataInfo(Path.Combine(lbl_FoldrePath.Content.ToString(), CsvConverter.DEF_DATA_FOLDER_NAME), ref dtTestDataTable) == true)
                {
                    // A false result (no qualifying subfolders) still binds and refreshes the
                    // now-empty table below.
                    btn_ListUpdate.IsEnabled = true;
                    btn_Setting.IsEnabled = true;
                    btn_Convert.IsEnabled = true;
                }
                else { }
            }

            // Binds the same table instance each time.
            dgv_TestList.DataContext = dtTestDataTable;

            // 一覧データ更新
            this.dgv_TestList.Items.Refresh();

            // ディミットデータグリッドビューの列幅を設定
            SetDataGridDummyColumnsWidth();
        }
        /// <summary>
        /// Returns the row container at rowIndex from dgv_TestListDummy. If virtualization has not
        /// generated it yet, layout is forced and the item is scrolled into view, then the lookup
        /// is tried once more. The result can still be null.
        /// </summary>
        private DataGridRow GetDataGridRow(System.Windows.Controls.DataGrid dataGrid, int rowIndex)
        {
            // The container generator of dgv_TestListDummy is used for both lookups.
            System.Windows.Controls.ItemContainerGenerator generator = dgv_TestListDummy.ItemContainerGenerator;
            // ContainerFromIndex returns null for a row whose container has not been generated.
            DataGridRow row = (DataGridRow)generator.ContainerFromIndex(rowIndex);
            // A null container triggers the forced layout and scroll before the second lookup.
            if (row == null)
            {
                // Forcing layout and scrolling the item into view makes the grid generate its
                // container.
                dgv_TestListDummy.UpdateLayout();
                // The header grid's item at rowIndex is what gets scrolled into view.
                object item = dgv_TestListDummy.Items[rowIndex];
                dgv_TestListDummy.ScrollIntoView(item);
                // The second lookup runs after the container has been generated.
                row = (DataGridRow)generator.ContainerFromIndex(rowIndex);
            }
            // The caller receives the container, or null if it was still not generated.
            return row;
        }
        /// <summary>
        /// Sizes the three header columns to span the list's columns: header 0 = list 0+1+2, header
        /// 1 = list 3+4+5, header 2 = list 6. For example, list widths 30, 120 and 80 give header
        /// column 0 a width of 230.
        /// </summary>
        private void SetDataGridDummyColumnsWidth()
        {
            // Captured by the lambda and reused for each of the three sums.
            double dblTmpVal = 0;

            // 列幅の確定後に反映するため非同期で実行する
            this.Dispatcher.BeginInvoke
            (
                new dgtDataGrid(() =>
                {
                    // TEST NAME
                    dblTmpVal = this.dgv_TestList.Columns[0].ActualWidth
                                + this.dgv_TestList.Columns[1].ActualWidth
                                + this.dgv_TestList.Columns[2].ActualWidth;

                    // The first header column spans list columns 0 through 2.
                    this.dgv_TestListDummy.Columns[0].Width = dblTmpVal;

                    // TEST DATE
                    dblTmpVal = this.dgv_TestList.Columns[3].ActualWidth
                                + this.dgv_TestList.Columns[4].ActualWidth
                                + this.dgv_TestList.Columns[5].ActualWidth;

                    // The second header column spans list columns 3 through 5.
                    this.dgv_TestListDummy.Columns[1].Width = dblTmpVal;

                    // MEMORY
                    dblTmpVal = this.dgv_TestList.Columns[6].ActualWidth;

                    // The last header column matches list column 6 alone.
                    this.dgv_TestListDummy.Columns[2].Width = dblTmpVal;
                }),
                System.Windows.Threading.DispatcherPriority.Loaded,
                new object[0]
            );
        }
    }
}
