/*
 * Drives a window that lists registered support models, shows details for the selected one and
 * shows the latest log. All data comes through SupportModelModel: UpDateDataGrid reads the
 * registered list, sorts it with CompareByModel, rebuilds the row objects and then reloads the
 * log. AddModelClick runs the add step and reloads the list only when the count of registered
 * items has changed. Grid commands receive the view itself as their parameter and resize rows
 * after each data change, while ChangeSelection rebuilds the detail rows for the selected model.
 * _modellist and _modelNameList carry state from the last successful load into the language dialog
 * and into row construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Interfaces;
using NorroBex.Models;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NorroBex.GridCellFactorys;
using NorroBex.Views;
using Application = System.Windows.Application;

namespace NorroBex.ViewModels
{
    internal class SupportModelViewModel : BindableBase, ISupportModelViewModel, IDisposable
    {
        /// <summary>
        /// Backs CloseWindow; it starts false and only CloseClick sets it.
        /// </summary>
        private bool _closeWindow;

        /// <summary>
        /// The three collections below are replaced with new instances rather than edited in place
        /// (except for Clear calls), so the setters raise the change notification that rebinds the
        /// grids.
        /// </summary>
        private ObservableCollection<ModelItemRowData> _modelListData;
        private ObservableCollection<DetailItemRowData> _detailListData;
        private ObservableCollection<LogItemRowData> _logListData;
        private DelegateCommand<object> _loadedCommand;
        private DelegateCommand<object> _selectGridChangedCommand;
        private DelegateCommand<object> _sortedGridColumnCommand;
        private DelegateCommand<object> _sortedDetailGridColumnCommand;
        private DelegateCommand<object> _addModelClickCommand;
        private DelegateCommand _ModelLangClickCommand;
        private DelegateCommand _logOutputClickCommand;
        private DelegateCommand _closeClickCommand;

        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly SupportModelModel _model;
        /// <summary>
        /// Raw items from the last successful UpDateDataGrid call, already sorted because the sort
        /// runs on the same list object; handed to the display-language dialog.
        /// </summary>
        private List<ItemIncDB> _modellist;

        /// <summary>
        /// Resource base name used for every message and header lookup in this class.
        /// </summary>
        private readonly string resxName = "NorroBex.Properties.Resources";
        private readonly IApplicationInfoService _applicationInfoService;
        private bool _disposed;
        /// <summary>
        /// Maps servo_id to the display string of the first row seen with that id; each
        /// ModelItemRowData receives it while it is still being filled, and it is only cleared on a
        /// read error or on dispose, so ids from earlier loads remain.
        /// </summary>
        Dictionary<int, string> _modelNameList = new Dictionary<int, string>();

        public bool CloseWindow
        {
            get
            {
                return _closeWindow;
            }
            set
            {

                // BindableBase.SetProperty raises PropertyChanged only when the value actually
                // changes, so setting true twice notifies once.
                SetProperty(ref _closeWindow, value);
            }
        }
        public ObservableCollection<ModelItemRowData> ModelListData
        {
            get
            {
                return _modelListData;
            }
            set
            {
                SetProperty(ref _modelListData, value);
            }
        }
        public ObservableCollection<DetailItemRowData> DetailListData
        {
            get
            {
                return _detailListData;
            }
            set
            {
                SetProperty(ref _detailListData, value);
            }
        }
        public ObservableCollection<LogItemRowData> LogListData
        {
            get
            {
                return _logListData;
            }
            set
            {
                SetProperty(ref _logListData, value);
            }
        }
        /// <summary>
        /// Each command below is created lazily on first access and the same instance is returned
        /// afterwards; every Can method returns true, so the commands are always enabled.
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                if (_loadedCommand == null)
                    _loadedCommand = new DelegateCommand<object>(Loaded, CanLoaded);

                return _loadedCommand;
            }
        }

        public ICommand SelectionGridChangedCommand
        {
            get
            {
                if (_selectGridChangedCommand == null)
                    _selectGridChangedCommand = new DelegateCommand<object>(ChangeSelection);

                return _selectGridChangedCommand;
            }
        }
        public ICommand SortedGridColumnCommand
        {
            get
            {
                if (_sortedGridColumnCommand == null)
                    _sortedGridColumnCommand = new DelegateCommand<object>(SortedColumn);

                return _sortedGridColumnCommand;
            }
        }
        public ICommand SortedDetailGridColumnCommand
        {
            get
            {
                if (_sortedDetailGridColumnCommand == null)
                    _sortedDetailGridColumnCommand = new DelegateCommand<object>(SortedDetailColumn);

                return _sortedDetailGridColumnCommand;
            }
        }
        public ICommand AddModelClickCommand
        {
            get
            {
                if (_addModelClickCommand == null)
                    _addModelClickCommand = new DelegateCommand<object>(AddModelClick, CanAddModelClick);

                return _addModelClickCommand;
            }
        }
        public ICommand ModelLangClickCommand
        {
            get
            {
                if (_ModelLangClickCommand == null)
                    _ModelLangClickCommand = new DelegateCommand(ModelLangClick, CanModelLangClick);

                return _ModelLangClickCommand;
            }
        }
        public ICommand LogOutputClickCommand
        {
            get
            {
                if (_logOutputClickCommand == null)
                    _logOutputClickCommand = new DelegateCommand(LogOutputClick, CanLogOutputClick);

                return _logOutputClickCommand;
            }
        }
        public ICommand CloseClickCommand
        {
            get
            {
                if (_closeClickCommand == null)
                    _closeClickCommand = new DelegateCommand(CloseClick, CanCloseClick);

                return _closeClickCommand;
            }
        }

        public SupportModelViewModel(IUnityContainer container)
        {
            _container = container;
            // The model and the resolved services are fixed for the lifetime of this view model;
            // only the collections and _modellist are reassigned later.
            _model = new SupportModelModel(_container);
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _resourceService = _container.Resolve<IResourceService>();

            ModelListData = new ObservableCollection<ModelItemRowData>();
            DetailListData = new ObservableCollection<DetailItemRowData>();
            LogListData = new ObservableCollection<LogItemRowData>();

            _applicationInfoService = _container.Resolve<IApplicationInfoService>();
            _modellist = new List<ItemIncDB>();
        }

        private bool CanLoaded(object parameter)
        {
            return true;
        }
        private void Loaded(object parameter)
        {
            // Loads the data first so the row count checked below reflects the freshly read list.
            UpDateDataGrid();

            var view = parameter as SupportModelView;
            // The Rows.Count guard keeps AutoSizeRows from being called with the range 0 to -1 on
            // an empty grid.
            if (view != null && view.modelListGrid.Rows.Count > 0)
            {
                //セル色付け
                view.modelListGrid.CellFactory = new SupportModelStatusCellFactory();
                var Rowcnt = view.modelListGrid.Rows.Count;
                view.modelListGrid.AutoSizeRows(0, Rowcnt-1, 0, true);

                // Selecting row 0 and calling ChangeSelection directly fills the detail grid, but
                // ChangeSelection also selects the detail tab, so the log tab is reselected
                // afterwards and ends up visible.
                view.modelListGrid.SelectedIndex = 0;
                view.logMessageGrid.SelectedIndex = -1;
                ChangeSelection(parameter);
                view.tabLog.IsSelected = true;
                view.modelListGrid.Focus();

                view.modelListGrid.UpdateLayout();
            }
        }

        private bool CanAddModelClick(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Detects whether anything was added by comparing a count before and after AddSupootModel,
        /// using the file-based counter when CheckADE32 is true and the model's own count
        /// otherwise.
        /// </summary>
        private void AddModelClick(object parameter)
        {
            var view = parameter as SupportModelView;

            // Empties the log grid before the add step so the log shown afterwards comes only from
            // the fresh read in UpdateLogGrid(false).
            UpdateLogGrid( true );

            // Row count before the add; after the reload, the row at this index is the first one
            // beyond the old count in sorted order.
            var preIndex = ModelListData.Count;
            if ( _applicationInfoService.CheckADE32() )
            {
                // ファイルベース
                var oldfilecnt = JaltaviaSupportModelManager.GetAlreadyAddRegistFileCount();

                _model.AddSupootModel();

                var filecnt = JaltaviaSupportModelManager.GetAlreadyAddRegistFileCount();
                // Equal counts mean nothing was registered, so only the log is reloaded and the
                // model list is left as it was.
                if ( oldfilecnt == filecnt )
                {
                    // 追加を行っていない
                    UpdateLogGrid( false );

                    this.UpdateGridLayout( view.logMessageGrid );

                    return ;
                }
            }
            else
            {
                // DBベース
                var oldfilecnt = _model.GetSupportFileCount();

                _model.AddSupootModel();

                var dbfilecnt = _model.GetSupportFileCount();
                if ( oldfilecnt == dbfilecnt )
                {
                    // 追加を行っていない
                    UpdateLogGrid( false );

                    this.UpdateGridLayout( view.logMessageGrid );

                    return ;
                }
            }
            // Reached only when the count changed; this rereads the whole list and also reloads
            // the log.
            UpDateDataGrid();

            if (view != null && view.modelListGrid.Rows.Count > 0)
            {
                view.modelListGrid.AutoSizeRows(0, view.modelListGrid.Rows.Count - 1, 0, true);
                // Example: 5 rows before and 7 after scrolls to the last row (index 6) and selects
                // index 5.
                if (preIndex < ModelListData.Count)
                {
                    view.modelListGrid.ScrollIntoView(view.modelListGrid.Rows.Count - 1, 0);
                    view.modelListGrid.SelectedIndex = preIndex;
                    view.tabLog.IsSelected = true;
                }
                
                view.modelListGrid.UpdateLayout();

                // ログ一覧
                this.UpdateGridLayout( view.logMessageGrid );
            }
        }

        private bool CanLogOutputClick()
        {
            return true;
        }
        /// <summary>
        /// Collects one message per row in the current display order and passes the whole list to
        /// the model in a single call.
        /// </summary>
        private void LogOutputClick()
        {
            var messageList = new List<string>();
            foreach (var model in ModelListData)
            {
                messageList.Add(model.GetLogOutputMessage());
            }
            _model.PutSupportModelLogOutput(messageList);
        }

        private bool CanCloseClick()
        {
            return true;
        }
        private void CloseClick()
        {
            CloseWindow = true;
        }

        /// <summary>
        /// Public so the owner can call it when the window ends; the cooperation file is deleted
        /// whether or not the notice was shown.
        /// </summary>
        public void DispEndMessage()
        {
            // The reboot notice is shown at most once, however many rows need a reboot.
            foreach ( var model in ModelListData )
            {
                if ( model.Status_id == SupportModelStatus.RebootEequired )
                {
                    var msg = _resourceService.GetResourceString( resxName, "SupportEndMessage" );

                    _messageBoxService.ShowMsg( msg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );

                    break;
                }
            }
            _model.DeleteCooperationFile();
        }

        /// <summary>
        /// Handles a sort on the model grid; sorting can reorder rows of different heights, so row
        /// sizes are recalculated.
        /// </summary>
        private void SortedColumn(object parameter)
        {
            var view = parameter as SupportModelView;
            if (view != null && view.modelListGrid.Rows.Count > 0)
            {
                view.modelListGrid.AutoSizeRows(0, view.modelListGrid.Rows.Count - 1, 0, true);

                view.modelListGrid.UpdateLayout();
            }
        }
        /// <summary>
        /// Returns without changes when there is no view or no selection, so the previous detail
        /// rows stay visible.
        /// </summary>
        private void ChangeSelection(object parameter)
        {
            var view = parameter as SupportModelView;

            if ( view == null || view.modelListGrid.SelectedItem == null )
            {
                return ;
            }


            var data = view.modelListGrid.SelectedItem as ModelItemRowData;
            if ( data == null )
            {
                return;
            }
            ObservableCollection < DetailItemRowData > newDetailListData = new ObservableCollection<DetailItemRowData>();

            // Four rows are always built (model, version date, tool version, language), each with
            // a header string read from the resources.
            newDetailListData.Add(new DetailItemRowData(_resourceService.GetResourceString(resxName, "SupportHeaderModel"), data.Disp_str));
            newDetailListData.Add(new DetailItemRowData(_resourceService.GetResourceString(resxName, "SupportHeaderVer"), data.Db_date));
            newDetailListData.Add(new DetailItemRowData(_resourceService.GetResourceString(resxName, "SupportHeaderToolVer"), data.Tool_ver));
            newDetailListData.Add(new DetailItemRowData(_resourceService.GetResourceString(resxName, "SupportHeaderLang"), data.Lang));
            //合成DBタイプの場合、構成機種を追加
            if ( data.Db_type == (int)JaltaviaDBType.DBTYPE_YDDB || data.Db_type == (int)JaltaviaDBType.DBTYPE_YDKB || data.Db_type ==(int)JaltaviaDBType.DBTYPE_ACADB )
            {
                newDetailListData.Add(new DetailItemRowData(_resourceService.GetResourceString(resxName, "SupportHeaderCombi"), data.CombiModelNames));
            }

            // Assigning a new collection, rather than adding to the bound one, replaces the detail
            // grid contents in one change notification.
            DetailListData = newDetailListData;

            // Clears the detail selection so no detail row appears highlighted after switching
            // models.
            view.dataDetailGrid.SelectedIndex = -1;
 
            //サイズをセット
            view.dataDetailGrid.AutoSizeRows(0, view.dataDetailGrid.Rows.Count - 1, 0, true);
            view.dataDetailGrid.UpdateLayout();
            view.tabDetail.IsSelected = true;

        }
        /// <summary>
        /// Same row resize as SortedColumn, applied to the detail grid after it is sorted.
        /// </summary>
        private void SortedDetailColumn(object parameter)
        {
            var view = parameter as SupportModelView;
            if (view != null && view.dataDetailGrid.Rows.Count > 0)
            {
                view.dataDetailGrid.AutoSizeRows(0, view.dataDetailGrid.Rows.Count - 1, 0, true);

                view.dataDetailGrid.UpdateLayout();
            }
        }

        /// <summary>
        /// Public so it can be called from outside the command handlers; it also runs on load and
        /// after a successful add.
        /// </summary>
        public void UpDateDataGrid()
        {


            // 機種登録済みの取得
            List<ItemIncDB> resultList;
            {
                resultList = new List<ItemIncDB>();
                // A non-zero result is treated as a read failure; the list filled so far is then
                // discarded.
                int result = _model.GetSupportModelList(resultList);

                if ( result != 0 )
                {
                    // エラーが発生した
                    var message = _resourceService.GetResourceString(resxName, "SupportDatabaseReadError");
                    _messageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    // On error the name map is cleared but ModelListData and _modellist keep their
                    // previous contents, and the log is not reloaded.
                    _modelNameList.Clear();

                    return;
                }

                this._modellist = resultList;

                // Sorting after the assignment still sorts _modellist, because both names refer to
                // the same List instance.
                resultList.Sort( CompareByModel );
            }

            // Clears the currently bound collection before it is replaced, so the old rows are
            // emptied as well as unbound.
            ModelListData.Clear();
            ObservableCollection < ModelItemRowData > newDetailListData = new ObservableCollection<ModelItemRowData>();
            newDetailListData.Clear();
            
            // データに追加
            foreach ( ItemIncDB modelData in resultList )
            {
                // データに追加
                ModelItemRowData newData = new ModelItemRowData( _resourceService, _modelNameList, modelData );

                newDetailListData.Add( newData );
                // ContainsKey prevents the exception Dictionary.Add would throw on a repeated
                // servo_id; the first display string for an id is kept.
                if ( !_modelNameList.ContainsKey( newData.servo_id ) )
                {
                    _modelNameList.Add( newData.servo_id, newData.Disp_str );
                }
            }

            ModelListData = newDetailListData;

            // ロググリッドを更新する
            UpdateLogGrid( false );
        }

        /// <summary>
        /// ロググリッドを更新する
        /// </summary>
        /// <remarks>
        /// ログ出力フォルダから、最新ログファイルを読み込んで表示する
        /// </remarks>
        private void UpdateLogGrid(bool IsClear)
        {
            // With IsClear true, the list stays empty, so the log grid is set to an empty
            // collection instead of being read.
            var resultList = new List<string>();
            if ( !IsClear )
            {
                _model.GetSupportModelLastLog( resultList );
            }

            // 取得した内容をグリッドに追加
            ObservableCollection < LogItemRowData > logdata = new ObservableCollection<LogItemRowData>();
            foreach ( string logData in resultList )
            {
                logdata.Add( new LogItemRowData(logData) );
            }
            LogListData = logdata;
        }

        /// <summary>
        /// グリッドレイアウトを更新する
        /// </summary>
        /// <param name="grid">グリッド</param>
        private void UpdateGridLayout(C1.WPF.FlexGrid.C1FlexGrid grid)
        {
            // A null grid or a grid with no rows is left unchanged.
            if ( grid != null && grid.Rows.Count > 0 )
            {
                grid.AutoSizeRows(0, grid.Rows.Count - 1, 0, true);

                grid.UpdateLayout();
            }
        }

        /// <summary> 比較処理 機種IDでの比較 </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        static int CompareByModel( ItemIncDB x, ItemIncDB y)
        {
            // Entries that need a reboot are pushed after every other entry before type or name is
            // compared, so newly added models always end up at the bottom of the list.
            if ( x.Status_id == SupportModelStatus.RebootEequired && y.Status_id != SupportModelStatus.RebootEequired )
            {
                return 1;
            }
            if ( y.Status_id == SupportModelStatus.RebootEequired && x.Status_id != SupportModelStatus.RebootEequired )
            {
                return -1;
            }

            // 機種IDが同じ場合は機種名で比較
            if (x.Db_type == y.Db_type)
            {
                return x.Disp_str.CompareTo(y.Disp_str);
            }

            // モデルでの比較
            return x.Db_type - y.Db_type;
        }



        private bool CanModelLangClick()
        {
            return true;
        }

        /// <summary>
        /// 表示言語設定
        /// </summary>
        private void ModelLangClick()
        {
            //ダイアログ
            var window = new DialogWindow(DialogWindow.DialogWindowStyle.DISABLE_NINMAX);
            // The dialog receives the list from the last successful load, not a fresh read.
            var content = new DispLangSettingView(_container, _modellist);
            window.Content = content;
            // FindResource throws if "DialogWindowStyle" is not found in the application's
            // resources.
            window.Style = Application.Current.FindResource("DialogWindowStyle") as Style;

            if (content is ISwView)
            {
                var view = content as ISwView;
                window.Title = view.Title;
                // The window adds the caption height and four times the resize frame border width
                // to the content height, and four times the border width to the content width;
                // this sizing applies only when the content implements ISwView.
                window.Height = view.Height + SystemParameters.CaptionHeight + SystemParameters.ResizeFrameVerticalBorderWidth * 4;
                window.Width = view.Width + SystemParameters.ResizeFrameVerticalBorderWidth * 4;
            }

            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Visibility = Visibility.Visible;
            // ShowDialog blocks until the dialog is closed, with the main window as owner so the
            // dialog is centred over it.
            window.ShowDialog();
        }

        #region Dispose周り

        // 仮想メソッドを使用して、派生クラスに追加の解放を許可
        protected virtual void Dispose(bool disposing)
        {
            // 重複呼び出しを検出（IDisposableの実装）
            if (_disposed)
            {
                return;
            }

            // Setting the flag before any cleanup makes a second Dispose call, or the finalizer
            // after Dispose, do nothing.
            _disposed = true;

            // Only an explicit Dispose clears the collections; the finalizer path touches no other
            // objects.
            if (disposing)
            {
                // マネージリソースを解放
                ModelListData.Clear();
                DetailListData.Clear();
                LogListData.Clear();
                _modelNameList.Clear();
            }
        }

        // 破棄可能なパターンを正しく実装するためにコードを追加。
        public void Dispose()
        {
            // この順序を変更しないでください。
            Dispose(true);
            // After explicit disposal the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only if Dispose was never called, and then only sets the disposed flag.
        /// </summary>
        ~SupportModelViewModel()
        {
            // この順序を変更しないでください。パフォーマンスを向上させるには、上記の Dispose(bool disposing) を呼び出します。
            Dispose(false);
        }

        #endregion


    }
}
