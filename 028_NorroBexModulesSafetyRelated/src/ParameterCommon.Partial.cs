/*
 * Classifies integer edit-type codes into value families and converts parameter values between
 * display text and raw unsigned words, including reading and writing sub-fields of a word. A code
 * above EDIT_TYPE_COMMON_BASE (10000) is treated as a composite code: its remainder modulo 10000
 * gives the family and its quotient gives the digit count. Most family checkers accept their
 * plain, read-only, flash-write, safety and safety-related codes and then defer to
 * CHECK_CommonEditType for composite codes. The parse helpers turn text into a uint and store
 * negative numbers as two's complement, so later bit operations see the raw pattern. The GET_
 * helpers pull a field of nibbles or bits out of a word, and the SET_ helpers clear that field and
 * write a new value into it, so a read and its write-back should use the same size and position.
 */
using System;

namespace NorroBex.Modules.SafetyRelated
{
    /// <summary>
    /// EditParameterアプリケーション内の共通の定数定義クラス
    /// C1.WPF.FlexGridFilter.dllに同じ名称のクラスがあるため、修飾子を「internal」とした
    /// </summary>
    internal static partial class ParameterCommon
    {
        /// <summary>
        /// EditTypeがSignの型かチェックする
        /// </summary>
        /// <param name="etype"></param>
        /// <returns></returns>
        internal static bool CHECK_NumberType(int etype)
        {
            bool ans = false;

            // Matches the signed (1) and unsigned (2) families in every variant: 1001/1002, 11/12,
            // 201/202, 1201/1202, 501/502 and 1501/1502, plus composite codes such as 20001 whose
            // remainder modulo 10000 is 1 or 2.
            if (DISP_TYPE_SIGN == etype || DISP_TYPE_UNSIGN == etype 
                || EDIT_TYPE_SIGN_READONLY == etype || EDIT_TYPE_UNSIGN_READONLY == etype
                || EDIT_TYPE_SIGN_FLASH_WRITE == etype || EDIT_TYPE_UNSIGN_FLASH_WRITE == etype
                || EDIT_TYPE_SIGN_SAFETY == etype || EDIT_TYPE_UNSIGN_SAFETY == etype
                || EDIT_TYPE_SIGN_SAFETY_READONLY == etype || EDIT_TYPE_UNSIGN_SAFETY_READONLY == etype
                || EDIT_TYPE_SIGN_SAFETY_RELATED == etype || EDIT_TYPE_UNSIGN_SAFETY_RELATED == etype
                || EDIT_TYPE_SIGN_READONLY_SAFETY_RELATED == etype || EDIT_TYPE_UNSIGN_READONLY_SAFETY_RELATED == etype
                || CHECK_CommonEditType(etype, DISP_TYPE_SIGN) || CHECK_CommonEditType(etype, DISP_TYPE_UNSIGN))
            {
                ans = true;
            }
            return ans;
        }

        /// <summary>
        /// Nibbleの型かチェックする
        /// </summary>
        /// <param name="etype"></param>
        /// <returns></returns>
        internal static bool CHECK_NibbleType(int etype)
        {
            bool ans = false;

            // Accepts the code-5 family (5, 1005, 15, 205, 1205, 505, 1505) and composite codes
            // whose remainder modulo 10000 is 5, such as 10005; code 3 is matched by
            // CHECK_NibbleExType.
            if (EDIT_TYPE_NIBBLEEX == etype || EDIT_TYPE_NIBBLEEX_READONLY == etype
                || EDIT_TYPE_NIBBLEEX_FLASH_WRITE == etype
                || EDIT_TYPE_NIBBLEEX_SAFETY == etype || EDIT_TYPE_NIBBLEEX_SAFETY_READONLY == etype
                || EDIT_TYPE_NIBBLEEX_SAFETY_RELATED == etype || EDIT_TYPE_NIBBLEEX_READONLY_SAFETY_RELATED == etype
                || CHECK_CommonEditType(etype, EDIT_TYPE_NIBBLEEX))
            {
                ans = true;
            }
            return ans;
        }

