/*
 * Bindable row for one sequence signal on an axis: naming and master fields, a start bit with an
 * enable flag, and one signal-name combo group made of an entry list, selected entry, numeric
 * value, path and visibility. Every notifying property goes through SetProperty, which raises
 * PropertyChanged only when the value changes, and the class ties none of its properties to
 * another.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Windows;

namespace NorroBex.Modules.SigmaLinkII.DataItem
{
    public class ItemSequenceData : BindableBase
    {
        public ItemSequenceData() { }

        // 축명
        private string _axisName = string.Empty;
        /// <summary>
        /// Unlike the rest, ServoId and CompornentId are plain auto-properties without
        /// notification.
        /// </summary>
        public uint ServoId { get; set; }
        public uint CompornentId { get; set; }
        public string AxisName
        {
            get { return _axisName; }
            set { SetProperty(ref _axisName, value); }
        }

        // 명칭
        private string _name = string.Empty;
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        // 마스터 번호
        private uint _MasterNo;
        public uint MasterNo
        {
            get { return _MasterNo; }
            set { SetProperty(ref _MasterNo, value); }
        }

        // 마스터
        private string _Master = string.Empty;
        public string Master
        {
            get { return _Master; }
            set { SetProperty(ref _Master, value); }
        }

        // 번호
        private uint _No;
        public uint No
        {
            get { return _No; }
            set { SetProperty(ref _No, value); }
        }

        // SLI
        private string _SLI = string.Empty;
        public string SLI
        {
            get { return _SLI; }
            set { SetProperty(ref _SLI, value); }
        }

        // 스타트 비트
        private uint _startBit = 0;
        public uint StartBit
        {
            get { return _startBit; }
            set { SetProperty(ref _startBit, value); }
        }

        private bool _startBitIsEnable = false;
        /// <summary>
        /// Starts false, but StartBit keeps its value whatever this flag holds; nothing here links
        /// the two.
        /// </summary>
        public bool StartBitIsEnable
        {
            get { return _startBitIsEnable; }
            set { SetProperty(ref _startBitIsEnable, value); }
        }

        // 신호명
        private List<ItemComboInfo> _item = new List<ItemComboInfo>();
        /// <summary>
        /// Setting a new list notifies; editing the existing list in place refreshes nothing.
        /// </summary>
        public List<ItemComboInfo> Item
        {
            get => _item;
            set => SetProperty(ref _item, value);
        }


        // 신호명 Combo 번호
        private ItemComboInfo _selectItem = new ItemComboInfo();
        /// <summary>
        /// The default is a fresh blank ItemComboInfo, which is in no list, so a new row's
        /// selection matches no entry of Item.
        /// </summary>
        public ItemComboInfo SelectItem
        {
            get { return _selectItem; }
            set { SetProperty(ref _selectItem, value); }
        }

        // 신호명 Combo ID
        private uint _selectVal = Int32.MaxValue;  // 서버로 전송해야할 ID
        /// <summary>
        /// Int32.MaxValue converts to uint as 2147483647, so that is the starting value, not 0.
        /// </summary>
        public uint SelectVal
        {
            get { return _selectVal; }
            set { SetProperty(ref _selectVal, value); }
        }

        public uint SelectPath { get => _selectPath; set => SetProperty(ref _selectPath, value); }
        private uint _selectPath;

        /// <summary>
        /// Unset, this is Visibility.Visible, the enum's zero value.
        /// </summary>
        public Visibility IsVisibilityCbx { get => _isVisibilityCbx; set => SetProperty(ref _isVisibilityCbx, value); }
        private Visibility _isVisibilityCbx;

        public bool ModifyFlg { get => _modifyFlg; set => SetProperty(ref _modifyFlg, value); }
        private bool _modifyFlg;


    }
}
