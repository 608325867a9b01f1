/*
 * Builds a read-only C1FlexGrid view of input signal allocations. The constructor creates an
 * IOInputSignalData and installs it as the base class's signalData. Start then loads the data and
 * adds one 60-pixel column per physical connector plus two extra columns. It builds one
 * IOGridDataRev0 row per input signal, marks connector cells used by more than one row, and only
 * then binds the rows to the grid. Dispose calls the base class's StopMonitor at most once, and
 * the finalizer only marks the object disposed.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Views;
using C1.WPF.FlexGrid;
using System.Windows.Media;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.IOSignal.Properties;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    public class IOSignalConfirmInputGridViewModel : IOSignalGridViewModel, IDisposable
    {
        /// <summary>
        /// Number of extra columns appended after the connector columns; it sizes the FUNCTION and
        /// STATUS header arrays in Start and is passed to each IOGridDataRev0 so every row has data
        /// items for those columns.
        /// </summary>
        private const int CONNECT_COMM_NUM = 2;
        private const int INFO_NUM = 0;
        private readonly IOInputSignalData inputSignalData;
        private readonly int servoIdNum;
        /// <summary>
        /// Compared with the first component's lSeriesID in CreateGridDispData; a match sets aType
        /// to 1.
        /// </summary>
        private uint API_SERIES_MODEL_SGDVMD = 0x09;

        private bool _disposed;

        //---------------------------------
        // C窶冱ｻ｣窶侑
        //---------------------------------
        public IOSignalConfirmInputGridViewModel(IUnityContainer container, IOSignalGridView gridView, List<uint> servoIdList, List<uint> componentIdList, IObservableParameterModel _oparamModel, IParameterEditGridViewModel _pamEditGridViewModel, MonStatusGridViewModel _monstGridViewModel, MonIOGridViewModel _monioGridViewModel, uint allocationType, List<uint> allocationMode)
            : base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType, allocationMode)
        {
            inputSignalData = new IOInputSignalData(base._container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel, INFO_NUM);
            // signalData is the base class's field, and each IOGridDataRev0 built in
            // CreateGridDispData receives it.
            signalData = inputSignalData;
            servoIdNum = servoIdList.Count;
        }

		public void Start(DispModeType mode)
		{
            // Each array has two entries, one per extra column to match CONNECT_COMM_NUM; extra
            // column i shows FUNCTION[i] in header row 0 and STATUS[i] in header row 1.
            string[] FUNCTION = new string[] { Resources.IO_CONFIRM_ALLWAYS, Resources.IO_CONFIRM_ALLWAYS };
            string[] STATUS = new string[] { Resources.IO_CONFIRM_ENABLE, Resources.IO_CONFIRM_DISABLE };

			DispMode = mode;

            // INPUT磯俣隴ｽ蠕｡・ｽ・ｽ隴・・或邵ｺ・ｨ邵ｺ・ｯ髯ｦ諛・ｽ・ｽ・ｺ隰ｨ・ｰ陜ｨ蛛ｵ繝ｻ邵ｺ鬆大・邵ｺ蟶ｷ・育ｹｧ閨ｲV
            inputSignalData.LoadInputSignalDatat(IOAllocType, IOAllocMode);

			// Read after LoadInputSignalDatat so they reflect the current IOAllocType and
			// IOAllocMode; signalInfo is indexed in parallel with rowList and must be at least as
			// long.
			List<IOSignalInfo> signalInfo = inputSignalData.IOSignalInfoList;
			List<EvlavanServoINPUTPHYSICALINFO> connectorList = inputSignalData.InputPhysicalInfoList;
			List<EvlavanServoINPUTLIST> rowList = inputSignalData.InputList;
			C1FlexGrid ioGrid = _GridView.IoGrid;
			// Clm1 is collapsed, and MinWidth is zeroed too so the width can actually reach 0.
			_GridView.Clm1.Width = new GridLength(0);   // 邵ｺ貅ｯ・峨・阮吮雷阮咲・邵ｺ貅假ｽ後・・ｩ隴崢・ｮ蜥ｲ・臥ｸｺ・ｪ邵ｺ閧ｷ・ｭ蛟･・･邵ｺ・ｳ陷台ｹ昴・驕呻ｿｦ陷ｷ・ｾ陞｢・ｴ邵ｺ・･邵ｺ蟶ｷﾂ・ｭ
			_GridView.Clm1.MinWidth = 0;                // 邵ｺ貅ｯ・蛾ｫ呻ｽｹ雎ｺ蜷ｶ・臥ｸｺ譏ｴ・秘・・ｽ騾包ｽｨ邵ｺ・ｧ0邵ｺ・ｪ隰・熱・ｦ・｣邵ｺ・ｮ雋・ｻ薙Β郢晢ｽｩ郢・・繝｣郢ｧ・ｯ邵ｺ・ｫ隴鯉ｽｺ陷茨ｽｽ隴趣ｽﾂ邵ｺ・ｫ邵ｺ貅ｯﾂ・ｭ
			GridPanel columnHeaderPanel = ioGrid.ColumnHeaders;
			// Adds a header row so that both row indices 0 and 1 written below exist.
			columnHeaderPanel.Rows.Add(new Row());                          // 1邵ｺ荳宣崕・ｼ繝ｻ閧ｲ諤・ｹｧ貅假ｽ・ｽ隴擾ｽｻ邵ｺ・ｫ隲幢ｽｯ隰・ｼ夲ｽ・ｩ・ｦ邵ｺ・｡邵ｺ・ｯ鬮趣ｽｱ陞滂ｽｼ邵ｺ・ｮ1髣会ｽｱ邵ｺ・ｯ霑ｺ狗ｺ・ｽ邵ｺ蜉ｱ窶ｻ邯會ｽｫ髯昴・-1
			Int32 connectorNum = connectorList.Count;
			for (Int32 i = 0; i < connectorNum; i++)
			{
				Column newColumn = new Column();
				// Column i binds element i of each row's IOdataItem. With three connectors,
				// columns 0 to 2 bind IOdataItem[0] to [2], and the extra columns bind [3] and
				// [4].
				newColumn.Binding = new Binding(String.Format("{0}[{1}]", "IOdataItem", i));
				newColumn.Header = " ";
				newColumn.Width = new GridLength(60, GridUnitType.Pixel);
				newColumn.Background = Brushes.White;
				newColumn.Foreground = Brushes.Black;
				newColumn.IsReadOnly = true;
				columnHeaderPanel.Columns.Add(newColumn);
				// The same name in both header rows lets merging join them into one tall cell for
				// a connector column.
				columnHeaderPanel[0, i] = connectorList[i].name;
				columnHeaderPanel[1, i] = connectorList[i].name;
			}

			for (Int32 i = 0; i < CONNECT_COMM_NUM; i++)
			{
				Column newColumn = new Column();
				newColumn.Binding = new Binding(String.Format("{0}[{1}]", "IOdataItem", (i + connectorNum)));
				newColumn.Header = " ";
				newColumn.Width = new GridLength(60, GridUnitType.Pixel);
				newColumn.Background = Brushes.White;
				newColumn.Foreground = Brushes.Black;
				newColumn.IsReadOnly = true;
				columnHeaderPanel.Columns.Add(newColumn);
				columnHeaderPanel[0, (i + connectorNum)] = FUNCTION[i];
				columnHeaderPanel[1, (i + connectorNum)] = STATUS[i];
			}

			// Now the total column count, e.g. 3 connectors + 2 = 5, so the styling loop also
			// covers the extra columns.
			connectorNum += CONNECT_COMM_NUM;
			SolidColorBrush b = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153));
			CellStyle cs = new CellStyle();
			cs.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
			cs.Background = b;
			cs.Foreground = Brushes.White;

			ioGrid.AllowMerging = AllowMerging.ColumnHeaders;

			for (Int32 i = 0; i < connectorNum; i++)
			{
				columnHeaderPanel.Columns[i].AllowMerging = true;
				columnHeaderPanel.Columns[i].HeaderCellStyle = cs;
			}

			// DispData must be assigned before SetConnectCellOvarlapInfo, which reads the rows
			// back through this.DispData.
			DispData = CreateGridDispData(signalInfo, connectorList, rowList);

            //--------------------------------
            // 椹堤浹・ｾ雋ゑｽｻ・
            //--------------------------------
            SetConnectCellOvarlapInfo(connectorList, rowList);

            //--------------------------------
            // 驕会ｿｦ陞ｻ蜥ｲ蜃ｽ
            //--------------------------------
            ioGrid.ItemsSource = DispData;

			// Row labels are written after ItemsSource is set because the grid creates its rows
			// from the bound items; rowList order matches DispData order.
			GridPanel rowLabelPanel = ioGrid.RowHeaders;
			rowLabelPanel.Columns[0].Width = new GridLength(80, GridUnitType.Pixel);

			for (Int32 i = 0; i < rowList.Count; i++)
			{
				rowLabelPanel[i, 0] = rowList[i].name;
			}

			ioGrid.TopLeftCells.Rows[0].AllowMerging = true;
			ioGrid.TopLeftCells.Columns[0].AllowMerging = true;
		}

		public ObservableCollection<IOGridData> CreateGridDispData(List<IOSignalInfo> signalInfo, List<EvlavanServoINPUTPHYSICALINFO> connectorList, List<EvlavanServoINPUTLIST> rowList)
        {
			ObservableCollection<IOGridData> dispData = new ObservableCollection<IOGridData>();

			// One IOGridDataRev0 per rowList entry, in the same order, so DispData[i] describes
			// rowList[i] and signalInfo[i].
			for (Int32 i = 0; i < rowList.Count; ++i)
			{
				// IOGridDataRev0繧ｯ繝ｩ繧ｹ繧剃ｽ懈・
				IOGridDataRev0 iOGridData = new IOGridDataRev0(signalData, 0, connectorList.Count, CONNECT_COMM_NUM, servoIdNum);

				// Re-derived on every row from ComponentIdList[0] alone, so all rows with ExtAxis
				// above 0 get the same aType.
				uint aType = 0;
                //邵ｺ繝ｻ・雁・・ｸ・ｺ・ｦ隰ｨ・ｰ隶灘趣ｽｶ・ｳ邵ｺ髦ｪ繝ｻCN1邵ｺ・ｧ郢敖便・定淵・ｻ邵ｺ・ｪ邵ｺ・ｩ
                if (_componentService.GetComponentAxisInfo(inputSignalData.ComponentIdList[0]).lSeriesID == API_SERIES_MODEL_SGDVMD)
                {
                    aType = 1;
                }
				// ExtAxis counts from 1, so ExtAxis 2 selects IOAllocMode[1], and IOAllocMode must
				// hold at least as many entries as the largest ExtAxis. Rows with ExtAxis 0 or
				// less pass mode 0 and aType 0.
				if (signalInfo[i].ExtAxis > 0)
				{
					iOGridData.InitConnectorCell(connectorList, rowList[i].name, signalInfo[i], i, IOAllocType, IOAllocMode[(signalInfo[i].ExtAxis - 1)], (uint)signalInfo[i].ExtAxis, aType);
				}
				else
				{
					iOGridData.InitConnectorCell(connectorList, rowList[i].name, signalInfo[i], i, IOAllocType, 0, (uint)signalInfo[i].ExtAxis, 0);
				}
				dispData.Add(iOGridData);
			}

			return dispData;
		}

		/// <summary>
		/// 隶灘截邵ｺ閧ｲ・・ｸｺ蟶吮個郢ｧ・ｻ郢晢ｽｫ驍ｯ・ｭ陷ｷ閧ｲ・ｩ蛹・ｽｪ雋・ｽｰ邵ｺ・ｫ鬯｢蜿｣・冗ｹ敖便・郢ｧ貅假スｭ・ｦ陞溯ｲ橸ｽｺ遒∝・隴弱・
		/// </summary>
		/// <param name="connectorList"></param>
		/// <param name="rowList"></param>
		public void SetConnectCellOvarlapInfo(List<EvlavanServoINPUTPHYSICALINFO> connectorList, List<EvlavanServoINPUTLIST> rowList)
		{
			// For each row i and connector column j, the flag is reset to false and set true when
			// row i and any other row both show a non-empty DispValue in column j. Example: if
			// rows 0 and 2 are non-empty in column 1 and row 1 is empty there, rows 0 and 2 are
			// marked and row 1 stays false. Extra columns beyond connectorList.Count are not
			// checked.
			for (Int32 i = 0; i < rowList.Count; ++i)
			{
				// The as-cast relies on CreateGridDispData having filled DispData with
				// IOGridDataRev0 rows only.
				IOGridDataRev0 curIOGridData = this.DispData[i] as IOGridDataRev0;

				for (Int32 j = 0; j < connectorList.Count; ++j)
				{
					curIOGridData.SetCellConnectOverlap(j, false);
					for (Int32 x = 0; x < rowList.Count; ++x)
					{
						if (i != x)
						{
							IOGridDataRev0 conIOGridData = this.DispData[x] as IOGridDataRev0;

							if (curIOGridData.IOdataItem[j].DispValue != "" &&
								conIOGridData.IOdataItem[j].DispValue != "")
							{
								curIOGridData.SetCellConnectOverlap(j, true);
							}
						}
					}
				}
			}
		}
		//---------------------------------
		// 隨・ｉ驕会ｿｦ陜ｨ・ｩ・ｿ郢ｧ貅假ｽ翫・蜣ｹ竏ｪ
		//---------------------------------
		public void Dispose()
		{
			Dispose(true);
			// Once Dispose has run explicitly, the finalizer has nothing left to do.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Repeated calls return here, so StopMonitor runs at most once.
			if (_disposed)
			{
				return;
			}

			_disposed = true;
			// Only the explicit Dispose path calls StopMonitor; the finalizer passes false and
			// only sets the flag.
			if (disposing)
			{
				this.StopMonitor();
			}
		}

		~IOSignalConfirmInputGridViewModel()
		{
			Dispose(false);
		}
	}
}
