/*
 * Drives an editable C1FlexGrid in which each external station owns a block of BIT_NUM columns.
 * Header rows hold the station address, the transfer byte count and the bit labels, and each later
 * row is one transferred byte. Start loads the station parameters into IOInputSignalData, copies
 * them into the local StationInfo, SignalInfo and SerVoAreaInfo lists, builds the grid and paints
 * it through CreateGridDispData and SetSignalAllocPosition. Per-cell state lives in
 * inputSignalData.iSelSignal, a long matrix: its low bits mark which signals sit in a cell, and
 * its upper bits carry allocation and frame flags. After an address change, a byte-count change or
 * a signal toggled from the right-click menu, the handler rescans positions with
 * CheckSignalBitPosition, rebuilds the records with SetIOSignalAutoAllocate, calls InitSelSignal
 * and redraws with SetSignalAllocPosition; the address and byte-count paths first clear cells that
 * fell out of range.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Properties;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    /// <summary>
    /// 移動必要位置設定のグリッド表示に対する操作を実行する機能を提供します。
    /// </summary>
    public class SettingPositionViewModel : IOSignalGridViewModel, System.IDisposable
    {
        /// <summary>
        /// 初回編集時に問いあわせダイアログを表示するフラグ
        /// </summary>
        public bool FIRST_EDIT_FLAG;

        /// <summary>
        /// 入力用信号データ
        /// </summary>
        public IOInputSignalData inputSignalData;

        /// <summary>
        /// サーボのId数
        /// </summary>
        private readonly int servoIdNum;

        /// <summary>
        /// モニタタイマー
        /// </summary>
        public IOSignalInputTimerViewModel _inputTimerViewModel;

        /// <summary>
        /// プロセス間通信サービスインターフェイス
        /// </summary>
        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// メッセージボックスサービスインターフェイス
        /// </summary>
        private readonly IMessageBoxService _msgBoxService;

        /// <summary>
        /// グリッド
        /// </summary>
        public C1FlexGrid GRID;

        /// <summary>
        /// 選択中の信号番号
        /// </summary>
        private int comboIndex;

        /// <summary>
        /// グリッドの列位置
        /// </summary>
        private int iSelByteColumn;

        /// <summary>
        /// グリッドの行位置
        /// </summary>
        private int iSelByteRow;

        /// <summary>
        /// 局番重複確認結果
        /// </summary>
        private bool StationAddressDuplication;

        /// <summary>
        /// 転送バイト数不当チェック結果
        /// </summary>
        private bool TransByteOutRange;

        /// <summary>
        /// 信号割付不当チェック結果
        /// </summary>
        private bool signalOutRangeFg;

        /// <summary>
        /// 信号割付不当チェック結果[信号毎]
        /// </summary>
        private List<bool> signalOutRangeList;

        /// <summary>
        /// 転送バイト数リスト
        /// </summary>
        public List<int> NumTransByte;

        /// <summary>
        /// 転送バイト数リスト　バックアップ
        /// </summary>
        public List<int> BackUpNumTransByte;

        /// <summary>
        /// 転送バイト数リスト　編集フラグ
        /// </summary>
        public List<bool> NumTransByteEdit;

        /// <summary>
        /// 局番リスト
        /// </summary>
        public List<ushort> StationAddrress;

        /// <summary>
        /// 局番リスト　バックアップ
        /// </summary>
        public List<ushort> BackUpStationAddrress;

        /// <summary>
        /// 局番リスト　編集フラグ
        /// </summary>
        public List<bool> StationAddrressEdit;

        /// <summary>
        /// ビット数
        /// </summary>
        public int BIT_NUM;

        /// <summary>
        /// 先頭行数
        /// </summary>
        public int HEADER_ROW_NUM;

        /// <summary>
        /// Guards Dispose(bool) so that its work runs at most once, whether it is reached from
        /// Dispose or from the finalizer.
        /// </summary>
        private bool _disposed; //< リソースの解放状態

        /// <summary>
        /// OtherStation数
        /// </summary>
        public int OTHERSTATION_NUM { get; private set; }

        /// <summary>
        /// サーボ領域数
        /// </summary>
        public int SERVOAREA_NUM { get; private set; }

        /// <summary>
        /// 信号数
        /// </summary>
        public int SIGNAL_NUM { get; private set; }

        /// <summary>
        /// 転送バイト数　基準値
        /// </summary>
        public int NUMTRANSBYTES_BASE { get; private set; }

        /// <summary>
        /// 転送バイト数　数
        /// </summary>
        public int NUMTRANSBYTES_NUM { get; private set; }

        /// <summary>
        /// 転送バイト数　最大値
        /// </summary>
        public int NUMTRANSBYTES_MAX { get; private set; }

        /// <summary>
        /// グリッド列数
        /// </summary>
        public int GRIDCOL_NUM { get; private set; }

        /// <summary>
        /// グリッド行数
        /// </summary>
        public int GRIDROW_NUM { get; private set; }

        /// <summary>
        /// 追加局情報リスト
        /// </summary>
        public List<IOOtherStationStatusInfo> StationInfo { get; private set; }

        /// <summary>
        /// 信号情報リスト
        /// </summary>
        public List<IOOtherStationSignalStatusInfo> SignalInfo { get; private set; }

        /// <summary>
        /// サーボ領域情報リスト
        /// </summary>
        public List<IOOtherStationServoAreaStatusInfo> SerVoAreaInfo { get; private set; }

        /// <summary>
        /// バックアップ追加局情報リスト
        /// </summary>
        public List<IOOtherStationStatusInfo> BackUpStationInfo { get; private set; }

        /// <summary>
        /// バックアップ信号情報リスト
        /// </summary>
        public List<IOOtherStationSignalStatusInfo> BackUpSignalInfo { get; private set; }

        /// <summary>
        /// バックアップサーボ領域情報リスト
        /// </summary>
        public List<IOOtherStationServoAreaStatusInfo> BackUpSerVoAreaInfo { get; private set; }

        /// <summary>
        /// 追加局　局番変更初期値
        /// </summary>
        public int STATIONADDRESS_INIT = 2;

        /// <summary>
        /// 編集開始したセル位置
        /// </summary>
        private int slectrow = -1;

        /// <summary>
        /// 信号編集時にセルのステータスを更新するか否か
        /// </summary>
        public bool SignalStatusUpdateFlag = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">使用するコンテナ</param>
        /// <param name="gridView">使用するDataGridView</param>
        /// <param name="servoIdList">サーボのID一覧。</param>
        /// <param name="componentIdList">モニタ信号IDリスト</param>
        /// <param name="_oparamModel">パラメータモデル</param>
        /// <param name="_pamEditGridViewModel">パラメータ編集グリッドビューモデル</param>
        /// <param name="_monstGridViewModel">モニタステータスグリッドビューモデル</param>
        /// <param name="_monioGridViewModel">モニタI/Oグリッドビューモデル</param>
        /// <param name="inputTimerViewModel">モニタタイマー</param>
        /// <param name="allocationType">フィードバック信号割付種別</param>
        /// <param name="allocationMode">フィードバック信号割付モード</param>
        /// <overrideDoc/>
        public SettingPositionViewModel(IUnityContainer container, IOSignalGridView gridView, List<uint> servoIdList, List<uint> componentIdList, IObservableParameterModel _oparamModel,
        IParameterEditGridViewModel _pamEditGridViewModel, MonStatusGridViewModel _monstGridViewModel, MonIOGridViewModel _monioGridViewModel, IOSignalInputTimerViewModel inputTimerViewModel,
        uint allocationType, List<uint> allocationMode)
        : base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType, allocationMode)
        {
            // The last constructor argument is passed as 0. signalData, the field the base grid
            // view model works on, is pointed at this same IOInputSignalData instance, so both
            // classes read and write one set of signal data.
            inputSignalData = new IOInputSignalData(_container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel, 0);
            signalData = inputSignalData;
            servoIdNum = servoIdList.Count;
            _inputTimerViewModel = inputTimerViewModel;
            _interprocComService = container.Resolve<IInterprocessComService>();
            // The message box service is used only for the multi-name allocation warning in
            // DispSignalAllocationErrorMassage. Every other warning goes straight to the Windows
            // Forms MessageBox.
            _msgBoxService = container.Resolve<IMessageBoxService>();
            // The per-station lists start empty and InitLocalData grows them to OTHERSTATION_NUM
            // entries, so Start must succeed before any handler indexes them.
            NumTransByte = new List<int>();
            BackUpNumTransByte = new List<int>();
            NumTransByteEdit = new List<bool>();
            StationAddrress = new List<ushort>();
            BackUpStationAddrress = new List<ushort>();
            StationAddrressEdit = new List<bool>();
            signalOutRangeList = new List<bool>();
        }

        /// <summary>
        /// ローカルで使用するデータセット
        /// </summary>
        private void InitLocalData()
        {
            //専用サーボ数
            OTHERSTATION_NUM = inputSignalData.OTHERSTATION_NUM;
            //サーボ領域数
            SERVOAREA_NUM = inputSignalData.SERVOAREA_NUM;
            //信号数
            SIGNAL_NUM = inputSignalData.SIGNAL_NUM;
            //ビット数
            BIT_NUM = inputSignalData.BIT_NUM;
            //先頭行数
            HEADER_ROW_NUM = inputSignalData.HEADER_ROW_NUM;
            //転送バイト数　基準値
            NUMTRANSBYTES_BASE = inputSignalData.NUMTRANSBYTES_BASE;
            //転送バイト数　数
            NUMTRANSBYTES_NUM = inputSignalData.NUMTRANSBYTES_NUM;
            //転送バイト数　最大値
            NUMTRANSBYTES_MAX = inputSignalData.NUMTRANSBYTES_MAX;
            //グリッド列数
            GRIDCOL_NUM = inputSignalData.GRIDCOL_NUM;
            //グリッド行数
            GRIDROW_NUM = inputSignalData.GRIDROW_NUM;

            // Each station block starts with a byte count of -1 and an address of 0 until
            // CreateGridDispData fills them. The -1 in BackUpNumTransByte also means the first
            // byte-count choice for a block always differs from the backup in grid_CellEditEnded,
            // so it is always confirmed. The loops append, so the lists hold OTHERSTATION_NUM
            // entries only when they start empty; DispDataRefreshView resets existing entries in
            // place instead.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                NumTransByte.Add(-1);
                BackUpNumTransByte.Add(-1);
                NumTransByteEdit.Add(false);
                StationAddrress.Add(0x00);
                BackUpStationAddrress.Add(0x00);
                StationAddrressEdit.Add(false);
            }
            // One out-of-range flag per signal. SetSignalAllocPosition rewrites these flags on
            // every run, and CheckResultMessageDisp reads them to name the offending signals.
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                signalOutRangeList.Add(false);
            }
        }

        /// <summary>
        /// ローカルで使用するデータセット
        /// </summary>
        public void SetLocalStatusInfo()
        {
            // Each old list is cleared before it is replaced by a new one, so any reference still
            // held to a previous list sees it empty rather than stale.
            if (SignalInfo != null) { SignalInfo.Clear(); }
            SignalInfo = new List<IOOtherStationSignalStatusInfo>();
            if (SerVoAreaInfo != null) { SerVoAreaInfo.Clear(); }
            SerVoAreaInfo = new List<IOOtherStationServoAreaStatusInfo>();
            if (StationInfo != null) { StationInfo.Clear(); }
            StationInfo = new List<IOOtherStationStatusInfo>();

            // New info objects are created before the copy loops, so the elements of the local
            // lists are separate objects from those in inputSignalData; only the listed fields are
            // copied across.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                IOOtherStationStatusInfo info = new IOOtherStationStatusInfo();
                StationInfo.Add(info);
            }
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                IOOtherStationSignalStatusInfo info = new IOOtherStationSignalStatusInfo();
                SignalInfo.Add(info);
            }
            for (int i = 0; i < SERVOAREA_NUM; i++)
            {
                IOOtherStationServoAreaStatusInfo info = new IOOtherStationServoAreaStatusInfo();
                SerVoAreaInfo.Add(info);
            }

            // StationInfo[i] mirrors IOOtherStationStatusList[i] by index.
            // SerVoAreaInfo.OtherStationIndex refers to these entries 1-based, with 0 meaning no
            // station, which is how SetSignalAllocPosition and CreateGridDispData read it.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                StationInfo[i].StationAddress = inputSignalData.IOOtherStationStatusList[i].StationAddress;
                StationInfo[i].NumTransByte = inputSignalData.IOOtherStationStatusList[i].NumTransByte;
                StationInfo[i].OffsetAddress = inputSignalData.IOOtherStationStatusList[i].OffsetAddress;
                StationInfo[i].DataSize = inputSignalData.IOOtherStationStatusList[i].DataSize;
            }
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                SignalInfo[i].ServoAreaIndex = inputSignalData.IOOtherStationSignalStatusList[i].ServoAreaIndex;
                SignalInfo[i].PolarityStatus = inputSignalData.IOOtherStationSignalStatusList[i].PolarityStatus;
            }
            for (int i = 0; i < SERVOAREA_NUM; i++)
            {
                SerVoAreaInfo[i].BitPosition = inputSignalData.IOOtherStationServoAreaStatusList[i].BitPosition;
                SerVoAreaInfo[i].OtherStationIndex = inputSignalData.IOOtherStationServoAreaStatusList[i].OtherStationIndex;
            }
        }

        /// <summary>
        /// ローカルで使用するデータセット
        /// </summary>
        public void BackUpLocalStatusInfo()
        {
            // Snapshots the live StationInfo, SignalInfo and SerVoAreaInfo field by field into
            // separate objects. This lets SetIOSignalAutoAllocate overwrite the live lists and
            // RestoreLocalStatusInfo put the values back; SelectSignal_Click calls it before every
            // signal toggle.
            if (BackUpSignalInfo != null) { BackUpSignalInfo.Clear(); }
            BackUpSignalInfo = new List<IOOtherStationSignalStatusInfo>();
            if (BackUpSerVoAreaInfo != null) { BackUpSerVoAreaInfo.Clear(); }
            BackUpSerVoAreaInfo = new List<IOOtherStationServoAreaStatusInfo>();
            if (BackUpStationInfo != null) { BackUpStationInfo.Clear(); }
            BackUpStationInfo = new List<IOOtherStationStatusInfo>();

            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                IOOtherStationStatusInfo info = new IOOtherStationStatusInfo();
                BackUpStationInfo.Add(info);
            }
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                IOOtherStationSignalStatusInfo info = new IOOtherStationSignalStatusInfo();
                BackUpSignalInfo.Add(info);
            }
            for (int i = 0; i < SERVOAREA_NUM; i++)
            {
                IOOtherStationServoAreaStatusInfo info = new IOOtherStationServoAreaStatusInfo();
                BackUpSerVoAreaInfo.Add(info);
            }

            // The copy loops index the live lists up to OTHERSTATION_NUM, SIGNAL_NUM and
            // SERVOAREA_NUM, so those lists must already hold that many entries, which
            // SetLocalStatusInfo ensures.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                BackUpStationInfo[i].StationAddress = StationInfo[i].StationAddress;
                BackUpStationInfo[i].NumTransByte = StationInfo[i].NumTransByte;
                BackUpStationInfo[i].OffsetAddress = StationInfo[i].OffsetAddress;
                BackUpStationInfo[i].DataSize = StationInfo[i].DataSize;
            }
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                BackUpSignalInfo[i].ServoAreaIndex = SignalInfo[i].ServoAreaIndex;
                BackUpSignalInfo[i].PolarityStatus = SignalInfo[i].PolarityStatus;
            }
            for (int i = 0; i < SERVOAREA_NUM; i++)
            {
                BackUpSerVoAreaInfo[i].BitPosition = SerVoAreaInfo[i].BitPosition;
                BackUpSerVoAreaInfo[i].OtherStationIndex = SerVoAreaInfo[i].OtherStationIndex;
            }
        }

        /// <summary>
        /// ローカルで使用するデータセット
        /// </summary>
        public void RestoreLocalStatusInfo()
        {
            // Rebuilds the live lists from the snapshot taken by BackUpLocalStatusInfo. A backup
            // must exist first, because the copy loops below index the BackUp lists directly.
            if (SignalInfo != null) { SignalInfo.Clear(); }
            SignalInfo = new List<IOOtherStationSignalStatusInfo>();
            if (SerVoAreaInfo != null) { SerVoAreaInfo.Clear(); }
            SerVoAreaInfo = new List<IOOtherStationServoAreaStatusInfo>();
            if (StationInfo != null) { StationInfo.Clear(); }
            StationInfo = new List<IOOtherStationStatusInfo>();

            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                IOOtherStationStatusInfo info = new IOOtherStationStatusInfo();
                StationInfo.Add(info);
            }
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                IOOtherStationSignalStatusInfo info = new IOOtherStationSignalStatusInfo();
                SignalInfo.Add(info);
            }
            for (int i = 0; i < SERVOAREA_NUM; i++)
            {
                IOOtherStationServoAreaStatusInfo info = new IOOtherStationServoAreaStatusInfo();
                SerVoAreaInfo.Add(info);
            }

            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                StationInfo[i].StationAddress = BackUpStationInfo[i].StationAddress;
                StationInfo[i].NumTransByte = BackUpStationInfo[i].NumTransByte;
                StationInfo[i].OffsetAddress = BackUpStationInfo[i].OffsetAddress;
                StationInfo[i].DataSize = BackUpStationInfo[i].DataSize;
            }
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                SignalInfo[i].ServoAreaIndex = BackUpSignalInfo[i].ServoAreaIndex;
                SignalInfo[i].PolarityStatus = BackUpSignalInfo[i].PolarityStatus;
            }
            for (int i = 0; i < SERVOAREA_NUM; i++)
            {
                SerVoAreaInfo[i].BitPosition = BackUpSerVoAreaInfo[i].BitPosition;
                SerVoAreaInfo[i].OtherStationIndex = BackUpSerVoAreaInfo[i].OtherStationIndex;
            }
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        /// <param name="mode">表示モード</param>
        public bool Start(DispModeType mode)
        {
            // DispMode is stored first; grid_MouseRightButtonUp reads it to suppress the menu in
            // FORCED_OUT mode.
            DispMode = mode;

            // If any of the three monitor lists comes back empty after loading, a warning is
            // shown, the grid stays unbuilt and false is returned. Callers must check the result
            // before relying on the grid or the per-station lists.
            inputSignalData.LoadOtherStaionPramDatat();
            if (inputSignalData.otherStationMonitorList.Count == 0 || inputSignalData.otherStationMonitorIOList.Count == 0 || inputSignalData.otherStationMonitorSignalList.Count == 0)
            {
                MessageBox.Show(Resources.MSG_OTHERSTATION_PARAM_ERROR, Resources.TITLE_IOSIGNAL_MSG, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The order matters. InitLocalData fixes the counts and sizes the per-station lists,
            // and SetLocalStatusInfo then uses those counts to copy the station, signal and
            // servo-area records.
            InitLocalData();
            SetLocalStatusInfo();

            // Collapses the view's Clm1 column to zero width and zero minimum width so that it
            // takes no space.
            _GridView.Clm1.Width = new System.Windows.GridLength(0);
            _GridView.Clm1.MinWidth = 0;

            // GRID exposes the same grid instance publicly, while the handlers below fetch it
            // through _GridView each time.
            var grid = _GridView.IoGrid;
            GRID = _GridView.IoGrid;

            GridPanel panel = grid.ColumnHeaders;
            //信号数分をtableに追加
            for (int j = 0; j < OTHERSTATION_NUM; j++)
            {
                // Adds one column per bit for every station, giving OTHERSTATION_NUM × BIT_NUM
                // columns, each 15 pixels wide. The header text is blank because column headers
                // are hidden below and the bit labels are written into row 2 instead.
                for (int k = 0; k < BIT_NUM; k++)
                {
                    Column col = new Column();
                    var col1 = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153));
                    col.HeaderBackground = col1;
                    col.HeaderForeground = Brushes.White;
                    col.HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    col.HeaderFontSize = 8;
                    col.Header = " ";
                    col.Width = new GridLength(15, GridUnitType.Pixel);

                    col.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

                    panel.Columns.Add(col);
                }
            }
            //行ヘッダを表示
            grid.HeadersVisibility = HeadersVisibility.Row;
            //行追加
            for (int j = 0; j < GRIDROW_NUM; j++)
            {
                // GRIDROW_NUM rows in all. The first HEADER_ROW_NUM rows are the header rows set
                // up just below; the rest are byte rows labelled by grid_MakeRow.
                grid.Rows.Add(new C1.WPF.FlexGrid.Row());
            }
            // The primary language id is the low byte of the LCID, where 0x11 is Japanese and 0x04
            // is Chinese. For these two, the width estimate below counts label characters double.
            int languageCode = _resourceService.GetSelectCultureInfo().LCID;
            int language = languageCode & 0xff;
            const int Japanese = 0x11;
            const int Chinese = 0x04;

            bool bLanguageCheck = false;
            if (language == Japanese || language == Chinese)
            {
                bLanguageCheck = true;
            }

            // dColmWidth keeps the longest header label length over all header rows, doubled for
            // Japanese or Chinese.
            double dColmWidth = 0;
            panel = grid.RowHeaders;
            string sMsg = string.Empty;
            for (int i = 0; i < HEADER_ROW_NUM; i++)
            {
                // Row 0 (station address) and row 1 (byte count) are editable, and row 2, the bit
                // labels, is read-only. Only cases 0 to 2 exist, so any further header row would
                // reuse the previous label text.
                switch (i)
                {
                    case 0:
                        sMsg = Resources.IO_HEADER_STATION_ADDRESS;
                        panel.Rows[i].IsReadOnly = false;
                        panel.Rows[i].HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                        break;
                    case 1:
                        sMsg = Resources.IO_HEADER_NUMTRANSBYTE;
                        panel.Rows[i].IsReadOnly = false;
                        panel.Rows[i].HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                        break;
                    case 2:
                        sMsg = Resources.IO_HEADER_BIT;
                        panel.Rows[i].IsReadOnly = true;
                        panel.Rows[i].HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                        break;
                }

                panel[i, 0] = sMsg;
                panel.Rows[i].HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

                double dColWidth = 0;
                if (bLanguageCheck)
                {
                    dColWidth = sMsg.Length * 2;
                }
                else
                {
                    dColWidth = sMsg.Length;
                }

                if (dColWidth > dColmWidth)
                {
                    dColmWidth = dColWidth;
                }

            }
            // Width example: an 11-character English label gives 11 × 7 = 77 pixels, and a
            // 6-character Japanese label counts as 12 and gives 12 × 8 = 96 pixels. The widest
            // label sets the row-header column width.
            if (bLanguageCheck)
            {
                panel.Columns[0].Width = new GridLength(dColmWidth * 8, GridUnitType.Pixel);
            }
            else
            {
                panel.Columns[0].Width = new GridLength(dColmWidth * 7, GridUnitType.Pixel);
            }

            // Labels the byte rows, which must already exist from the row-adding loop above.
            grid_MakeRow();

            // Writes the bit labels 7 down to 0 into row 2 of every station block, so bit 7 is the
            // leftmost column of a block. The eight fixed offsets need BIT_NUM to be 8 for the
            // labels to line up with the blocks.
            for (int i = 0; i < GRIDCOL_NUM; i += BIT_NUM)
            {
                grid[2, i + 0] = "7";
                grid[2, i + 1] = "6";
                grid[2, i + 2] = "5";
                grid[2, i + 3] = "4";
                grid[2, i + 4] = "3";
                grid[2, i + 5] = "2";
                grid[2, i + 6] = "1";
                grid[2, i + 7] = "0";
            }
            grid.Rows[2].Selected = false;

            //行固定
            grid.Rows.Frozen = HEADER_ROW_NUM;

            //セル結合
            grid.AllowMerging = AllowMerging.All;
            // Rows 0 and 1 hold a value only in the first column of each station block (column
            // station × 8), and every edit handler acts only on columns divisible by BIT_NUM.
            grid.MergeManager = new MyMergeManager();
            grid.CursorBackground = Brushes.Transparent;
            grid.CursorForeground = Brushes.Black;

            //セルの更新
            grid.PrepareCellForEdit += new EventHandler<CellEditEventArgs>(grid_PrepareCellForEdit);
            //セル値編集終了
            grid.CellEditEnded += new EventHandler<CellEditEventArgs>(grid_CellEditEnded);
            // The right-click handler builds the signal menu for a byte cell, while the three edit
            // events drive address and byte-count changes.
            grid.MouseRightButtonUp += new MouseButtonEventHandler(grid_MouseRightButtonUp);
            // BeginningEdit runs before PrepareCellForEdit and can cancel the edit outright.
            // CellEditEnded then validates and applies the result.
            grid.BeginningEdit += new EventHandler<CellEditEventArgs>(grid_BeginningEdit);
            //表示データ設定
            CreateGridDispData();

            // The cell factory receives this view model. It is installed after CreateGridDispData
            // has filled iSelSignal and the station lists.
            grid.CellFactory = new CustomCellFactory(this);

            return true;
        }

        /// <summary>
        /// グリッドに行を作成する
        /// </summary>
        private void grid_MakeRow()
        {
            var grid = _GridView.IoGrid;
            var panel = grid.RowHeaders;
            string sMsg = "";
            // Byte rows are labelled with their byte index, i − HEADER_ROW_NUM. Row 3 gets the
            // text "0 byte" instead of "0"; it is the first byte row when HEADER_ROW_NUM is 3.
            // Every byte-row header is read-only and 16 pixels high.
            for (int i = HEADER_ROW_NUM; i < GRIDROW_NUM; i++)
            {
                if (i == 3)
                {
                    sMsg = "0 byte";
                    panel.Rows[i].IsReadOnly = true;
                }
                else
                {
                    sMsg = (i - HEADER_ROW_NUM).ToString();
                    panel.Rows[i].IsReadOnly = true;
                }

                panel[i, 0] = sMsg;
                panel.Rows[i].HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                panel.Rows[i].HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                panel.Rows[i].Height = 16;
            }
        }

        /// <summary>
        /// グリッドに表示するDataを作成する
        /// </summary>
        private void CreateGridDispData()
        {
            var grid = _GridView.IoGrid;
            int iStationAddress;
            int iNumTransByte;
            bool bDuplication;
            bool bCompAreaFg;
            // dupexclusion lists the stations kept, one per distinct address, in order of first
            // appearance. compNumTransByte runs parallel to it and holds the index of the station
            // whose byte count is shown for that address.
            List<int> dupexclusion = new List<int>();
            List<int> compNumTransByte = new List<int>();

            // Only stations whose address differs from STATIONADDRESS_INIT and that are referenced
            // by at least one servo area take part; the rest are ignored. OtherStationIndex is
            // 1-based, hence the comparison with i + 1.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                bDuplication = true;
                bCompAreaFg = false;
                iStationAddress = StationInfo[i].StationAddress;
                if (iStationAddress != STATIONADDRESS_INIT)
                {
                    for (int k = 0; k < SERVOAREA_NUM; k++)
                    {
                        if (SerVoAreaInfo[k].OtherStationIndex == i + 1)
                        {
                            bCompAreaFg = true;
                            break;
                        }
                    }
                    if (bCompAreaFg == true)
                    {
                        if (dupexclusion.Count() > 0)
                        {
                            for (int j = 0; j < dupexclusion.Count(); j++)
                            {
                                // When an earlier kept station has the same address, this station
                                // is folded into it. Differing byte counts raise
                                // StationAddressDuplication for CheckResultMessageDisp. The shown
                                // count switches to this station when its own count lies outside
                                // 1..3, or when both counts are in 1..3 and this one is larger.
                                if (iStationAddress == StationInfo[dupexclusion[j]].StationAddress)
                                {
                                    bDuplication = false;
                                    if (StationInfo[i].NumTransByte != StationInfo[dupexclusion[j]].NumTransByte)
                                    {
                                        StationAddressDuplication = true;
                                    }
                                    if (StationInfo[i].NumTransByte < 1 || StationInfo[i].NumTransByte > 3)
                                    {
                                        compNumTransByte[j] = i;
                                    }
                                    else if (StationInfo[dupexclusion[j]].NumTransByte >= 1 && StationInfo[dupexclusion[j]].NumTransByte <= 3 &&
                                                StationInfo[dupexclusion[j]].NumTransByte < StationInfo[i].NumTransByte)
                                    {
                                        compNumTransByte[j] = i;
                                    }
                                }
                            }
                        }
                        // Example: stations 0, 1, 2 have addresses 5, 5, 7 and counts 2, 3, 1, all
                        // referenced. Station 0 is kept. Station 1 matches it, sets the
                        // duplication flag and, since 3 > 2, becomes its count source. Station 2
                        // is kept. Result: dupexclusion is [0, 2] and compNumTransByte is [1, 2].
                        if (bDuplication == true)
                        {
                            dupexclusion.Add(i);
                            compNumTransByte.Add(i);
                        }
                    }
                }
            }
            // Column i shows the i-th kept address with its chosen count, or 3 when that count is
            // outside 1..3. Columns past the kept stations show STATIONADDRESS_INIT with a count
            // of 3. In the example the columns show 5/3, 7/1 and INIT/3, each count then
            // multiplied by NUMTRANSBYTES_BASE.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                if (i < dupexclusion.Count())
                {
                    iStationAddress = StationInfo[dupexclusion[i]].StationAddress;
                    iNumTransByte = StationInfo[compNumTransByte[i]].NumTransByte;
                    if ((StationInfo[compNumTransByte[i]].NumTransByte < 1) || (StationInfo[compNumTransByte[i]].NumTransByte > 3))
                    {
                        iNumTransByte = 3;
                    }
                }
                else
                {
                    iStationAddress = STATIONADDRESS_INIT;
                    iNumTransByte = 3;
                }

                StationAddrress[i] = (ushort)iStationAddress;
                // The address text is four upper-case hex digits, so 26 becomes 001A.
                // grid_PrepareCellForEdit and grid_CellEditEnded parse it back in base 16.
                string str = StationAddrress[i].ToString("X" + 4).ToUpper();

                grid[0, i * 8] = str;
                // NumTransByte holds bytes, not units: a count of 3 is stored as 3 ×
                // NUMTRANSBYTES_BASE. SetIOSignalAutoAllocate divides by the base when it writes
                // StationInfo back.
                NumTransByte[i] = iNumTransByte * NUMTRANSBYTES_BASE;
                str = NumTransByte[i].ToString() + " " + Resources.IO_COMBO_FACTOR_BYTE;
                grid[1, i * 8] = str;
            }
            // InitSelSignal is given 0 here, whereas the edit paths pass 0xc0000000.
            // SetSignalAllocPosition then marks each drawn signal with 0x80000000, which
            // SetOutRangeCell treats as already assigned and CheckSignalAllocation counts through
            // its 0xc0000000 mask.
            inputSignalData.InitSelSignal(0);
            SetSignalAllocPosition(0x80000000);
        }

        /// <summary>
        /// OKselect時に警告メッセージ。
        /// 未設定箇所がある場合は未設定箇所の警告を
        /// </summary>
        public void CheckResultMessageDisp()
        {
            string msg = string.Empty;
            string format = string.Empty;
            List<string> lstmsg = new List<string>();

            // Up to three separate warnings can appear in turn: duplicate station addresses found
            // by CreateGridDispData, a station byte count outside 1..3, and signals placed outside
            // their station's transfer range.
            if (StationAddressDuplication == true)
            {
                MessageBox.Show(Resources.MSG_STATIONADDRESS_DUPLICATION, Resources.TITLE_IOSIGNAL_MSG, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                if ((StationInfo[i].NumTransByte < 1) || (StationInfo[i].NumTransByte > 3))
                {
                    TransByteOutRange = true;
                }
            }
            if (TransByteOutRange == true)
            {
                MessageBox.Show(Resources.MSG_TRANSBYTE_ADJUSTMENT, Resources.TITLE_IOSIGNAL_MSG, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // signalOutRangeFg and signalOutRangeList come from the latest SetSignalAllocPosition
            // run.
            if (signalOutRangeFg == true)
            {
                for (int i = 0; i < SIGNAL_NUM; i++)
                {
                    if (signalOutRangeList[i] == true)
                    {
                        lstmsg.Add(inputSignalData.otherStationMonitorSignalList[i].signal_name);
                    }
                }

                // The resource text needs a "{0}" placeholder. For each extra name i, "・{i}" and a
                // line break are inserted five characters after the start of "{i−1}", which is two
                // characters past a single-digit placeholder; if "{i−1}" is missing, nothing is
                // inserted. With three names, "{1}" is added after "{0}" and then "{2}" after
                // "{1}", so all three names are listed.
                format = Resources.MSG_OTHARSTATION_ALLOCATION_ERR;
                for (int i = 1; i < lstmsg.Count; i++)
                {
                    int iPos = i - 1;
                    string strIndex = string.Format("{{{0}}}", iPos.ToString());
                    int start = -1;

                    start = format.IndexOf(strIndex);
                    if (start != -1)
                    {
                        string addStr = string.Format("・{{{0}}}\r\n", i.ToString());
                        format = format.Insert(start + 5, addStr);
                    }
                }
                // The names are copied into an array so that they reach string.Format as its
                // params argument list.
                string[] lst = new string[lstmsg.Count];
                for (int i = 0; i < lstmsg.Count; i++)
                {
                    lst[i] = lstmsg[i];
                }
                DispSignalAllocationErrorMassage(format, lst);
            }
        }

        /// <summary>
        /// 不当割付箇所の警告を出す
        /// </summary>
        /// <param name="format">メッセージ文字列</param>
        /// <param name="strList">信号名リスト</param>
        private void DispSignalAllocationErrorMassage(string format, params string[] strList)
        {
            // string.Format throws FormatException if the format names a placeholder index beyond
            // the supplied names.
            string message = string.Format(format, strList);
            _msgBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// グリッドに信号割付セルを作成する
        /// </summary>
        /// <param name="edit_value">割付データ</param>
        private void SetSignalAllocPosition(long edit_value)
        {
            int idx;
            int iPos;
            int iStationAddress;
            int iTransByte;
            int iOffsetAddress;
            int iDataSize;
            int iBitPosition;
            int iArea = 0;
            int iGridArea = 0;
            bool bBitOutRenge = false;
            // The out-of-range flags are recomputed from scratch on every call.
            signalOutRangeFg = false;

            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                signalOutRangeList[i] = false;
                bBitOutRenge = false;

                // Each signal leads to its servo area, and the area's 1-based OtherStationIndex
                // leads to a StationInfo entry. An index of 0 means the signal is not placed, and
                // nothing is drawn for it.
                idx = SignalInfo[i].ServoAreaIndex;
                iPos = SerVoAreaInfo[idx].OtherStationIndex;
                if (iPos != 0)
                {
                    iBitPosition = SerVoAreaInfo[idx].BitPosition;

                    iStationAddress = StationInfo[iPos - 1].StationAddress;
                    iTransByte = StationInfo[iPos - 1].NumTransByte;
                    iOffsetAddress = StationInfo[iPos - 1].OffsetAddress;
                    iDataSize = StationInfo[iPos - 1].DataSize;

                    // Only a positive address is drawn. Its grid block is the column whose
                    // StationAddrress matches, starting at column index × BIT_NUM.
                    if (iStationAddress > 0)
                    {
                        for (iGridArea = 0; iGridArea < OTHERSTATION_NUM; iGridArea++)
                        {
                            if (iStationAddress == StationAddrress[iGridArea])
                            {
                                iArea = iGridArea * BIT_NUM;
                                break;
                            }
                        }
                        // Worked example with HEADER_ROW_NUM 3 and BIT_NUM 8: OffsetAddress 1 and
                        // BitPosition 10 give row 1 + 10 / 8 + 3 = 5, which is byte 2. The column
                        // is iArea + 7 − 10 % 8 = iArea + 5, the column labelled "2", because the
                        // labels run 7 down to 0 from the left.
                        int areaRowPos = iOffsetAddress + (iBitPosition / BIT_NUM) + HEADER_ROW_NUM;
                        int areaColPos = iArea + 7 - (iBitPosition % BIT_NUM);

                        // A row at or past the station's byte count flags the signal as out of
                        // range. A row past NUMTRANSBYTES_MAX is also left undrawn.
                        if (areaRowPos >= (NumTransByte[iGridArea] + HEADER_ROW_NUM))
                        {
                            signalOutRangeList[i] = true;
                            signalOutRangeFg = true;

                            if (areaRowPos >= NUMTRANSBYTES_MAX + HEADER_ROW_NUM)
                            {
                                bBitOutRenge = true;
                            }
                        }

                        // An in-range signal gets the caller's flag plus its own bit, 1 << i, so
                        // several signals can share one cell. CheckSignalBitPosition and the
                        // context menu read these low bits back.
                        if (signalOutRangeList[i] == false && bBitOutRenge == false)
                        {
                            //bit信号
                            inputSignalData.iSelSignal[areaRowPos, areaColPos] |= (int)edit_value | (1 << i);
                        }

                        // The station's data window starts at OffsetAddress and spans DataSize
                        // rows across the whole block. A window that runs past the byte count also
                        // flags the signal, and the window is clipped at NUMTRANSBYTES_MAX so that
                        // it stays inside the matrix.
                        int startrow = iOffsetAddress + HEADER_ROW_NUM;
                        int startcol = iArea;

                        int endrow = startrow + iDataSize;
                        int endcol = startcol + BIT_NUM;
                        if (startrow < NUMTRANSBYTES_MAX + HEADER_ROW_NUM)
                        {
                            if (endrow > (NumTransByte[iGridArea] + HEADER_ROW_NUM))
                            {
                                signalOutRangeList[i] = true;
                                signalOutRangeFg = true;
                            }

                            if (endrow > NUMTRANSBYTES_MAX + HEADER_ROW_NUM)
                            {
                                endrow = NUMTRANSBYTES_MAX + HEADER_ROW_NUM;
                            }

                            // Every cell in the window gets 0x20000000. Edge cells also get the
                            // left (0x08), top (0x04), right (0x02) or bottom (0x01) bit in bits
                            // 24 to 27, so a one-row window carries both the top and bottom bits.
                            for (int j = startcol; j < endcol; j++)
                            {
                                for (int k = startrow; k < endrow; k++)
                                {
                                    if (j == startcol)
                                    {
                                        inputSignalData.iSelSignal[k, j] |= 0x28000000;//左枠
                                    }
                                    if (k == startrow)
                                    {
                                        inputSignalData.iSelSignal[k, j] |= 0x24000000;//上枠
                                    }
                                    if (j == endcol - 1)
                                    {
                                        inputSignalData.iSelSignal[k, j] |= 0x22000000;//右枠
                                    }
                                    if (k == endrow - 1)
                                    {
                                        inputSignalData.iSelSignal[k, j] |= 0x21000000;//下枠
                                    }
                                    inputSignalData.iSelSignal[k, j] |= 0x20000000;//単一セル
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初回編集ダイアログを出力
        /// </summary>
        private bool CheckFirstEdit()
        {
            // Asks at most once per acceptance. OK sets FIRST_EDIT_FLAG and returns true; Cancel
            // returns false and leaves the flag clear, so the next edit asks again. When the flag
            // is already set, it returns false without asking, which is why callers test the flag
            // first and call this only when it is false.
            bool bRet = false;
            if (FIRST_EDIT_FLAG == false)
            {
                if (MessageBox.Show(Resources.MSG_OTHERATATION_FIRSTEDIT, Resources.TITLE_IOSIGNAL_MSG, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
                {
                    bRet = true;
                    FIRST_EDIT_FLAG = true;
                }
            }
            return bRet;
        }


        /// <summary>
        /// セル編集開始時に呼び出されるメソッドです。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void grid_BeginningEdit(object sender, CellEditEventArgs e)
        {
            var grid = _GridView.IoGrid;

            // Editing is refused until the first-edit dialog has been accepted.
            if (FIRST_EDIT_FLAG == false && CheckFirstEdit() == false)
            {
                e.Cancel = true;
                return;
            }

            // The byte-count cell of a block whose address is still STATIONADDRESS_INIT cannot be
            // edited; the address has to be set first.
            if (e.Row == 1 && e.Column % BIT_NUM == 0 && StationAddrress[e.Column / BIT_NUM] == STATIONADDRESS_INIT)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// セルを編集可能にする際に呼ばれます。
        /// </summary>
        /// <param name="sender">イベントの送り主。</param>
        /// <param name="e">イベントの引数。</param>
        private void grid_PrepareCellForEdit(object sender, CellEditEventArgs e)
        {
            C1FlexGrid grid = _GridView.IoGrid;

            FrameworkElement editor = e.Editor;

            // For the address cell, the current text is parsed as hex into BackUpStationAddrress
            // before editing starts. grid_CellEditEnded uses this backup to tell whether the value
            // changed and to restore it after invalid input. An empty cell backs up as 0.
            if (e.Row == 0 && e.Column % BIT_NUM == 0)
            {
                if (grid[e.Row, e.Column] != null)
                {
                    BackUpStationAddrress[e.Column / BIT_NUM] = Convert.ToUInt16((grid[e.Row, e.Column]).ToString(), 16);
                }
                else
                {
                    BackUpStationAddrress[e.Column / BIT_NUM] = 0x00;
                }

                // The editor must be a Border wrapping a TextBox; any other shape simply skips the
                // focus setup.
                Border border = editor as Border;
                if (border == null)
                {
                    return;
                }

                TextBox txt = border.Child as TextBox;
                if (txt == null)
                {
                    return;
                }

                // The text box becomes its own focus scope and takes keyboard focus once it has
                // loaded. The scope is dropped again when it unloads.
                FocusManager.SetIsFocusScope(txt, true);
                txt.Loaded += (s, f) =>
                {
                    txt.Focusable = true;
                    Keyboard.Focus(txt);
                };

                txt.Unloaded += (s, f) =>
                {
                    FocusManager.SetIsFocusScope(txt, false);
                };
            }
            else if (e.Row == 1 && e.Column % BIT_NUM == 0)
            {
                Border border = editor as Border;
                if (border == null)
                {
                    return;
                }
                C1FlexComboBox cmb = border.Child as C1FlexComboBox;
                if (cmb == null)
                {
                    return;
                }
                // For the byte-count cell, the combo is a read-only drop-down with the input
                // method disabled, so a value can only be picked from the list.
                cmb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cmb.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                cmb.IsDropDownEnabled = true;
                cmb.Padding = new Thickness(1, 0, 0, 0);
                cmb.IsReadOnly = true;
                cmb.SetValue(System.Windows.Input.InputMethod.IsInputMethodEnabledProperty, false);
                cmb.Focusable = true;
                FocusManager.SetIsFocusScope(cmb, true);

                int slectindex = -1;
                List<string> sellist = new List<string>();
                List<int> selectindex = new List<int>();
                object str = grid[e.Row, e.Column];
                // The items are multiples of NUMTRANSBYTES_BASE: with a base of 8 and
                // NUMTRANSBYTES_NUM 3, they would read 8, 16, 24, each followed by the byte unit
                // text. The block's current NumTransByte preselects its item; a value matching no
                // item leaves SelectedIndex at −1.
                for (int i = 0; i < NUMTRANSBYTES_NUM; i++)
                {
                    string sMsg = string.Empty;
                    sMsg = ((i + 1) * NUMTRANSBYTES_BASE).ToString();
                    sellist.Add(sMsg + " " + Resources.IO_COMBO_FACTOR_BYTE);
                    if (NumTransByte[e.Column / BIT_NUM] == ((i + 1) * NUMTRANSBYTES_BASE))
                    {
                        slectindex = i;
                    }
                    // selectindex maps each list position to a choice index, and here the two are
                    // equal.
                    selectindex.Add(i);
                }
                cmb.DropDownItems = sellist;
                cmb.SelectedIndex = slectindex;
                // The list opens as soon as the editor loads, so one click both starts the edit
                // and shows the choices.
                cmb.Loaded += new System.Windows.RoutedEventHandler((s, f) =>
                {
                    if (cmb.IsDroppedDown == false)
                    {
                        cmb.IsDroppedDown = true;
                    }
                });

                // Closing the list with an item chosen stores its index in comboIndex and ends the
                // edit, which raises CellEditEnded. grid_CellEditEnded turns comboIndex back into
                // bytes with (comboIndex + 1) × NUMTRANSBYTES_BASE.
                cmb.IsDroppedDownChanged += (s, f) =>
                {
                    if (cmb.IsDroppedDown == false && cmb.SelectedIndex != -1)
                    {
                        slectrow = e.Row;
                        comboIndex = selectindex[cmb.SelectedIndex];
                        grid.FinishEditing();
                    }
                };

                // Focus returns to the grid once the combo goes away.
                cmb.Unloaded += new System.Windows.RoutedEventHandler((s, f) =>
                {
                    grid.Focus();
                });
            }
        }

        /// <summary>
        /// セル値編集終了時に呼び出されるメソッドです。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        public void grid_CellEditEnded(object sender, CellEditEventArgs e)
        {
            int iErrVal = 0;
            ushort iCheckData = 0;
            var grid = _GridView.IoGrid;
            string sVal;

            //編集セル編集前
            if (FIRST_EDIT_FLAG == false)
            {
                // Nothing is applied until the first-edit confirmation has been given.
                return;
            }

            if (e.Row == 0 && e.Column % BIT_NUM == 0)
            {
                // Convert.ToString turns a null cell into an empty string. CheckStationAddress
                // rejects that with error 1, so a cleared cell is restored from the backup without
                // any message.
                sVal = Convert.ToString(grid[e.Row, e.Column]);
                if ((sVal != null) || (sVal != ""))
                {
                    //バリデーションEvent
                    if (CheckStationAddress(sVal, e.Column / BIT_NUM, out iErrVal) == true)
                    {
                        // A valid address equal to the backup changes nothing; only a changed
                        // address goes on to be applied.
                        iCheckData = Convert.ToUInt16((grid[e.Row, e.Column]).ToString(), 16);
                        if (iCheckData != BackUpStationAddrress[e.Column / BIT_NUM])
                        {
                            System.Windows.Forms.DialogResult dlgRes = System.Windows.Forms.DialogResult.Cancel;
                            // Setting an address back to STATIONADDRESS_INIT needs confirmation,
                            // because it clears every byte row of that block below. Any other
                            // valid new address is applied directly.
                            if (iCheckData == STATIONADDRESS_INIT)
                            {
                                dlgRes = System.Windows.Forms.MessageBox.Show(Resources.MSG_COMFIRM_STATIONADDRESS_EDIT,
                                                        Resources.TITLE_IOSIGNAL_MSG, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                dlgRes = System.Windows.Forms.DialogResult.OK;
                            }
                            if (dlgRes == System.Windows.Forms.DialogResult.OK)
                            {
                                // The edit flag feeds CheckSignalAllocation2 and
                                // CheckAddressAndNumTransEdit. The backup is updated so that the
                                // next edit compares against the new value.
                                StationAddrressEdit[e.Column / BIT_NUM] = true;
                                StationAddrress[e.Column / BIT_NUM] = Convert.ToUInt16((grid[e.Row, e.Column]).ToString(), 16);
                                BackUpStationAddrress[e.Column / BIT_NUM] = StationAddrress[e.Column / BIT_NUM];
                                // For STATIONADDRESS_INIT the out-of-range start is 0, so every
                                // marked cell of the block is cleared. Otherwise only rows past
                                // the block's byte count are cleared.
                                if (iCheckData == STATIONADDRESS_INIT)
                                {
                                    SetOutRangeCell(inputSignalData.iSelSignal, e.Column / BIT_NUM, 0);
                                }
                                else
                                {
                                    SetOutRangeCell(inputSignalData.iSelSignal, e.Column / BIT_NUM, NumTransByte[e.Column / BIT_NUM]);
                                }
                                // This is the rebuild sequence. It rescans where each signal bit
                                // sits, rebuilds the station and servo-area records from those
                                // positions, calls InitSelSignal with 0xc0000000, and draws the
                                // allocation again using 0x40000000 as the mark.
                                CheckSignalBitPosition(inputSignalData.iSelSignal, ref inputSignalData.iSignalPos, ref inputSignalData.iSignalBit);
                                SetIOSignalAutoAllocate(ref inputSignalData.iSelSignal, inputSignalData.iSignalPos, inputSignalData.iSignalBit);
                                inputSignalData.InitSelSignal(unchecked(0xc0000000));
                                SetSignalAllocPosition(0x40000000);
                                // Repaints the whole grid, header rows included, because both the
                                // displayed address and the cell marks may have changed.
                                _GridView.IoGrid.Invalidate(new CellRange(0, 0, _GridView.IoGrid.Rows.Count - 1, _GridView.IoGrid.Columns.Count - 1));
                                _GridView.IoGrid.Invalidate(new CellRange(HEADER_ROW_NUM, 0, _GridView.IoGrid.Rows.Count - 1, _GridView.IoGrid.Columns.Count - 1));
                            }
                            // The cell is rewritten from StationAddrress in both outcomes. A
                            // cancelled confirmation therefore shows the old address again, and an
                            // accepted one is normalised to four upper-case digits, so "1a" shows
                            // as "001A".
                            grid[e.Row, e.Column] = StationAddrress[e.Column / BIT_NUM].ToString("X" + 4).ToUpper();
                        }
                    }
                    else
                    {
                        // Error 3 (out of range or unparsable) and error 4 (duplicate of another
                        // block) each show a message. Error 1 (empty or not hex) only restores the
                        // previous text.
                        if (iErrVal == 3)
                        {
                            MessageBox.Show(Resources.MSG_OUTRANGE_STATIONADDRESS,
                                    Resources.TITLE_IOSIGNAL_MSG, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (iErrVal == 4)
                        {
                            MessageBox.Show(Resources.MSG_DUPLICATE_STATIONADDRESS,
                                    Resources.TITLE_IOSIGNAL_MSG, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        grid[e.Row, e.Column] = BackUpStationAddrress[e.Column / BIT_NUM].ToString("X" + 4).ToUpper();
                    }
                    //フォーカスをグリッドに移す
                    grid.Focus();
                }
            }
            else if (e.Row == 1 && e.Column % BIT_NUM == 0 && !e.Cancel)
            {
                // The combo index becomes bytes: index 0 is one NUMTRANSBYTES_BASE, index 1 is
                // two, and so on.
                iCheckData = (ushort)((comboIndex + 1) * NUMTRANSBYTES_BASE);
                if (iCheckData != BackUpNumTransByte[e.Column / BIT_NUM])
                {
                    // Any change asks for confirmation, because rows past the new count lose their
                    // marks through SetOutRangeCell. The first change in a block always counts as
                    // a change, since BackUpNumTransByte starts at −1 and is updated only on OK.
                    if (MessageBox.Show(Resources.MSG_COMFIRM_NUMTRANSBYTES_EDIT,
                                Resources.TITLE_IOSIGNAL_MSG, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
                    {
                        NumTransByteEdit[e.Column / BIT_NUM] = true;
                        NumTransByte[e.Column / BIT_NUM] = iCheckData;
                        BackUpNumTransByte[e.Column / BIT_NUM] = iCheckData;

                        SetOutRangeCell(inputSignalData.iSelSignal, e.Column / BIT_NUM, NumTransByte[e.Column / BIT_NUM]);
                        CheckSignalBitPosition(inputSignalData.iSelSignal, ref inputSignalData.iSignalPos, ref inputSignalData.iSignalBit);
                        SetIOSignalAutoAllocate(ref inputSignalData.iSelSignal, inputSignalData.iSignalPos, inputSignalData.iSignalBit);
                        inputSignalData.InitSelSignal(unchecked(0xc0000000));
                        SetSignalAllocPosition(0x40000000);
                        // The repaint starts at row 1, since the address row is not changed by
                        // this path.
                        _GridView.IoGrid.Invalidate(new CellRange(1, 0, _GridView.IoGrid.Rows.Count - 1, _GridView.IoGrid.Columns.Count - 1));
                        _GridView.IoGrid.Invalidate(new CellRange(HEADER_ROW_NUM, 0, _GridView.IoGrid.Rows.Count - 1, _GridView.IoGrid.Columns.Count - 1));
                    }
                    else
                    {
                        // Cancel puts the old byte-count text back into the cell.
                        string str = NumTransByte[e.Column / BIT_NUM].ToString() + " " + Resources.IO_COMBO_FACTOR_BYTE;
                        grid[1, e.Column] = str;
                    }
                }
            }
        }

        /// <summary>
        /// グリッド上でマウスの右ボタンが押された時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送り主。</param>
        /// <param name="e">イベントの引数。</param>
        public void grid_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Right-clicking also requires the first-edit confirmation.
            if (FIRST_EDIT_FLAG == false && CheckFirstEdit() == false)
            {
                return;
            }

            C1FlexGrid grid = _GridView.IoGrid;

            // Each check below clears the context menu and returns. No menu appears in FORCED_OUT
            // mode, on row headers, in a zero-byte block or below its byte count, in a block still
            // at STATIONADDRESS_INIT, or on a header row.
            HitTestInfo info = grid.HitTest(e);
            if (DispMode == DispModeType.FORCED_OUT)
            {
                grid.ContextMenu = null;
                return;
            }
            if (info.CellType == CellType.RowHeader)
            {
                grid.ContextMenu = null;
                return;
            }
            // Example with HEADER_ROW_NUM 3 and a 16-byte block: rows 3 to 18 allow the menu,
            // while row 19 is byte 16 and is refused.
            if ((NumTransByte[info.Column / BIT_NUM] == 0) || (info.Row - HEADER_ROW_NUM) >= NumTransByte[info.Column / BIT_NUM])
            {
                grid.ContextMenu = null;
                return;
            }

            if (StationAddrress[info.Column / BIT_NUM] == STATIONADDRESS_INIT)
            {
                grid.ContextMenu = null;
                return;
            }
            if (info.Row < 0 || info.Column < 0 || info.Row < HEADER_ROW_NUM)
            {
                grid.ContextMenu = null;
                return;
            }

            // The cell's current bits decide which menu items start checked: item i is checked
            // when bit 1 << i is set.
            long iDataVale = inputSignalData.iSelSignal[info.Row, info.Column];

            grid.Select(info.Row, info.Column, true);

            grid.ContextMenu = null;

            ContextMenu menu = new ContextMenu();
            List<MenuItem> list = new List<MenuItem>();

            // Menu items follow the order of otherStationMonitorSignalList, so item position i
            // stands for signal i. SelectSignal_Click relies on this to find the signal bit.
            for (int i = 0; i < inputSignalData.otherStationMonitorSignalList.Count; i++)
            {
                MenuItem item = new MenuItem();
                item.Header = inputSignalData.otherStationMonitorSignalList[i].signal_name;
                item.Click += new RoutedEventHandler(SelectSignal_Click);
                item.IsCheckable = true;
                if ((iDataVale & (1 << i)) != 0)
                {
                    item.IsChecked = true;
                }
                menu.Items.Add(item);
            }

            grid.ContextMenu = menu;
            // The clicked cell is remembered for SelectSignal_Click, which runs later from the
            // menu and does no hit-test of its own.
            iSelByteColumn = info.Column;
            iSelByteRow = info.Row;
        }

        /// <summary>
        /// マウスの右ボタンからメニュー呼出しして選択した際の処理です
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event argument</param>
        private void SelectSignal_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string sMsg = (string)item.Header;
            // editData is read before any change so that the clicked cell keeps its other signals.
            long editData = inputSignalData.iSelSignal[iSelByteRow, iSelByteColumn];
            long selsignal = 0;

            // The matrix, the positions and the local records are snapshotted first. If
            // auto-allocation fails, they are put back, which undoes the toggle.
            long[,] backiSelSignal = new long[GRIDROW_NUM, GRIDCOL_NUM];
            int[,] backiSignalPos = new int[SIGNAL_NUM, 2];
            int[] backiSignalBit = new int[SIGNAL_NUM];
            BackUpSelData(ref backiSelSignal, ref backiSignalPos, ref backiSignalBit);
            BackUpLocalStatusInfo();

            // SignalStatusUpdateFlag stays false until the grid has been rebuilt at the end of
            // this method.
            SignalStatusUpdateFlag = false;

            // When IsCheckable is set, MenuItem flips IsChecked before raising Click, so IsChecked
            // here is the new state; true means the signal was just added to this cell.
            if (item.IsChecked)
            {
                //ON
                for (int i = 0; i < SIGNAL_NUM; i++)
                {
                    // The signal index is the position of the clicked item within the menu.
                    if ((MenuItem)_GridView.IoGrid.ContextMenu.Items[i] == item)
                    {
                        selsignal = 1 << i;
                    }
                }
                editData |= selsignal;
                // A signal lives in one cell only. It is removed from every byte row: each cell
                // that held it has bit 31 cleared and bit 30 set, and every cell is pushed to
                // SetSignalData. The clicked cell is visited too, but editData was read earlier
                // and already carries the new bit.
                for (int i = HEADER_ROW_NUM; i < GRIDROW_NUM; i++)
                {
                    for (int j = 0; j < GRIDCOL_NUM; j++)
                    {
                        if ((inputSignalData.iSelSignal[i, j] & selsignal) > 0)
                        {
                            inputSignalData.iSelSignal[i, j] &= ~selsignal;
                            inputSignalData.iSelSignal[i, j] &= 0x7fffffff;
                            inputSignalData.iSelSignal[i, j] |= 0x40000000;
                        }
                        inputSignalData.SetSignalData(i, j, inputSignalData.iSelSignal[i, j]);
                    }
                }
            }
            else
            {
                //OFF
                for (int i = 0; i < SIGNAL_NUM; i++)
                {
                    // Turning a signal off clears its bit and bit 31 in editData; the other
                    // signals' bits stay.
                    if ((MenuItem)_GridView.IoGrid.ContextMenu.Items[i] == item)
                    {
                        editData &= 0xffffffff ^ (uint)(1 << i);
                        editData &= 0x7fffffff;
                    }
                }
            }
            // The clicked cell always gets bit 30, the same mark that is set on cells a signal was
            // moved out of.
            inputSignalData.iSelSignal[iSelByteRow, iSelByteColumn] = editData;
            inputSignalData.iSelSignal[iSelByteRow, iSelByteColumn] |= 0x40000000;
            inputSignalData.SetSignalData(iSelByteRow, iSelByteColumn, inputSignalData.iSelSignal[iSelByteRow, iSelByteColumn]);
            var grid = _GridView.IoGrid;
            // Positions are rescanned from the edited matrix before auto-allocation uses them.
            CheckSignalBitPosition(inputSignalData.iSelSignal, ref inputSignalData.iSignalPos, ref inputSignalData.iSignalBit);

            // On failure, when the signals need more station entries than OTHERSTATION_NUM, the
            // local records and all three arrays are restored from the snapshots. The arrays are
            // replaced by the backup copies rather than copied into.
            if (SetIOSignalAutoAllocate(ref inputSignalData.iSelSignal, inputSignalData.iSignalPos, inputSignalData.iSignalBit) == false)
            {
                RestoreLocalStatusInfo();
                inputSignalData.iSelSignal = backiSelSignal;
                inputSignalData.iSignalPos = backiSignalPos;
                inputSignalData.iSignalBit = backiSignalBit;
            }
            // Whether or not the toggle stuck, the marks are rebuilt and the clicked cell is
            // selected again.
            inputSignalData.InitSelSignal(unchecked(0xc0000000));
            SetSignalAllocPosition(0x40000000);
            _GridView.IoGrid.Invalidate(new CellRange(0, 0, _GridView.IoGrid.Rows.Count - 1, _GridView.IoGrid.Columns.Count - 1));
            SignalStatusUpdateFlag = true;
            grid.Select(iSelByteRow, iSelByteColumn, true);
        }

        /// <summary>
        /// グリッド上でマウスのダブルクリック操作が行われた時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送り主。</param>
        /// <param name="e">イベントの引数。</param>
        public void grid_DoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// 編集バックアップ
        /// </summary>
        public void BackUpSelData(ref long[,] iSel, ref int[,] iPos, ref int[] iBit)
        {
            // Copies into arrays the caller has already sized: GRIDROW_NUM × GRIDCOL_NUM,
            // SIGNAL_NUM × 2 and SIGNAL_NUM. Smaller arrays throw IndexOutOfRangeException.
            for (int i = 0; i < GRIDROW_NUM; i++)
            {
                for (int j = 0; j < GRIDCOL_NUM; j++)
                {
                    iSel[i, j] = inputSignalData.iSelSignal[i, j];
                }
            }

            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    iPos[i, j] = inputSignalData.iSignalPos[i, j];
                }
            }

            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                iBit[i] = inputSignalData.iSignalBit[i];
            }
        }

        /// <summary>
        /// 信号位置情報作成
        /// </summary>
        private void CheckSignalBitPosition(long[,] iSelSignal, ref int[,] iPos, ref int[] iBit)
        {
            // Positions are zeroed first. A row of 0 then means the signal was found in no cell,
            // which SetIOSignalAutoAllocate treats as unplaced.
            for (int k = 0; k < SIGNAL_NUM; k++)
            {
                iPos[k, 0] = 0;
                iPos[k, 1] = 0;
                iBit[k] = 0;
            }
            // Scans the whole matrix row by row, header rows included. If a signal bit appears in
            // several cells, the last one scanned wins.
            for (int i = 0; i < GRIDROW_NUM; i++)
            {
                for (int j = 0; j < GRIDCOL_NUM; j++)
                {
                    long sel = iSelSignal[i, j];
                    if (sel != 0)
                    {
                        for (int k = 0; k < SIGNAL_NUM; k++)
                        {
                            if ((sel & (1 << k)) == (1 << k))
                            {
                                iPos[k, 0] = i;
                                iPos[k, 1] = j;
                                // The bit number comes from the column. With BIT_NUM 8, column 13
                                // is offset 5 in block 1 and gives bit 8 − 1 − 5 = 2, matching the
                                // labels 7 down to 0.
                                iBit[k] = BIT_NUM - 1 - (j % BIT_NUM);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 信号が割り付け済みか確認する
        /// </summary>
        public bool CheckSignalAllocation()
        {
            int i;
            bool bRet = false;

            // Returns true as soon as any cell, header rows included, carries bit 31 or bit 30,
            // the two allocation marks set by SetSignalAllocPosition and the edit paths.
            for (i = 0; i < GRIDROW_NUM; i++)
            {
                for (int j = 0; j < GRIDCOL_NUM; j++)
                {
                    if ((inputSignalData.iSelSignal[i, j] & 0xc0000000) != 0)
                    {
                        bRet = true;
                        return bRet;
                    }
                }
            };

            return bRet;
        }

        /// <summary>
        /// 信号が割り付け済みか確認する（局番設定編集後）
        /// </summary>
        public bool CheckSignalAllocation2()
        {
            int i;
            bool bRet = false;

            for (int j = 0; j < OTHERSTATION_NUM; j++)
            {
                // Only the first block whose address or byte count was edited is examined. The
                // method returns true if any of that block's cells carries bit 31 or 30 and false
                // otherwise, without looking at later edited blocks. With no edited block, it
                // returns false.
                if ((StationAddrressEdit[j] == true) || (NumTransByteEdit[j] == true))
                {
                    int Area = j * BIT_NUM;
                    int AreaEnd = Area + BIT_NUM;

                    for (i = 0; i < GRIDROW_NUM; i++)
                    {
                        for (int k = Area; k < AreaEnd; k++)
                        {
                            if ((inputSignalData.iSelSignal[i, k] & 0xc0000000) != 0)
                            {
                                bRet = true;
                                return bRet;
                            }
                        }
                    }
                    bRet = false;
                    return bRet;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 局番転送バイトが編集済みか確認する
        /// </summary>
        public bool CheckAddressAndNumTransEdit()
        {
            bool bRet = false;

            // Returns true when any block's address or byte count has been changed through the
            // grid since the flags were last reset by DispDataRefreshView.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                if ((StationAddrressEdit[i] == true) || (NumTransByteEdit[i] == true))
                {
                    bRet = true;
                    return bRet;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 転送範囲を超えたセルをクリアする
        /// </summary>
        private void SetOutRangeCell(long[,] iSelSignal, int gridAreaCol, int outRengeStart)
        {
            int i;
            // The block for station column gridAreaCol spans columns gridAreaCol × BIT_NUM up to
            // the start of the next block.
            int grisNumCol = gridAreaCol * BIT_NUM;
            int gridNumColEnd = grisNumCol + BIT_NUM;
            for (i = 0; i < GRIDROW_NUM; i++)
            {
                for (int j = grisNumCol; j < gridNumColEnd; j++)
                {
                    if (iSelSignal[i, j] != 0)
                    {
                        // Rows from outRengeStart + HEADER_ROW_NUM downwards that carry bit 31 or
                        // 30 lose everything, signal and frame bits alike, and keep only the
                        // 0x40000000 mark. Header rows are untouched as long as outRengeStart is
                        // not negative. Example: HEADER_ROW_NUM 3 and outRengeStart 8 clear rows
                        // 11 onward.
                        if (i >= (outRengeStart + HEADER_ROW_NUM))
                        {
                            if ((iSelSignal[i, j] & 0x80000000) == 0x80000000)
                            {
                                //割付済み
                                iSelSignal[i, j] = unchecked(0x40000000);
                            }
                            else if ((iSelSignal[i, j] & 0x40000000) == 0x40000000)
                            {
                                //範囲内セル割付中
                                iSelSignal[i, j] = unchecked(0x40000000);
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// 局番に対して、信号を自動割付する
        /// </summary>
        private bool SetIOSignalAutoAllocate(ref long[,] iSel, int[,] iPos, int[] iBit)
        {
            // Rebuilds SignalInfo, SerVoAreaInfo and StationInfo from where the signal bits sit in
            // the matrix; iSel itself is not changed. iPositionArea holds each signal's block (−1
            // if unplaced), bSetPositionArea marks placed signals, and bAssignedArea marks those
            // already given a servo area.
            int[] iPositionArea = new int[SIGNAL_NUM];
            bool[] bSetPositionArea = new bool[SIGNAL_NUM];
            bool[] bAssignedArea = new bool[SIGNAL_NUM];


            List<int> iAreaIndex = new List<int>();
            List<List<int>> iIndexList = new List<List<int>>();
            List<List<int>> ilst = new List<List<int>>();
            int iNumberOfArea = 0;
            // iNumberOfArea counts the servo areas handed out, starting from 0. iIndexOfOherStaion
            // is the next 1-based StationInfo entry to fill.
            int iIndexOfOherStaion = 1;
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                List<int> ioposlist = new List<int>();
                ilst.Add(ioposlist);
                iPositionArea[i] = -1;
            }

            // A signal counts as placed only if it sits in a row inside its block's byte count. A
            // row of 0 from CheckSignalBitPosition means the signal was not found.
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                if (iPos[i, 0] == 0)
                {
                    continue;
                }
                if (iPos[i, 0] >= (NumTransByte[iPos[i, 1] / BIT_NUM] + HEADER_ROW_NUM))
                {
                    continue;
                }
                iPositionArea[i] = iPos[i, 1] / BIT_NUM;
                bSetPositionArea[i] = true;
            }
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                if (bSetPositionArea[i] == true)
                {
                    break;
                }
            }

            // Groups the placed signals by block, in signal order.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                List<int> InputSigLst = new List<int>();
                for (int j = 0; j < SIGNAL_NUM; j++)
                {
                    if (iPositionArea[j] == i)
                    {
                        InputSigLst.Add(j);
                    }
                }
                iIndexList.Add(InputSigLst);
            }

            // Sorts each group by row, top first, using pairwise swaps.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                if (iIndexList[i].Count() > 1)
                {
                    for (int j = 0; j < iIndexList[i].Count; j++)
                    {
                        for (int k = j + 1; k < iIndexList[i].Count; k++)
                        {
                            int idxTrgt = iIndexList[i][j];
                            int idxComp = iIndexList[i][k];
                            if (iPos[idxTrgt, 0] > iPos[idxComp, 0])
                            {
                                int tmp = iIndexList[i][j];
                                iIndexList[i][j] = iIndexList[i][k];
                                iIndexList[i][k] = tmp;
                            }
                        }
                    }
                }
            }

            // For each signal, ilst collects the other signals of the same block whose row is 0 to
            // HEADER_ROW_NUM rows below it. Example with HEADER_ROW_NUM 3 and rows 4, 6, 9: the
            // signal at 4 lists the one at 6, the one at 6 lists the one at 9, and the signals at
            // 4 and 9 are not linked.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                if (iIndexList[i].Count() > 1)
                {
                    for (int j = 0; j < iIndexList[i].Count; j++)
                    {
                        int trgtIdx = iIndexList[i][j];

                        for (int k = 0; k < iIndexList[i].Count; k++)
                        {
                            if (j != k)
                            {
                                int compIdx = iIndexList[i][k];

                                if ((iPos[compIdx, 0] - iPos[trgtIdx, 0] >= 0) && (iPos[compIdx, 0] - iPos[trgtIdx, 0] <= HEADER_ROW_NUM))
                                {
                                    ilst[trgtIdx].Add(compIdx);
                                }
                            }
                        }
                    }
                }
            }

            // Walks each block's group from the top. Each signal not yet assigned opens a new
            // StationInfo entry and servo area, and the signals in its ilst join that station with
            // servo areas of their own. One block can therefore produce several station entries
            // with the same address.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                if (iIndexList[i].Count() > 0)
                {
                    for (int j = 0; j < iIndexList[i].Count(); j++)
                    {
                        int Index = iIndexList[i][j];
                        if (bAssignedArea[Index] == false)
                        {
                            SignalInfo[Index].ServoAreaIndex = iNumberOfArea;
                            iAreaIndex.Add(iNumberOfArea);
                            // When StationInfo runs out of entries, a warning is shown and false
                            // is returned, leaving the lists partly rewritten. SelectSignal_Click
                            // restores them from its backups in that case.
                            if (iIndexOfOherStaion < OTHERSTATION_NUM + 1)
                            {
                                StationInfo[iIndexOfOherStaion - 1].StationAddress = StationAddrress[i];
                                // The byte count is stored back as units of NUMTRANSBYTES_BASE,
                                // the inverse of the multiplication in CreateGridDispData.
                                StationInfo[iIndexOfOherStaion - 1].NumTransByte = NumTransByte[i] / NUMTRANSBYTES_BASE;
                                // The station's four-byte window starts at the leading signal's
                                // byte, but is pulled back to NumTransByte − 4 when that byte lies
                                // past NumTransByte − 5. Example with a 16-byte block: a signal at
                                // byte 13 gives offset 12, and one at byte 5 gives offset 5.
                                if ((iPos[Index, 0] - HEADER_ROW_NUM) > (NumTransByte[i] - 5))
                                {
                                    StationInfo[iIndexOfOherStaion - 1].OffsetAddress = NumTransByte[i] - 4;
                                }
                                else
                                {
                                    StationInfo[iIndexOfOherStaion - 1].OffsetAddress = iPos[Index, 0] - HEADER_ROW_NUM;
                                }

                                StationInfo[iIndexOfOherStaion - 1].DataSize = 4;

                                SerVoAreaInfo[iNumberOfArea].OtherStationIndex = iIndexOfOherStaion;
                                // BitPosition counts bits from the start of the window. Byte 13,
                                // bit 2, with offset 12 gives (13 − 12) × 8 + 2 = 10, which
                                // SetSignalAllocPosition turns back into a row and column.
                                SerVoAreaInfo[iNumberOfArea].BitPosition = ((iPos[Index, 0] - HEADER_ROW_NUM - StationInfo[iIndexOfOherStaion - 1].OffsetAddress) * BIT_NUM) + iBit[Index];

                                iNumberOfArea++;
                                bAssignedArea[Index] = true;

                                for (int k = 0; k < iIndexList[i].Count(); k++)
                                {
                                    if (Index != iIndexList[i][k])
                                    {
                                        int kIndex = iIndexList[i][k];
                                        if (ilst[Index].Contains(iIndexList[i][k]))
                                        {
                                            // Followers reuse the leader's offset, so their bit
                                            // positions are measured from the same window start.
                                            SignalInfo[kIndex].ServoAreaIndex = iNumberOfArea;
                                            iAreaIndex.Add(iNumberOfArea);
                                            SerVoAreaInfo[iNumberOfArea].OtherStationIndex = iIndexOfOherStaion;
                                            SerVoAreaInfo[iNumberOfArea].BitPosition = ((iPos[kIndex, 0] - HEADER_ROW_NUM - StationInfo[iIndexOfOherStaion - 1].OffsetAddress) * BIT_NUM) + iBit[kIndex];

                                            iNumberOfArea++;
                                            bAssignedArea[kIndex] = true;
                                        }
                                    }
                                }
                                iIndexOfOherStaion++;
                            }
                            else
                            {
                                MessageBox.Show(Resources.MSG_OTHERSTATION_NOT_ALLOCATE, Resources.TITLE_IOSIGNAL_MSG, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }
                    }
                }
            }

            // Each unplaced signal takes the lowest servo area index not handed out yet. That area
            // is tied to no station (OtherStationIndex 0), so SetSignalAllocPosition draws nothing
            // for it.
            for (int i = 0; i < SIGNAL_NUM; i++)
            {
                if (bSetPositionArea[i] == false)
                {
                    for (int j = 0; j < SERVOAREA_NUM; j++)
                    {
                        if (iAreaIndex.Contains(j) == false)
                        {
                            SignalInfo[i].ServoAreaIndex = j;
                            SerVoAreaInfo[j].OtherStationIndex = 0;
                            iAreaIndex.Add(j);
                            break;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 局番範囲チェックおよび重複チェック。
        /// </summary>
        /// <param name="sCheckVal">対象選択肢データ</param>
        /// <returns>正常値が設定されている場合は true、それ以外は false。</returns>
        private bool CheckStationAddress(string sCheckVal, int colArea, out int iErr)
        {
            bool bRet = false;
            char[] Sig = "+-".ToCharArray();
            char[] Num = "0123456789ABCDEFabcdef".ToCharArray();
            int idx = 0;
            int i = 0;
            iErr = 0;

            char[] c = sCheckVal.ToCharArray();

            // iErr records how far the check got before false was returned. It is 1 for empty or
            // non-hex text, 3 for a value that does not fit in 16 bits or lies outside
            // inputSignalData's STATIONADDRESS_MIN to STATIONADDRESS_MAX, and 4 for a duplicate.
            iErr = 1;
            if (c.Length == 0)
            {
                return bRet;
            }

            // 数値チェック
            for (i = 0; i < c.Length; i++)
            {
                //符号をチェック
                if (i == 0 && Sig.Contains(c[i]))
                {
                    return bRet;
                }
                // 数値チェック
                if (Num.Contains(c[i]) == false)
                {
                    // Only hex digits in either case are accepted, so "1a" passes while "-1",
                    // "0x1A" and " 1A" all fail with error 1.
                    return bRet;
                }
            }

            iErr = 3;
            //局番範囲チェック
            ushort sVal = 0;
            // Parses as hex, so "1a" gives 26. Five or more significant digits, such as "10000",
            // overflow ushort and fail with error 3.
            if (ushort.TryParse(sCheckVal, System.Globalization.NumberStyles.HexNumber, null, out sVal) == false)
            {
                return bRet;
            }
            if (sVal < inputSignalData.STATIONADDRESS_MIN || sVal > inputSignalData.STATIONADDRESS_MAX)
            {
                return bRet;
            }
            iErr = 4;
            //局番重複チェック
            for (i = 0; i < OTHERSTATION_NUM; i++)
            {
                // The column being edited is skipped. STATIONADDRESS_INIT may appear in any number
                // of blocks, but every other address may appear in one block only.
                if (i == colArea)
                {
                    ;
                }
                else if (sVal != STATIONADDRESS_INIT && sVal == StationAddrress[i])
                {
                    return bRet;
                }
            }

            //チェック正常終了
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// グリッド再描画
        /// </summary>
        public void DispDataRefreshView()
        {
            // Resets the per-station lists in place to the values InitLocalData gives them, then
            // reloads the records from inputSignalData and repaints. The grid layout and counts
            // set up by Start are kept, so Start must have succeeded first.
            for (int i = 0; i < OTHERSTATION_NUM; i++)
            {
                NumTransByte[i] = -1;
                BackUpNumTransByte[i] = -1;
                NumTransByteEdit[i] = false;
                StationAddrress[i] = 0x00;
                BackUpStationAddrress[i] = 0x00;
                StationAddrressEdit[i] = false;
            }

            SetLocalStatusInfo();

            CreateGridDispData();

            _GridView.IoGrid.Invalidate(new CellRange(0, 0, _GridView.IoGrid.Rows.Count - 1, _GridView.IoGrid.Columns.Count - 1));
        }

        /// <summary>
        /// モニタタイマーモードへ入る
        /// </summary>
        public void ChangeMonitorMode()
        {
            // MONITOR mode makes the grid editable again.
            DispMode = DispModeType.MONITOR;
            _GridView.IoGrid.IsReadOnly = false;
        }

        /// <summary>
        /// モニタタイマーモードから出る
        /// </summary>
        public void ChangeForcedOutMode()
        {
            // FORCED_OUT mode makes the grid read-only, and grid_MouseRightButtonUp shows no menu
            // in this mode.
            DispMode = DispModeType.FORCED_OUT;
            _GridView.IoGrid.IsReadOnly = true;
        }

        /// <summary>
        /// .NET Framework によって定義されている「管理対象外リソースの解放およびリセットに関連付けられているアプリケーション定義のタスクを実行する」ためのメソッドです。
        /// </summary>
        public void Dispose()
        {
            // Only this explicit path removes the four grid handlers; the finalizer passes false,
            // which only marks the object disposed.
            this.Dispose(true);
        }

        /// <summary>
        /// 指定子を付けた Dispose メソッド
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                // マネージリソースの解放
                _GridView.IoGrid.PrepareCellForEdit -= new EventHandler<CellEditEventArgs>(grid_PrepareCellForEdit);
                // Removal uses new delegate instances, which still match the ones added in Start
                // because delegates compare equal by target and method.
                _GridView.IoGrid.BeginningEdit -= new EventHandler<CellEditEventArgs>(grid_BeginningEdit);
                _GridView.IoGrid.CellEditEnded -= new EventHandler<CellEditEventArgs>(grid_CellEditEnded);
                _GridView.IoGrid.MouseRightButtonUp -= new MouseButtonEventHandler(grid_MouseRightButtonUp);
            }
        }

        /// <summary>
        /// The finalizer runs Dispose(false). After an earlier Dispose() call, that returns at once
        /// because _disposed is already set.
        /// </summary>
        ~SettingPositionViewModel()
        {
            Dispose(false);
        }
    }
}
