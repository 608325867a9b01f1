/*
 * Bindable row for one axis's encoder setting, where each notifying property goes through Prism's
 * SetProperty, which raises PropertyChanged only when the new value differs from the stored one. A
 * node-number combo is described by its entry list, selected entry, numeric value, path and
 * visibility, but this class links none of them, so callers must keep them consistent.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Windows;

namespace NorroBex.Modules.SigmaLinkII.DataItem
{
    public class ItemEncoderData : BindableBase
    {
        /// <summary>
        /// ServoId and CompornentId are plain auto-properties and raise no notification.
        /// </summary>
        public uint ServoId{ get; set; }
        public uint CompornentId { get; set; }


        private string _axisName = string.Empty;
        public string AxisName {
            get { return _axisName; }
            set { SetProperty(ref _axisName, value); }
        }


        private string _encoderName = string.Empty;
        public string EncoderName {
            get { return _encoderName; }
            set { SetProperty(ref _encoderName, value); }
        }

        public List<ItemComboInfo> NodeNoItem { 
            get { return _nodeNoItem; }
            set { SetProperty(ref _nodeNoItem, value); }
        }

        /// <summary>
        /// Replacing the list notifies; adding to or removing from it does not, since List raises
        /// no collection events.
        /// </summary>
        private List<ItemComboInfo> _nodeNoItem = new List<ItemComboInfo>();


        public ItemComboInfo SelectNodeNo { 
            get { return _selectNodeNo; }
            set { SetProperty(ref _selectNodeNo, value); }
        }

        private ItemComboInfo _selectNodeNo = new ItemComboInfo();


        public uint SelectNodeNoVal { 
            get { return _selectNodeNoVal; }
            set { SetProperty(ref _selectNodeNoVal, value); }
        }

        /// <summary>
        /// Int32.MaxValue converts to uint as 2147483647, so a fresh row holds that value, not 0.
        /// </summary>
        private uint _selectNodeNoVal = Int32.MaxValue;                        // 서버로 전송해야할 ID

        public uint SelectNodeNoPath{
            get { return _selectNodeNoPath; }
            set { SetProperty(ref _selectNodeNoPath, value); }
        }
        private uint _selectNodeNoPath;

        public Visibility IsVisibilityCbxNodeNo{
            get { return _isVisibilityCbxNodeNo; }
            set { SetProperty(ref _isVisibilityCbxNodeNo , value); }
        }
        /// <summary>
        /// Left unset, this is Visibility.Visible, the enum's zero value.
        /// </summary>
        private Visibility _isVisibilityCbxNodeNo;

        public bool ModifyFlg { get => _modifyFlg; set => SetProperty(ref _modifyFlg, value); }
        private bool _modifyFlg;

    }
}
