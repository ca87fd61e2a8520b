/*
 * Converts one record of raw AD bytes into two parallel outputs, CSV text values and MDF4 byte
 * data, while widening each MDF4 channel's min/max range; it also holds helpers that rewrite
 * header text. SetAdConvertData walks every slot and channel in a fixed order and reads 16-bit
 * words from bytData at a running offset. How each active channel is decoded depends on its module
 * type. It then optionally appends status-flag values. Every emitted value advances intDataChPos
 * by one, so stM4ChInfo must list channels in the same order and count as the values produced. The
 * header helpers replace marker strings, invalid characters and range prefixes, each returning the
 * rewritten text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RA3100FileConverterWPF
{
    partial class CsvConverter
    {
		// ---------
		// データ抽出時情報設定
		// ---------
		#region データ抽出

		/// <summary>
		/// データ抽出時情報設定
		/// </summary>
		/// <param name="strDataFolderPath">データフォルダパス</param>
		/// <param name="strDataFolderKey">データフォルダキー</param>
		/// <param name="intActiveChVal">有効ch値</param>
		/// <param name="setInfoAry">データ抽出データ設定情報配列</param>
		/// <param name="bolStatusFlag">ステータスフラグ有効</param>
		/// <param name="bolPPFlag">PPフラグ</param>
		/// <param name="bytData">AD変換データ</param>
		/// <param name="lstData">CSV出力データリスト</param>
		/// <param name="intTriggerInfoOpt">トリガ情報設定</param>
		/// <param name="bolMemoryMergeFlag">前Mergeデータフラグ</param>
		/// <param name="intMemoryTriggerVal">メモリトリガ値</param>
		/// <param name="lstM4Data">MDF4出力データリスト</param>
		/// <param name="stM4ChInfo">MDF4チャンネル情報配列</param>
		private static void SetAdConvertData(string strDataFolderPath, 
            string strDataFolderKey, int intActiveChVal, CsvConverter.SettingInfo[] setInfoAry,
			bool bolStatusFlag,
			bool bolPPFlag,
			byte[] bytData, ref List<string> lstData,  int intTriggerInfoOpt, 
			bool bolMemoryMergeFlag, int intMemoryTriggerVal, ref List<byte> lstM4Data, ref MDF4WriterAPI.stChannelInfo[] stM4ChInfo)
        {
            // バッファ位置
            int intBuf = 0;

			// データチャンネル位置
			int intDataChPos = 0;

			// 物理値変数
			Int16 shtAD = 0;
			// shtAD2 and shtAD3 hold the two consecutive samples read for one channel when PP is
			// on and merge is off.
			Int16 shtAD2 = 0;
			Int16 shtAD3 = 0;
			double dblConvertAD = 0.0;
			double dblConvertAD1 = 0.0;
			double dblConvertAD2 = 0.0;

			// INフラグ
			Int16 shtInput = 0;
			// Second IN-flag word, read only in the PP branch without merge.
			Int16 shtInput2 = 0;

			// The loop order is slot first, then channel, and it fixes the byte layout: each
			// active channel consumes bytes at intBuf in this order, so reordering the loops would
			// misalign every later read.
			for (int isetNo = 0; isetNo < DEF_SLOT_MAX_VALUE; isetNo++)
            {
                for (int ichNo = 0; ichNo < DEF_CHANNEL_MAX_VALUE; ichNo++)
                {
					// チャンネル種別
					if (setInfoAry[isetNo].bolChActiveFlagAry[ichNo])
					{
						// The module type decides how many bytes a channel consumes. Types not
						// listed fall to default, read no bytes and emit nothing, so intBuf and
						// intDataChPos stay where they were.
						switch (setInfoAry[isetNo].intChModuleType)
						{
							case (int)CsvConverter.enumModuleNameID.RA30_101:    // ADData+order
							case (int)CsvConverter.enumModuleNameID.RA30_102:    // ADData+order
							case (int)CsvConverter.enumModuleNameID.RA30_103:    // ADData+order
							case (int)CsvConverter.enumModuleNameID.RA30_104:    // ADData+order
							case (int)CsvConverter.enumModuleNameID.RA30_106:    // ADData+order
							case (int)CsvConverter.enumModuleNameID.RA30_107:    // ADData+order
							case (int)CsvConverter.enumModuleNameID.RA30_108:    // ADData+order
							case (int)CsvConverter.enumModuleNameID.RA30_109:    // ADData+order
							case (int)CsvConverter.enumModuleNameID.RA30_113:    // ADData+order
								// With PP on, each channel yields two values; without PP it yields
								// one.
								if (bolPPFlag)
								{
									// In merge mode only one 2-byte sample exists, so it is
									// emitted twice to both outputs; the row then has the same
									// two-values-per-channel shape as the unmerged PP case.
									if (bolMemoryMergeFlag)
									{
										// AD変換値(Single)（ｘ１）
										if (setInfoAry[isetNo].intChTypeAry[ichNo] != 0)
										{
											// The same two raw bytes are copied twice before
											// intBuf advances, so both MDF4 channels carry the
											// unconverted sample.
											lstM4Data.AddRange(bytData.Skip(intBuf).Take(2).ToArray());
											lstM4Data.AddRange(bytData.Skip(intBuf).Take(2).ToArray());
											// The value is read at the same offset as the bytes
											// copied above; intBuf moves only after the
											// conversion.
											shtAD = BitConverter.ToInt16(bytData, intBuf);
											dblConvertAD = (shtAD + setInfoAry[isetNo].dblCalcParameter1Ary[ichNo])
												* setInfoAry[isetNo].dblChCoefPhysicalAry[ichNo] + setInfoAry[isetNo].dblCalcParameter2Ary[ichNo];
											intBuf += 2;
											// Inversion is applied before gain and offset, so the
											// offset itself is never negated.
											if (setInfoAry[isetNo].bolChWaveInversionAry[ichNo])
											{
												dblConvertAD *= -1.0;
											}
											dblConvertAD = (dblConvertAD) * setInfoAry[isetNo].dblChGainAry[ichNo] + setInfoAry[isetNo].dblChOffsetAry[ichNo];

											// Range tracking uses the raw count shtAD, not the
											// converted value, and updates two consecutive channel
											// entries.
											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, shtAD);
											intDataChPos += 1;
											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, shtAD);
											intDataChPos += 1;
										}
										else
										{
											// Channel type 0 uses dblChCoefAry and skips the
											// gain/offset step, so its CSV value is the
											// coefficient result, inverted if set.
											lstM4Data.AddRange(bytData.Skip(intBuf).Take(2).ToArray());
											lstM4Data.AddRange(bytData.Skip(intBuf).Take(2).ToArray());
											shtAD = BitConverter.ToInt16(bytData, intBuf);
											dblConvertAD = (shtAD + setInfoAry[isetNo].dblCalcParameter1Ary[ichNo])
												* setInfoAry[isetNo].dblChCoefAry[ichNo] + setInfoAry[isetNo].dblCalcParameter2Ary[ichNo];
											intBuf += 2;
											if (setInfoAry[isetNo].bolChWaveInversionAry[ichNo])
											{
												dblConvertAD *= -1.0;
											}

											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, shtAD);
											intDataChPos += 1;
											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, shtAD);
											intDataChPos += 1;
										}
										// Values are written in scientific notation with five
										// decimals.
										lstData.Add(dblConvertAD.ToString("0.00000E+00"));
										lstData.Add(dblConvertAD.ToString("0.00000E+00"));
									}
									else
									{
										// AD変換値(Single)（ｘ２）
										if (setInfoAry[isetNo].intChTypeAry[ichNo] != 0)
										{
											// One 4-byte copy covers both samples; the two ToInt16
											// reads below take them at intBuf and intBuf+2.
											lstM4Data.AddRange(bytData.Skip(intBuf).Take(4).ToArray());
											shtAD2 = BitConverter.ToInt16(bytData, intBuf);
											dblConvertAD1 = (shtAD2 + setInfoAry[isetNo].dblCalcParameter1Ary[ichNo])
												* setInfoAry[isetNo].dblChCoefPhysicalAry[ichNo] + setInfoAry[isetNo].dblCalcParameter2Ary[ichNo];
											intBuf += 2;
											shtAD3 = BitConverter.ToInt16(bytData, intBuf);
											dblConvertAD2 = (shtAD3 + setInfoAry[isetNo].dblCalcParameter1Ary[ichNo])
												* setInfoAry[isetNo].dblChCoefPhysicalAry[ichNo] + setInfoAry[isetNo].dblCalcParameter2Ary[ichNo];
											intBuf += 2;
											if (setInfoAry[isetNo].bolChWaveInversionAry[ichNo])
											{
												dblConvertAD1 *= -1.0;
												dblConvertAD2 *= -1.0;
											}
											// Both samples share the channel's gain and offset.
											dblConvertAD1 = (dblConvertAD1) * setInfoAry[isetNo].dblChGainAry[ichNo] + setInfoAry[isetNo].dblChOffsetAry[ichNo];
											dblConvertAD2 = (dblConvertAD2) * setInfoAry[isetNo].dblChGainAry[ichNo] + setInfoAry[isetNo].dblChOffsetAry[ichNo];

											// Each sample widens its own MDF4 channel range: the
											// first sample goes to the first entry, the second to
											// the next.
											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, shtAD2);
											intDataChPos += 1;
											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, shtAD3);
											intDataChPos += 1;
										}
										else
										{
											lstM4Data.AddRange(bytData.Skip(intBuf).Take(4).ToArray());
											shtAD2 = BitConverter.ToInt16(bytData, intBuf);
											dblConvertAD1 = (shtAD2 + setInfoAry[isetNo].dblCalcParameter1Ary[ichNo])
												* setInfoAry[isetNo].dblChCoefAry[ichNo] + setInfoAry[isetNo].dblCalcParameter2Ary[ichNo];
											intBuf += 2;
											shtAD3 = BitConverter.ToInt16(bytData, intBuf);
											dblConvertAD2 = (shtAD3 + setInfoAry[isetNo].dblCalcParameter1Ary[ichNo])
												* setInfoAry[isetNo].dblChCoefAry[ichNo] + setInfoAry[isetNo].dblCalcParameter2Ary[ichNo];
											intBuf += 2;
											if (setInfoAry[isetNo].bolChWaveInversionAry[ichNo])
											{
												dblConvertAD1 *= -1.0;
												dblConvertAD2 *= -1.0;
											}

											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, shtAD2);
											intDataChPos += 1;
											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, shtAD3);
											intDataChPos += 1;
										}
										// The two CSV values follow sample order, matching the
										// 4-byte MDF4 copy.
										lstData.Add(dblConvertAD1.ToString("0.00000E+00"));
										lstData.Add(dblConvertAD2.ToString("0.00000E+00"));
									}
								}
								else
								{
									// AD変換値(Single)
									if (setInfoAry[isetNo].intChTypeAry[ichNo] != 0)
									{
										// Without PP, a single 2-byte sample is read and converted
										// the same way as in the PP branches.
										lstM4Data.AddRange(bytData.Skip(intBuf).Take(2).ToArray());
										shtAD = BitConverter.ToInt16(bytData, intBuf);
										dblConvertAD = (shtAD + setInfoAry[isetNo].dblCalcParameter1Ary[ichNo])
											* setInfoAry[isetNo].dblChCoefPhysicalAry[ichNo] + setInfoAry[isetNo].dblCalcParameter2Ary[ichNo];
										intBuf += 2;
										if (setInfoAry[isetNo].bolChWaveInversionAry[ichNo])
										{
											dblConvertAD *= -1.0;
										}
										dblConvertAD = (dblConvertAD) * setInfoAry[isetNo].dblChGainAry[ichNo] + setInfoAry[isetNo].dblChOffsetAry[ichNo];

										SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, shtAD);
										intDataChPos += 1;
									}
									else
									{
										lstM4Data.AddRange(bytData.Skip(intBuf).Take(2).ToArray());
										shtAD = BitConverter.ToInt16(bytData, intBuf);
										dblConvertAD = (shtAD + setInfoAry[isetNo].dblCalcParameter1Ary[ichNo])
											* setInfoAry[isetNo].dblChCoefAry[ichNo] + setInfoAry[isetNo].dblCalcParameter2Ary[ichNo];
										intBuf += 2;
										if (setInfoAry[isetNo].bolChWaveInversionAry[ichNo])
										{
											dblConvertAD *= -1.0;
										}

										SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, shtAD);
										intDataChPos += 1;
									}
									// Exactly one CSV value is emitted per channel here.
									lstData.Add(dblConvertAD.ToString("0.00000E+00"));
								}
								break;
							// RA30_105 channels carry a 16-bit flag word that is expanded into 16
							// individual bit values, bit 0 first.
							case (int)CsvConverter.enumModuleNameID.RA30_105:    // INフラグ
								if (bolPPFlag)
								{
									if (bolMemoryMergeFlag)
									{
										// INフラグ
										shtInput = BitConverter.ToInt16(bytData, intBuf);
										intBuf += 2;
										// The bit test masks with (int)Math.Pow(2,num). For num 15
										// the Int16 sign-extends to int, so a set top bit still
										// matches 32768. Example: shtInput=5 yields 1,0,1 and then
										// zeros.
										for (int num = 0; num < 16; num++)
										{
											if ((shtInput & (int)Math.Pow(2, num)) == (int)Math.Pow(2, num))
											{
												// With PP and merge, each bit is stored as a 2-byte
												// value and followed by a -1 filler in both outputs,
												// giving 32 values per channel.
												lstM4Data.AddRange(BitConverter.GetBytes((Int16)1));
												lstData.Add((1).ToString());
												SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 1.0);
												intDataChPos += 1;
											}
											else
											{
												lstM4Data.AddRange(BitConverter.GetBytes((Int16)0));
												lstData.Add((0).ToString());
												SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0);
												intDataChPos += 1;
											}
											// The -1 filler takes the place of the second sample
											// that merged data lacks.
											lstM4Data.AddRange(BitConverter.GetBytes((Int16)(-1)));
											lstData.Add("-1");
											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, -1);
											intDataChPos += 1;
										}
									}
									else
                                    {
                                        // INフラグ
                                        shtInput = BitConverter.ToInt16(bytData, intBuf);
                                        intBuf += 2;
                                        // With PP and no merge, a second word is read. Bit n of
                                        // the first word and bit n of the second are interleaved,
                                        // giving 32 values per channel.
                                        shtInput2 = BitConverter.ToInt16(bytData, intBuf);
                                        intBuf += 2;
										for (int num = 0; num < 16; num++)
										{
											if ((shtInput & (int)Math.Pow(2, num)) == (int)Math.Pow(2, num))
											{
												lstM4Data.AddRange(BitConverter.GetBytes((Int16)1));
												lstData.Add((1).ToString());
												SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 1.0);
												intDataChPos += 1;
											}
											else
											{
												lstM4Data.AddRange(BitConverter.GetBytes((Int16)0));
												lstData.Add((0).ToString());
												SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0);
												intDataChPos += 1;
                                            }
                                            if ((shtInput2 & (int)Math.Pow(2, num)) == (int)Math.Pow(2, num)) {
                                                lstM4Data.AddRange(BitConverter.GetBytes((Int16)1));
                                                lstData.Add((1).ToString());
                                                SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 1.0);
                                                intDataChPos += 1;
                                            } else {
                                                lstM4Data.AddRange(BitConverter.GetBytes((Int16)0));
                                                lstData.Add((0).ToString());
                                                SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0);
                                                intDataChPos += 1;
                                            }
                                        }
                                    }
                                }
                                else
								{
									// INフラグ
									shtInput = BitConverter.ToInt16(bytData, intBuf);
									intBuf += 2;
									for (int num = 0; num < 16; num++)
									{
										if ((shtInput & (int)Math.Pow(2, num)) == (int)Math.Pow(2, num))
										{
											// Without PP, each bit is stored as a single MDF4
											// byte, unlike the 2-byte values in the PP branches.
											lstM4Data.Add((byte)1);
											lstData.Add((1).ToString());
											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 1.0);
											intDataChPos += 1;
										}
										else
										{
											lstM4Data.Add((byte)0);
											lstData.Add((0).ToString());
											SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0);
											intDataChPos += 1;
										}
									}
								}
								break;

							default:
								break;
						}
					}
				}
            }

			// ステータスフラグ有効
			if (bolStatusFlag)
            {
				// トリガ情報設定なし
				if (intTriggerInfoOpt == (int)enumTriggerInfoOpt.OptionNone)
				{
					// ステータスフラグ（トリガ選択なし：ステータス情報）
					shtInput = BitConverter.ToInt16(bytData, intBuf);
					// Status values follow all channel values and come from the word at intBuf,
					// which is not advanced afterwards. With OptionNone, bit 0 is stored as one
					// MDF4 byte and bit 1 as a 2-byte value. A trigger option that matches none of
					// the branches emits no status values.
					if ((shtInput & (0x01 << 0)) == (0x01 << 0))
					{
						lstM4Data.Add((byte)1);
						lstData.Add((1).ToString());
						SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 1.0);
						intDataChPos += 1;
					}
					else
					{
						lstM4Data.Add((byte)0);
						lstData.Add((0).ToString());
						SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0.0);
						intDataChPos += 1;
					}
					if ((shtInput & (0x01 << 1)) == (0x01 << 1))
					{
						lstM4Data.AddRange(BitConverter.GetBytes((Int16)1));
						lstData.Add((1).ToString());
						SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 1);
						intDataChPos += 1;
					}
					else
					{
						lstM4Data.AddRange(BitConverter.GetBytes((Int16)0));
						lstData.Add((0).ToString());
						SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0);
						intDataChPos += 1;
					}
				}
				// トリガ情報設定(時系列機能)
				else if(intTriggerInfoOpt == (int)enumTriggerInfoOpt.OptionM)
				{
					// 前Mergeデータ
					if (bolMemoryMergeFlag)
					{
						// ステータスフラグ（トリガ選択あり：時系列）
						if (intMemoryTriggerVal == 0)
                        {
							// Merged data reads no bytes. An intMemoryTriggerVal of 0 or 1 is
							// kept; any other value is stored as byte 2 in MDF4 and in the range,
							// while the CSV gets the number unchanged. A -1 filler follows.
							lstM4Data.Add((byte)0);
						}
						else if (intMemoryTriggerVal == 1)
                        {
							lstM4Data.Add((byte)1);
						}
						else
                        {
							lstM4Data.Add((byte)2);
						}
						lstM4Data.AddRange(BitConverter.GetBytes((Int16)(-1)));
						lstData.Add((intMemoryTriggerVal).ToString());
						lstData.Add("-1");
						if (intMemoryTriggerVal == 0)
						{
							SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0.0);
							intDataChPos += 1;
						}
						else if (intMemoryTriggerVal == 1)
						{
							SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 1.0);
							intDataChPos += 1;
						}
						else
						{
							SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 2.0);
							intDataChPos += 1;
						}

						SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, -1);
						intDataChPos += 1;
					}
					// 通常
					else
                    {
						// ステータスフラグ（トリガ選択あり：時系列）
						shtInput = BitConverter.ToInt16(bytData, intBuf);
						// Without merge, the first status value is always 0 whatever bit 0 holds;
						// only bit 1 of the word is tested.
						lstM4Data.Add((byte)0);
						lstData.Add((0).ToString());
						SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0.0);
						intDataChPos++;
                        if ((shtInput & (0x01 << 1)) == (0x01 << 1))
						{
							lstM4Data.AddRange(BitConverter.GetBytes((Int16)1));
							lstData.Add((1).ToString());
							SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 1);
							intDataChPos += 1;
						}
						else
						{
							lstM4Data.AddRange(BitConverter.GetBytes((Int16)0));
							lstData.Add((0).ToString());
							SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0);
							intDataChPos += 1;
						}
					}
				}
				// トリガ情報設定(SD内トリガ機能)
				else if (intTriggerInfoOpt == (int)enumTriggerInfoOpt.OptionPS)
				{
					// 前Mergeデータ
					if (bolMemoryMergeFlag)
					{
						// ステータスフラグ（トリガ-SD内トリガ）
						lstM4Data.Add((byte)0);

						// Merged data with the in-SD trigger reads no bytes and emits a fixed 0
						// followed by a -1 filler.
						lstM4Data.AddRange(BitConverter.GetBytes((Int16)(-1)));
						lstData.Add((0).ToString());
						lstData.Add("-1");
						SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0.0);
						intDataChPos += 1;

						SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, -1);
						intDataChPos += 1;
					}
					// 通常
					else
					{
						// ステータスフラグ（トリガ選択あり：SD内トリガ）
						shtInput = BitConverter.ToInt16(bytData, intBuf);

						// Without merge, bit 0 becomes a 1-byte value and bit 1 a 2-byte value,
						// the same layout as OptionNone.
						if ((shtInput & 0x01) == 0x01)
						{
							lstM4Data.Add((byte)1);
							lstData.Add((1).ToString());
							SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 1);
							intDataChPos += 1;
						}
						else
						{
							lstM4Data.Add((byte)0);
							lstData.Add((0).ToString());
							SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0);
							intDataChPos += 1;
						}
						if ((shtInput & (0x01 << 1)) == (0x01 << 1))
                        {
							lstM4Data.AddRange(BitConverter.GetBytes((Int16)1));
							lstData.Add((1).ToString());
							SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 1);
							intDataChPos += 1;
						}
						else
						{
							lstM4Data.AddRange(BitConverter.GetBytes((Int16)0));
							lstData.Add((0).ToString());
							SetRangeMinMax(ref stM4ChInfo[intDataChPos].dblCNRangeMin, ref stM4ChInfo[intDataChPos].dblCNRangeMax, 0);
							intDataChPos += 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Only widens the range and never shrinks it, so it depends on the caller's starting min
		/// and max. Example: min 0 and max 0 with value -1 become min -1 and max 0.
		/// </summary>
		private static void SetRangeMinMax(ref double dblRangeMin, ref double dblRangeMax, double dblRangeVal)
		{
			if (dblRangeVal < dblRangeMin)
			{
				dblRangeMin = dblRangeVal;
			}
			if (dblRangeMax < dblRangeVal)
			{
				dblRangeMax = dblRangeVal;
			}
		}
		#endregion

		#region プライベート関数
		// ヘッダ置換（Special文字列置換）
		private static string SetSpecialStringReplace(string strText)
        {
			// The semicolon marker is replaced first, then the hash marker.
			return strText.Replace(DEF_SPCE_SMCLN_REPLACE_BEFORE, ";").Replace(DEF_SPCE_HSH_REPLACE_BEFORE, "#");
        }

		// ヘッダ置換（Special文字列配列置換）
		private static string[] SetSpecialStringReplace(string[] strText)
        {
			// Elements are overwritten in place, so the returned array is the caller's own array,
			// now modified.
			for (int index = 0; index < strText.Length; index++)
			{
				strText[index] = strText[index].Replace(DEF_SPCE_SMCLN_REPLACE_BEFORE, ";").Replace(DEF_SPCE_HSH_REPLACE_BEFORE, "#");
			}
			return strText;
		}

		// ヘッダ置換（不正文字列置換）
		private static string SetInvalidCharsReplace(string strText, int intMode)
        {
			string strHeader = string.Empty;
			strHeader = strText;

			// Each character of DEF_INVALID_CHARS_REPLACE_BEFORE is replaced in turn. FullWidth
			// takes the replacement at the same index of the AFTER table, so that table needs at
			// least as many entries. Any other mode leaves the text unchanged.
			for (int index = 0; index < DEF_INVALID_CHARS_REPLACE_BEFORE.Length; index++)
            {
				// モード置換（置き換え）
				if (intMode == (int)enumInvalidCharsMode.FullWidth)
                {
					strHeader = strHeader.Replace(DEF_INVALID_CHARS_REPLACE_BEFORE[index].ToString(), DEF_INVALID_CHARS_REPLACE_AFTER[index]);
				}
				// モード置換（半角スペースに変更）
				else if (intMode == (int)enumInvalidCharsMode.Space)
				{
					strHeader = strHeader.Replace(DEF_INVALID_CHARS_REPLACE_BEFORE[index].ToString(), " ");
				}
				// モード置換（空文字に変更）
				else if (intMode == (int)enumInvalidCharsMode.Delete)
				{
					strHeader = strHeader.Replace(DEF_INVALID_CHARS_REPLACE_BEFORE[index].ToString(), string.Empty);
				}
			}
			return strHeader;
		}


		// ヘッダ置換（Prefix:RANGE名文字列置換）
		private static string SetRangePrefixReplace(string strText, enumModuleNameID enumModule)
		{
			string strHeader = string.Empty;
			strHeader = strText;

			// RA30-108
			if (enumModule == enumModuleNameID.RA30_108)
            {
				// Pairs are applied in order, so a later pair sees the output of earlier ones.
				for (int index = 0; index < DEF_RA30_108_RANGE_PREFIX_REPLACE_BEFORE.Length; index++)
				{
					// モード置換（置き換え）
					strHeader = strHeader.Replace(DEF_RA30_108_RANGE_PREFIX_REPLACE_BEFORE[index],
						DEF_RA30_108_RANGE_PREFIX_REPLACE_AFTER[index]);
				}
			}
			// RA30-109
			else if (enumModule == enumModuleNameID.RA30_109)
            {
				// Modules other than RA30_108 and RA30_109 get the text back unchanged.
				for (int index = 0; index < DEF_RA30_109_RANGE_PREFIX_REPLACE_BEFORE.Length; index++)
				{
					// モード置換（置き換え）
					strHeader = strHeader.Replace(DEF_RA30_109_RANGE_PREFIX_REPLACE_BEFORE[index],
						DEF_RA30_109_RANGE_PREFIX_REPLACE_AFTER[index]);
				}
			}
			return strHeader;
		}
		#endregion
	}
}
