/*
 * Fills the shared IO grid with a read-only table of other stations. Each station gets one row,
 * with its name as the row header and four columns for station address, transfer byte count,
 * offset address and data size. The constructor creates the input signal data object and also
 * stores it as the base class's signal data. Start then loads the other-station parameters and
 * builds the columns, rows and row headers in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.GridCellFactorys;
using NorroBex.Modules.IOSignal.Properties;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.Parameter.Interface;
using Brushes = System.Windows.Media.Brushes;

namespace NorroBex.Modules.IOSignal.ViewModels
{
	/// <summary>
	/// 「他局設定の確認」ViewModelクラス
	/// ConfirmOtherStationViewModel
	/// </summary>
	public class ConfirmOtherStationViewModel : IOSignalGridViewModel, IDisposable
	{
		private readonly IOInputSignalData inputSignalData;
		/// <summary>
		/// This stays zero until Start copies the station count, so CreateGridDispData called
		/// earlier returns an empty collection.
		/// </summary>
		private int OTHERSTATION_NUM;
		private bool _disposed = false;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConfirmOtherStationViewModel(IUnityContainer container, IOSignalGridView gridView, List<uint> servoIdList, List<uint> componentIdList, IObservableParameterModel _oparamModel, IParameterEditGridViewModel _pamEditGridViewModel, MonStatusGridViewModel _monstGridViewModel, MonIOGridViewModel _monioGridViewModel, uint allocationType, List<uint> allocationMode) : base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType, allocationMode)
		{
			//  IO管理クラスインスタンス作成
			inputSignalData = new IOInputSignalData(_container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel, 0);
			signalData = inputSignalData;
		}

		public void Start(DispModeType mode)
		{
			DispMode = mode;

			// 他局の設定値を読み込む
			inputSignalData.LoadOtherStaionPramDatat();
			// The count is read only after the load, so it matches the loaded lists.
			OTHERSTATION_NUM = inputSignalData.OTHERSTATION_NUM;

			// Width and MinWidth both go to 0, so Clm1 takes no space.
			_GridView.Clm1.Width = new GridLength(0);
			_GridView.Clm1.MinWidth = 0;

			// 列は局アドレス、転送バイト数、オフセットアドレス、データサイズの順
			string[] headers = { Resources.IO_HEADER_STATION_ADDRESS, Resources.IO_HEADER_NUMTRANSBYTE, Resources.IO_HEADER_OFFSET_ADDRESS, Resources.IO_HEADER_DATASIZE };
			System.Windows.Media.Brush headerBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 89, 153));
			// Each call appends four columns, so calling Start twice on one grid leaves eight.
			for (int i = 0; i < headers.Length; i++)
			{
				// Column i binds to index i of the row property named by
				// OSIOGridData.BindingOSPrmName. For example, the offset address column, i = 2,
				// binds to that name followed by [2], so the header order must match the order of
				// the indexed values.
				_GridView.IoGrid.ColumnHeaders.Columns.Add(new Column
				{
					Binding = new System.Windows.Data.Binding(string.Format("{0}[{1}]", OSIOGridData.BindingOSPrmName, i)),
					HeaderBackground = headerBrush,
					HeaderForeground = Brushes.White,
					HeaderHorizontalAlignment = HorizontalAlignment.Center,
					Header = headers[i],
					Width = new GridLength(110, GridUnitType.Pixel),
					Background = Brushes.White,
					Foreground = Brushes.Black,
					HorizontalAlignment = HorizontalAlignment.Center,
					IsReadOnly = true,
				});
			}

			// Rows must exist before RowHeaders[i, 0] is written below, so ItemsSource is set
			// first.
			_GridView.IoGrid.ItemsSource = this.CreateGridDispData();
			_GridView.IoGrid.CellFactory = new IOOtherStationCellFactory(_container);

			// 行ヘッダは局名
			_GridView.IoGrid.RowHeaders.Columns[0].Width = new GridLength(90, GridUnitType.Pixel);
			// otherStationMonitorList must hold at least OTHERSTATION_NUM entries, or indexing
			// fails.
			for (int i = 0; i < OTHERSTATION_NUM; i++)
			{
				_GridView.IoGrid.RowHeaders[i, 0] = inputSignalData.otherStationMonitorList[i].station_name;
			}
		}

		/// <summary>
		/// グリッド データ作成
		/// </summary>
		new public ObservableCollection<OSIOGridData> CreateGridDispData()
		{
			ObservableCollection<OSIOGridData> itemsSource = new ObservableCollection<OSIOGridData>();

			for (int i = 0; i < OTHERSTATION_NUM; i++)
			{
				IOOtherStationStatusInfo station = inputSignalData.IOOtherStationStatusList[i];
				IOGridDataSetoOtherStation item = new IOGridDataSetoOtherStation(0);
				item.InitStationAddressCell(station.StationAddress, 0, i);
				item.InitNumTransByteCell(station.NumTransByte, 1, i);
				item.InitOffsetAddressCell(station.OffsetAddress, 2, i);
				item.InitDataSizeCell(station.DataSize, 3, i);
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
		/// Only sets the flag, so after the first call any later call and the finalizer path return
		/// at once.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
			{
				return;
			}
			_disposed = true;
		}

		~ConfirmOtherStationViewModel()
		{
			Dispose(false);
		}
		#endregion
	}
}
