/*
 * Stand-in for the native MDF4 writer library that the converters call. The real library cannot be
 * had here, so this class was written from its callers (the CsvConverter conversion files) and
 * produces a real MDF 4.10 file: ID block, HD at offset 64, FH, one DG, one CG,
 * its CNs with linear CCs, TX/MD text blocks and a single DT block, little-endian and 8-byte aligned.
 *
 * Call order per file: CreateMDF4, CreateFH, CreateHD, CreateDG, CreateCG, then data chunks
 * (WriteData + SetCGCycleCount, repeated), then the channels (master first) with CreateCN, then
 * SaveMDF4 and CloseMDF4. The ID block, room for the HD and the DT header are written at create;
 * the data is streamed into the DT as it comes; SaveMDF4 appends every other block, then writes
 * the HD and patches the DT length. All state is held in private static fields (one file at a time).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace RA3100FileConverterWPF
{
    public class MDF4WriterAPI
    {
        // One channel as the callers marshal it. BitOffset and BitCount are in bytes, not bits;
        // DataType is the MDF4 data type code (0 unsigned int, 2 signed int, 4 float, all LE).
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct stChannelInfo
        {
            public int intCNType;
            public int intCNSyncType;
            public int intCNDataType;
            public int intCNBitOffset;
            public int intCNBitCount;
            public int intCNFlags;
            public double dblCNRangeMin;
            public double dblCNRangeMax;
            public double dblCCValGain;
            public double dblCCValOffset;
            public double dblCCRangeMin;
            public double dblCCRangeMax;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEF_TEXT_SIZE)]
            public string chCNTXName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEF_TEXT_SIZE)]
            public string chCNTXUnit;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEF_TEXT_SIZE)]
            public string chCNTXComment;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEF_TEXT_SIZE)]
            public string chCCTXName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEF_TEXT_SIZE)]
            public string chCCTXUnit;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEF_TEXT_SIZE)]
            public string chCCTXComment;
        }

        // Characters per inline string of stChannelInfo (the closing zero included)
        private const int DEF_TEXT_SIZE = 256;
        // Fixed places in the file: HD right after the 64-byte ID block, the DT right after the HD
        private const long DEF_HD_OFFSET = 64;
        private const long DEF_HD_LENGTH = 104;
        private const long DEF_DT_OFFSET = DEF_HD_OFFSET + DEF_HD_LENGTH;
        // CN flag "value range valid" and CC flag "physical range valid"
        private const uint DEF_CN_FLAG_RANGE_VALID = 0x08;
        private const ushort DEF_CC_FLAG_RANGE_VALID = 0x02;

        private static FileStream fsMdfFile = null;
        private static bool bolSaved = false;
        private static string strFHComment = null;
        private static string strHDComment = null;
        private static ulong ulngStartSeconds = 0;
        private static string strCGName = null;
        private static string strCGComment = null;
        private static uint uintCGDataBytes = 0;
        private static ulong ulngCycleCount = 0;
        private static long lngDataBytes = 0;
        private static List<stChannelInfo> lstChannels = new List<stChannelInfo>();

        #region Calls made by the converters
        // Opens a new file and writes the ID block, room for the HD and the DT header.
        // strLanguage is not stored in MDF 4.10; a file still open is finished first.
        public static void CreateMDF4(string strPath, string strProgram, int intVersion, string strLanguage)
        {
            if (fsMdfFile != null)
            {
                SaveMDF4();
                CloseMDF4();
            }

            strFHComment = null;
            strHDComment = null;
            ulngStartSeconds = 0;
            strCGName = null;
            strCGComment = null;
            uintCGDataBytes = 0;
            ulngCycleCount = 0;
            lngDataBytes = 0;
            lstChannels.Clear();
            bolSaved = false;

            fsMdfFile = new FileStream(strPath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);

            // ID block: file id, format version, program id, reserved, version number, rest zero
            byte[] bytId = new byte[DEF_HD_OFFSET];
            Encoding.ASCII.GetBytes("MDF     4.10    ").CopyTo(bytId, 0);
            Encoding.ASCII.GetBytes(((strProgram ?? string.Empty) + "        ").Substring(0, 8)).CopyTo(bytId, 16);
            BitConverter.GetBytes((ushort)intVersion).CopyTo(bytId, 28);
            fsMdfFile.Write(bytId, 0, bytId.Length);

            // Room for the HD, written at save once its links are known
            fsMdfFile.Write(new byte[DEF_HD_LENGTH], 0, (int)DEF_HD_LENGTH);

            // DT header; its length is patched at save
            WriteBlock("##DT", new long[0], new byte[0]);
        }

        // File history comment (XML), written as an MD block
        public static void CreateFH(string strXml)
        {
            strFHComment = strXml;
        }

        // Header comment (XML) and start time in Unix seconds. Those seconds are UTC, so the time
        // is written as UTC with no time flags; uintFlags is taken but not written.
        public static void CreateHD(string strXml, ulong ulngUnixSeconds, uint uintFlags)
        {
            strHDComment = strXml;
            ulngStartSeconds = ulngUnixSeconds;
        }

        // The file holds one data group; it is written at save
        public static void CreateDG()
        {
        }

        // The one channel group: acquisition name, comment and bytes per record
        public static void CreateCG(string strName, string strComment, int intRecordBytes)
        {
            strCGName = strName;
            strCGComment = strComment;
            uintCGDataBytes = (uint)intRecordBytes;
        }

        // Copies the marshalled channel at once, because the caller frees it right after the call
        public static void CreateCN(IntPtr ptrChannel)
        {
            lstChannels.Add((stChannelInfo)Marshal.PtrToStructure(ptrChannel, typeof(stChannelInfo)));
        }

        // Appends intByteCount record bytes to the DT block. uintBlockSize is the caller's chunk size;
        // this writer keeps all data in one DT block, so it is not needed.
        public static void WriteData(IntPtr ptrData, int intByteCount, uint uintBlockSize)
        {
            if (fsMdfFile == null || intByteCount <= 0)
            {
                return;
            }
            byte[] bytData = new byte[intByteCount];
            Marshal.Copy(ptrData, bytData, 0, intByteCount);
            fsMdfFile.Seek(0, SeekOrigin.End);
            fsMdfFile.Write(bytData, 0, intByteCount);
            lngDataBytes += intByteCount;
        }

        // Total records written so far (cumulative, not the records of the last chunk)
        public static void SetCGCycleCount(ulong ulngCumulativeRecords)
        {
            ulngCycleCount = ulngCumulativeRecords;
        }

        // Writes every block after the data, then the HD, and patches the DT length
        public static void SaveMDF4()
        {
            if (fsMdfFile == null || bolSaved)
            {
                return;
            }

            fsMdfFile.Seek(0, SeekOrigin.End);
            long lngFHComment = WriteText("##MD", strFHComment);
            long lngFH = WriteBlock("##FH", new long[] { 0, lngFHComment }, FileHistoryData());
            long lngHDComment = WriteText("##MD", strHDComment);

            // Channels from the last to the first, so that each one's next link is known
            long lngNextCN = 0;
            for (int i = lstChannels.Count - 1; 0 <= i; i--)
            {
                lngNextCN = WriteChannel(lstChannels[i], lngNextCN);
            }

            long lngCGName = WriteText("##TX", strCGName);
            long lngCGComment = WriteText("##TX", strCGComment);
            byte[] bytCG = new byte[32];
            BitConverter.GetBytes(ulngCycleCount).CopyTo(bytCG, 8);
            BitConverter.GetBytes(uintCGDataBytes).CopyTo(bytCG, 24);
            long lngCG = WriteBlock("##CG", new long[] { 0, lngNextCN, lngCGName, 0, 0, lngCGComment }, bytCG);

            long lngDG = WriteBlock("##DG", new long[] { 0, lngCG, DEF_DT_OFFSET, 0 }, new byte[8]);

            // HD in the room left for it: start time ns, tz/dst offsets, flags, angle, distance all 0
            byte[] bytHD = new byte[32];
            BitConverter.GetBytes(ulngStartSeconds * 1000000000UL).CopyTo(bytHD, 0);
            fsMdfFile.Seek(DEF_HD_OFFSET, SeekOrigin.Begin);
            WriteBlock("##HD", new long[] { lngDG, lngFH, 0, 0, 0, lngHDComment }, bytHD);

            // DT length: header plus every data byte
            fsMdfFile.Seek(DEF_DT_OFFSET + 8, SeekOrigin.Begin);
            fsMdfFile.Write(BitConverter.GetBytes(24L + lngDataBytes), 0, 8);
            fsMdfFile.Flush();
            bolSaved = true;
        }

        // Closes the file
        public static void CloseMDF4()
        {
            if (fsMdfFile == null)
            {
                return;
            }
            fsMdfFile.Close();
            fsMdfFile = null;
        }
        #endregion

        #region Block writing
        // Writes one CN (with its TX blocks and, if not the identity, a linear CC); returns its offset
        private static long WriteChannel(stChannelInfo sciChannel, long lngNextCN)
        {
            // A channel must have a name block, even an empty one
            long lngName = WriteText("##TX", sciChannel.chCNTXName, true);
            long lngUnit = WriteText("##TX", sciChannel.chCNTXUnit);
            long lngComment = WriteText("##TX", sciChannel.chCNTXComment);

            long lngCC = 0;
            if (sciChannel.dblCCValOffset != 0 || sciChannel.dblCCValGain != 1)
            {
                long lngCCName = WriteText("##TX", sciChannel.chCCTXName);
                long lngCCUnit = WriteText("##TX", sciChannel.chCCTXUnit);
                long lngCCComment = WriteText("##TX", sciChannel.chCCTXComment);
                bool bolCCRange = sciChannel.dblCCRangeMin <= sciChannel.dblCCRangeMax;

                // cc_type 1 linear, precision 0, flags, 0 refs, 2 values, physical range, offset, gain
                byte[] bytCC = new byte[40];
                bytCC[0] = 1;
                BitConverter.GetBytes(bolCCRange ? DEF_CC_FLAG_RANGE_VALID : (ushort)0).CopyTo(bytCC, 2);
                BitConverter.GetBytes((ushort)2).CopyTo(bytCC, 6);
                BitConverter.GetBytes(bolCCRange ? sciChannel.dblCCRangeMin : 0.0).CopyTo(bytCC, 8);
                BitConverter.GetBytes(bolCCRange ? sciChannel.dblCCRangeMax : 0.0).CopyTo(bytCC, 16);
                BitConverter.GetBytes(sciChannel.dblCCValOffset).CopyTo(bytCC, 24);
                BitConverter.GetBytes(sciChannel.dblCCValGain).CopyTo(bytCC, 32);
                lngCC = WriteBlock("##CC", new long[] { lngCCName, lngCCUnit, lngCCComment, 0 }, bytCC);
            }

            // A range still at double.MaxValue/MinValue was never set: write 0/0, not valid
            uint uintFlags = (uint)sciChannel.intCNFlags;
            double dblMin = sciChannel.dblCNRangeMin;
            double dblMax = sciChannel.dblCNRangeMax;
            if (dblMax < dblMin)
            {
                dblMin = 0;
                dblMax = 0;
                uintFlags &= ~DEF_CN_FLAG_RANGE_VALID;
            }

            // cn_type, sync_type, data_type, bit_offset 0, byte_offset, bit_count, flags,
            // inval_bit_pos, precision, reserved, attachment count, value range, limits 0
            byte[] bytCN = new byte[72];
            bytCN[0] = (byte)sciChannel.intCNType;
            bytCN[1] = (byte)sciChannel.intCNSyncType;
            bytCN[2] = (byte)sciChannel.intCNDataType;
            BitConverter.GetBytes((uint)sciChannel.intCNBitOffset).CopyTo(bytCN, 4);
            BitConverter.GetBytes((uint)sciChannel.intCNBitCount * 8).CopyTo(bytCN, 8);
            BitConverter.GetBytes(uintFlags).CopyTo(bytCN, 12);
            BitConverter.GetBytes(dblMin).CopyTo(bytCN, 24);
            BitConverter.GetBytes(dblMax).CopyTo(bytCN, 32);
            return WriteBlock("##CN", new long[] { lngNextCN, 0, lngName, 0, lngCC, 0, lngUnit, lngComment }, bytCN);
        }

        // File history data: creation time ns (now, UTC), tz/dst offsets 0, time flags 0, reserved
        private static byte[] FileHistoryData()
        {
            byte[] bytFH = new byte[16];
            long lngNowNs = (DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) * 100;
            BitConverter.GetBytes(lngNowNs).CopyTo(bytFH, 0);
            return bytFH;
        }

        // Writes a TX or MD block (UTF-8, closing zero, padded to 8) and returns its offset; an
        // empty or null text writes nothing and returns 0 (a nil link) unless bolKeepEmpty is set
        private static long WriteText(string strId, string strText, bool bolKeepEmpty = false)
        {
            if (string.IsNullOrEmpty(strText) && !bolKeepEmpty)
            {
                return 0;
            }
            byte[] bytText = Encoding.UTF8.GetBytes(strText ?? string.Empty);
            byte[] bytData = new byte[(bytText.Length + 8) / 8 * 8];
            bytText.CopyTo(bytData, 0);
            return WriteBlock(strId, new long[0], bytData);
        }

        // Writes one block where the stream stands; at the end of the file it first pads to the
        // next multiple of 8. Returns the block's offset.
        private static long WriteBlock(string strId, long[] lngLinks, byte[] bytData)
        {
            if (fsMdfFile.Position == fsMdfFile.Length)
            {
                int intPad = (int)((8 - fsMdfFile.Position % 8) % 8);
                fsMdfFile.Write(new byte[intPad], 0, intPad);
            }
            long lngOffset = fsMdfFile.Position;

            byte[] bytBlock = new byte[24 + lngLinks.Length * 8 + bytData.Length];
            Encoding.ASCII.GetBytes(strId).CopyTo(bytBlock, 0);
            BitConverter.GetBytes((ulong)bytBlock.Length).CopyTo(bytBlock, 8);
            BitConverter.GetBytes((ulong)lngLinks.Length).CopyTo(bytBlock, 16);
            for (int i = 0; i < lngLinks.Length; i++)
            {
                BitConverter.GetBytes(lngLinks[i]).CopyTo(bytBlock, 24 + i * 8);
            }
            bytData.CopyTo(bytBlock, 24 + lngLinks.Length * 8);
            fsMdfFile.Write(bytBlock, 0, bytBlock.Length);
            return lngOffset;
        }
        #endregion
    }
}
