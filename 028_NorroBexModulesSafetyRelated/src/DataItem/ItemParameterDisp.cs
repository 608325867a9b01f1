using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
    /// <summary>
    /// Parameter data display information
    /// </summary>
    /// <remarks>Parameter data fixed information + dynamic additional data
    /// The dynamic data is title/unit related information, which is displayed when switching between the servo and control parameter menus
    /// Title/unit related information is stored in this class</remarks>
    public class ItemParameterDisp : BindableBase, IEquatable<ItemParameterDisp>
    {
        public ItemParameterDisp() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="paraFixed">Fixed data information</param>
        public ItemParameterDisp(ItemParameterDispFixed paraFixed)
        {

            // Both the fixed fields and the Disp fields start from the same fixed data; the Disp
            // fields can later be changed for display while the fixed ones keep their original
            // values.
            this.ClassFlg = paraFixed.ClassFlg;
            this.ClassNo = paraFixed.ClassNo;
            this.ParameterId = paraFixed.ParameterId;
            this.UserConstant = paraFixed.UserConstant;
            this.CategoryNameId = paraFixed.CategoryNameId;
            this.ParameterName = paraFixed.ParameterName;
            this.NibbleDataId = paraFixed.NibbleDataId;
            this.DecDataId = paraFixed.DecDataId;
            this.DecdataNum = paraFixed.DecdataNum;
            this.Size = paraFixed.Size;
            this.Unit = paraFixed.Unit;

            // The display category name comes from CategoryName on the fixed data, while only
            // CategoryNameId is kept as a fixed field.
            this.DispCategoryName = paraFixed.CategoryName;
            this.DispUserConstant = paraFixed.UserConstant;
            this.DispParameterName = paraFixed.ParameterName;
            this.DispUnit = paraFixed.Unit;

            this.BaseEditType = paraFixed.BaseEditType;
        }

        /// <summary>
        /// Class header opening flag
        /// </summary>
        private bool _classHeadOpenFlg = true;
        public bool ClassHeadOpenFlg
        {
            get { return _classHeadOpenFlg; }
            // This flag raises no change notification.
            set { _classHeadOpenFlg = value; }
        }

        /// <summary>
        /// Class header flag
        /// </summary>
        public bool ClassFlg { get; set; }

        /// <summary>
        ///Class number
        /// </summary>
        public long ClassNo { get; set; }

        /// <summary>
        /// Class position
        /// </summary>
        public int ClassPos { get; set; }

        /// <summary>
        ///Class position character string
        /// </summary>
        public string ClassPosNm { get; set; }

        /// <summary>
        /// Parameter number
        /// </summary>
        public long ParameterId { get; set; }

        /// <summary>
        /// User constant
        /// </summary>
        public string UserConstant { get; set; }

        /// <summary>
        /// Category name number
        /// </summary>
        public uint CategoryNameId { get; set; }

        /// <summary>
        /// Parameter name
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// Nibble data number
        /// </summary>
        public long NibbleDataId { get; set; }

        /// <summary>
        /// Decimal data number
        /// </summary>
        public long DecDataId { get; set; }

        /// <summary>
        /// Decimal data number
        /// </summary>
        public long DecdataNum { get; set; }

        /// <summary>
        /// Data size
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// Unit
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Selected nibble data ID
        /// </summary>
        public long SelectNibbleDataId { get; set; }

        /// <summary>
        /// Selected decimal data ID
        /// </summary>
        public long SelectDecDataId { get; set; }

        /// <summary>
        /// Parameter editor standard edit type
        /// </summary>
        public int BaseEditType { get; set; }

        /// <summary>
        /// Parameter editor safe edit type
        /// </summary>
        /// <remarks>-1: Not implemented, 0: Standard, 1: Downtime time, 2: Comparison only
        /// , 3: Mask, 4: Absolute value sign, 5: Fixed value signal, 6: Value with sign,
        /// Unsigned, 7: Sign only, 8: Alarm register, 9: Original point method for each resolution,
        /// 10: Conversion switch method</remarks>
        public int SafetyType { get; set; }

        /// <summary>
        /// Category name
        /// </summary>
        private string _dispCategoryName;
        public string DispCategoryName
        {
            get { return _dispCategoryName; }
            set { _dispCategoryName = value;
                OnPropertyChanged(() => DispCategoryName);
            }
        }
       
        /// <summary>
        /// User constant
        /// </summary>
        private string _dispUserConstant;
        public string DispUserConstant
        {
            get { return _dispUserConstant; }
            set { _dispUserConstant = value;
                OnPropertyChanged(() => DispUserConstant);
            }
        }

        /// <summary>
        /// Parameter name
        /// </summary>
        private string _dispParameterName;
        public string DispParameterName
        {
            get { return _dispParameterName; }
            set { _dispParameterName = value;
                OnPropertyChanged(() => DispParameterName);
            }
        }

        /// <summary>
        /// Unit
        /// </summary>
        private string _dispUnit;
        public string DispUnit
        {
            get { return _dispUnit; }
            set { _dispUnit = value;
                OnPropertyChanged(() => DispUnit);
            }
        }

        /// <summary>
        /// Parameter mismatch flag
        /// </summary>
        private int _compValFlg;
        public int CompValFlg
        {
            get { return _compValFlg; }
            set { _compValFlg = value;
                OnPropertyChanged(() => CompValFlg);
            }
        }

        /// <summary>
        ///Parameter value of the servo
        /// </summary>
        private string _servoVal;
        public string ServoVal
        {
            get { return _servoVal; }
            set { _servoVal = value;
                OnPropertyChanged(() => ServoVal);
            }
        }

        /// <summary>
        /// Status of whether the check box is checked
        /// </summary>
        private bool _IsCopyCheckBxEnabled = true;
        /// <summary>
        /// Status of whether the check box is checked
        /// </summary>
        public bool IsCopyCheckBxEnabled
        {
            get
            {
                return this._IsCopyCheckBxEnabled;
            }
            set
            {
                // Turning off the check box also clears IsCopyTarget, which can run the check box
                // command.
                this.SetProperty(ref this._IsCopyCheckBxEnabled, value);

                if (!this._IsCopyCheckBxEnabled)
                {
                    this.IsCopyTarget = false;
                }
            }
        }

        /// <summary>
        /// State of the parent check box indicating whether to check the child data
        /// </summary>
        public bool? _IsCopyParentTarget = false;
        /// <summary>
        /// State of the parent check box indicating whether to check the child data
        /// </summary>
        public bool? IsCopyParentTarget
        {
            get
            {
                return this._IsCopyParentTarget;
            }
            set
            {
                bool? newValue = value;

                // While the check box is disabled, every value set here becomes false.
                if (!this.IsCopyCheckBxEnabled)
                {
                    newValue = false;
                }

                // The change is measured before null is turned into false, so setting null while
                // the state is false counts as a change and runs the command even though the
                // stored value stays false.
                bool isValueChanged =
                      this._IsCopyParentTarget != newValue ? true : false;

                // Null is never stored; the parent state is always true or false after a set.
                if (!newValue.HasValue) newValue = false;
                this.SetProperty(ref this._IsCopyParentTarget, newValue);

                // The command is given this item and runs only when the value changed.
                if (this.ChangeCheckBoxCommand != null && isValueChanged)
                {
                    this.ChangeCheckBoxCommand.Execute(this);
                }
            }
        }

        public void UpdateParentChechkState()
        {
            // This raises the notification without changing the value, so bindings read the
            // current parent state again.
            OnPropertyChanged("IsCopyParentTarget");
        }

        /// <summary>
        /// State of the check box
        /// </summary>
        private bool? _IsCopyTarget = false;
        /// <summary>
        ///  State of the check box
        /// </summary>
        public bool? IsCopyTarget
        {
            get
            {
                return this._IsCopyTarget;
            }
            set
            {
                bool? newValue = value;

                // A disabled check box forces the state to false; unlike the parent state, null
                // can still be stored here.
                if (!this.IsCopyCheckBxEnabled)
                {
                    newValue = false;
                }

                bool isValueChanged =
                      this._IsCopyTarget != newValue ? true : false;

                this.SetProperty(ref this._IsCopyTarget, newValue);

                // The command runs after the new value is stored, so it sees the updated state.
                if (this.ChangeCheckBoxCommand != null && isValueChanged)
                {
                    this.ChangeCheckBoxCommand.Execute(this);
                }
            }
        }

        /// <summary>
        /// Command when changing the state of the check box
        /// </summary>
        public ICommand ChangeCheckBoxCommand { get; set; }


        private string _axis0;
        public string Axis0
        {
            get { return _axis0; }
            set { _axis0 = value;
                OnPropertyChanged(() => Axis0);
            }
        }

        private string _axis1;
        public string Axis1
        {
            get { return _axis1; }
            set { _axis1 = value;
                OnPropertyChanged(() => Axis1);
            }
        }

        private string _axis2;
        public string Axis2
        {
            get { return _axis2; }
            set { _axis2 = value;
                OnPropertyChanged(() => Axis2);
            }
        }

        private string _axis3;
        public string Axis3
        {
            get { return _axis3; }
            set { _axis3 = value;
                OnPropertyChanged(() => Axis3);
            }
        }

        private string _axis4;
        public string Axis4
        {
            get { return _axis4; }
            set { _axis4 = value;
                OnPropertyChanged(() => Axis4);
            }
        }

        private string _axis5;
        public string Axis5
        {
            get { return _axis5; }
            set { _axis5 = value;
                OnPropertyChanged(() => Axis5);
            }
        }

        private string _axis6;
        public string Axis6
        {
            get { return _axis6; }
            set { _axis6 = value;
                OnPropertyChanged(() => Axis6);
            }
        }

        private string _axis7;
        public string Axis7
        {
            get { return _axis7; }
            set { _axis7 = value;
                OnPropertyChanged(() => Axis7);
            }
        }

        private string _axis8;
        public string Axis8
        {
            get { return _axis8; }
            set { _axis8 = value;
                OnPropertyChanged(() => Axis8);
            }
        }

        private string _axis9;
        public string Axis9
        {
            get { return _axis9; }
            set { _axis9 = value;
                OnPropertyChanged(() => Axis9);
            }
        }

        private string _axis10;
        public string Axis10
        {
            get { return _axis10; }
            set { _axis10 = value;
                OnPropertyChanged(() => Axis10);
            }
        }

        private string _axis11;
        public string Axis11
        {
            get { return _axis11; }
            set { _axis11 = value;
                OnPropertyChanged(() => Axis11);
            }
        }

        private string _axis12;
        public string Axis12
        {
            get { return _axis12; }
            set { _axis12 = value;
                OnPropertyChanged(() => Axis12);
            }
        }

        private string _axis13;
        public string Axis13
        {
            get { return _axis13; }
            set { _axis13 = value;
                OnPropertyChanged(() => Axis13);
            }
        }

        private string _axis14;
        public string Axis14
        {
            get { return _axis14; }
            set { _axis14 = value;
                OnPropertyChanged(() => Axis14);
            }
        }

        private string _axis15;
        public string Axis15
        {
            get { return _axis15; }
            set { _axis15 = value;
                OnPropertyChanged(() => Axis15);
            }
        }

        #region Axis field method

        /// <summary>
        /// Set axis value
        /// </summary>
        /// <param name="axisIndex">Axis index</param>
        /// <param name="axisValue">Axis value</param>
        public void SetAxisValue(short axisIndex, string axisValue)
        {
            // Axis indexes 0 to 15 map to Axis0 to Axis15; any other index is ignored without
            // error.
            switch (axisIndex)
            {
                case 0:
                    this.Axis0 = axisValue;
                    break;
                case 1:
                    this.Axis1 = axisValue;
                    break;
                case 2:
                    this.Axis2 = axisValue;
                    break;
                case 3:
                    this.Axis3 = axisValue;
                    break;
                case 4:
                    this.Axis4 = axisValue;
                    break;
                case 5:
                    this.Axis5 = axisValue;
                    break;
                case 6:
                    this.Axis6 = axisValue;
                    break;
                case 7:
                    this.Axis7 = axisValue;
                    break;
                case 8:
                    this.Axis8 = axisValue;
                    break;
                case 9:
                    this.Axis9 = axisValue;
                    break;
                case 10:
                    this.Axis10 = axisValue;
                    break;
                case 11:
                    this.Axis11 = axisValue;
                    break;
                case 12:
                    this.Axis12 = axisValue;
                    break;
                case 13:
                    this.Axis13 = axisValue;
                    break;
                case 14:
                    this.Axis14 = axisValue;
                    break;
                case 15:
                    this.Axis15 = axisValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Get axis value
        /// </summary>
        /// <param name="axisIndex">Axis index</param>
        /// <returns>Axis value</returns>
        public string GetAxisValue(short axisIndex)
        {
            // An index outside 0 to 15 returns null, the same as an axis that was never set.
            string axisValue = null;

            switch (axisIndex)
            {
                case 0:
                    axisValue = this.Axis0;
                    break;
                case 1:
                    axisValue = this.Axis1;
                    break;
                case 2:
                    axisValue = this.Axis2;
                    break;
                case 3:
                    axisValue = this.Axis3;
                    break;
                case 4:
                    axisValue = this.Axis4;
                    break;
                case 5:
                    axisValue = this.Axis5;
                    break;
                case 6:
                    axisValue = this.Axis6;
                    break;
                case 7:
                    axisValue = this.Axis7;
                    break;
                case 8:
                    axisValue = this.Axis8;
                    break;
                case 9:
                    axisValue = this.Axis9;
                    break;
                case 10:
                    axisValue = this.Axis10;
                    break;
                case 11:
                    axisValue = this.Axis11;
                    break;
                case 12:
                    axisValue = this.Axis12;
                    break;
                case 13:
                    axisValue = this.Axis13;
                    break;
                case 14:
                    axisValue = this.Axis14;
                    break;
                case 15:
                    axisValue = this.Axis15;
                    break;
            }
            return axisValue;
        }

        #endregion

        /// <summary>
        /// Comparing two parameter display data, item1. Equals (item2) can be used to compare
        /// </summary>
        /// <param name="other">Target item to be compared</param>
        /// <returns>True: Match, False: Mismatch</returns>
        public bool Equals(ItemParameterDisp other)
        {
            // Only items with the same parameter number and standard edit type can match.
            bool isResult = false;
            if (other != null)
            {
                // Parameter number
                if (this.ParameterId == other.ParameterId)
                {
                    // Parameter edit type
                    if (this.BaseEditType == other.BaseEditType)
                    {
                        // Not a class parameter/or a multi-word parameter
                        if (this.ClassNo == 0 && other.ClassNo == 0)
                        {
                            // Two null units match, while a null unit on only one side makes the
                            // items unequal.
                            if (string.Compare(this.Unit, other.Unit) == 0)
                            {
                                // Match if the unit is the same
                                isResult = true;
                            }
                        }
                        // Class parameter/or multi-word parameter
                        else if (this.ClassNo != 0 && other.ClassNo != 0)
                        {
                            // When only one side has a class number of 0, the items never match.
                            if (this.ClassPos == other.ClassPos)
                            {
                                // Match if the class is in the same place; the unit is not checked
                                isResult = true;
                            }
                        }
                    }
                }
            }

            // GetHashCode is not overridden, so items that are equal here can still have different
            // hash codes.
            return isResult;
        }
    }
}
