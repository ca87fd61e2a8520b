using System;
using System.Runtime.InteropServices;
using System.IO.MemoryMappedFiles;

namespace RA3100FileConverterWPF
{
    internal partial class CsvConverter
    {
        /// <summary>
        /// 設定情報
        /// </summary>
        /// <remarks>
        /// 各チャンネル毎に情報がある場合は配列にする
        /// </remarks>
        public struct SettingInfo
        {
            /// <summary>
            /// chN有効フラグ配列( F3000にあるような“N/A”情報を使用する。)
            /// </summary>
            public bool[] bolChActiveFlagAry;

            /// <summary>
            /// chNのモジュール区分
            /// </summary>
            public int intChModuleType;

            /// <summary>
            /// chN係数配列(A/D数値→物理数値へ換算の一次式に使用する係数(Y=aX+b の a) )
            /// </summary>
            public double[] dblChCoefAry;

            /// <summary>
            /// chN係数1配列(吸い取り実行モード＝16bit、バイポーラ　+
            /// 物理値切替モード＝物理値の場合に使用。計算式未実装)
            /// </summary>
            public double[] dblChCoefPhysicalAry;

            /// <summary>
            /// chN種類文字配列(グループブロックで設定したグループ名を使用する)
            /// </summary>
            public string[] strChNameAry;

            /// <summary>
            /// 実行データ種類配列
            /// </summary>
            public int[] intChTypeAry;

            /// <summary>
            /// chN計測レンジGAIN配列(計測レンジのGAINの値)
            /// </summary>
            public double[] dblChGainAry;

            /// <summary>
            /// chN計測レンジOFFSET配列(生波形の分解能等から実装機の元電源に依存する挙動を模擬するため適用。挙動要確認であり消すかもしれないため未定。)
            /// </summary>
            public double[] dblChOffsetAry;

            /// <summary>
            /// chN計測レンジGAIN配列MDF用(MDF計測レンジのGAINの値)
            /// </summary>
            public double[] dblChGainMDFAry;

            /// <summary>
            /// chN計測レンジOFFSET配列MDF用(生波形の分解能等から実装機の元電源に依存する挙動を模擬するため適用。挙動要確認であり消すかもしれないため未定。なおMDF用オフセットは一次係数=0とし=-1倍値とすること)
            /// </summary>
            public double[] dblChOffsetMDFAry;

            /// <summary>
            /// chN極性反転配列(リミットやトレンドにおける、A/Dの値が”mdf-low　～　mdf-high”なら記録という考え方において、チャンネルに対して極性反転して記録するかどうか)
            /// </summary>
            public bool[] bolChWaveInversionAry;

            /// <summary>
            /// chN記録区分A配列(波形演算や別系列記録のような、生波形とは次元が異なるチャンネルには、A/Dの値が dblCalcParameter1Ary ～ dblCalcParameter2Ary なら生波形に相当するチャンネルを記録という考え方で記録する)
            /// </summary>
            public double[] dblCalcParameter1Ary;

            /// <summary>
            /// chN記録区分B配列(波形演算や別系列記録のような、生波形とは次元が異なるチャンネルには、A/Dの値が dblCalcParameter1Ary ～ dblCalcParameter2Ary なら生波形に相当するチャンネルを記録という考え方で記録する)
            /// </summary>
            public double[] dblCalcParameter2Ary;

            /// <summary>
            /// chN単位配列(単位文字列。ユニコードをそのまま取り扱える)
            /// </summary>
            public string[] strChUnitAry;

            public SettingInfo(int intAryVal)
            {
                bolChActiveFlagAry = new bool[intAryVal];
                intChModuleType = 0;
                dblChCoefAry = new double[intAryVal];
                dblChCoefPhysicalAry = new double[intAryVal]; // 現行は物理値での調整指示は継続実装しないものとしたため未参照。
                strChNameAry = new string[intAryVal];
                intChTypeAry = new int[intAryVal];
                dblChGainAry = new double[intAryVal];
                dblChOffsetAry = new double[intAryVal];   // 現行はオフセットは理想値0にした場合の挙動を求められているため、0固定としてよい
                dblChGainMDFAry = new double[intAryVal];
                dblChOffsetMDFAry = new double[intAryVal];   // 現行はオフセットは理想値0にした場合の挙動を求められているため、0固定としてよい
                bolChWaveInversionAry = new bool[intAryVal];
                dblCalcParameter1Ary = new double[intAryVal];
                dblCalcParameter2Ary = new double[intAryVal];
                strChUnitAry = new string[intAryVal];
            }
        }

