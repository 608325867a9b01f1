/*
 * Lets the user choose which axes to import from a file. The window wraps its view model as
 * DataContext and disposes it with the window. Each SelectAxisItem row holds a component ID, a
 * servo name, an axis name that shows an optional bracketed comment, and a check flag. The view
 * model resolves the resource service from the container to set the title and takes the servo name
 * from the first item. OK collects the checked rows' IDs into ListSelectCompId, then sets ClickOK
 * and CloseWindow; Cancel only sets CloseWindow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.CDOMonitor.Controls
{
    /// <summary>
    /// ucImportFileAxisSelectWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucImportFileAxisSelectWindow : Window, IDisposable
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>>
        public ucImportFileAxisSelectWindow(ucImportFileAxisSelectWindowViewModel inputVM)
        {
            //VMの設定
            this.ImportFileAxisSelectWinVM = inputVM;
            // The view model is the DataContext before the XAML content is built.
            InitializeComponent();
        }

        internal ucImportFileAxisSelectWindowViewModel ImportFileAxisSelectWinVM
        {
            get
            {
                // Yields null once Dispose has cleared the DataContext.
                return DataContext as ucImportFileAxisSelectWindowViewModel;
            }
            set
            {
                DataContext = value;
            }
        }

        public void Dispose()
        {
            if (ImportFileAxisSelectWinVM != null)
            {
                // Disposing and then detaching makes a second Dispose call do nothing.
                ImportFileAxisSelectWinVM.Dispose();
            }
            ImportFileAxisSelectWinVM = null;
        }
    }

    /// <summary>
    /// インポートファイル選択用のアイテムクラス
    /// </summary>
    public class SelectAxisItem
    {
        /// <summary>
        /// サーボ情報・軸情報に紐づくコンポーネントID
        /// </summary>
        public uint CompornentId { get; set; }

        /// <summary>
        /// サーボ情報
        /// </summary>
        public string ServoNm { get; set; }

        /// <summary>
        /// 軸情報
        /// </summary>
        private string _AxisNm = string.Empty;
        public string AxisNm
        {
            get
            {
                // The comment is appended only when it is set. Example: name "Axis1" with comment
                // "note" reads "Axis1 [note]"; with a null or empty comment it reads just "Axis1".
                var axisName = this._AxisNm;
                if (!string.IsNullOrEmpty(this.AxisComments))
                {
                    axisName = axisName + " [" + this.AxisComments + "]";
                }
                return axisName;
            }
            set
            {
                // Stores the value as given; the bracketed comment is added only when reading.
                this._AxisNm = value;
            }
        }

        /// <summary>
        /// 軸情報の後ろの[]内に表示するコメント
        /// </summary>
        public string AxisComments { get; set; }

        /// <summary>
        /// 軸情報をチェックした時のチェック値
        /// true：チェックされた
        /// false：チェックされていない
        /// </summary>
        public bool IsCheced { get; set; }

    }

    /// <summary>
    /// MonitorViewer ucImportFileAxisSelectWindowデータビューモデルクラス
    /// </summary>
    public class ucImportFileAxisSelectWindowViewModel : BindableBase, IDisposable
    {
        #region メンバ変数
        private readonly IUnityContainer _container;
        /// <summary>
        /// Resolved from the container in the constructor; used only for the window title.
        /// </summary>
        private readonly IResourceService _resourceService;
        private string _windowTitle;
        private string _srvoInfoName;
        /// <summary>
        /// Replaced by a copy of the constructor's items.
        /// </summary>
        public ObservableCollection<SelectAxisItem> _ItemsAxis = new ObservableCollection<SelectAxisItem>();

        private bool _closeWindow;

        private DelegateCommand _BtnOKCommand;

        private DelegateCommand _BtnCancelCommand;
        #endregion
        #region パブリックプロパティ
        /// <summary>
        /// ウインドウタイトル
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return _windowTitle;
            }
            set
            {
                SetProperty(ref _windowTitle, value);
            }
        }

        /// <summary>
        /// サーボ情報名称
        /// </summary>
        public string ServoInfoName
        {
            get
            {
                return _srvoInfoName;
            }
            set
            {
                SetProperty(ref _srvoInfoName, value);
            }
        }

        /// <summary>
        /// 軸情報
        /// </summary>
        public ObservableCollection<SelectAxisItem> ItemsAxis
        {
            get
            {
                return _ItemsAxis;
            }
            set
            {
                this.SetProperty(ref _ItemsAxis, value);
            }
        }

        /// <summary>
        /// ウインドウクローズ
        /// </summary>
        public bool CloseWindow
        {
            get
            {
                return _closeWindow;
            }
            set
            {
                SetProperty(ref _closeWindow, value);
            }
        }

        /// <summary>
        /// Call側へ渡す情報
        /// </summary>
        public bool ClickOK { get; set; }  // false : cancel , true : OK
        /// <summary>
        /// null until OK is clicked.
        /// </summary>
        public List<uint> ListSelectCompId { get; set; }

        public ICommand BtnOKCommand
        {
            get
            {
                // Built lazily and reused on later reads.
                if (_BtnOKCommand == null)
                {
                    _BtnOKCommand = new DelegateCommand(ClickOKBtn);
                }
                return _BtnOKCommand;
            }
        }

        public ICommand BtnCancelCommand
        {
            get
            {
                if (_BtnCancelCommand == null)
                {
                    _BtnCancelCommand = new DelegateCommand(ClickCancelBtn);
                }
                return _BtnCancelCommand;
            }
        }

        #endregion パブリックプロパティ

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ucImportFileAxisSelectWindowViewModel(IUnityContainer container, ObservableCollection<SelectAxisItem> itemsAxis)
        {
            _container = container;
            // The container must be able to resolve IResourceService, or construction fails here.
            _resourceService = _container.Resolve<IResourceService>();
            //表示Window情報
            this.WindowTitle = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "IMPFILEAXISSELECTWINDOW_TITLE");
            // Only the first item's servo name is shown, and an empty itemsAxis throws here.
            this.ServoInfoName = itemsAxis[0].ServoNm;

            ClickOK = false;

            // The list is a new collection, but it holds the same item objects, so check flags set
            // in the dialog also show on the caller's items.
            this.ItemsAxis = new ObservableCollection<SelectAxisItem>(itemsAxis);
        }

        #endregion　コンストラクタ
        #region コマンド処理
        /// <summary>
        /// Okボタンクリック処理
        /// </summary>
        private void ClickOKBtn()
        {
            // Keeps list order. Example: rows with IDs 3, 5 and 8 where 5 and 8 are checked give
            // [5, 8]. No checked rows gives an empty list.
            List<SelectAxisItem> selectListItems = ItemsAxis.Where(x => x.IsCheced).ToList();

            this.ListSelectCompId = new List<uint>();
            foreach (var item in selectListItems)
            {
                this.ListSelectCompId.Add(item.CompornentId);
            }

            // Both results are set before CloseWindow so the caller can read them when the window
            // closes.
            ClickOK = true;
            CloseWindow = true;
        }

        /// <summary>
        /// キャンセルボタンクリック処理
        /// </summary>
        private void ClickCancelBtn()
        {
            // Cancel leaves ClickOK false and ListSelectCompId null.
            CloseWindow = true;
        }
        #endregion
        private bool _disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Only marks the instance as disposed; nothing is released here.
            _disposed = true;
        }

        // unmanaged resources finalizer
        ~ucImportFileAxisSelectWindowViewModel()
        {
            // The finalizer path passes false.
            Dispose(false);
        }

        #region Method(Public)
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // An explicit dispose makes the finalizer unnecessary, so the runtime is told to skip
            // it.
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
