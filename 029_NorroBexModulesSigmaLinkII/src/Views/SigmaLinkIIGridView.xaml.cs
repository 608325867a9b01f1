/*
 * Code-behind for the grid user control. The constructor creates the grid view model and sets it
 * as DataContext before InitializeComponent, so XAML bindings resolve against it as the markup
 * loads. Each combo's selection handler takes the newly selected ItemComboInfo and the row item
 * from the ComboBox's DataContext, then forwards the component id, row No and item to the matching
 * view-model method. Encoder combos send no row number, and the menu list forwards only its item.
 * Dispose disposes the view model and clears DataContext.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.DataItem;
using NorroBex.Modules.SigmaLinkII.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NorroBex.Modules.SigmaLinkII.Views
{
    /// <summary>
    /// SigmaLinkIIGridView.xaml の相互作用ロジック
    /// </summary>
    public partial class SigmaLinkIIGridView : UserControl, IDisposable
    {
        /// <summary>
        /// The view model is assigned before InitializeComponent so that bindings see it on first
        /// load.
        /// </summary>
        public SigmaLinkIIGridView(IUnityContainer container, UInt32 axisCompId, SigmaLinkIIMainView _mainView)
        {
            GridViewModel = new SigmaLinkIIGridViewModel(container, axisCompId, _mainView);
            InitializeComponent();
        }

        /// <summary>
        /// Backed by DataContext. The "as" cast yields null if DataContext holds any other type,
        /// and setting null clears DataContext.
        /// </summary>
        internal SigmaLinkIIGridViewModel GridViewModel
        {
            get { return this.DataContext as SigmaLinkIIGridViewModel; }
            set { this.DataContext = value; }
        }

        #region Dispose処理

        private bool disposedValue;
        /// <summary>
        /// The view model is disposed only on an explicit Dispose. Setting GridViewModel to null
        /// also clears DataContext.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (GridViewModel != null)
                    {
                        GridViewModel.Dispose();
                    }
                    GridViewModel = null;
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// The class has no finalizer, so GC.SuppressFinalize is not called.
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(true);
        }

        #endregion

        private void cbxResNode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Events with no added items, such as a cleared selection, are ignored. Only the first
            // added item is used.
            if (e.AddedItems.Count > 0)
            {
                ItemComboInfo item = e.AddedItems[0] as ItemComboInfo;
                // The sender's DataContext is the row item this combo is bound within, which
                // supplies the component id and row No.
                ItemSensorData data = ((ComboBox)sender).DataContext as ItemSensorData;

                GridViewModel.ResNodeChanged(data.CompornentId, data.No, item);
            }
        }

        private void cbxResPrm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ItemComboInfo item = e.AddedItems[0] as ItemComboInfo;
                ItemSensorData data = ((ComboBox)sender).DataContext as ItemSensorData;

                GridViewModel.ResPrmChanged(data.CompornentId, data.No, item);
            }
        }

        private void cbxCmdNode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ItemComboInfo item = e.AddedItems[0] as ItemComboInfo;
                ItemSensorData data = ((ComboBox)sender).DataContext as ItemSensorData;

                GridViewModel.CmdNodeChanged(data.CompornentId, data.No, item);
            }
        }

        private void cbxCmdPrm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ItemComboInfo item = e.AddedItems[0] as ItemComboInfo;
                ItemSensorData data = ((ComboBox)sender).DataContext as ItemSensorData;

                GridViewModel.CmdPrmChanged(data.CompornentId, data.No, item);
            }
        }

        /// <summary>
        /// The menu handler forwards the selected menu item alone, with no component id.
        /// </summary>
        private void uiLbMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ItemSLIIMenu data = e.AddedItems[0] as ItemSLIIMenu;
                GridViewModel.ChangeMenu(data);
            }
        }

        /// <summary>
        /// Sequence combos read an ItemSequenceData row instead of ItemSensorData but forward the
        /// same three values.
        /// </summary>
        private void cbxSeqInput_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ItemComboInfo item = e.AddedItems[0] as ItemComboInfo;
                ItemSequenceData data = ((ComboBox)sender).DataContext as ItemSequenceData;

                GridViewModel.SeqInputChanged(data.CompornentId, data.No, item);
            }
        }

        private void cbxSeqOutput_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ItemComboInfo item = e.AddedItems[0] as ItemComboInfo;
                ItemSequenceData data = ((ComboBox)sender).DataContext as ItemSequenceData;

                GridViewModel.SeqOutputChanged(data.CompornentId, data.No, item);
            }
        }

        /// <summary>
        /// Encoder rows are identified only by component id, and no row No is passed.
        /// </summary>
        private void cbxSemiNode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ItemComboInfo item = e.AddedItems[0] as ItemComboInfo;
                ItemEncoderData data = ((ComboBox)sender).DataContext as ItemEncoderData;

                GridViewModel.SemiEncoderChanged(data.CompornentId, item);
            }
        }

        private void cbxFullNode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ItemComboInfo item = e.AddedItems[0] as ItemComboInfo;
                ItemEncoderData data = ((ComboBox)sender).DataContext as ItemEncoderData;

                GridViewModel.FullEncoderChanged(data.CompornentId, item);
            }
        }
    }
}
