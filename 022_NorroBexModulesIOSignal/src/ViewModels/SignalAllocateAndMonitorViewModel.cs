/*
 * Drives two FlexGrid tables in an I/O signal view: one lists each other-station input signal with
 * its station, bit position, servo area, editable polarity and live monitor value, and the other
 * lists servo-area monitor values. The constructor takes the signal data object from a
 * SettingPositionViewModel and keeps that view model, whose SignalInfo, SerVoAreaInfo and
 * StationInfo supply the allocation values copied in on each refresh. Start must run before the
 * grids are used: it copies the size constants, builds the columns, attaches the edit handlers and
 * fills both grids. While monitoring, the base class calls RunMonitor, which pulls data from the
 * input timer view model and rewrites the grid cells. A polarity pick goes from the dropdown
 * handler through CellEditEnding to UpdatePolarity, which writes it both to the cell and back to
 * the settings view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using Microsoft.Practices.Unity;
using C1.WPF.FlexGrid;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.GridCellFactorys;
using NorroBex.Modules.IOSignal.Properties;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Monitor.Interface;
using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.Parameter.Interface;


namespace NorroBex.Modules.IOSignal.ViewModels
{
	public class SignalAllocateAndMonitorViewModel : IOSignalGridViewModel, IDisposable
	{
		/// <summary>
		/// Same object as the settings view model's inputSignalData, so changes made here are seen
		/// there and the reverse.
		/// </summary>
		readonly IOInputSignalData inputSignalData;

		/// <summary>
		/// Source of the raw monitor data and info lists read on every RunMonitor pass.
		/// </summary>
		public IOSignalInputTimerViewModel _inputTimerViewModel;

		readonly int servoIdNum;		// サーボの数
		/// <summary>
		/// Dropdown index carried from the dropdown-close handler to FlexGridItem_CellEditEnding;
		/// only 0 to 3 are applied.
		/// </summary>
		private int comboIndex;
		
		// I/F
		SettingPositionViewModel ViewModel;

		// 信号割り付け、通信領域、アクティブ切り替えの表示用データ
		protected ObservableCollection<OSIOGridData> _signalAllocateDispData;
		protected ObservableCollection<OSIOGridData> _servoAreaDispData;

		/// <summary>
		/// Size constants copied from inputSignalData by InitLocalData; they stay 0 until Start
		/// runs, so any loop bounded by them does nothing before then.
		/// </summary>
		private int OTHERSTATION_NUM;
		private int SERVOAREA_NUM;
		private int SIGNAL_NUM;
		private int BIT_NUM;
		public int HEADER_ROW_NUM;
		private int NUMTRANSBYTES_MAX;
		public int GRIDCOL_NUM;
		public int GRIDROW_NUM;

		public ObservableCollection<OSIOGridData> SignalAllocateDispData
		{
			get { return this._signalAllocateDispData; }
			set { SetProperty(ref _signalAllocateDispData, value); }
		}
		public ObservableCollection<OSIOGridData> ServoAreaDispData
		{
			get { return this._servoAreaDispData; }
			set { SetProperty(ref _servoAreaDispData, value); }
		}

		/// <summary>
		/// Row of a polarity pick that is waiting to be committed; -1 means none is pending.
		/// </summary>
		int slectrow = -1;
		/// <summary>
		/// 構築子
		/// </summary>
		public SignalAllocateAndMonitorViewModel(IUnityContainer container, IOSignalGridView gridView,
											List<uint> servoIdList, List<uint> componentIdList,
											IObservableParameterModel _oparamModel,
											IParameterEditGridViewModel _pamEditGridViewModel,
											MonStatusGridViewModel _monstGridViewModel, MonIOGridViewModel _monioGridViewModel,
											IOSignalInputTimerViewModel inputTimerViewModel,
											uint allocationType, List<uint> allocationMode,SettingPositionViewModel _settingPositionViewModel)
			: base(container, gridView, servoIdList, componentIdList, _oparamModel,
					 _pamEditGridViewModel, allocationType, allocationMode)
		{
			/* 各種IO信号の割り付け */
			inputSignalData = _settingPositionViewModel.inputSignalData;
			// signalData is the base-class field read by CheckEditOtherStationSignal and
			// CheckEditPolality, so both names refer to one object.
			signalData = inputSignalData;
			servoIdNum = servoIdList.Count;

			_inputTimerViewModel = inputTimerViewModel;
			// Reads the first entry of ComponentIdList, so the list must hold at least one id when
			// this runs.
			_componentService.GetComponentAxisInfo(inputSignalData.ComponentIdList[0]);

			/* モニタリング表示 */
			if (DispMode == DispModeType.MONITOR)
			{
				// Monitoring starts here only when the base class already reports MONITOR mode;
				// otherwise UpdateStartIOAllocation starts it later.
				StartMonitorDisp(1);
			}
			ViewModel = _settingPositionViewModel;

		}



		/// <summary>
		/// 定数を初期化
		/// </summary>
		private void InitLocalData()
		{
			// Every later loop bound comes from these copies, so inputSignalData must already hold
			// its final sizes when Start calls this.
			OTHERSTATION_NUM = inputSignalData.OTHERSTATION_NUM;
			SERVOAREA_NUM = inputSignalData.SERVOAREA_NUM;

			SIGNAL_NUM = inputSignalData.SIGNAL_NUM;
			BIT_NUM = inputSignalData.BIT_NUM;

			HEADER_ROW_NUM = inputSignalData.HEADER_ROW_NUM;
			NUMTRANSBYTES_MAX = inputSignalData.NUMTRANSBYTES_MAX;
			GRIDCOL_NUM = inputSignalData.GRIDCOL_NUM;
			GRIDROW_NUM = inputSignalData.GRIDROW_NUM;
			
		}

		/// <summary>
		/// 信号割り付け処理を開始
		/// </summary>
		public void Start(DispModeType mode)
		{
			// Mode is stored before the grids are built so that UpdateSignalStatus, which checks
			// it, sees the new value on the first monitor pass.
			DispMode = mode;

			InitLocalData();
			// A transparent cursor background keeps the selected cell from being tinted, so the
			// monitor colours stay visible.
			C1FlexGrid fg = _GridView.IoGrid;
			fg.CursorBackground = Brushes.Transparent;
			fg.CursorForeground = Brushes.Black;
			#region グリッドの列情報を作成
			// 各種信号の割り付けグリッドの列情報を作成
			GridPanel columnHeadersSignalAllocate = fg.ColumnHeaders;

			// グリッドのヘッダー色を定義
			Brush headerColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 89, 153));

			// 他局信号名称の列情報
			Column colOt1 = new Column();
			// Each column binds one index of OSIOdataItem; indices 0 to 4 here must match the
			// column numbers passed to the Init and Set calls in CreateGridDispData and
			// UpdateSignalAllocate.
			colOt1.Binding = new Binding("OSIOdataItem" + "[" + "0" + "]");
			colOt1.HeaderBackground = headerColor;
			colOt1.HeaderForeground = Brushes.White;
			colOt1.HeaderHorizontalAlignment = HorizontalAlignment.Center;
			colOt1.Header = NorroBex.Modules.IOSignal.Properties.Resources.IO_HEADER_OTHER_STATION;
			colOt1.Width = new GridLength(85, GridUnitType.Pixel);
			colOt1.Background = Brushes.White;
			colOt1.Foreground = Brushes.Black;
			colOt1.HorizontalAlignment = HorizontalAlignment.Center;
			colOt1.IsReadOnly = true;
			columnHeadersSignalAllocate.Columns.Add(colOt1);

			// ビット位置情報の列情報
			Column colBp1 = new Column();
			colBp1.Binding = new Binding("OSIOdataItem" + "[" + "1" + "]");
			colBp1.HeaderBackground = headerColor;
			colBp1.HeaderForeground = Brushes.White;
			colBp1.HeaderHorizontalAlignment = HorizontalAlignment.Center;
			colBp1.Header = NorroBex.Modules.IOSignal.Properties.Resources.IO_HEADER_BITPOSITION;
			colBp1.Width = new GridLength(75, GridUnitType.Pixel);
			colBp1.Background = Brushes.White;
			colBp1.Foreground = Brushes.Black;
			colBp1.HorizontalAlignment = HorizontalAlignment.Center;
			colBp1.IsReadOnly = true;
			columnHeadersSignalAllocate.Columns.Add(colBp1);

			// 通信領域情報の列情報
			Column colSa1 = new Column();
			colSa1.Binding = new Binding("OSIOdataItem" + "[" + "2" + "]");
			colSa1.HeaderBackground = headerColor;
			colSa1.HeaderForeground = Brushes.White;
			colSa1.HeaderHorizontalAlignment = HorizontalAlignment.Center;
			colSa1.Header = NorroBex.Modules.IOSignal.Properties.Resources.IO_HEADER_SERVOAREA;
			colSa1.Width = new GridLength(65, GridUnitType.Pixel);
			colSa1.Background = Brushes.White;
			colSa1.Foreground = Brushes.Black;
			colSa1.HorizontalAlignment = HorizontalAlignment.Center;
			colSa1.IsReadOnly = true;
			columnHeadersSignalAllocate.Columns.Add(colSa1);

			// 極性の列情報
			Column colPl1 = new Column();
			colPl1.Binding = new Binding("OSIOdataItem" + "[" + "3" + "]");
			colPl1.HeaderBackground = headerColor;
			colPl1.HeaderForeground = Brushes.White;
			colPl1.HeaderHorizontalAlignment = HorizontalAlignment.Center;
			colPl1.Header = NorroBex.Modules.IOSignal.Properties.Resources.IO_HEADER_POLARITY;
			colPl1.Width = new GridLength(135, GridUnitType.Pixel);
			colPl1.Background = Brushes.White;
			colPl1.Foreground = Brushes.Black;
			colPl1.HorizontalAlignment = HorizontalAlignment.Left;
			// Only this polarity column (index 3) accepts edits; FlexGridItem_CellEditEnding acts
			// only on column 3.
			colPl1.IsReadOnly = false;
			columnHeadersSignalAllocate.Columns.Add(colPl1);

			// モニタの列情報
			Column colMon1 = new Column();
			colMon1.Binding = new Binding("OSIOdataItem" + "[" + "4" + "]");
			colMon1.HeaderBackground = headerColor;
			colMon1.HeaderForeground = Brushes.White;
			colMon1.HeaderHorizontalAlignment = HorizontalAlignment.Center;
			colMon1.Header = NorroBex.Modules.IOSignal.Properties.Resources.IO_HEADER_MONITOR;
			colMon1.Width = new GridLength(170, GridUnitType.Pixel);
			colMon1.Background = Brushes.White;
			colMon1.Foreground = Brushes.Black;
			colMon1.HorizontalAlignment = HorizontalAlignment.Left;
			colMon1.IsReadOnly = true;
			columnHeadersSignalAllocate.Columns.Add(colMon1);

			#endregion

			#region グリッドの編集をハンドル
			// 編集中に呼び出されるイベントハンドルを定義
			_GridView.IoGrid.PrepareCellForEdit += new EventHandler<CellEditEventArgs>(FlexGridItem_PrepareCellForEdit);
			_GridView.IoGrid.CellEditEnding += new EventHandler<CellEditEventArgs>(FlexGridItem_CellEditEnding);
			#endregion

			#region グリッドの共通情報を作成

			// The display rows are built before ItemsSource is set, so the grid binds to a filled
			// collection.
			SignalAllocateDispData = CreateGridDispData();
			// グリッドに表示するデータソースとして参照
			fg.ItemsSource = SignalAllocateDispData;

			// セルの情報を作成
			_GridView.IoGrid.CellFactory = new IOOtherStationCellFactory(_container);


			#endregion
			// 行のヘッダー情報と列情報を作成
			GridPanel rows = fg.RowHeaders;
			rows.Columns[0].Width = new GridLength(50, GridUnitType.Pixel);
			rows.HorizontalAlignment = HorizontalAlignment.Center;
			// Row headers are written by index, so otherStationMonitorSignalList needs at least
			// SIGNAL_NUM entries and the grid at least that many rows.
			for (int i = 0; i < SIGNAL_NUM; i++)
			{
				rows[i, 0] = inputSignalData.otherStationMonitorSignalList[i].signal_name;
			}

			#region 受信信号のグリッド情報の作成
			// 列情報を作成
			C1FlexGrid fg2 = _GridView.IoGrid2;
			GridPanel columnHeaders2 = fg2.ColumnHeaders;

			Brush headerColor2 = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 89, 153));

			// The servo-area grid has one column, bound to OSIOdataItem[0], which
			// CreateGridDispData2 fills with the monitor cell.
			Column colMon2 = new Column();
			colMon2.Binding = new Binding("OSIOdataItem" + "[" + "0" + "]");
			colMon2.HeaderBackground = headerColor2;
			colMon2.HeaderForeground = Brushes.White;
			colMon2.HeaderHorizontalAlignment = HorizontalAlignment.Center;
			colMon2.Header = NorroBex.Modules.IOSignal.Properties.Resources.IO_HEADER_MONITOR;
			colMon2.Width = new GridLength(50, GridUnitType.Pixel);
			colMon2.Background = Brushes.White;
			colMon2.Foreground = Brushes.Black;
			colMon2.HorizontalAlignment = HorizontalAlignment.Left;
			colMon2.IsReadOnly = true;
			columnHeaders2.Columns.Add(colMon2);

			ServoAreaDispData = CreateGridDispData2();
			fg2.ItemsSource = ServoAreaDispData;
			_GridView.IoGrid2.CellFactory = new IOOtherStationCellFactory(_container);
			fg2.RowHeaders.HorizontalAlignment = HorizontalAlignment.Center;

			// 行のヘッダー情報と列情報を作成
			GridPanel rows2 = fg2.RowHeaders;
			rows2.Columns[0].Width = new GridLength(50, GridUnitType.Pixel);
			// Row i takes the name of otherStationMonitorIOList[i], matching the row order
			// CreateGridDispData2 uses for its SERVOAREA_NUM rows.
			for (int i = 0; i < SERVOAREA_NUM; i++)
			{
				rows2[i, 0] = inputSignalData.otherStationMonitorIOList[i].io_name;
			}
			#endregion

		}


		/// <summary>
		/// モニタのデータを取得して、モニタの表示処理
		/// </summary>
		protected override void RunMonitor()
		{

			/* 各演算制御状態信号の取得 */

			List<EvlavanServoMONITOR_STATUS[]> allMonitorStatus = null;
			// Both outputs are filled by ref from the timer view model; only element 0 of each,
			// the first component, is used below.
			List<List<IOSignaelMoniterData>> outInfo = null;
			List<IOSignaelMoniterData> outMonitorList = new List<IOSignaelMoniterData>();
			List<IOSignalMonitorStatusInfo> outSignalMonitorStatus = new List<IOSignalMonitorStatusInfo>();
			_inputTimerViewModel.GetInputMonitorData(ref allMonitorStatus);
			_inputTimerViewModel.GetInputMonitorInfo(ref outInfo);


			// サーボエリアのモニタ情報を更新
			inputSignalData.GetMonitorDispOtherStationList(outInfo[0], allMonitorStatus[0], outMonitorList, outSignalMonitorStatus);
			UpdateServoAreaStatus(outMonitorList);

			// Runs before UpdateSignalStatus so the allocation columns are refreshed in the same
			// pass as the monitor column.
			UpdateSignalAllocate();
			// 出力信号のモニタ情報を更新
			UpdateSignalStatus(outSignalMonitorStatus);

			// 寸法の表示を更新して、イベントの無効化を通知
			_GridView.IoGrid.Invalidate(new CellRange(0, 0, _GridView.IoGrid.Rows.Count - 1, _GridView.IoGrid.Columns.Count - 3));

		}
		

		/// <summary>
		/// サーボエリア情報の表示用データを更新
		/// </summary>
		private void UpdateServoAreaStatus(List<IOSignaelMoniterData> connectStatusList)
		{
			// Nothing is done before CreateGridDispData2 has produced rows.
			if (ServoAreaDispData == null || ServoAreaDispData.Count <= 0)
			{
				return;
			}

			for (int index = 0; index < ServoAreaDispData.Count; index++)
			{
				// Row index lines up with otherStationMonitorIOList[index], the order in which
				// CreateGridDispData2 built the rows.
				OSCellServoAreaMonitorInfo outOSCellSAMinfo = ServoAreaDispData[index].OSIOdataItem[0] as OSCellServoAreaMonitorInfo;

				foreach (var item in connectStatusList)
				{
					// Every list entry is checked, so when several share the row's mon_id the last
					// one decides the shown value.
					if (inputSignalData.otherStationMonitorIOList[index].mon_id == item.id)
					{
						// 表示データを更新
						outOSCellSAMinfo.DispValue = item.Status;
						outOSCellSAMinfo.IoStatusHI = item.IsHi;
						outOSCellSAMinfo.MonitorName = item.mon_name;
					}
				}
			}
			// Redraws every row of the single-column servo-area grid after all cells are written.
			_GridView.IoGrid2.Invalidate(new CellRange(0, 0, ServoAreaDispData.Count-1, _GridView.IoGrid2.Columns.Count - 1));
		}

		/// <summary>
		/// 割り付け情報の表示用データを作成
		/// </summary>
		public ObservableCollection<OSIOGridData> CreateGridDispData()
		{
			ObservableCollection<OSIOGridData> rotdata = new ObservableCollection<OSIOGridData>();
			int index;
			// Filled by CheckSignalBitPosition with the grid row and column of each signal.
			int[,] bitpos = new int[SIGNAL_NUM, 2];			// 各信号のビット位置
			int[] ibit = new int[SIGNAL_NUM];

			// Shares the settings view model's array reference rather than copying its contents.
			inputSignalData.iSelSignal = ViewModel.inputSignalData.iSelSignal;
			// A missing or empty selection array gives an empty collection, so the grid shows no
			// rows.
			if ((ViewModel.inputSignalData.iSelSignal == null) || (inputSignalData.iSelSignal.Length == 0))
			{
				return rotdata;
			}
			CheckSignalBitPosition(inputSignalData.iSelSignal, ref bitpos, ref ibit);
			// 信号のリストに詰める
			for (index = 0; index < SIGNAL_NUM; index++)
			{
				IOGridDataIOAllocate oSIOGridData = new IOGridDataIOAllocate(index);
				int iInd, iBit, iServoArea;
				// The signal's servo-area index selects the servo-area entry that supplies the
				// station index and bit position; for example a signal whose ServoAreaIndex is 2
				// takes both values from IOOtherStationServoAreaStatusList[2].
				int serMasterInd = ViewModel.inputSignalData.IOOtherStationSignalStatusList[index].ServoAreaIndex;

				iInd = ViewModel.inputSignalData.IOOtherStationServoAreaStatusList[serMasterInd].OtherStationIndex;
				iBit = ViewModel.inputSignalData.IOOtherStationServoAreaStatusList[serMasterInd].BitPosition;
				iServoArea = ViewModel.inputSignalData.IOOtherStationSignalStatusList[index].ServoAreaIndex;

				// 各列の表示用データを作成（初期化）
				oSIOGridData.InitOtherStationCell(ViewModel.inputSignalData.IOOtherStationSignalStatusList, ViewModel.inputSignalData.IOOtherStationServoAreaStatusList,
											  inputSignalData.otherStationMonitorList, iInd, 0, index);
				oSIOGridData.InitBitPositionCell(ViewModel.inputSignalData.IOOtherStationSignalStatusList, ViewModel.inputSignalData.IOOtherStationServoAreaStatusList, iBit, 1, index);
				oSIOGridData.InitServoAreaCell(ViewModel.inputSignalData.IOOtherStationSignalStatusList[index], inputSignalData.otherStationMonitorIOList, iServoArea, 2, index);
				oSIOGridData.InitOSPolarityCell(ViewModel.inputSignalData.IOOtherStationSignalStatusList[index], ViewModel.inputSignalData.IOOtherStationSignalStatusList[index].PolarityStatus, 3, index);
				// The monitor cell starts as "-" with the signal's mon_id; UpdateSignalStatus
				// later replaces the text during monitoring.
				oSIOGridData.InitOSMonitorCell("-", inputSignalData.otherStationMonitorSignalList[index].mon_id, 4, index);

				rotdata.Add(oSIOGridData);
			}
			return rotdata;


		}

		/// <summary>
		///  通信領域情報の表示用データを作成
		/// </summary>
		public ObservableCollection<OSIOGridData> CreateGridDispData2()
		{
			// One row per servo area, each with a single monitor cell that starts as "-" and is
			// filled by UpdateServoAreaStatus.
			ObservableCollection<OSIOGridData> rotdata = new ObservableCollection<OSIOGridData>();

			for (int ind = 0; ind < SERVOAREA_NUM; ind++)
			{
				IOGridDataMonServoArea oSIOGridData = new IOGridDataMonServoArea(ind);
				oSIOGridData.InitOSServoAreaMonitorCell("-", 0, ind);
				rotdata.Add(oSIOGridData);
			}
			return rotdata;

		}


		/// <summary>
		/// iSelSignalから各信号のビット位置を抜き出し、リストに詰める
		/// </summary>
		public void CheckSignalBitPosition(long[,] iSelSignal, ref int[,] iPos, ref int[] iBit)
		{
			// Scans the selection grid row by row; a signal bit set in more than one cell ends up
			// with the position of the last cell scanned.
			for (int i = 0; i < GRIDROW_NUM; i++)
			{
				for (int j = 0; j < GRIDCOL_NUM; j++)
				{
					long value;
					value = iSelSignal[i, j];
					if (value != 0)
					{
						for (int n = 0; n < SIGNAL_NUM; n++)
						{
							// Bit n of a cell value marks signal n as placed in that cell.
							if ((value & (1 << n)) == (1 << n))		// 0以外だったらビット位置取得
							{
								iPos[n, 0] = i;			// 行
								iPos[n, 1] = j;			// 列
								// Bits are counted from the right within each group of BIT_NUM
								// columns: with BIT_NUM 8, column 10 gives 8 - 1 - (10 % 8) = 5.
								iBit[n] = BIT_NUM - 1 - (j % BIT_NUM);	// ビット位置（列位置）
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// 信号割り付け情報を表示用データに上書き
		/// </summary>
		public void UpdateSignalAllocate()
		{
			int index;

			int[,] bitpos = new int[SIGNAL_NUM, 2];         // 各信号のビット位置
			int[] ibit = new int[SIGNAL_NUM];

			// When the settings view model has not raised its update flag, the allocation columns
			// and status lists are left as they are.
			if (!ViewModel.SignalStatusUpdateFlag) return;      // ステータス更新フラグで判定

			inputSignalData.iSelSignal = ViewModel.inputSignalData.iSelSignal;

			if (SignalAllocateDispData == null) return;

			CheckSignalBitPosition( inputSignalData.iSelSignal, ref bitpos, ref ibit);
			// 信号のリストに詰める
			for (index = 0; index < SIGNAL_NUM; index++)
			{
				// Assumes the rows were built by CreateGridDispData, so each row is an
				// IOGridDataIOAllocate and there are at least SIGNAL_NUM rows.
				IOGridDataIOAllocate oSIOGridData = SignalAllocateDispData[index] as IOGridDataIOAllocate;

				int iInd, iBit, iServoArea;
				// Takes positions from the settings view model's SignalInfo and SerVoAreaInfo,
				// which may hold edits not yet copied into inputSignalData.
				int serMasterInd = ViewModel.SignalInfo[index].ServoAreaIndex;		// 通信領域情報のインデックス
				iInd = ViewModel.SerVoAreaInfo[serMasterInd].OtherStationIndex;
				iBit = ViewModel.SerVoAreaInfo[serMasterInd].BitPosition;
				iServoArea = ViewModel.SignalInfo[index].ServoAreaIndex;

				// 各列の表示用データを作成
				oSIOGridData.SetOtherStation(inputSignalData.IOOtherStationSignalStatusList, inputSignalData.IOOtherStationServoAreaStatusList,
											  inputSignalData.otherStationMonitorList, iInd, 0, index);
				// The Set calls receive inputSignalData's lists as they stand before
				// UpdateStatusInfo below copies the view model's current values into them.
				oSIOGridData.SetBitPosition(inputSignalData.IOOtherStationSignalStatusList,  inputSignalData.IOOtherStationServoAreaStatusList, iBit, 1, index);
				oSIOGridData.SetServoArea(inputSignalData.IOOtherStationSignalStatusList[index], inputSignalData.otherStationMonitorIOList, iServoArea, 2, index);

			}
			UpdateStatusInfo();
		}


		/// <summary>
		/// イネーブルスタータス、アクティブ切替、極性情報を表示用データに更新
		/// </summary>
		public void UpdateStatusInfo()
		{
			
			// Copies station, signal and servo-area settings from the settings view model into
			// inputSignalData element by element, each list bounded by its own size constant.
			for(int i=0;i<OTHERSTATION_NUM;i++)
			{
				inputSignalData.IOOtherStationStatusList[i].StationAddress = ViewModel.StationInfo[i].StationAddress;
				inputSignalData.IOOtherStationStatusList[i].NumTransByte = ViewModel.StationInfo[i].NumTransByte;
				inputSignalData.IOOtherStationStatusList[i].OffsetAddress = ViewModel.StationInfo[i].OffsetAddress;
				inputSignalData.IOOtherStationStatusList[i].DataSize = ViewModel.StationInfo[i].DataSize;

			}
			for(int i=0;i<SIGNAL_NUM;i++)
			{
				inputSignalData.IOOtherStationSignalStatusList[i].ServoAreaIndex = ViewModel.SignalInfo[i].ServoAreaIndex;
				inputSignalData.IOOtherStationSignalStatusList[i].PolarityStatus = ViewModel.SignalInfo[i].PolarityStatus;
			}
			for (int i = 0; i < SERVOAREA_NUM; i++)
			{
				inputSignalData.IOOtherStationServoAreaStatusList[i].BitPosition = ViewModel.SerVoAreaInfo[i].BitPosition;
				inputSignalData.IOOtherStationServoAreaStatusList[i].OtherStationIndex = ViewModel.SerVoAreaInfo[i].OtherStationIndex;

			}
			// Pushes the copied values into inputSignalData's parameter information after all
			// three lists are updated.
			UpdateOtherStationParam();
		}

		/// <summary>
		///  IO出力信号の表示用データを更新
		/// </summary>
		protected void UpdateSignalStatus(List<IOSignalMonitorStatusInfo> signalStatusList)
		{
			if (SignalAllocateDispData == null || SignalAllocateDispData.Count <= 0)
			{
				return;
			}

			// Only grids built by CreateGridDispData are updated; the type of the first row
			// decides for the whole collection.
			if (SignalAllocateDispData[0] is IOGridDataIOAllocate)
			{
				for (int index = 0; index < SignalAllocateDispData.Count; index++)
				{
					// Column 4 holds the monitor cell, matching the binding of the monitor column
					// in Start.
					OSCellMonitorInfo outOSCellMinfo = SignalAllocateDispData[index].OSIOdataItem[4] as OSCellMonitorInfo;
					// 合致する信号名を名称リストから取得
					int keyIndex = GetSignalKeyName(signalStatusList,outOSCellMinfo);
					
					// Outside MONITOR mode, or when no status entry carries the cell's MonitorID,
					// the cell shows "-".
					if(DispMode == DispModeType.MONITOR && keyIndex >= 0)
					{
						// 取得した名称で信号名を表示
						outOSCellMinfo.DispValue = signalStatusList[keyIndex].Monitor;

						// 出力信号の接続状態に応じて表示色を更新
						if (signalStatusList[keyIndex].IoStatusHI)
						{
							outOSCellMinfo.IoStatusHI = true;
						}
						else
						{
							outOSCellMinfo.IoStatusHI = false;
						}
					}
					else
					{
						SignalAllocateDispData[index].OSIOdataItem[4].DispValue = "-";
					}
				}
				// Redraws only the last column, which is the monitor column when the grid has the
				// five columns from Start.
				_GridView.IoGrid.Invalidate(new CellRange(0, _GridView.IoGrid.Columns.Count - 1, SignalAllocateDispData.Count - 1, _GridView.IoGrid.Columns.Count - 1));
			}
		}

		/// <summary>
		/// IO出力信号の状態から、IO出力信号名を取得
		/// </summary>
		private int GetSignalKeyName(List<IOSignalMonitorStatusInfo> signalStatusList,OSCellMonitorInfo info)
		{
			// -1 is returned for a null cell or when no entry has a matching MonitorID; otherwise
			// the first match wins.
			int keyId = -1;
			if (info != null)
			{
				for (int i = 0; i < signalStatusList.Count; i++)
				{
					if (signalStatusList[i].MonitorID == info.MonitorID)
					{
						keyId = i;
						break;
					}
				}
			}
			return keyId;
		}

		// <summary>
		//  極性表示を変更
		// </summary>
		public void UpdatePolarity(CellEditEventArgs e, int comboIndex)
		{
			IOGridDataIOAllocate outOSIdata = SignalAllocateDispData[e.Row] as IOGridDataIOAllocate;

			SignalPolarityStatus iPolarity;

			// Dropdown positions 0 to 3 map in order to always disabled, on enabled, off enabled
			// and always enabled; any other index falls back to always disabled.
			switch (comboIndex)
			{
				case 0:
					iPolarity = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
					break;
				case 1:
					iPolarity = SignalPolarityStatus.ID_IO_ON_ENABLED;
					break;
				case 2:
					iPolarity = SignalPolarityStatus.ID_IO_OFF_ENABLED;
					break;
				case 3:
					iPolarity = SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED;
					break;
				default:
					iPolarity = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
					break;
			}
			// Writes the polarity into the display cell using the signal's status entry, then
			// mirrors it into the settings view model so later refreshes keep it.
			outOSIdata.SetOSPolarity(inputSignalData.IOOtherStationSignalStatusList[e.Row], iPolarity, e.Column, e.Row);

			ViewModel.SignalInfo[e.Row].PolarityStatus = iPolarity;

		}

		private void FlexGridItem_PrepareCellForEdit(object sender, CellEditEventArgs e)
		{
			// Negative rows belong to headers and are not edited.
			if (e.Row < 0) return;

			int col = e.Column;

			// Only the column whose index equals HEADER_ROW_NUM gets the polarity dropdown; other
			// columns keep the default editor.
			if (col != HEADER_ROW_NUM) return;
			C1FlexGrid fg = _GridView.IoGrid;

			// セルのエディタのフレームの表示位置を指定
			Border border = e.Editor as Border;
			if (border == null) return;

			C1FlexComboBox cmb = border.Child as C1FlexComboBox;
			if (cmb == null) return;

			cmb.HorizontalAlignment = HorizontalAlignment.Left;
			cmb.HorizontalContentAlignment = HorizontalAlignment.Left;

			cmb.IsDropDownEnabled = true;
			cmb.Padding = new Thickness(1, 0, 0, 0);
			// Turns off the input method so typing into the combo box cannot start text
			// composition.
			cmb.SetValue(InputMethod.IsInputMethodEnabledProperty, false);
			cmb.Focusable = true;
			FocusManager.SetIsFocusScope(cmb, true);

			// ドロップダウンリストを作成する
			int iPolarity = -1;
			List<string> selectText = new List<string>();
			string selecttxt = string.Empty;
			List<int> selectindex = new List<int>();

			// Maps the stored polarity to its dropdown position, the reverse of UpdatePolarity; a
			// status outside the four cases leaves -1, which selects nothing.
			switch (inputSignalData.IOOtherStationSignalStatusList[e.Row].PolarityStatus)
			{
				case SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED:
					iPolarity = 0;
					break;
				case SignalPolarityStatus.ID_IO_ON_ENABLED:
				iPolarity = 1;
				break;
				case SignalPolarityStatus.ID_IO_OFF_ENABLED:
					iPolarity = 2;
					break;
				case SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED:
					iPolarity = 3;
					break;
			}

			// The four texts are added in the same order as the positions UpdatePolarity maps, so
			// position n here means case n there.
			selecttxt = (Resources.IO_ALLWAYS_DISABLE);
			selectText.Add(selecttxt);
			selectindex.Add(0);
			selecttxt = (Resources.IO_BITON_ENABLE);
			selectText.Add(selecttxt);
			selectindex.Add(1);
			selecttxt = (Resources.IO_BITOFF_ENABLE);
			selectText.Add(selecttxt);
			selectindex.Add(2);
			selecttxt = (Resources.IO_ALLWAYS_ENABLE);
			selectText.Add(selecttxt);
			selectindex.Add(3);

			cmb.DropDownItems = selectText;
			cmb.SelectedIndex = iPolarity;

			// セルが表示された時にドロップダウンを表示する（クリック前に表示されないように対策）
			cmb.Loaded += (s, ef) =>
			{
				// Opening the list when the editor loads lets one click on the cell show the
				// choices.
				if (!cmb.IsDroppedDown)
				{
					cmb.IsDroppedDown = true;
				}
			};

			//ドロップダウンの表示が変化した時（非表示になった時）に選択内容を確定する
			EventHandler deleg = delegate (object s, EventArgs ef)
			{
				//ドロップダウンが非表示になり、選択内容に変化があったか
				if (!cmb.IsDroppedDown && -1 != cmb.SelectedIndex)
				{
					slectrow = e.Row;
					comboIndex = selectindex[cmb.SelectedIndex];
					//データを確定する
					fg.FinishEditing();
				}
			};
			cmb.IsDroppedDownChanged += deleg;

			// セルエディタがフォーカスを失う（＝エディタが削除される）時はグリッドにフォーカスを戻す
			cmb.Unloaded += delegate (object s, RoutedEventArgs ef)
			{
				// Returns focus to the grid when the editor is removed.
				fg.Focus();
			};
		}

		private void FlexGridItem_CellEditEnding(object sender, CellEditEventArgs e)
		{
			// slectrow is -1 unless a dropdown close has just recorded a row, and it is reset
			// after use, so edits ending without a pick are ignored.
			if (slectrow < 0) return;
			int col = e.Column;

			// 極性が編集された場合
			if (col == 3)
			{
				// Positions outside 0 to 3 are dropped, but slectrow is still reset below.
				if ((comboIndex >= 0) & (comboIndex <= 3))
				{
					UpdatePolarity(e, comboIndex);
					// 表示を更新
					_GridView.IoGrid.Invalidate(new CellRange(e.Row, e.Column));
				}
			}
			slectrow = -1;
		}

		/// <summary>
		///  パラメータ情報を更新
		/// </summary>
		public void UpdateOtherStationParam()
		{
			inputSignalData.UpdateOtherStationSignalParamInfo();
		}
		/// <summary>
		/// パラメータの編集状態を確認（I/F信号割り付け）
		/// </summary>
		/// <returns></returns>
		public bool CheckEditOtherStationSignal()
		{
			//情報のチェック
			for (int currentListIndex = 0; currentListIndex < signalData.ComponentIdList.Count; currentListIndex++)
			{
				// I/F信号割り付けのパラメータ数をチェック
				for (int parameterIndex = 0; parameterIndex < signalData.ParamEditValueList[currentListIndex].Count; parameterIndex++)       //編集したかを確認
				{
					if (signalData.ParamEditValueList[currentListIndex][parameterIndex].EditFlg == true)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 極性が編集済みかどうかを判定する
		/// </summary>
		/// <returns></returns>
		public bool CheckEditPolality()
		{
			//情報のチェック
			for (int currentListIndex = 0; currentListIndex < signalData.ComponentIdList.Count; currentListIndex++)
			{
				// Reads SignalAllocateDispData by the same index, so the display data needs at
				// least as many rows as otherStationMonitorSignalList.
				for (int i = 0; i < signalData.otherStationMonitorSignalList.Count; i++)
				{
					OSCellPolarityInfo oiPol = SignalAllocateDispData[i].OSIOdataItem[3] as OSCellPolarityInfo;

					for (int parameterIndex = 0; parameterIndex < signalData.ParamEditValueList[currentListIndex].Count; parameterIndex++)
					{
						// A signal counts as edited only when its polarity cell is marked edited
						// and its polarity parameter id appears in the component's edit list.
						if ((signalData.otherStationMonitorSignalList[i].polarity_prm_id == signalData.ParamEditValueList[currentListIndex][parameterIndex].ParameterId) && oiPol.EditStatus == true)
						{
							// 極性が編集されている場合はtrueを返す
							return true;
						}
					}
				}
			}
			// 極性編集がなければfalseを返す
			return false;
		}


		
		/// <summary>
		/// 表示データを再度作成して、更新
		/// </summary>
		public void DispDataRefreshView()
		{
			if (SignalAllocateDispData != null)
			{
				// The old collection is emptied before a new one replaces it, so anything still
				// bound to it sees zero rows.
				SignalAllocateDispData.Clear();
			}
			C1FlexGrid fg = _GridView.IoGrid;
			SignalAllocateDispData = CreateGridDispData();
			// グリッドに表示するデータソースとして参照
			fg.ItemsSource = SignalAllocateDispData;

			// 行のヘッダー情報と列情報を作成
			GridPanel rows = fg.RowHeaders;
			// Row headers are written again because the rows were replaced.
			for (int i = 0; i < SIGNAL_NUM; i++)
			{
				rows[i, 0] = inputSignalData.otherStationMonitorSignalList[i].signal_name;
			}
		}

		/// <summary>
		/// 呼出し先情報からMonitorモードに切り替える
		/// </summary>
		public void ChangeMonitorMode()
		{
			DispMode = DispModeType.MONITOR;
		}

		/// <summary>
		/// 呼出し先情報から強制出力モードに切り替える
		/// </summary>
		public void ChangeForcedOutMode()
		{
			DispMode = DispModeType.FORCED_OUT;
		}

		/// <summary>
		/// IO信号割り付け開始状態に更新
		/// </summary>
		public void UpdateStartIOAllocation()
		{
			// Starts the base class's periodic monitor display, which calls RunMonitor.
			StartMonitorDisp(1);
		}

		/// <summary>
		/// IO信号割り付け停止状態に更新
		/// </summary>
		public void UpdateStopIOAllocation()
		{
			StopMonitorDisp();
		}

		/// <summary>
		/// 強制出力、監視モード切替えを表示用データに上書き（IO信号割り付け）
		/// </summary>
		public void IOAllocationRefreshView(uint mode)
		{

			// 変更した際に表示を切り替える（グリッドの順番を入れ替える）
			SignalAllocateDispData = CreateGridDispData();
			_GridView.IoGrid.ItemsSource = SignalAllocateDispData;
			// Redraws all rows and columns so cells that kept their position still show the new
			// data.
			_GridView.IoGrid.Invalidate(new CellRange(0, 0, _GridView.IoGrid.Rows.Count - 1, _GridView.IoGrid.Columns.Count - 1));
		}

		#region IDisposable Support
		public void Dispose()
		{
			Dispose(true);
			// The finalizer has nothing left to do once Dispose has run.
			GC.SuppressFinalize(this);
		}

		private bool _disposed = false;
		protected virtual void Dispose(bool disposing)
		{
			// Repeated calls return here, so monitoring is stopped and handlers are removed only
			// once.
			if (_disposed)
			{
				return;
			}
			_disposed = true;

			// Stopping the monitor and removing handlers happens only on an explicit Dispose; the
			// finalizer path only sets the flag.
			if (disposing)
			{
				StopMonitorDisp();
				// 編集中に呼び出されるイベントハンドルを解除
				_GridView.IoGrid.PrepareCellForEdit -= FlexGridItem_PrepareCellForEdit;
				_GridView.IoGrid.CellEditEnding -= FlexGridItem_CellEditEnding;
			}
		}

		~SignalAllocateAndMonitorViewModel()
		{
			// Passes false, so no grid or monitor object is touched from the finalizer.
			Dispose(false);
		}
		#endregion
	}
}
