/*
 * Shows a MultiTuningStatus value as text and maps text back to a status. It uses fourteen labels,
 * one per listed status, each set through a write-only property and defaulting to an empty string.
 * Both Convert and ConvertBack rebuild the status-to-label dictionary from the current fields on
 * every call, so later label changes take effect. Convert indexes that dictionary by the unboxed
 * status. ConvertBack scans it for an entry whose label equals the given text and otherwise falls
 * back to Initialize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;

namespace NorroBex.Modules.Tuning.Converters
{
    /// <summary>
    /// 調整状態を文言に変換する
    /// </summary>
    [ValueConversion(typeof(MultiTuningCommon.MultiTuningStatus), typeof(string))]
    public class TuningStatusConverter : IValueConverter
    {
        /// <summary>
        /// 状態表示変換Mapを生成する
        /// </summary>
        /// <returns>変換Map</returns>
        private Dictionary<MultiTuningCommon.MultiTuningStatus, string> CreateConvertMap()
        {
            // The map holds fourteen entries, and only the statuses listed here can be converted;
            // each entry reads the backing field directly rather than the property.
            return new Dictionary<MultiTuningCommon.MultiTuningStatus, string>()
            {
                {MultiTuningCommon.MultiTuningStatus.Initialize, this._statusInitialize},
                {MultiTuningCommon.MultiTuningStatus.AllComplete, this._statusAllComplete},
                {MultiTuningCommon.MultiTuningStatus.Complete, this._statusComplete},
                {MultiTuningCommon.MultiTuningStatus.Abort, this._statusAbort},
                {MultiTuningCommon.MultiTuningStatus.Waitting, this._statusWaitting},
                {MultiTuningCommon.MultiTuningStatus.Vibration, this._statusVibration},
                {MultiTuningCommon.MultiTuningStatus.SearchGain, this._statusSearchGain},
                {MultiTuningCommon.MultiTuningStatus.Estimation, this._statusEstimation},
                {MultiTuningCommon.MultiTuningStatus.Error, this._statusError},
                {MultiTuningCommon.MultiTuningStatus.ErrCOIN, this._statusErrCOIN},
                {MultiTuningCommon.MultiTuningStatus.ErrConnect, this._statusErrConnect},
                {MultiTuningCommon.MultiTuningStatus.ErrEstimation, this._statusErrEstimation},
                {MultiTuningCommon.MultiTuningStatus.ErrGain, this._statusErrGain},
                {MultiTuningCommon.MultiTuningStatus.ErrMotion, this._statusErrMotion},
            };
        }


        // 初期化
        public string StatusInitialize
        {
            // Like every label below, this getter is private, so only the setter is reachable from
            // outside, for example from XAML resource declarations.
            private get { return this._statusInitialize; }
            set { this._statusInitialize = value; }
        }
        /// <summary>
        /// The backing fields are protected, so a subclass can read or preset labels despite the
        /// private getters.
        /// </summary>
        protected string _statusInitialize = string.Empty;

        // 全ての調整完了
        public string StatusAllComplete
        {
            private get { return this._statusAllComplete; }
            set { this._statusAllComplete = value; }
        }
        protected string _statusAllComplete = string.Empty;

        // 完了
        public string StatusComplete
        {
            private get { return this._statusComplete; }
            set { this._statusComplete = value; }
        }
        protected string _statusComplete = string.Empty;

        // 中止
        public string StatusAbort
        {
            private get { return this._statusAbort; }
            set { this._statusAbort = value; }
        }
        protected string _statusAbort = string.Empty;


        // 待機中
        public string StatusWaitting
        {
            private get { return this._statusWaitting; }
            set { this._statusWaitting = value; }
        }
        protected string _statusWaitting = string.Empty;

        // 運転中
        public string StatusVibration
        {
            private get { return this._statusVibration; }
            set { this._statusVibration = value; }
        }
        protected string _statusVibration = string.Empty;

        // ゲイン調整中
        public string StatusSearchGain
        {
            private get { return this._statusSearchGain; }
            set { this._statusSearchGain = value; }
        }
        protected string _statusSearchGain = string.Empty;


        // 負荷調中
        public string StatusEstimation
        {
            private get { return this._statusEstimation; }
            set { this._statusEstimation = value; }
        }
        protected string _statusEstimation = string.Empty;

        // 失敗
        public string StatusError
        {
            // This is the general failure label, kept separate from the five specific Err labels
            // that follow it.
            private get { return this._statusError; }
            set { this._statusError = value; }
        }
        protected string _statusError = string.Empty;

        // COINエラー
        public string StatusErrCOIN
        {
            private get { return this._statusErrCOIN; }
            set { this._statusErrCOIN = value; }
        }
        protected string _statusErrCOIN = string.Empty;

        // 通信エラー
        public string StatusErrConnect
        {
            private get { return this._statusErrConnect; }
            set { this._statusErrConnect = value; }
        }
        protected string _statusErrConnect = string.Empty;

        // 共振点検出エラー
        public string StatusErrEstimation
        {
            private get { return this._statusErrEstimation; }
            set { this._statusErrEstimation = value; }
        }
        protected string _statusErrEstimation = string.Empty;

        // ゲイン調整エラー
        public string StatusErrGain
        {
            private get { return this._statusErrGain; }
            set { this._statusErrGain = value; }
        }
        protected string _statusErrGain = string.Empty;

        // 動作生成エラー
        public string StatusErrMotion
        {
            private get { return this._statusErrMotion; }
            set { this._statusErrMotion = value; }
        }
        /// <summary>
        /// This is the last of the fourteen labels; each label needs a matching entry in
        /// CreateConvertMap to be shown at all.
        /// </summary>
        protected string _statusErrMotion = string.Empty;

        // ----------------------- 変換メソッド -----------------------
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast unboxes value to MultiTuningStatus. For example, with StatusComplete
            // assigned "Done", a Complete value converts to "Done", and a status whose label was
            // never assigned converts to an empty string.
            return this.CreateConvertMap()[(MultiTuningCommon.MultiTuningStatus)value];
        }
        // ----------------------- 逆変換メソッド -----------------------
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The loop walks the entries and returns at the first match. Because labels default to
            // empty, an empty text can match any unassigned status, so the result is only well
            // defined when the labels are distinct.
            foreach(KeyValuePair<MultiTuningCommon.MultiTuningStatus, string> keyVal in this.CreateConvertMap())
            {
                // The == operator compares strings ordinally, so case and surrounding spaces must
                // match exactly.
                if(keyVal.Value == (string)value)
                {
                    return keyVal.Key;
                }
            }

            // Text that matches no label maps to Initialize.
            return MultiTuningCommon.MultiTuningStatus.Initialize;
        }
    }
}
