/*
 * Builds and drives a read-only C1FlexGrid that lists product information grouped by servo, where
 * each servo's header row opens or closes the detail rows below it. The constructor sets up seven
 * fixed bound columns and a custom cell factory. ObservableParameterM must then supply the model
 * before SetServoData binds its ProductInfoData collection, styles the rows, applies each header's
 * open or closed state and reports a read error if a detail row lacks a field. The grid's own
 * selection never moves: SelectionChanging is always cancelled and used instead to toggle groups
 * or to highlight every row of the clicked servo. Loaded picks the owner window and hooks the
 * hosting HwndSource, Unloaded unhooks it, and Deleted, Close and Dispose hide rows, drop servos
 * from the model and release the grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.ProductInfo.DataItem;
using NorroBex.Modules.ProductInfo.GridCellFactorys;
using NorroBex.Modules.ProductInfo.Interface;
using NorroBex.Modules.ProductInfo.Views;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace NorroBex.Modules.ProductInfo.ViewModels
{
    /// <summary>
    /// Owns FlexGridItem and shares the product info model with its GridBaseCell factory, so rows
    /// and cells read the same data.
    /// </summary>
    public class ProductInfoGridViewModel : BindableBase, IProductInfoGridViewModel, IDisposable
    {
        #region  定数
        /// <summary>
        /// フレーム名称開ラベル
        /// </summary>
        private const string _MARK_OPEN = "－ ";

        /// <summary>
        /// フレーム名称閉ラベル
        /// </summary>
        private const string _MARK_CLOSE = "＋ ";

        /// <summary>
        /// 行表示・非表示設定用値（表示）
        /// </summary>
        private const Int32 _ROWVISIBLE_OPEN = 0;

        /// <summary>
        /// 行表示・非表示設定用値（非表示）
        /// </summary>
        private const Int32 _ROWVISIBLE_CLOSE = 2;

        /// <summary>
        /// 日付の列インデックス
        /// </summary>
        private const Int32 _COLUMN_DATE = 4;


        #endregion

        #region プライベート変数

        //イベント通知
        private readonly IEventAggregator _eventAggregator;
        //リソース管理
        private readonly IResourceService _resourceService;
        //Unityコンテナ
        private readonly IUnityContainer _container;
        //メッセージボックス呼出し用
        private readonly IMessageBoxService _msgboxService;
        //パラメータデータ管理
        private IObservableProductInfoModel _observableProductInfoModel;
        //フレックスグリッドセルファクトリーアイテム
        private GridBaseCell _gridCell;

        //メインウィンドウのハンドル取得のためのソース
        private HwndSource _hwndSource;

        //固定列結合カラム インデックス
        private int[] _fixColMerge = { 0, 6 };
        //固定列非表示カラム インデックス
        private int[] _fixColInitNoVisible = { };
        //固定列カラム BINDING名称
        private string[] _fixColBindNm;
        //固定列ヘッダタイトル名称
        private string[] _fixHeaderNm;
        //固定列列幅
        private double[] _fixColWidth = { 30, 180, 400, 150, 90, 90, 360 };

        /// <summary>
        /// Raw handle of the HwndSource found in SetHwndSource, reset to zero in Dispose.
        /// </summary>
        IntPtr ThisSourceHandle;//WPFウィンドウハンドル

        //メインウィンドウ
        private Window _OwnerWindow;

        //リソース用定数        
        readonly string _resxName = "NorroBex.Modules.ProductInfo.Properties.Resources";

        #endregion

        #region プロパティ
        private C1FlexGrid _flexGridItem;
        /// <summary>
        /// フレックスグリッドアイテム
        /// </summary>
        public C1FlexGrid FlexGridItem
        {
            get { return this._flexGridItem; }
            // SetProperty raises a change notification, so a view bound to FlexGridItem picks up
            // the grid created in the constructor.
            set { SetProperty(ref this._flexGridItem, value); }
        }

        private ObservableCollection<ItemProductInfoDisp> _dispData;

        /// <summary>
        /// フレックスグリッドコレクションアイテム
        /// </summary>
        public ObservableCollection<ItemProductInfoDisp> DispData
        {
            get { return this._dispData; }
            // Filled in SetServoData from the model's ProductInfoData and used as the grid's
            // ItemsSource.
            set { SetProperty(ref this._dispData, value); }
        }

        private bool _viewCloseFlg;
        /// <summary>
        /// ビュークローズフラグ
        /// </summary>
        public bool ViewCloseFlg
        {
            get { return this._viewCloseFlg; }
            // Has no change notification; CloseView sets it to true just before invoking
            // ViewCloseHandler.
            set { this._viewCloseFlg = value; }
        }

        /// <summary>
        /// ビュークローズイベントハンドラ
        /// </summary>
        public EventHandler ViewCloseHandler { get; set; }

        DelegateCommand loadedCommand;
        /// <summary>
        /// ロードイベントコマンド
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                if (this.loadedCommand == null)
                {
                    // Created lazily on first access; CanLoaded always returns true, so the
                    // command is always executable.
                    this.loadedCommand = new DelegateCommand(this.Loaded, this.CanLoaded);
                }
                return this.loadedCommand;
            }
        }

        DelegateCommand unloadedCommand;
        /// <summary>
        /// アンロードイベントコマンド
        /// </summary>
        public ICommand UnloadedCommand
        {
            get
            {
                if (this.unloadedCommand == null)
                {
                    this.unloadedCommand = new DelegateCommand(this.Unloaded, this.CanUnloaded);
                }
                return this.unloadedCommand;
            }
        }

        /// <summary>
        /// Set through the interface; Loaded uses it to find the DockingManager and any floating
        /// window hosting this view.
        /// </summary>
        private ProductInfoView _productView;
        /// <summary>
        /// ビュー
        /// </summary>
        ProductInfoView IProductInfoGridViewModel.ProductView { get => _productView; set => _productView = value; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Resolves the message box service from the container and fills the column binding names
        /// and header texts. The first two header texts are the same resource string and the other
        /// five are a single space, so one title can span columns 0 and 1 once merged.
        /// </summary>
        public ProductInfoGridViewModel(
            IEventAggregator eventAggregator,
            IComponentService componentService,
            IFunctionService funcCallService,
            IResourceService resourceService,
            IUnityContainer container
            )
        {


            #region パラメータ設定

            //イベント発行
            _eventAggregator = eventAggregator;

            //リソース管理
            _resourceService = resourceService;

            //ユニティコンテナ
            _container = container;

            //メッセージ呼出し用
            _msgboxService = _container.Resolve<IMessageBoxService>();

            //ビュークローズフラグ
            ViewCloseFlg = false;

            //固定列カラム  BINDING名称
            _fixColBindNm = new string[] { "NumberSpace", "DispBaseName", "ProductName", "SerialNo", "Date", "SoftVersion", "Remarks" };

            //固定列ヘッダタイトル設定
            _fixHeaderNm = new string[] { _resourceService.GetResourceString(_resxName, "BASE_TEXT_HEADER")
                , _resourceService.GetResourceString(_resxName, "BASE_TEXT_HEADER")
                , " "
                , " "
                , " "
                , " "
                , " " };

            #endregion

            // SetGridInit reads _fixColBindNm, _fixHeaderNm and _fixColWidth by the same index, so
            // it must run after they are filled, and all three arrays must keep seven entries.
            SetGridInit();

        }
        #endregion

        #region コマンド挙動設定
        /// <summary>
        /// アンロードコマンド可否
        /// </summary>
        /// <returns></returns>
        private bool CanUnloaded()
        {
            return true;
        }

        /// <summary>
        /// アンロードコマンド
        /// </summary>
        private void Unloaded()
        {
            // Clearing _hwndSource lets the next Loaded hook the current source again, because
            // SetHwndSource does nothing while _hwndSource is set.
            if (_hwndSource != null)
            {
                _hwndSource.RemoveHook(WndProc);
                _hwndSource = null;
            }
        }

        /// <summary>
        /// ロードコマンド可否
        /// </summary>
        /// <returns></returns>
        private bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// ロードコマンド
        /// </summary>
        private void Loaded()
        {
            //フレックスグリッド未設定の場合は処理なし
            if (FlexGridItem == null)
            {
                return;
            }

            #region オーナー取得

            // このビューモデルの View を呼び出したウィンドウをオーナーウィンドウとして扱う。
            // そのため、まずは自ビューをホストしている AvalonDock を取得してみる。
            // AvalonDock 由来のビューならば、 ドッキング or フロート状態という可能性ある。
            // この DockingManager はドッキング状態であれば、一番初めに呼んだウィンドウを指す。
            // そのため、本ビューが Floating 中かどうか判定する必要がある。
            // ドッキング状態の際はデフォルトのメインウィンドウをオーナーウィンドウとする。


            //メインウィンドウをオーナーに指定
            _OwnerWindow = System.Windows.Application.Current.MainWindow;

            // AvalonDockによって表示されているかを判定
            if (_productView != null)
            {
                // このビューを内包しているドッキングマネージャを取得する
                if (_productView.Parent is DockingManager dm)
                {
                    // Searches each floating window for a LayoutAnchorable whose Content is this
                    // view. If several match, the last one wins; if none matches, the owner stays
                    // the main window.
                    foreach (LayoutFloatingWindowControl flotWindow in dm.FloatingWindows)
                    {
                        if (flotWindow.Model is LayoutAnchorableFloatingWindow model)
                        {
                            foreach (var view in model.Descendents().OfType<LayoutAnchorable>())
                            {
                                // コントロールを比較して目的のビューを含むフロートウィンドウかどうか判定する。
                                if (view.Content.Equals(_productView))
                                {
                                    _OwnerWindow = flotWindow;
                                }
                            }
                        }
                    }
                    dm.UpdateLayout();
                }
            }
            #endregion

            //ハンドル処理
            SetHwndSource();
        }

        #endregion

        #region フレックスグリッド

        /// <summary>
        /// グリッド初期化
        /// </summary>
        private void SetGridInit()
        {
            #region グリッドプロパティ
            // Replaces any earlier grid with a read-only, row-selecting grid that cannot be sorted
            // or dragged and has clipboard copy and paste turned off.
            FlexGridItem = new C1FlexGrid();
            FlexGridItem.HorizontalAlignment = HorizontalAlignment.Left;
            FlexGridItem.SelectionMode = SelectionMode.Row;
            FlexGridItem.ShowSort = false;
            FlexGridItem.AllowSorting = false;
            FlexGridItem.AutoGenerateColumns = false;
            FlexGridItem.HeadersVisibility = HeadersVisibility.Column;
            FlexGridItem.AllowDragging = AllowDragging.None;
            FlexGridItem.IsReadOnly = true;
            FlexGridItem.ClipboardCopyMode = ClipboardCopyMode.None;
            FlexGridItem.ClipboardPasteMode = ClipboardCopyMode.None;
            // This later assignment overrides the Left alignment set above, so the grid stretches.
            FlexGridItem.HorizontalAlignment = HorizontalAlignment.Stretch;
            FlexGridItem.VerticalAlignment = VerticalAlignment.Stretch;
            FlexGridItem.Background = Brushes.DimGray;
            FlexGridItem.BorderBrush = new SolidColorBrush((Color.FromArgb(0xFF, 163, 174, 185)));
            FlexGridItem.BorderThickness = new Thickness(1);
            FlexGridItem.GridLinesVisibility = GridLinesVisibility.All;
            FlexGridItem.ShowMarquee = true;
            FlexGridItem.GridLinesBrush = Brushes.LightSteelBlue;
            FlexGridItem.HeaderGridLinesBrush = new SolidColorBrush((Color.FromArgb(0xFF, 158, 182, 206)));

            #endregion

            #region グリッドカラム設定

            // Columns are added through the ColumnHeaders panel so the header cells can be written
            // by row and column index in the next loop.
            GridPanel panel = FlexGridItem.ColumnHeaders;

            //フレックスグリッドカラムクラス
            Column colItem;

            for (int i = 0; i < _fixColBindNm.Length; i++)
            {
                colItem = new Column();

                // Each column binds to the ItemProductInfoDisp property named at index i and takes
                // the width at that index; for example, index 4 binds Date at 90 pixels.
                colItem.Binding = new System.Windows.Data.Binding(_fixColBindNm[i]);
                colItem.Header = " ";
                colItem.Width = new GridLength(_fixColWidth[i], GridUnitType.Pixel);
                colItem.Foreground = Brushes.Black;
                colItem.IsReadOnly = true;
                panel.Columns.Add(colItem);

            }
            //ヘッダー行に文字列を挿入
            for (int i = 0; i < _fixColBindNm.Length; i++)
            {
                // Writes into header row 0, replacing the blank Header set above.
                panel[0, i] = _fixHeaderNm[i];
            }

            #endregion

            // The cell factory receives only the container here; its model is attached later
            // through ObservableParameterM.
            _gridCell = new GridBaseCell(_container);
            FlexGridItem.CellFactory = _gridCell;

            //結合設定
            FlexGridItem.AllowMerging = AllowMerging.Cells | AllowMerging.ColumnHeaders;
            // Header row 0 and columns 0 and 6 are marked mergeable, and SetServoData later
            // enables merging on every data row. Adjacent cells with equal content, such as the
            // two identical header titles, can then be drawn as one.
            panel.Rows[0].AllowMerging = true;
            for (int i = 0; i < _fixColMerge.Length; i++)
            {
                panel.Columns[_fixColMerge[i]].AllowMerging = true;
            }

            //表示行数固定合わせ
            FlexGridItem.FrozenRows = 0;

            //設定により非表示にするコラム設定
            for (int i = 0; i < _fixColInitNoVisible.Length; i++)
            {
                // _fixColInitNoVisible is empty, so no column starts hidden; any index added to it
                // would be hidden here.
                panel.Columns[_fixColInitNoVisible[i]].Visible = false;
            }

            //どのセルにフォーカスが来ても変更できないようにする トグル動作は別途設定
            FlexGridItem.SelectionChanging += new EventHandler<CellRangeEventArgs>(FlexGridItem_SelectionChanging);
        }


        /// <summary>
        /// フレックスグリッドにデータ反映
        /// </summary>
        /// <param name="u32ErrorCode"></param>
        public void SetServoData(uint u32ErrorCode)
        {

            var grid = FlexGridItem;
            bool read_err = false;
            String messageText = String.Empty;

            // Needs ObservableParameterM to have been set, or the model is null. The grid is bound
            // to the collection object the model returns.
            DispData = _observableProductInfoModel.ProductInfoData;


            GridPanel panel = grid.ColumnHeaders;
            grid.ItemsSource = DispData;

            // With no rows bound, nothing below runs, including the read check and the message
            // box.
            if (grid.Rows.Count <= 0)
            {
                return;
            }

            //行マージ設定
            for (int rowIndex = 0; rowIndex < grid.Rows.Count; rowIndex++)
            {
                grid.Rows[rowIndex].AllowMerging = true;
                ItemProductInfoDisp item = grid.Rows[rowIndex].DataItem as ItemProductInfoDisp;
                // A row whose ProductId differs from its DetailId is treated as a detail row and
                // made 40 pixels tall; a row where the two match gets white text.
                if (item.ProductId != item.DetailId)
                {
                    grid.Rows[rowIndex].Height = 40;
                }
                else
                {
                    grid.Rows[rowIndex].Foreground = Brushes.White;
                }
            }

            // Column 4 is Date; it is sized to its content with 50 as the extra space.
            grid.AutoSizeColumn(_COLUMN_DATE, 50);

            //グリッドに表示されているデータの表示行属性をすべて表示に変更
            foreach (Row row in grid.Rows.Where(x =>
            !((ItemProductInfoDisp)x.DataItem).HeaderFlg
            ))
            {
                //表示属性 表示
                row.Tag = _ROWVISIBLE_OPEN;
            }


            // Writes the open or closed mark into each header and shows or hides each detail row
            // by its OpenFlg.
            if (DispData != null && DispData.Count > 0)
            {
                rbClassSelected();
            }


            // The field check runs only when the caller passes error code 0. Example: with code 0,
            // a detail row with DateFlg false sets read_err and stops the scan, and the error box
            // appears after the grid takes focus. For any non-zero code, no read error is shown
            // from here.
            if (u32ErrorCode == 0)
            {
                for (int s = 0; s < DispData.Count; s++)
                {
                    if (DispData[s].ProductId != DispData[s].DetailId)
                    {
                        if (!(DispData[s].ProductNameFlg && DispData[s].SerialNoFlg && DispData[s].DateFlg && DispData[s].SoftVersionFlg && DispData[s].RemarksFlg))
                        {
                            read_err = true;
                            break;
                        }
                    }
                }
            }

            grid.Focus();

            if (read_err == true)
            {
                messageText = _resourceService.GetResourceString(_resxName, "MB_ERR_READ_PRODUCT_INFO");
                _msgboxService.ShowMsg(messageText,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Error,
                System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }


        }

        /// <summary>
        /// セレクションチェンジ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGridItem_SelectionChanging(object sender, CellRangeEventArgs e)
        {
            // Handles every click and then cancels it, so selection is shown only through
            // SelectFlg and row backgrounds, never by the grid's own selection.
            var flexGridNi8 = FlexGridItem;
            //for文で常に行数分が洗い出されるようにしている

            if (e.Column < 0 || e.Row < 0 || flexGridNi8 == null || flexGridNi8.Rows.Count <= 0)
            {
                return;
            }

            // Row e.Row is the target row; its HeaderFlg decides between toggling a group and
            // highlighting a servo.
            ItemProductInfoDisp dispData = flexGridNi8.Rows[e.Row].DataItem as ItemProductInfoDisp;

            //ヘッダ行押下の場合はヘッダ行押下処理
            if (dispData.HeaderFlg)
            {
                int rowIndex = e.Row;
                // Column 0 holds the mark plus the servo name written by ChangeClassRowVisible.
                string nameHead = (flexGridNi8.Rows[rowIndex])[0].ToString();

                //フレーム名称閉ラベルまたは閉ラベルが存在する場合はトグル動作
                if (nameHead.IndexOf(_MARK_OPEN) != -1 || nameHead.IndexOf(_MARK_CLOSE) != -1)
                {
                    //トグリング

                    if (dispData.OpenFlg)
                    {
                        // An open group now shows the closed mark, and a closed group the open
                        // mark; OpenFlg itself is flipped below.
                        nameHead = nameHead.Replace(_MARK_OPEN, _MARK_CLOSE);
                    }
                    else
                    {
                        nameHead = nameHead.Replace(_MARK_CLOSE, _MARK_OPEN);
                    }


                    // _MARK_OPEN is two characters long, so the new text goes into cells 0 and 1,
                    // the same two cells ChangeClassRowVisible fills.
                    for (int i = 0; i < _MARK_OPEN.Length; i++)
                    {
                        //ヘッダ行固定でセットする
                        (flexGridNi8.Rows[rowIndex])[i] = nameHead;
                    }

                    if (dispData.OpenFlg)
                    {
                        // Closing clears only the header item's SelectFlg; row backgrounds are
                        // left as they are.
                        dispData.OpenFlg = false;
                        //開いているヘッダ行の個別行が選択されていた場合は、選択を解除する
                        dispData.SelectFlg = false;
                    }
                    else
                    {
                        dispData.OpenFlg = true;
                        //セレクトされた行と同一サーボのサーボ単位の行を選択する

                        var servoName = dispData.ServoName;//セレクトされた行のサーボ名称

                        // Opening selects every row with the same ServoName and paints it
                        // PowderBlue, and paints every other row Yellow.
                        for (int rowIndex1 = 0; rowIndex1 < flexGridNi8.Rows.Count; rowIndex1++)
                        {
                            ItemProductInfoDisp data = flexGridNi8.Rows[rowIndex1].DataItem as ItemProductInfoDisp;
                            if (data.ServoName == servoName)
                            {
                                //サーボ単位の行を選択に変更
                                data.SelectFlg = true;
                                flexGridNi8.Rows[rowIndex1].Background = Brushes.PowderBlue;
                            }
                            else
                            {
                                //それ以外を非選択に変更する
                                data.SelectFlg = false;
                                flexGridNi8.Rows[rowIndex1].Background = Brushes.Yellow;
                            }

                        }


                    }

                }

                // Walks the rows after the header up to the next header or the end of the grid.
                // Each row is shown or hidden to match the header's OpenFlg, and Tag records 0 for
                // shown and 2 for hidden. Example: in 10 rows with headers at 3 and 7, clicking 3
                // changes rows 4 to 6. If the header text had no mark, OpenFlg was not flipped, so
                // the rows get their current state again.
                int rowDisIndex = 0;//検索用オフセットデータ
                int count = 0;//検索用オフセット数
                for (; ; )
                {
                    count++;
                    rowDisIndex = rowIndex + count;

                    if (rowDisIndex >= flexGridNi8.Rows.Count() || (flexGridNi8.Rows[rowDisIndex].DataItem as ItemProductInfoDisp).HeaderFlg)
                    {
                        //最後の行がヘッダーの場合、最後の行に達した場合はループを抜ける
                        break;
                    }

                    if (dispData.OpenFlg)
                    {
                        flexGridNi8.Rows[rowDisIndex].Tag = _ROWVISIBLE_OPEN;
                        flexGridNi8.Rows[rowDisIndex].Visible = true;
                    }
                    else
                    {
                        flexGridNi8.Rows[rowDisIndex].Tag = _ROWVISIBLE_CLOSE;
                        flexGridNi8.Rows[rowDisIndex].Visible = false;
                    }
                }
            }
            else
            {

                // A detail-row click selects and paints PowderBlue every row whose
                // ServoComponentId equals the clicked row's, and paints all others Yellow.
                uint selectComponentId = dispData.ServoComponentId;

                for (int i = 0; i < flexGridNi8.Rows.Count; i++)
                {
                    ItemProductInfoDisp data = flexGridNi8.Rows[i].DataItem as ItemProductInfoDisp;
                    if (data.ServoComponentId == selectComponentId)
                    {
                        //選択部品同一サーボ行を選択に変更
                        data.SelectFlg = true;
                        flexGridNi8.Rows[i].Background = Brushes.PowderBlue;
                    }
                    else
                    {
                        //それ以外を非選択に変更する
                        data.SelectFlg = false;
                        flexGridNi8.Rows[i].Background = Brushes.Yellow;
                    }

                }

            }
            //フォーカスによる自セルへの変更がかからないようにする
            e.Cancel = true;
        }


        /// <summary>
        /// クラス行 表示（リスト間データ同期処理）
        /// </summary>
        private void ChangeClassRowVisible()
        {
            #region 固定列挙げ上書き
            // Skips rows without an ItemProductInfoDisp item. Header rows always stay visible and
            // get the mark chosen by their OpenFlg plus ServoName. A detail row's visibility
            // follows that detail item's own OpenFlg.
            foreach (Row row in FlexGridItem.Rows)
            {
                ItemProductInfoDisp dispItem = row.DataItem as ItemProductInfoDisp;

                if (dispItem != null)
                {

                    if (dispItem.HeaderFlg)
                    {
                        //表示属性　常時表示
                        row.Visible = true;

                        string text = string.Empty;

                        if (dispItem.OpenFlg)
                        {
                            text = _MARK_OPEN + dispItem.ServoName;
                        }
                        else
                        {
                            text = _MARK_CLOSE + dispItem.ServoName;
                        }

                        //固定列2項目分に文字列挿入
                        for (int i = 0; i < 2; i++)
                        {
                            // Both of the first two columns, looked up by binding name, receive
                            // the same text, so the pair can merge.
                            row[_fixColBindNm[i]] = text;
                        }
                    }
                    else
                    {
                        //表示属性 開閉状態によって
                        row.Visible = dispItem.OpenFlg;
                    }
                }
            }
            #endregion
        }


        #endregion

        #region 内部メソッド


        /// <summary>
        /// Guard so ChangeClassRowVisible runs only on a grid that has rows.
        /// </summary>
        private void rbClassSelected()
        {
            //フレックスグリッド未設定またはデータ無し場合は処理なし

            if (FlexGridItem == null || FlexGridItem.Rows.Count <= 0)
            {
                return;
            }

            ChangeClassRowVisible();
        }


        #endregion

        /// <summary>
        /// 半無限リストクローズボタン押下
        /// </summary>
        private void CloseView()
        {
            // The flag is set before the handler runs, so the handler sees ViewCloseFlg as true;
            // it is called with a null sender and null args.
            ViewCloseFlg = true;
            //画面クローズのイベントハンドラを呼ぶ
            ViewCloseHandler?.Invoke(null, null);
        }


        /// <summary>
        /// サーボ固定列削除
        /// </summary>
        /// <param name="idList">サーボID一覧</param>
        private void RemoveServoData(List<uint> idList)
        {
            // Hides the rows of each listed id before the model deletes the whole list in one
            // call; each id scans every row.
            foreach (uint removeId in idList)
            {
                //ヘッダ行を抜き出す
                for (int i = 0; i < FlexGridItem.Rows.Count(); i++)
                {
                    if ((FlexGridItem.Rows[i].DataItem as ItemProductInfoDisp).ServoComponentId == removeId)
                    {
                        FlexGridItem.Rows[i].Visible = false;
                    }
                }
            }
            _observableProductInfoModel.DeleteServoList(idList);


            // Once the model has no servos left, the view closes itself through CloseView.
            if (_observableProductInfoModel.DictServoInfo.Count == 0)
            {
                //表示するサーボが無い場合は、ビューを閉じる
                CloseView();
            }
        }



        /// <summary>
        /// メインウィンドウのハンドル取得
        /// </summary>
        private void SetHwndSource()
        {
            // Already hooked, so WndProc is not added twice.
            if (_hwndSource != null)
            {
                return;
            }

            // The grid must already be in a visual tree; until then no source is found and the
            // method returns, to be tried again on the next Loaded.
            _hwndSource = PresentationSource.FromVisual(_flexGridItem) as HwndSource;

            if (_hwndSource == null)
            {
                return;
            }


            ThisSourceHandle = _hwndSource.Handle;
            _hwndSource.AddHook(new HwndSourceHook(WndProc));
        }

        /// <summary>
        /// フックプロシージャ
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="wParam">パラメータ(１)</param>
        /// <param name="lParam">パラメータ(２)</param>
        /// <param name="handled">処理フラグ</param>
        /// <return>なし</return>
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Returns zero and leaves handled false, so every message continues to normal
            // processing.
            return IntPtr.Zero;
        }


        #region IProductInfoGridViewModelインターフェース継承
        /// <summary>
        /// パラメータデータ管理モデル
        /// </summary>
        public IObservableProductInfoModel ObservableParameterM
        {
            set
            {
                // Gives the same model to this class and to the cell factory. _gridCell exists
                // from the constructor, so this can be set at any time after construction.
                _observableProductInfoModel = value;
                _gridCell._observableParameterModel = value;
            }

        }

        public bool CanDelete(List<uint> compIdList)
        {
            return true;
        }

        /// <summary>
        /// Receives the component ids of deleted servos; their rows are hidden and they are dropped
        /// from the model, which may close the view.
        /// </summary>
        public void Deleted(List<uint> compIdList)
        {
            //削除されたサーボに紐づくデータ削除
            RemoveServoData(compIdList);

        }

        public bool CanClose()
        {
            return true;
        }

        public void Close()
        {
            // Copies the servo keys into a list first, so the dictionary is no longer being
            // enumerated when RemoveServoData deletes from the model; removing the last servo
            // closes the view.
            List<uint> removeList = new List<uint>();
            foreach (uint compId in _observableProductInfoModel.DictServoInfo.Keys)
            {
                removeList.Add(compId);

            }

            //削除対象があれば削除する
            if (removeList.Count > 0)
            {
                RemoveServoData(removeList);
            }

        }


        #endregion

        #region Dispose用変数
        /// <summary>
        /// Set on the first Dispose call, so later calls, including the finalizer's, do nothing.
        /// </summary>
        private bool _disposed = false;
        #endregion
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;

                // The finalizer passes false, so it only sets the flag and leaves managed objects
                // alone.
                if (disposing)
                {
                    #region イベント開放

                    //セレクションチェンジ処理
                    FlexGridItem.SelectionChanging -= new EventHandler<CellRangeEventArgs>(FlexGridItem_SelectionChanging);

                    //半無限リストコレクションアイテム
                    _dispData?.Clear();
                    // _dispData is the object the model's ProductInfoData returned, so Clear
                    // empties that object for anything else holding it.
                    _dispData = null;

                    //ロードイベントコマンド
                    loadedCommand = null;

                    //アンロードイベントコマンド
                    unloadedCommand = null;

                    //ビュークローズイベントハンドラ
                    ViewCloseHandler = null;



                    //メインウィンドウ ハンドル
                    if (_hwndSource != null)
                    {
                        // The same unhook as Unloaded, for a view that is disposed without being
                        // unloaded.
                        _hwndSource.RemoveHook(WndProc);
                        _hwndSource = null;
                    }
                    ThisSourceHandle = IntPtr.Zero;


                    // Cleared last because the unsubscription above still dereferences
                    // FlexGridItem; SetProperty raises a change so bound views drop the grid.
                    FlexGridItem = null;

                    #endregion
                }
            }
        }

        ~ProductInfoGridViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

    }
}
