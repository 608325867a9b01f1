/*
 * Represents one row of the monitor grid. Each row has fixed description fields copied from an
 * ItemMonDispFixed and sixteen per-axis value strings, Axis0 to Axis15, one per column. It derives
 * from Prism's BindableBase, so setters that call OnPropertyChanged notify bound views.
 * ObservableMonitorModel.CreateMonPopulateItems builds the rows. Incoming values are written
 * through SetAxisValue, using the column index that the binding API returns for a component, and
 * GetAxisValue reads the same columns back by index.
 */
using System;
using Microsoft.Practices.Prism.Mvvm;
using System.Linq.Expressions;

namespace NorroBex.Modules.Monitor.DataItem
{
    /// <summary>
    /// モニタ表示内容
    /// </summary>
     public class ItemMonDisp : BindableBase
    {
        // モニタ起動有無
        private Boolean _runFlg;

        // 軸名あるいはコンポーネントID　観察モードなどが変更する時、検索キー
        private UInt64 _monId;
        // モニタ単位
        private string _unit;

        // 軸３種類　unit
        private string _axis0;
        /// <summary>
        /// There is one backing string per display column, sixteen in all, matching the limit of
        /// sixteen components that ObservableMonitorModel.CanAddCompornent checks.
        /// </summary>
        private string _axis1;
        private string _axis2;
        private string _axis3;
        private string _axis4;
        private string _axis5;
        private string _axis6;
        private string _axis7;
        private string _axis8;
        private string _axis9;
        private string _axis10;
        private string _axis11;
        private string _axis12;
        private string _axis13;
        private string _axis14;
        private string _axis15;

        // ステータスのみ単位(ステータス：Unitはモニタ単位に使用するため追加)
        private String _statusUnit;

        /// <summary>
        /// モニタ表示項結果
        /// </summary>
        /// <param name="mdfi"></param>
        public ItemMonDisp(ItemMonDispFixed mdfi, Boolean runFlg)
        {
            // Copies every descriptive field from the fixed item, but SvControlType is not carried
            // over. The axis values and StatusUnit start as null. Unit and MotionUnit both start
            // from mdfi.Unit, but only Unit raises change notification when it is reassigned
            // later.
            RunFlg = runFlg;
            CategoryId = mdfi.CategoryId;
            MonId = mdfi.MonId;
            DispType = mdfi.DispType;
            UnitMultiplier = mdfi.UnitMultiplier;
            UnitName = mdfi.UnitName;
            ControlKind = mdfi.ControlKind;
            ControlKindNm = mdfi.ControlKindNm;
            IfKind = mdfi.IfKind;
            IfKindNm = mdfi.IfKindNm;
            MonNumber = mdfi.MonNumber;
            MonName = mdfi.MonName;
            Unit = mdfi.Unit;
            MotionUnit = mdfi.Unit;
        }

        // モニタ起動有無
        public Boolean RunFlg
        {
            get { return _runFlg; }
            set
            {
                // Notifies only on a real change. MonitorUpdated matches only rows whose RunFlg is
                // true, and CreateMonPopulateItems creates every row with true, so setting it
                // false stops the row from receiving values.
                if (!value.Equals(_runFlg))
                {
                    _runFlg = value;
                    OnPropertyChanged(() => RunFlg);
                }
            }
        }

        // モニタ固定項目
        public UInt16 CategoryId { get; set; }
        // 軸名あるいはコンポーネントID　観察モードなどが変更する時、検索キー
        public UInt64 MonId
        {
            get { return _monId; }
            set
            {
                // MonitorUpdated finds the row for an incoming value by MonId, together with Unit,
                // MonName and a true RunFlg, so changing it changes which updates this row
                // receives.
                if (!value.Equals(_monId))
                {
                    _monId = value;
                    OnPropertyChanged(() => MonId);
                }
            }
        }
        // 表示タイプ(0：通常、1：Bit、2：日付)
        public UInt16 DispType { get; set; }
        // 単位換算倍数
        public Single UnitMultiplier { get; set; }
        // 単位名称
        public String UnitName { get; set; }
        // 制御方式
        public UInt16 ControlKind { get; set; }
        // 制御方式名称
        public String ControlKindNm { get; set; }
        // インターフェース
        public UInt16 IfKind { get; set; }
        // インターフェース名称
        public String IfKindNm { get; set; }
        // モニタID[10進数表示]
        public String MonNumber { get; set; }
        // 項目名
        public String MonName { get; set; }
        // モニタ単位
        public String Unit
        {
            get { return _unit; }
            set
            {
                // String.Equals treats two nulls as equal and compares content otherwise, so
                // reassigning the same text raises no event.
                if (!String.Equals(value, _unit))
                {
                    _unit = value;
                    OnPropertyChanged(() => Unit);
                }
            }
        }
        // モーション単位
        public String MotionUnit { get; set; }

