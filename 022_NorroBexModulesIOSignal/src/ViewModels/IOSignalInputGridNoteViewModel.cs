/*
 * View model for a note-style input signal grid that shows one row per monitored item, with a unit
 * and a live value column. The constructor builds an IOInputSignalData from the supplied models,
 * shares it with the base class as signalData, and starts monitoring when the display mode is
 * MONITOR. Start reads monitor info, its count and the IO check list from the timer view model,
 * loads them into the signal data, then builds the grid columns, rows and row headers. RunMonitor
 * is the override the base monitoring path calls. It turns fresh timer data into note values
 * through the same signal data and hands them to UpdateInputNoteValue.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;

using C1.WPF.FlexGrid;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Enums;
using NorroBex.Modules.Monitor.ViewModels;

using NorroBex.Modules.Parameter.Interface;

using NorroBex.Modules.IOSignal.Views;
using System.Collections.ObjectModel;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    /// <summary>
    /// 入力信号異サーボ（ノート）（情報取得）クラス
    /// 同名：IOSignalInputGridNoteViewModel
    /// </summary>
    public class IOSignalInputGridNoteViewModel : 
        IOSignalGridViewModel, IDisposable
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        /// <param name="gridView"></param>
        /// <param name="servoIdList"></param>
        /// <param name="componentIdList"></param>
        public IOSignalInputGridNoteViewModel(IUnityContainer container, IOSignalGridView gridView,
                List<uint> servoIdList, List<uint> componentIdList,
                IObservableParameterModel _oparamModel,
                IParameterEditGridViewModel _pamEditGridViewModel,
                MonStatusGridViewModel _monstGridViewModel,
                MonIOGridViewModel _monioGridViewModel,
                IOSignalInputTimerViewModel inputTimerViewModel,
                uint allocationType,
                List<uint> allocationMode) :
            base(container, gridView, servoIdList, componentIdList, 
                _oparamModel, _pamEditGridViewModel,
                allocationType,
                allocationMode)
        {
            // The trailing 0 is passed through unchanged. The instance is assigned to signalData
            // straight after, so base-class members that use signalData work on the same object as
            // this class.
            inputSignalData = new IOInputSignalData(_container, servoIdList, componentIdList, 
                    _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel,0);
            signalData = inputSignalData;
            _inputTimerViewModel = inputTimerViewModel;
            // Monitoring only starts here in MONITOR mode; otherwise it waits until
            // UpdateStartIOAllocation calls StartMonitorDisp.
            if (DispMode == DispModeType.MONITOR)
            {
                StartMonitorDisp(1);
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// 表示データ初期化
        /// </summary>
        public void Start( )
        {
            ushort inputMonitorInfoNum = 0;

            //モニター情報を取得
            List<List<IOSignaelMoniterData>> inputMonitorInfo = null;
            // The timer view model fills this list through the ref argument. Only its first entry
            // is used later, so it must hold at least one element or the indexing below throws.
            _inputTimerViewModel.GetInputMonitorInfo(ref inputMonitorInfo);

            _inputTimerViewModel.GetInputMonitorInfoNum(ref inputMonitorInfoNum);

            // Ioチェックリスト取得
            EvlavanServoIOCHKLIST[] ioCHKList = null;
            // The count read just above is passed in here, so the two Get calls must stay in this
            // order.
            _inputTimerViewModel.GetInputIOChkList(ref ioCHKList, inputMonitorInfoNum);

            //画面表示用モニタテーブル用変数に入力情報を入れる
            inputSignalData.LoadInputNoteDatat(inputMonitorInfo[0], 
                                ioCHKList, inputMonitorInfoNum);

            //グリッド表示
            List<IOInputNoteInfo> inputnoteData = inputSignalData.inputnoteDataList;


            C1FlexGrid cf = _GridView.IoGrid;

            // Setting both the width and the minimum width to zero hides the Clm1 column in this
            // note view.
            _GridView.Clm1.Width = new GridLength(0);
            _GridView.Clm1.MinWidth = 0;

            GridPanel cr = cf.ColumnHeaders;

            //ユニット列追加
            Column unitComun = new Column();
            // The binding path has the form IOdataItem[n], where n is the NoteDataItem.UNIT value.
            // It must match the slot index that CreateGridDispData passes to InitNoteUnit.
            unitComun.Binding = new Binding(String.Format("{0}[{1}]", "IOdataItem", (int)IOSignalConsts.NoteDataItem.UNIT));

            // A single brush is created and reused for the header background of both added
            // columns.
            Brush headerBrush = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153));
            unitComun.HeaderBackground = headerBrush;
            unitComun.HeaderForeground = Brushes.White;
            unitComun.HeaderHorizontalAlignment = HorizontalAlignment.Center;
            unitComun.Header = Properties.Resources.IO_HEADER_UNIT;  //"ユニット";
            unitComun.Width = new GridLength(60, GridUnitType.Pixel);
            unitComun.Background = Brushes.White;
            unitComun.Foreground = Brushes.Black;
            unitComun.IsReadOnly = true;
            // Each call to Start appends another unit and value column pair, so columns accumulate
            // if Start runs more than once.
            cr.Columns.Add(unitComun);

            //信号値列追加
            Column valueComun = new Column();
            // The index must match the slot that InitNoteValue initialises in CreateGridDispData.
            valueComun.Binding = new Binding(String.Format("{0}[{1}]", "IOdataItem", (int)IOSignalConsts.NoteDataItem.VALUE));
            valueComun.HeaderBackground = headerBrush;
            valueComun.HeaderForeground = Brushes.White;
            valueComun.HeaderHorizontalAlignment = HorizontalAlignment.Center;
            valueComun.Header = Properties.Resources.IO_HEADER_VALUE;  //"値"
            valueComun.Width = new GridLength(100, GridUnitType.Pixel);
            valueComun.Background = Brushes.White;
            valueComun.Foreground = Brushes.Black;
            valueComun.IsReadOnly = true;
            cr.Columns.Add(valueComun);


            // One row is built per note entry, in list order, so row j lines up with
            // inputnoteData[j] in the header loop below.
            DispData = CreateGridDispData(inputnoteData);
            cf.ItemsSource = DispData;

            //行ヘッダ
            GridPanel rowh = cf.RowHeaders;
            rowh.Columns[0].Width = new GridLength(100, GridUnitType.Pixel);
            rowh.Columns[0].HeaderHorizontalAlignment = HorizontalAlignment.Center;

                // Row headers can only be written after ItemsSource has created the rows. The loop
                // assumes DispData has exactly inputnoteData.Count rows.
                for (int j = 0; j < inputnoteData.Count; j++)
                {
                    rowh[j, 0] = inputnoteData[j].MonitorName;
                }

            cf.TopLeftCells.Columns[0].AllowMerging = true;
            // Merging is limited to row headers, so adjacent rows with equal monitor names can
            // share one header cell.
            cf.AllowMerging = AllowMerging.RowHeaders;
        }

        /// <summary>
        /// ノート情報表示内容作成
        /// </summary>
        public ObservableCollection<IOGridData> CreateGridDispData( List<IOInputNoteInfo> inputnoteData )
        {
            ObservableCollection<IOGridData> dispdata = new ObservableCollection<IOGridData>();

            for (int i = 0; i < inputnoteData.Count; i++)
            {
                //行追加
                IOGridDataNote addRowData = new IOGridDataNote("");
                // The row is added first and then initialised. The value slot starts empty and is
                // only filled later when monitoring runs.
                dispdata.Add(addRowData);
                //画面に表示するユニット、値をセット
                addRowData.InitNoteUnit(inputnoteData[i].UnitName, (ushort)IOSignalConsts.NoteDataItem.UNIT);
                // The value gets no initial content here; UpdateInputNoteValue fills it later.
                addRowData.InitNoteValue((ushort)IOSignalConsts.NoteDataItem.VALUE);
            }

            return dispdata;
        }

        /// <summary>
        /// モニタリング実行
        /// </summary>
        protected override void RunMonitor()
        {
            List< EvlavanServoMONITOR_STATUS[] > inputMonitorData = null;
            List<List<IOSignaelMoniterData>> inputMonitorInfo = null;
            // GetDispInputNoteList appends the converted note values to this list.
            List<long> inputNoteValues = new List<long>();

            _inputTimerViewModel.GetInputMonitorData(ref inputMonitorData);
            _inputTimerViewModel.GetInputMonitorInfo(ref inputMonitorInfo);

            // This leaves early when the timer has no data yet. inputMonitorInfo is not checked
            // here and is indexed at [0] below.
            if (inputMonitorData == null)
            { return; }
            // Only the first element of the first array is tested, and only inputMonitorData[0] is
            // passed on.
            if (inputMonitorData[0][0] == null)
            { return; }
            
            //モニター取得データ格納
            inputSignalData.GetDispInputNoteList(inputMonitorInfo[0], inputMonitorData[0], inputNoteValues);

            //各タブで個別に値を更新する
            UpdateInputNoteValue(inputNoteValues);

        }


        /// <summary>
        /// 入力信号一覧(全二者機能)からコールするメソッド
        /// </summary>
        public void UpdateStartIOAllocation()
        {
            this.StartMonitorDisp(1);
        }

        /// <summary>
        /// 入力信号一覧(全二者機能)からコールするメソッド
        /// </summary>
        public void UpdateStopIOAllocation()
        {
            StopMonitorDisp();
        }
        #endregion

        #region Destructor
        public void Dispose()
        {
            // Dispose(true) only sets the disposed flag, because the class releases nothing
            // itself. A second call returns at once.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (_disposed) return;

            _disposed = true;
        }
        ~IOSignalInputGridNoteViewModel()
        {
            // The finalizer takes the same path with false, which again only sets the flag.
            Dispose(false);
        }
        #endregion

        #region DataMenbet

        /// <summary>
        /// データアイテム
        /// </summary>
        private readonly IOInputSignalData inputSignalData; // 入力信号データ

        /// <summary>
        /// タイマーView Model
        /// </summary>
        public IOSignalInputTimerViewModel _inputTimerViewModel;

        /// <summary>
        /// Disposeフラグ
        /// </summary>
        private bool _disposed = false;
        #endregion
    }
}