        /// <summary>
        /// Nibbleの型かチェックする
        /// </summary>
        /// <param name="etype"></param>
        /// <returns></returns>
        internal static bool CHECK_NibbleExType(int etype)
        {
            bool ans = false;

            // Accepts the code-3 family (3, 1003, 13, 203, 1203, 503, 1503) and composite codes
            // with remainder 3; the code-5 family is matched by CHECK_NibbleType.
            if (DISP_TYPE_NIBBLE == etype || EDIT_TYPE_NIBBLE_READONLY == etype
                || EDIT_TYPE_NIBBLE_FLASH_WRITE == etype
                || EDIT_TYPE_NIBBLE_SAFETY == etype || EDIT_TYPE_NIBBLE_SAFETY_READONLY == etype
                || EDIT_TYPE_NIBBLE_SAFETY_RELATED == etype || EDIT_TYPE_NIBBLE_READONLY_SAFETY_RELATED == etype
                || CHECK_CommonEditType(etype, DISP_TYPE_NIBBLE))
            {
                ans = true;
            }
            return ans;
        }

        /// <summary>
        /// 10進型かチェックする
        /// </summary>
        /// <param name="etype"></param>
        /// <returns></returns>
        internal static bool CHECK_DeckType(int etype)
        {
            bool ans = false;

            // Accepts the code-4 family (4, 1004, 14, 204, 1204, 504, 1504) and composite codes
            // with remainder 4.
            if (DISP_TYPE_DEC == etype || EDIT_TYPE_DEC_READONLY == etype
                || EDIT_TYPE_DEC_FLASH_WRITE == etype
                || EDIT_TYPE_DEC_SAFETY == etype || EDIT_TYPE_DEC_SAFETY_READONLY == etype
                || EDIT_TYPE_DEC_SAFETY_RELATED == etype || EDIT_TYPE_DEC_READONLY_SAFETY_RELATED == etype
                || CHECK_CommonEditType(etype, DISP_TYPE_DEC))
            {
                ans = true;
            }
            return ans;
        }

        /// <summary>
        /// Returns true for the code-6 family (6, 1006, 16, 206, 1206, 506, 1506) and for composite
        /// codes whose remainder modulo 10000 is 6.
        /// </summary>
        internal static bool CHECK_BitType(int etype)
        {
            bool ans = false;

            if (EDIT_TYPE_BIT == etype || EDIT_TYPE_BIT_READONLY == etype
                || EDIT_TYPE_BIT_FLASH_WRITE == etype
                || EDIT_TYPE_BIT_SAFETY == etype || EDIT_TYPE_BIT_SAFETY_READONLY == etype
                || EDIT_TYPE_BIT_SAFETY_RELATED == etype || EDIT_TYPE_BIT_READONLY_SAFETY_RELATED == etype
                || CHECK_CommonEditType(etype, EDIT_TYPE_BIT))
            {
                ans = true;
            }
            return ans;
        }

        /// <summary>
        /// Returns true only for 7, 1007 and 1507; unlike the other family checks it does not
        /// consult CHECK_CommonEditType, so a composite code such as 10007 gives false.
        /// </summary>
        internal static bool CHECK_ByteType(int etype)
        {
            bool ans = false;

            if (EDIT_TYPE_BYTE == etype || EDIT_TYPE_BYTE_READONLY == etype || 
                EDIT_TYPE_BYTE_READONLY_SAFETY_RELATED == etype)
            {
                ans = true;
            }
            return ans;
        }

        /// <summary>
        /// 表示桁数付きの型の比較をする
        /// </summary>
        /// <param name="etype"></param>
        /// <param name="checkType"></param>
        /// <returns></returns>
        internal static bool CHECK_CommonEditType(int etype, int checkType)
        {
            bool ans = false;

            // Plain codes at or below 10000 return false here; the family checkers test those
            // codes directly before calling this method.
            if (CHECK_Common(etype))
            {
                // The remainder picks the family: 30004 % 10000 = 4 matches DISP_TYPE_DEC.
                if ((etype % EDIT_TYPE_COMMON_BASE) == checkType)
                {
                    ans = true;
                }
            }

            return ans;
        }

