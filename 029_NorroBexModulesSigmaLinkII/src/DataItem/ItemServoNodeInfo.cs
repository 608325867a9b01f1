/*
 * Bindable row for one node under a servo master, holding display strings (master, node, model,
 * format, status, address, vendor, serial, version), an encoder combo group, and a block of
 * numeric and string Slv fields. Every property except ServoId and CompornentId notifies through
 * SetProperty, which raises PropertyChanged only when the value changes. No property is computed
 * from another, so numeric fields such as NodeAddress and the text in Address must be kept in step
 * by whoever fills the row.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Windows;

namespace NorroBex.Modules.SigmaLinkII.DataItem
{
    public class ItemServoNodeInfo : BindableBase
    {
        /// <summary>
        /// Plain auto-properties, so changes to these two refresh no binding.
        /// </summary>
        public uint ServoId { get; set; }
        public uint CompornentId { get; set; }
        private string _master = string.Empty;                       // 1 マスター
        public string Master { 
            get { return _master; } 
            set { SetProperty(ref _master, value); }
        }


        private string _node = string.Empty;                         // 2 ノード
        public string Node {
            get { return _node; }
            set { SetProperty(ref _node, value); }
        }

        private string _model = string.Empty;                    // 3 型式
        public string Model {
            get { return _model; }
            set { SetProperty(ref _model, value); }
        }

        private string _format = string.Empty;                       // 4 フォーマット
        public string Format {
            get { return _format; }
            set { SetProperty(ref _format, value); }
        }

        /// <summary>
        /// Replacing EncoderItem notifies; adding or removing entries in the existing List does
        /// not.
        /// </summary>
        public List<ItemComboInfo> EncoderItem
        {
            get { return _encoderItem; }
            set { SetProperty(ref _encoderItem, value); }
        }

        private List<ItemComboInfo> _encoderItem = new List<ItemComboInfo>();      // エンコーダー　マスター
        /// <summary>
        /// Starts as a blank ItemComboInfo that is not in EncoderItem, and setting it leaves
        /// SelectEncoderVal untouched.
        /// </summary>
        public ItemComboInfo SelectEncoder
        {
            get { return _selectEncoder; }
            set { SetProperty(ref _selectEncoder, value); }
        }

        private ItemComboInfo _selectEncoder = new ItemComboInfo();                // エンコーダー　コンボ
        public uint SelectEncoderVal
        {
            get { return _selectEncoderVal; }
            set { SetProperty(ref _selectEncoderVal, value); }
        }

        /// <summary>
        /// Int32.MaxValue converts to uint as 2147483647, the starting value of SelectEncoderVal.
        /// </summary>
        private uint _selectEncoderVal = Int32.MaxValue;
        public uint SelectEncoderPath { get => _selectEncoderPath; set => SetProperty(ref _selectEncoderPath, value); }
        private uint _selectEncoderPath = 0;
        /// <summary>
        /// Left unset this is Visibility.Visible, the enum's zero value, so the encoder combo
        /// visibility starts Visible.
        /// </summary>
        public Visibility IsVisibilityCbxEncoder { get => _isVisibilityCbxEncoder; set => SetProperty(ref _isVisibilityCbxEncoder, value); }
        private Visibility _isVisibilityCbxEncoder;

        private string _status = string.Empty;                      // 10 ステータス
        public string Status {
            get { return _status; }
            set { SetProperty(ref _status, value); }
        }

        private string _address = string.Empty;                     // 11 アドレス
        public string Address {
            get { return _address; }
            set { SetProperty(ref _address, value); }
        }

        private string _vendor = string.Empty;                      // 12 ベンダ
        public string Vendor {
            get { return _vendor; }
            set { SetProperty(ref _vendor, value); }
        }

        private string _serialNo = string.Empty;                     // 13 製造番号
        public string SerialNo {
            get { return _serialNo; }
            set { SetProperty(ref _serialNo, value); }
        }

        private string _productVer = string.Empty;                  // 14 バージョン
        public string ProductVer {
            get { return _productVer; }
            set { SetProperty(ref _productVer, value); }
        }

        /// <summary>
        /// StatusType is an int starting at 0 and is not derived from Status or SlvNodeStatus here.
        /// </summary>
        public int StatusType { get => _statusType; set => SetProperty(ref _statusType, value); }
        private int _statusType = 0;

        public uint NodeAddress { get => _nodeAddress; set => SetProperty(ref _nodeAddress, value); }
        private uint _nodeAddress;

        public uint NodeFormat { get => _nodeFormat; set => SetProperty(ref _nodeFormat, value); }
        private uint _nodeFormat;

        public uint MasterNo { get => _masterNo; set => SetProperty(ref _masterNo, value); }
        private uint _masterNo;

        public uint NodeNo { get => _nodeNo; set => SetProperty(ref _nodeNo, value); }
        private uint _nodeNo;

        /// <summary>
        /// The Slv numeric fields start at 0 and their string counterparts start empty; a change to
        /// one Slv field notifies only its own property.
        /// </summary>
        public uint SlvNodeAddress { get => _slvNodeAddress; set => SetProperty(ref _slvNodeAddress, value); }
        private uint _slvNodeAddress;

        public uint SlvNodeVendorId { get => _slvNodeVendorId; set => SetProperty(ref _slvNodeVendorId, value); }
        private uint _slvNodeVendorId;

        public uint SlvNodeProductId { get => _slvNodeProductId; set => SetProperty(ref _slvNodeProductId, value); }
        private uint _slvNodeProductId;


        public uint SlvNodeProductVer { get => _slvNodeProductVer; set => SetProperty(ref _slvNodeProductVer, value); }
        private uint _slvNodeProductVer;

        /// <summary>
        /// SlvNodeModel and SlvNodeSerialNo are separate from Model and SerialNo; setting one pair
        /// does not change the other.
        /// </summary>
        public string SlvNodeModel { get => _slvNodeModel; set => SetProperty(ref _slvNodeModel, value); }
        private string _slvNodeModel = string.Empty;

        public string SlvNodeSerialNo { get => _slvNodeSerialNo; set => SetProperty(ref _slvNodeSerialNo, value); }
        private string _slvNodeSerialNo = string.Empty;

        /// <summary>
        /// SlvPowerConsumption is numeric and SlvPower is text; neither is formatted from the other
        /// here.
        /// </summary>
        public uint SlvPowerConsumption { get => _slvPowerConsumption; set => SetProperty(ref _slvPowerConsumption, value); }
        private uint _slvPowerConsumption;

        public string SlvPower { get => _slvPower; set => SetProperty(ref _slvPower, value); }
        private string _slvPower = string.Empty;

        /// <summary>
        /// SlvNodeFormat and SlvNodeStatus are independent of NodeFormat and Status.
        /// </summary>
        public uint SlvNodeFormat { get => _slvNodeFormat; set => SetProperty(ref _slvNodeFormat, value); }
        private uint _slvNodeFormat;

        public uint SlvNodeStatus { get => _slvNodeStatus; set => SetProperty(ref _slvNodeStatus, value); }
        private uint _slvNodeStatus;
    }
}
