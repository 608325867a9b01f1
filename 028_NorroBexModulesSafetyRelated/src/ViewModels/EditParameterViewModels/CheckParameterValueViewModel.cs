/*
 * Shows a read-only C1FlexGrid of servo parameter settings (category, user constant, parameter
 * name, value) that the caller hands in, with a filter on the parameter-name column only. The
 * constructor resolves services from the Unity container, subscribes to locale changes, builds the
 * grid in SetGridInit and then binds the setting's DataSettings as the grid's ItemsSource.
 * Column-header mouse, header size, column resize and filter-editor events all lead to
 * AddFilterMark, which switches the header's filter icon between the on and off images depending
 * on whether the column filter is active. Dispose unhooks the header, resize and locale handlers,
 * and the OK command only sets CloseWindow.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;

using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;

using C1.WPF.FlexGrid;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ViewModelsInterfaces;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Modules.SafetyRelated.Models;
using Xceed.Wpf.AvalonDock.Layout;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    /// <summary>
    /// サーボパラメータ値確認画面用の ViewModel
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class CheckParameterValueViewModel :
        BindableBase, ICheckParameterValueViewModel, IDisposable
    {
        #region Constant

        // マーククリック時の切り替え画像名称
        private const string _FILTER_ON_MARK = "Filter_On.png";
        /// <summary>
        /// GetImageSource turns both names into pack URIs under the module's Images folder;
        /// AddFilterMark uses the on image while the column filter is active and the off image
        /// otherwise.
        /// </summary>
        private const string _FILTER_OFF_MARK = "Filter_Off.png";

        #endregion

        #region property

        // Unity Container
        private readonly IUnityContainer _Container;

        // イベントアグリゲータ
        private readonly IEventAggregator _EventAggregator;

        // リソースアクセス
        private readonly IResourceService _ResourceService;

        // メッセージボックス
        private readonly IMessageBoxService _MessageBoxService;

        // コンポーネント情報操作
        private readonly IComponentService _ComponentService;

        // Component ID
        private readonly uint _ComponentId;

        // Model格納変数
        private readonly CheckParameterValueModel _Model;

        // サーボパラメータ設定格納変数
        private readonly CheckParameterValueModel.CheckParameterSetting _ParameterSetting;

        // Gridフィルタ用
        private C1FlexGridFilter _C1FlexGridFilter;

        #endregion

        #region Binding

        private bool _CloseWindow;
        /// <summary>
        /// ビューをCloseするためのフラグ
        /// </summary>
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            set
            {
                // SetProperty raises PropertyChanged only when the value really changes, so
                // setting true a second time sends no new notification.
                this.SetProperty(ref this._CloseWindow, value);
            }
        }

        private C1FlexGrid _FlexGridItem;
        /// <summary>
        /// Flex Grid を取得する
        /// </summary>
        public C1FlexGrid FlexGridItem
        {
            get { return _FlexGridItem; }
            set
            {
                // SetGridInit assigns a new grid here; the event handlers below read the grid
                // through this property and check it for null before touching it.
                this.SetProperty(ref this._FlexGridItem, value);
            }
        }

        #endregion

        #region private FlexGridデータ変数
        // ソートマークを表示させた状態で、フィルタで生成したデータ参照GridのCell再描画ができないため
        // 前回押下された項目の位置を保持しておきソートアイコンを表示したままにする対策を行っている。
        private int _ColumPositon = -1;

        /// <summary>
        /// 以下、Gridのデータ定義を記述する
        /// </summary>
        // 背景色　通常
        private readonly Brush _DefaultBrush =
            new SolidColorBrush(Color.FromArgb(0xff, 245, 245, 245));
        // 背景色　固定列
        private readonly Brush _FixColBrush =
            Brushes.Gainsboro;
        // 定義Gridカラムソース名称
        private readonly string[] _ColNames =
        {
            "DispCategoryName", "DispUserConstant",
            "DispParameterName", "ServoVal"
        };
        // カラム名称のリソースID
        private readonly string[] _ResourceNames =
        {
            "GRID_COLUMN_HEADER_PARAM_GROUP_NAME", "GRID_COLUMN_HEADER_PARAM_NO",
            "GRID_COLUMN_HEADER_PARAM_NAME", "GRID_COLUMN_HEADER_PARAM_VALUE"
        };
        // 固定列幅
        private readonly double[] _FixColWidth =
        {
            140, 100, 300, 250
        };
        // WrapTextの折り返し可否
        private readonly bool[] _TextWrapping =
        {
            true, false, false, false
        };

        #endregion

        #region Command

        /// <summary>
        /// 初回描画時のコマンド
        /// </summary>
        private DelegateCommand _LoadedCommand;
        /// <summary>
        /// 初回描画時のコマンド
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                if (this._LoadedCommand == null)
                {
                    // The command is created on first read and then reused, so every binding gets
                    // the same instance; CanLoaded always returns true, so it is always
                    // executable.
                    this._LoadedCommand = new DelegateCommand(
                        this.Loaded, this.CanLoaded);
                }

                return this._LoadedCommand;
            }
        }

        /// <summary>
        /// 画面終了時コマンド
        /// </summary>
        private DelegateCommand _UnloadedCommand;
        /// <summary>
        /// 画面終了時コマンド
        /// </summary>
        public ICommand UnloadedCommand
        {
            get
            {
                if (this._UnloadedCommand == null)
                {
                    // Created lazily like LoadedCommand; CanUnloaded always returns true.
                    this._UnloadedCommand = new DelegateCommand(
                            this.Unloaded, this.CanUnloaded);
                }
                return this._UnloadedCommand;
            }
        }

        /// <summary>
        /// OKボタンコマンド
        /// </summary>
        private DelegateCommand _OKBtnClick;
        /// <summary>
        /// OKボタンコマンド
        /// </summary>
        public ICommand OKBtnClick
        {
            get
            {
                if (this._OKBtnClick == null)
                {
                    // No can-execute predicate is given, so the OK command is always enabled.
                    this._OKBtnClick = new DelegateCommand(this.OKBtnClicked);
                }
                return this._OKBtnClick;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// サーボパラメータ値確認画面用の ViewModel
        /// のコンストラクタ
        /// </summary>
        /// <param name="container">Unity Container</param>
        /// <param name="componetId">コンポーネントID</param>
        /// <param name="checkParameterSetting">サーボパラメータ設定</param>
        public CheckParameterValueViewModel(
            IUnityContainer container,
            uint componetId,
            CheckParameterValueModel.CheckParameterSetting checkParameterSetting)
        {
            this._Container = container;

            // プロパティ情報取得
            this._EventAggregator =
                container.Resolve<IEventAggregator>();
            this._MessageBoxService =
                container.Resolve<IMessageBoxService>();
            // The resource service must be resolved before SetGridInit runs, because SetGridInit
            // calls LocaleChanged, which reads every column header text through it.
            this._ResourceService =
                container.Resolve<IResourceService>();
            this._ComponentService =
                container.Resolve<IComponentService>();

            // コンポーネントIDとサーボパラメータ設定を記録
            this._ComponentId = componetId;
            // The setting object is kept, and its DataSettings collection becomes the grid's
            // ItemsSource at the end of the constructor, after the grid exists.
            this._ParameterSetting = checkParameterSetting;

            // 編集画面用モデル生成
            this._Model =
                new CheckParameterValueModel(container, componetId);

            // 言語変更の受信先を登録
            this._EventAggregator.GetEvent<LocaleChangedEvent>().
                Subscribe(this.LocaleChanged, true);

            // Gridの初期化
            this.SetGridInit();

            // GridにデータをBinding
            this.FlexGridItem.ItemsSource = checkParameterSetting.DataSettings;
        }


        #endregion

        #region Method

        #region CellFactory for ThreeDigitSection

        /// <summary>
        /// 確認画面用Grid出力CellFactory定義
        /// </summary>
        public class CheckParameterCellFactory
            : CellFactory
        {
            /// <summary>
            /// The grid calls this for each cell it draws. Only a ServoVal cell whose row item is a
            /// CheckParameterDataSetting with IsHorizontalAlignmentRight set gets a right-aligned
            /// Label on a Gainsboro background. Every other cell, including ServoVal cells of other
            /// rows or rows whose item is another type (the as-cast yields null), gets the default
            /// content.
            /// </summary>
            public override void CreateCellContent(
                C1FlexGrid grid, Border border, CellRange range)
            {
                // データ項目取得
                CheckParameterValueModel.CheckParameterDataSetting dataItem =
                    grid.Rows[range.Row].DataItem
                    as CheckParameterValueModel.CheckParameterDataSetting;

                // 対象Grid列がサーボパラメータ値であれば、右寄せ用のControlを配置
                if ((grid.Columns[range.Column].ColumnName == "ServoVal") &&
                    (dataItem != null) && dataItem.IsHorizontalAlignmentRight)
                {
                    // The label shows ServoVal as its content, so the value appears in its own
                    // string form instead of through the column binding.
                    Label control = new Label();
                    // 値を表示
                    control.Content = dataItem.ServoVal;
                    // 文字色の調整
                    control.Foreground = Brushes.Black;
                    // 水平方向に右寄せ
                    control.HorizontalAlignment = HorizontalAlignment.Right;

                    border.Child = control;
                    // 背景色を入力可能パネルとは異なる色にする
                    border.Background = Brushes.Gainsboro;
                    // Returning here skips the base call, so no default content is built over the
                    // label.
                    return;
                }

                base.CreateCellContent(grid, border, range);
            }
        }
        #endregion

        #region Destructor

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~CheckParameterValueViewModel()
        {
            // The finalizer passes false, so only the _disposed flag is set; event handlers and
            // the locale subscription are left alone on this path.
            this.Dispose(false);
        }

        #endregion

        #region Dispose

        // IDisposable が 2 回以上呼び出されないようにするためのフラグ
        private bool _disposed = false;

        /// <summary>
        /// リソースの破棄を行う
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) unhooks the grid and locale handlers, and SuppressFinalize then keeps
            // the finalizer from running afterwards.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Dispose処理

        /// <summary>
        /// Dispose処理
        /// </summary>
        /// <param name="disposing">
        /// 破棄する場合は true、破棄しない場合は false
        /// </param>
        protected virtual void Dispose(
            bool disposing)
        {
            // Makes every call after the first a no-op, whether it comes from Dispose or the
            // finalizer.
            if (this._disposed)
            {
                return;
            }
            // The grid is read through FlexGridItem, which the constructor always assigns, so it
            // is expected to be non-null here.
            if (disposing)
            {
                // マネージリソースを解放
                C1FlexGrid grid = this.FlexGridItem;
                // マウスイベント登録解除
                grid.ColumnHeaders.MouseLeave -= ColumnHeaders_MouseLeave;
                grid.ColumnHeaders.MouseMove -= ColumnHeaders_MouseMove;
                grid.ColumnHeaders.SizeChanged -= ColumnHeaders_SizeChanged;

                // サイズ変更イベント
                grid.ResizedColumn -= this.FlexGridItem_ResizedColumn;

                // 言語変更の受信先を登録解除
                this._EventAggregator.GetEvent<LocaleChangedEvent>().
                    Unsubscribe(this.LocaleChanged);
            }

            // Set on both paths, so a later Dispose call does nothing even if the finalizer ran
            // first.
            this._disposed = true;
        }

        #endregion

        #region ICheckParameterValueViewModel メンバ

        
        /// <summary>
        /// 初回描画時の実装処理
        /// </summary>
        private void Loaded()
        {
        }

        /// <summary>
        /// 画面終了時
        /// </summary>
        private void Unloaded()
        {
        }
        /// <summary>
        /// 画面終了時の実装処理
        /// </summary>
        /// <returns>判定結果</returns>
        private bool CanUnloaded()
        {
            // The unload command is always allowed; Unloaded itself does nothing.
            bool retVal = true;
            return retVal;
        }

        /// <summary>
        /// The load command is always allowed; Loaded itself does nothing.
        /// </summary>
        private bool CanLoaded()
        {
            bool retVal = true;
            return retVal;
        }


        #region Gridの設定

        /// <summary>
        /// GridのSource部分の生成
        /// </summary>
        private void SetGridInit()
        {
            // トレースパネル用Grid生成
            this.FlexGridItem = new C1FlexGrid();
            // Local alias for the new grid; every setting below applies to this instance.
            var grid = this.FlexGridItem;


            #region シート全体設定

            // サイズ調整
            grid.HorizontalAlignment = HorizontalAlignment.Left;

            // セル選択できないよう指定
            grid.SelectionMode = C1.WPF.FlexGrid.SelectionMode.None;
            // ソート非表示化
            grid.ShowSort = false;
            // With ShowSort and AllowSorting both off, clicking a header does not reorder the
            // rows.
            grid.AllowSorting = false;

            // セルの自動生成の無効化
            grid.AutoGenerateColumns = false;

            // ヘッダーの表示領域
            grid.HeadersVisibility = HeadersVisibility.Column;
            // ドラッグ関連の処理
            grid.AllowDragging = AllowDragging.None;
            // The grid-level flag stays off, but each column is marked read-only in the loop
            // below, so no cell can be edited.
            grid.IsReadOnly = false;

            // Copy and paste are both turned off, so the clipboard can neither read nor change
            // cells.
            grid.ClipboardCopyMode = ClipboardCopyMode.None;
            grid.ClipboardPasteMode = ClipboardCopyMode.None;

            // 背景色変更
            grid.RowBackground = _DefaultBrush;
            // Using the same brush for normal and alternating rows removes row striping.
            grid.AlternatingRowBackground = _DefaultBrush;

            // Overrides the Left alignment set above, so the grid finally stretches in both
            // directions.
            grid.HorizontalAlignment = HorizontalAlignment.Stretch;
            grid.VerticalAlignment = VerticalAlignment.Stretch;

            // 生成されたGridの内側の色と太さ、外枠色指定
            grid.Background = Brushes.DimGray;
            // Outer border colour; together with the DimGray background and the one-pixel
            // thickness below it frames the grid area.
            grid.BorderBrush = new SolidColorBrush(Color.FromArgb(0xff, 0xa3, 0xae, 0xb9));
            grid.BorderThickness = new Thickness(1);

            // グリッドの罫線を縦横とも表示
            grid.GridLinesVisibility = GridLinesVisibility.All;
            // マーキーの有効化
            grid.ShowMarquee = true;
            // グリッドの罫線設定
            grid.GridLinesBrush = Brushes.LightSteelBlue;
            // ヘッダー行
            grid.HeaderGridLinesBrush = new SolidColorBrush(Color.FromArgb(0xff, 0x9e, 0xb6, 0xce));

            // フォント変更(Meiryo UIで固定。指定UIの設計書を参照せよ)
            grid.FontFamily = new FontFamily("Meiryo UI");

            // セルファクトリの指定
            grid.CellFactory = new CheckParameterCellFactory();

            // Grid列(カラム)の生成
            // パラメータグループ名、ユーザ定数番号、パラメータ名、サーボパラメータ値
            System.Diagnostics.Debug.Assert(grid.ColumnHeaders.Columns.Count == 0);
            // The four arrays are parallel: index i selects the bound property, width, wrapping
            // flag and header resource key of one column, so i = 0 binds DispCategoryName at 140
            // px with wrapping on. Every array is indexed up to _ColNames.Length, so a new column
            // needs an entry in each array.
            for (var i = 0; i < this._ColNames.Length; i++)
            {
                C1.WPF.FlexGrid.Column c1FGCol = new C1.WPF.FlexGrid.Column();
                c1FGCol.Binding = new System.Windows.Data.Binding(this._ColNames[i]);
                // A blank placeholder; LocaleChanged overwrites each header text right after this
                // loop.
                c1FGCol.Header = " ";
                // Widths are fixed pixel values from _FixColWidth, e.g. 300 px for the
                // parameter-name column.
                c1FGCol.Width = new GridLength(this._FixColWidth[i], GridUnitType.Pixel);
                c1FGCol.Background = this._FixColBrush;
                c1FGCol.Foreground = Brushes.Black;
                // Each column is read-only, which overrides the grid-level IsReadOnly = false.
                c1FGCol.IsReadOnly = true;
                c1FGCol.TextWrapping = this._TextWrapping[i];
                grid.ColumnHeaders.Columns.Add(c1FGCol);
            }

            // カラム名称の適用(初回)
            this.LocaleChanged(System.Threading.Thread.CurrentThread.CurrentCulture.Name);

            #endregion シート全体設定

            #region フィルタ設定
            // grid にフィルタを適用
            this._C1FlexGridFilter = new C1FlexGridFilter(this.FlexGridItem);
            // コレクションビュー使用設定
            this._C1FlexGridFilter.UseCollectionView = false;

            // 列毎のフィルタ消去指示設定
            this._C1FlexGridFilter.GetColumnFilter(grid.Columns["DispCategoryName"]).
                FilterType = FilterType.None;
            // The column names looked up here and in the cell factory are the binding paths from
            // _ColNames.
            this._C1FlexGridFilter.GetColumnFilter(grid.Columns["DispUserConstant"]).
                FilterType = FilterType.None;
            // The parameter-name column is the only one with a filter, so it is the only column
            // whose header icon AddFilterMark ever changes; ReCheckAllFilterMark targets it by
            // name.
            this._C1FlexGridFilter.GetColumnFilter(grid.Columns["DispParameterName"]).
                FilterType = FilterType.Both;
            this._C1FlexGridFilter.GetColumnFilter(grid.Columns["ServoVal"]).
                FilterType = FilterType.None;

            // Merge設定
            grid.AllowMerging = AllowMerging.All;
            // Only the category column may merge, so consecutive rows with the same category show
            // as one cell, while the other columns stay one cell per row although the grid allows
            // merging everywhere.
            grid.Columns["DispCategoryName"].AllowMerging = true;

            // サイズ変更イベント
            grid.ResizedColumn += this.FlexGridItem_ResizedColumn;
            // マウスカーソル移動イベント
            grid.ColumnHeaders.MouseLeave += this.ColumnHeaders_MouseLeave;
            // Dispose removes these three header handlers and the ResizedColumn handler.
            grid.ColumnHeaders.MouseMove += this.ColumnHeaders_MouseMove;
            grid.ColumnHeaders.SizeChanged += this.ColumnHeaders_SizeChanged;
            // フィルタ用各種イベント
            this._C1FlexGridFilter.EditorOpened += this._fGridFilter_EditorOpened;
            // Opening or closing the filter popup re-runs the icon refresh for the filtered
            // column.
            this._C1FlexGridFilter.EditorClosed += this._fGridFilter_EditorClosed;

            #endregion フィルタ設定
        }
        /// <summary>
        /// Grid上、サイズ変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGridItem_ResizedColumn(object sender, CellRangeEventArgs e)
        {
            // サイズが変わってしまったら、再度フィルタマークを付けなおす
            this.ReCheckAllFilterMark();
        }

        /// <summary>
        /// 以下、Grid列のヘッダータイトルのハイライト制御を実装
        /// </summary>
        /// <param name="sender">イベント引数</param>
        /// <param name="e">マウス状態</param>
        private void ColumnHeaders_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Mouse events can arrive while no grid is set; nothing is updated then.
            if (this.FlexGridItem == null)
            {
                return;
            }

            var headerCols = this.FlexGridItem.ColumnHeaders;
            if (headerCols != null)
            {
                // Fewer than two header child elements means the header cells are not yet built,
                // so there is no icon to update.
                if (headerCols.Children.Count < 2)
                {
                    return;
                }
            }

            // HitTest on the leave event gives the column under the pointer's last position; a
            // column index of 0 or more refreshes only that column.
            var hti = this.FlexGridItem.HitTest(e);
            if ((hti != null) && (hti.Column > -1))
            {
                // マウスが押された位置を対象にする。
                this.AddFilterMark(hti.Column);
            }
            else
            {
                // 全ての列を対象にする。
                for (int i = 0; i < this.FlexGridItem.Columns.Count; i++)
                {
                    // With no column under the pointer, every column index is passed on, and
                    // AddFilterMark returns early for every column whose filter type is None.
                    this.AddFilterMark(i);
                }
            }
        }

        /// <summary>
        /// 以下、Grid列のヘッダータイトルのハイライト制御を実装
        /// </summary>
        /// <param name="sender">イベント引数</param>
        /// <param name="e">マウス状態</param>
        private void ColumnHeaders_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.FlexGridItem == null)
            {
                return;
            }
            var headerCols = this.FlexGridItem.ColumnHeaders;
            if (headerCols != null)
            {
                if (headerCols.Children.Count < 2)
                {
                    return;
                }
            }

            // Example: moving from column 1 to column 2 finds _ColumPositon = 1, which differs
            // from 2, so column 1 is refreshed, then column 2, and 2 is stored.
            C1.WPF.FlexGrid.HitTestInfo hti = this.FlexGridItem.HitTest(e);
            if (hti != null)
            {
                if ((this._ColumPositon > -1) && (this._ColumPositon != hti.Column))
                {
                    // 以前存在していてなおかつ、違うものになっていたらマークを更新する。
                    this.AddFilterMark(this._ColumPositon);
                }
                if (hti.Column > -1)
                {
                    this.AddFilterMark(hti.Column);
                }

                // Stored even when HitTest reports -1, so after leaving all columns the next move
                // refreshes no previous column.
                this._ColumPositon = hti.Column;
            }
        }

        /// <summary>
        /// 以下、Grid列のヘッダータイトルのハイライト制御を実装
        /// </summary>
        /// <param name="sender">イベント引数</param>
        /// <param name="e">マウス状態</param>
        private void ColumnHeaders_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Header size changes can rebuild the header cells, so the filter icon is set again.
            this.ReCheckAllFilterMark();
        }

        /// <summary>
        /// 以下、フィルタのポップアップが出た時に再度フィルタマーク更新を実装
        /// </summary>
        /// <param name="sender">イベント引数</param>
        /// <param name="e">マウス状態</param>
        private void _fGridFilter_EditorOpened(object sender, EventArgs e)
        {
            // Opening the filter editor can change the header, so the icon is reapplied.
            this.ReCheckAllFilterMark();
        }

        /// <summary>
        /// 以下、フィルタのポップアップが閉じた時に再度フィルタマーク更新を実装
        /// </summary>
        /// <param name="sender">イベント引数</param>
        /// <param name="e">マウス状態</param>
        private void _fGridFilter_EditorClosed(object sender, EventArgs e)
        {
            // After the editor closes the filter may have turned on or off, so the icon is
            // reapplied.
            this.ReCheckAllFilterMark();
        }

        /// <summary>
        /// 言語切り替え通知受信時の実装処理
        /// </summary>
        /// <param name="culture">カルチャ名</param>
        private void LocaleChanged(string culture)
        {
            // 見出し変更
            for (var i = 0; i < this._ResourceNames.Length; i++)
            {
                // Writes the header text of column i in header row 0; the text comes from
                // GetResourceString with the module resource name and the key _ResourceNames[i],
                // and the culture argument is not used. The columns must already exist, which is
                // why SetGridInit calls this only after adding them.
                this.FlexGridItem.ColumnHeaders[0, i] =
                    this._ResourceService.GetResourceString(
                        "NorroBex.Modules.SafetyRelated.Properties.Resources", _ResourceNames[i]);
            }
        }

        /// <summary>
        /// Gridの指定列から、
        /// フィルタが有効であればフィルタ用のアイコンを付加する
        /// </summary>
        /// <param name="col"></param>
        private void AddFilterMark(int col)
        {
            // The catch below swallows only ArgumentNullException, FormatException and
            // NotSupportedException, leaving the icon unchanged; any other exception propagates to
            // the event caller.
            try
            {
                // 除外条件
                if ((this.FlexGridItem == null) || (this.FlexGridItem.Columns.Count <= col))
                {
                    // An index past the last column is ignored, e.g. col = 4 with four columns.
                    return;
                }
                ColumnFilter cf = null;
                // 対象Gridからフィルタ有効がどうか取得する。

                cf = this._C1FlexGridFilter.GetColumnFilter(this.FlexGridItem.Columns[col]);
                // Columns without a filter or with FilterType.None, which here is every column
                // except DispParameterName, keep their header as it is.
                if ((cf == null) || (FilterType.None == cf.FilterType))
                {
                    return;
                }
                var headerCols = this.FlexGridItem.ColumnHeaders;
                Border border = null;
                // A negative index, or one with no matching header child element, also stops here.
                if ((col < 0) || (headerCols.Children.Count < col + 1))
                {
                    return;
                }
                border = headerCols.Children[2] as Border;

                if (border != null)
                {
                    // The header border's child must be a Grid; with any other layout nothing is
                    // changed.
                    Grid containedGrid = border.Child as Grid;
                    if (containedGrid != null)
                    {
                        // Grid上に配置しているコントロールを取得する。
                        var youngestControl = containedGrid.Children.OfType<Image>().FirstOrDefault();
                        // The first Image inside that Grid is taken as the filter icon; with none
                        // there is nothing to switch.
                        if (youngestControl == null)
                        {
                            return;
                        }

                        // 表示しているを切り替える。
                        if (cf.IsActive) // 表示かどうか
                        {
                            // IsActive is true while a filter condition is applied, so the on
                            // image shows that rows are being filtered.
                            youngestControl.Source = this.GetImageSource(_FILTER_ON_MARK);
                        }
                        else
                        {
                            youngestControl.Source = this.GetImageSource(_FILTER_OFF_MARK);
                        }
                    }
                }
            }
            catch (Exception ex)
                when ((ex is ArgumentNullException) || (ex is FormatException) || (ex is NotSupportedException))
            {
            }
        }

        /// <summary>
        /// Gridのアイコンの再表示を行う
        /// </summary>
        private void ReCheckAllFilterMark()
        {
            if (this.FlexGridItem == null)
            {
                return;
            }

            // Queued at Loaded priority, so it runs after the layout and render work that the
            // resize or popup has just queued, by which time the header elements exist; the call
            // returns at once.
            this.FlexGridItem.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (this.FlexGridItem == null)
                {
                    // Checked again because the grid may have been cleared between queuing and
                    // running.
                    return;
                }
                // 今回は対象が1個なので固定
                this.AddFilterMark(this.FlexGridItem.Columns["DispParameterName"].Index);

            }), System.Windows.Threading.DispatcherPriority.Loaded);

        }

        private ImageSource GetImageSource(string imageName)
        {
            // The converter parses a URI string into an ImageSource loaded from this module's
            // resources.
            ImageSourceConverter imageSourceConverter = new ImageSourceConverter();

            string pathFormat = "pack://application:,,,/NorroBex.Modules.SafetyRelated;component/Images/{0}";
            // The file name is appended to the Images folder path, e.g. Filter_Off.png becomes
            // .../component/Images/Filter_Off.png.
            string path = string.Format(pathFormat, imageName);

            // A failed conversion surfaces as an exception, and AddFilterMark catches the three
            // exception types it lists.
            return (ImageSource)imageSourceConverter.ConvertFromString(path);
        }

        #endregion

        #region Button Events
        /// <summary>
        /// OKボタンクリック時処理
        /// </summary>
        private void OKBtnClicked()
        {
            // Only raises the close flag; this screen shows values and sends nothing back.
            this.CloseWindow = true;
        }
        #endregion

        #endregion

        #endregion
    }
}
