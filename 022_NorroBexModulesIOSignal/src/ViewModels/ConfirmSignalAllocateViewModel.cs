/*
 * Shows a read-only grid of how signals are allocated to other stations. The constructor creates
 * an IOInputSignalData and also stores it as the base class's signalData, so the base class and
 * this class work on the same object. Start must be called next: it loads the parameter data,
 * reads the signal count, adds four bound columns, builds one row per signal through
 * CreateGridDispData, and names each row header. Dispose stops monitoring through the base class,
 * and only the first call has any effect.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.GridCellFactorys;
using NorroBex.Modules.IOSignal.Properties;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.Parameter;
using NorroBex.Modules.Parameter.Interface;
using Brushes = System.Windows.Media.Brushes;

namespace NorroBex.Modules.IOSignal.ViewModels
{
	/// <summary>
	/// 「IO信号割付」ViewModelクラス
	/// ConfirmSignalAllocateViewModel
	/// </summary>
	public class ConfirmSignalAllocateViewModel : IOSignalGridViewModel, IDisposable
	{
		private readonly int servoIdNum;
		/// <summary>
		/// This is the same instance as the base signalData. It is kept with its concrete type so
		/// the other-station lists can be reached without casting.
		/// </summary>
		private readonly IOInputSignalData inputSignalData;
		/// <summary>
		/// Stays 0 until Start copies it. With 0, CreateGridDispData returns an empty collection
		/// and no row headers are set.
		/// </summary>
		private int SIGNAL_NUM;

		private bool _disposed = false;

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
		public ConfirmSignalAllocateViewModel(IUnityContainer container, IOSignalGridView gridView, List<uint> servoIdList, List<uint> componentIdList, IObservableParameterModel _oparamModel, IParameterEditGridViewModel _pamEditGridViewModel,MonStatusGridViewModel _monstGridViewModel,MonIOGridViewModel _monioGridViewModel, uint allocationType, List<uint> allocationMode) : base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType,allocationMode)
		{
			//  IO管理クラスインスタンス作成
			inputSignalData = new IOInputSignalData(_container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel, 0);
			// Sharing the instance means that base members such as StopMonitor act on the data
			// loaded here.
			signalData = inputSignalData;
			servoIdNum = servoIdList.Count;

		}


		public void Start(DispModeType mode)
		{
			DispMode = mode;

			// Must run before SIGNAL_NUM is read and before the rows are built, so that both use
			// the loaded station data.
			inputSignalData.LoadOtherStaionPramDatat();

			SIGNAL_NUM = inputSignalData.SIGNAL_NUM;

			// Collapses Clm1 to zero width so it takes no space in this view.
			_GridView.Clm1.Width = new GridLength(0);
			_GridView.Clm1.MinWidth = 0;

			System.Windows.Media.Brush headerBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 89, 153));

			// Each column binds to one slot of the row's OSIOdataItem indexer, for example
			// "OSIOdataItem[0]". Slots 0 to 3 must match the column arguments that
			// CreateGridDispData passes to the Init*Cell calls.
			_GridView.IoGrid.ColumnHeaders.Columns.Add(new Column
			{
				Binding = new System.Windows.Data.Binding(string.Format("{0}[{1}]", "OSIOdataItem", 0)),
				HeaderBackground = headerBrush,
				HeaderForeground = Brushes.White,
				HeaderHorizontalAlignment = HorizontalAlignment.Center,
				Header = Resources.IO_HEADER_OTHER_STATION,
				Width = new GridLength(90, GridUnitType.Pixel),
				Background = Brushes.White,
				Foreground = Brushes.Black,
				HorizontalAlignment = HorizontalAlignment.Center,
				IsReadOnly = true,
			});

			_GridView.IoGrid.ColumnHeaders.Columns.Add(new Column
			{
				Binding = new System.Windows.Data.Binding(string.Format("{0}[{1}]", "OSIOdataItem", 1)),
				HeaderBackground = headerBrush,
				HeaderForeground = Brushes.White,
				HeaderHorizontalAlignment = HorizontalAlignment.Center,
				Header = Resources.IO_HEADER_BITPOSITION,
				Width = new GridLength(90, GridUnitType.Pixel),
				Background = Brushes.White,
				Foreground = Brushes.Black,
				HorizontalAlignment = HorizontalAlignment.Center,
				IsReadOnly = true,
			});

			_GridView.IoGrid.ColumnHeaders.Columns.Add(new Column
			{
				Binding = new System.Windows.Data.Binding(string.Format("{0}[{1}]", "OSIOdataItem", 2)),
				HeaderBackground = headerBrush,
				HeaderForeground = Brushes.White,
				HeaderHorizontalAlignment = HorizontalAlignment.Center,
				Header = Resources.IO_HEADER_SERVOAREA,
				Width = new GridLength(90, GridUnitType.Pixel),
				Background = Brushes.White,
				Foreground = Brushes.Black,
				HorizontalAlignment = HorizontalAlignment.Center,
				IsReadOnly = true,
			});

			// The polarity column is twice as wide as the others and left-aligned. Every column is
			// read-only.
			_GridView.IoGrid.ColumnHeaders.Columns.Add(new Column
			{
				Binding = new System.Windows.Data.Binding(string.Format("{0}[{1}]", "OSIOdataItem", 3)),
				HeaderBackground = headerBrush,
				HeaderForeground = Brushes.White,
				HeaderHorizontalAlignment = HorizontalAlignment.Center,
				Header = Resources.IO_HEADER_POLARITY,
				Width = new GridLength(180, GridUnitType.Pixel),
				Background = Brushes.White,
				Foreground = Brushes.Black,
				HorizontalAlignment = HorizontalAlignment.Left,
				IsReadOnly = true,
			});


			// Rows are bound only after all four columns exist. The custom cell factory then takes
			// over how each cell is drawn.
			_GridView.IoGrid.ItemsSource = this.CreateGridDispData();
			_GridView.IoGrid.CellFactory = new IOOtherStationCellFactory(_container);

			int i;
			// 固定列
			_GridView.IoGrid.RowHeaders.Columns[0].Width = new GridLength(90, GridUnitType.Pixel);

			// Row i gets the name of signal i. This assumes otherStationMonitorSignalList has at
			// least SIGNAL_NUM entries, in the same order as the grid rows.
			for (i = 0; i < SIGNAL_NUM; i++)
			{
				_GridView.IoGrid.RowHeaders[i, 0] = inputSignalData.otherStationMonitorSignalList[i].signal_name;
			}

		}


		/// <summary>
		/// グリッド データ作成
		/// </summary>
		/// <returns></returns>
		new public  ObservableCollection<OSIOGridData> CreateGridDispData()
		{
			// Declared with new, so a call made through a base-class reference still runs the base
			// version, not this one.
			ObservableCollection<OSIOGridData> itemsSource = new ObservableCollection<OSIOGridData>();

			IOGridDataIOAllocate item;

			for (int i = 0; i < SIGNAL_NUM; i++)
			{
				item = new IOGridDataIOAllocate(i);
				// The signal's servo-area index selects the area record that supplies the
				// other-station and bit-position values. For example, if signal 3 has
				// ServoAreaIndex 5, area 5's OtherStationIndex and BitPosition initialise columns
				// 0 and 1 of row 3.
				int orgServoAreaIndex = inputSignalData.IOOtherStationSignalStatusList[i].ServoAreaIndex;
				item.InitOtherStationCell(
					inputSignalData.IOOtherStationSignalStatusList, inputSignalData.IOOtherStationServoAreaStatusList, inputSignalData.otherStationMonitorList,
					inputSignalData.IOOtherStationServoAreaStatusList[orgServoAreaIndex].OtherStationIndex, 0, i
				);

				item.InitBitPositionCell(inputSignalData.IOOtherStationSignalStatusList,
					inputSignalData.IOOtherStationServoAreaStatusList,                     inputSignalData.IOOtherStationServoAreaStatusList[orgServoAreaIndex].BitPosition, 1, i);

				// The servo-area cell receives the signal's own status record and the same area
				// index used above.
				item.InitServoAreaCell(inputSignalData.IOOtherStationSignalStatusList[i],
							 inputSignalData.otherStationMonitorIOList, inputSignalData.IOOtherStationSignalStatusList[i].ServoAreaIndex, 2, i);

				// The polarity cell starts from the signal's PolarityStatus and binds to column 3.
				item.InitOSPolarityCell(inputSignalData.IOOtherStationSignalStatusList[i]	, inputSignalData.IOOtherStationSignalStatusList[i].PolarityStatus, 3, i);

				itemsSource.Add(item);
			}

			return itemsSource;
		}


		#region IDisposable Support
		/// <summary>
		/// リソースの開放
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// リソースの開放
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// A second Dispose call, or the finalizer running after Dispose, returns here without
			// doing anything.
			if (_disposed)
			{
				return;
			}
			_disposed = true;
			if (disposing)
			{
				// Monitoring is stopped only on an explicit Dispose, not from the finalizer, which
				// must not touch other managed objects.
				StopMonitor();
			}
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~ConfirmSignalAllocateViewModel()
		{
			// Passes false so the finalizer skips StopMonitor.
			Dispose(false);
		}
		#endregion


	}
}
