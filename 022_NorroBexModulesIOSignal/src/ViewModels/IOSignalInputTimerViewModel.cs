/*
 * Drives the signal input timer screen. The constructor builds one IOInputSignalData from the
 * servo and component ID lists and the parameter and monitor view models, then hands it to the
 * base grid view model as signalData. When DispMode is 0, the base monitor starts straight away,
 * and RunMonitor runs on the monitor thread to have inputSignalData refresh the input status. The
 * public Get methods pass caller references through to that same object, while the stop/start pair
 * and Dispose control the monitor thread that StartMonitor launched.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure;
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    /// <summary>
    /// IOSignal入力タイマーの表示に関する処理を記述するクラス
    /// </summary>
    public class IOSignalInputTimerViewModel : IOSignalGridViewModel, System.IDisposable
    {
        /// <summary>
        /// IOSignal内部で使用するManager
        /// </summary>
        private readonly IOInputSignalData inputSignalData;

        /// <summary>
        /// Count of the servo ID list, taken once in the constructor; later changes to that list do
        /// not update it.
        /// </summary>
        private readonly int servoIdNum;

        /// <summary>
        /// Disposeが終了しているかない記録する
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        /// <param name="gridView"></param>
        /// <param name="servoIdList"></param>
        /// <param name="componentIdList"></param>
        /// <param name="_oparamModel"></param>
        /// <param name="_pamEditGridViewModel"></param>
        /// <param name="_monstGridViewModel"></param>
        /// <param name="_monioGridViewModel"></param>
        /// <param name="allocationType"></param>
        /// <param name="allocationMode"></param>
        public IOSignalInputTimerViewModel(IUnityContainer container,
                     IOSignalGridView gridView,
                     List<uint> servoIdList,
                     List<uint> componentIdList,
                     IObservableParameterModel _oparamModel,
                     IParameterEditGridViewModel _pamEditGridViewModel,
                     MonStatusGridViewModel _monstGridViewModel, 
                     MonIOGridViewModel _monioGridViewModel,
                     uint allocationType,
                     List<uint> allocationMode)
            : base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType, allocationMode)
        {
            // Uses _container from the base class, which the base constructor runs before this
            // body. The same instance serves both the monitor thread and the public getters.
            inputSignalData = new IOInputSignalData(_container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel, 0u);
            // Storing it in the base field signalData lets the shared grid code work on this
            // input-side data object.
            signalData = inputSignalData;

            servoIdNum = servoIdList.Count;

            // Monitoring starts automatically only in DispMode 0; otherwise nothing is monitored
            // until UpdateTimerStartIOAllocation calls StartMonitor.
            if (DispMode == 0)
            {
                StartMonitor(1);
            }
        }

        /// <summary>
        /// モニタを開始する。モニタスレッド内で処理される。
        /// </summary>
        protected override void RunMonitor()
        {
            // Both collections are created empty on every pass and exist only for this call;
            // GetInputSignalStatus fills them and updates its own state.
            List<IOSignaelMoniterData> moniterDataList = new List<IOSignaelMoniterData>();     // 出力用データリスト
            Dictionary<string, string> dispSTNoData = new Dictionary<string, string>();    // ST No.部専用リスト

            inputSignalData.GetInputSignalStatus(moniterDataList, dispSTNoData);
        }

        /// <summary>
        /// 信号入力タイマー画面用のモニタデータを取得する
        /// </summary>
        /// <param name="monitorData"></param>
        public void GetInputMonitorData(ref List<EvlavanServoMONITOR_STATUS[]> monitorData)
        {
            // Passed by ref, so the callee may replace the caller's list rather than only fill it.
            inputSignalData.GetMonitorData(ref monitorData);
        }
        public void GetInputMonitorInfo(ref List<List<IOSignaelMoniterData>> monitorDataInfoList)
        {
            inputSignalData.GetMonitorInfo(ref monitorDataInfoList);
        }

        public void GetInputMonitorInfoNum(ref ushort infoListNum)
        {
            inputSignalData.GetMonitorInfoNum(ref infoListNum);
        }
        /// <summary>
        /// 信号入力チェックリスト取得関数
        /// </summary>
        /// <param name="ioChkList"></param>
        /// <param name="ListNum"></param>
        public void GetInputIOChkList(ref EvlavanServoIOCHKLIST[] ioChkList, ushort ListNum)
        {

            // The caller's array reference is replaced by a fresh array of ListNum default entries
            // before GetIOChkList fills it. For example, ListNum 8 gives eight entries, and
            // ListNum 0 gives an empty array.
            ioChkList = new EvlavanServoIOCHKLIST[ListNum];

            inputSignalData.GetIOChkList(ref ioChkList);

        }
        /// <summary>
        /// IOタイマーのモニタリング更新：停止
        /// </summary>
        public void UpdateTimerStopIOAllocation()
        {
            // Pairs with UpdateTimerStartIOAllocation, which resumes through the same
            // StartMonitor(1) call the constructor uses.
            StopMonitor();
   
        }

        /// <summary>
        /// IOタイマーのモニタリング更新：再開
        /// </summary>
        public void UpdateTimerStartIOAllocation()
        {
            StartMonitor(1);
        }

        /// <summary>
        /// Disposeを行う
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposeを行う
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing, so StopMonitor runs at most once.
            if (_disposed) return;

            _disposed = true;

            // Only an explicit Dispose stops the monitor thread; the finalizer passes false and
            // touches nothing.
            if (disposing)
            {
                // Stop monitor thread.
                StopMonitor();
            }
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~IOSignalInputTimerViewModel()
        {
            Dispose(false);
        }
    }
}