        /// <summary>
        /// 表示桁数付きパラメータ型かチェックする
        /// </summary>
        /// <param name="etype"></param>
        /// <returns></returns>
        internal static bool CHECK_Common(int etype)
        {
            bool ans = false;

            // The comparison is strict: 10000 itself (EDIT_TYPE_COMMON_0DIGIT) is not treated as
            // composite, while 10001 is.
            if (etype > EDIT_TYPE_COMMON_BASE)
            {
                ans = true;
            }
            return ans;
        }

        /// <summary>
        /// 読み取りのみパラメータ型かチェックする
        /// </summary>
        /// <param name="etype"></param>
        /// <returns></returns>
        internal static bool CHECK_ReadOnlyType(int etype)
        {
            bool ans = false;

            if (!CHECK_Common(etype))
            {
                // Every non-composite code from 1001 up counts as read-only, so 1201, 1501, 1507
                // and 10000 qualify, while 501 and 100 do not; composite codes always give false.
                if (etype >= EDIT_TYPE_SIGN_READONLY)
                {
                    ans = true;
                }
            }
            return ans;
        }

        /// <summary>
        /// 表示データを実データの値に変換する
        /// </summary>
        /// <param name="dispVal"></param>
        /// <returns></returns>
        internal static uint Convert_AxisVal(string dispVal, int dispType)
        {
            uint outValue = 0;
            // 符号つき10進数の場合は2の補数、符号つき16進数の場合で実デバイスのデータ数が4の場合は対象に表現する
            if (DISP_TYPE_NIBBLE == dispType || DISP_TYPE_DEC == dispType)
            {
                // Types 3 and 4 read the text as hexadecimal without a prefix, so "FFFF" gives
                // 65535 and "10" gives 16; Parse throws on text that is not hex or that exceeds 32
                // bits.
                outValue = UInt32.Parse(dispVal, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            else
            {
                // Other types read signed decimal into 64 bits and keep the low 32 bits in the
                // cast, so "-1" becomes 0xFFFFFFFF; text beyond the Int64 range throws.
                outValue = (UInt32)Convert.ToInt64(dispVal);
            }

            return outValue;
        }

        /// <summary>
        /// 指定された文字列で表された数字と等価の値に変換する
        /// </summary>
        /// <param name="strVal"></param>
        /// <param name="eType"></param>
        /// <param name="dataSize"></param>
        /// <param name="nVal"></param>
        /// <returns></returns>
        internal static bool TryParse_ParamVal(string strVal, int dispType,
            int dataSize, out uint nVal)
        {
            bool rc = false;

            short shortVal = 0;
            ushort uShortVal = 0;
            Int32 nVal1 = 0;
            UInt32 nVal2 = 0;
            // nVal is 0 whenever the method returns false.
            nVal = 0;

            // 符号付き10進数
            if (DISP_TYPE_SIGN == dispType)
            {
                // Only a dataSize of exactly 4 uses 32-bit parsing; any other value takes the
                // 16-bit branch.
                if (4 == dataSize)
                {
                    rc = Int32.TryParse(strVal, out nVal1);
                    if (rc)
                    {
                        // The cast keeps the two's-complement pattern, so "-1" becomes 0xFFFFFFFF.
                        nVal = (uint)nVal1;
                    }
                }
                else
                {
                    rc = Int16.TryParse(strVal, out shortVal);
                    if (rc)
                    {
                        // The short is sign-extended to 32 bits, so "-1" gives 0xFFFFFFFF rather
                        // than 0xFFFF; "40000" fails because it is outside the Int16 range.
                        nVal = (uint)shortVal;
                    }
                }
            }
            // 符号無し10進数、符号つき16進数
            else
            {
                if (4 == dataSize)
                {
                    // Every type other than 1, including the hex types, is parsed here as plain
                    // unsigned decimal; a leading minus sign makes the parse fail.
                    rc = UInt32.TryParse(strVal, out nVal2);
                    if (rc)
                    {
                        nVal = nVal2;
                    }
                }
                else
                {
                    // This is a 16-bit range check: "65535" passes and "65536" returns false.
                    rc = UInt16.TryParse(strVal, out uShortVal);
                    if (rc)
                    {
                        nVal = uShortVal;
                    }
                }
            }

            return rc;
        }

        /// <summary>
        /// 指定された文字列で表された数字と等価の値に変換する
        /// </summary>
        /// <param name="strVal"></param>
        /// <param name="eType"></param>
        /// <param name="dataSize"></param>
        /// <param name="nVal"></param>
        /// <returns></returns>
        internal static bool TryParse_ParamVal_Round(string strVal, int dispType,
            int dataSize, out uint nVal)
        {
            bool rc = false;

            short shortVal = 0;
            ushort uShortVal = 0;
            Int32 nVal1 = 0;
            UInt32 nVal2 = 0;
            nVal = 0;

            // The signed branch matches TryParse_ParamVal; only the unsigned branch differs,
            // because it falls back to a signed parse.
            if (DISP_TYPE_SIGN == dispType)
            {
                if (4 == dataSize)
                {
                    rc = Int32.TryParse(strVal, out nVal1);
                    if (rc)
                    {
                        nVal = (uint)nVal1;
                    }
                }
                else
                {
                    rc = Int16.TryParse(strVal, out shortVal);
                    if (rc)
                    {
                        nVal = (uint)shortVal;
                    }
                }
            }
            else
            {
                // 符号無し10進数
                if (4 == dataSize)
                {
                    rc = UInt32.TryParse(strVal, out nVal2);
                    if (rc)
                    {
                        nVal = nVal2;
                    }
                    else
                    {
                        // When the unsigned parse fails, the text is read again as Int64 so that
                        // negative entries can still be stored.
                        Int64 lValue = 0;
                        rc = Int64.TryParse(strVal, out lValue);
                        if (rc)
                        {
                            // 負数の場合は2の補数で対応する
                            if (lValue < 0)
                            {
                                // Masking keeps the low 32 bits, so "-1" gives 0xFFFFFFFF and "-2"
                                // gives 0xFFFFFFFE.
                                nVal = (uint)(lValue & 0xffffffff);
                            }
                            else
                            {
                                // A positive value that failed the UInt32 parse is too large, such
                                // as "4294967296", so it is rejected and nVal stays 0.
                                rc = false;
                            }
                        }
                    }
                }
                else
                {
                    rc = UInt16.TryParse(strVal, out uShortVal);
                    if (rc)
                    {
                        nVal = uShortVal;
                    }
                    else
                    {
                        // The same fallback applies to 16-bit data, read through Int32.
                        Int32 iValue = 0;
                        rc = Int32.TryParse(strVal, out iValue);
                        if (rc)
                        {
                            // 負数の場合は2の補数で対応する
                            if (iValue < 0)
                            {
                                // Only the low 16 bits are kept, so "-1" gives 0xFFFF; larger
                                // negatives wrap, so "-65536" gives 0.
                                nVal = (uint)(iValue & 0xffff);
                            }
                            else
                            {
                                // Positive text above 65535, such as "70000", is rejected.
                                rc = false;
                            }
                        }
                    }
                }
            }

            return rc;
        }

        internal static uint GET_nibbleValue(uint value, int nibbleSize, int nibblePos)
        {
            // The index is the field width in nibbles; nibbleSize must be 0 to 4 or the array
            // access throws.
            uint[] sizeMask = { 0x0, 0xf, 0xff, 0xfff, 0xffff };
            // The mask is shifted onto the field, the field is isolated, and the result is shifted
            // back: value 0x1234 with size 2 and pos 1 gives mask 0xFF0, then 0x230, then 0x23.
            return (value & (sizeMask[nibbleSize] << (nibblePos * 4))) >> (nibblePos * 4);
        }

        internal static uint GET_bitValue(uint value, int bitSize, int bitPos)
        {
            uint dispVal = 0;

            uint bitMask = 1;

            // Any bitSize of 1 or less, including 0, takes the single-bit path and returns the one
            // bit at bitPos.
            if (1 < bitSize)
            {
                int cnt = 0;
                uint tmpUint = 0;

                // Walks from the field's highest bit down to bitPos and places each bit at
                // bitSize-1-cnt, so bit order is kept: value 0xB0 with bitSize 3 and bitPos 4
                // reads bits 6,5,4 as 0,1,1 and returns 3.
                for (int i = bitPos + bitSize - 1; i >= bitPos; i--)
                {
                    tmpUint = (value & (bitMask << i)) >> i;
                    dispVal = dispVal | (tmpUint << (bitSize - 1 - cnt));
                    cnt++;
                }
            }
            else
            {
                dispVal = (value & (bitMask << bitPos)) >> bitPos;
            }
            return dispVal;
        }

        /// <summary>
        /// Uses the same bit extraction as GET_bitValue, and dataSize and dataPos count bits, not
        /// bytes: value 0x1234 with dataSize 8 and dataPos 8 gives 0x12.
        /// </summary>
        internal static uint GET_byteValue(uint value, int dataSize, int dataPos)
        {
            uint dispVal = 0;

            uint bitMask = 1;

            if (1 < dataSize)
            {
                int cnt = 0;
                uint tmpUint = 0;

                for (int i = dataPos + dataSize - 1; i >= dataPos; i--)
                {
                    tmpUint = (value & (bitMask << i)) >> i;
                    dispVal = dispVal | (tmpUint << (dataSize - 1 - cnt));
                    cnt++;
                }
            }
            else
            {
                dispVal = (value & (bitMask << dataPos)) >> dataPos;
            }
            return dispVal;
        }

        /// <summary>
        /// 表示桁数付きの型の場合、表示桁数を取り出す
        /// </summary>
        /// <param name="etype"></param>
        /// <returns></returns>
        internal static int GET_Common_Digit(int etype)
        {
            // A composite code 20004 gives (20004 - 10000) / 10000 = 1, and 10004 gives 0; the
            // family comes separately, from the remainder used in CHECK_CommonEditType.
            return (etype - EDIT_TYPE_COMMON_BASE) / EDIT_TYPE_COMMON_BASE;
        }

        /// <summary>
        /// 指定された値から計算した値を指定位置にセットする
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="size"></param>
        /// <param name="pos"></param>
        /// <param name="nibbleValue"></param>
        /// <returns></returns>
        internal static uint SET_nibbleValue(uint oldValue, int size, int pos, uint nibbleValue)
        {
            // Works in 16 bits: size is 0 to 4 nibbles, and the upper 16 bits of oldValue are
            // dropped from the result.
            UInt16[] sizeMask = { 0x0, 0xf, 0xff, 0xfff, 0xffff };
            UInt16 uPos = (ushort)pos;
            // サイズ分を出す
            UInt16 mask = sizeMask[size];
            // 桁位置分シフトする
            mask = (UInt16)(mask << (uPos * 4));

            // 反転
            UInt16 tmpMask = (UInt16)(mask ^ 0xffff);
            // Clears the field with the inverted mask: old 0x1234 with size 1 and pos 2 gives mask
            // 0x0F00, inverted 0xF0FF, leaving 0x1034.
            UInt16 tmpValue = (UInt16)((UInt16)oldValue & tmpMask);

            // nibbleValue is not masked, so it must fit in size nibbles or it spills into
            // neighbouring nibbles; continuing the example, 0xA shifted to 0xA00 yields 0x1A34.
            return tmpValue | (nibbleValue << (uPos * 4));
        }

        internal static uint SET_bitValue(uint oldValue, int size, int pos, uint bitValue)
        {
            // Parses a run of size '1' characters as binary to get a mask of size low bits, such
            // as "111" = 7 for size 3.
            uint b = System.Convert.ToUInt32(new string('1', size), 2);

            // Clears the target field first so that adding the new bits acts like OR: old 0xFF
            // with size 3 and pos 2 leaves 0xE3.
            oldValue &= ~(b << pos);
            // Adding equals OR only while bitValue fits in size bits; with bitValue 2 the example
            // gives 0xE3 + 0x08 = 0xEB.
            return oldValue + (bitValue << pos);
        }
    }
}
