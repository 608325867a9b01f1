/*
 * Builds a read-only C1FlexGrid view of output signal allocations. The constructor installs an
 * IOOutputSignalData as the base class's signalData. Start then loads the data, adds one 100-pixel
 * column per physical output connector plus one extra column, and builds one IOGridDataRev0 row
 * per output signal. It marks overlapping connector cells and then binds the rows to the grid. The
 * header area gets three rows, with the third hidden, and both visible rows allow merging. Dispose
 * calls the base class's StopMonitor at most once; the finalizer only marks the object disposed.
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
    public class IOSignalConfirmOutputGridViewModel : IOSignalGridViewModel, IDisposable
    {
        /// <summary>
        /// A single extra column follows the connector columns; FUNCTION and STATUS in Start each
        /// hold exactly one entry to match.
        /// </summary>
        private const int CONNECT_COMM_NUM = 1;
        private const int INFO_NUM = 0;
        private readonly int servoIdNum;
        private readonly IOOutputSignalData outputSignalData;
        private bool _disposed;
        /// <summary>
        /// Compared with the first component's lSeriesID in CreateGridDispData; a match sets aType
        /// to 1.
        /// </summary>
        private uint API_SERIES_MODEL_SGDVMD = 0x09;

        //---------------------------------
        // C窶冱ｻ｣窶侑
        //---------------------------------
        public IOSignalConfirmOutputGridViewModel(IUnityContainer container, IOSignalGridView gridView, List<uint> servoIdList, List<uint> componentIdList, IObservableParameterModel _oparamModel, IParameterEditGridViewModel _pamEditGridViewModel, MonStatusGridViewModel _monstGridViewModel, MonIOGridViewModel _monioGridViewModel, uint allocationType, List<uint> allocationMode)
            : base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType, allocationMode)
        {
            outputSignalData = new IOOutputSignalData(base._container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, 1);
            // Assigned to the base class field so that every IOGridDataRev0 built later in
            // CreateGridDispData receives this output data.
            signalData = outputSignalData;
            servoIdNum = servoIdList.Count;
        }

        public void Start(DispModeType mode)
        {
            // Both header rows of the extra column show IO_CONFIRM_DISABLE, so with merging
            // enabled they can join into one cell.
            string[] FUNCTION = new string[] { Resources.IO_CONFIRM_DISABLE };
            string[] STATUS = new string[] { Resources.IO_CONFIRM_DISABLE };

            DispMode = mode;

            // OUTPUT磯俣隴ｽ蠕｡・ｽ・ｽ隴・・或邵ｺ・ｨ邵ｺ・ｯ髯ｦ諛・ｽ・ｽ・ｺ隰ｨ・ｰ陜ｨ蛛ｵ繝ｻ邵ｺ鬆大・邵ｺ蟶ｷ・育ｹｧ閨ｲV
            outputSignalData.LoadOutputSignalDatat(IOAllocType, IOAllocMode);

            // Read after LoadOutputSignalDatat so they reflect the current IOAllocType and
            // IOAllocMode; signalInfo is indexed in parallel with rowList and must be at least as
            // long.
            List<IOSignalInfo> signalInfo = outputSignalData.IOSignalInfoList;
            List<EvlavanServoOUTPUTPHYSICALINFO> connectorList = outputSignalData.OutputPhysicalInfoList;
            List<EvlavanServoOUTPUTLIST> rowList = outputSignalData.OutputList;

            C1FlexGrid ioGrid = _GridView.IoGrid;
            _GridView.Clm1.Width = new GridLength(0);   // 邵ｺ貅ｯ・峨・阮吮雷阮咲・邵ｺ貅假ｽ後・・ｩ隴崢・ｮ蜥ｲ・臥ｸｺ・ｪ邵ｺ閧ｷ・ｭ蛟･・･邵ｺ・ｳ陷台ｹ昴・驕呻ｿｦ陷ｷ・ｾ陞｢・ｴ邵ｺ・･邵ｺ蟶ｷﾂ・ｭ
            _GridView.Clm1.MinWidth = 0;                // 邵ｺ貅ｯ・蛾ｫ呻ｽｹ雎ｺ蜷ｶ・臥ｸｺ譏ｴ・秘・・ｽ騾包ｽｨ邵ｺ・ｧ0邵ｺ・ｪ隰・熱・ｦ・｣邵ｺ・ｮ雋・ｻ薙Β郢晢ｽｩ郢・・繝｣郢ｧ・ｯ邵ｺ・ｫ隴鯉ｽｺ陷茨ｽｽ隴趣ｽﾂ邵ｺ・ｫ邵ｺ貅ｯﾂ・ｭ
            GridPanel columnHeaderPanel = ioGrid.ColumnHeaders;
            columnHeaderPanel.Rows.Add(new Row());                      // 1邵ｺ荳宣崕・ｼ繝ｻ閧ｲ諤・ｹｧ貅假ｽ・ｽ隴擾ｽｻ邵ｺ・ｫ隲幢ｽｯ隰・ｼ夲ｽ・ｩ・ｦ邵ｺ・｡邵ｺ・ｯ鬮趣ｽｱ陞滂ｽｼ邵ｺ・ｮ1髣会ｽｱ邵ｺ・ｯ霑ｺ狗ｺ・ｽ邵ｺ蜉ｱ窶ｻ邯會ｽｫ髯昴・-1
            // Rows[2] on the next line exists only because of these two additions; the header
            // writes below use rows 0 and 1, and row 2 is hidden.
            columnHeaderPanel.Rows.Add(new Row());                          // 2邵ｺ荳宣崕・ｼ繝ｻ閧ｲ諤・ｹｧ繧奇ｽｽ委・陷貞哨・･邵ｺ・･邵ｺ荵晢ｽ・ｽｮ邵ｺ・ｳ邵ｺ・ｪ邵ｺ蜷ｶ・顔ｸｺ・ｦ隰・熱・ｦ・｣
            columnHeaderPanel.Rows[2].Visible = false;                  // 2邵ｺ荳宣崕・ｼ貅ｽ・ｮ闔会ｽｨ郢晢ｽｭ郢ｧ・ｻ郢ｧ・ｹ郢ｧ蜴・・騾包ｽｨ陋帙・・ｯ螢ｹ竏ｩ

            Int32 connectorNum = connectorList.Count;									// 郢ｧ・ｳ郢晏生ﾎ夊惱・｢隴趣ｽｬ
            for (Int32 i = 0; i < connectorNum; i++)
            {
                Column newColumn = new Column();
                // Column i binds IOdataItem[i]. With four connectors, columns 0 to 3 bind
                // IOdataItem[0] to [3], and the extra column binds [4].
                newColumn.Binding = new Binding(String.Format("{0}[{1}]", "IOdataItem", i));
                newColumn.Header = " ";
                newColumn.Width = new GridLength(100, GridUnitType.Pixel);
                newColumn.Background = Brushes.White;
                newColumn.Foreground = Brushes.Black;
                newColumn.IsReadOnly = true;
                columnHeaderPanel.Columns.Add(newColumn);
                // Repeating the connector name in rows 0 and 1 lets the column merge them into one
                // tall header cell.
                columnHeaderPanel[0, i] = connectorList[i].name;
                columnHeaderPanel[1, i] = connectorList[i].name;
            }

            for (Int32 i = 0; i < CONNECT_COMM_NUM; i++)
            {
                Column newColumn = new Column();
                newColumn.Binding = new Binding(String.Format("{0}[{1}]", "IOdataItem", (i + connectorNum)));
                newColumn.Header = " ";
                newColumn.Width = new GridLength(100, GridUnitType.Pixel);
                newColumn.Background = Brushes.White;
                newColumn.Foreground = Brushes.Black;
                newColumn.IsReadOnly = true;
                columnHeaderPanel.Columns.Add(newColumn);
                columnHeaderPanel[0, (i + connectorNum)] = FUNCTION[i];
                columnHeaderPanel[1, (i + connectorNum)] = STATUS[i];
            }

            // Total column count including the extra column, e.g. 4 + 1 = 5, used by the styling
            // loop below.
            connectorNum += CONNECT_COMM_NUM;
            SolidColorBrush b = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153));
            CellStyle cs = new CellStyle();
            cs.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            cs.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            cs.Background = b;
            cs.Foreground = Brushes.White;

            ioGrid.AllowMerging = AllowMerging.ColumnHeaders;

            // Merging is enabled on both visible header rows as well as on every column, so equal
            // adjacent header text can merge across columns as well as down them.
            columnHeaderPanel.Rows[0].AllowMerging = true;
            columnHeaderPanel.Rows[1].AllowMerging = true;

            for (Int32 i = 0; i < connectorNum; i++)
            {
                columnHeaderPanel.Columns[i].AllowMerging = true;
                columnHeaderPanel.Columns[i].HeaderCellStyle = cs;
            }

            // DispData has to be set first, because SetConnectCellOvarlapInfo reads the rows back
            // through this.DispData.
            DispData = CreateGridDispData(signalInfo, connectorList, rowList);

            //--------------------------------
            // 椹堤浹・ｾ雋ゑｽｻ・
            //--------------------------------
            SetConnectCellOvarlapInfo(connectorList, rowList);

            //--------------------------------
            // 驕会ｿｦ陞ｻ蜥ｲ蜃ｽ
            //--------------------------------
            ioGrid.ItemsSource = DispData;

            // Row labels follow ItemsSource because the grid creates its rows from the bound
            // items; rowList order matches DispData order.
            GridPanel rowLabelPanel = ioGrid.RowHeaders;
            rowLabelPanel.Columns[0].Width = new GridLength(80, GridUnitType.Pixel);

            for (Int32 i = 0; i < rowList.Count; i++)
            {
                rowLabelPanel[i, 0] = rowList[i].name;
            }

            ioGrid.TopLeftCells.Rows[0].AllowMerging = true;
            ioGrid.TopLeftCells.Columns[0].AllowMerging = true;
        }

        public ObservableCollection<IOGridData> CreateGridDispData(List<IOSignalInfo> signalInfo, List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, List<EvlavanServoOUTPUTLIST> rowList)
        {
            ObservableCollection<IOGridData> dispData = new ObservableCollection<IOGridData>();

            // One row per rowList entry, in order, so DispData[i] pairs with rowList[i] and
            // signalInfo[i].
            for (Int32 i = 0; i < rowList.Count; ++i)
            {
                // IOGridDataRev0繧ｯ繝ｩ繧ｹ繧剃ｽ懈・
				IOGridDataRev0 iOGridData = new IOGridDataRev0(signalData, 0, connectorList.Count, CONNECT_COMM_NUM, servoIdNum);

                // Recomputed per row from ComponentIdList[0] only, so every row with ExtAxis above
                // 0 gets the same aType.
                uint aType = 0;
                //邵ｺ繝ｻ・雁・・ｸ・ｺ・ｦ隰ｨ・ｰ隶灘趣ｽｶ・ｳ邵ｺ髦ｪ繝ｻCN1邵ｺ・ｧ郢敖便・定淵・ｻ邵ｺ・ｪ邵ｺ・ｩ
                if (_componentService.GetComponentAxisInfo(outputSignalData.ComponentIdList[0]).lSeriesID == API_SERIES_MODEL_SGDVMD)
                {
                    aType = 1;
                }
                // ExtAxis counts from 1, so ExtAxis 1 picks IOAllocMode[0] and ExtAxis 3 picks
                // IOAllocMode[2]. ExtAxis 0 or below passes mode 0 and aType 0 whatever the series
                // check gave.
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
        public void SetConnectCellOvarlapInfo(List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, List<EvlavanServoOUTPUTLIST> rowList)
        {
            // For each row i and connector column j, every other row x is compared. overlap turns
            // true once both rows have a non-empty DispValue in column j and then stays true, so
            // later non-matching rows write true again rather than clearing it. Example with rows
            // A, B and C where only A and C are non-empty in column j: for A, x=B writes false and
            // x=C writes true.
            for (Int32 i = 0; i < rowList.Count; ++i)
            {
                IOGridDataRev0 curIOGridData = this.DispData[i] as IOGridDataRev0;

                for (Int32 j = 0; j < connectorList.Count; ++j)
                {
                    bool overlap = false;
                    // With a single row, i equals x every time, so SetCellConnectOverlap is never
                    // called and the cell keeps the flag IOGridDataRev0 started with.
                    for (Int32 x = 0; x < rowList.Count; ++x)
                    {
                        if (i != x)
                        {
                            // The as-cast relies on CreateGridDispData having filled DispData with
                            // IOGridDataRev0 rows only.
                            IOGridDataRev0 conIOGridData = this.DispData[x] as IOGridDataRev0;

                            if (curIOGridData.IOdataItem[j].DispValue != "" &&
                                conIOGridData.IOdataItem[j].DispValue != "")
                            {
                                overlap = true;
                                curIOGridData.SetCellConnectOverlap(j, true);
                            }
                            else
                            {
                                curIOGridData.SetCellConnectOverlap(j, overlap);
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
            // Skips finalization once the object has been disposed explicitly.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls do nothing, so StopMonitor runs at most once.
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            // Only the explicit Dispose path stops monitoring; the finalizer passes false and just
            // sets the flag.
            if (disposing)
            {
                this.StopMonitor();
            }
        }

        ~IOSignalConfirmOutputGridViewModel()
        {
            Dispose(false);
        }
    }
}
