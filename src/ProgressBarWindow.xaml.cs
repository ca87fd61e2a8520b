/*
 * Runs a CSV conversion of the test-data rows marked as targets on a background task while showing
 * its progress in this window. Window_Loaded selects the rows, sets up the progress values on a
 * shared view-model object and starts the task. The task reports progress through that same object
 * and sets the completion flag. The cancel button signals the shared cancellation token, waits for
 * the task to end and closes the window.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Media;
using RA3100FileConverterWPF.Properties;

namespace RA3100FileConverterWPF
{
    // ProgressBarWindow.xamlの相互作用ロジック
    public partial class ProgressBarWindow : Window
    {
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        private const int GWL_STYLE = -16;          // ウィンドウスタイルを取得・設定するための定数
        private const int WS_MAXIMIZEBOX = 0x10000; // 最大化ボタンを表示するための定数
        private const int WS_MINIMIZEBOX = 0x20000; // 最小化ボタンを表示するための定数
        private const int WS_MAXMINIMIZEBOX = 0x30000; // 最大化・最小化ボタンを表示するための定数
        private const int WS_SYSMENU = 0x80000;     // システム メニューを表示するための定数

        protected override void OnSourceInitialized(EventArgs e)
        {
            // ウィンドウ生成時に実行する処理。ここではクローズボタンを非表示にする
            base.OnSourceInitialized(e);
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            // ウィンドウスタイルを変更
            int style = GetWindowLong(hwnd, GWL_STYLE);
            // Clearing WS_SYSMENU removes the whole system menu, which also takes away the
            // title-bar close button, so the window can only be closed through the button.
            style &= ~WS_SYSMENU;               // クローズボタンの非表示
            SetWindowLong(hwnd, GWL_STYLE, style);
        }


        // グローバル変数
        public DataSetTestData.TestDataTableDataTable dtTestDataTable;
        public DataSetTestData.TestDataTableRow[] dtTestRowAry;
        private Task tskCsvConvert;
        private CancellationTokenSource ctTokenSource = new CancellationTokenSource();
        private CancellationToken ctToken;
        private ProgressBarValView pbvvViewData = new ProgressBarValView();
        // メッセージ表示用ウィンドウ名文字列
        private string strWindowTitle = string.Empty;

        /// <summary>
        /// Set to true only when the conversion succeeded without a cancellation request; public so
        /// the caller can read it after the window closes.
        /// </summary>
        public bool bolConvertCompletionFlag;


        public ProgressBarWindow()
        {
            InitializeComponent();

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // バインディング
            this.DataContext = pbvvViewData;

            // CSVファイルへの変換処理中にキャンセル操作があるとき
            ctToken = ctTokenSource.Token;

            strWindowTitle = this.Title;

            // 変換処理を開始する
            // 変更対象のデータ対象抜き出しと件数の取得
            dtTestRowAry = (DataSetTestData.TestDataTableRow[])dtTestDataTable.Select("Target = TRUE");

            // プロシーバの初期値
            pbvvViewData.ProBarWholeValue = 0;
            pbvvViewData.ProBarWholeMinimum = 0;
            // The overall bar runs one step past the row count: with 3 selected rows it spans 0 to
            // 4, and a successful finish sets the value to that maximum.
            pbvvViewData.ProBarWholeMaximum = dtTestRowAry.Length + 1;
            pbvvViewData.ProBarNameValue = 0;                       // 初期は0%から開始のため
            pbvvViewData.ProBarNameMinimum = 0;
            pbvvViewData.ProBarNameMaximum = 10;
            pbvvViewData.LabelName = "---";
            pbvvViewData.ButtonText = Properties.Resources.ProBar_btn_Cancel;
            pbvvViewData.ButtonCancel = true;

            // The token and the task are stored in fields here because the cancel handler uses
            // both.
            tskCsvConvert = Task.Run(() => { ExeTestDataToCsvConvert(ctToken, dtTestRowAry); });

        }
        /// <summary>
        /// After a successful conversion the same button reads OK. Clicking it then cancels an
        /// already finished task, and WaitAll returns at once, so the window simply closes.
        /// </summary>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // キャンセルボタンによる操作
            // ビジーカーソル表示
            pbvvViewData.ButtonCancel = false;
            // The wait cursor covers the time the UI thread is blocked in WaitAll below.
            pbvvViewData.WindowCursor = Cursors.Wait;


            // キャンセル用のトークンに対してキャンセルの要求
            ctTokenSource.Cancel();

            // キャンセルに伴う一連の処理がすべて終了するまで待つ
            Task.WaitAll(tskCsvConvert);

            // ウィンドウを閉じる
            this.Close();
        }
        private void ExeTestDataToCsvConvert(CancellationToken cToken, DataSetTestData.TestDataTableRow[] dtTestRowAry)
        {
            string strTmpConvertTargetStr = string.Empty;
            string strTmpExceptionStr = string.Empty;
            // On failure ExeFileConvert fills the two ref strings with the file being converted
            // and the exception text, which feed the error message below.
            if (CsvConverter.ExeFileConvert(cToken, dtTestRowAry, pbvvViewData, ref strTmpConvertTargetStr, ref strTmpExceptionStr) == true)
            {
                // 変換完了した時の処理
                if (cToken.IsCancellationRequested == false)
                {
                    // 変換処理にてユーザによるキャンセル操作がなかった
                    this.bolConvertCompletionFlag = true;

                    // 最後の調整（プログレスバーを仕上げ感をだす）
                    pbvvViewData.ProBarWholeValue = pbvvViewData.ProBarWholeMaximum;
                    // A cancelled run still gets the OK button below, but keeps the flag false and
                    // skips filling the bars and the sound.
                    pbvvViewData.ProBarNameValue = pbvvViewData.ProBarNameMaximum;

                    // 終了音の出力
                    SystemSounds.Asterisk.Play();
                }
                else { }

                // キャンセルボタンをOKボタンに変更
                pbvvViewData.ButtonText = Properties.Resources.ProBar_btn_OK;
            }
            else
            {
                // エラーメッセージの出力
                MessageBox.Show(String.Format(Properties.Resources.ErrMsg03, strTmpConvertTargetStr) + "\r\n" + "[Error Msg]" + "\r\n" + strTmpExceptionStr, strWindowTitle, MessageBoxButton.OK , MessageBoxImage.Error);
            }

        }
    }

}