        /// <summary>
        /// AD生データ(それぞれ任意の回数サンプリングの実施結果として得る数値)
        /// </summary>
        /// <remarks>
        /// 各チャンネル毎に情報がある場合は配列にする
        /// </remarks>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AdData
        {
            /// <summary>
            /// AD値情報配列(64chの数値)
            /// </summary>
            public short[] shtAdDataAry;
            public void Initialize(int intAryVal)
            {
                shtAdDataAry = new short[intAryVal];
            }
        }

        /// <summary>
        /// AD生データ(それぞれ任意の回数サンプリングの実施結果として得る数値)
        /// </summary>
        /// <remarks>
        /// 各チャンネル毎に情報がある場合は配列にする
        /// </remarks>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AdStatusData
        {
            /// <summary>
            /// AD値情報配列(64chの数値)
            /// </summary>
            public short[] shtAdDataAry;

            /// <summary>
            /// ステータス情報配列(リアル情報&のアナログ項目とAD項目が配置された配列データ)
            /// </summary>
            public Byte[] byStatusDataAry;

            public void Initialize(int intAryVal)
            {
                shtAdDataAry = new short[intAryVal];
                byStatusDataAry = new Byte[2];
            }
        }

        /// <summary>
        ///  AD生データ(それぞれ任意の回数サンプリングの実施結果として得る数値)
        /// </summary>
        /// <remarks>
        /// 各チャンネル毎に情報がある場合は配列にする
        /// </remarks>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PPData
        {
            /// <summary>
            /// ピークデータ情報配列(64chの数値。shtMax, shtMinの構造体としたもの)
            /// </summary>
            public MinMaxData[] intPPDataAry;

            /// <summary>
            /// ステータス情報配列(リアル情報&のアナログ項目とAD項目が配置された配列データ)
            /// </summary>
            public Byte[] byStatusDataAry;

            public void Initialize(int intAryVal)
            {
                intPPDataAry = new MinMaxData[intAryVal];
                byStatusDataAry = new Byte[2];
            }
        }

        /// <summary>
        /// 接合ポイントの情報(それぞれ、PS,Mの通し番号で、5レコードをひとつのデータ塊として、Mの方ではサンプル数を記録し、PSの方では-1の値を記録する)
        /// </summary>
        public struct MergeMemoryPoint
        {
            ///<summary>
            ///Meas.Info MinData 処理用PSのサイクル
            ///</summary>
            public double dblCyclePS;

            ///<summary>
            ///Meas.Info MinData 処理用Mのサイクル
            ///</summary>
            public double dblCycleM;

            ///<summary>
            ///Meas.Info RecPerond 処理用PSのSecRatio(60sかけて整数)
            ///</summary>
            public double dblSecRatioPS;

            ///<summary>
            ///Meas.Info RecPerond 処理用MのSecRatio(60sかけて整数)
            ///</summary>
            public double dblSecRatioM;

            ///<summary>
            ///Data.Condition 処理用のPSMにおけるPSのSecRatio(60sかけて整数)
            ///</summary>
            public double dblSecRatioPSM;

            /// <summary>
            /// 不連続ポイント(サンプリングカウンタ不連続地点)数
            /// </summary>
            public long int64SamplingCount;

            /// <summary>
            /// トリガポイント
            /// </summary>
            public long int64TriggerPoint;

            /// <summary>
            /// トリガポイントにてエンコードに使用しているサンプル数
            /// </summary>
            /// <remarks>
            /// Idxの開始と終了、WriteIndexの開始と終了の演算では使わないが、演算エラー検出用に記録してある。
            /// ※MDFRemake成果物ではこの情報を使用している。そのため流用。
            /// </remarks>
            public long int64TotalSampleCountAtTriggerPoint;

            /// <summary>
            /// 不連続ポイント(サンプリングカウンタ不連続地点)前のA/D開始値
            /// </summary>
            public decimal decStartPointData;

            /// <summary>
            /// 不連続ポイント(サンプリングカウンタ不連続地点)後のA/D開始値
            /// </summary>
            public decimal decEndPointData;

            /// <summary>
            /// 不連続情報においてインデックスにおける、不連続ポイント(サンプリングカウンタ不連続地点)の最終を記録すべきポイント値
            /// </summary>
            /// <remarks>
            /// Assignの処理中で計算して得たSecの値
            /// </remarks>
            public decimal decStartPoint;

            /// <summary>
            /// 不連続情報においてインデックスにおける、不連続ポイント(サンプリングカウンタ不連続地点)の先頭となる記録すべきポイント値
            /// </summary>
            /// <remarks>
            /// Assignの処理中で計算して得たSecの値
            /// </remarks>
            public decimal decEndPoint;

