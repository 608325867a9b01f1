/*
 * Defines the bindable row and menu models the monitor views bind to: copy-check results,
 * copy-destination servo rows, context-menu entries, menu flags, decimal-display entries and the
 * per-parameter display row. Four of the seven types derive from Prism's BindableBase. They raise
 * PropertyChanged either through SetProperty, which stores and notifies only when the value
 * differs, or through OnPropertyChanged, which notifies on every assignment. Check-box changes
 * leave a row through an ICommand it holds, so an owner can react to SelectCheckBoxFlg,
 * IsCopyTarget or IsCopyParentTarget. ItemParameterDisp is filled from an ItemParameterDispFixed,
 * exposes sixteen axis and sixteen controller value slots by index, and defines row equality from
 * parameter id, edit type and parent position.
 */
using System;
using System.Resources;
using System.Windows;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.CDOMonitor.DataItem
{
    /**
     * コピー結果表示用 データ
     * 
     */
    public class ItemAxisCopyCheckInfo : IEquatable<ItemAxisCopyCheckInfo>
    {
        /// <summary>
        /// Forms the equality key of Equals together with ErrType, UserConstant and ParameterName;
        /// none of these four raise change notification.
        /// </summary>
        public UInt32 CompornentId { set; get; }
        public AxisCopyErrType ErrType { set; get; }
        public string UserConstant { set; get; }

        public string ParameterName { set; get; }


        /// <summary>
        /// オブジェクトが等しいかチェックするメソッド
        /// 汎用データグリッドでの比較で使用
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(ItemAxisCopyCheckInfo other)
        {
            if (null == other)
            {
                return false;
            }
            // All four members must match. Example: two rows with CompornentId 3 and the same
            // ErrType and UserConstant but different ParameterName are unequal, so a grid
            // comparing rows treats them as separate entries.
            if ( (CompornentId == other.CompornentId)
                && ErrType.Equals(other.ErrType)
                && UserConstant.Equals(other.UserConstant)
                && ParameterName.Equals(other.ParameterName)
                ) 
            {
                return true;
            }
            return false;
        }

    }
    /// <summary>
    /// Plain id and name pair with no change notification, so a bound view is not told when Id or
    /// Name is reassigned after binding.
    /// </summary>
    public class ItemAxisCopyOptComboInfo
    {
        public int Id { set; get; }
        public string Name { set; get; }
    };
    /// <summary>
    /// Row for one copy-destination servo. ServoId and CompornentId are plain properties that never
    /// notify. The display strings and the flags go through SetProperty, which stores and raises
    /// PropertyChanged only when the new value differs from the stored one.
    /// </summary>
    public class ItemAxisCopyToInfo : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        /// <summary>
        /// サーボNo
        /// </summary>
        public uint ServoId { set; get; }

        /// <summary>
        /// サーボ名称
        /// </summary>
        private string _ServoNm = string.Empty;
        public string ServoNm
        {
            set
            {
                // SetProperty compares with the default equality comparer, so assigning an equal
                // string neither stores nor notifies.
                this.SetProperty(ref _ServoNm, value);
            }
            get
            {
                return _ServoNm;
            }
        }

        /// <summary>
        /// 部品ID
        /// </summary>
        public uint CompornentId { set; get; }

        /// <summary>
        /// サーボ情報  *0
        /// 表示項目が変わるかもしれないから、数値情報をそのまま保持しておく
        /// </summary>
        private string _SevoInfo = string.Empty;
        public string SevoInfo
        {
            set
            {
                this.SetProperty(ref _SevoInfo, value);
            }
            get
            {
                return _SevoInfo;
            }
        }

        /// <summary>
        /// 軸名
        /// </summary>
        private string _AxisNm = string.Empty;
        public string AxisNm
        {
            set
            {
                this.SetProperty(ref _AxisNm, value);
            }
            get
            {
                return _AxisNm;
            }
        }

        /// <summary>
        /// 差分
        /// </summary>
        private string _Diff = string.Empty;
        public string Diff
        {
            set
            {
                this.SetProperty(ref _Diff, value);
            }
            get
            {
                return _Diff;
            }
        }

        /// <summary>
        /// チェックボックス操作可否フラグ
        /// false:操作不可
        /// </summary>
        private bool _CheckBoxEnableFlg = false;
        /// <summary>
        /// Only stored and notified. Unlike IsCopyCheckBxEnabled in ItemParameterDisp, turning this
        /// off does not clear SelectCheckBoxFlg.
        /// </summary>
        public bool CheckBoxEnableFlg
        {
            set
            {
                this.SetProperty(ref _CheckBoxEnableFlg, value);
            }
            get
            {
                return _CheckBoxEnableFlg;
            }
        }

        /// <summary>
        /// チェックボックスチェック状態フラグ
        /// </summary>
        private bool _SelectCheckBoxFlg = false;
        /// <summary>
        /// Every assignment runs ChangeCheckBoxCommand, even an unchanged value, because the result
        /// of SetProperty is not checked. The command gets null as its parameter, so the handler is
        /// not told which row changed.
        /// </summary>
        public bool SelectCheckBoxFlg
        {
            set
            {
                this.SetProperty(ref _SelectCheckBoxFlg, value);
                // Runs after the field is stored, so a handler reading SelectCheckBoxFlg already
                // sees the new value. The null-conditional call skips the step while no command is
                // assigned.
                ChangeCheckBoxCommand?.Execute(null);
            }
            get
            {
                return _SelectCheckBoxFlg;
            }
        }
        /// <summary>
        /// Set by the owner of the row; while it is null, toggling the check box only updates the
        /// flag.
        /// </summary>
        public System.Windows.Input.ICommand ChangeCheckBoxCommand { set; get; }


        private uint _ErrorState;
        /// <summary>
        /// エラー状態
        /// </summary>
        public uint ErrorState
        {
            set
            {
                this.SetProperty(ref _ErrorState, value);
            }
            get
            {
                return _ErrorState;
            }
        }

        /// <summary>
        ///  軸コピー・チェック時のエラー状態
        /// </summary>
        private uint _AxisCheckErrorState;
        /// <summary>
        /// Independent of ErrorState: setting one never touches the other. The expression-bodied
        /// setter notifies only when the value differs, as the block setters above do.
        /// </summary>
        public uint AxisCheckErrorState
        {
            set => SetProperty(ref _AxisCheckErrorState, value);

            get => _AxisCheckErrorState;
        }

    }

    /// <summary>
    /// One context-menu entry. MenuNm and MenuEnabled notify on change. ID and MenuCommand are
    /// plain properties, so replacing the command after binding does not notify a bound view.
    /// </summary>
    public class ItemCellContextMenu : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        public MenuItemID ID { get; set; }

        /// <summary>
        /// メニュー表示名
        /// </summary>
        private string _MenuNm = string.Empty;
        public string MenuNm
        {
            set
            {
                this.SetProperty(ref _MenuNm, value);
            }
            get
            {
                return _MenuNm;
            }
        }

        /// <summary>
        /// Entries start enabled; each entry that should be disabled needs MenuEnabled set to false
        /// explicitly.
        /// </summary>
        private bool _MenuEnabled = true;
        /// <summary>
        ///  　メニューの操作可否フラグ
        ///  　true:操作可
        /// </summary>
        public bool MenuEnabled
        {
            get => _MenuEnabled;
            set => SetProperty(ref _MenuEnabled, value);
        }

        /// <summary>
        /// メニュー対応コマンド
        /// </summary>
        public System.Windows.Input.ICommand MenuCommand { get; set; }

    }

    /// <summary>
    /// Menu and tab enable flags for a view. Each setter stores the value and raises
    /// PropertyChanged on every assignment, even when it is unchanged, so bindings re-read it each
    /// time.
    /// </summary>
    public class ItemMenuEnabled : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        private readonly Infrastructure.Interfaces.IInterprocessComService _interprocComService;
        private readonly Infrastructure.Interfaces.IResourceService _resourceService;

        private bool _servoEditRead;
        private bool _servoAllRead;
        /// <summary>
        /// DelList alone starts true; ServoEditRead and ServoAllRead start false.
        /// </summary>
        private bool _delList = true;
        /// <summary>
        /// Starts at the Visibility enum default, Visible, until a caller assigns it.
        /// </summary>
        private Visibility _tabServoItemVisibility;

        /// <summary>
        /// Both services are resolved once from the Unity container and kept in readonly fields.
        /// Unity throws when it cannot resolve a type, so both interfaces must be registered before
        /// this object is created.
        /// </summary>
        public ItemMenuEnabled(Microsoft.Practices.Unity.IUnityContainer container)
        {
            _interprocComService = container.Resolve<Infrastructure.Interfaces.IInterprocessComService>();
            _resourceService = container.Resolve<Infrastructure.Interfaces.IResourceService>();
        }

        public bool ServoEditRead
        {
            set
            {
                _servoEditRead = value;
                // The lambda overload takes the property name from the expression, so a rename of
                // the property keeps the notification name in step.
                OnPropertyChanged(() => ServoEditRead);
            }
            get
            {
                return _servoEditRead;
            }
        }
        public bool ServoAllRead
        {
            set
            {
                _servoAllRead = value;
                OnPropertyChanged(() => ServoAllRead);
            }
            get
            {
                return _servoAllRead;
            }
        }

        public bool DelList
        {
            set
            {
                _delList = value;
                OnPropertyChanged(() => DelList);
            }
            get
            {
                return _delList;
            }
        }

        public Visibility TabServoItemVisibility
        {
            set
            {
                _tabServoItemVisibility = value;
                OnPropertyChanged(() => TabServoItemVisibility);
            }
            get
            {
                return _tabServoItemVisibility;
            }
        }

    }

    /// <summary>
    /// Plain record of one decimal-display entry with no change notification. The parameterless
    /// constructor leaves the three longs at 0 and DecName null.
    /// </summary>
    public class ItemParameterDec
    {
        public ItemParameterDec() { }

        /// <summary>
        /// Copies the four arguments into the properties without checks, so any long values and a
        /// null name are accepted.
        /// </summary>
        public ItemParameterDec(long dec_id, long dec_data_id, long dec_num, string dec_name)
        {
            DecId = dec_id;
            DecDataId = dec_data_id;
            DecNum = dec_num;
            DecName = dec_name;
        }

        public long DecId { set; get; }
        public long DecDataId { set; get; }
        public long DecNum { set; get; }
        public string DecName { set; get; }
    }

    /// <summary>
    /// Display row for one parameter in the grid. It holds definition data copied from an
    /// ItemParameterDispFixed, display strings, copy check-box state and sixteen axis plus sixteen
    /// controller value strings. Equality is defined by Equals at the end of the class.
    /// </summary>
    public class ItemParameterDisp : Microsoft.Practices.Prism.Mvvm.BindableBase, IEquatable<ItemParameterDisp>
    {

        /// <summary>
        /// Leaves every member at its initial value: strings null, numbers 0, ClassHeadOpenFlg and
        /// IsCopyCheckBxEnabled true, IsCopyTarget and IsCopyParentTarget false.
        /// </summary>
        public ItemParameterDisp()
        {
        }

        /// <summary>
        /// ユーザー定義カテゴリの所属（カテゴリ毎のビット）
        /// </summary>
        private uint _customizeVal;
        /// <summary>
        /// Goes through SetProperty, so assigning the same bit set again raises no PropertyChanged.
        /// </summary>
        public uint CustomizeVal
        {
            get { return _customizeVal; }
            set { SetProperty(ref _customizeVal, value); }
        }

        /// <summary>
        /// Reads paraFixed's members directly, so paraFixed must not be null. SafetyType, ClassPos,
        /// ClassPosNm, CustomizeVal and the two Select ids are not copied and keep their initial
        /// values.
        /// </summary>
        public ItemParameterDisp(ItemParameterDispFixed paraFixed)
        {
            ClassFlg = paraFixed.ClassFlg;
            ClassNo = paraFixed.ClassNo;
            ParameterId = paraFixed.ParameterId;
            UserConstant = paraFixed.UserConstant;
            CategoryNameId = paraFixed.CategoryNameId;
            ParameterName = paraFixed.ParameterName;
            NibbleDataId = paraFixed.NibbleDataId;
            DecDataId = paraFixed.DecDataId;
            DecdataNum = paraFixed.DecdataNum;
            Size = paraFixed.Size;
            Unit = paraFixed.Unit;

            // The display copies start equal to the raw constant, name and unit. Equals compares
            // the raw Unit, not DispUnit, so editing DispUnit later does not change how rows
            // match.
            DispUserConstant = paraFixed.UserConstant;
            DispParameterName = paraFixed.ParameterName;
            DispUnit = paraFixed.Unit;

            BaseEditType = paraFixed.BaseEditType;
            // Starts as an empty string here, while rows built with the parameterless constructor
            // hold null.
            DispSafetyLock = "";
        }

        /// <summary>
        /// 親ヘッダーを開いた状態かどうか
        /// 本当は Expander.IsExpanded を使いたかったが、上手くいかなかったので、バインド用に作成
        /// </summary>
        private bool _classHeadOpenFlg = true;
        /// <summary>
        /// Unlike the other display properties, this setter raises no PropertyChanged. A bound
        /// control reads the value when the binding evaluates but is not told of later assignments
        /// from code.
        /// </summary>
        public bool ClassHeadOpenFlg
        {
            set => _classHeadOpenFlg = value;
            get => _classHeadOpenFlg;
        }

        /// <summary>
        /// 親情報(Baseか親ヘッダーか)
        /// </summary>
        public bool ClassFlg { set; get; }

        /// <summary>
        /// 親番号
        /// </summary>
        public long ClassNo { set; get; }

        /// <summary>
        /// 親上のポジション(パラ情報が格納されている位置)
        /// </summary> 
        public int ClassPos { set; get; }
        public string ClassPosNm { set; get; }
        



        /// <summary>
        ///  パラメタ番号
        /// </summary>
        public long ParameterId { set; get; }

        /// <summary>
        ///  CDO定数
        /// </summary>
        public string UserConstant { set; get; }

        /// <summary>
        /// カテゴリ名ID
        /// </summary>
        public uint CategoryNameId { set; get; }


        /// <summary>
        ///  パラメタ名称
        /// </summary>
        public string ParameterName { set; get; }

        /// <summary>
        ///  単位
        /// </summary>
        public string Unit { set; get; }

        /// <summary>
        /// ニブル単位号機
        /// </summary>
        public long NibbleDataId { set; get; }

        /// <summary>
        /// 10進表示データ単位番号   
        /// </summary>
        public long DecDataId { set; get; }
        public long DecdataNum { set; get; }

        /// <summary>
        /// ビット幅.バイトサイズのため最大32bitとなる。
        /// </summary>
        public int Size { set; get; }

        /// <summary>
        /// 選択しているニブル単位号機
        /// </summary>
        public long SelectNibbleDataId { set; get; }

        /// <summary>
        /// 選択している10進表示データ単位番号   
        /// </summary>
        public long SelectDecDataId { set; get; }

        /// <summary>
        ///     入力制御タイプ
        /// DefinedValue.ED_CNTLTYPE_EVENT
        /// （0：サーボスタート、1：補正OFF、2：補正ON ）
        /// </summary>
        public int BaseEditType { set; get; }


        /// <summary>
        /// 影響する安全機能
        /// </summary>
        public int SafetyType { set; get; }


        /// <summary>
        /// CDO定数(表示用)
        /// </summary>
        private string _dispUserConstant;

        /// <summary>
        /// Stores and notifies on every assignment, even with an unchanged value.
        /// DispParameterName, DispUnit, DispSafetyLock, CompValFlg, ServoVal and every axis and
        /// controller slot follow the same pattern, unlike the SetProperty-based properties of this
        /// class.
        /// </summary>
        public string DispUserConstant
        {
            set
            {
                _dispUserConstant = value;

                OnPropertyChanged(() => DispUserConstant);
            }
            get
            {
                return _dispUserConstant;
            }
        }

        /// <summary>
        ///  パラメタ名称(表示用)
        /// </summary>
        private string _dispParameterName;

        public string DispParameterName
        {
            set
            {
                _dispParameterName = value;

                OnPropertyChanged(() => DispParameterName);
            }
            get
            {
                return _dispParameterName;
            }
        }

        
        /// <summary>
        ///  単位
        /// </summary>
        private string _dispUnit;

        public string DispUnit
        {
            set
            {
                this._dispUnit = value;

                OnPropertyChanged(() => DispUnit);
            }
            get
            {
                return _dispUnit;
            }
        }

        // DispSafetyLock(表示用) BaseEditType(Byte)を「影響する安全機能」として表示(文字列) 
        // SafetyType == 1 "SLS" SafetyType == 2 "SS1"

        private string _dispDispSafetyLock;
        public string DispSafetyLock
        {
            set
            {
                this._dispDispSafetyLock = value;

                OnPropertyChanged(() => DispSafetyLock);
            }
            get
            {
                return _dispDispSafetyLock;
            }
        }

        /// <summary>
        /// 影響有無フラグ
        /// 　　10進で表示しているデータと、最新データに差があるか
        /// </summary>
        private int _compValFlg;
        public int CompValFlg
        {
            set
            {
                this._compValFlg = value;
                OnPropertyChanged(() => CompValFlg);
            }
            get
            {
                return _compValFlg;
            }
        }

        /// <summary>
        /// コントローラ反映前のサーボ値
        /// </summary>
        private string _servoVal;

        public string ServoVal
        {
            set
            {
                _servoVal = value;
                OnPropertyChanged(() => ServoVal);
            }
            get
            {
                return (_servoVal);
            }
        }

        /// <summary>
        /// DataGridのチェックボックスを選択可能とするフラグ
        /// </summary>
        private bool _IsCopyCheckBxEnabled = true;
        /// <summary>
        /// Disabling the check box also clears the copy selection. Re-enabling it leaves
        /// IsCopyTarget false, so the row has to be checked again.
        /// </summary>
        public bool IsCopyCheckBxEnabled
        {
            set
            {
                SetProperty(ref _IsCopyCheckBxEnabled, value);
                // The field is already stored at this point, so the IsCopyTarget setter sees the
                // disabled state and forces false. If IsCopyTarget held true or null, this runs
                // ChangeCheckBoxCommand with this row. IsCopyParentTarget is not cleared by this
                // step.
                if ( !_IsCopyCheckBxEnabled )
                {
                    // チェックボックスが選択不能になったらチェック状態もクリアする
                    IsCopyTarget = false;
                }
            }
            get => _IsCopyCheckBxEnabled;
        }

        public bool? _IsCopyParentTarget = false;
        /// <summary>
        /// Parent-row check state. While the check box is disabled, any assignment becomes false.
        /// </summary>
        public bool? IsCopyParentTarget
        {
            set
            {
                bool? tempVal = value;
                if (IsCopyCheckBxEnabled == false)
                {
                    tempVal = false;  // チェックボックスが無効の場合は強制的にfalseにする
                }

                // 値が更新されていたら、チェック状態変更イベントを発生させる
                bool isVal = (_IsCopyParentTarget != tempVal);
                // A null from a three-state check box is stored as false, so after any set through
                // this property the getter returns only true or false.
                if (tempVal == null)
                {
                    tempVal = false;  // null不可の為、nullだったらfalseを設定する
                }
                SetProperty(ref _IsCopyParentTarget, tempVal);

                // The command receives this row and runs only when the change test found a
                // difference; while no command is assigned the step is skipped.
                if (ChangeCheckBoxCommand != null && isVal)
                {
                    ChangeCheckBoxCommand.Execute(this);
                }
            }
            get => _IsCopyParentTarget;

        }
        /// <summary>
        /// Raises PropertyChanged for IsCopyParentTarget without changing its value, so bindings
        /// re-read the getter. Call it when the parent's shown state must be refreshed without
        /// assigning the property.
        /// </summary>
        public void UpdateParentChechkState()
        {
            // 子要素を一つでも選択していたら、親要素のチェックボックスを選択不可とする。
            // バインドしているなら変更してあげないと画面に反映されない。
            OnPropertyChanged(nameof(IsCopyParentTarget));
        }

        
        /// <summary>
        /// コピー操作確認用フラグ
        /// true がコピー対象
        /// </summary>
        private bool? _IsCopyTarget = false;
        /// <summary>
        /// Unlike IsCopyParentTarget, null is stored as is, so this can hold true, false or null.
        /// While the check box is disabled, any assigned value becomes false.
        /// </summary>
        public bool? IsCopyTarget
        {
            set
            {
                bool? tempVal = value; 
                if (IsCopyCheckBxEnabled == false)
                { 
                    tempVal = false;  // チェックボックスが無効の場合は強制的にfalseにする
                }

                // 値が更新されていたら、チェック状態変更イベントを発生させる
                bool isVal = (_IsCopyTarget != tempVal);
                
                // The change test has to run before SetProperty, because afterwards the field
                // already equals the new value. Example: with false stored on an enabled row,
                // assigning true gives a true test, stores true and runs the command; assigning
                // true again stores nothing and runs nothing.
                SetProperty(ref _IsCopyTarget, tempVal);

                // Passing the row itself lets one handler serve every row.
                if (ChangeCheckBoxCommand != null && isVal)
                {
                    ChangeCheckBoxCommand.Execute(this);
                }
            }
            get => _IsCopyTarget;

        }
        /// <summary>
        /// Shared by IsCopyTarget and IsCopyParentTarget and assigned by the row's owner. While it
        /// is null, check changes only update the stored state.
        /// </summary>
        public System.Windows.Input.ICommand ChangeCheckBoxCommand { set; get; }



        /// <summary>
        /// Axis0 値
        /// </summary>
        private string _axis0 = null;
        /// <summary>
        /// The sixteen Axis slots start null and notify on every set. Index access goes through
        /// SetAxisValue and GetAxisValue, which map 0 to Axis0 through 15 to Axis15.
        /// </summary>
        public string Axis0
        {
            set
            {
                _axis0 = value;
                OnPropertyChanged(() => Axis0);
            }
            get
            {
                return (_axis0);
            }
        }

        /// <summary>
        /// Axis1 値
        /// </summary>
        private string _axis1 = null;
        public string Axis1
        {
            set
            {
                _axis1 = value;
                OnPropertyChanged(() => Axis1);
            }
            get
            {
                return (_axis1);
            }
        }

        /// <summary>
        /// Axis2 値
        /// </summary>
        private string _axis2 = null;
        public string Axis2
        {
            set
            {
                _axis2 = value;
                OnPropertyChanged(() => Axis2);
            }
            get
            {
                return (_axis2);
            }
        }

        /// <summary>
        /// Axis3 値
        /// </summary>
        private string _axis3 = null;
        public string Axis3
        {
            set
            {
                _axis3 = value;
                OnPropertyChanged(() => Axis3);
            }
            get
            {
                return (_axis3);
            }
        }

        /// <summary>
        /// Axis4 値
        /// </summary>
        private string _axis4 = null;
        public string Axis4
        {
            set
            {
                _axis4 = value;
                OnPropertyChanged(() => Axis4);
            }
            get
            {
                return (_axis4);
            }
        }

        /// <summary>
        /// Axis5 値
        /// </summary>
        private string _axis5 = null;
        public string Axis5
        {
            set
            {
                _axis5 = value;
                OnPropertyChanged(() => Axis5);
            }
            get
            {
                return (_axis5);
            }
        }

        /// <summary>
        /// Axis6 値
        /// </summary>
        private string _axis6 = null;
        public string Axis6
        {
            set
            {
                _axis6 = value;
                OnPropertyChanged(() => Axis6);
            }
            get
            {
                return (_axis6);
            }
        }

        /// <summary>
        /// Axis7 値
        /// </summary>
        private string _axis7 = null;
        public string Axis7
        {
            set
            {
                _axis7 = value;
                OnPropertyChanged(() => Axis7);
            }
            get
            {
                return (_axis7);
            }
        }

        /// <summary>
        /// Axis8 値
        /// </summary>
        private string _axis8 = null;
        public string Axis8
        {
            set
            {
                _axis8 = value;
                OnPropertyChanged(() => Axis8);
            }
            get
            {
                return (_axis8);
            }
        }

        /// <summary>
        /// Axis9 値
        /// </summary>
        private string _axis9 = null;
        public string Axis9
        {
            set
            {
                _axis9 = value;
                OnPropertyChanged(() => Axis9);
            }
            get
            {
                return (_axis9);
            }
        }

        /// <summary>
        /// Axis10 値
        /// </summary>
        private string _axis10 = null;
        public string Axis10
        {
            set
            {
                _axis10 = value;
                OnPropertyChanged(() => Axis10);
            }
            get
            {
                return (_axis10);
            }
        }

        /// <summary>
        /// Axis11 値
        /// </summary>
        private string _axis11 = null;
        public string Axis11
        {
            set
            {
                _axis11 = value;
                OnPropertyChanged(() => Axis11);
            }
            get
            {
                return (_axis11);
            }
        }

        /// <summary>
        /// Axis12 値
        /// </summary>
        private string _axis12 = null;
        public string Axis12
        {
            set
            {
                _axis12 = value;
                OnPropertyChanged(() => Axis12);
            }
            get
            {
                return (_axis12);
            }
        }

        /// <summary>
        /// Axis13 値
        /// </summary>
        private string _axis13 = null;
        public string Axis13
        {
            set
            {
                _axis13 = value;
                OnPropertyChanged(() => Axis13);
            }
            get
            {
                return (_axis13);
            }
        }

        /// <summary>
        /// Axis14 値
        /// </summary>
        private string _axis14 = null;
        public string Axis14
        {
            set
            {
                _axis14 = value;
                OnPropertyChanged(() => Axis14);
            }
            get
            {
                return (_axis14);
            }
        }

        /// <summary>
        /// Axis15 値
        /// </summary>
        private string _axis15 = null;
        public string Axis15
        {
            set
            {
                _axis15 = value;
                OnPropertyChanged(() => Axis15);
            }
            get
            {
                return (_axis15);
            }
        }

        /// <summary>
        /// Controller0 値
        /// </summary>
        private string _controller0 = null;
        /// <summary>
        /// The sixteen Controller slots work like the axis slots: they start null, notify on every
        /// set and are indexed 0 to 15 through SetControllerValue and GetControllerValue.
        /// </summary>
        public string Controller0
        {
            set
            {
                _controller0 = value;
                OnPropertyChanged(() => Controller0);
            }
            get
            {
                return (_controller0);
            }
        }

        /// <summary>
        /// Controller1 値
        /// </summary>
        private string _controller1 = null;
        public string Controller1
        {
            set
            {
                _controller1 = value;
                OnPropertyChanged(() => Controller1);
            }
            get
            {
                return (_controller1);
            }
        }


        /// <summary>
        /// Controller2 値
        /// </summary>
        private string _controller2 = null;
        public string Controller2
        {
            set
            {
                _controller2 = value;
                OnPropertyChanged(() => Controller2);
            }
            get
            {
                return (_controller2);
            }
        }


        /// <summary>
        /// Controller3 値
        /// </summary>
        private string _controller3 = null;
        public string Controller3
        {
            set
            {
                _controller3 = value;
                OnPropertyChanged(() => Controller3);
            }
            get
            {
                return (_controller3);
            }
        }


        /// <summary>
        /// Controller4 値
        /// </summary>
        private string _controller4 = null;
        public string Controller4
        {
            set
            {
                _controller4 = value;
                OnPropertyChanged(() => Controller4);
            }
            get
            {
                return (_controller4);
            }
        }


        /// <summary>
        /// Controller5 値
        /// </summary>
        private string _controller5 = null;
        public string Controller5
        {
            set
            {
                _controller5 = value;
                OnPropertyChanged(() => Controller5);
            }
            get
            {
                return (_controller5);
            }
        }


        /// <summary>
        /// Controller6 値
        /// </summary>
        private string _controller6 = null;
        public string Controller6
        {
            set
            {
                _controller6 = value;
                OnPropertyChanged(() => Controller6);
            }
            get
            {
                return (_controller6);
            }
        }


        /// <summary>
        /// Controller7 値
        /// </summary>
        private string _controller7 = null;
        public string Controller7
        {
            set
            {
                _controller7 = value;
                OnPropertyChanged(() => Controller7);
            }
            get
            {
                return (_controller7);
            }
        }


        /// <summary>
        /// Controller8 値
        /// </summary>
        private string _controller8 = null;
        public string Controller8
        {
            set
            {
                _controller8 = value;
                OnPropertyChanged(() => Controller8);
            }
            get
            {
                return (_controller8);
            }
        }


        /// <summary>
        /// Controller9 値
        /// </summary>
        private string _controller9 = null;
        public string Controller9
        {
            set
            {
                _controller9 = value;
                OnPropertyChanged(() => Controller9);
            }
            get
            {
                return (_controller9);
            }
        }


        /// <summary>
        /// Controller10 値
        /// </summary>
        private string _controller10 = null;
        public string Controller10
        {
            set
            {
                _controller10 = value;
                OnPropertyChanged(() => Controller10);
            }
            get
            {
                return (_controller10);
            }
        }


        /// <summary>
        /// Controller11 値
        /// </summary>
        private string _controller11 = null;
        public string Controller11
        {
            set
            {
                _controller11 = value;
                OnPropertyChanged(() => Controller11);
            }
            get
            {
                return (_controller11);
            }
        }


        /// <summary>
        /// Controller12 値
        /// </summary>
        private string _controller12 = null;
        public string Controller12
        {
            set
            {
                _controller12 = value;
                OnPropertyChanged(() => Controller12);
            }
            get
            {
                return (_controller12);
            }
        }


        /// <summary>
        /// Controller13 値
        /// </summary>
        private string _controller13 = null;
        public string Controller13
        {
            set
            {
                _controller13 = value;
                OnPropertyChanged(() => Controller13);
            }
            get
            {
                return (_controller13);
            }
        }


        /// <summary>
        /// Controller14 値
        /// </summary>
        private string _controller14 = null;
        public string Controller14
        {
            set
            {
                _controller14 = value;
                OnPropertyChanged(() => Controller14);
            }
            get
            {
                return (_controller14);
            }
        }


        /// <summary>
        /// Controller15 値
        /// </summary>
        private string _controller15 = null;
        public string Controller15
        {
            set
            {
                _controller15 = value;
                OnPropertyChanged(() => Controller15);
            }
            get
            {
                return (_controller15);
            }
        }


        /// <summary>
        /// 軸の値セッター
        /// </summary>
        /// <param name="axisIndex">軸番号(0-15)</param>
        /// <param name="axisValue">軸値</param>
        public void SetAxisValue(short axisIndex, string axisValue)
        {
            // 添え字指定での取得が困難なため、case分でセットするようにしている。
            switch (axisIndex)
            {
                // 軸はA... 表示
                case 0:
                    {
                        // Only indexes 0 to 15 match a case. Any other index, negative ones
                        // included, falls out of the switch, so the call changes nothing and
                        // raises no notification. Example: SetAxisValue(2, "10") sets Axis2 and
                        // notifies for it; SetAxisValue(16, "10") does nothing.
                        this.Axis0 = axisValue;
                        break;
                    }
                case 1:
                    {
                        this.Axis1 = axisValue;
                        break;
                    }
                case 2:
                    {
                        this.Axis2 = axisValue;
                        break;
                    }
                case 3:
                    {
                        this.Axis3 = axisValue;
                        break;
                    }
                case 4:
                    {
                        this.Axis4 = axisValue;
                        break;
                    }
                case 5:
                    {
                        this.Axis5 = axisValue;
                        break;
                    }
                case 6:
                    {
                        this.Axis6 = axisValue;
                        break;
                    }
                case 7:
                    {
                        this.Axis7 = axisValue;
                        break;
                    }
                case 8:
                    {
                        this.Axis8 = axisValue;
                        break;
                    }
                case 9:
                    {
                        this.Axis9 = axisValue;
                        break;
                    }
                case 10:
                    {
                        this.Axis10 = axisValue;
                        break;
                    }
                case 11:
                    {
                        this.Axis11 = axisValue;
                        break;
                    }
                case 12:
                    {
                        this.Axis12 = axisValue;
                        break;
                    }
                case 13:
                    {
                        this.Axis13 = axisValue;
                        break;
                    }
                case 14:
                    {
                        this.Axis14 = axisValue;
                        break;
                    }
                case 15:
                    {
                        this.Axis15 = axisValue;
                        break;
                    }
            }
        }

        /// <summary>
        /// 軸の値ゲッター
        /// </summary>
        /// <param name="axisIndex">軸番号(0-15)</param>
        public string GetAxisValue(short axisIndex)
        {
            // Stays null for an index outside 0 to 15. A null result can therefore mean either an
            // unset slot or an out-of-range index.
            string ret = null;

            switch (axisIndex)
            {
                case 0:
                    {
                        ret = this.Axis0;
                        break;
                    }
                case 1:
                    {
                        ret = this.Axis1;
                        break;
                    }
                case 2:
                    {
                        ret = this.Axis2;
                        break;
                    }
                case 3:
                    {
                        ret = this.Axis3;
                        break;
                    }
                case 4:
                    {
                        ret = this.Axis4;
                        break;
                    }
                case 5:
                    {
                        ret = this.Axis5;
                        break;
                    }
                case 6:
                    {
                        ret = this.Axis6;
                        break;
                    }
                case 7:
                    {
                        ret = this.Axis7;
                        break;
                    }
                case 8:
                    {
                        ret = this.Axis8;
                        break;
                    }
                case 9:
                    {
                        ret = this.Axis9;
                        break;
                    }
                case 10:
                    {
                        ret = this.Axis10;
                        break;
                    }
                case 11:
                    {
                        ret = this.Axis11;
                        break;
                    }
                case 12:
                    {
                        ret = this.Axis12;
                        break;
                    }
                case 13:
                    {
                        ret = this.Axis13;
                        break;
                    }
                case 14:
                    {
                        ret = this.Axis14;
                        break;
                    }
                case 15:
                    {
                        ret = this.Axis15;
                        break;
                    }

                default:
                    break;
            }

            return ret;
        }


        /// <summary>
        /// コントローラーの値セッター
        /// </summary>
        /// <param name="controllerIndex">軸番号(0-15)</param>
        /// <param name="controllerValue">軸値</param>
        public void SetControllerValue(short controllerIndex, string controllerValue)
        {
            // 添え字指定での取得が困難なため、case分でセットするようにしている。
            switch (controllerIndex)
            {
                // コントローラはC1... 表示
                case 0:
                    {
                        // Uses the same mapping as SetAxisValue: 0 to 15 go to Controller0 through
                        // Controller15, and any other index is ignored without error.
                        this.Controller0 = controllerValue;
                        break;
                    }
                case 1:
                    {
                        this.Controller1 = controllerValue;
                        break;
                    }
                case 2:
                    {
                        this.Controller2 = controllerValue;
                        break;
                    }
                case 3:
                    {
                        this.Controller3 = controllerValue;
                        break;
                    }
                case 4:
                    {
                        this.Controller4 = controllerValue;
                        break;
                    }
                case 5:
                    {
                        this.Controller5 = controllerValue;
                        break;
                    }
                case 6:
                    {
                        this.Controller6 = controllerValue;
                        break;
                    }
                case 7:
                    {
                        this.Controller7 = controllerValue;
                        break;
                    }
                case 8:
                    {
                        this.Controller8 = controllerValue;
                        break;
                    }
                case 9:
                    {
                        this.Controller9 = controllerValue;
                        break;
                    }
                case 10:
                    {
                        this.Controller10 = controllerValue;
                        break;
                    }
                case 11:
                    {
                        this.Controller11 = controllerValue;
                        break;
                    }
                case 12:
                    {
                        this.Controller12 = controllerValue;
                        break;
                    }
                case 13:
                    {
                        this.Controller13 = controllerValue;
                        break;
                    }
                case 14:
                    {
                        this.Controller14 = controllerValue;
                        break;
                    }
                case 15:
                    {
                        this.Controller15 = controllerValue;
                        break;
                    }
            }
        }


        /// <summary>
        /// コントローラーの値ゲッター
        /// </summary>
        /// <param name="controllerIndex">軸番号(0-15)</param>
        public string GetControllerValue(short controllerIndex)
        {
            // Null is returned both for an unset controller slot and for an index outside 0 to 15.
            string ret = null;

            switch (controllerIndex)
            {
                case 0:
                    {
                        ret = this.Controller0;
                        break;
                    }
                case 1:
                    {
                        ret = this.Controller1;
                        break;
                    }
                case 2:
                    {
                        ret = this.Controller2;
                        break;
                    }
                case 3:
                    {
                        ret = this.Controller3;
                        break;
                    }
                case 4:
                    {
                        ret = this.Controller4;
                        break;
                    }
                case 5:
                    {
                        ret = this.Controller5;
                        break;
                    }
                case 6:
                    {
                        ret = this.Controller6;
                        break;
                    }
                case 7:
                    {
                        ret = this.Controller7;
                        break;
                    }
                case 8:
                    {
                        ret = this.Controller8;
                        break;
                    }
                case 9:
                    {
                        ret = this.Controller9;
                        break;
                    }
                case 10:
                    {
                        ret = this.Controller10;
                        break;
                    }
                case 11:
                    {
                        ret = this.Controller11;
                        break;
                    }
                case 12:
                    {
                        ret = this.Controller12;
                        break;
                    }
                case 13:
                    {
                        ret = this.Controller13;
                        break;
                    }
                case 14:
                    {
                        ret = this.Controller14;
                        break;
                    }
                case 15:
                    {
                        ret = this.Controller15;
                        break;
                    }
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Two rows are equal only when ParameterId and BaseEditType match and one of two cases
        /// holds. Either both rows have ClassNo 0 and the same Unit, or both have a non-zero
        /// ClassNo and the same ClassPos. A row with a parent never equals one without. ClassNo
        /// values are checked only for being zero, so rows under different parents at the same
        /// ClassPos count as equal.
        /// </summary>
        public bool Equals(ItemParameterDisp other)
        {
            // Starts false, so a null other and every path that misses both assignments below
            // yield unequal.
            bool ret = false;

            // オブジェクトが同じかチェック
            if (other != null)
            {
                // 各項目が等しいかチェック
                if (   ParameterId == other.ParameterId 
                    && BaseEditType == other.BaseEditType
                   )
                {
                    // Two null units match, while a null unit on only one side makes the rows
                    // unequal. The comparison follows the current culture.
                    if (ClassNo == 0 && other.ClassNo == 0)
                    {
                        // 親要素がないかつ、ユニットも同じならtrue
                        //  ユニットが違うと、単位変換が変わった時？めんどい動きになる
                        if (0 == string.Compare(Unit, other.Unit))
                        {
                            // Example: ParameterId 5, BaseEditType 0, ClassNo 0 and Unit "mm" on
                            // both sides reach here and match. Units "mm" and "deg" give a
                            // non-zero Compare, and the result stays false.
                            ret = true;
                        }
                    }
                    else if(ClassNo != 0 && other.ClassNo != 0 )
                    {
                        // 親要素がある場合は親要素にいる位置が一緒か
                        if (ClassPos == other.ClassPos)
                        {
                            // Example: ClassNo 2 against ClassNo 7, with ClassPos 3 on both sides,
                            // reaches here and matches. ClassPos 3 against 4 leaves the result
                            // false.
                            ret = true;
                        }
                    }
                }
            }

            return ret;

        }
    }
}
