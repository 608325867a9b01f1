/*
 * Supplies the data for the danger notes dialog. The constructor resolves the resource service,
 * reads the window and icon titles, and fills DNGList with five notes through CreateNotes, all
 * before any view binds. OK sets OKFlg and then CloseWindow, while Cancel sets only CloseWindow,
 * so OKFlg is what tells the two apart. Dispose clears and drops the note list. ImageSource and
 * both commands are created lazily on first read and then cached.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Ripple.DataItem;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Brushes = System.Windows.Media.Brushes;
using ItemDengerNote = NorroBex.Modules.Tuning.DataItem.ItemDengerNote;

namespace NorroBex.Modules.Ripple.Controls
{
    public class ucDengerNotesViewModel : BindableBase, IDisposable
    {
        #region Fields and Descriptions

        /// <summary>
        /// Resource base name passed to every GetResourceString call in this class.
        /// </summary>
        private readonly String _resxName = "NorroBex.Modules.Ripple.Properties.Resources";
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;

        private bool _CloseWindow;
        private string _WindowTitle = string.Empty;
        private BitmapSource _imageSource;
        private string _IconTitle = string.Empty;
        /// <summary>
        /// Starts as an empty list so DNGList is never null before CreateNotes runs; CreateNotes
        /// replaces it and Dispose sets it to null.
        /// </summary>
        private List<ItemDengerNote> _DNGList = new List<ItemDengerNote>();
        
        #endregion //Fields and Descriptions

        #region Constructor and Destructor

        #endregion //Constructor and Destructor

        #region Properties
        /// <summary>
        /// Window Close
        /// </summary>
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            // SetProperty raises PropertyChanged only when the value changes, so setting true a
            // second time sends no notification.
            set { SetProperty(ref _CloseWindow, value); }
        }

        /// <summary>
        /// WindowTitle
        /// </summary>
        public string WindowTitle
        {
            get { return _WindowTitle; }
            set { SetProperty(ref _WindowTitle, value); }
        }

        public BitmapSource ImageSource
        {
            get
            {
                // The system warning icon is converted from its handle on the first read and
                // cached, so every later read returns the same BitmapSource.
                if (_imageSource == null)
                {
                    _imageSource = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Warning.Handle,
                        Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
                return _imageSource;
            }
        }

        public string IconTitle
        {
            get { return _IconTitle; }
            set { SetProperty(ref _IconTitle, value); }
        }

        /// <summary>
        /// SetProperty compares references, so changing the list in place raises no notification;
        /// only assigning a different list does.
        /// </summary>
        public List<ItemDengerNote> DNGList
        {
            get { return _DNGList; }
            set { SetProperty(ref _DNGList, value); }
        }
        #endregion  //Properties

        // commands--------------------------------------------

        private ICommand _CommandOK;
        public ICommand CommandOK
        {
            get
            {
                // Built once on first read, so every binding gets the same command instance.
                if (_CommandOK == null)
                    _CommandOK = new DelegateCommand(OnOK);
                return _CommandOK;
            }
        }

        /// <summary>
        /// Same lazy, cached creation as CommandOK.
        /// </summary>
        private ICommand _CommandCancel;
        public ICommand CommandCancel
        {
            get
            {
                if (_CommandCancel == null)
                    _CommandCancel = new DelegateCommand(OnCancel);
                return _CommandCancel;
            }
        }


        /// <summary>
        /// Public Field
        /// </summary>
        public bool OKFlg = false;       // OK/Cancel Flg

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ucDengerNotesViewModel(IUnityContainer container)
        {
            this._container = container;
            // Every later title and note lookup uses this service, so the container must be able
            // to resolve it here.
            this._resourceService = container.Resolve<IResourceService>();
            WindowTitle = _resourceService.GetResourceString(_resxName, "RIPPLE_TITLE");
            IconTitle = _resourceService.GetResourceString(_resxName, "DN_ICON_TITLE_DANGER");
            // Runs inside the constructor, so DNGList already holds all five notes when the view
            // first reads it.
            CreateNotes();
        }

        // methods ****************************************************
        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        private void OnOK()
        {
            // OKFlg is set before CloseWindow, so anything reacting to the close already sees the
            // accepted state.
            OKFlg = true;
            this.CloseWindow = true;

        }

        /// <summary>
        /// Cancelボタンクリック時の処理
        /// </summary>
        private void OnCancel()
        {
            // Leaves OKFlg false, so only the OK path marks acceptance.
            this.CloseWindow = true;
        }

        /// <summary>
        /// DataGrid作成処理
        /// </summary>
        private void CreateNotes()
        {
            // Builds a fresh list and assigns it once at the end, so the view gets one
            // notification for the whole set.
            List<ItemDengerNote> items = new List<ItemDengerNote>();
            ItemDengerNote item = null;

            // Only this first note sets a head title and makes it visible; the other four leave
            // those members at the ItemDengerNote defaults.
            item = new ItemDengerNote();
            item.DNGTitleHead = _resourceService.GetResourceString(_resxName, "DN_NOTE_H1");
            item.VisibilityTitleHead = Visibility.Visible;
            item.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_T1");
            item.DNGTitleForeground = Brushes.Red;
            item.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_N1");
            items.Add(item);

            item = new ItemDengerNote();
            item.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_T2");
            item.DNGTitleForeground = Brushes.Red; 
            item.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_N2");
            items.Add(item);

            item = new ItemDengerNote();
            item.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_T3");
            item.DNGTitleForeground = Brushes.Red; 
            item.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_N3");
            items.Add(item);

            item = new ItemDengerNote();
            item.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_T4");
            item.DNGTitleForeground = Brushes.Red; 
            item.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_N4");
            items.Add(item);

            item = new ItemDengerNote();
            item.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_T5");
            item.DNGTitleForeground = Brushes.Red; 
            item.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_N5");
            items.Add(item);

            // A new list reference, so SetProperty always raises the notification here.
            DNGList = items;
        }

        #region IDisposable Support

        /// <summary>
        /// Stops a second Dispose call from repeating the cleanup.
        /// </summary>
        private bool disposedValue = false;        // ダブルディスポーズを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // After this branch DNGList reads as null, so nothing may use the list after
                // disposal.
                if (disposing)
                {
                    // The null check is needed because the public setter can assign null.
                    if (this.DNGList != null)
                    {
                        this.DNGList.Clear();
                    }
                    this.DNGList = null;
                }

                // Set whether or not disposing is true, so any later call returns at once.
                disposedValue = true;
            }
        }

        /// <summary>
        /// このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}
