/*
 * Hosts the function dialog as an ISwView: the constructor resolves IFunctionViewModel from the
 * container, keeps it in a field and sets it as the data context. Every key press is packed with
 * this view's help file and ID and sent to the view model's key-down command, which the existing
 * comment ties to F1 help. Dispose releases the view model once and clears the data context; the
 * finalizer runs the same path without touching managed objects.
 */
using System;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.Views
{
    /// <summary>
    /// 機能ダイアログのビュー
    /// </summary>
    public partial class FunctionView : UserControl, ISwView, IDisposable, IHelpParameter
    {
        /// <summary>
        /// ヘルプファイル名
        /// </summary>
        private string _helpFileName = "0297";
        /// <summary>
        /// ヘルプID
        /// </summary>
        private string _helpIdName = "ID10287";
        /// <summary>
        /// 検索フラグ
        /// </summary>
        private bool _nextFind = false;
        /// <summary>
        /// ビューモデル
        /// </summary>
        private IFunctionViewModel _viewModel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unity</param>
        public FunctionView(IUnityContainer container)
        {
            //モデルの生成
            _viewModel = container.Resolve<IFunctionViewModel>();
            DataContext = _viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// キー入力をビューモデルへ渡す(F1でこのビューのヘルプを開く)
        /// </summary>
        private void UserControl_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // A new KeyControlData per key press carries the current help properties, so changes
            // to HelpFileName or HelpIdName take effect on the next key.
            KeyControlData data = new KeyControlData();
            data.HelpFileName = HelpFileName;
            data.HelpIdName = HelpIdName;
            // The view model must also implement IKeyDownService; otherwise the cast below throws.
            data.arg = e;
            ((IKeyDownService)_viewModel).KeyDownCommand.Execute(data);
        }

        #region タイトル

        public string Title
        {
            get { return Properties.Resources.FunctionTitle; }
        }

        public string DockPosition
        {
            get
            {
                return "";
            }
        }

        #endregion

        /// <summary>
        /// The explicit ISwView member just forwards to the control's own DataContext.
        /// </summary>
        object ISwView.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        #region リソース解放

        private bool _disposed;
        /// <summary>
        /// _disposed is set before any release so a second call, from Dispose or the finalizer,
        /// returns at once; with disposing false only the flag changes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _disposed = true;
            if (disposing)
            {
                ((IDisposable)_viewModel).Dispose();
                _viewModel = null;
                DataContext = null;
            }
        }
        ~FunctionView()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #region ヘルプ情報
        public string HelpFileName
        {
            get { return _helpFileName; }
            set { _helpFileName = value; }
        }
        public string HelpIdName
        {
            get { return _helpIdName; }
            set { _helpIdName = value; }
        }
        public bool NextFind
        {
            get { return _nextFind; }
            set { _nextFind = value; }
        }
        #endregion
    }
}
