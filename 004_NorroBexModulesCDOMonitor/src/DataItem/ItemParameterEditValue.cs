/*
 * Holds one parameter's definition (component and parameter ids, addresses, size, limits, units,
 * edit and display types, choice tables) together with its current value AxisVal and the edit,
 * flash, read-error and diff flags used by the views. The four public display methods all call
 * GetConvertDispVal with a mode: 0 for the current value, 1 for the initial value, 2 for the
 * minimum and 3 for the maximum. GetConvertDispVal returns "－" on a read error. Otherwise it
 * branches on ClassNo and on EditType, using the CDOMonitorCommon checks, and calls the parameter,
 * bit, byte or nibble renderer. Setting EditFlg can also set NeedFlashFlg, depending on Flash.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NorroBex.Modules.CDOMonitor.DataItem
{
    /// <summary>
    /// Derives from BindableBase, but only RefUnitBaseName, DiffFlg, IsImportData and
    /// CtrlValCompDiffColorFlg raise change notifications. Every other property is a plain field or
    /// auto-property.
    /// </summary>
    public class ItemParameterEditValue : BindableBase
    {
        #region プロパティ

        /// <summary>
        /// コンポーネントIDプロパティ
        /// </summary>
        public uint CompornentId { get; set; }

        /// <summary>
        /// 定数クラスフラグプロパティ
        /// </summary>
        public bool ClassFlg { get; set; }

        /// <summary>
        /// 定数クラス番号プロパティ
        /// </summary>
        public long ClassNo { get; set; }

        /// <summary>
        /// 定数クラス内ポジションプロパティ
        /// </summary>
        public int ClassPos { get; set; }

        /// <summary>
        /// 定数クラス名プロパティ
        /// </summary>
        public string ClassPosNm { get; set; }

        /// <summary>
        /// ニブル・ビット用選択肢プロパティ
        /// </summary>
        private Dictionary<uint, string> _classNibbleContent = new Dictionary<uint, string>();
        /// <summary>
        /// ニブル・ビット用選択肢プロパティ
        /// </summary>
        public Dictionary<uint, string> ClassNibbleContent
        {
            get
            {
                return _classNibbleContent;
            }
            set
            {
                // The bit, byte and nibble renderers look up labels here with the value cast to
                // UInt16. The setter stores the given dictionary as is, so a null one makes
                // ContainsKey throw once a caller asks for choice text.
                _classNibbleContent = value;
            }
        }

        /// <summary>
        /// 10進定数用選択肢プロパティ
        /// </summary>
        private Dictionary<uint, string> _classDecContent = new Dictionary<uint, string>();
        /// <summary>
        /// 10進定数用選択肢プロパティ
        /// </summary>
        public Dictionary<uint, string> ClassDecContent
        {
            get
            {
                return _classDecContent;
            }
            set
            {
                // Only CreateParamDispVal reads this table, for DeckType edit types. It uses
                // AxisVal as the key directly, or InitialValue cast to uint. Like the nibble
                // table, it must not be null when choice text is requested.
                _classDecContent = value;
            }
        }

        /// <summary>
        /// パラメータIDプロパティ
        /// </summary>
        public long ParameterId { get; set; }

        /// <summary>
        /// ユーザー定数プロパティ
        /// </summary>
        public string UserConstant { get; set; }

        /// <summary>
        /// カテゴリIDプロパティ
        /// </summary>
        public uint CategoryNameId { get; set; }

        /// <summary>
        /// カテゴリ名プロパティ
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// パラメータ名プロパティ
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// 不揮発アドレスプロパティ
        /// </summary>
        public long NonvolatileAddress { get; set; }

        /// <summary>
        /// 揮発アドレスプロパティ
        /// </summary>
        public long VolatileAddress { get; set; }

        /// <summary>
        /// 単位プロパティ
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 単位表示倍率プロパティ
        /// </summary>
        public float UnitMultiplier { get; set; }

        /// <summary>
        /// 単位名プロパティ
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 換算単位プロパティ
        /// </summary>
        public string Unit_Conversion { get; set; }

        /// <summary>
        /// 換算単位表示倍率プロパティ
        /// </summary>
        public float UnitMultiplier_Conversion { get; set; }

        /// <summary>
        /// 換算単位名プロパティ
        /// </summary>
        public string UnitName_Conversion { get; set; }

        /// <summary>
        /// ニブル参照プロパティ
        /// </summary>
        public long NibbleDataId { get; set; }

        /// <summary>
        /// 10進定数参照プロパティ
        /// </summary>
        public long DecDataId { get; set; }
        /// <summary>
        /// 10進定数番号プロパティ
        /// </summary>
        public long DecdataNum { get; set; }

        /// <summary>
        /// サイズプロパティ
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// 変換係数プロパティ
        /// </summary>
        private float _formula = 1;
        /// <summary>
        /// 変換係数プロパティ
        /// </summary>
        public float Formula 
        {
            get
            {
                return _formula;
            }
            set
            {
                // Starts at 1 so that reference-unit division leaves values unchanged until a
                // factor is set. It is cast to decimal and used as a divisor. A value of 0 makes
                // those divisions throw DivideByZeroException. Example: AxisVal 1000 with Formula
                // 3 gives 333.33…, which rounds to 333.
                _formula = value;
            }
        }

        /// <summary>
        /// 最大値プロパティ
        /// </summary>
        public long Max { get; set; }

        /// <summary>
        /// 最小値プロパティ
        /// </summary>
        public long Min { get; set; }

        /// <summary>
        /// 最大値チェックプロパティ
        /// </summary>
        public int MaxCheck { get; set; }

        /// <summary>
        /// 最小値チェックプロパティ
        /// </summary>
        public int MinCheck { get; set; }

        /// <summary>
        /// 初期値プロパティ
        /// </summary>
        public int InitialValue { get; set; }
        
        /// <summary>
        /// 編集タイププロパティ
        /// </summary>
        public int EditType { get; set; }

        /// <summary>
        /// 表示タイププロパティ
        /// </summary>
        public int DispType { get; set; }

        /// <summary>
        /// フラッシュ要否プロパティ
        /// </summary>
        public int Flash { get; set; }

        /// <summary>
        /// ユーザレベルプロパティ
        /// </summary>
        public int UserLevel { get; set; }

        /// <summary>
        /// アクセスレベルプロパティ
        /// </summary>
        public int AccessLevel { get; set; }

        /// <summary>
        /// 共通定数識別プロパティ
        /// </summary>
        public uint SvControlType { get; set; }

        /// <summary>
        /// 制御モード対象プロパティ
        /// </summary>
        public int ControlMode { get; set; }

        /// <summary>
        /// 有効タイミングプロパティ
        /// </summary>
        public int EffectiveTiming { get; set; }

        /// <summary>
        /// ヘルプ文字列プロパティ
        /// </summary>
        public string ParameterHelp { get; set; }

        /// <summary>
        /// 自動反映プロパティ
        /// </summary>
        private bool _autoReflectionFlg = false;
        /// <summary>
        /// 自動反映プロパティ
        /// </summary>
        public bool AutoReflectionFlg
        {
            get { return _autoReflectionFlg; }
            set { _autoReflectionFlg = value; }
        }

        /// <summary>
        /// 換算単位検索対象フラグプロパティ
        /// </summary>
        private bool _refUnitFlg = false;
        /// <summary>
        /// 換算単位検索対象フラグプロパティ
        /// </summary>
        public bool RefUnitFlg
        {
            get { return _refUnitFlg; }
            // Reference-unit division in display types 1 and 2 needs both this flag and the
            // caller's refUnitSelectedFlg argument. If either is false, the raw value is shown.
            set { _refUnitFlg = value; }
        }

        /// <summary>
        /// 換算単位ベース名プロパティ
        /// </summary>
        private string _refUnitBaseName = string.Empty;
        /// <summary>
        /// 換算単位ベース名プロパティ
        /// </summary>
        public string RefUnitBaseName
        {
            get
            {
                return _refUnitBaseName;
            }
            set
            {
                _refUnitBaseName = value;
                // Raises PropertyChanged on every assignment, because it uses OnPropertyChanged
                // and not SetProperty.
                OnPropertyChanged(() => RefUnitBaseName);
            }
        }
        /// <summary>
        /// 編集フラグプロパティ
        /// 編集した時点でフラッシュを実施する項目にフラッシュ要求を行う
        /// </summary>
        private bool _editFlg = false;
       /// <summary>
       /// 編集フラグプロパティ
       /// 編集した時点でフラッシュを実施する項目にフラッシュ要求を行う
       /// </summary>
        public bool EditFlg
        {
            get
            {
                return _editFlg;
            }
            set
            {
                // The new value is stored first, and the flash request below is derived from it.
                _editFlg = value;
                // A flash request is raised only for items with Flash equal to 1 and only when
                // EditFlg becomes true. Setting EditFlg to false never clears NeedFlashFlg. That
                // flag stays set until NeedFlashFlg is assigned directly.
                if (Flash == 1)
                {
                    if (_editFlg)
                    {
                        _needFlashFlg = value;
                    }
                }
            }
        }

        /// <summary>
        /// 差異フラグプロパティ
        /// 差分抽出時のみ利用
        /// </summary>
        private int _DiffFlg = 1;
        /// <summary>
        /// 差異フラグプロパティ
        /// 差分抽出時のみ利用
        /// </summary>
        public int DiffFlg
        {
            get { return _DiffFlg; }
            set
            {
                // SetProperty raises PropertyChanged only when the new value differs from the
                // stored one.
                SetProperty(ref _DiffFlg, value);
            }
        }
        
        /// <summary>
        /// 取込み中フラグフラグプロパティ
        /// </summary>
        private bool _IsImportData = false;
        /// <summary>
        /// 取込み中フラグフラグプロパティ
        /// </summary>
        public bool IsImportData
        {
            get
            {
                return _IsImportData;
            }
            set
            {
                SetProperty(ref _IsImportData, value);
            }
        }

        /// <summary>
        /// 差異フラグ(色反転)プロパティ
        /// 差分抽出時のみ利用
        /// 0:差異なし 1:差異あり
        /// </summary>
        private int _CtrlValCompDiffColorFlg = -1;
        /// <summary>
        /// 差異フラグ(色反転)プロパティ
        /// 差分抽出時のみ利用
        /// </summary>
        public int CtrlValCompDiffColorFlg
        {
            get { return _CtrlValCompDiffColorFlg; }
            set
            {
                // The field starts at -1, outside the 0 and 1 meanings given above, which marks
                // the comparison as not yet run.
                SetProperty(ref _CtrlValCompDiffColorFlg, value);
            }
        }

        /// <summary>
        /// フラッシュ要求フラグプロパティ
        /// </summary>
        private bool _needFlashFlg = false;
        /// <summary>
        /// フラッシュ要求フラグプロパティ
        /// </summary>
        public bool NeedFlashFlg
        {
            get
            {
                return _needFlashFlg;
            }
            set
            {
                // Assigning this property directly is the only way to clear a flash request set
                // through EditFlg.
                _needFlashFlg = value;
            }
        }

        /// <summary>
        /// パラメータ読込 NG フラグプロパティ
        /// </summary>
        private bool _readErrFlg = false;
        /// <summary>
        /// パラメータ読込 NG フラグプロパティ
        /// </summary>
        public bool ReadErrFlg
        {
            get
            {
                return _readErrFlg;
            }
            set
            {
                // While this flag is true, every display method returns "－" whatever the mode or
                // the stored values.
                _readErrFlg = value;
            }
        }
        /// <summary>
        /// 比較不要フラグ(色反転)プロパティ
        /// 差分抽出時のみ利用
        /// 0:比較不要
        /// </summary>
        private bool _ctrlValCompEqualFlg = true;
        /// <summary>
        /// 比較不要フラグ(色反転)プロパティ
        /// 差分抽出時のみ利用
        /// </summary>
        public bool CtrlValCompEqualFlg
        {
            get { return _ctrlValCompEqualFlg; }
            set { _ctrlValCompEqualFlg = value; }
        }

        /// <summary>
        /// 軸値
        /// </summary>
        private uint _axisVal = 0;
        /// <summary>
        /// 軸値
        /// </summary>
        public uint AxisVal
        {
            get { return _axisVal; }
            // Holds the raw current value as unsigned 32 bits. Signed displays get negative
            // numbers back by casting it to short or int, for example 0xFFFFFFFF shown as -1.
            set { _axisVal = value; }
        }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterEditValue() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterEditValue(uint compornentId
            , long parameter_id
            , string user_constant
            , uint category_name_id
            , string category_name
            , string parameter_name
            , long nibble_data_id
            , long dec_data_id
            , long decdata_num
            , long nonvolatile_address
            , long volatile_address
            , int size
            , long max, long min
            , int max_check
            , int min_check
            , int initial_value
            , string unit
            , float unit_multiplier
            , string unit_name
            , ushort edit_type
            , int disp_type
            , int flash
            , int user_level
            , int access_level
            , uint sv_control_type
            , int control_mode
            , int effective_timing
            , string parameter_help)
        {
            // Copies each argument as given, without validation. ClassFlg, ClassNo, ClassPos, the
            // choice tables and the conversion-unit fields are left at their defaults. ClassNo
            // therefore stays 0, so display goes through CreateParamDispVal until a caller sets
            // ClassNo.
            this.CompornentId = compornentId;
            this.ParameterId = parameter_id;
            this.UserConstant = user_constant;
            this.CategoryNameId = category_name_id;
            this.CategoryName = category_name;
            this.ParameterName = parameter_name;
            this.NibbleDataId = nibble_data_id;
            this.DecDataId = dec_data_id;
            this.DecdataNum = decdata_num;
            this.NonvolatileAddress = nonvolatile_address;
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
            // edit_type arrives as ushort and is widened to int, so an EditType set here can never
            // exceed 65535.
            this.EditType = edit_type;
            this.DispType = disp_type;
            this.Flash = flash;
            this.UserLevel = user_level;
            this.AccessLevel = access_level;
            this.SvControlType = sv_control_type;
            this.ControlMode = control_mode;
            this.EffectiveTiming = effective_timing;
            this.ParameterHelp = parameter_help;
        }

        /// <summary>
        /// 編集タイプ取得（ベース編集タイプを返す）
        /// </summary>
        /// <remarks>
        ///  はニブル構成拡張型の編集タイプを返すメソッドです。
        /// </remarks>
        /// <returns>編集タイプ</returns>
        public int BaseEditType
        {
            get
            {              
                // Calculated on every read from the current EditType. Nothing is cached, so
                // changing EditType changes this value at once.
                return ConvBaseEdit(this.EditType);
            }
        }

        /// <summary>
        /// 編集タイプ取得（ベース編集タイプを返す）
        /// </summary>
        /// <remarks>
        ///  はニブル構成拡張型の編集タイプを返すメソッドです。
        /// </remarks>
        /// <returns>編集タイプ</returns>
        private int ConvBaseEdit(int editType)
        {
            int baseEditType = editType;
            // Values of 100 or less are returned unchanged.
            if (editType > 100)
            {
                // Any four-digit value (1000–9999) has 1000 subtracted, for example 1203 becomes
                // 203. A value from 1000 to 1099 can thus become 0–99.
                if (editType.ToString().Length == 4)
                {
                    baseEditType = editType - 1000;

                }
                else if (CDOMonitorCommon.CHECK_Common(editType))
                {
                    baseEditType = editType % 10000;
                }
            }

            return baseEditType;
        }

        /// <summary>
        /// 表示用データを取得します(引数なし時)
        /// </summary>
        /// <returns>表示用データ</returns>
        public string GetDispVal(bool refUnitSelectedFlg)
        {
            // Current value (mode 0) with no choice label, so callers get only the formatted
            // number.
            return this.GetConvertDispVal(false, refUnitSelectedFlg, string.Empty, 0);
        }

        /// <summary>
        /// Current value (mode 0). When choiceSelectedFlg is set, a "：label" suffix is added, with
        /// sSelectNoDataNm as the label if the choice table has no entry.
        /// </summary>
        public string GetDispVal(bool choiceSelectedFlg, bool refUnitSelectedFlg, string sSelectNoDataNm)
        {
            return this.GetConvertDispVal(choiceSelectedFlg, refUnitSelectedFlg, sSelectNoDataNm, 0);
        }

        /// <summary>
        /// Same as the choice overload of GetDispVal, but renders InitialValue (mode 1).
        /// </summary>
        public string GetInitialDispVal(bool choiceSelectedFlg, bool refUnitSelectedFlg, string sSelectNoDataNm)
        {
            return this.GetConvertDispVal(choiceSelectedFlg, refUnitSelectedFlg, sSelectNoDataNm, 1);
        }

        /// <summary>
        /// Renders Min (mode 2). No choice label is ever added for minimum values, even by the
        /// renderers that support labels.
        /// </summary>
        public string GetDispMinVal(bool refUnitSelectedFlg)
        {
            return this.GetConvertDispVal(false, refUnitSelectedFlg, string.Empty, 2);
        }
        /// <summary>
        /// Renders Max (mode 3). As with the minimum, no choice label is requested.
        /// </summary>
        public string GetDispMaxVal(bool refUnitSelectedFlg)
        {
            return this.GetConvertDispVal(false, refUnitSelectedFlg, string.Empty, 3);
        }

        private string GetConvertDispVal(bool choiceSelectedFlg, bool refUnitSelectedFlg, string sSelectNoDataNm, int mode)
        {
            string stDispVal = string.Empty;

            // The read-error check comes first, so a failed read hides every stored value,
            // including Min and Max.
            if (this.ReadErrFlg)
            {
                return "－";
            }

            // ClassNo 0 marks a plain parameter, formatted by DispType. Any other ClassNo is a
            // constant-class entry formatted by EditType. The bit test runs before the byte test,
            // so an EditType that passes both is shown as bits.
            if (this.ClassNo == 0)
            {
                stDispVal = this.CreateParamDispVal(choiceSelectedFlg, refUnitSelectedFlg, sSelectNoDataNm, mode);
            }
            else if (CDOMonitorCommon.CHECK_BitType(this.EditType))
            {
                stDispVal = this.CreateBitDispVal(choiceSelectedFlg, sSelectNoDataNm, mode);
            }
            else if (CDOMonitorCommon.CHECK_ByteType(this.EditType))
            {
                stDispVal = this.CreateByteDispVal(choiceSelectedFlg, sSelectNoDataNm, mode);
            }
            else
            {
                // This is the fallback for every other class entry. It returns an empty string
                // when EditType is neither a nibble nor an extended nibble type.
                stDispVal = this.CreateNibbleDispVal(choiceSelectedFlg, sSelectNoDataNm, mode);                 
            }

            return stDispVal;
        }

        /// <summary>
        /// 表示用データを取得します(パラメータ時)
        /// </summary>
        /// <returns>表示用データ</returns>
        private string CreateParamDispVal(bool choiceSelectedFlg, bool refUnitSelectedFlg, string sSelectNoDataNm, int mode)
        {
            string stDispVal = string.Empty;
            string stFormat = string.Empty;
            string stData = string.Empty;
            int iloop = 0;
            int iSize;

            // Display types 1 and 2 show signed and unsigned decimals, 3 and 4 show hex, 5 shows
            // hex bytes joined by '-', and 6 shows characters decoded from the bytes. Any other
            // DispType yields an empty string.
            switch (this.DispType)
            {
                case 1:

                    // In reference-unit mode the value is divided by Formula and rounded to a
                    // whole number, with halves rounded away from zero.
                    if ((refUnitSelectedFlg) && (true == this.RefUnitFlg))
                    {
                        //--------------
                        //参照の場合は演算して実施
                        //パラメータ（有符号）
                        switch (mode)
                        {
                            case 0:
                                //現在値
                                if (2 == this.Size)
                                {
                                    // A Size of 2 keeps only the low 16 bits as a signed short.
                                    // Example: AxisVal 0xFFF6 is -10, and with Formula 4 that
                                    // gives -2.5, which rounds to -3.
                                    stDispVal = Math.Round((short)(this.AxisVal) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }
                                else
                                {
                                    // Any Size other than 2 reinterprets all 32 bits as a signed
                                    // int, so 0xFFFFFFFE is -2 before division.
                                    stDispVal = Math.Round((int)(this.AxisVal) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }

                                break;
                            case 1:
                                //初期値
                                if (2 == this.Size)
                                {
                                    stDispVal = Math.Round((short)(this.InitialValue) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }
                                else
                                {
                                    // InitialValue is already an int, so no reinterpreting cast is
                                    // needed for the 32-bit case.
                                    stDispVal = Math.Round(this.InitialValue / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }

                                break;

                            case 2:
                                //MIN値
                                if (2 == this.Size)
                                {
                                    // Min and Max are longs. Casting to short or int keeps only
                                    // their low 16 or 32 bits, so limits outside that range wrap
                                    // around.
                                    stDispVal = Math.Round((short)(this.Min) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = Math.Round((int)(this.Min) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }

                                break;
                            case 3:
                                //MAX値
                                if (2 == this.Size)
                                {
                                    stDispVal = Math.Round((short)(this.Max) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = Math.Round((int)(this.Max) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }

                                break;
                        }
                    }
                    else
                    {
                        //--------------
                        //パラメータ（有符号）
                        switch (mode)
                        {
                            case 0:
                                //現在値
                                if (2 == this.Size)
                                {
                                    // Without reference units, the same signed reinterpretation is
                                    // shown directly, for example AxisVal 0xFFFF with Size 2 shows
                                    // "-1".
                                    stDispVal = ((Int16)(this.AxisVal)).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = ((int)(this.AxisVal)).ToString().ToUpper();
                                }

                                break;
                            case 1:
                                //初期値
                                if (2 == this.Size)
                                {
                                    stDispVal = ((Int16)(this.InitialValue)).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = this.InitialValue.ToString().ToUpper();
                                }

                                break;

                            case 2:
                                //MIN値
                                if (2 == this.Size)
                                {
                                    stDispVal = ((Int16)(this.Min)).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = ((int)(this.Min)).ToString().ToUpper();
                                }

                                break;
                            case 3:
                                //MAX値
                                if (2 == this.Size)
                                {
                                    stDispVal = ((Int16)(this.Max)).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = ((int)(this.Max)).ToString().ToUpper();
                                }

                                break;
                        }

                    }
                    //定数チェック
                    if (CDOMonitorCommon.CHECK_DeckType(this.EditType))
                    {
                        if (choiceSelectedFlg)
                        {
                            // This starts as the caller's placeholder text. It is replaced only
                            // when the table has an entry for the value.
                            string tmp = sSelectNoDataNm;
                            switch (mode)
                            {
                                case 0:
                                    if (this.ClassDecContent.ContainsKey(this.AxisVal))
                                    {
                                        tmp = this.ClassDecContent[this.AxisVal];

                                    }
                                    break;
                                case 1:
                                    if (this.ClassDecContent.ContainsKey((uint)this.InitialValue))
                                    {
                                        tmp = this.ClassDecContent[(uint)this.InitialValue];
                                    }
                                    break;
                                case 2:
                                    break;
                                case 3:
                                    break;
                            }

                            // The result has the form "number：label", for example "3：label" for a
                            // value of 3.
                            stDispVal = stDispVal + "：" + tmp;
                        }
                    }
                    break;
                case 2:
                    //--------------------
                    if ((refUnitSelectedFlg) && (true == this.RefUnitFlg))
                    {
                        //--------------
                        //参照の場合は演算して実施
                        //パラメータ（符号無し）
                        switch (mode)
                        {
                            case 0:
                                //現在値
                                if (2 == this.Size)
                                {
                                    // Unsigned reinterpretation keeps the low 16 bits, so AxisVal
                                    // 0x1FFFF becomes 65535 before it is divided by Formula.
                                    stDispVal = Math.Round((ushort)(this.AxisVal) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }
                                else
                                {
                                    // AxisVal is already unsigned, so a 32-bit value is divided
                                    // with no cast.
                                    stDispVal = Math.Round(this.AxisVal / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }

                                break;
                            case 1:
                                //初期値
                                if (2 == this.Size)
                                {
                                    stDispVal = Math.Round((ushort)(this.InitialValue) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }
                                else
                                {
                                    // Casting InitialValue to uint turns negative initial values
                                    // into large positives, for example -1 becomes 4294967295.
                                    stDispVal = Math.Round((uint)(this.InitialValue) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }

                                break;

                            case 2:
                                //MIN値
                                if (2 == this.Size)
                                {
                                    stDispVal = Math.Round((ushort)(this.Min) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }
                                else
                                {
                                    // Casting the long Min or Max to uint keeps only the low 32
                                    // bits.
                                    stDispVal = Math.Round((uint)(this.Min) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }

                                break;
                            case 3:
                                //MAX値
                                if (2 == this.Size)
                                {
                                    stDispVal = Math.Round((ushort)(this.Max) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = Math.Round((uint)(this.Max) / (decimal)this.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                                }

                                break;
                        }
                    }
                    else
                    {
                        //--------------------
                        //パラメータ（符号無し）
                        switch (mode)
                        {
                            case 0:
                                //現在値
                                if (2 == this.Size)
                                {
                                    // Without reference units, the value is shown as an unsigned
                                    // number of 16 or 32 bits, depending on Size.
                                    stDispVal = ((UInt16)(this.AxisVal)).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = this.AxisVal.ToString().ToUpper();
                                }

                                break;
                            case 1:
                                //初期値
                                if (2 == this.Size)
                                {
                                    stDispVal = ((UInt16)(this.InitialValue)).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = ((uint)(this.InitialValue)).ToString().ToUpper();
                                }

                                break;

                            case 2:
                                //MIN値
                                if (2 == this.Size)
                                {
                                    stDispVal = ((UInt16)(this.Min)).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = ((uint)(this.Min)).ToString().ToUpper();
                                }

                                break;
                            case 3:
                                //MAX値
                                if (2 == this.Size)
                                {
                                    stDispVal = ((UInt16)(this.Max)).ToString().ToUpper();
                                }
                                else
                                {
                                    stDispVal = ((uint)(this.Max)).ToString().ToUpper();
                                }

                                break;
                        }
                    }
                    //定数チェック
                    if (CDOMonitorCommon.CHECK_DeckType(this.EditType))
                    {
                        if (choiceSelectedFlg)
                        {
                            string tmp = sSelectNoDataNm;
                            switch (mode)
                            {
                                case 0:
                                    if (this.ClassDecContent.ContainsKey(this.AxisVal))
                                    {
                                        tmp = this.ClassDecContent[this.AxisVal];

                                    }
                                    break;
                                case 1:
                                    if (this.ClassDecContent.ContainsKey((uint)this.InitialValue))
                                    {
                                        tmp = this.ClassDecContent[(uint)this.InitialValue];
                                    }
                                    break;
                                case 2:
                                    break;
                                case 3:
                                    break;
                            }

                            stDispVal = stDispVal + "：" + tmp;
                        }
                    }

                    break;
                case 3:
                case 4:

                    // Here Size counts bytes: each byte takes two hex digits. Size 2 gives the
                    // format "X4", so AxisVal 0x1A prints "001A". Longer values are not cut off by
                    // the width.
                    iSize = (this.Size * 2);
                    stFormat = iSize.ToString();
                    //--------------------
                    //定数、ニブル

                    switch (mode)
                    {
                        case 0:
                            //現在値
                            //--------------------

                            if (CDOMonitorCommon.CHECK_NibbleExType(this.EditType) || CDOMonitorCommon.CHECK_NibbleType(this.EditType))
                            {
                                stDispVal = this.AxisVal.ToString("X" + stFormat).ToUpper();
                            }
                            else if (2 == this.Size)
                            {
                                stDispVal = ((UInt16)(this.AxisVal)).ToString("X" + stFormat).ToUpper();
                            }
                            else
                            {
                                stDispVal = this.AxisVal.ToString("X" + stFormat).ToUpper();
                            }

                            break;
                        case 1:
                            //初期値
                            //--------------------
                            if (CDOMonitorCommon.CHECK_NibbleExType(this.EditType) || CDOMonitorCommon.CHECK_NibbleType(this.EditType))
                            {
                                // The initial value, Min and Max always get the " H" suffix here.
                                // The current value gets it only in the DeckType block below.
                                stDispVal = this.InitialValue.ToString("X" + stFormat).ToUpper() + " H";
                            }
                            else if (2 == this.Size)
                            {
                                stDispVal = ((UInt16)(this.InitialValue)).ToString("X" + stFormat).ToUpper() + " H";
                            }
                            else
                            {
                                stDispVal = ((UInt32)(this.InitialValue)).ToString("X" + stFormat).ToUpper() + " H";
                            }

                            break;

                        case 2:
                            //MIN値
                            if (CDOMonitorCommon.CHECK_NibbleExType(this.EditType) || CDOMonitorCommon.CHECK_NibbleType(this.EditType))
                            {
                                // Min and Max stay longs in the nibble case, so a negative limit
                                // prints as 16 hex digits of two's complement, for example -1
                                // prints "FFFFFFFFFFFFFFFF".
                                stDispVal = this.Min.ToString("X" + stFormat).ToUpper() + " H";
                            }
                            else if (2 == this.Size)
                            {
                                stDispVal = ((UInt16)(this.Min)).ToString("X" + stFormat).ToUpper() + " H";
                            }
                            else
                            {
                                stDispVal = ((UInt32)(this.Min)).ToString("X" + stFormat).ToUpper() + " H";
                            }

                            break;
                        case 3:
                            //MAX値
                            if (CDOMonitorCommon.CHECK_NibbleExType(this.EditType) || CDOMonitorCommon.CHECK_NibbleType(this.EditType))
                            {
                                stDispVal = this.Max.ToString("X" + stFormat).ToUpper() + " H";
                            }
                            else if (2 == this.Size)
                            {
                                stDispVal = ((UInt16)(this.Max)).ToString("X" + stFormat).ToUpper() + " H";
                            }
                            else
                            {
                                stDispVal = ((UInt32)(this.Max)).ToString("X" + stFormat).ToUpper() + " H";
                            }

                            break;
                    }

                    //定数チェック
                    if (CDOMonitorCommon.CHECK_DeckType(this.EditType))
                    {
                        if (choiceSelectedFlg)
                        {
                            string tmp = sSelectNoDataNm;
                            switch (mode)
                            {
                                case 0:
                                    if (this.ClassDecContent.ContainsKey(this.AxisVal))
                                    {
                                        tmp = this.ClassDecContent[this.AxisVal];

                                    }
                                    break;
                                case 1:
                                    if (this.ClassDecContent.ContainsKey((uint)this.InitialValue))
                                    {
                                        tmp = this.ClassDecContent[(uint)this.InitialValue];
                                    }
                                    break;
                                case 2:
                                    break;
                                case 3:
                                    break;
                            }

                            // The current value has not yet received its " H", so it is added
                            // together with the label: "001A H：label". The other modes already end
                            // in " H" and get only "：label".
                            if (mode == 0)
                            {
                                stDispVal = stDispVal + " H：" + tmp;
                            }
                            else
                            {
                                stDispVal = stDispVal + "：" + tmp;
                            }
                        }
                        else
                        {
                            if (mode == 0)
                            {
                                stDispVal += " H";
                            }
                        }
                    }
                    break;

                case 5:
                    //--------------------------
                    //英数字

                    iSize = (this.Size * 2);
                    stFormat = iSize.ToString();

                    switch (mode)
                    {
                        case 0:
                            //現在値
                            //--------------------------
                            stData = this.AxisVal.ToString("X" + stFormat).ToUpper();
                            // If the value needs more digits than the width, an odd length drops
                            // the leading digit. For example 0x12345 with "X4" gives "12345",
                            // shown as "23-45".
                            iloop = stData.Length / 2;

                            for (int i = 0; i < iloop; i++)
                            {
                                int data = 2 * (i + 1);

                                string mycode = stData.Substring(stData.Length - data, 2);
                                if (i == 0)
                                {
                                    stDispVal = mycode;
                                }
                                else
                                {
                                    stDispVal = mycode + "-" + stDispVal;
                                }
                            }


                            break;
                        case 1:
                            //初期値
                            //--------------------------
                            stData = ((uint)this.InitialValue).ToString("X" + stFormat).ToUpper();
                            iloop = stData.Length / 2;

                            for (int i = 0; i < iloop; i++)
                            {
                                int data = 2 * (i + 1);

                                string mycode = stData.Substring(stData.Length - data, 2);
                                if (i == 0)
                                {
                                    stDispVal = mycode;
                                }
                                else
                                {
                                    stDispVal = mycode + "-" + stDispVal;
                                }
                            }

                            break;

                        // Min and Max have no rendering for this display type, so an empty string
                        // is returned.
                        case 2:
                            //MIN値
                            break;
                        case 3:
                            //MAX値
                            break;
                    }
                    break;

                case 6:
                    //--------------------------
                    //英数字

                    switch (mode)
                    {
                        case 0:
                            //現在値
                            //--------------------------
                            stData = this.AxisVal.ToString("X").ToUpper();
                            // An odd digit count drops the leading digit, so 0x141 gives "A". A
                            // value of 0 gives "0", which has no full byte, so the result is
                            // empty.
                            iloop = stData.Length / 2;

                            for (int i = 0; i < iloop; i++)
                            {
                                int data = 2 * (i + 1);
                                int myInt = int.Parse(stData.Substring(stData.Length - data, 2), NumberStyles.HexNumber);
                                if (i == 0)
                                {
                                    stDispVal = ((char)myInt).ToString();
                                }
                                else
                                {
                                    stDispVal = ((char)myInt).ToString() + stDispVal;
                                }
                            }


                            break;
                        case 1:
                            //初期値
                            //--------------------------
                            stData = ((uint)this.InitialValue).ToString("X").ToUpper();
                            iloop = stData.Length / 2;

                            for (int i = 0; i < iloop; i++)
                            {
                                int data = 2 * (i + 1);
                                int myInt = int.Parse(stData.Substring(stData.Length - data, 2), NumberStyles.HexNumber);
                                if (i == 0)
                                {
                                    stDispVal = ((char)myInt).ToString();
                                }
                                else
                                {
                                    stDispVal = ((char)myInt).ToString() + stDispVal;
                                }
                            }

                            break;

                        // There is no case for mode 2, so the minimum is empty here. The maximum
                        // is shown in hex with no padding width.
                        case 3:
                            //MAX値
                            if (CDOMonitorCommon.CHECK_NibbleExType(this.EditType) || CDOMonitorCommon.CHECK_NibbleType(this.EditType))
                            {
                                stDispVal = this.Max.ToString("X").ToUpper() + " H";
                            }
                            else if (2 == this.Size)
                            {
                                stDispVal = ((UInt16)(this.Max)).ToString("X").ToUpper() + " H";
                            }
                            else
                            {
                                stDispVal = ((UInt32)(this.Max)).ToString("X").ToUpper() + " H";
                            }

                            break;
                    }
                    break;
                // Unknown display types produce an empty string, not an error.
                default:
                    stDispVal = string.Empty;
                    break;
            }

            return stDispVal;
        }

        /// <summary>
        /// 表示用データを取得します(数値系定数)
        /// </summary>
        /// <returns>表示用データ</returns>
        private string CreateNibbleDispVal(bool choiceSelectedFlg, string sSelectNoDataNm, int mode)
        {
            string stDispVal = string.Empty;

            // In this method Size is the number of hex digits, not bytes. Size 4 with AxisVal 3
            // gives "0003". When EditType is not a nibble type, the method returns empty and adds
            // no choice text.
            if (CDOMonitorCommon.CHECK_NibbleType(this.EditType) || CDOMonitorCommon.CHECK_NibbleExType(this.EditType))
            {
                //定数、ニブル
                switch (mode)
                {
                    case 0:
                        //現在値
                        stDispVal = this.AxisVal.ToString("X" + this.Size.ToString()).ToUpper();
                        break;
                    case 1:
                        //初期値
                        stDispVal = this.InitialValue.ToString("X" + this.Size.ToString()).ToUpper();
                        break;

                    case 2:
                        //MIN値
                        stDispVal = this.Min.ToString("X" + this.Size.ToString()).ToUpper();
                        break;
                    case 3:
                        //MAX値
                        stDispVal = this.Max.ToString("X" + this.Size.ToString()).ToUpper();
                        break;
                }
                if (choiceSelectedFlg)
                {
                    string tmp = sSelectNoDataNm;
                    switch (mode)
                    {
                        case 0:
                            // Lookups use the low 16 bits as the key, so AxisVal 0x10005 finds the
                            // entry for 5.
                            if (this.ClassNibbleContent.ContainsKey((UInt16)this.AxisVal))
                            {
                                tmp = this.ClassNibbleContent[(UInt16)this.AxisVal];
                            }
                            break;
                        case 1:
                            if (this.ClassNibbleContent.ContainsKey((UInt16)this.InitialValue))
                            {
                                tmp = this.ClassNibbleContent[(UInt16)this.InitialValue];
                            }
                            break;
                        case 2:
                            break;
                        case 3:
                            break;
                    }

                    // Hex digits are already upper case, so ToUpper leaves the number unchanged
                    // before "：label" is added.
                    stDispVal = stDispVal.ToUpper() + "：" + tmp;
                }
            }

            return stDispVal;

        }

        /// <summary>
        /// 表示用データを取得します(ビット定数時)
        /// </summary>
        /// <returns>表示用データ</returns>
        private string CreateBitDispVal(bool choiceSelectedFlg, string sSelectNoDataNm, int mode)
        {
            string stDispVal = string.Empty;

            //ビット
            switch (mode)
            {
                case 0:
                    //現在値
                    stDispVal = Convert.ToString(AxisVal, 2).PadLeft(this.Size, '0');
                    
                    break;
                case 1:
                    //初期値
                    stDispVal = Convert.ToString(this.InitialValue, 2).PadLeft(this.Size, '0');
                    break;
                case 2:
                    //MIN値
                    stDispVal = Convert.ToString(this.Min, 2).PadLeft(this.Size, '0');
                    break;
                case 3:
                    //MAX値
                    stDispVal = Convert.ToString(this.Max, 2).PadLeft(this.Size, '0');
                    break;
            }

            if (choiceSelectedFlg)
            {
                string tmp = sSelectNoDataNm;
                switch (mode)
                {
                    case 0:
                        // Bit entries use the same UInt16 keys in ClassNibbleContent as the nibble
                        // renderer.
                        if (this.ClassNibbleContent.ContainsKey((UInt16)this.AxisVal))
                        {
                            tmp = this.ClassNibbleContent[(UInt16)this.AxisVal];
                        }
                        break;
                    case 1:
                        if (this.ClassNibbleContent.ContainsKey((UInt16)this.InitialValue))
                        {
                            tmp = this.ClassNibbleContent[(UInt16)this.InitialValue];
                        }
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                }

                stDispVal = stDispVal.ToUpper() + "：" + tmp;
            }

            return stDispVal;

        }
        /// <summary>
        /// 安全系パラメータかどうかを判定します
        /// </summary>
        /// <returns>安全系パラメータの場合 true</returns>
        public bool CheckSafetyPrm()
        {
            bool rtnFlg = false;

            // The test uses the raw EditType, not BaseEditType. Only 201 to 205 count, so an
            // extended value such as 1203 returns false.
            if (201 == this.EditType ||
                202 == this.EditType ||
                203 == this.EditType ||
                204 == this.EditType ||
                205 == this.EditType)
            {
                rtnFlg = true;
            }

            return rtnFlg;
        }

        /// <summary>
        /// 表示用データを取得します(数値系定数)
        /// </summary>
        /// <returns>表示用データ</returns>
        private string CreateByteDispVal(bool choiceSelectedFlg, string sSelectNoDataNm, int mode)
        {
            string stDispVal = string.Empty;

            switch (mode)
            {
                case 0:
                    //現在値
                    stDispVal = this.AxisVal.ToString();
                    
                    break;
                case 1:
                    //初期値
                    stDispVal = this.InitialValue.ToString();
                    break;

                case 2:
                    //MIN値
                    stDispVal = this.Min.ToString();
                    break;
                case 3:
                    //MAX値
                    stDispVal = this.Max.ToString();
                    break;
            }

            if (choiceSelectedFlg)
            {
                string tmp = sSelectNoDataNm;
                switch (mode)
                {
                    case 0:
                        // Byte choice labels also come from ClassNibbleContent with UInt16 keys,
                        // not from ClassDecContent.
                        if (this.ClassNibbleContent.ContainsKey((UInt16)this.AxisVal))
                        {
                            tmp = this.ClassNibbleContent[(UInt16)this.AxisVal];
                        }
                        break;
                    case 1:
                        if (this.ClassNibbleContent.ContainsKey((UInt16)this.InitialValue))
                        {
                            tmp = this.ClassNibbleContent[(UInt16)this.InitialValue];
                        }
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                }

                // The result has the form "12：label". ToUpper has no effect on the decimal digits.
                stDispVal = stDispVal.ToUpper() + "：" + tmp;
            }
            
            return stDispVal;

        }
        #endregion メソッド

        #region パラメータ編集用プロパティ

        /// <summary>
        /// 種別プロパティ（1:画面表示するサーボパラメータ）
        /// </summary>
        public int Kind { get; set; } = 1;

        /// <summary>
        /// 編集不可フラグプロパティ（軸が編集不可の場合true）
        /// </summary>
        public bool IsUneditable { get; set; }

        /// <summary>
        /// 固定リードオンリー変更フラグプロパティ
        /// </summary>
        public bool ReadOnlyChangeFlg { get; set; }

        /// <summary>
        /// テレグラムマップ名称プロパティ
        /// </summary>
        public string TelemapName { get; set; }

        /// <summary>
        /// 領域プロパティ（0:サーボ）
        /// </summary>
        public int Region { get; set; }

        /// <summary>
        /// ニブル内容プロパティ（親パラメータは空）
        /// </summary>
        public string NibbleContent { get; set; } = string.Empty;

        #endregion
    }
}
