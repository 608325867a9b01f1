/*
 * Bindable row for one sensor entry on an axis, holding two combo groups, Node and Prm, each made
 * of an entry list, the selected entry, a numeric value, a path and a visibility. ItemAddCombo
 * pairs two keys with one extra combo entry and is kept per row as UnknownCmb. Notifying
 * properties use SetProperty, so bindings refresh only on a changed value, and no property here
 * updates another.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Windows;

namespace NorroBex.Modules.SigmaLinkII.DataItem
{
    /// <summary>
    /// Plain holder with no notification; AddCmb has no initializer, so it is null until assigned.
    /// </summary>
    public class ItemAddCombo
    {
        public ItemAddCombo() { }
        public uint KeyMst { get; set; }
        public uint KeyAddr { get; set; }
        public ItemComboInfo AddCmb { get; set; }

    }

    public class ItemSensorData : BindableBase
    {
        public ItemSensorData() { }
        
        // 축명
        private string _axisName = string.Empty;
        /// <summary>
        /// ServoId and CompornentId are plain auto-properties, so changing them refreshes no
        /// binding.
        /// </summary>
        public uint ServoId { get; set; }
        public uint CompornentId { get; set; }
       
        public string AxisName {
            get { return _axisName; }
            set { SetProperty(ref _axisName, value); }
        }

        // 마스터 번호
        private uint _MasterNo;
        public uint MasterNo {
            get { return _MasterNo; }
            set { SetProperty(ref _MasterNo, value); }
        }

        // 마스터
        private string _Master = string.Empty;
        public string Master {
            get { return _Master; }
            set { SetProperty(ref _Master, value); }
        }

        // 번호
        private uint _no;
        public uint No {
            get { return _no; }
            set { SetProperty(ref _no, value); }
        }

        // 데이터명 ID
        private string _DataName = string.Empty;
        public string DataName {
            get { return _DataName; }
            set { SetProperty(ref _DataName, value); }
        }

        // 방향*
        private List<ItemComboInfo> _nodeItem = new List<ItemComboInfo>();
        public List<ItemComboInfo> NodeItem {
            get => _nodeItem;
            set => SetProperty(ref _nodeItem, value);
        }


        // 방향 Combo 번호
        private ItemComboInfo _selectNodeItem = new ItemComboInfo();
        /// <summary>
        /// Starts as a fresh blank ItemComboInfo (Id 0, Name null, No 0) rather than null, and that
        /// instance is not an entry of NodeItem.
        /// </summary>
        public ItemComboInfo SelectNodeItem {
            get { return _selectNodeItem; }
            set { SetProperty(ref _selectNodeItem, value); }
        }

        // 방향 Combo ID
        private uint _selectNodeVal = Int32.MaxValue;  // 서버로 전송해야할 ID
        /// <summary>
        /// Defaults to Int32.MaxValue, which fits uint as 2147483647; setting SelectNodeItem does
        /// not change it.
        /// </summary>
        public uint SelectNodeVal {
            get { return _selectNodeVal; }
            set { SetProperty(ref _selectNodeVal, value); }
        }

        public uint SelectNodePath { get => _selectNodePath; set => SetProperty(ref _selectNodePath, value); }
        private uint _selectNodePath;

        /// <summary>
        /// Unset visibility fields are Visibility.Visible, the enum's zero value.
        /// </summary>
        public Visibility IsVisibilityNodeCbx { get => _isVisibilityNodeCbx; set => SetProperty(ref _isVisibilityNodeCbx , value); }
        private Visibility _isVisibilityNodeCbx;

        // 파라메터
        private List<ItemComboInfo> _prmItem = new List<ItemComboInfo>();
        /// <summary>
        /// Replacing PrmItem notifies; changing the list's contents in place does not.
        /// </summary>
        public List<ItemComboInfo> PrmItem {
            get => _prmItem;
            set => SetProperty(ref _prmItem, value);
        }

        // 파라메타 Combo 번호
        private ItemComboInfo _selectPrmItem = new ItemComboInfo();
        public ItemComboInfo SelectPrmItem {
            get { return _selectPrmItem; }
            set { SetProperty(ref _selectPrmItem, value); }
        }

        // 파라메타 Combo ID
        private uint _selectPrmVal = Int32.MaxValue;  // 서버로 전송해야할 ID
        public uint SelectPrmVal {
            get { return _selectPrmVal; }
            set { SetProperty(ref _selectPrmVal, value); }
        }

        public uint SelectPrmPath { get => _selectPrmPath; set => SetProperty(ref _selectPrmPath, value); }
        private uint _selectPrmPath;

        public Visibility IsVisibilityPrmCbx { get => _isVisibilityPrmCbx; set => SetProperty(ref _isVisibilityPrmCbx, value); }
        private Visibility _isVisibilityPrmCbx;

        /// <summary>
        /// ModifyFlg starts false and nothing in this class sets it.
        /// </summary>
        public bool ModifyFlg { get => _modifyFlg; set => SetProperty(ref _modifyFlg, value); }
        private bool _modifyFlg;

        // 미인식 Combo항목
        private ItemAddCombo _unknownCmb = new ItemAddCombo();
        /// <summary>
        /// A fresh row's UnknownCmb exists, but its AddCmb is still null.
        /// </summary>
        public ItemAddCombo UnknownCmb
        {
            get { return _unknownCmb; }
            set { SetProperty(ref _unknownCmb, value); }

        }
    }
}
