/*
 * Converts the printer recording of one test by passing every argument, plus the printer folder
 * name constant, straight to ExeFileConvertPrinterStorage, which reads the data files and writes
 * the output.
 */
namespace RA3100FileConverterWPF
{
    partial class CsvConverter
    {
#region メソッド
        /// <summary>
        /// データファイル変換処理(印字)
        /// </summary>
        /// <param name="cToken">キャンセルトークン</param>
        /// <param name="pbvvViewData">進捗バービュー</param>
        /// <param name="dtRow">データセットクラス</param>
        /// <param name="bolReadFlag">リードフラグ</param>
        /// <param name="bolWriteFlag">ライトフラグ</param>
        /// <param name="intActiveChVal">活性チャンネルの数</param>
        /// <param name="strOutputFolderPath">抽出変換ファイル物格納フォルダ</param>
        private static void ExeFileConvertPrinter(System.Threading.CancellationToken cToken, ProgressBarValView pbvvViewData, DataSetTestData.TestDataTableRow dtRow, ref bool bolReadFlag, ref bool bolWriteFlag, ref int intActiveChVal, string strOutputFolderPath)
        {
            // The ref flags and active channel count are passed through, so the caller sees
            // whatever values the storage routine sets.
            ExeFileConvertPrinterStorage(DEF_REC_DATA_FOLDER_NAME_PRINTER, cToken, pbvvViewData, dtRow, ref bolReadFlag, ref bolWriteFlag, ref intActiveChVal, strOutputFolderPath);
        }
#endregion
    }
}
