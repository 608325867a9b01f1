/*
 * Drives the output-signal page of the I/O signal grid. It wraps an IOOutputSignalData store and
 * shares it with the base class through signalData. Monitor, info and check-list requests go to
 * that store. Monitoring is started and stopped through the base class's StartMonitor and
 * StopMonitor. It starts at construction in MONITOR display mode, and callers can stop and restart
 * it around allocation updates. Dispose stops it once.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Enums;
using NorroBex.Modules.IOSignal.Properties;
using NorroBex.Modules.Monitor.ViewModels;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.IOSignal.ViewModels
{
	public class IOSignalOutputTimerViewModel : IOSignalGridViewModel, IDisposable
	{

		#region  [ Define ]
		//出力信号モニタメンバー
		private readonly IOOutputSignalData outputSignalData = null;
		private readonly int servoIdNum;
		#endregion

		#region  [ Constructor ]
		public IOSignalOutputTimerViewModel(IUnityContainer container, IOSignalGridView gridView, List<uint> servoIdList, List<uint> componentIdList, IObservableParameterModel _oparamModel, IParameterEditGridViewModel _pamEditGridViewModel, NorroBex.Modules.Monitor.ViewModels.MonStatusGridViewModel _monstGridViewModel, NorroBex.Modules.Monitor.ViewModels.MonIOGridViewModel _monioGridViewModel, uint allocationType, List<uint> allocationMode)
			: base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType, allocationMode)
		{
			// データ記憶部
			this.outputSignalData = new IOOutputSignalData(this._container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, 1u);
			// Hands the same store to the base class's signalData field, so base-class code and
			// this class work on one instance.
			signalData = outputSignalData;
			servoIdNum = servoIdList.Count;

			// DispMode comes from the base class; in other modes nothing starts here, and
			// monitoring begins only through UpdateTimerStartIOAllocation.
			if (DispMode == DispModeType.MONITOR)
			{
				//モニタモード時はモニタ開始
				this.StartMonitor(3);

			}
		}
		#endregion

		#region Monitor Process

		/// <summary>
		/// Override of the base monitor hook; each call builds new empty lists for the store to
		/// fill, and they are local, so they are dropped when the method returns.
		/// </summary>
		protected override void RunMonitor()
		{
			List<IOSignaelMoniterData> mondatalist = new List<IOSignaelMoniterData>();
			Dictionary<string, string> primaryInputList = new Dictionary<string, string>();
			
			outputSignalData.GetOutputSignalStatus(mondatalist, primaryInputList);
		}

		#endregion

		public void GetOutputMonitorData(ref List<EvlavanServoMONITOR_STATUS[]> monitorData)
		{
			outputSignalData.GetMonitorData(ref monitorData);
		}

		public void GetOutputMonitorInfo(ref List<List<IOSignaelMoniterData>> monitorDataInfoList)
		{
			outputSignalData.GetMonitorInfo(ref monitorDataInfoList);
		}

		/// <summary>
		/// Pairs with UpdateTimerStartIOAllocation, which restarts monitoring with the same
		/// argument the constructor uses.
		/// </summary>
		public void UpdateTimerStopIOAllocation()
		{
			StopMonitor();
		}

		public void UpdateTimerStartIOAllocation()
		{
			//モニタ開始
			this.StartMonitor(3);
		}

		public void GetOutputMonitorInfoNum(ref ushort infoListNum)
		{
			outputSignalData.GetMonitorInfoNum(ref infoListNum);
		}

		///<summary>
		///信号割付の入出力サーボチャック結果構造体配列に値を入れる
		///</summary> 
		public void GetOutputIOChkList(ref EvlavanServoIOCHKLIST[] ioChkList, ushort ListNum)
		{
			// Replaces the caller's array with a new one of ListNum elements before the store
			// fills it, so any array passed in is discarded; a ListNum of 0 gives an empty array.
			ioChkList = new EvlavanServoIOCHKLIST[ListNum];
			outputSignalData.GetIOChkList(ref ioChkList);
		}

		public void Dispose()
		{
			Dispose(true);
			// Cleanup has already run, so the finalizer is not needed.
			GC.SuppressFinalize(this);
		}

		#region Dispose-Pattern

		private bool _disposed;

		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
				return;

			// Set before stopping, so a repeated Dispose call returns at once.
			_disposed = true;

			if (disposing)
			{
				// Runs only on explicit Dispose; the finalizer passes false and skips StopMonitor.
				StopMonitor();
			}
		}

		~IOSignalOutputTimerViewModel()
		{
			Dispose(false);
		}
		#endregion
	}
}
