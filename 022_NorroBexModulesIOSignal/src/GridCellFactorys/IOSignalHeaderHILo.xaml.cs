/*
 * Hosts the Hi/Lo selector shown in forced-output cells and headers. The constructor creates the
 * control's own view model from the container and the row and makes it the DataContext. The bound
 * value then forwards only CONNECTER_STATUS cells to that view model as MonitorCellInfo.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.ViewModels;

namespace NorroBex.Modules.IOSignal.GridCellFactorys
{
    /// <summary>
    /// IOSignalHeaderHILo.xaml の相互作用ロジック
    /// </summary>
    public partial class IOSignalHeaderHILo : UserControl
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("IOdataItem", typeof(CellInfo), typeof(IOSignalHeaderHILo),
                new PropertyMetadata(null, new PropertyChangedCallback(ValueChanged)));

        public IOSignalHeaderHILoViewModel ViewModel { get; private set; }

        private IUnityContainer _container;

        public IOSignalHeaderHILo(IUnityContainer container, IOGridData rowData)
        {
            this._container = container;
            InitializeComponent();
            // The view model exists before any binding, so the factory can preset its Hi or Lo
            // button right after construction.
            this.ViewModel = new IOSignalHeaderHILoViewModel(this._container, rowData);
            this.DataContext = this.ViewModel;
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myself = d as IOSignalHeaderHILo;
            if (myself == null) return;
            CellInfo data = e.NewValue as CellInfo;

            if (data == null) return;

            // Cells of any other type are ignored, and the view model keeps its previous cell.
            if (data.Type == CellDataType.CONNECTER_STATUS)
            {
                myself.ViewModel.MonitorCellInfo = data;
            }
        }
    }
}