        // 軸１　モニタ内容
        public String Axis0
        {
            get {return _axis0; }
            set 
            {
                // Unlike RunFlg, MonId and Unit, the axis setters notify on every assignment, even
                // when the value is unchanged, so each write reaches bound views.
                _axis0 = value;
                OnPropertyChanged(() => Axis0);
            }
        }
        // 軸２ モニタ内容
        public String Axis1
        {
            get { return _axis1; }
            set
            {
                _axis1 = value;
                OnPropertyChanged(() => Axis1);
            }
        }
        // 軸３ モニタ内容
        public String Axis2
        {
            get { return _axis2; }
            set
            {
                _axis2 = value;
                OnPropertyChanged(() => Axis2);
            }
        }
        // 軸４ モニタ内容
        public String Axis3
        {
            get { return _axis3; }
            set
            {
                _axis3 = value;
                OnPropertyChanged(() => Axis3);
            }
        }
        /// <summary>
        /// Axis4 to Axis15 follow the same store-then-notify pattern. The lambda given to
        /// OnPropertyChanged names the property being raised, so each one must point at its own
        /// property.
        /// </summary>
        public String Axis4
        {
            get { return _axis4; }
            set
            {
                _axis4 = value;
                OnPropertyChanged(() => Axis4);
            }
        }
        public String Axis5
        {
            get { return _axis5; }
            set
            {
                _axis5 = value;
                OnPropertyChanged(() => Axis5);
            }
        }
        public String Axis6
        {
            get { return _axis6; }
            set
            {
                _axis6 = value;
                OnPropertyChanged(() => Axis6);
            }
        }
        public String Axis7
        {
            get { return _axis7; }
            set
            {
                _axis7 = value;
                OnPropertyChanged(() => Axis7);
            }
        }
        public String Axis8
        {
            get { return _axis8; }
            set
            {
                _axis8 = value;
                OnPropertyChanged(() => Axis8);
            }
        }
        public String Axis9
        {
            get { return _axis9; }
            set
            {
                _axis9 = value;
                OnPropertyChanged(() => Axis9);
            }
        }
        public String Axis10
        {
            get { return _axis10; }
            set
            {
                _axis10 = value;
                OnPropertyChanged(() => Axis10);
            }
        }
        public String Axis11
        {
            get { return _axis11; }
            set
            {
                _axis11 = value;
                OnPropertyChanged(() => Axis11);
            }
        }
        public String Axis12
        {
            get { return _axis12; }
            set
            {
                _axis12 = value;
                OnPropertyChanged(() => Axis12);
            }
        }
        public String Axis13
        {
            get { return _axis13; }
            set
            {
                _axis13 = value;
                OnPropertyChanged(() => Axis13);
            }
        }
        public String Axis14
        {
            get { return _axis14; }
            set
            {
                _axis14 = value;
                OnPropertyChanged(() => Axis14);
            }
        }
        public String Axis15
        { 
           get { return _axis15; }
            set
            {
                _axis15 = value;
                OnPropertyChanged(() => Axis15);
            }
        }

        // ステータスのみ単位
        public String StatusUnit { 
            get { return _statusUnit; }
            set
            {
                // Notifies on every set. MonitorUpdated never uses it as a match key, so changing
                // it does not affect which updates reach this row.
                _statusUnit = value;
                OnPropertyChanged(() => StatusUnit);
            }
        }

        // モニタ値を更新する
        public void SetAxisValue(Int16 axisIndex, string axisValue)
        {
            // Maps a column index to its Axis property, and for 0 to 15 the setter stores the
            // value and notifies. Any other index, such as the -1 the binding API documents for an
            // unknown component, matches no case, and the call changes nothing. Example:
            // SetAxisValue(3, "12.5") sets Axis3 and raises PropertyChanged for Axis3.
            switch (axisIndex)
            {
                // Indexes are zero-based: Axis0 is the column commented as axis 1, so index n
                // fills the (n+1)th column.
                case 0:
                    Axis0 = axisValue;
                    break;
                case 1:
                    Axis1 = axisValue;
                    break;
                case 2:
                    Axis2 = axisValue;
                    break;
                case 3:
                    Axis3 = axisValue;
                    break;
                case 4:
                    Axis4 = axisValue;
                    break;
                case 5:
                    Axis5 = axisValue;
                    break;
                case 6:
                    Axis6 = axisValue;
                    break;
                case 7:
                    Axis7 = axisValue;
                    break;
                case 8:
                    Axis8 = axisValue;
                    break;
                case 9:
                    Axis9 = axisValue;
                    break;
                case 10:
                    Axis10 = axisValue;
                    break;
                case 11:
                    Axis11 = axisValue;
                    break;
                case 12:
                    Axis12 = axisValue;
                    break;
                case 13:
                    Axis13 = axisValue;
                    break;
                case 14:
                    Axis14 = axisValue;
                    break;
                case 15:
                    // Index 15 is the last column; larger values fall through the switch with no
                    // effect.
                    Axis15 = axisValue;
                    break;
            }
        }

        public String GetAxisValue(Int16 axisIndex)
        {
            // Starts as null, so an index outside 0 to 15 returns null, the same as a column that
            // was never written.
            String axis = null;
            // Mirrors SetAxisValue: the same index selects the same property, so a value written
            // with index n is read back with index n.
            switch (axisIndex)
            {
                case 0:
                    axis = Axis0;
                    break;
                case 1:
                    axis = Axis1;
                    break;
                case 2:
                    axis = Axis2;
                    break;
                case 3:
                    axis = Axis3;
                    break;
                case 4:
                    axis = Axis4;
                    break;
                case 5:
                    axis = Axis5;
                    break;
                case 6:
                    axis = Axis6;
                    break;
                case 7:
                    axis = Axis7;
                    break;
                case 8:
                    axis = Axis8;
                    break;
                case 9:
                    axis = Axis9;
                    break;
                case 10:
                    axis = Axis10;
                    break;
                case 11:
                    axis = Axis11;
                    break;
                case 12:
                    axis = Axis12;
                    break;
                case 13:
                    axis = Axis13;
                    break;
                case 14:
                    axis = Axis14;
                    break;
                case 15:
                    axis = Axis15;
                    break;
            }
            return axis;
        }
    }
}
