using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.TableEdit.DataItem
{
    // パラメータ表 編集値
    public class ItemParameterEditValue : BindableBase, ICloneable
    {
        #region コンストラクタ
        /// <summary>
        /// Leaves every property at its type default, so ClassNo is 0 and display goes through
        /// CreateParamDispVal, while both lookup dictionaries start empty rather than null.
        /// </summary>
        public ItemParameterEditValue()
        {

        }
        /// <summary>
        /// Copies every argument into the matching property; edit_type arrives as ushort and widens
        /// into the int EditType. ClassFlg, ClassNo, ClassPos, ClassPosNm, IsReadOnly, the three
        /// flags and AxisVal are not set here and keep their defaults until the caller assigns
        /// them.
        /// </summary>
        public ItemParameterEditValue(uint componentId, long parameter_id, string user_constant, uint category_name_id, string category_name, string parameter_name, long nibble_data_id, long dec_data_id, long decdata_num, long nonvolatile_address, uint nonvolatile_address_offset, uint nonvolatile_address_offset_bit, uint nonvolatile_address_valid_bit, uint nonvolatile_address_num, long volatile_address, int size, double max, double min, int max_check, int min_check, int initial_value, string unit, float unit_multiplier, string unit_name, ushort edit_type, int disp_type, int flash, int user_level, int access_level, uint sv_control_type, int control_mode, int effective_timing, string parameter_help, string header_name1, string header_name2, int column_number, int row_number, int frame_number, int table_number)
        {
            this.ComponentId = componentId;
            this.ParameterId = parameter_id; 
            this.UserConstant = user_constant; 
            this.CategoryNameId = category_name_id; 
            this.CategoryName = category_name; 
            this.ParameterName = parameter_name; 
            this.NibbleDataId = nibble_data_id; 
            this.DecDataId = dec_data_id; 
            this.DecdataNum = decdata_num; 
            this.NonvolatileAddress = nonvolatile_address;
            this.NonvolatileAddressOffset = nonvolatile_address_offset;
            this.NonvolatileAddressOffsetBit = nonvolatile_address_offset_bit;
            this.NonvolatileAddressValidBit = nonvolatile_address_valid_bit;
            this.NonvolatileAddressNum = nonvolatile_address_num; 
            this.VolatileAddress = volatile_address; 
            this.Size = size; 
            this.Max = max; 
            this.Min = min; 
            this.MaxCheck = max_check; 
            this.MinCheck = min_check; 
            this.InitialValue = initial_value;
            this.Unit = unit; 
            this.UnitMultiplier = unit_multiplier; 
            this.UnitName = unit_name;
            this.EditType = edit_type;
            this.DispType = disp_type;
            this.Flash = flash;
            this.UserLevel = user_level;
            this.AccessLevel = access_level;
            this.SvControlType = sv_control_type;
            this.ControlMode = control_mode;
            this.EffectiveTiming = effective_timing;
            this.ParameterHelp = parameter_help; 
            this.HeaderName1 = header_name1;
            this.HeaderName2 = header_name2; 
            this.FrameNumber = frame_number; 
            this.TableNumber = table_number; 
            this.ColumnNumber = column_number; 
            this.RowNumber = row_number;
        }
        #endregion

        #region コピー
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone and the original share the same
        /// ClassNibbleContent and ClassDecContent dictionary objects: adding a key through one
        /// shows up in the other, whereas assigning a new dictionary through the setter affects
        /// only that instance.
        /// </summary>
        public virtual object Clone()
        {
           return (ItemParameterEditValue)this.MemberwiseClone();
        }
        #endregion

        #region プロパティ

        public uint ComponentId { get; set; }

        public bool ClassFlg { get; set; }

        /// <summary>
        /// Chooses the formatting path in GetConvertDispVal: 0 means plain parameter formatting by
        /// DispType; any other value means bit or nibble formatting by EditType.
        /// </summary>
        public long ClassNo { get; set; }

        public int ClassPos { get; set; }

        public string ClassPosNm { get; set; }

        /// <summary>
        /// Value-to-name table read by CreateNibbleDispVal and CreateBitDispVal; those look up only
        /// the low 16 bits of the value, widened back to uint.
        /// </summary>
        private Dictionary<uint, string> _classNibbleContent = new Dictionary<uint, string>();

        public Dictionary<uint, string> ClassNibbleContent
        {
            get
            {
                return _classNibbleContent;
            }
            set
            {
                this._classNibbleContent = value;
            }
        }

        /// <summary>
        /// Value-to-name table read only on the hex DispType path of CreateParamDispVal, keyed by
        /// the full uint value.
        /// </summary>
        private Dictionary<uint, string> _classDecContent = new Dictionary<uint, string>();

        public Dictionary<uint, string> ClassDecContent
        {
            get
            {
                return _classDecContent;
            }
            set
            {
                this._classDecContent = value;
            }
        }

        public long ParameterId { get; set; }

        public string UserConstant { get; set; }

        public uint CategoryNameId { get; set; }

        public string CategoryName { get; set; }

        public string ParameterName { get; set; }

        public long NonvolatileAddress { get; set; }

        public uint NonvolatileAddressOffsetBit { get; set; }

        public uint NonvolatileAddressOffset { get; set; }

        /// <summary>
        /// In DispType 3 and 4 this is divided by 4 to give the minimum number of hex digits, so 16
        /// gives four digits and 32 gives eight.
        /// </summary>
        public uint NonvolatileAddressValidBit { get; set; }

        public uint NonvolatileAddressNum { get; set; }

        public long VolatileAddress { get; set; }

        public string Unit { get; set; }

        public float UnitMultiplier { get; set; }

        public string UnitName { get; set; }

        public long NibbleDataId { get; set; }

        public long DecDataId { get; set; }

        public long DecdataNum { get; set; }

        public int Size { get; set; }

        public double Max { get; set; }

        public double Min { get; set; }

        public int MaxCheck { get; set; }

        public int MinCheck { get; set; }

        public int InitialValue { get; set; }

        /// <summary>
        /// Stored as int, although the full constructor takes a ushort; TableEditCommon's CHECK_
        /// helpers classify it as bit, nibble, extended nibble or hex.
        /// </summary>
        public int EditType { get; set; }

        /// <summary>
        /// In CreateParamDispVal, 1 is signed decimal, 2 unsigned decimal, 3 and 4 hex, and 5 the
        /// ParameterName; any other value yields an empty string.
        /// </summary>
        public int DispType { get; set; }

        public int Flash { get; set; }

        public int UserLevel { get; set; }

        public int AccessLevel { get; set; }

        public uint SvControlType { get; set; }

        public int ControlMode { get; set; }

        public int EffectiveTiming { get; set; }

        public string ParameterHelp { get; set; }

        public string HeaderName1 { get; set; }

        public string HeaderName2 { get; set; }

        public int FrameNumber { get; set; }

        public int TableNumber { get; set; }

        public int ColumnNumber { get; set; }

        /// <summary>
        /// RowNumber and ColumnNumber enter SortKey as their low 16 bits, below TableNumber in the
        /// upper 32 bits. Table 1, row 2, column 3 gives 0x100020003 (4295098371), so ordering by
        /// the key sorts by table, then row, then column, as long as rows and columns stay within 0
        /// to 65535.
        /// </summary>
        public int RowNumber { get; set; }

        // 並び順（テーブル、行、列の順）
        public long SortKey => ((long)TableNumber << 32) | ((long)(ushort)RowNumber << 16) | (ushort)ColumnNumber;

        public int IsReadOnly { get; set; }

        private bool _editFlg;

        /// <summary>
        /// Like NeedFlashFlg and ReadErrFlg, this is a plain field-backed property that raises no
        /// PropertyChanged, so a bound view will not refresh when it alone changes.
        /// </summary>
        public bool EditFlg
        {
            get
            {
                return _editFlg;
            }
            set
            {
                this._editFlg = value;
            }
        }

        private bool _needFlashFlg;

        public bool NeedFlashFlg
        {
            get
            {
                return _needFlashFlg;
            }
            set
            {
                this._needFlashFlg = value;
            }
        }

        private bool _readErrFlg;

        /// <summary>
        /// When true, every display getter returns the dash placeholder before any formatting,
        /// whatever the mode or DispType.
        /// </summary>
        public bool ReadErrFlg
        {
            get
            {
                return _readErrFlg;
            }
            set
            {
                this._readErrFlg = value;
            }
        }

        private uint _axisVal;

        /// <summary>
        /// The current value of the entry, and the only property of this class that raises change
        /// notification.
        /// </summary>
        public uint AxisVal
        {
            get
            {
                return _axisVal;
            }
            set
            {
                // Prism's SetProperty stores the value and raises PropertyChanged only when the
                // new value differs from the old one.
                this.SetProperty(ref this._axisVal, value);
            }
        }
        #endregion

        #region メソッド
        // 表示データ取得
        public string GetDispVal()
        {
            // Current value (mode 0) with no enum-name suffix.
            return GetConvertDispVal(false, string.Empty, 0);
        }

        // 表示データ取得
        public string GetDispVal(bool choiceSelectedFlg, string sSelectNoDataNm)
        {
            // Current value (mode 0). When choiceSelectedFlg is true, a name is appended, and
            // sSelectNoDataNm is used whenever the value has no entry in the relevant dictionary.
            return GetConvertDispVal(choiceSelectedFlg, sSelectNoDataNm, 0);
        }

        // 初期値取得
        public string GetInitialDispVal(bool choiceSelectedFlg, string sSelectNoDataNm)
        {
            // Same as the previous method but formats InitialValue (mode 1), and looks up its name
            // the same way.
            return GetConvertDispVal(choiceSelectedFlg, sSelectNoDataNm, 1);
        }

        // 設定範囲（最低）取得
        public string GetDispMinVal()
        {
            // Mode 2 is never given a name, because the suffix flag is false here and the lookup
            // switches skip modes 2 and 3 anyway.
            return GetConvertDispVal(false, string.Empty, 2);
        }

        // 設定範囲（最大）取得
        public string GetDispMaxVal()
        {
            return GetConvertDispVal(false, string.Empty, 3);
        }

        /// <summary>
        /// mode must be 0 to 3; any other number falls through every switch in the formatters and
        /// yields an empty string, except in the hex branch, which can still append the name
        /// suffix.
        /// </summary>
        private string GetConvertDispVal(bool choiceSelectedFlg, string sSelectNoDataNm, int mode)
        {
            string dispVal = string.Empty;

            // Checked before the ClassNo branch, so a failed read hides the stored values in every
            // mode.
            if(ReadErrFlg)
            {
                return "－";
            }

            // パラメータ表示値作成（クラスなし）
            if (ClassNo == 0)
            {
                // ClassNo 0 uses the DispType-based formatting, even if EditType would also count
                // as bit or nibble.
                dispVal = CreateParamDispVal(choiceSelectedFlg, sSelectNoDataNm, mode);
            }
            // ビットの場合
            else if (TableEditCommon.CHECK_BitType(this.EditType))
            {   // ビット・ビット拡張
                // Bit-type entries that belong to a class are shown as padded binary strings.
                dispVal = CreateBitDispVal(choiceSelectedFlg, sSelectNoDataNm, mode);
            }
            else
            {
                // Anything else that belongs to a class goes to nibble formatting, which returns
                // empty text unless EditType is a nibble type.
                dispVal = CreateNibbleDispVal(choiceSelectedFlg, sSelectNoDataNm, mode);
            }
            
            return dispVal;
        }

        // パラメータ表示値作成
        private string CreateParamDispVal(bool choiceSelectedFlg, string sSelectNoDataNm, int mode)
        {
            // Each DispType case picks the source field from mode and then narrows it by Size
            // before converting it to text.
            string dispVal = string.Empty;
            // 表示形式
            switch (DispType)
            {
                // 10進有符号
                case 1:
                    // Signed decimal: with Size 2 the value is read as a 16-bit signed number; any
                    // other Size is read as 32-bit.
                    switch(mode)
                    {
                        // 軸値
                        case 0:
                            // サイズ
                            switch (Size)
                            {
                                // 2バイト
                                case 2:
                                    // AxisVal 65535 becomes (short)-1 here and shows as "-1";
                                    // AxisVal 100 shows as "100".
                                    dispVal = ((short)AxisVal).ToString().ToUpper();
                                    break;
                                // 4バイト
                                default:
                                    // Reinterprets the uint as int, so 4294967295 shows as "-1".
                                    dispVal = ((int)AxisVal).ToString().ToUpper();
                                    break;
                            }
                            break;
                        // 初期値
                        case 1:
                            // サイズ
                            switch (Size)
                            {
                                // 2バイト
                                case 2:
                                    dispVal = ((short)InitialValue).ToString().ToUpper();
                                    break;
                                // 4バイト
                                default:
                                    dispVal = InitialValue.ToString().ToUpper();
                                    break;
                            }
                            break;
                        // 最小値
                        case 2:
                            // サイズ
                            switch (Size)
                            {
                                // 2バイト
                                case 2:
                                    // The double Min is cast to short, which drops any fraction,
                                    // so -5.7 shows as "-5".
                                    dispVal = ((short)Min).ToString().ToUpper();
                                    break;
                                // 4バイト
                                default:
                                    // Min is printed as a double with the current culture, so a
                                    // fractional limit such as 1.5 keeps its decimals.
                                    dispVal = Min.ToString().ToUpper();
                                    break;
                            }
                            break;
                        // 最大値
                        case 3:
                            // サイズ
                            switch (Size)
                            {
                                // 2バイト
                                case 2:
                                    dispVal = ((short)Max).ToString().ToUpper();
                                    break;
                                // 4バイト
                                default:
                                    dispVal = Max.ToString().ToUpper();
                                    break;
                            }
                            break;
                    }
                    break;
                // 10進符号なし
                case 2:
                    // Unsigned decimal: negative stored numbers wrap to their unsigned bit pattern
                    // at the width picked by Size.
                    switch (mode)
                    {
                        case 0:
                            // サイズ
                            switch (Size)
                            {
                                // 2バイト
                                case 2:
                                    dispVal = ((UInt16)AxisVal).ToString().ToUpper();
                                    break;
                                // 4バイト
                                default:
                                    dispVal = AxisVal.ToString().ToUpper();
                                    break;
                            }
                            break;
                        // 初期値
                        case 1:
                            // サイズ
                            switch (Size)
                            {
                                // 2バイト
                                case 2:
                                    // InitialValue -1 becomes 65535 here, whereas the 4-byte
                                    // branch below shows 4294967295.
                                    dispVal = ((UInt16)InitialValue).ToString().ToUpper();
                                    break;
                                // 4バイト
                                default:
                                    dispVal = ((UInt32)InitialValue).ToString().ToUpper();
                                    break;
                            }
                            break;
                        // 最小値
                        case 2:
                            // サイズ
                            switch (Size)
                            {
                                // 2バイト
                                case 2:
                                    dispVal = ((UInt16)Min).ToString().ToUpper();
                                    break;
                                // 4バイト
                                default:
                                    dispVal = ((UInt32)Min).ToString().ToUpper();
                                    break;
                            }
                            break;
                        // 最大値
                        case 3:
                            // サイズ
                            switch (Size)
                            {
                                // 2バイト
                                case 2:
                                    dispVal = ((UInt16)Max).ToString().ToUpper();
                                    break;
                                // 4バイト
                                default:
                                    dispVal = ((UInt32)Max).ToString().ToUpper();
                                    break;
                            }
                            break;
                    }
                    break;
                // 16進
                case 3:
                case 4:
                    // Both hex display types share this branch; the digit count is integer
                    // division, so 12 valid bits give "X3" and 10 give "X2".
                    string nonvolatileAddressValidBit = (NonvolatileAddressValidBit / 4).ToString();
                    switch (mode)
                    {
                        // 軸値
                        case 0:
                            // ニブル16進、ニブル16進（拡張）
                            if (TableEditCommon.CHECK_NibbleExType(this.EditType) || TableEditCommon.CHECK_NibbleType(this.EditType))
                            {
                                // Nibble types format the full uint with no 16-bit narrowing, so
                                // digits beyond the requested width are kept.
                                dispVal = AxisVal.ToString("X" + nonvolatileAddressValidBit).ToUpper();
                            }
                            else
                            {
                                // サイズ
                                switch (Size)
                                {
                                    // 2バイト
                                    case 2:
                                        // With Size 2 only the low 16 bits are shown: with 16
                                        // valid bits, AxisVal 0x1234A shows as "234A".
                                        dispVal = ((UInt16)AxisVal).ToString("X" + nonvolatileAddressValidBit).ToUpper();
                                        break;
                                    // 4バイト
                                    default:
                                        dispVal = AxisVal.ToString("X" + nonvolatileAddressValidBit).ToUpper();
                                        break;
                                }
                            }
                            break;
                        // 初期値
                        case 1:
                            // ニブル16進、ニブル16進（拡張）
                            if (TableEditCommon.CHECK_NibbleExType(this.EditType) || TableEditCommon.CHECK_NibbleType(this.EditType))
                            {
                                // InitialValue is an int, so a negative value prints its 32-bit
                                // two's complement, for example -1 gives "FFFFFFFF".
                                dispVal = InitialValue.ToString("X" + nonvolatileAddressValidBit).ToUpper();
                            }
                            else
                            {
                                switch (Size)
                                {
                                    // 2バイト
                                    case 2:
                                        dispVal = ((UInt16)InitialValue).ToString("X" + nonvolatileAddressValidBit).ToUpper();
                                        break;
                                    // 4バイト
                                    default:
                                        dispVal = ((UInt32)InitialValue).ToString("X" + nonvolatileAddressValidBit).ToUpper();
                                        break;
                                }
                            }
                            break;
                        // 最小値
                        case 2:
                            // ニブル16進、ニブル16進（拡張）
                            if (TableEditCommon.CHECK_NibbleExType(this.EditType) || TableEditCommon.CHECK_NibbleType(this.EditType))
                            {
                                // The double limit is cast to UInt32 before hex formatting, so
                                // only whole numbers reach the output.
                                dispVal = ((UInt32)Min).ToString("X" + nonvolatileAddressValidBit).ToUpper();
                            }
                            else
                            {
                                // サイズ
                                switch (Size)
                                {
                                    // 2バイト
                                    case 2:
                                        dispVal = ((UInt16)Min).ToString("X" + nonvolatileAddressValidBit).ToUpper();
                                        break;
                                    // 4バイト
                                    default:
                                        dispVal = ((UInt32)Min).ToString("X" + nonvolatileAddressValidBit).ToUpper();
                                        break;
                                }
                            }
                            break;
                        // 最大値
                        case 3:
                            // ニブル16進、ニブル16進（拡張）
                            if (TableEditCommon.CHECK_NibbleExType(this.EditType) || TableEditCommon.CHECK_NibbleType(this.EditType))
                            {
                                dispVal = ((UInt32)Max).ToString("X" + nonvolatileAddressValidBit).ToUpper();
                            }
                            else
                            {
                                // サイズ
                                switch (Size)
                                {
                                    // 2バイト
                                    case 2:
                                        dispVal = ((UInt16)Max).ToString("X" + nonvolatileAddressValidBit).ToUpper();
                                        break;
                                    // 4バイト
                                    default:
                                        dispVal = ((UInt32)Max).ToString("X" + nonvolatileAddressValidBit).ToUpper();
                                        break;
                                }
                            }
                            break;
                    }
                    // 16進データタイプ
                    if (TableEditCommon.CHECK_HexType(EditType))
                    {
                        // enumあり
                        if (choiceSelectedFlg)
                        {
                            // Starts from the caller's "no data" text and replaces it only when
                            // the value is found in ClassDecContent.
                            string dispName = sSelectNoDataNm;
                            switch (mode)
                            {
                                // 軸値
                                case 0:
                                    // The lookup uses the full 32-bit AxisVal; here ClassNo is 0,
                                    // yet the DecContent table is still consulted.
                                    if (ClassDecContent.ContainsKey(AxisVal))
                                    {   // コンテンツから名称取得
                                        dispName = ClassDecContent[AxisVal];
                                    }
                                    break;
                                // 初期値
                                case 1:
                                    // InitialValue is reinterpreted as uint for the key, so -1
                                    // looks up 4294967295.
                                    if (ClassDecContent.ContainsKey((uint)InitialValue))
                                    {   // コンテンツから名称取得
                                        dispName = ClassDecContent[(uint)InitialValue];
                                    }
                                    break;
                                // 最小値
                                case 2:
                                    // Minimum and maximum keep the "no data" text as their name.
                                    break;
                                // 最大値
                                case 3:
                                    break;
                            }
                            // With 16 valid bits, AxisVal 10 and ClassDecContent {10: "Run"} give
                            // "000A：Run"; without that key the caller's sSelectNoDataNm follows
                            // the colon.
                            dispVal = dispVal + "：" + dispName;// ＋「:」＋enum名称
                        }
                    }
                    break;
                // 管理番号
                case 5:
                    // A management-number entry shows its ParameterName only as the current value;
                    // the initial value and the limits stay empty.
                    if (mode == 0)
                    {
                        dispVal = ParameterName;
                    }
                    break;
                // 未対応データタイプ
                default:
                    // An unknown display type gives empty text rather than an error.
                    dispVal = string.Empty;
                    break;
            }
            return dispVal;
        }

        // ニブルの表示値作成
        private string CreateNibbleDispVal(bool choiceSelectedFlg, string sSelectNoDataNm, int mode)
        {
            // Unlike the hex branch of CreateParamDispVal, Size here is the hex digit count, and
            // the result stays empty unless EditType is a nibble or extended nibble type.
            string dispVal = string.Empty;
            if (TableEditCommon.CHECK_NibbleType(this.EditType) || TableEditCommon.CHECK_NibbleExType(this.EditType))
            { // ニブル・ニブル拡張
                string size = Size.ToString();
                switch (mode)
                {
                    case 0:
                        // Size 2 and AxisVal 5 give "05"; Size 1 and AxisVal 0x1F give "1F",
                        // because the width is a minimum, not a limit.
                        dispVal = AxisVal.ToString("X" + size).ToUpper();
                        break;
                    case 1:
                        dispVal = InitialValue.ToString("X" + size).ToUpper();
                        break;
                    case 2:
                        dispVal = ((UInt32)Min).ToString("X" + size).ToUpper();
                        break;
                    case 3:
                        dispVal = ((UInt32)Max).ToString("X" + size).ToUpper();
                        break;
                }
                // enumあり
                if (choiceSelectedFlg)
                {
                    string dispName = sSelectNoDataNm; 
                    switch (mode)
                    {
                        case 0:
                            // The key is narrowed to ushort and widened back to uint, so AxisVal
                            // 0x10005 looks up key 5.
                            if (ClassNibbleContent.ContainsKey((ushort)AxisVal))
                            {   // コンテンツから名称取得
                                dispName = ClassNibbleContent[(ushort)AxisVal];
                            }
                            break;
                        case 1:
                            if (ClassNibbleContent.ContainsKey((ushort)InitialValue))
                            {   // コンテンツから名称取得
                                dispName = ClassNibbleContent[(ushort)InitialValue];
                            }
                            break;
                        case 2:
                            break;
                        case 3:
                            break;
                    }
                    // The result has the form "05：Name", or "05：" followed by sSelectNoDataNm when
                    // there is no match.
                    dispVal = dispVal.ToUpper() + "：" + dispName;// ＋「:」＋enum名称
                }
            }
            return dispVal;
        }

        // ビットの表示値作成
        private string CreateBitDispVal(bool choiceSelectedFlg, string sSelectNoDataNm, int mode)
        {
            // Builds a binary string left-padded with zeros to Size digits; a longer value is not
            // cut.
            string dispVal = string.Empty;
            switch (mode)
            {
                case 0:
                    // AxisVal 5 with Size 4 gives "0101"; the uint is converted through the 64-bit
                    // overload, so it never shows as negative.
                    dispVal = Convert.ToString(AxisVal, 2).PadLeft(Size, '0');
                    break;
                case 1:
                    // The int overload is used, so a negative InitialValue prints all 32 bits as
                    // ones.
                    dispVal = Convert.ToString(InitialValue, 2).PadLeft(Size, '0');
                    break;
                case 2:
                    // Min is rounded by "F0" and parsed back as a 64-bit integer: 2.6 becomes 3,
                    // giving "11", and -1 gives 64 ones.
                    dispVal = Convert.ToString(Int64.Parse(Min.ToString("F0")), 2).PadLeft(Size, '0');
                    break;
                case 3:
                    dispVal = Convert.ToString(Int64.Parse(Max.ToString("F0")), 2).PadLeft(Size, '0');
                    break;
            }
            // enumあり
            if (choiceSelectedFlg)
            {
                // Bit entries take their names from ClassNibbleContent, the same table the nibble
                // formatter uses.
                string dispName = sSelectNoDataNm;
                switch (mode)
                {
                    case 0:
                        // As in the nibble path, only the low 16 bits of the value take part in
                        // the lookup.
                        if (ClassNibbleContent.ContainsKey((ushort)AxisVal))
                        {   // コンテンツから名称取得
                            dispName = ClassNibbleContent[(ushort)AxisVal];
                        }
                        break;
                    case 1:
                        if (ClassNibbleContent.ContainsKey((ushort)InitialValue))
                        {   // コンテンツから名称取得
                            dispName = ClassNibbleContent[(ushort)InitialValue];
                        }
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                }
                dispVal = dispVal.ToUpper() + "：" + dispName;// ＋「:」＋enum名称
            }
            return dispVal;
        }
        #endregion
    }

    // パラメータ表 キー
    public class ItemParameterKey
    {
        #region コンストラクタ
        /// <summary>
        /// Leaves every field at its default: a null Unit and zero numbers.
        /// </summary>
        public ItemParameterKey()
        {

        }
        /// <summary>
        /// FrameNumber and TableNumber are not parameters and stay 0 unless they are set
        /// afterwards.
        /// </summary>
        public ItemParameterKey(uint componentId, long parameter_id, bool class_flg, long class_no, string unit, int column_number, int row_number)
        {
            this.ComponentId = componentId;
            this.ParameterId = parameter_id;
            this.ClassFlg = class_flg;
            this.ClassNo = class_no;
            this.Unit = unit;
            this.ColumnNumber = column_number;
            this.RowNumber = row_number;
        }
        #endregion

        #region プロパティ
        public uint ComponentId { get; set; }

        public long ParameterId { get; set; }

        public bool ClassFlg { get; set; }

        public long ClassNo { get; set; }

        public string Unit { get; set; }

        public int FrameNumber { get; set; }

        public int TableNumber { get; set; }

        public int ColumnNumber { get; set; }

        public int RowNumber { get; set; }
        #endregion
    }

    // DB格納参照用 パラメータ表 固定値プロパティ
    public class ItemParameterDispFixed : IEquatable<ItemParameterDispFixed>
    {
        #region コンストラクタ
        /// <summary>
        /// Fixed, per-parameter properties whose equality depends only on identity and position,
        /// not on labels or types.
        /// </summary>
        public ItemParameterDispFixed()
        {

        }
        /// <summary>
        /// The Class-related properties are not set here; edit_type widens from ushort to int.
        /// </summary>
        public ItemParameterDispFixed(long parameter_id, string user_constant, uint category_name_id, string category_name, string parameter_name, long nibble_data_id, long dec_data_id, long decdata_num, int size, string unit, ushort edit_type, int disp_type, string header_name1, string header_name2, int frame_number, int table_number, int column_number, int row_number)
        {
            this.ParameterId = parameter_id;
            this.UserConstant = user_constant;
            this.CategoryNameId = category_name_id;
            this.CategoryName = category_name;
            this.ParameterName = parameter_name;
            this.NibbleDataId = nibble_data_id;
            this.DecDataId = dec_data_id;
            this.DecdataNum = decdata_num;
            this.Size = size;
            this.Unit = unit;
            this.EditType = edit_type;
            this.DispType = disp_type;
            this.HeaderName1 = header_name1;
            this.HeaderName2 = header_name2;
            this.FrameNumber = frame_number;
            this.TableNumber = table_number;
            this.ColumnNumber = column_number;
            this.RowNumber = row_number;
        }
        #endregion

        #region プロパティ
        public bool ClassFlg { get; set; }

        public long ClassNo { get; set; }

        public int ClassPos { get; set; }

        public string ClassPosNm { get; set; }

        public long ParameterId { get; set; }

        public string UserConstant { get; set; }

        public uint CategoryNameId { get; set; }

        public string CategoryName { get; set; }

        public string ParameterName { get; set; }

        public long NibbleDataId { get; set; }

        public long DecDataId { get; set; }

        public long DecdataNum { get; set; }

        public int Size { get; set; }

        public string Unit { get; set; }

        public int EditType { get; set; }

        public int DispType { get; set; }

        public string HeaderName1 { get; set; }

        public string HeaderName2 { get; set; }

        public int FrameNumber { get; set; }

        public int TableNumber { get; set; }

        public int ColumnNumber { get; set; }

        public int RowNumber { get; set; }
            
        #endregion

        #region メソッド
        /// <summary>
        /// Returns false for null or for any object that is not an ItemParameterDispFixed, then
        /// compares through the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            var model = obj as ItemParameterDispFixed;
            if (model == null)
                return false;

            return Equals(model);
        }

        /// <summary>
        /// Hashes exactly the six fields that Equals compares, so equal instances always hash
        /// alike, whatever their names, sizes or types.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // The 17/31 multiply-add runs unchecked so that overflow wraps instead of
                // throwing; a null Unit contributes 0.
                int hash = 17;
                hash = hash * 31 + this.ParameterId.GetHashCode();
                hash = hash * 31 + (this.Unit == null ? 0 : this.Unit.GetHashCode());
                hash = hash * 31 + this.FrameNumber.GetHashCode();
                hash = hash * 31 + this.TableNumber.GetHashCode();
                hash = hash * 31 + this.ColumnNumber.GetHashCode();
                hash = hash * 31 + this.RowNumber.GetHashCode();
                return hash;
            }
        }

        public bool Equals(ItemParameterDispFixed other)
        {
            if (other == null)
                return false;

            // Unit is compared with string ==, which is ordinal and treats two nulls as equal.
            // CategoryName, EditType, DispType, headers and the other fields do not affect
            // equality.
            return this.ParameterId.Equals(other.ParameterId)
                && this.Unit == other.Unit
                && this.FrameNumber.Equals(other.FrameNumber)
                && this.TableNumber.Equals(other.TableNumber)
                && this.ColumnNumber.Equals(other.ColumnNumber)
                && this.RowNumber.Equals(other.RowNumber);
        }
        #endregion
    }

    // DB格納参照用 パラメータ表 固定値プロパティ
    public class ItemParameterNibble : IEquatable<ItemParameterNibble>
    {
        #region コンストラクタ
        /// <summary>
        /// A nibble definition where, unlike ItemParameterDispFixed, equality covers all six
        /// properties.
        /// </summary>
        public ItemParameterNibble()
        {

        }
        public ItemParameterNibble(long parameter_id, long nibble_data_id, int pos, int size, long initial_value, string nibble_name)
        {
            this.ParameterId = parameter_id;
            this.NibbleDataId = nibble_data_id;
            this.Pos = pos;
            this.Size = size;
            this.InitialValue = initial_value;
            this.NibbleName = nibble_name;
        }
        #endregion

        #region プロパティ
        public long ParameterId { get; set; }

        public long NibbleDataId { get; set; }

        public int Pos { get; set; }

        public int Size { get; set; }

        public long InitialValue { get; set; }

        public string NibbleName { get; set; }
        #endregion

        #region メソッド
        /// <summary>
        /// Returns false for null or any other type, then defers to the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            var model = obj as ItemParameterNibble;
            if (model == null)
                return false;

            return Equals(model);
        }

        /// <summary>
        /// Uses the same six fields as Equals; a null NibbleName hashes as 0.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + this.ParameterId.GetHashCode();
                hash = hash * 31 + this.NibbleDataId.GetHashCode();
                hash = hash * 31 + this.Pos.GetHashCode();
                hash = hash * 31 + this.Size.GetHashCode();
                hash = hash * 31 + this.InitialValue.GetHashCode();
                hash = hash * 31 + (this.NibbleName == null ? 0 : this.NibbleName.GetHashCode());
                return hash;
            }
        }

        public bool Equals(ItemParameterNibble other)
        {
            if (other == null)
                return false;

            // Two definitions are equal only if parameter, nibble data id, position, size, initial
            // value and name all match.
            return this.ParameterId.Equals(other.ParameterId)
                && this.NibbleDataId.Equals(other.NibbleDataId)
                && this.Pos.Equals(other.Pos)
                && this.Size.Equals(other.Size)
                && this.InitialValue.Equals(other.InitialValue)
                && this.NibbleName.Equals(other.NibbleName);
        }
        #endregion
    }

    /// <summary>
    /// Plain holder for one parameter read or write result: id, status code, address and value,
    /// with no behaviour of its own.
    /// </summary>
    public class ItemParameterServoValue
    {
        /// <summary>
        /// Sets all four numbers to 0 explicitly, which matches their defaults.
        /// </summary>
        public ItemParameterServoValue()
        {
            this.ParamID = 0;
            this.Success = 0;
            this.Address = 0;
            this.Value = 0;
        }

        public ItemParameterServoValue(uint paramID, ushort success, uint address, uint value)
        {
            this.ParamID = paramID;
            this.Success = success;
            this.Address = address;
            this.Value = value;
        }

        public ushort Success { get; set; }
        public uint ParamID { get; set; }
        public uint Address { get; set; }
        public uint Value{ get; set; }

    }

    // 遷移元backbtnコントロールの設定に使用するクラス
    public class ItemSelectBackList
    {
        #region コンストラクタ
        /// <summary>
        /// Holds a list identifier and a list number, used to set up the back button on the screen
        /// the user came from.
        /// </summary>
        public ItemSelectBackList()
        {
        }
        #endregion

        #region プロパティ

        public string ListId { get; set; }

        public int ListNo { get; set; }

        #endregion
    }

    
    // サーボ情報
    public class ItemSelectServo
    {
        #region コンストラクタ
        /// <summary>
        /// Holds a servo id and its display name.
        /// </summary>
        public ItemSelectServo()
        {
        }
        #endregion

        #region プロパティ

        public uint ServoId { get; set; }

        public string ServoNm { get; set; }

        #endregion
    }

    // 横並列にX,Y,Z,Rを一つのセル内に表示する時の情報格納クラス
    public class ItemSupplementWindow : BindableBase
    {
        /// <summary>
        /// Each setter raises PropertyChanged on every assignment, even when the value is
        /// unchanged, unlike AxisVal above, which uses SetProperty.
        /// </summary>
        private string _settingVal;
        public ItemSupplementWindow()
        {
        }
        #region プロパティ
        public string SettingVal
        {
            get { return _settingVal; }
            set
            {
                _settingVal = value;
                // The lambda form lets Prism take the property name from the expression, so
                // renaming the property keeps the notification correct.
                OnPropertyChanged(() => SettingVal);
            }
        }

        private string _settingVisible;
        /// <summary>
        /// Stored as a string, not as a bool or a Visibility value, so the binding or a converter
        /// has to interpret its text.
        /// </summary>
        public string SettingVisible
        {
            get { return _settingVisible; }
            set
            {
                _settingVisible = value;
                OnPropertyChanged(() => SettingVisible);
            }
        }

        private string _settingRangeVal;
        public string SettingRangeVal
        {
            get { return _settingRangeVal; }
            set
            {
                _settingRangeVal = value;
                OnPropertyChanged(() => SettingRangeVal);
            }
        }

        private string _defInitVal;
        public string DefInitVal
        {
            get { return _defInitVal; }
            set
            {
                _defInitVal = value;
                OnPropertyChanged(() => DefInitVal);
            }
        }

        private string _unit;
        public string Unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                OnPropertyChanged(() => Unit);
            }
        }
        #endregion
    }
}
