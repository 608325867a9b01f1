/*
 * Code-behind for the allocation confirmation window. The constructor passes its inputs straight
 * into a new view model and binds it as DataContext: the servo and ID lists, the parameter model,
 * the parameter edit grid view model, the status and I/O monitor grid view models, the allocation
 * type, the modes and the flag. On close, the view model is disposed and released, and DataContext
 * is dropped before the base close handling runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Practices.Unity;
using NorroBex.Modules.IOSignal.Interface;
using NorroBex.Modules.IOSignal.ViewModels;
using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.IOSignal.Views
{
    /// <summary>
    /// IOSignalConfirmView.xaml の相互作用ロジック（割付の確認表示）
    /// </summary>
    public partial class IOSignalConfirmView : Window
    {
        private IIOSignalConfirmViewModel _viewModel;

        public IOSignalConfirmView(IUnityContainer container, List<uint> servoIdList, List<uint> idList,
                                   IObservableParameterModel oparamModel, IParameterEditGridViewModel pamEditGridViewModel,
                                   MonStatusGridViewModel monstGridViewModel, MonIOGridViewModel monioGridViewModel,
                                   uint allocationType, List<uint> ioallocationMode, bool sgf7_flag)
        {
            InitializeComponent();
            Owner = Application.Current?.MainWindow;
            _viewModel = new IOSignalConfirmViewModel(container, this, servoIdList, idList, oparamModel, pamEditGridViewModel,
                                                      monstGridViewModel, monioGridViewModel, allocationType, ioallocationMode, sgf7_flag);
            DataContext = _viewModel;
        }

        protected override void OnClosed(EventArgs e)
        {
            // 閉じたらグリッドのモニタを停止する
            if (_viewModel != null)
            {
                // Dispose runs only when a view model is still held.
                _viewModel.Dispose();
                // Setting the field to null means a second pass through OnClosed finds nothing to
                // dispose.
                _viewModel = null;
            }
            // Clearing DataContext detaches the window's bindings from the disposed view model.
            DataContext = null;
            base.OnClosed(e);
        }
    }
}