            /// <summary>
            /// 不連続情報においてライトインデックスにおける、不連続ポイント(サンプリングカウンタ不連続地点)の最終を記録すべきポイント値
            /// </summary>
            /// <remarks>
            /// Assignの処理中で計算して得たSecの値
            /// </remarks>
            public decimal decStartPointSP;    // 不連続情報においてライトインデックスにおける、不連続ポイント(サンプリングカウンタ不連続地点)の最終を記録すべきポイント値

            /// <summary>
            /// 不連続情報においてライトインデックスにおける、不連続ポイント(サンプリングカウンタ不連続地点)の先頭となる記録すべきポイント値
            /// </summary>
            /// <remarks>
            /// Assignの処理中で計算して得たSecの値
            /// </remarks>
            public decimal decEndPointSP;

            ///<summary>
            ///メモリブロック番号(0始まり)
            ///</summary>
            public int intBlockIndex;
        }

        /// <summary>
        /// 最小最大用の構造体
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MinMaxData
        {
            public short shtMinData;
            public short shtMaxData;
        }

        /// <summary>
        /// モジュール名のID
        /// </summary>
        public enum enumModuleNameID
        {
            /// <summary>
            /// RA30_101
            /// </summary>
            RA30_101 = 1,

            /// <summary>
            /// RA30_102
            /// </summary>
            RA30_102 = 2,

            /// <summary>
            /// RA30_103
            /// </summary>
            RA30_103 = 3,

            /// <summary>
            /// RA30_104
            /// </summary>
            RA30_104 = 4,

            /// <summary>
            /// RA30_105
            /// </summary>
            RA30_105 = 5,

            /// <summary>
            /// RA30_106
            /// </summary>
            RA30_106 = 6,

            /// <summary>
            /// RA30_107
            /// </summary>
            RA30_107 = 7,

            /// <summary>
            /// RA30_108
            /// </summary>
            RA30_108 = 8,

            /// <summary>
            /// RA30_109
            /// </summary>
            RA30_109 = 9,

            /// <summary>
            /// RA30_112
            /// </summary>
            RA30_112 = 12,

            /// <summary>
            /// RA30_113
            /// </summary>
            RA30_113 = 13
        }

        /// <summary>
        /// カンマの扱いの設定値
        /// </summary>
        public enum enumDecimalSymbol
        {
            /// <summary>
            /// ピリオド
            /// </summary>
            Period = 0,

            /// <summary>
            /// カンマ
            /// </summary>
            Comma = 1
        }

        /// <summary>
        /// リストセパレーターの設定値
        /// </summary>
        public enum enumListSeparator
        {
            /// <summary>
            /// コンマ
            /// </summary>
            Comma = 0,

            /// <summary>
            /// セミコロン
            /// </summary>
            Semicolon = 1,

            /// <summary>
            /// スペース
            /// </summary>
            Space = 2,

            /// <summary>
            /// タブ
            /// </summary>
            Tab = 3
        }

        /// <summary>
        /// 禁止文字の扱いの設定値
        /// </summary>
        public enum enumInvalidCharsMode
        {
            /// <summary>
            /// 全角
            /// </summary>
            FullWidth = 0,

            /// <summary>
            /// スペース
            /// </summary>
            Space = 1,

            /// <summary>
            /// 空欄
            /// </summary>
            Delete = 2
        }

        /// <summary>
        /// トリガ時間情報の記録方法の設定値
        /// </summary>
        public enum enumTriggerInfoOpt
        {
            /// <summary>
            /// なし
            /// </summary>
            OptionNone = -1,

            /// <summary>
            /// M取り込み
            /// </summary>
            OptionM = 0,

            /// <summary>
            /// PS取り込み
            /// </summary>
            OptionPS = 1,
        }

        /// <summary>
        /// 外部サンプリング種別の設定値(estrExtSamplingSignalNameのINDEX)
        /// </summary>
        public enum ExternalSampling
        {
            /// <summary>
            /// なし
            /// </summary>
            EnumExtSamplingNONE = 0,

            /// <summary>
            /// 時間
            /// </summary>
            EnumExtSamplingTime = 1,

            /// <summary>
            /// 角度
            /// </summary>
            EnumExtSamplingAngle = 2,

            /// <summary>
            /// 距離
            /// </summary>
            EnumExtSamplingDistance = 3
        }

        /// <summary>
        /// 出力フォーマットの設定値
        /// </summary>
        public enum enumOutputFileFormat
        {
            /// <summary>
            /// CSV出力
            /// </summary>
            CSV = 0,

            /// <summary>
            /// MDF4出力
            /// </summary>
            MDF4 = 1,
        }
    }
}
