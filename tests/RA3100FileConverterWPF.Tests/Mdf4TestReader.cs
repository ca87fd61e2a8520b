using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RA3100FileConverterWPF.Tests
{
    /// <summary>
    /// テスト用のMDF 4.10ファイル読込み(ID→HD(64)→DG→CG→CN/CC/TX→DT)。各ブロックの
    /// 位置(8の倍数)・識別子・長さを確かめ、合わなければInvalidDataExceptionを投げる
    /// </summary>
    internal sealed class Mdf4TestReader
    {
        /// <summary>
        /// 1チャンネル(CNとそのCC)。CCがなければ恒等変換(オフセット0、ゲイン1)
        /// </summary>
        internal sealed class Channel
        {
            public string strName, strUnit, strComment;
            public int intType, intSyncType, intDataType, intBitOffset, intByteOffset, intBitCount, intFlags;
            public double dblRangeMin, dblRangeMax;
            public bool bolHasCC;
            public double dblCCOffset = 0, dblCCGain = 1;
        }

        private readonly byte[] bytFile;
        public readonly string strFileId, strFormatId, strProgramId, strAcqName, strCGComment;
        public readonly int intVersionNo, intDataBytes;
        public readonly long lngCycleCount;
        public readonly byte[] bytData;
        public readonly List<Channel> lstChannels = new List<Channel>();

        public Mdf4TestReader(string strPath)
        {
            bytFile = File.ReadAllBytes(strPath);
            strFileId = Encoding.ASCII.GetString(bytFile, 0, 8);
            strFormatId = Encoding.ASCII.GetString(bytFile, 8, 8);
            strProgramId = Encoding.ASCII.GetString(bytFile, 16, 8);
            intVersionNo = BitConverter.ToUInt16(bytFile, 28);

            long lngHD = Block(64, "##HD");
            Block(Link(lngHD, 1), "##FH");
            long lngDG = Block(Link(lngHD, 0), "##DG");
            long lngCG = Block(Link(lngDG, 1), "##CG");
            long lngDT = Block(Link(lngDG, 2), "##DT");
            if (bytFile[DataPos(lngDG)] != 0) throw new InvalidDataException("record id size is not 0");
            bytData = bytFile.Skip((int)lngDT + 24).Take((int)(Int64At(lngDT + 8) - 24)).ToArray();

            strAcqName = Text(Link(lngCG, 2));
            strCGComment = Text(Link(lngCG, 5));
            lngCycleCount = Int64At(DataPos(lngCG) + 8);
            intDataBytes = BitConverter.ToInt32(bytFile, DataPos(lngCG) + 24);

            for (long lngCN = Link(lngCG, 1); lngCN != 0; lngCN = Link(lngCN, 0))
            {
                int intPos = DataPos(Block(lngCN, "##CN"));
                Channel chnItem = new Channel
                {
                    strName = Text(Link(lngCN, 2)), strUnit = Text(Link(lngCN, 6)), strComment = Text(Link(lngCN, 7)),
                    intType = bytFile[intPos], intSyncType = bytFile[intPos + 1], intDataType = bytFile[intPos + 2], intBitOffset = bytFile[intPos + 3],
                    intByteOffset = BitConverter.ToInt32(bytFile, intPos + 4), intBitCount = BitConverter.ToInt32(bytFile, intPos + 8),
                    intFlags = BitConverter.ToInt32(bytFile, intPos + 12),
                    dblRangeMin = BitConverter.ToDouble(bytFile, intPos + 24), dblRangeMax = BitConverter.ToDouble(bytFile, intPos + 32)
                };
                if (Link(lngCN, 4) != 0)
                {
                    // 線形変換(cc_type 1、値2つ: オフセット、ゲイン)のみ読む
                    int intCCPos = DataPos(Block(Link(lngCN, 4), "##CC"));
                    if (bytFile[intCCPos] != 1 || BitConverter.ToUInt16(bytFile, intCCPos + 6) != 2) throw new InvalidDataException("CC of " + chnItem.strName + " is not linear");
                    chnItem.bolHasCC = true;
                    chnItem.dblCCOffset = BitConverter.ToDouble(bytFile, intCCPos + 24);
                    chnItem.dblCCGain = BitConverter.ToDouble(bytFile, intCCPos + 32);
                }
                lstChannels.Add(chnItem);
            }
        }

        public Channel GetChannel(string strName)
        {
            return lstChannels.Single(c => c.strName == strName);
        }

        /// <summary>
        /// チャンネルの生値(データ型 4:double、2:符号付き整数、0:符号なし整数。バイト数=ビット数/8)
        /// </summary>
        public double[] GetRawValues(Channel chnItem)
        {
            return Enumerable.Range(0, (int)lngCycleCount).Select(i =>
            {
                int intPos = i * intDataBytes + chnItem.intByteOffset;
                switch (chnItem.intDataType * 100 + chnItem.intBitCount / 8)
                {
                    case 408: return BitConverter.ToDouble(bytData, intPos);
                    case 202: return BitConverter.ToInt16(bytData, intPos);
                    case 204: return BitConverter.ToInt32(bytData, intPos);
                    case 1: return bytData[intPos];
                    case 2: return BitConverter.ToUInt16(bytData, intPos);
                    default: throw new InvalidDataException("data type " + chnItem.intDataType + " of " + chnItem.intBitCount + " bits is not read");
                }
            }).ToArray();
        }

        /// <summary>
        /// チャンネルの物理値(オフセット + ゲイン × 生値)
        /// </summary>
        public double[] GetPhysicalValues(Channel chnItem)
        {
            return GetRawValues(chnItem).Select(d => chnItem.dblCCOffset + chnItem.dblCCGain * d).ToArray();
        }

        // ブロックが8の倍数の位置にあり、識別子が合い、ファイルに収まることを確かめて位置を返す
        private long Block(long lngOffset, params string[] strIdAry)
        {
            if (lngOffset <= 0 || lngOffset % 8 != 0 || bytFile.Length < lngOffset + 24
                || !strIdAry.Contains(Encoding.ASCII.GetString(bytFile, (int)lngOffset, 4)) || bytFile.Length < lngOffset + Int64At(lngOffset + 8))
            {
                throw new InvalidDataException("no " + string.Join("/", strIdAry) + " block at " + lngOffset);
            }
            return lngOffset;
        }

        private long Int64At(long lngPos) { return BitConverter.ToInt64(bytFile, (int)lngPos); }

        private long Link(long lngBlock, int intIndex) { return Int64At(lngBlock + 24 + intIndex * 8); }

        private int DataPos(long lngBlock) { return (int)(lngBlock + 24 + Int64At(lngBlock + 16) * 8); }

        // TX/MDブロックの文字列(UTF-8、終端0まで)。リンク0は空文字
        private string Text(long lngOffset)
        {
            if (lngOffset == 0) return string.Empty;
            int intStart = (int)Block(lngOffset, "##TX", "##MD") + 24;
            int intLength = (int)Int64At(lngOffset + 8) - 24;
            int intEnd = Array.IndexOf(bytFile, (byte)0, intStart, intLength);
            return Encoding.UTF8.GetString(bytFile, intStart, (intEnd < 0 ? intStart + intLength : intEnd) - intStart);
        }
    }
}
