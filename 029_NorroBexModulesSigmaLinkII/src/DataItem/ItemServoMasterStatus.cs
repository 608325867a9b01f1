/*
 * Bindable row for one master's status: master number and name, a status text, a 64-bit error
 * number and two flags, each notifying through SetProperty only on a changed value; ServoId and
 * CompornentId do not notify.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;

namespace NorroBex.Modules.SigmaLinkII.DataItem
{
    public class ItemServoMasterStatus : BindableBase
    {
        public ItemServoMasterStatus() { }

        public uint ServoId { get; set; }
        public uint CompornentId { get; set; }

        // ﾏｽﾀー番号
        private uint _MasterNo;
        public uint MasterNo {
            get { return _MasterNo; }
            set { SetProperty(ref _MasterNo, value); }
        }

        // ﾏｽﾀー
        private string _Master = string.Empty;
        public string Master {
            get { return _Master; }
            set { SetProperty(ref _Master, value); }
        }

        // ｽﾃｰﾀｽ
        private string _Status = string.Empty;
        public string Status {
            get { return _Status; }
            set { SetProperty(ref _Status, value); }
        }

        // ｴﾗｰ番号
        private UInt64 _errorNo;
        /// <summary>
        /// ErrorNo is UInt64 and starts at 0; ErrorFlg is not derived from it here.
        /// </summary>
        public UInt64 ErrorNo {
            get { return _errorNo; }
            set { SetProperty(ref _errorNo, value); }
        }

        public bool ErrorFlg { get => _errorFlg; set => SetProperty(ref _errorFlg, value); }
        private bool _errorFlg;

        /// <summary>
        /// Both flags start false.
        /// </summary>
        public bool SaveFlg { get => _saveFlg; set => SetProperty(ref _saveFlg, value); }
        private bool _saveFlg;
    }
}
