/*
 * Shows a parameter-write status as text and maps text back to a status, using four labels set
 * through write-only properties. Both directions rebuild the status-to-label dictionary from the
 * current label fields on each call, so labels changed after construction are picked up. Convert
 * looks the status up in that dictionary. ConvertBack scans the dictionary for an entry whose
 * label equals the given text.
 */
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace NorroBex.Modules.Tuning.Converters
{
    /// <summary>
    /// パラメータ書き込み状態を文言に変換する
    /// </summary>
    [ValueConversion(typeof(MultiTuningCommon.MultiParamWriteStatus), typeof(string))]
    public class ParamWriteStatusConverter : IValueConverter
    {
        /// <summary>
        /// 書込ステータス変換Mapを生成する
        /// </summary>
        /// <returns>変換Map</returns>
        private Dictionary<MultiTuningCommon.MultiParamWriteStatus, string> CreateConvertMap()
        {
            // The dictionary is built fresh on each call rather than cached, because the label
            // setters can run at any time.
            return new Dictionary<MultiTuningCommon.MultiParamWriteStatus, string>()
            {
                {MultiTuningCommon.MultiParamWriteStatus.None, this._statusNone},
                {MultiTuningCommon.MultiParamWriteStatus.Writting, this._statusWritting},
                {MultiTuningCommon.MultiParamWriteStatus.Complete, this._statusComplete},
                {MultiTuningCommon.MultiParamWriteStatus.Fail, this._statusFail},
            };
        }

        // 無し
        public string StatusNone
        {
            private get { return this._statusNone; }
            set { this._statusNone = value; }
        }
        protected string _statusNone = string.Empty;

        // 動作中
        public string StatusWritting
        {
            private get { return this._statusWritting; }
            set { this._statusWritting = value; }
        }
        protected string _statusWritting = string.Empty;

        // 完了
        public string StatusComplete
        {
            private get { return this._statusComplete; }
            set { this._statusComplete = value; }
        }
        protected string _statusComplete = string.Empty;

        // 失敗
        public string StatusFail
        {
            private get { return this._statusFail; }
            set { this._statusFail = value; }
        }
        protected string _statusFail = string.Empty;


        // ----------------------- 変換メソッド -----------------------
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must unbox to MultiParamWriteStatus; the dictionary indexer then returns
            // that status's current label.
            return this.CreateConvertMap()[(MultiTuningCommon.MultiParamWriteStatus)value];
        }
        // ----------------------- 逆変換メソッド -----------------------
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            foreach(KeyValuePair<MultiTuningCommon.MultiParamWriteStatus, string> keyVal in this.CreateConvertMap())
            {
                // This uses plain string equality, so labels left equal, such as all empty by
                // default, make the reverse mapping ambiguous; distinct labels are needed for a
                // round trip.
                if(keyVal.Value == (string)value)
                {
                    return keyVal.Key;
                }
            }

            // Text that matches no label falls back to None.
            return MultiTuningCommon.MultiParamWriteStatus.None;
        }
    }
}
