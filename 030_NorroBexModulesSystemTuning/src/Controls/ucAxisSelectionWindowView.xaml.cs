/*
 * Code-behind for the axis-selection dialog window. The constructor only loads the XAML layout.
 * The view model is passed in and read back through the window's DataContext, so every binding in
 * the window resolves against the instance assigned last.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SystemTuning.Events;

namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// ucAxisSelectionWindowView.xaml の相互作用ロジック
    /// </summary>
    public partial class ucAxisSelectionWindowView : Window, IDisposable
    {

        #region 初期化
        public ucAxisSelectionWindowView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ViewModelを設定・取得する
        /// </summary>
        internal ucAxisSelectionWindowViewModel AxisSelectionWindowVM
        {
            set
            {
                // Replacing the DataContext moves every XAML binding in the window over to the new
                // view model at once.
                this.DataContext = value;
            }
            get
            {
                // Returns null when the DataContext is unset or holds another type, because the
                // cast uses as.
                return this.DataContext as ucAxisSelectionWindowViewModel;
            }
        }


        #endregion


        #region DISPOSE

        /// <summary>
        /// リソースの開放を行います
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
