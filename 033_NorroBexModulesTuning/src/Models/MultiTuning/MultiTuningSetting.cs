/*
 * Holds the multi-tuning choices for a group of axes: the operation mode, the directive input
 * mode, an observable list of per-axis settings for binding, and a dictionary of setting data
 * keyed by uint. New instances start in Pattern3 with Directive input. SetAxisSettings refills the
 * existing collection in place. Dispose(true) empties and drops both containers, after which the
 * collection properties return null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface.MultiTuning;

namespace NorroBex.Modules.Tuning.Models.MultiTuning
{
    public class MultiTuningSetting : IDisposable
    {
        #region Properties
        /// <summary>
        /// 動作モード
        /// </summary>
        public MultiTuningMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// 指定入力
        /// </summary>
        public DirectiveMode Directive
        {
            get { return _directive; }
            set { _directive = value; }
        }

        /// <summary>
        /// 軸設定一覧
        /// </summary>
        public ObservableCollection<MultiTuningAxisSetting> AxisSettings
        {
            get { return _axisSettings; }
        }

        /// <summary>
        /// 受け渡し用設定データ
        /// </summary>
        public Dictionary<uint, SettingData> AxisSettingDatas
        {
            // Returns the live dictionary, so callers add and remove entries directly rather than
            // through this class.
            get { return _settingDatas; }
        }
        #endregion

        #region Fields
        private MultiTuningMode _mode;
        private DirectiveMode _directive;
        /// <summary>
        /// Created once here. SetAxisSettings reuses this instance, so the reference changes only
        /// when Dispose sets it to null.
        /// </summary>
        private ObservableCollection<MultiTuningAxisSetting> _axisSettings = new ObservableCollection<MultiTuningAxisSetting>();
        private Dictionary<uint, SettingData> _settingDatas = new Dictionary<uint, SettingData>();
        #endregion

        #region Public Methods
        public MultiTuningSetting()
        {
            // Pattern3 is the mode that ObservableMultiTuningModel.ChangeTuningMode treats as
            // selectable for every axis.
            this._mode = MultiTuningMode.Pattern3;
            this._directive = DirectiveMode.Directive;
        }


        /// <summary>
        /// 軸設定一覧を設定する
        /// </summary>
        /// <param name="axisSettings">軸設定一覧</param>
        public void SetAxisSettings(List<MultiTuningAxisSetting> axisSettings)
        {
            // Clears and refills the same collection instead of replacing it, so bindings see a
            // reset followed by one add per item. A null list throws NullReferenceException after
            // the clear has already run.
            this.ClearAxisSettings();
            axisSettings.ForEach(
                ((val) => { this._axisSettings.Add(val); }
                ));

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// 軸設定一覧を初期化する
        /// </summary>
        private void ClearAxisSettings()
        {
            this._axisSettings.Clear();
        }
        #endregion

        #region Dispose
        bool _disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
                return;

            this._disposed = true;
            if (disposing)
            {
                ClearAxisSettings();
                // From here on, AxisSettings and AxisSettingDatas return null, and SetAxisSettings
                // would throw.
                this._axisSettings = null;
                this._settingDatas.Clear();
                this._settingDatas = null;
            }
        }

        /// <summary>
        /// ファイナライザ
        /// </summary>
        ~MultiTuningSetting()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
